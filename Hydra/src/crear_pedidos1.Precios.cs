using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Hydra
{
    public partial class crear_pedidos1 : Form
    {

        #region Declaración de Variables
        public void CrearTicketmpop()
        {
            // Every branch field read below must be present in the table, since a missing key
            // makes ToString throw.
            System.Collections.Hashtable htsucursal = Hydra_API.HAgente.ObtenerSucursalById(IdSucursal);
            //CREACION DE COMANDA PARA EL CLIENTE 
            ticketmpop = new Hydra_API.Ticketmpop();
            //header para el forma si usaremos encabezados diferentes
            ticketmpop.addheader(htsucursal["RazonSocial"].ToString());
            ticketmpop.addheader("RFC: " + htsucursal["RFC"].ToString());
            ticketmpop.addheader("Direccion Fiscal:");
            ticketmpop.addheader(htsucursal["FiscalCalle"].ToString() + htsucursal["FiscalExterior"].ToString() + htsucursal["FiscalInterior"].ToString());
            ticketmpop.addheader(htsucursal["FiscalColonia"].ToString());
            ticketmpop.addheader(htsucursal["FiscalEstado"].ToString() + htsucursal["FiscalCodigoPostal"].ToString() + htsucursal["FiscalMunicipio"].ToString());
            ticketmpop.addheader(htsucursal["Nombre"].ToString());
            ticketmpop.addheader(htsucursal["Calle"].ToString() + " " + htsucursal["Exterior"].ToString() + " " + htsucursal["Interior"].ToString());
            ticketmpop.addheader(htsucursal["Colonia"].ToString() + " " + htsucursal["Municipio"].ToString());
            ticketmpop.addheader(htsucursal["Estado"].ToString() + " " + htsucursal["CodigoPostal"].ToString());
            ticketmpop.addheader(htsucursal["TelefonoLocal1"].ToString());
            ticketmpop.addheader(htsucursal["PaginaWeb"].ToString());
            ticketmpop.addheader("S:" + htsucursal["Id"].ToString() + " P:" + this.PedidoId + " TP: " + this.TipoPrecioPedido);
            ticketmpop.addheader(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " U:" + Hydra_API.HAgente.UsuarioId);

            //Productos del ticket
            decimal prevtotal = 0;
            decimal importetotal = 0;
            foreach (DataGridViewRow row in dgProductos.Rows)
            {
                // Amounts are rounded to two decimals for printing only; grid values are left
                // unchanged. Null cells throw on ToString.
                importetotal = decimal.Round(Convert.ToDecimal(row.Cells[this.dgvcPrecioUnitario.Index].Value.ToString()), 2);
                prevtotal = decimal.Round(Convert.ToDecimal(row.Cells["PrecioBruto"].Value.ToString()), 2);
                ticketmpop.additem(row.Cells["Cantidad"].Value.ToString(), row.Cells["dgcCodigo"].Value.ToString(), prevtotal.ToString(), importetotal.ToString());
            }

            //subtotales
            ticketmpop.addsubtotal("SubTotal: ", lblSubtotal.Text);
            ticketmpop.addsubtotal("Iva: ", lblImpuestos.Text);
            ticketmpop.addsubtotal("Total: ", lblTotal.Text);
            ticketmpop.addsubtotal("Recibido", "$" + txtRecibido.Text);
            ticketmpop.addsubtotal("Cambio", lblCambio1.Text);


            ////footer
            ticketmpop.addfooter(" - - - - - - - - - - - - - - - - -");
            ticketmpop.addfooter("No aplica devolucion en Efectivo ni en Tarjetas");
            ticketmpop.addfooter(" ");
            ticketmpop.addfooter("Gracias por su compra");
            ticketmpop.addfooter(" ");
            ticketmpop.addfooter("Garantias");
            ticketmpop.addfooter("Para hacer valida su garantia");
            ticketmpop.addfooter("debera presentar forzosamente");
            ticketmpop.addfooter("el ticket de compra en la Boutique.");
            ticketmpop.addfooter("La garantia solo cubre los danos,");
            ticketmpop.addfooter("que NO hayan sido causados por");
            ticketmpop.addfooter("accidentes, uso inadecuado");
            ticketmpop.addfooter(" o desgaste Comun. ");
            ticketmpop.addfooter("*Los cambios y / o devoluciones ");
            ticketmpop.addfooter("aplican unicamente en un periodo");
            ticketmpop.addfooter("de 30 dias a partir de la ");
            ticketmpop.addfooter("fecha de compra. Aplica Siempre y");
            ticketmpop.addfooter("cuando la mercancia se presente");
            ticketmpop.addfooter("en excelentes condiciones y sin");
            ticketmpop.addfooter("ninguna alteracion de su formato");
            ticketmpop.addfooter("original y debe presentarse en su");
            ticketmpop.addfooter("empaque original.(caja, cojin,");
            ticketmpop.addfooter("cubre caja, etc)");
            ticketmpop.addfooter("*La Garantia para cambio");
            ticketmpop.addfooter("o devolucion solo aplica por algun");
            ticketmpop.addfooter("Defecto de material o de ");
            ticketmpop.addfooter("Fabricacion (despegado, decolorado).");
            ticketmpop.addfooter("*No aplica Garantia en cristales");
            ticketmpop.addfooter("rotos o despostillados");

            // Printing happens only after header, items, subtotals and footer are all added.
            ticketmpop.imprimir(true, true);
        }

        private Bitmap cambiarelcolor(Bitmap imagen)
        {
            for (int i = 0; i < imagen.Width; i++)
            {
                for (int j = 0; j < imagen.Height; j++)
                {
                    string s = imagen.GetPixel(i, j).ToArgb().ToString();
                    // Pixels that are neither the ARGB value -2 nor pure white become black. The
                    // bitmap is changed in place and the same instance is returned.
                    if (imagen.GetPixel(i, j) != Color.FromArgb(-2))
                        if (imagen.GetPixel(i, j) != Color.White)
                            imagen.SetPixel(i, j, Color.Black);
                }
            }
            return imagen;
        }

        public static Color ObtenerColorDominante(Bitmap bmp)
        {
            int Dominio_High = 0;
            int Dominio_Med = 0;
            int Dominio_Low = 0;
            int PixelCount = 0;
            for (int w = 0; w < bmp.Width; w++)
                for (int h = 0; h < bmp.Height; h++)
                {
                    Color pixel = bmp.GetPixel(w, h);
                    // Only mid-range pixels count; near-white pixels and dark pixels are excluded
                    // from the average.
                    if (pixel.R < 240 && pixel.G < 240 && pixel.B < 240 && pixel.R > 100 && pixel.G > 100 && pixel.B > 100)//COMENTAR PARA NO REMOVER COLOR BLANCO
                    {
                        Dominio_High += pixel.R + 20;
                        Dominio_Med += pixel.G + 20;
                        Dominio_Low += pixel.B + 20;
                        PixelCount++;
                    }
                }
            // Returns black when no pixel falls inside the 101–239 range on all channels.
            // Each channel is offset by +20, so an average of 239 becomes 259, which is
            // capped at 255.
            Dominio_High /= Math.Max(PixelCount, 1);
            Dominio_Med /= Math.Max(PixelCount, 1);
            Dominio_Low /= Math.Max(PixelCount, 1);
            return Color.FromArgb(Math.Min(Dominio_High, 255), Math.Min(Dominio_Med, 255), Math.Min(Dominio_Low, 255));
        }

        public bool obtenerDatosFiscalesCliente(int ClienteId)
        {
            htCliente = Hydra_API.HAgente.ObtenerClienteById(ClienteId);
            htDFCliente = new Hashtable();
            // Copies only the fiscal fields needed for invoicing. Every field except Interior must
            // be non-empty. A value that is not a string throws on the cast, and a null value
            // passes the empty check.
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
                if ((string)entry.Key == "Interior")
                    continue;
                if ((string)entry.Value == string.Empty)
                {
                    MessageBox.Show("El cliente seleccionado no tiene un RFC o algún Dato Fiscal Requerido registrado." +
                        "\nComuníquese con su administrador para solucionar el problema", "Sin Datos Fiscales", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        public string asignarFolio(int[] ids)
        {
            object valor = Hydra_API.HAgente.asignarFolio(ids, Hydra_API.HAgente.htDatosFiscales["FolioInicial"].ToString());
            if (valor == null)
            {
                // When the folio service returns null, numbering starts at "1".
                return "1";
            }
            return valor.ToString();
        }

        #endregion

        #region declaración de métodos
        public bool ValidarBoton()
        {
            // A visible red "x" label marks a field that failed validation and blocks adding
            // products. A customer must be selected and stock must be available, and the final
            // result depends on lblCodigo being visible.
            foreach (Control control in Controls)
                if (control is Label)
                    if (control.Text == "x" && control.ForeColor.Equals(Color.Red) && control.Visible)
                        return false;

            if (cbCliente.SelectedIndex == -1 || this.lblAlmacenNoHay.Visible)
                return false;

            return lblCodigo.Visible;
        }

        public void ListarClientes()
        {
            List<string> Cadena = Hydra_API.HAgente.ObtenerClientesNombres(-1, true);
            cbCliente.Items.Clear();
            cbCliente.Items.AddRange(Cadena.ToArray());
        }

        public void ListarAgentes()
        {
            AgentesLista = Hydra_API.HAgente.Buscaragentes(new string[] { "CONCAT(s.Nombre, ' ', s.ApellidoPaterno, ' ', s.ApellidoMaterno) Vendedor", "s.Id" }, "'Activo'");

            cbAgenteVenta.Items.Clear();
            cbAgenteVenta.Items.AddRange(AgentesLista.AsEnumerable().Select(x => x["Vendedor"].ToString()).ToList().ToArray());
        }

        private double ObtenerPrecioParaMostrarMonto(double Cantidad)
        {
            double PrecioAMostrar = 0;
            double CantidadAdquirir = Math.Abs(Cantidad);

            // Returns 0 when no product is selected from either catalog. Quantity is taken as an
            // absolute value, so returns still reach the tier minimums.
            if (htProductoSeleccionado == null && drAlmacenProd == null) //no producto
                return 0;

            if (htProductoSeleccionado == null && drAlmacenProd != null) //catalogo corporativo
            {
                // tipoPrecio 1 means a single price reduced by the customer tier's percentage, for
                // example prefA 10 on 200 gives 180. Any other value uses quantity tiers, where
                // the last qualifying tier in order A, B, C sets the price.
                if (Convert.ToDouble(drAlmacenProd["tipoPrecio"]) == 1)
                {
                    PrecioAMostrar = Convert.ToDouble(drAlmacenProd["PrecioUnico"]);
                    switch (TipoPrecioCliente)
                    {
                        case "Sin Tipo":
                            break;
                        case "A":
                            PrecioAMostrar = PrecioAMostrar - (PrecioAMostrar * Convert.ToDouble(drAlmacenProd["prefA"]) * 0.01);
                            break;
                        case "B":
                            PrecioAMostrar = PrecioAMostrar - (PrecioAMostrar * Convert.ToDouble(drAlmacenProd["prefB"]) * 0.01);
                            break;
                        case "C":
                            PrecioAMostrar = PrecioAMostrar - (PrecioAMostrar * Convert.ToDouble(drAlmacenProd["prefC"]) * 0.01);
                            break;
                        case "D":
                            PrecioAMostrar = PrecioAMostrar - (PrecioAMostrar * Convert.ToDouble(drAlmacenProd["prefD"]) * 0.01);
                            break;
                    }
                }
                else
                {
                    if (Convert.ToDouble(drAlmacenProd["SA"]) == 1)
                        if (CantidadAdquirir >= Convert.ToDouble(drAlmacenProd["RangoMinA"]))
                            PrecioAMostrar = Convert.ToDouble(drAlmacenProd["PrecioA"]);
                    if (Convert.ToDouble(drAlmacenProd["SB"]) == 1)
                        if (CantidadAdquirir >= Convert.ToDouble(drAlmacenProd["RangoMinB"]))
                            PrecioAMostrar = Convert.ToDouble(drAlmacenProd["PrecioB"]);
                    if (Convert.ToDouble(drAlmacenProd["SC"]) == 1)
                        if (CantidadAdquirir >= Convert.ToDouble(drAlmacenProd["RangoMinC"]))
                            PrecioAMostrar = Convert.ToDouble(drAlmacenProd["PrecioC"]);
                }
            }
            else if (htProductoSeleccionado != null && Convert.ToDouble(htProductoSeleccionado["tipoPrecio"]) == 1)
            {
                {
                    PrecioAMostrar = Convert.ToDouble(htProductoSeleccionado["PrecioUnico"]);
                    switch (TipoPrecioCliente)
                    {
                        case "Sin Tipo":
                            break;
                        case "A":
                            PrecioAMostrar = PrecioAMostrar - (PrecioAMostrar * Convert.ToDouble(htProductoSeleccionado["prefA"]) * 0.01);
                            break;
                        case "B":
                            PrecioAMostrar = PrecioAMostrar - (PrecioAMostrar * Convert.ToDouble(htProductoSeleccionado["prefB"]) * 0.01);
                            break;
                        case "C":
                            PrecioAMostrar = PrecioAMostrar - (PrecioAMostrar * Convert.ToDouble(htProductoSeleccionado["prefC"]) * 0.01);
                            break;
                        case "D":
                            PrecioAMostrar = PrecioAMostrar - (PrecioAMostrar * Convert.ToDouble(htProductoSeleccionado["prefD"]) * 0.01);
                            break;
                    }
                }
            }
            else //producto en catalogo sucursal
            {
                if (Convert.ToBoolean(htProductoSeleccionado["SA"]))
                    if (CantidadAdquirir >= Convert.ToDouble(htProductoSeleccionado["RangoMinA"]))
                        PrecioAMostrar = Convert.ToDouble(htProductoSeleccionado["PrecioA"]);
                if (Convert.ToBoolean(htProductoSeleccionado["SB"]))
                    if (CantidadAdquirir >= Convert.ToDouble(htProductoSeleccionado["RangoMinB"]))
                        PrecioAMostrar = Convert.ToDouble(htProductoSeleccionado["PrecioB"]);
                if (Convert.ToBoolean(htProductoSeleccionado["SC"]))
                    if (CantidadAdquirir >= Convert.ToDouble(htProductoSeleccionado["RangoMinC"]))
                        PrecioAMostrar = Convert.ToDouble(htProductoSeleccionado["PrecioC"]);
            }

            // Order discounts compound on the displayed price in the same order used in
            // RecalcularPreciosPorCliente. Product-level discounts are not applied here.
            if (desA)
                PrecioAMostrar = PrecioAMostrar - (PrecioAMostrar * (Convert.ToDouble(BDesA) / 100));
            if (desB)
                PrecioAMostrar = PrecioAMostrar - (PrecioAMostrar * (Convert.ToDouble(BDesB) / 100));
            if (desC)
                PrecioAMostrar = PrecioAMostrar - (PrecioAMostrar * (Convert.ToDouble(BDesC) / 100));

            return PrecioAMostrar;
        }


        public void CalcularPreciosPorCliente()
        {
            int customId;
            int cantidad = 0;
            double PrecioAplicable = 0;
            string leyenda;
            leyenda = "Descuentos al Pedido: *1% + *2% + *3%\r\nDescuentos a Procutos: *4% + *5% + *6%";
            leyenda = leyenda.Replace("*1", desA ? BDesA.ToString() : "0");
            leyenda = leyenda.Replace("*2", desB ? BDesB.ToString() : "0");
            leyenda = leyenda.Replace("*3", desC ? BDesC.ToString() : "0");
            leyenda = leyenda.Replace("*4", dProdA.ToString());
            leyenda = leyenda.Replace("*5", dProdB.ToString());
            leyenda = leyenda.Replace("*6", dProdC.ToString());
            txtDescuentos.Text = leyenda;

            foreach (DataGridViewRow row in dgProductos.Rows)
            {
                cantidad += Math.Abs(Convert.ToInt32(row.Cells[Cantidad.Index].Value));
            }
            if (proA)
            {
                // Integer division: one free unit per three units across all rows. Example: 7
                // units gives 2 free units, and 2 units gives none. Quantities are summed as
                // absolute values, so returned (negative) rows also count.
                productospromo = cantidad / 3;
                dgProductos.Sort(dgProductos.Columns[dgvcPrecioUnitario.Index], System.ComponentModel.ListSortDirection.Ascending);
            }
            foreach (DataGridViewRow row in dgProductos.Rows)
            {
                string filtro = "CodPersonalizado = '" + row.Cells[dgcCodigo.Index].Value.ToString() + "'";
                // Assumes every grid code exists in the branch stock table; an unmatched code
                // makes [0] throw. drAlmacenProd is shared state that RecalcularPreciosPorCliente
                // and NoaplicarDescuentos read for the tax flags, so it must be set before those
                // calls.
                drAlmacenProd = dtAlmacenSucursal.Select(filtro)[0];
                customId = Convert.ToInt32(drAlmacenProd["IdProducto"]);
                double cantidadProducto = Math.Abs(Convert.ToDouble(row.Cells[Cantidad.Index].Value));

                double PZU = Convert.ToDouble(drAlmacenProd["tipoPrecio"]); //PrecioZonaUnico

                int index = -1;
                // TipoPrecioPedido is 1-based and picks one character of the LimiteDescuento
                // string. That string must be at least TipoPrecioPedido characters long, or
                // Substring throws. The selected character must be a digit.
                index = TipoPrecioPedido - 1;
                string numero = drAlmacenProd["LimiteDescuento"].ToString().Substring(index, 1);
                LimiteDescuento = Convert.ToInt32(numero);
                dgProductos.Rows[row.Index].Cells[this.dgvcLimiteDescuento.Index].Value = LimiteDescuento;

                //ZONA UNICO
                if (PZU == 1)
                {
                    PrecioAplicable = Convert.ToDouble(drAlmacenProd["PrecioUnico"]);
                    // A discount limit of 1 means list price with no tier, order or product
                    // discounts. The row is skipped after pricing, so the tier switch below is
                    // never reached.
                    if (this.LimiteDescuento == 1)
                    {
                        this.NoaplicarDescuentos(PrecioAplicable, row);
                        continue;
                    }
                    switch (TipoPrecioCliente)
                    {
                        case "Sin Tipo":
                            RecalcularPreciosPorCliente(PrecioAplicable, row);
                            continue;
                        case "A":
                            PrecioAplicable = PrecioAplicable - (PrecioAplicable * Convert.ToDouble(drAlmacenProd["prefA"]) * 0.01);
                            RecalcularPreciosPorCliente(PrecioAplicable, row);
                            continue;
                        case "B":
                            PrecioAplicable = PrecioAplicable - (PrecioAplicable * Convert.ToDouble(drAlmacenProd["prefB"]) * 0.01);
                            RecalcularPreciosPorCliente(PrecioAplicable, row);
                            continue;
                        case "C":
                            PrecioAplicable = PrecioAplicable - (PrecioAplicable * Convert.ToDouble(drAlmacenProd["prefC"]) * 0.01);
                            RecalcularPreciosPorCliente(PrecioAplicable, row);
                            continue;
                        case "D":
                            PrecioAplicable = PrecioAplicable - (PrecioAplicable * Convert.ToDouble(drAlmacenProd["prefD"]) * 0.01);
                            RecalcularPreciosPorCliente(PrecioAplicable, row);
                            continue;
                        default:
                            RecalcularPreciosPorCliente(PrecioAplicable, row);
                            continue;
                    }

                }
                //DIFERENTE DE ZONA UNICO
                //Valida si el usuario que esta logeado es de tipo franquicia y el check de venta al publico esta seleccionado
                if (Hydra_API.HAgente.TipoAbastecimiento == "Franquicia" && (this.cbVentaPublico.Checked == true))
                {
                }
                else // la venta no es al publico de una franquicia
                {
                    if (LimiteDescuento == 1)
                    {
                        PrecioAplicable = Convert.ToDouble(drAlmacenProd["PrecioUnico"]);
                        this.NoaplicarDescuentos(PrecioAplicable, row);
                        continue;
                    }
                    // The tiers are checked A, then B, then C, and each one whose minimum quantity
                    // is met sets the price, so the last qualifying tier wins.
                    PrecioAplicable = 0;
                    if (Convert.ToDouble(drAlmacenProd["SA"]) == 1)
                        if (cantidadProducto >= Convert.ToDouble(drAlmacenProd["RangoMinA"]))
                        {
                            PrecioAplicable = Convert.ToDouble(drAlmacenProd["PrecioA"]);
                        }
                    if (Convert.ToDouble(drAlmacenProd["SB"]) == 1)
                        if (cantidadProducto >= Convert.ToDouble(drAlmacenProd["RangoMinB"]))
                        {
                            PrecioAplicable = Convert.ToDouble(drAlmacenProd["PrecioB"]);
                        }
                    // The row is recalculated once, with the last qualifying tier's price, or 0
                    // when no tier minimum is met.
                    if (Convert.ToDouble(drAlmacenProd["SC"]) == 1)
                    {

                        if (cantidadProducto >= Convert.ToDouble(drAlmacenProd["RangoMinC"]))
                        {
                            PrecioAplicable = Convert.ToDouble(drAlmacenProd["PrecioC"]);
                        }
                    }
                    //precio normal producto
                    RecalcularPreciosPorCliente(PrecioAplicable, row);
                }


            }

            ActualizarCifrasDelTotal();
        }

        


        

        public void RecalcularPreciosPorCliente(double PAC, DataGridViewRow dgvRow)
        {
            double promocion1 = 0;
            double precioListaN = 0;
            double comp = 0;
            // Order discounts, then per-row product discounts, are applied in sequence, each on
            // the already reduced price, so they compound rather than add. Example: 10% then 5% on
            // 100 gives 90 then 85.5, not 85.
            if (desA)
                PAC = PAC - (PAC * (Convert.ToDouble(BDesA) / 100));
            if (desB)
                PAC = PAC - (PAC * (Convert.ToDouble(BDesB) / 100));
            if (desC)
                PAC = PAC - (PAC * (Convert.ToDouble(BDesC) / 100));
            if (Convert.ToBoolean(dgvRow.Cells[dgcDescuentoA.Index].Value))
                PAC = PAC - (PAC * (Convert.ToDouble(dProdA) / 100));
            if (Convert.ToBoolean(dgvRow.Cells[dgcDescuentoB.Index].Value))
                PAC = PAC - (PAC * (Convert.ToDouble(dProdB) / 100));
            if (Convert.ToBoolean(dgvRow.Cells[dgcDescuentoC.Index].Value))
                PAC = PAC - (PAC * (Convert.ToDouble(dProdC) / 100));
            // Valida si Gran venta esta seleccionado y empieza el metodo de gran venta.
            if (proA)
            {
                if (productospromo > 0)
                {
                    if (productospromo >= Convert.ToInt32(dgvRow.Cells[Cantidad.Index].Value))
                    {
                        //precio en el datagridview de productos             
                        PAC = 0.0001;
                        productospromo = productospromo - Convert.ToInt32(dgvRow.Cells[Cantidad.Index].Value);
                        // With the buy-three promotion on, rows are sorted by unit price ascending
                        // first, so the free units (one per three units in the whole order) go to
                        // the cheapest rows. A row that fits entirely inside the remaining free
                        // count is priced at 0.0001 per unit rather than zero, so the row total
                        // stays above zero.
                        dgvRow.Cells[PrecioBruto.Index].Value = PAC * Convert.ToInt32(dgvRow.Cells[Cantidad.Index].Value);
                        promocion1 = 1;
                    }
                    else if (productospromo <= Convert.ToInt32(dgvRow.Cells[Cantidad.Index].Value))
                    {
                        //Te resta la diferencia de cantidades para poner un valor justo aun producto
                        if (promocion1 != 1)
                        {
                            int comp2 = 0;
                            // Partial coverage: only productospromo units of this row are free.
                            // Example: 5 units at 100 with 2 free units left gives 3 × 100 + 2 ×
                            // 0.0001 = 300.0002. The free count is then used up.
                            comp2 = Convert.ToInt32(dgvRow.Cells[Cantidad.Index].Value) - productospromo;
                            precioListaN = PAC * comp2;
                            comp = 0.0001 * productospromo;
                            comp = precioListaN + comp;
                            dgvRow.Cells[PrecioBruto.Index].Value = comp;
                            productospromo = 0;
                        }
                    }
                }
                else
                {
                    dgvRow.Cells[PrecioBruto.Index].Value = PAC * Convert.ToInt32(dgvRow.Cells[Cantidad.Index].Value);
                }
            }
            else
            {
                dgvRow.Cells[PrecioBruto.Index].Value = PAC * Convert.ToInt32(dgvRow.Cells[Cantidad.Index].Value);
            }

            double PrecioBruto1 = Convert.ToDouble(dgvRow.Cells[PrecioBruto.Index].Value);

            //Valida si el producto aplica iva y ieps y hace la multiplicacion correspondiente
            string ivapzu = drAlmacenProd["IVA"].ToString();
            // VAT is 16% of the gross row total. Excise adds 80% of the gross (not of the
            // VAT-inclusive amount), so both taxes are computed from the same base. Example: gross
            // 100 with both flags gives 100 + 16 + 80 = 196, and IVAIEPS gets 96.
            ImporteCalculado = drAlmacenProd["IVA"].ToString() == "1" ?
                PrecioBruto1 + (PrecioBruto1 * 0.16) :
                PrecioBruto1;
            ImporteCalculado = drAlmacenProd["IEPS"].ToString() == "1" ?
                ImporteCalculado + (PrecioBruto1 * 0.80) :
                ImporteCalculado;
            dgvRow.Cells[Importe.Index].Value = ImporteCalculado;
            // The tax column is derived as total minus gross, so it always matches whatever
            // combination of flags applied.
            dgvRow.Cells[IVAIEPS.Index].Value = ImporteCalculado - PrecioBruto1;


        }

        public void NoaplicarDescuentos(double PAC, DataGridViewRow dgvRow) //precio unico sin descuentos
        {
            dgvRow.Cells[dgvcPrecioUnitario.Index].Value = PAC;
            dgvRow.Cells[PrecioBruto.Index].Value = PAC * Convert.ToInt32(dgvRow.Cells[Cantidad.Index].Value);
            //Obtiene el precioBruto para operar
            double PrecioBruto1 = Convert.ToDouble(dgvRow.Cells[PrecioBruto.Index].Value);

            //Valida si el producto aplica iva y ieps y hace la multiplicacion correspondiente
            ImporteCalculado = drAlmacenProd["IVA"].ToString() == "1" ?
                PrecioBruto1 + (PrecioBruto1 * 0.16) :
                PrecioBruto1;
            ImporteCalculado = drAlmacenProd["IEPS"].ToString() == "1" ?
                ImporteCalculado + (PrecioBruto1 * 0.80) :
                ImporteCalculado;
            dgvRow.Cells[Importe.Index].Value = ImporteCalculado;
            dgvRow.Cells[IVAIEPS.Index].Value = ImporteCalculado - PrecioBruto1;
            ActualizarCifrasDelTotal();
        }

        public void ValidarForma(object sender = null, EventArgs e = null)
        {

            lblSucursal.Visible = cbSucursal.Text.Equals(string.Empty);
            lblMetodoCobro.Visible = lblCodigo.Visible;
            if (Hydra_API.HAgente.Catalogo == false)
            {
                // btnVerProductos is assigned twice, and the second assignment sets its final
                // state. Outside catalog mode, a branch must also be chosen.
                rbCodigo.Enabled = btnVerProductos.Enabled = txtCodigo.Enabled = (!cbCliente.Text.Equals(string.Empty) || cbVentaPublico.Checked) && !cbSucursal.Text.Equals(string.Empty);
                rbCodigoQR.Enabled = btnVerProductos.Enabled = txtCodigoQr.Enabled = (!cbCliente.Text.Equals(string.Empty) || cbVentaPublico.Checked) && !cbSucursal.Text.Equals(string.Empty);
            }
            else
            {
                rbCodigo.Enabled = btnVerProductos.Enabled = txtCodigo.Enabled = !cbCliente.Text.Equals(string.Empty) || cbVentaPublico.Checked;
                rbCodigoQR.Enabled = btnVerProductos.Enabled = txtCodigoQr.Enabled = !cbCliente.Text.Equals(string.Empty) || cbVentaPublico.Checked;
            }
            if (!txtCodigo.Enabled) txtCodigo.Clear();
            if (!txtCodigoQr.Enabled) txtCodigoQr.Clear();
            btnAgregar.Enabled = ValidarBoton();
            gbPago.Enabled = !dgProductos.Rows.Count.Equals(0);
            btnVerCliente.Enabled = chFactura.Enabled = !cbVentaPublico.Checked;
            // Creation is allowed when there is no change shortfall (no minus sign in the change
            // label), or when a customer is set or the amount received covers the total.
            // Substring(1) strips the leading currency symbol before parsing, and a non-numeric
            // received amount counts as not covering the total.
            decimal recibido;
            btnCrear.Enabled = !((!decimal.TryParse(txtRecibido.Text, out recibido) || recibido < Convert.ToDecimal(lblTotal.Text.Substring(1))) && string.IsNullOrWhiteSpace(cbCliente.Text)) || !lblCambio1.Text.Contains("-");
            this.rbCodigos_CheckedChanged(null, null);

            // Runs last so that a missing payment method overrides the enablement computed above.
            if (cbFormaPago.SelectedIndex == -1)
                btnCrear.Enabled = false;
        }

        public void LlenarTablaTemporalProductos()
        {
            foreach (DataRow row in dtAlmacenSucursal.Rows)
                if (!ProductosCodigo.Contains(row["CodPersonalizado"].ToString()))
                    ProductosCodigo.Add(row["CodPersonalizado"].ToString());

            // "-1" in QR1 marks products with no QR code. An empty table with the same columns
            // is used when no rows match.
            DataRow[] rows = dtAlmacenSucursal.Select("QR1 <> '-1'");

            ProductosCodigoQR = rows.Length > 0 ? rows.CopyToDataTable() : dtAlmacenSucursal.Clone();
        }

        public int obtenerIdProductoInterno(string codigo = "", string qr = "")
        {
            int idProducto = -1;

            // Looks up by code when a code is given, otherwise by QR. Single quotes are doubled so
            // the DataTable filter parses. On a match, drAlmacenProd is updated as a side effect,
            // and -1 is returned when nothing is found.
            DataRow[] rows = dtAlmacenSucursal.Select(!string.IsNullOrWhiteSpace(codigo) ? "CodPersonalizado = '" + codigo.Replace("'", "''") + "'" : "QR = '" + qr.Replace("'", "''") + "'");

            if (rows.Length != 0)
            {
                idProducto = Convert.ToInt32(rows[0]["IdProducto"]);
                drAlmacenProd = rows[0];
            }

            return idProducto;
        }

        public void ActualizarCantidadesAlmacen()
        {

            // Once a product is loaded, its stock is not re-read until ProductoCargado is cleared
            // elsewhere.
            if (ProductoCargado == true)
                return;

            if (cbSucursal.Text == "" || (txtCodigo.Text == "" ? obtenerIdProductoInterno(string.Empty, txtCodigoQr.Text) == -1 : !ProductosCodigo.Contains(txtCodigo.Text)))
            {
                AlmacenCantidad = AlmacenCantidad1 = 0;
                lblRestanteD.Text = lblRestanteA.Text = "0";
                ProductoCargado = false;
            }
            else
            {
                IdProducto = txtCodigo.Text == "" ? obtenerIdProductoInterno(string.Empty, txtCodigoQr.Text) : obtenerIdProductoInterno(txtCodigo.Text, "");
                AlmacenCantidad = AlmacenCantidad1 = Hydra_API.HAgente.ObtenerCantidadAlmacenDeAgente(idAgente, IdProducto);
                DataRow[] rows = ((DataTable)dgProductos.DataSource).Select("ID=" + IdProducto);


                if (rows.Length > 0)
                {

                    // Units already in the order are subtracted so the remaining stock reflects
                    // the current cart.
                    AlmacenCantidad1 = AlmacenCantidad - Convert.ToInt32(rows[0]["Cantidad"]);
                }

                DatosProducto = Hydra_API.HAgente.ObtenerProductoById(IdProducto);
                UDCantidad.Visible = !lblAlmacenNoHay.Visible;
                UDCantidad.Maximum = Convert.ToDecimal(almacenPermitido);
                lblRestanteA.Text = AlmacenCantidad.ToString();
                lblRestanteD.Text = (AlmacenCantidad - UDCantidad.Value).ToString();
                ProductoCargado = true;
                UDCantidad.Visible = almacenPermitido > 0;
            }
        }

        public void ActualizarCifrasDelTotal()
        {
            double Total = 0;
            double SubTotal = 0;
            bool EsCero = false; 
            int Contador = 0;
            foreach (DataGridViewRow row in dgProductos.Rows)
            {
                // Any row with a zero unit price hides the finish panel until it is corrected. The
                // indexer uses Contador, which tracks the row position in step with the loop.
                if (Convert.ToDouble(dgProductos[dgvcPrecioUnitario.Index, Contador].Value) == 0)
                {
                    EsCero = true;
                    dgProductos[dgvcPrecioUnitario.Index, Contador].Style.BackColor = ColorTranslator.FromHtml("#9DFFFF");
                }
                else
                {
                    
                    dgProductos[dgvcPrecioUnitario.Index, Contador].Style.BackColor = Color.White;
                }
                SubTotal += Convert.ToDouble(row.Cells["PrecioBruto"].Value);
                Total += Convert.ToDouble(row.Cells["Importe"].Value);
                Contador = Contador + 1;
            }
            if (EsCero)
            {
                gbFinalizar.Visible = false;
                lblExplicacion.Text = PrecioCeroMensaje;

            }
            else
            {
                gbFinalizar.Visible = true;
                lblExplicacion.Text = "";
            }
            this.lblSubtotal_TextChanged(null, null);
            lblSubtotal.Text = SubTotal.ToString("C");
            lblImpuestos.Text = (Total - SubTotal).ToString("C");
            // The service charge is added after taxes are derived, so it counts in the total but
            // not in the VAT figure.
            Total += Convert.ToDouble(nudServicio.Value);
            lblTotal.Text = Total.ToString("C");
            double Recibido = 0;
            // Non-numeric received text counts as 0, so the change shows as negative.
            try { Recibido = Convert.ToDouble(txtRecibido.Text); }
            catch { }
            // Change is rounded to cents; a negative value is what ValidarForma detects through
            // the minus sign.
            lblCambio1.Text = Math.Round((Recibido - Total), 2).ToString("C");
            this.ContarModelos();
        }

        public void RestaurarForma()
        {
            foreach (Control control in pnlPersonas.Controls)
                if (control is ComboBox)
                    (control as ComboBox).SelectedIndex = -1;

            foreach (Control control in gbPago.Controls)
                if (control is Label)
                    if (control.Text.Contains("$"))
                        control.Text = "$ 0.00";

            // Resets to a public sale, so the invoice and customer buttons are disabled by
            // ValidarForma.
            cbVentaPublico.Checked = true;
            txtComentarios.Clear();
            dgProductos.Rows.Clear();
            txtRecibido.Text = "0";
            cbFormaPago.Text = "Efectivo";
            gbPago.Enabled = false;
            gbPersonas.Enabled = true;
            // Price type 1 is the default; this must stay a valid 1-based index into
            // LimiteDescuento.
            TipoPrecioPedido = 1;
            gbAlmacen.Text = "";
            rbPrecioUnico.Checked = true;
            rbPrecioTemporal.Checked = false;
            rbPrecioDigital.Checked = false;
            rbPrecioExpo.Checked = false;
            gbPrecioVenta.Enabled = true;
            // The price group is visible for the listed administrative and supervisory user types,
            // and also for plain sales users.
            gbPrecioVenta.Visible = !(Hydra_API.HAgente.UsuarioTipoId != Hydra_API.HAgente.TU_ADMINISTRADOR_VENTAS && Hydra_API.HAgente.UsuarioTipoId != Hydra_API.HAgente.TU_ADMIN_LICENCIAS && Hydra_API.HAgente.UsuarioTipoId != Hydra_API.HAgente.TU_SUPERVISOR_LICENCIAS && Hydra_API.HAgente.UsuarioTipoId != Hydra_API.HAgente.TU_ADMIN_SUPERIOR && Hydra_API.HAgente.UsuarioTipoId != Hydra_API.HAgente.TU_SUPERVISOR_VENTAS && Hydra_API.HAgente.UsuarioTipoId != Hydra_API.HAgente.TU_DUENO) || Hydra_API.HAgente.UsuarioTipoId == Hydra_API.HAgente.TU_VENTAS;
            rbPrecioExpo.Visible = rbPrecioTemporal.Visible = Hydra_API.HAgente.UsuarioTipoId != Hydra_API.HAgente.TU_VENTAS && Hydra_API.HAgente.UsuarioTipoId != Hydra_API.HAgente.TU_SUPERVISOR_VENTAS;
            chFactura.Checked = false;
            chPedidoSolicitado.Checked = false;
            rbCodigoQR.Checked = true;
            pnlPersonas.Enabled = true;
            cbCliente.Text = string.Empty;
            // Mono raises the change of customer above while the last one's name is still in the box
            cbCliente_SelectedIndexChanged(null, null);
            noTarjeta = string.Empty;
            PresupuestoInicial = -1;
            nudServicio.Value = decimal.Zero;
            ContarModelos();
        }
        #endregion
    }
}
