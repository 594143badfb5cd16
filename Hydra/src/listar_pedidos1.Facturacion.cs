/*
 * Builds the billing actions of the order list window, all of them driven by the dgvPedidos grid.
 * From the selected row it prints a receipt, or sends one order to a fiscal client and stamps it
 * through CFDi.Timbrar. From every listed row it bills the general public with one invoice per
 * payment code through facturaE.crearCFDI, or creates a consignment order. It also resends invoice
 * emails and exports the grid to Excel. The billing paths share htDF, htDFCliente, dtPedidos and
 * the wait window ww, and each one sets ww.Trigger to close that window. Folios come from
 * asignarFolio and are handed back through HAgente.restaurarFolio when an invoice fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Hydra_API;
using ExcelManager;
using FTPManager;
using PDFManager;
using efV3;
using System.Runtime.CompilerServices;

namespace Hydra
{
    public partial class listar_pedidos1 : Form
    {
        /// <summary>
        /// Prints a receipt for the selected grid row. The header comes from the branch hashtable,
        /// the item lines from the order's products, and the balance from the order's total
        /// payments. Every hashtable key read here must exist, or ToString is called on null.
        /// </summary>
        private void CrearTicketmpop()
        {
            Hashtable htInfoSucursal = Hydra_API.HAgente.ObtenerSucursalById(Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgcSucursalId.Index].Value));
            DataTable dtTicket;
            dtTicket = HAgente.ObtenerProductosPedidos(Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value), -1);
            var abonoPedido = Abonos.ObtenerAbonosTotal(Hydra_API.HAgente.conn, Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value));
            Hydra_API.Ticketmpop tic = new Ticketmpop();
            tic.addheader(htInfoSucursal["RazonSocial"].ToString());
            tic.addheader("RFC: " + htInfoSucursal["RFC"].ToString());
            tic.addheader("Direccion Fiscal:");
            tic.addheader(htInfoSucursal["FiscalCalle"].ToString() + htInfoSucursal["FiscalExterior"].ToString() + htInfoSucursal["FiscalInterior"].ToString());
            tic.addheader(htInfoSucursal["FiscalColonia"].ToString());
            tic.addheader(htInfoSucursal["FiscalEstado"].ToString() + htInfoSucursal["FiscalCodigoPostal"].ToString()+htInfoSucursal["FiscalMunicipio"].ToString());
            tic.addheader(htInfoSucursal["Nombre"].ToString());
            tic.addheader(htInfoSucursal["Calle"].ToString() + " " + htInfoSucursal["Exterior"].ToString() + " " + htInfoSucursal["Interior"].ToString());
            tic.addheader(htInfoSucursal["Colonia"].ToString() + " " + htInfoSucursal["Municipio"].ToString());
            tic.addheader(htInfoSucursal["Estado"].ToString() + " " + htInfoSucursal["CodigoPostal"].ToString());
            tic.addheader(htInfoSucursal["TelefonoLocal1"].ToString());
            tic.addheader(htInfoSucursal["PaginaWeb"].ToString());
            tic.addheader("S:" + htInfoSucursal["Id"].ToString() + " P:" + dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value+" TP: "+dgvPedidos.SelectedRows[0].Cells[dgvcTipoPrecioPedido.Index].Value);
            tic.addheader(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() +" U:"+ Hydra_API.HAgente.UsuarioId);

            // These start as zero with two decimal places, so with no product rows the Total line
            // prints as 0.00.
            decimal totaldescuento = new decimal(0, 0, 0, false, 2);
            decimal precioUProst = new decimal(0, 0, 0, false, 2);
            decimal precioPublico = new decimal(0, 0, 0, false, 2);
            decimal total = 0, subtotal = 0, descartetotal = 0;
            foreach (DataRow row in dtTicket.Rows)
            {
                precioUProst = decimal.Round(Convert.ToDecimal(row["PrecioUnico"].ToString()),2);
                subtotal += Convert.ToDecimal(row["PrecioBruto"]);
                // total is recomputed on every row from the unrounded running sum, so after the
                // loop it is the sum of all PrecioBruto values rounded once.
                total = decimal.Round(subtotal, 2);
                // The Iva line is the sum of the per-row differences Importe − PrecioBruto, each
                // one rounded. Example: Importe 116 and PrecioBruto 100 add 16, so total is 100
                // and totaldescuento is 116.
                descartetotal += decimal.Round(Convert.ToDecimal(row["importe"]) - Convert.ToDecimal(row["PrecioBruto"]),2);
                totaldescuento = decimal.Round((total + descartetotal), 2);
                tic.additem(row["CantidadProducto"].ToString(), row["CodPersonalizado"].ToString(),
                    decimal.Round(Convert.ToDecimal(row["PrecioBruto"]),2).ToString(), precioUProst.ToString());
                
            }

            tic.addsubtotal("SubTotal: ", total.ToString());
            tic.addsubtotal("Iva: ", descartetotal.ToString());
            tic.addsubtotal("Total: ", totaldescuento.ToString());
            tic.addsubtotal("Abonado", "$" + abonoPedido.ToString());
            // The pending balance is the grand total minus the payments already made. Continuing
            // the example, a payment of 50 leaves 66.
            tic.addsubtotal("Saldo Pendiente", "$" + (totaldescuento - abonoPedido).ToString());
            tic.addfooter(" - - - - - - - - - - - - - - - - -");
            tic.addfooter("No aplica devolucion en Efectivo ni en Tarjetas");
            tic.addfooter(" ");
            tic.addfooter("Gracias por su compra");
            tic.addfooter(" ");
            tic.addfooter("Garantias");
            tic.addfooter("Para hacer valida su garantia");
            tic.addfooter("debera presentar forzosamente");
            tic.addfooter("el ticket de compra en la Boutique.");
            tic.addfooter("La garantia solo cubre los danos,");
            tic.addfooter("que NO hayan sido causados por");
            tic.addfooter("accidentes, uso inadecuado");
            tic.addfooter(" o desgaste Comun. ");
            tic.addfooter("*Los cambios y / o devoluciones ");
            tic.addfooter("aplican unicamente en un periodo");
            tic.addfooter("de 30 dias a partir de la ");
            tic.addfooter("fecha de compra. Aplica Siempre y");
            tic.addfooter("cuando la mercancia se presente");
            tic.addfooter("en excelentes condiciones y sin");
            tic.addfooter("ninguna alteracion de su formato");
            tic.addfooter("original y debe presentarse en su");
            tic.addfooter("empaque original.(caja, cojin,");
            tic.addfooter("cubre caja, etc)");
            tic.addfooter("*La Garantia para cambio");
            tic.addfooter("o devolucion solo aplica por algun");
            tic.addfooter("Defecto de material o de ");
            tic.addfooter("Fabricacion (despegado, decolorado).");
            tic.addfooter("*No aplica Garantia en cristales");
            tic.addfooter("rotos o despostillados");

            tic.imprimir(false, false);
        }

        /// <summary>
        /// Walks every pixel column by column and paints black each pixel that compares unequal to
        /// both listed colors. It changes the bitmap passed in and returns that same instance.
        /// </summary>
        private Bitmap cambiarelcolor(Bitmap imagen)
        {
            for (int x = 0; x < imagen.Width; x++)
            {
                for (int y = 0; y < imagen.Height; y++)
                {
                    string color = imagen.GetPixel(x, y).ToArgb().ToString();
                    if (imagen.GetPixel(x, y) != Color.FromArgb(-2) &&
                        imagen.GetPixel(x, y) != Color.White)
                        imagen.SetPixel(x, y, Color.Black);
                }
            }
            return imagen;
        }
        /// <summary>
        /// Unchecking disables the liquidation date group, and the list is reloaded right away.
        /// </summary>
        private void chFechaLiq_CheckedChanged(object sender, EventArgs e)
        {
            gbFechaLiq.Enabled = chFechaLiq.Checked;
            ListarPedidos(null, null);
        }
        private void dtpDesdeFac_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the start date from passing the end date. Assigning Value raises ValueChanged
            // again, so ListarPedidos can run twice for one edit; the second run sees valid dates.
            if (dtpDesdeFac.Value > dtpHastaFac.Value) dtpDesdeFac.Value = dtpHastaFac.Value;
            ListarPedidos(null, null);
        }
        private void dtpHastaFac_ValueChanged(object sender, EventArgs e)
        {
            // Mirror of the start-date clamp: the end date is pulled up to the start date.
            if (dtpHastaFac.Value < dtpDesdeFac.Value) dtpHastaFac.Value = dtpDesdeFac.Value;
            ListarPedidos(null, null);
        }

        /// <summary>
        /// Bills the selected order to its client as a CFDI. It validates the client's fiscal data,
        /// adds a service line, computes the subtotal and discounts, lets the user confirm the
        /// payment data, then stamps the invoice. On success it marks the order "Cliente Fiscal"
        /// with its folio.
        /// </summary>
        private async void thrFacClien()
        {
            bool respuesta = false;
            string folio = string.Empty;
            decimal tot = 0;
            decimal subTot = 0;
            decimal descuentos = new decimal(0, 0, 0, false, 2);
            decimal descuentonota = new decimal(0, 0, 0, false, 2);
            decimal preciounicop = new decimal(0, 0, 0, false, 2);
            decimal cantidadp = new decimal(0, 0, 0, false, 2);
            decimal preciobrutop = new decimal(0, 0, 0, false, 2);
            int idPedido = Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value);
            htCliente = Hydra_API.HAgente.ObtenerClienteById(ClienteId);
            // htDFCliente is a field. It holds only the fiscal keys, and later steps read every
            // address and email value of the invoice receiver from it.
            htDFCliente = new Hashtable();
            htDFCliente.Add("RazonSoc", htCliente["RazonSoc"]);
            htDFCliente.Add("RFC", htCliente["RFC"]);
            htDFCliente.Add("Calle", htCliente["Calle"]);
            htDFCliente.Add("Exterior", htCliente["Exterior"]);
            htDFCliente.Add("Interior", htCliente["Interior"]);
            htDFCliente.Add("Colonia", htCliente["Colonia"]);
            htDFCliente.Add("Municipio", htCliente["Municipio"]);
            htDFCliente.Add("Estado", htCliente["Estado"]);
            htDFCliente.Add("CodigoPostal", htCliente["CodigoPostal"]);
            htDFCliente.Add("Email", htCliente["Email"]);
            foreach (DictionaryEntry entry in htDFCliente)
            {
                // Interior is the only optional field. Every other field stops the process when
                // its value equals the empty string; a null or DBNull value is not equal to it and
                // passes this check.
                if (entry.Key.Equals("Interior")) { continue; }
                else
                    if (string.Empty.Equals(entry.Value))
                {
                    MessageBox.Show("El cliente seleccionado no tiene un RFC o algún Dato Fiscal Requerido registrado.\nComuníquese con su administrador para solucionar el problema", "Sin Datos Fiscales", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ww.Trigger = true;
                    return;
                }
            }
            // These are the payment names without accents. The mapping further down compares the
            // accented spellings.
            if (dgvPedidos.SelectedRows[0].Cells[metodo.Index].Value.ToString() == "Nota de Credito" || dgvPedidos.SelectedRows[0].Cells[metodo.Index].Value.ToString() == "Saldo Promocion")
            {
                MessageBox.Show("Lo sentimos no se puede facturar un pedido con solo este metodo de pago: " + dgvPedidos.SelectedRows[0].Cells[metodo.Index].Value);
                return;
            }
            DataTable dtProductos;
            dtProductos = HAgente.ObtenerProductosPedidos(Convert.ToInt32(idPedido), -1);
            int rows = dtProductos.Rows.Count;
            // The service charge is read from the first product row, so the order must have at
            // least one product or Rows[0] throws.
            decimal servicio = Convert.ToDecimal(dtProductos.Rows[0]["Servicio"]);

            if(servicio!=0)
            {
                // Copies the last row's values into a new row at index rows, then overwrites the
                // price and name columns so the service becomes its own line. Example: a service
                // of 116 gives Importe 116 and a PrecioBruto of 116 / 1.16 = 100.
                dtProductos.Rows.Add(dtProductos.Rows[rows-1].ItemArray);
                dtProductos.Rows[rows]["Importe"] = servicio;
                dtProductos.Rows[rows]["PrecioBruto"] = servicio / 1.16m;
                dtProductos.Rows[rows]["PrecioBruto1"] = servicio / 1.16m;
                dtProductos.Rows[rows]["PrecioUnicoProducto"] = servicio / 1.16m;
                dtProductos.Rows[rows]["Importe1"] = servicio;
                dtProductos.Rows[rows]["QR"] = "";
                dtProductos.Rows[rows]["Nombre"] = "Servicio";
                dtProductos.Rows[rows]["Descripcion"] = "";
                dtProductos.Rows[rows]["CodPersonalizado"] = "";
                dtProductos.Rows[rows]["QR"] = "";
                dtProductos.Rows[rows]["CantidadProducto"] = "1";
                dtProductos.Rows[rows]["CantidadProducto1"] = "1";
            }

            foreach (DataRow row in dtProductos.Rows)
            {
                // With a nonzero TipodeFacturacion, the subtotal is list price × quantity and the
                // discount is what that exceeds PrecioBruto by. Example: a unit price of 50,
                // quantity 2 and PrecioBruto 90 add 100 to subTot and 10 to descuentonota.
                if (HAgente.TipodeFacturacion != 0)
                {
                    preciounicop = Convert.ToDecimal(row["PrecioUnico"]);
                    cantidadp = Convert.ToDecimal(row["CantidadProducto"]);
                    preciobrutop = Convert.ToDecimal(row["PrecioBruto"]);
                    descuentonota += (preciounicop * cantidadp) - Convert.ToDecimal(row["PrecioBruto"]);
                    subTot += preciounicop * cantidadp;
                }
                else
                {
                    // With TipodeFacturacion 0, the totals are the plain sums of Importe and
                    // PrecioBruto, and descuentonota stays zero.
                    tot += Convert.ToDecimal(row["Importe"]);
                    subTot += Convert.ToDecimal(row["PrecioBruto"]);
                }
            }
            if (HAgente.TipodeFacturacion != 0)
            {
                // A negative discount, where the bruto exceeds list price × quantity, is treated
                // as no discount. With the example above, tot = (100 − 10) × 1.16 = 104.4.
                descuentonota = descuentonota < 0 ? 0 : descuentonota;
                tot = (subTot - descuentonota) * 1.16m;
            }
            int[] IdPedido = new int[] { idPedido };
            DataTable[] dtFactura = new DataTable[] { dtProductos };
            // Reserves a folio for this single order. Every failure path after this point must
            // return it through restaurarFolio.
            folio = asignarFolio(IdPedido);
            string digitosTarjeta = dtFactura[0].Rows[0]["NoTarjeta"].ToString(); //Colocar los dígitos de la tarjeta
            string pago = "";
            // With TipodeFacturacion 0, the grid's payment method is ignored and the invoice is
            // always "Otros".
            if(HAgente.TipodeFacturacion!=0)
            pago = dgvPedidos.SelectedRows[0].Cells[metodo.Index].Value.ToString(); //Método de pago del cliente
            else pago="Otros";
            string metodoPago;
            // Turns the grid's payment name into the key looked up in Catalogo.FormaDePago. Names
            // not listed here pass through unchanged.
            if (pago == "American Express") metodoPago = "Tarjeta de Crédito";
            else
                if (pago == "Nota de Crédito" || pago == "Saldo Promoción") metodoPago = "Otros";
            else
                if (pago == "Transferencia E.") metodoPago = "Transferencia Electrónica";
            else
                if (pago == "Multipago") metodoPago = "Otros";
                else metodoPago = pago;
            tot = tot - ((Convert.ToDecimal(dgvPedidos.SelectedRows[0].Cells[dgvcSaldoPromocion.Index].Value) + Convert.ToDecimal(dgvPedidos.SelectedRows[0].Cells[dgvcNotaDeCredito.Index].Value)));
            // Promotion balance and credit notes are counted as discounts net of 16% tax, plus the
            // list-price discount. Example: a promotion of 58, no credit note and descuentonota 10
            // give 58 / 1.16 + 10 = 60.
            descuentos = ((Convert.ToDecimal(dgvPedidos.SelectedRows[0].Cells[dgvcSaldoPromocion.Index].Value) + Convert.ToDecimal(dgvPedidos.SelectedRows[0].Cells[dgvcNotaDeCredito.Index].Value)) / 1.16m) + descuentonota;
            // Default payment data: the mapped payment form, PUE and general expenses. The entries
            // are read only after the dialog below closes, so whatever the dialog leaves in this
            // dictionary is what gets invoiced.
            Dictionary<string, string> datosDePago = new Dictionary<string, string>()
            {
                {"FormaDePago", Catalogo.FormaDePago[metodoPago] },
                {"MetodoDePago", Catalogo.MetodoDePago["PUE"] },
                {"UsoCfdi", Catalogo.UsoCfdi["Gastos en general"] }
            };
            // Builds the invoice lines and totals from the product table. The keys subtotal,
            // totalDescuento, total, totalTraslado, Partidas and totalesImpuesto are all read
            // below.
            Dictionary<string, object> values = CFDi.ObtenerPartidas(dtFactura, subTot, descuentos);
            var _form = new frmDatosFactura(metodoPago, ref datosDePago);
            _form.ShowDialog();

            // Modo "1" stamps in debug mode, and any other value stamps in production. A zero
            // discount is sent as null rather than 0, and localidad repeats the municipality.
            CFDi fz = new CFDi
            {
                modo = (Hydra_API.HAgente.htDatosFiscales["Modo"].ToString().Equals("1") ? "debug" : "produccion"),
                folioInterno = folio,
                serie = htDF["Serie"].ToString(),
                subTotal = Convert.ToDecimal(values["subtotal"]),
                descuentos = Convert.ToDecimal(values["totalDescuento"]) == 0m ? (decimal?)null : (decimal?)values["totalDescuento"],
                total = Convert.ToDecimal(values["total"]),
                rfc = Hydra_API.HAgente.htDatosFiscales["RFC"].ToString(),
                DatosDePago = new CFDi.SDatosPago
                {
                    formaDePago = datosDePago["FormaDePago"],
                    metodoDePago = datosDePago["MetodoDePago"]
                },
                Receptor = new Receptor
                {
                    rfc = (htDFCliente["RFC"].ToString()),
                    nombre = (htDFCliente["RazonSoc"].ToString()),
                    usoCfdi = datosDePago["UsoCfdi"],
                    DomicilioFiscal = new DomicilioFiscal
                    {
                        calle = (htDFCliente["Calle"].ToString()),
                        noExterior = (htDFCliente["Exterior"].ToString()),
                        noInterior = (htDFCliente["Interior"].ToString()),
                        colonia = (htDFCliente["Colonia"].ToString()),
                        municipio = (htDFCliente["Municipio"].ToString()),
                        localidad = (htDFCliente["Municipio"].ToString()),
                        estado = (htDFCliente["Estado"].ToString()),
                        cp = (htDFCliente["CodigoPostal"].ToString())
                    }
                },
                Partidas = ((List<Partida>)values["Partidas"]),
                Impuestos = new CFDi.SImpuestos
                {
                    Totales = new CFDi.STotales
                    {
                        traslados = Convert.ToDecimal(values["totalTraslado"])
                    }
                    ,
                    Impuestos = (List<Impuestos>)values["totalesImpuesto"]
                }
                ,
                EnviarCFDI = new CFDi.SEnviar
                {
                    Correos = new List<string>
                    {
                        htDFCliente["Email"].ToString()
                    },
                    mensajeCorreo = "Gracias por su preferencia!"
                }
            };

            var response = await fz.Timbrar();
            // Any status other than "aceptado" gives the folio back, closes the wait window, and
            // shows the service's error code as the title and its description as the text.
            if (response.AckEnlaceFiscal.estatusDocumento != "aceptado")
            {
                HAgente.restaurarFolio(folio);
                ww.Trigger = true;
                MessageBox.Show("Descripcion de error de Enlace Fiscal: " + response.AckEnlaceFiscal.mensajeError.descripcionError, "Codigo Error: " + response.AckEnlaceFiscal.mensajeError.codigoError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // this.folio is the grid column; folio alone is the local folio number. The grid cell
            // and every dtPedidos row with the order's Id get the new billing type and folio, so
            // the change shows without reloading.
            if (Hydra_API.HAgente.editarTipoFacturacion("Cliente Fiscal", Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value)))
            {
                MessageBox.Show("Tipo de Facturación asignado correctamente");
                dgvPedidos.SelectedRows[0].Cells[tipoFacturacion.Index].Value = "Cliente Fiscal";
                dgvPedidos.SelectedRows[0].Cells[this.folio.Index].Value = folio;
                DataRow[] filas = dtPedidos.Select("Id = " + dgvPedidos.SelectedRows[0].Cells[0].Value);
                foreach (DataRow item in filas)
                {
                    item["TipoFacturacion"] = "Cliente Fiscal";
                    item["NoFolio"] = folio;
                }
            }
            else return;
            ww.Trigger = true;
        }

        /// <summary>
        /// Runs on the window's thread, handed there by the worker that ventanaEspera starts. It
        /// invoices every listed order to the general public, with one invoice per payment method
        /// code 1, 2 and 3, then marks all the orders "Público General".
        /// </summary>
        private void thrFacPub()
        {
            // Turns true only when the billing type is saved for all orders, and that chooses the
            // final message.
            bool exito = false;
            DataTable[] arrayEfectivo, arrayCreditosP, arrayCreditos;
            // Counts of orders per payment code 1, 2 and 3. They first size each group array, then
            // serve as falling indexes while the arrays are filled.
            int ef = 0, cp = 0, cd = 0;
            decimal subefectivo = 0, totefectivo = 0;
            decimal subcreditop = 0, totcreditop = 0;
            decimal subcredito = 0, totcredito = 0;

            // With an empty grid nothing is billed or marked, and no code path in this method sets
            // ww.Trigger.
            if (dgvPedidos.Rows.Count > 0)
            {
                Ids = new int[dgvPedidos.Rows.Count];
                for (int i = 0; i < dgvPedidos.Rows.Count; i++)
                    Ids[i] = Convert.ToInt32(dgvPedidos.Rows[i].Cells[dgvcIdPedido.Index].Value);

                dtFacturas = new DataTable[Ids.Length];
                try
                {
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        // Each order is classed by the MetodoPago of its first product row. An
                        // order with no product rows makes Rows[0] throw into the catch below. A
                        // code other than 1, 2 or 3 joins no invoice, but the order is still in
                        // Ids and gets marked.
                        dtFacturas[i] = HAgente.ObtenerProductosPedidos(Ids[i], -1);
                        if (dtFacturas[i].Rows[0]["MetodoPago"].ToString() == "1")
                        {
                            foreach (DataRow row in dtFacturas[i].Rows)
                            {
                                totefectivo += Convert.ToDecimal(row["Importe"]);
                                subefectivo += Convert.ToDecimal(row["PrecioBruto"]);
                            }
                            ef++;
                        }

                        else if (dtFacturas[i].Rows[0]["MetodoPago"].ToString() == "2")
                        {
                            foreach (DataRow row in dtFacturas[i].Rows)
                            {
                                totcreditop += Convert.ToDecimal(row["Importe"]);
                                subcreditop += Convert.ToDecimal(row["PrecioBruto"]);
                            }
                            cp++;
                        }

                        else if (dtFacturas[i].Rows[0]["MetodoPago"].ToString() == "3")
                        {
                            foreach (DataRow row in dtFacturas[i].Rows)
                            {
                                totcredito += Convert.ToDecimal(row["Importe"]);
                                subcredito += Convert.ToDecimal(row["PrecioBruto"]);
                            }
                            cd++;
                        }
                    }

                    string folio;
                    // A group with no orders stays null, and the blocks below skip it.
                    arrayEfectivo = ef > 0 ? new DataTable[ef] : null;
                    arrayCreditosP = cp > 0 ? new DataTable[cp] : null;
                    arrayCreditos = cd > 0 ? new DataTable[cd] : null;
                    foreach (DataTable tabla in dtFacturas)
                    {
                        // The pre-decrement fills each array from its last slot down. Example: ef
                        // = 3 fills slots 2, 1 and 0, in reverse order of the list, and leaves ef
                        // at 0.
                        if (tabla.Rows[0]["MetodoPago"].ToString() == "1") arrayEfectivo[--ef] = tabla;
                        else if (tabla.Rows[0]["MetodoPago"].ToString() == "2") arrayCreditosP[--cp] = tabla;
                        else if (tabla.Rows[0]["MetodoPago"].ToString() == "3") arrayCreditos[--cd] = tabla;
                    }
                    // One invoice covers all cash orders. The tax passed is total minus subtotal.
                    // Example: Importe 116 and 232 with PrecioBruto 100 and 200 give subtotal 300,
                    // total 348 and tax 48.
                    if (arrayEfectivo != null && arrayEfectivo.Length != 0)
                    {
                        int[] idPedido = new int[arrayEfectivo.Length];
                        for (int i = 0; i < arrayEfectivo.Length; i++)
                            idPedido[i] = Convert.ToInt32(arrayEfectivo[i].Rows[0]["IDPedido"]);
                        folio = asignarFolio(idPedido);
                        if (!facturaE.crearCFDI(folio, htDF["Serie"].ToString(), subefectivo, totefectivo, 0.00M, Hydra_API.HAgente.htDatosFiscales["RFC"].ToString(), "Efectivo",
                            digitosTarjeta, "Pago en una sola exhibición", "", "", "", "", "", "", "", "", "", "",
                            totefectivo - subefectivo, totefectivo - subefectivo, "", "", htDF["Email"].ToString(), "", "", "", "", arrayEfectivo,
                            Convert.ToInt32(Hydra_API.HAgente.htDatosFiscales["Modo"]), true))
                        {
                            // When an invoice fails, only the current group's folio is given back.
                            // Invoices already made for earlier groups stay, and no order gets its
                            // billing type.
                            HAgente.restaurarFolio(folio);
                            ww.Trigger = true;
                            return;
                        }
                        // Every order in the group shares the same folio in dtPedidos.
                        foreach (int id in idPedido) foreach (DataRow item in dtPedidos.Select("Id = " + id)) item["NoFolio"] = folio;

                    }
                    // Same steps for payment code 2, invoiced as debit card.
                    if (arrayCreditosP != null && arrayCreditosP.Length != 0)
                    {
                        int[] idPedido = new int[arrayCreditosP.Length];
                        for (int i = 0; i < arrayCreditosP.Length; i++)
                            idPedido[i] = Convert.ToInt32(arrayCreditosP[i].Rows[0]["IDPedido"]);
                        folio = asignarFolio(idPedido);
                        if (!facturaE.crearCFDI(folio, htDF["Serie"].ToString(), subcreditop, totcreditop, 0.00M, Hydra_API.HAgente.htDatosFiscales["RFC"].ToString(), "Tarjeta de Débito", digitosTarjeta,
                            "Pago en una sola exhibición", "", "", "", "", "", "", "", "", "", "",
                            totcreditop - subcreditop, totcreditop - subcreditop, "", "", htDF["Email"].ToString(), "", "", "", "", arrayCreditosP,
                            Convert.ToInt32(Hydra_API.HAgente.htDatosFiscales["Modo"]), true))
                        {
                            HAgente.restaurarFolio(folio);
                            ww.Trigger = true;
                            return;
                        }
                        foreach (int id in idPedido) foreach (DataRow item in dtPedidos.Select("Id = " + id)) item["NoFolio"] = folio;
                    }
                    // Same steps for payment code 3, invoiced as credit card.
                    if (arrayCreditos != null && arrayCreditos.Length != 0)
                    {
                        int[] idPedido = new int[arrayCreditos.Length];
                        for (int i = 0; i < arrayCreditos.Length; i++)
                            idPedido[i] = Convert.ToInt32(arrayCreditos[i].Rows[0]["IDPedido"]);
                        folio = asignarFolio(idPedido);
                        if (!facturaE.crearCFDI(folio, htDF["Serie"].ToString(), subcredito, totcredito, 0.00M, Hydra_API.HAgente.htDatosFiscales["RFC"].ToString(), "Tarjeta de Crédito", 
                            digitosTarjeta, "Pago en una sola exhibición", "", "", "", "", "", "", "", "", "", "",
                            totcredito - subcredito, totcredito - subcredito, "", "", htDF["Email"].ToString(), "", "", "", "", arrayCreditos,
                            Convert.ToInt32(Hydra_API.HAgente.htDatosFiscales["Modo"]), true))
                        {
                            HAgente.restaurarFolio(folio);
                            ww.Trigger = true;
                            return;
                        }
                        foreach (int id in idPedido) foreach (DataRow item in dtPedidos.Select("Id = " + id)) item["NoFolio"] = folio;
                    }
                }
                catch
                {
                    // Any exception while reading or invoicing ends here, and the user sees the
                    // connection message.
                    ww.Trigger = true;
                    MessageBox.Show("Ocurrió un error al intentar obtener los datos de los pedidos.\nSi el problema pérsiste contacte a su administrador", "Error de Conexión", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Every listed Id is marked together, including orders that matched no payment
                // group.
                if (Hydra_API.HAgente.editarTipoFacturacion("Publico General", Ids))
                {
                    exito = true;
                    // Assumes the grid still has as many rows as Ids. dtPedidos gets the spelling
                    // without an accent.
                    for (int i = 0; i < dgvPedidos.Rows.Count; i++)
                    {
                        DataRow[] rows = dtPedidos.Select("Id = " + Ids[i]);
                        foreach (DataRow item in rows)
                        {
                            item["TipoFacturacion"] = "Publico General";
                        }
                    }
                    foreach (DataGridViewRow row in dgvPedidos.Rows)
                    {
                        // The grid shows the accented "Público General", and that is the spelling
                        // btnCorreo_Click compares against.
                        row.Cells[tipoFacturacion.Index].Value = "Público General";
                    }
                }
                // Waits one second on the window's thread before closing the wait window and
                // showing the result.
                Thread.Sleep(1000);
                ww.Trigger = true;
                if (exito)
                {
                    MessageBox.Show("Tipo de Facturación asignado correctamente");
                    ListarPedidos(null, null);
                }
                else MessageBox.Show("Ocurrió un error al intentar asignar el Tipo de Facturación");
            }
            return;
        }
        private void btnFacPubG_Click(object sender, EventArgs e)
        {
            List<string> datosFaltantes = new List<string>();
            // Checks every license fiscal entry except NoInterior. Any empty value is listed under
            // a readable label, or under its own key when no label is mapped.
            foreach (DictionaryEntry value in HAgente.htDatosFiscales)
            {
                if (value.Key.Equals("NoInterior")) continue;
                else
                        if (value.Value.ToString() == string.Empty)
                {
                    if (value.Key.Equals("CalleFis")) datosFaltantes.Add("Calle");
                    else if (value.Key.Equals("Pais")) datosFaltantes.Add("País");
                    else if (value.Key.Equals("UsuarioFis")) datosFaltantes.Add("Usuario");
                    else datosFaltantes.Add(value.Key.ToString());
                }
            }
            // Invoicing starts only when no fiscal entry is missing. Otherwise the missing entries
            // are shown, one per line.
            if (datosFaltantes.Count > 0)
            {
                string msg = "";
                for (int i = 0; i < datosFaltantes.Count; i++)
                    msg += "- " + datosFaltantes[i] + Environment.NewLine;
                MessageBox.Show("Esta licencia no cuenta con los siguientes Datos Fiscales requeridos:\n" + msg, "Sin Datos Fiscales", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The invoicing runs on the window's thread, handed there by a worker, while the
                // modal wait window blocks the form. It closes that window through ww.Trigger.
                Thread thrFactPub = new System.Threading.Thread(() => Invoke((ThreadStart)thrFacPub));
                ventanaEspera(thrFactPub);
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Gathers every listed order and its summed Importe into one consignment order, then
        /// records a payment for that sum against it.
        /// </summary>
        private void btnConsigna_Click(object sender, EventArgs e)
        {
            int[] idspedidos = null;
            decimal total = new decimal(0, 0, 0, false, 2);

            if (dgvPedidos.Rows.Count > 0)
            {
                idspedidos = new int[dgvPedidos.Rows.Count];
                for (int i = 0; i < dgvPedidos.Rows.Count; i++)
                {
                    idspedidos[i] = Convert.ToInt32(dgvPedidos.Rows[i].Cells[dgvcIdPedido.Index].Value);
                    total += Convert.ToDecimal(dgvPedidos.Rows[i].Cells[dgvcImporte.Index].Value);
                }
               
            }
            DataTable productospedidos1 = productospedidos(idspedidos);
            // CrearPedidoConsigna returns -1 on failure, and that value picks the message shown
            // below.
            int idconsig = Pedidos.CrearPedidoConsigna("Activo", 1031, -1, "", 0, productospedidos1, 70,IdSucursalPadre,17);
            HAgente.CrearAbono(idconsig, Convert.ToDouble(total), 5, "");
            string resp;
            if (idconsig == -1)
                resp = "No se pudo Crear el pedido consigna";
            else
                resp = "El pedido se creo exitosamente";

            MessageBox.Show(resp);
        }

        /// <summary>
        /// Merges the product rows of several orders into one table. It uses the first order's
        /// table as the column template, empties it, then appends copies of each order's rows.
        /// Example: ids [7, 9] give the rows of 7 followed by those of 9; a repeated id adds its
        /// rows twice.
        /// </summary>
        private DataTable productospedidos(int[] idspedidos)
        {
            DataTable productos = Pedidos.ObtenerProductosPedidosTabla(idspedidos[0]);
            productos.Clear();
            foreach (var item in idspedidos)
            {
                DataTable productos1 = Pedidos.ObtenerProductosPedidosTabla(item);
                foreach (var prod in productos1.Rows)
                {
                    productos.Rows.Add((prod as DataRow).ItemArray);
                }
            }
            return productos;
        }

        private string asignarFolio(int[] ids)
        {
            // Reserves a folio for the given orders, starting from the license's FolioInicial. A
            // null reply falls back to "1".
            string folio = HAgente.asignarFolio(ids, HAgente.htDatosFiscales["FolioInicial"].ToString());
            if (folio != null) return folio.ToString();
            else return "1";
        }

        private void btnCorreo_Click(object sender, EventArgs e)
        {
            string email;
            string rfc;
            // General-public invoices were sent to the license's own email. Other invoices are
            // resent to the email of the client found through the order's IdCliente.
            if (dgvPedidos.SelectedRows[0].Cells[tipoFacturacion.Index].Value.ToString() == "Público General")
            {
                email = htDF["Email"].ToString();
                rfc = htDF["RFC"].ToString();
            }
            else
            {
                Hashtable htCliente = HAgente.ObtenerClienteById(Convert.ToInt32(HAgente.ObtenerPedido(Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[0].Value))["IdCliente"]));
                email = htCliente["Email"].ToString(); ;
                rfc = htCliente["RFC"].ToString(); ;
            }
            // The text that reenviarEmail returns is shown to the user as is.
            MessageBox.Show(facturaE.reenviarEmail(dgvPedidos.SelectedRows[0].Cells[folio.Index].Value.ToString(), email));
        }

        /// <summary>
        /// Creates the wait window before starting the thread, so the worker's ww.Trigger reaches
        /// this instance. ShowDialog then blocks this handler until the window closes.
        /// </summary>
        private void ventanaEspera(Thread hilo)
        {
            ww = new wait_window();
            if (hilo.IsAlive) hilo.Abort();
            hilo.Start();
            ww.ShowDialog();
        }

        private void btnExportarPDF_Click(object sender, EventArgs e)
        {

        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            List<Hashtable> htFiltros = new List<Hashtable>();
            // Each filled filter becomes a Tipo/Dato pair that describes the export's filters.
            if (!txtSucursal.Text.Equals(""))
            {
                Hashtable htSucursal = new Hashtable();
                htSucursal.Add("Tipo", "Sucursal");
                htSucursal.Add("Dato", txtSucursal.Text);
                htFiltros.Add(htSucursal);
            }
            if (!txtAgente.Text.Equals(""))
            {
                Hashtable htAgente = new Hashtable();
                htAgente.Add("Tipo", "Agente");
                htAgente.Add("Dato", txtAgente.Text);
                htFiltros.Add(htAgente);
            }
            if (!txtCliente.Text.Equals(""))
            {
                Hashtable htCliente = new Hashtable();
                htCliente.Add("Tipo", "Cliente");
                htCliente.Add("Dato", txtCliente.Text);
                htFiltros.Add(htCliente);
            }
            if (chRango.Checked)
            {
                Hashtable htFechas = new Hashtable();
                htFechas.Add("Tipo", "Rango de fechas");
                htFechas.Add("Dato", "Desde " + dtpDesde.Value.Date.ToShortDateString() + " hasta " + dtpHasta.Value.Date.ToShortDateString());
                htFiltros.Add(htFechas);
            }
            // For users who are not license or top administrators, the cost column is removed from
            // the grid itself before the export, so it stays hidden in the window afterwards.
            if (HAgente.UsuarioTipoId != HAgente.TU_ADMIN_LICENCIAS && HAgente.UsuarioTipoId != HAgente.TU_ADMIN_SUPERIOR)
                dgvPedidos.Columns.RemoveAt(dgvcCostoPedido.Index);
            EMExport.ExportarAExcel(DataGridViewToDataTable(dgvPedidos, "Pedidos", true, 0), htFiltros, "Pedidos");
        }

        private void btnVerVendedor_Click(object sender, EventArgs e)
        {
            // Opens the agent picker, and its chosen name is copied only when the picker closes
            // with OK.
            listar_agentes lagentes = new listar_agentes(false);
            if (lagentes.ShowDialog().Equals(DialogResult.OK))
            {
                txtVendedor.Text = lagentes.NombreAgente;
            }
        }

        private void btnCanal_Click(object sender, EventArgs e)
        {
            // Same picker pattern for channels.
            listar_canales lcan = new listar_canales(false);
            if (lcan.ShowDialog().Equals(DialogResult.OK))
            {
                txtCanal.Text = lcan.NombreCanal;
            }
        }
    }
}
