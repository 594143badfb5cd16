/*
 * Handles the checkout side of the order-entry form: choosing a client or a branch reloads prices,
 * stock, clients and payment options, and btnCrear_Click turns the product grid into one Hashtable
 * per row, creates the order through HAgente, records the payment, settles any loaded return and
 * then prints a ticket or a PDF before RestaurarForma clears the form. The handlers share form
 * state such as IdCliente, datosC, IdSucursal, PedidoId and devolucionCargada. btnCrear_Click
 * re-runs the client handler when no client id is set. The ticket drawing reads PedidoId and the
 * totals labels, so it must run after CrearPedido and before the form is reset. The cart helpers
 * work out how many more units of the chosen product stock allows and the line amount for the
 * chosen quantity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Media;
using MySqlAdapterP;
using Hydra_API;
using System.Linq.Expressions;
using System.Drawing.Imaging;

namespace Hydra
{
    public partial class crear_pedidos1 : Form
    {
        /// <summary>
        /// Looks up the client by the combo text, loads its record into datosC and reprices the
        /// grid. It applies the first-purchase discount and rebuilds the payment-method list from
        /// the membership balance. btnCrear_Click also calls it directly with null arguments.
        /// </summary>
        public void cbCliente_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Empty text means no client; -1 is the sentinel that btnCrear_Click tests with
            // IdCliente < 0.
            if (cbCliente.Text == "")
            {
                IdCliente = -1;
                NombreCliente = "";
                txtCodigo.Text = string.Empty;
            }
            else
            {
                NombreCliente= cbCliente.Text;
                IdCliente = HAgente.ObtenerClienteIdByNombre2(NombreCliente);
                datosC = HAgente.ObtenerClienteById(idCliente);
                // Repricing happens only when the grid has rows and the client differs from
                // clienteAnterior, which is stored at the end of this handler, so picking the same
                // client again does not recompute prices.
                if (dgProductos.Rows.Count > 0 && cbCliente.Text != clienteAnterior)
                {
                    CalcularPreciosPorCliente();
                }
                // The first-purchase case sets BDesA to 10 and reprices a second time. It also
                // sets descPrimeraCompra, and only after a successful sale does btnCrear_Click
                // call EditarCliente(idCliente, false) for it.
                if (int.Parse(datosC["descuento"].ToString()) == 1 && HAgente.TipoAbastecimiento == "Franquicia")
                {
                    desA = true;
                    BDesA = 10;
                    CalcularPreciosPorCliente();
                    descPrimeraCompra = true;
                    MessageBox.Show("Primera Compra del Cliente 10% de Descuento");
                }
                // The shared MetodosDePago table is copied so that removing options here leaves it
                // intact for the other lookups, such as the LIKE search in btnCrear_Click. Each
                // Select(...)[0] below expects the named row to exist; if it is missing, indexing
                // the empty array throws.
                if (HAgente.EsquemaMembresia && Convert.ToDouble(datosC["Saldo"]) > 0)
                {
                    var x = HAgente.MetodosDePago.Copy();
                    if (HAgente.TipoAbastecimiento.Equals("Franquicia"))
                    {
                        x.Rows.Remove(x.Select("Nombre='Cheque'")[0]);
                        x.Rows.Remove(x.Select("Nombre='Transferencia E.'")[0]);
                    }
                    // With cbVentaPublico checked, the membership option is dropped even when the
                    // selected client has a positive balance.
                    if(cbVentaPublico.Checked)
                    {
                        x.Rows.Remove(x.Select("Nombre='Saldo Membresía'")[0]);
                    }
                    cbFormaPago.DataSource = x;
                    lblSaldo.Text = "Saldo Membresía: $" + datosC["Saldo"].ToString();
                }
                else
                {
                    // If membership was the chosen method but this client no longer qualifies, the
                    // selection is cleared and the received amount is reset to 0.
                    if (cbFormaPago.Text == "Saldo Membresía")
                    {
                        cbFormaPago.SelectedIndex = -1;
                        txtRecibido.Text = "0";
                    }
                    // When the list is bound through DataSource, Items holds DataRowView objects
                    // rather than strings, so the bound table is copied without the option.
                    var formasActuales = cbFormaPago.DataSource as DataTable;
                    if (cbFormaPago.Items.Contains("Saldo Membresía"))
                        cbFormaPago.Items.RemoveAt(cbFormaPago.Items.IndexOf("Saldo Membresía"));
                    else if (formasActuales != null && formasActuales.Select("Nombre='Saldo Membresía'").Length > 0)
                    {
                        // The copy is edited and rebound, so the table that was bound before is
                        // not changed in place.
                        var y = formasActuales.Copy();
                        y.Rows.Remove(y.Select("Nombre='Saldo Membresía'")[0]);
                        cbFormaPago.DataSource = y;
                    }

                }
            }
            // Both calls run on every path, including the empty-client branch, with null sender
            // and args, so their code must not rely on either.
            cbFormaPago_SelectedIndexChanged(null, null);
            ValidarForma(null, null);
            clienteAnterior = cbCliente.Text;
        }

        /// <summary>
        /// The progress bar steps add up to exactly 100 on both branches. Empty branch: 60 + 20 +
        /// 20. Otherwise: 20 + 20 + 20 + 20 + 20. Adding a step without lowering another would push
        /// Value past Maximum, and the ProgressBar setter throws ArgumentOutOfRangeException.
        /// </summary>
        public void cbSucursal_SelectedIndexChanged(object sender, EventArgs e)
        {
            Barra.Maximum = 100;
            Barra.Minimum = 0;
            Barra.Value = 0;
            // IdSucursal is -1 while the grid is prepared and the top products are loaded; the new
            // branch id is only looked up further down.
            IdSucursal = -1;
            PreapararelDataGrid();
            var topProductos = ObtenerTopProductos();
            if(topProductos.Rows.Count > 0)
                CargarImagenesTop(topProductos);
            if (cbSucursal.Text.Equals(string.Empty))
            {
                // Only the empty branch resets AlmacenCantidad. A selected branch keeps whatever
                // value it already had, and that value is copied into both remaining-stock labels
                // below.
                AlmacenCantidad = 0;
                Barra.Value += 60;
            }
            else
            {
                IdSucursal = HAgente.ObtenerSucursalIdByNombre(cbSucursal.Text);
                Barra.Value += 20;
                dtAlmacenSucursal = HAgente.ObtenerAlmacenPorSucursalId(IdSucursal);
                Barra.Value += 20;
                IdAgente = -1;
                Barra.Value += 20;
                
            }
            // Both labels start equal; UDCantidad_ValueChanged later subtracts the chosen quantity
            // from lblRestanteA to fill lblRestanteD.
            lblRestanteA.Text = lblRestanteD.Text = AlmacenCantidad.ToString();
            Barra.Value += 20;
            gbPrecioVenta.Visible = false;

            // The client list and the form validation are refreshed only after the branch id, the
            // stock table and IdAgente have been set for the new branch.
            ListarClientes();
            ProductoCargado = false;
            li = new listar_productos(IdSucursal, idAgente);
            Barra.Value += 20;
            ValidarForma(null, null);
            LlenarTablaTemporalProductos();

            Barra.Value = 0;
            cbVentaPublico.Enabled = true;
            btnRecuperar.Enabled = true;
        }

        /// <summary>
        /// Checks each grid row's product id against stock for the current IdSucursal and stops at
        /// the first failure. An empty grid returns true. The (int) cast requires the ID cell to
        /// hold a boxed int; any other type throws InvalidCastException.
        /// </summary>
        public bool verificarExistenciaProductos()
        {
            foreach (DataGridViewRow row in dgProductos.Rows)
            {
                int idProducto = (int)row.Cells[ID.Index].Value;
                if (!Almacenes.VerificarExistenciaAlmacenById(idProducto,IdSucursal))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Requires an agent. It then validates the amounts, the payment method and stock, builds
        /// the per-row data, checks for a duplicate and creates the order. After that it records
        /// the payment, prints and resets. Failures after CrearPedido are reported through a
        /// message box and ArchivoTexto instead of an exception.
        /// </summary>
        public void btnCrear_Click(object sender, EventArgs e)
        {
            if (cbAgenteVenta.Text == "")
            {
                MessageBox.Show("Favor de seleccionar Agente antes de afectuar el pago.");
            }
            else
            {
                Barra.Maximum = 100;
                Barra.Minimum = 0;
                Barra.Value = 0;

                // The received amount is captured before the client handler may run, because that
                // handler can reset txtRecibido to "0". The comparison a few lines down puts the
                // captured value back. Non-numeric text throws FormatException here.
                double rec = Convert.ToDouble(txtRecibido.Text);
                // The client is looked up once more. If it is still missing, only an alert is
                // shown and the sale goes on with IdCliente below zero.
                if (IdCliente< 0&&!cbVentaPublico.Checked)
                {
                    cbCliente_SelectedIndexChanged(null, null);
                    if (IdCliente < 0&&!cbVentaPublico.Checked)
                        MessageBox.Show("Alerta Cliente no detectado");
                }
                // An empty grid ends the click silently, after the progress bar has been reset.
                if (dgProductos.Rows.Count.Equals(0))
                    return;
                List<Hashtable> ht = new List<Hashtable>();
                double bruto = 0;
                if (rec != Convert.ToDouble(txtRecibido.Text))
                {
                    txtRecibido.Text = rec.ToString();
                }
                double importe;
                bool parcial = false;

                numero_tarjeta nt;
                // Substring(1) drops the first character of lblTotal, expected to be "$". Example:
                // total $1000 and received 600 gives importe 600 and a partial sale after
                // confirmation. Received 1200 gives importe 1000, so change is never recorded as
                // paid.
                if (Convert.ToDecimal(txtRecibido.Text) < Convert.ToDecimal(lblTotal.Text.Substring(1)))
                {
                    importe = Convert.ToDouble(txtRecibido.Text);
                    if (cbVentaPublico.Checked)
                    {
                        MessageBox.Show("Para realizar venta a pagos parciales es necesario indicar el Cliente para cobrar.");
                        return;
                    }
                    if (MessageBox.Show("El monto recibido es menor al monto total de la venta.\nLa venta se cobrará como pedido a pagos parciales.\n¿Desea continuar?", "¿Está Seguro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                    parcial = true;
                }
                else
                    importe = Convert.ToDouble(lblTotal.Text.Substring(1));
                // Its result is ignored. It runs before the card dialog and the checks below, so
                // its contrapedido and abono are already written when any later step returns
                // early.
                AbonosDevolucion();
                // The three card methods open numero_tarjeta modally with this form as frmTrigger;
                // any result other than OK cancels the sale.
                if (cbFormaPago.Text == "Tarjeta de Crédito" || cbFormaPago.Text == "Tarjeta de Débito" || cbFormaPago.Text == "American Express")
                {
                    nt = new numero_tarjeta();
                    nt.frmTrigger = this;
                    nt.ShowDialog();

                    if (nt.DialogResult != DialogResult.OK)
                        return;
                }
                if (cbFormaPago.Text == "Saldo Membresía" && HAgente.TipoAbastecimiento == "Franquicia")
                {                    
                    // Totals up to and including 800 are rejected. For example, $800.00 stops here
                    // and $800.01 goes on.
                    if (decimal.Parse(lblTotal.Text.Substring(1)) <= 800)
                    {
                        MessageBox.Show("El monto del pedido debe ser mayor o igual a $800.00 para poder realizar esta acción");
                        return;
                    }
                }
                // Later steps add 5, 15 and 35, so the bar reaches 70 before it is set straight to
                // Maximum on success.
                Barra.Value += 15;
                if (!verificarExistenciaProductos())
                {
                    MessageBox.Show("Algunos productos tienen almacén insuficiente o están agotados", "Almacén General Insuficiente",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                    return;
                }
                Barra.Value += 5;
                int cantp = 0;
                // One Hashtable per grid row carries the keys that CrearPedido receives. bruto
                // sums the row Importe values and cantp sums the quantities; cantp is later used
                // to look for a duplicate order.
                foreach (DataGridViewRow row in dgProductos.Rows)
                {
                    Hashtable htb = new Hashtable();
                    htb.Add("Importe", row.Cells["Importe"].Value);
                    htb.Add("IdProducto", row.Cells["ID"].Value);
                    htb.Add("CantidadProducto", row.Cells["Cantidad"].Value);
                    htb.Add("PrecioBruto", row.Cells["PrecioBruto"].Value);
                    htb.Add("IDALMACENRUTA", row.Cells["IDALMACENRUTA"].Value);
                    htb.Add("CANTIDADALMACENRUTA", row.Cells["CANTIDADALMACENRUTA"].Value);
                    // Turns each discount cell into a strict bool: only a ticked cell (true)
                    // becomes true; null and false become false. The casts below depend on this
                    // happening first.
                    row.Cells[dgcDescuentoA.Index].Value = true.Equals(row.Cells[dgcDescuentoA.Index].Value);
                    row.Cells[dgcDescuentoB.Index].Value = true.Equals(row.Cells[dgcDescuentoB.Index].Value);
                    row.Cells[dgcDescuentoC.Index].Value = true.Equals(row.Cells[dgcDescuentoC.Index].Value);
                    // Every flag cell was turned into a bool just above, so DescuentoA, like the
                    // B and C columns, follows its checkbox.
                    htb.Add("DescuentoA", (bool)row.Cells[dgcDescuentoA.Index].Value ? dProdA.ToString() : "0");
                    htb.Add("DescuentoB", (bool)row.Cells[dgcDescuentoB.Index].Value ? dProdB.ToString() : "0");
                    htb.Add("DescuentoC", (bool)row.Cells[dgcDescuentoC.Index].Value ? dProdC.ToString() : "0");
                    htb.Add("LimiteDescuento", row.Cells[dgvcLimiteDescuento.Index].Value);
                    ht.Add(htb);
                    bruto += Convert.ToDouble(row.Cells["Importe"].Value);
                    cantp += Convert.ToInt32(row.Cells["Cantidad"].Value);
                }
                // Each row gets its share of bruto minus the received amount, which counts only
                // for the two balance methods. Example: bruto 1000, row 250, Saldo Promoción with
                // 200 received gives 0.25 × 800 = 200. Other methods keep 250. If every Importe is
                // 0, percentMod is NaN and Convert.ToDecimal throws OverflowException.
                foreach (Hashtable htb in ht)
                {                  
                    double percentMod = Convert.ToDouble(htb["Importe"]) / bruto;
                    double recibido = (cbFormaPago.Text.Equals("Saldo Promoción") || cbFormaPago.Text.Equals("Saldo Devolución"))? Convert.ToDouble(txtRecibido.Text) : 0;
                    decimal restante = Convert.ToDecimal(percentMod * (bruto - recibido));
                    htb.Add("PrecioVendidoPromocion", restante);
                }

                Barra.Value += 15;
                // The payment id is the first column of the first MetodosDePago row whose Nombre
                // matches the combo text. With no match, indexing the empty list throws
                // ArgumentOutOfRangeException.
                string where = " Nombre LIKE '" + cbFormaPago.Text + "'";
                var formaPagoEnlistas = HAgente.MetodosDePago.Select(where).ToList();
                int fp = Convert.ToInt32(formaPagoEnlistas[0][0]);

                int idAgenteV = -1;
                try
                {
                    // Maps the selected index of cbAgenteVenta to the Id at the same position in
                    // AgentesLista, so both must list agents in the same order. Any failure is
                    // swallowed and leaves -1.
                    idAgenteV = Convert.ToInt32((from x in AgentesLista.AsEnumerable() select x["Id"].ToString()).ToList().ToArray()[cbAgenteVenta.SelectedIndex]);
                }
                catch { }

                // A match on client, agent and total piece count asks for confirmation. A same-day
                // match shows only the time, any other shows the full date. Yes passes pdDuplicado
                // = true to CrearPedido. No resets the bar and returns with btnCrear still
                // disabled.
                Hashtable htDuplicado = Pedidos.BuscarDuplicado(IdCliente, idAgenteV, cantp);
                bool pdDuplicado = false;
                if (htDuplicado != null)
                {
                    DateTime dt = Convert.ToDateTime(htDuplicado["FechaCreacion"]);
                    DialogResult drO;
                    if (dt.ToShortDateString() == DateTime.Today.ToShortDateString())
                    {
                        btnCrear.Enabled = false;
                        drO = MessageBox.Show("El pedido que usted desea crear tiene un registro similar en el sistema: \n Es un pedido para " + htDuplicado["Cliente"] + " asignado al vendedor " + htDuplicado["Vendedor"] + " el día de hoy alas " + dt.ToShortTimeString(), "Confirmación", MessageBoxButtons.YesNo);

                    }
                    else
                    {
                        btnCrear.Enabled = false;
                        drO = MessageBox.Show("El pedido que usted desea crear tiene un registro similar en el sistema: \n Es un pedido para " + htDuplicado["Cliente"] + " asignado al vendedor " + htDuplicado["Vendedor"] + " el día " + dt, "Confirmación", MessageBoxButtons.YesNo);
                    }

                    pdDuplicado = drO.Equals(DialogResult.Yes);
                    if (!pdDuplicado)
                    {
                        Barra.Value = 0;
                        return;
                    }
                    btnCrear.Enabled = true;
                }
                string clave = "Sin Asignar";
                // The order status is "Solicitado" when chPedidoSolicitado is checked, otherwise
                // "Activo". The returned id is tested below: -1, -4 and -2 are failures and
                // anything else is treated as a created order.
                PedidoId = HAgente.CrearPedido((chPedidoSolicitado.Checked) ? "Solicitado" : "Activo", IdCliente, bruto, txtComentarios.Text, ht.ToArray(), idAgenteV, IdSucursal, IdAgente, fp, TipoPrecioPedido, BDesA, BDesB, BDesC, noTarjeta, clave, chFactura.Checked, pdDuplicado, (double)nudServicio.Value,IdPropuesta);
                Barra.Value += 35;

                //Cobro de membresía en caso de seleccionar como forma de pago membresía
                if (fp == 4 && PedidoId > 0)
                {
                    // Assumes lblSaldo reads "Saldo Membresía: $" followed by the amount, so the
                    // 18-character prefix is skipped before parsing; if that label text changes,
                    // this parse throws after the order has already been created. Only the amount
                    // charged (importe) is deducted.
                    var SaldoNuevo = Convert.ToDouble(lblSaldo.Text.Substring(18)) - importe;
                    // This runs before the failure codes are tested, but the PedidoId > 0 guard
                    // above keeps it to created orders.
                    HAgente.EditarCliente(idCliente, SaldoNuevo);
                }
                // Validar que se haya insertado correctamente
                if (PedidoId == -1 || PedidoId == -4)
                {
                    string message = "El pedido no pudo ser creado probablemente por que no hay una conexión a la Base de Datos estable, favor de intentar de nuevo.";
                    MessageBox.Show(message);
                    ArchivoTexto at = new ArchivoTexto(message, HAgente.Usuario, HAgente.SourceFTP, true);
                }
                else if (PedidoId == -2)
                {
                    string message = "El pedido no pudo crear un IdPersonalizado para asignar." + PedidoId;
                    MessageBox.Show(message);
                    ArchivoTexto at = new ArchivoTexto(message, HAgente.Usuario, HAgente.SourceFTP, true);
                }
                else
                {                    
                    // The custom id is used only as the name passed to CrearPDF.
                    string idPedidoPersonalizado = Pedidos.GenerarIdPersonalizado(PedidoId, IdSucursal, IdAgente);
                    // The payment recorded is importe: the received amount for partial sales,
                    // otherwise the full total.
                    if (HAgente.CrearAbono(PedidoId, importe, fp,txtComentarios.Text))
                    {
                        if (PresupuestoInicial > 0)
                            HAgente.EditarPresupuesto(PresupuestoInicial, "Completado");
                        // Fully paid sales and membership payments pass "NOW()" as the last
                        // argument; partial payments use the shorter overload.
                        if (Convert.ToDouble(txtRecibido.Text) >= Convert.ToDouble(lblTotal.Text.Substring(1)) || cbFormaPago.Text == "Saldo Membresía")
                            HAgente.EditarPedido(PedidoId, null, "Activo", "NOW()");
                        else
                            HAgente.EditarPedido(PedidoId, null, "Activo");
                        Barra.Value = Barra.Maximum;
                        // The branch name is saved because RestaurarForma runs first, and it is
                        // written back to cbSucursal afterwards.
                        var sucursalTemporal = cbSucursal.Text;
                        // Partial sales open visualizar_pedidos1 for the new order modally before
                        // any ticket or PDF is produced.
                        if (parcial)
                        {
                            visualizar_pedidos1 f = new visualizar_pedidos1(PedidoId);
                            f.ShowDialog();
                        }

                        // ImpresoraConfigurada chooses the printer path: 0, 3, 1 or 2, or any
                        // other value for the generic printer. Value 0 prints a second Epson
                        // ticket only for Franquicia, while 3 and the generic path always print
                        // two. A raw byte string then goes to the same printer name.
                        if (rbTicket.Checked)
                        {
                            if (HAgente.ImpresoraConfigurada.Equals((short)0))//Epson
                            {
                                CrearTicketEpson();
                                if (HAgente.TipoAbastecimiento == "Franquicia")
                                    CrearTicketEpson();
                                //******************** Abrir Cajón de Dinero ***********************//
                                RawPrinterHelper.SendStringToPrinter("EPSON TM-T20II Receipt5", Encoding.ASCII.GetString(new byte[] { 27, 112, 0x30, 0x37, 0x79 }));
                                //******************** Abrir Cajón de Dinero ***********************//
                            }
                            else if (HAgente.ImpresoraConfigurada.Equals((short)3))//EC-PM-80320 (NUEVA IMPRESORA)
                            {
                                CrearTicketGenerico("EC Printer EC-PM-80320", true);
                                CrearTicketGenerico("EC Printer EC-PM-80320", true);
                                //******************** Abrir Cajón de Dinero ***********************//
                                RawPrinterHelper.SendStringToPrinter("EC Printer EC-PM-80320", Encoding.ASCII.GetString(new byte[] { 27, 112, 00, 0x28, 0xA8 }));
                                //******************** Abrir Cajón de Dinero ***********************//
                            }
                            else if (HAgente.ImpresoraConfigurada.IsAnyOf((short)1, (short)2))//TODOS LOS MODELOS MPOP
                            {
                                CrearTicketmpop();
                            }
                            else//GENERICO
                            {
                                CrearTicketGenerico(HAgente.NombreImpresoraGenerica, true);
                                CrearTicketGenerico(HAgente.NombreImpresoraGenerica, true);
                                RawPrinterHelper.SendStringToPrinter(HAgente.NombreImpresoraGenerica, Encoding.ASCII.GetString(new byte[] { 27, 112, 00, 0x28, 0xA8 }));
                            }

                        }
                        else if(!rbSaltar.Checked)
                            CrearPDF(PedidoId,idPedidoPersonalizado);
                        // The first-purchase flag on the client is changed only after a successful
                        // order and payment, and only for a real client id.
                        if (idCliente > 0 && descPrimeraCompra)
                        {
                            HAgente.EditarCliente(idCliente,false);
                        }
                        RestaurarForma();
                        cbSucursal.Text = sucursalTemporal;

                    }
                    else
                    {
                        MessageBox.Show("Ocurrió un error");
                        ArchivoTexto at = new ArchivoTexto("Ocurrió un error", HAgente.Usuario, HAgente.SourceFTP, true);
                    }
                    // Controls are re-enabled whether CrearAbono succeeded or failed. The PedidoId
                    // failure branches above skip this.
                    btnCrear.Enabled = true;
                    txtRecibido.Enabled = true;
                    cbFormaPago.Enabled = true;
                    nudServicio.Enabled = true;
                    btnPresupuesto.Enabled = true;
                    btnPropuestaFranquicia.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Prints one ticket through a PrintDocument whose PrintPage handler captures ivaIncluido.
        /// PaperSize is in hundredths of an inch, so 300 × 12900 is 3 × 129 inches, and all content
        /// goes on that one page. Print exceptions appear in a message box and are not rethrown, so
        /// btnCrear_Click carries on to reset the form.
        /// </summary>
        private void CrearTicketGenerico(string printerName, bool ivaIncluido)
        {
            //Para Impresora generica 
            using (PrintDocument pd = new PrintDocument())
            {

                pd.PrintPage += (sender, ev) => { ImprimirTicketECLine(sender, ev, ivaIncluido); };

                pd.DocumentName = "Ticket";
                //Set width of Printer Ticket 
                pd.DefaultPageSettings.PaperSize = new PaperSize("Ticket",  300, 12900);

                //Set Margin of Printing Page. 
                pd.DefaultPageSettings.Margins = new Margins(10, 10, 0, 50);
                // The printer is the CUPS queue of that name, spaces written as '_'
                pd.PrinterSettings.PrinterName = printerName.Replace(' ', '_');

                try
                {
                    pd.Print();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Draws the whole ticket on one page, keeping a running yPos. The order is: logo, branch
        /// and fiscal data, timestamp line, item table, totals table and footer. It reads the
        /// current grid, labels and PedidoId, so it has to run before RestaurarForma clears them.
        /// </summary>
        private void ImprimirTicketECLine(object sender, PrintPageEventArgs ev, bool ivaIncluido)
        {
            // The branch record is fetched again on every page render, using IdSucursal.
            Hashtable datosSucursal = HAgente.ObtenerSucursalById(IdSucursal);
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;
            float yPos = topMargin;
            Font sucf = new Font("Consolas", 7, FontStyle.Regular);
            Font sucfb = new Font("Consolas", 7, FontStyle.Bold);
            Font tf = new Font("Consolas", 8, FontStyle.Regular);
            Font itf = new Font("Consolas", 8, FontStyle.Bold);
            Font tcf = new Font("Consolas", 6, FontStyle.Regular);
            // The logo is loaded from SourceURL through a PictureBox. Any failure, including a
            // missing FotoLicencia value, is swallowed and yPos stays at the top margin. On
            // success the 153-pixel image is followed by a 17-unit gap, because yPos moves by 170.
            PictureBox pb = new PictureBox();
            try
            {
                pb.Load(HAgente.SourceURL + "sucursales/" + datosSucursal["FotoLicencia"].ToString());

                ev.Graphics.DrawImage(pb.Image, leftMargin, yPos, 180, 153);
                yPos += 170;
            }
            catch
            {

            }
            List<string> lines1 = new List<string>();
            List<string> lines2 = new List<string>();
            List<string[]> table = new List<string[]>();
            List<string[]> subTable = new List<string[]>();
            List<string> lines3 = new List<string>();
            //DATOS SUCURSAL
            lines1.Add(datosSucursal["RazonSocial"].ToString());
            lines1.Add("RFC: " + datosSucursal["RFC"].ToString());
            lines1.Add("Direccion Fiscal:");
            lines1.Add(datosSucursal["FiscalCalle"].ToString() + datosSucursal["FiscalExterior"].ToString() + datosSucursal["FiscalInterior"].ToString());
            lines1.Add(datosSucursal["FiscalColonia"].ToString());
            lines1.Add(datosSucursal["FiscalEstado"].ToString() + datosSucursal["FiscalCodigoPostal"].ToString() + datosSucursal["FiscalMunicipio"].ToString());
            lines1.Add(" ");
            lines1.Add(datosSucursal["Nombre"].ToString());
            lines1.Add(datosSucursal["Calle"].ToString() + " " + datosSucursal["Exterior"].ToString() + " " + datosSucursal["Interior"].ToString());
            lines1.Add(datosSucursal["Colonia"].ToString() + " " + datosSucursal["Municipio"].ToString());
            lines1.Add(datosSucursal["Estado"].ToString() + " " + datosSucursal["CodigoPostal"].ToString());
            lines1.Add(datosSucursal["TelefonoLocal1"].ToString());
            lines1.Add(datosSucursal["PaginaWeb"].ToString());
            // PedidoId holds the id that CrearPedido returned during this sale.
            lines1.Add("S:" + datosSucursal["Id"].ToString() + " P:" + PedidoId + " TP: " + TipoPrecioPedido);

            //DATOS PEDIDO
            lines2.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " U:" + HAgente.UsuarioId);
            string realPrice = "0.00";
            decimal realPiecePrice = 0.00m;
            //ENCABEZADO PRODUCTOS
            table.Add(new[] {"CANT", "DESCRIPCION", "IMPORTE" });
            foreach (DataGridViewRow row in dgProductos.Rows)
            {
                // Example: PrecioBruto 100 with ivaIncluido gives 100 × 1.16 = 116.00, shown with
                // "C2" in the current culture's currency format. Without IVA the value stays
                // 100.00.
                realPrice = row.Cells["PrecioBruto"].Value.ToString();
                realPiecePrice = Math.Round(Convert.ToDecimal(realPrice) * (ivaIncluido ? 1.16m : 1.0m), 2);
                table.Add(new[] { row.Cells["Cantidad"].Value.ToString(), row.Cells["Producto"].Value.ToString().Truncate(25), realPiecePrice.ToString("C2") });
            }
            //TOTALES
            if(!ivaIncluido)
            {
                subTable.Add(new[] { "", "SUBTOTAL", lblSubtotal.Text  });
                subTable.Add(new[] { "", "IVA", lblImpuestos.Text });
            }
            subTable.Add(new[] { "", "TOTAL", lblTotal.Text});
            // An empty row acts as a spacer between the total and the payment lines.
            subTable.Add(new[] { "", "", ""});
            subTable.Add(new[] { "", "RECIBIDO", "$" + txtRecibido.Text });
            subTable.Add(new[] { "", "CAMBIO", lblCambio1.Text });
            //PIE DE PÁGINA
            lines3.Add(" - - - - - - - - - - - - - - - - -");
            lines3.Add("Cantidad de Modelos: " + lblMostrados.Text);
            lines3.Add("Cantidad de Articulos: " + lblModelos.Text);
            // Client and balance lines are printed only for a sale with a client.
            if (!cbVentaPublico.Checked)
            {
                lines3.Add(" - - - - - - - - - - - - - - - - -");
                lines3.Add("Cliente: " + cbCliente.Text);
                if (cbFormaPago.Text.Equals("Saldo Membresía"))
                {
                    // Both this line and the one below depend on the same 18-character prefix of
                    // lblSaldo. The new balance subtracts the full total, while the deduction made
                    // in btnCrear uses the amount charged.
                    lines3.Add("Saldo Anterior: $" + Convert.ToDouble(lblSaldo.Text.Substring(18)));
                    lines3.Add("Saldo Actual: $" + (Convert.ToDouble(lblSaldo.Text.Substring(18)) - Convert.ToDouble(lblTotal.Text.Substring(1))).ToString());
                }
                else
                {
                    // When lblSaldo is shorter than 18 characters or does not hold a number after
                    // them, Substring or the conversion throws. The catch then leaves the balance
                    // line off.
                    try
                    {
                        lines3.Add("Saldo Actual: $" + Convert.ToDouble(lblSaldo.Text.Substring(18)));
                    }
                    catch
                    { }
                }
                
            }
            lines3.Add(" - - - - - - - - - - - - - - - - -");
            lines3.Add(" ");
            lines3.Add("Gracias por su compra");
            lines3.Add("No se aceptan devoluciones");
            //METODOS LINEAS
            Action<string[], Font> Print_Lines = (Lines, font) =>
            {
                // Both lambdas advance the same captured yPos, so the call sequence at the end
                // fixes the vertical layout.
                foreach (string line in Lines)
                {
                    ev.Graphics.DrawString(line, font, Brushes.Black, leftMargin, yPos, new StringFormat());
                    yPos += font.GetHeight(ev.Graphics);
                }
            };
            // When columnWidthByText is true, each column's width is the widest measured string
            // among the lines that Rotate groups for it. Index j of cols_width is then used as
            // column j's width.
            Action<string[][], Font, bool> Print_Table = (Table, font, columnWidthByText) =>
            {
                //Dynamic columns width
                int[] cols_width = null;
                if (columnWidthByText)
                    cols_width = Table.Rotate().Select(col => col.Select(line => Convert.ToInt32(ev.Graphics.MeasureString(line, font).Width)).Max()).ToArray();

                for (int i = 0; i < Table.Length; i++)
                {
                    // Example with measured widths 20, 120 and 50: the columns start at left + 0,
                    // + 30 and + 160, because each width gets 10 added. Without measuring, three
                    // columns are spaced 280 / 3 = 93 apart, using integer division.
                    for (int j = 0, extraSpace = 0; j < Table[i].Length; j++)
                    {
                        ev.Graphics.DrawString(Table[i][j], font, Brushes.Black, leftMargin + extraSpace, yPos, new StringFormat());

                        //Set data cell spacing
                        if (columnWidthByText)
                            extraSpace += cols_width[j] + (short)10;
                        else
                            extraSpace += 280 / Table[0].Length;

                    }
                    yPos += font.GetHeight(ev.Graphics);
                }
            };


            // Print lines
            Print_Lines(lines1.ToArray(), itf);
            // Fonts get smaller down the ticket: bold 8 for the branch header, regular 8 for the
            // timestamp line, 7 for both tables and 6 for the footer.
            Print_Lines(lines2.ToArray(), tf);
            Print_Lines(new[] { "======================================" }, sucf);
            Print_Table(table.ToArray(), sucf, true);
            Print_Lines(new[] { "======================================" }, sucf);
            Print_Table(subTable.ToArray(), sucfb, true);
            Print_Lines(lines3.ToArray(), tcf);

            // Only one page is ever produced, so anything drawn beyond the page height is lost.
            ev.HasMorePages = false;
        }
        //Crea contrapedido y abono si hay devolucion cargada
        public bool AbonosDevolucion()
        {
            // Only a loaded and confirmed return is processed. On success its balance is recorded
            // as a payment with method id 10 on the contrapedido and its ticket is printed. Both
            // outcomes set devolucionCargada to null, so a return is handled at most once, and
            // true is returned only on success.
            if (devolucionCargada != null && devolucionCargada.Confirmado)
            {
                int contrapedid = HAgente.RealizarContraPedido(devolucionCargada.contraPedido);
                if (contrapedid != -1)
                {
                    HAgente.CrearAbono(contrapedid, Convert.ToDouble(devolucionCargada.SaldoDevolucion), 10, "");
                    devolucionCargada.TicketDevolucion();
                    devolucionCargada = null;

                    return true;
                }
                else
                {
                    MessageBox.Show("Ocurrió un error al cargar contrapedido");
                    ArchivoTexto at = new ArchivoTexto("Ocurrió un error", HAgente.Usuario, HAgente.SourceFTP, true);
                    devolucionCargada = null;

                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the grid into a table whose columns are named by header text.
        /// DataColumnCollection.Add(string) creates string columns, so the values are stored as
        /// text. Two columns with the same header text throw DuplicateNameException. Values are
        /// placed by ColumnIndex, matching the order the columns were added.
        /// </summary>
        private DataTable ToDataTable(DataGridView DGV)
        {
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn gcol in DGV.Columns)
            {
                dt.Columns.Add(gcol.HeaderText);
            }
            foreach (DataGridViewRow gdrow in DGV.Rows)
            {

                DataRow dr = dt.NewRow();
                foreach (DataGridViewCell gdcell in gdrow.Cells)
                {
                    dr[gdcell.ColumnIndex] = gdcell.Value;
                }
                dt.Rows.Add(dr);

            }
            return dt;
        }

        /// <summary>
        /// Works out how many more units of the selected product may be added. The ID filter needs
        /// a grid column whose header text is exactly "ID". Cantidad.Index can be used on the copy
        /// because its columns follow the grid order. Example: stock 10 with 3 already in the cart
        /// gives 7.
        /// </summary>
        public void agregarProductosAlCarrito()
        {
            bool userselect = false;
            DataTable test1 = ToDataTable(dgProductos);
            var productoFiltrado = test1.Select("ID='" + IdProducto + "'");
            userselect = (productoFiltrado.Length > 0);
            if (userselect)
            {
                almacenPermitido = almacenProdSeleccionado - Convert.ToInt32(productoFiltrado[0][(int)Cantidad.Index]);
            }
            else
            {
                almacenPermitido = almacenProdSeleccionado;
            }
            lblRestanteA.Text = almacenPermitido.ToString();
            lblRestanteD.Text = almacenPermitido.ToString();
            // With no units left, the quantity control is hidden and disabled and lblAlmacenNoHay
            // is shown. btnAgregar stays disabled until UDCantidad changes to a non-zero value.
            lblAlmacenNoHay.Visible = almacenPermitido.Equals(0);
            UDCantidad.Visible = UDCantidad.Enabled = !lblAlmacenNoHay.Visible;
            UDCantidad.Maximum = almacenPermitido;
            UDCantidad.Minimum = 0;
            UDCantidad.Value = 0;
            btnAgregar.Enabled = false;
        }

        /// <summary>
        /// After an OK result, the selected product id feeds the stock calculation.
        /// htProductoSeleccionado is then read without a null check, so it must already be set.
        /// </summary>
        public void btnVerProductos_Click(object sender, EventArgs e)
        {
            if (li == null)
            {
                li = new listar_productos(IdSucursal, idAgente);
            }

            li.triggerCP = this;
            li.ShowDialog();

            if (!li.DialogResult.Equals(DialogResult.OK))
            {
                return;
            }
            IdProducto = li.IdProductoSeleccionado;
                agregarProductosAlCarrito();

            // Assigning a different code raises txtCodigo_TextChanged, which clears
            // ProductoCargado and revalidates the form.
            txtCodigo.Text = htProductoSeleccionado["CodPersonalizado"].ToString();
            txtCodigoQr.Text = htProductoSeleccionado["QR"].ToString();
            UDCantidad.Value = 0;
        }

        public void txtCodigo_TextChanged(object sender, EventArgs e)
        {
            ProductoCargado = false;
            // lblCodigo is shown when the typed text matches an entry in ProductosCodigo.
            lblCodigo.Visible = ProductosCodigo.Contains(txtCodigo.Text);
            ValidarForma(null, null);
        }

        /// <summary>
        /// Recomputes the remaining stock, the unit price, the gross amount and the line amount for
        /// the new quantity. The product data come from htProductoSeleccionado or, when that is
        /// null, from drAlmacenProd. With neither set, nothing happens.
        /// </summary>
        public void UDCantidad_ValueChanged(object sender, EventArgs e)
        {
            if (htProductoSeleccionado == null && drAlmacenProd == null) return;
            btnAgregar.Enabled = !UDCantidad.Value.Equals(0);
            // "[RRR]" in lblRestanteA makes AlmacenCantidad the base instead. Example: 7 remaining
            // with quantity 3 shows 4.
            lblRestanteD.Text = ((decimal)Convert.ToInt32(lblRestanteA.Text == "[RRR]" ? AlmacenCantidad.ToString() : lblRestanteA.Text) - UDCantidad.Value).ToString();
            PrecioUnitarioCalculado = ObtenerPrecioParaMostrarMonto(Convert.ToDouble(UDCantidad.Value));
            BrutoCalculado = Convert.ToDouble(UDCantidad.Value) * PrecioUnitarioCalculado;
            if (htProductoSeleccionado == null)
            {
                // Both taxes are computed on the gross amount. Example: quantity 2 at 50 gives
                // 100; IVA raises it to 116 and IEPS then adds 0.8 × 100 for 196.
                ImporteCalculado = drAlmacenProd["IVA"].ToString() == "1" ? BrutoCalculado + (BrutoCalculado * .16) : BrutoCalculado;
                ImporteCalculado = drAlmacenProd["IEPS"].ToString() == "1" ? ImporteCalculado + (BrutoCalculado * .8) : ImporteCalculado;
            }
            else
            {
                ImporteCalculado = htProductoSeleccionado["IVA"].ToString() == "1" ? BrutoCalculado + (BrutoCalculado * .16) : BrutoCalculado;
                ImporteCalculado = htProductoSeleccionado["IEPS"].ToString() == "1" ? ImporteCalculado + (BrutoCalculado * .8) : ImporteCalculado;
            }
            if (UDCantidad.Value >= 0)
            {
                UDCantidad.Minimum = 0;
            }
        }

        public void txtCodigo_EnabledChanged(object sender, EventArgs e)
        {
            // btnAgregar is enabled exactly when txtCodigo is enabled, whatever the current
            // quantity.
            btnAgregar.Enabled = txtCodigo.Enabled;
        }
    }
}
