/*
 * Handles the context menu on the orders grid, acting on the first selected row of dgvPedidos. It
 * can switch an order's billing type to fiscal client, after checking the required fiscal data, or
 * to cash. It can also print a ticket through a printer-specific routine, export a PDF note built
 * from branch, client, product and payment data, reassign the order's client, or mark the order as
 * deleted. The generic and Epson ticket routines re-read the selected row and fetch the branch,
 * the products and the total paid. They compute subtotal, tax and total product by product. The
 * generic one draws with GDI+ inside a PrintPage handler, while the Epson one fills a Ticket
 * object and prints it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;
using PDFManager;
using System.Net.Mail;
using System.Threading;
using System.Drawing.Printing;
using System.Linq;
using LibPrintTicket;

namespace Hydra
{
    public partial class listar_pedidos1 : Form
    {
        /// <summary>
        /// One handler serves every menu item: each block compares sender with one item, so one
        /// click runs one block. The fiscal-client block returns early when data is missing, and
        /// the cash block returns early when the server update fails.
        /// </summary>
        void contextMenuClickEvent(object sender, EventArgs e)
        {
            // Collects the labels of missing fiscal fields; any entry stops the change to fiscal
            // client.
            List<string> lista = new List<string>();
            string fecha = string.Empty;
            // Read before any branch, so a selected row is required even for items that do not use
            // the order id; cash and delete use this value.
            int iPedido = Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[0].Value);

            //Lógica para Cliente Fiscal 
            if (sender == miClienteFis)
            {
                // For a counter sale the license's fiscal data in HAgente.htDatosFiscales is
                // checked, but only when the row's billing type is not "Sin Asignar".
                if (ClienteId == -1) //Venta a Mostrador
                {
                    //Revisamos que el Tipo de Facturación de la Licencia se en Cliente Fiscal
                    if (dgvPedidos.SelectedRows[0].Cells[tipoFacturacion.Index].Value.ToString() != "Sin Asignar")
                    {
                        //Revisar los datos fiscales de la Licencia antes de Asignar el tipo de facturación como Cliente Fiscal
                        foreach (System.Collections.DictionaryEntry de in HAgente.htDatosFiscales)
                        {
                            // The interior number is never reported as missing.
                            if (de.Key == "NoInterior") { }
                            else if (de.Value.ToString() == string.Empty)
                            {
                                // A few keys get readable labels, and any other empty key is
                                // reported under its own key name.
                                if (de.Key == "CalleFis") lista.Add("Calle");
                                else if (de.Key == "Pais") lista.Add("País");
                                else if (de.Key == "UsuarioFis") lista.Add("Usuario");
                                else lista.Add(de.Key.ToString());
                            }
                        }
                    }
                }
                else
                {
                    //Revisar los datos fiscales de la Licencia antes de Asignar el tipo de facturación como Cliente Fiscal
                    
                        for (int i = dgcEmail.Index; i <= dgcRazonSoc.Index; i++)
                        {
                            // For a real client, every grid column from dgcEmail through
                            // dgcRazonSoc is checked by index, so these columns must stay
                            // contiguous in the grid. Empty ones are reported by header text, and
                            // the interior column is skipped.
                            if (dgvPedidos.SelectedRows[0].Cells[i].ColumnIndex == dgcInterior.Index) { }
                            else if (string.IsNullOrWhiteSpace(dgvPedidos.SelectedRows[0].Cells[i].Value.ToString()))
                                lista.Add(dgvPedidos.Columns[i].HeaderText);
                        }
                    
                }
                // Example: missing Calle and RFC produce "- Calle" and "- RFC" on separate lines
                // under the warning text.
                if (lista.Count > 0)
                {
                    string cadena = "";
                    for (int i = 0; i < lista.Count; i++) cadena += "- " + lista[i] + Environment.NewLine;
                    // The wording names the client when ClienteId is positive and the license
                    // otherwise.
                    if (ClienteId > 0) MessageBox.Show("Este cliente no cuenta con los siguientes Datos Fiscales requeridos:\n" + cadena, "Sin Datos Fiscales", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else MessageBox.Show("Esta licencia no cuenta con los siguientes Datos Fiscales requeridos:\n" + cadena, "Sin Datos Fiscales", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show("¿Está seguro que desea cambiar el tipo de\n facturación a \"Cliente Fiscal\"?", "¿Está Seguro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    miClienteFis.Checked = true;
                    miEfectivo.Checked = false;
                    // The menu checks are switched before the update runs. The update itself runs
                    // on the window's thread, handed there by a separate one, inside the waiting window.
                    Thread thread = new Thread(() => Invoke((ThreadStart)thrFacClien));
                    ventanaEspera(thread);
                }                            
            }

            //Lógica para Efectivo
            if (sender == miEfectivo && !string.IsNullOrEmpty(dgvPedidos.SelectedRows[0].Cells[tipoFacturacion.Index].Value.ToString()))
            {
                // Runs only when the billing type cell is not null or empty.
                if (MessageBox.Show("¿Está seguro que desea cambiar el tipo de\n facturación a \"Efectivo\"?", "¿Está Seguro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    // The server update comes first; the grid, dtPedidos and the menu checks
                    // change only if it reports success.
                    if (HAgente.editarTipoFacturacion("Efectivo", iPedido))
                    {
                        MessageBox.Show("Tipo de Facturación asignado correctamente");
                        dgvPedidos.SelectedRows[0].Cells[tipoFacturacion.Index].Value = "Efectivo";

                        // Keeps the backing table in step with the grid, so later reads of
                        // TipoFacturacion from dtPedidos see "Efectivo".
                        foreach (DataRow dr1 in dtPedidos.Select("Id = " + dgvPedidos.SelectedRows[0].Cells[0].Value))
                            dr1["TipoFacturacion"] = "Efectivo";
                    }
                    else return;
                    // Unlike the fiscal path, the checks move only after the update succeeded.
                    miClienteFis.Checked = false;
                    miEfectivo.Checked = true;
                }
            }

            //Lógica para Ticket 
            if ((sender == miTicket && !string.IsNullOrEmpty(dgvPedidos.SelectedRows[0].Cells[10].Value.ToString())))
            {
                // Printer choice: Epson uses the Ticket object, EC_Line uses the generic routine
                // with a fixed printer name, both Mpop types use their own routine, and anything
                // else uses the generic routine with the configured name. Printing needs a
                // non-empty value in grid column 10.
                if (HAgente.ImpresoraConfigurada.Equals((short)OptionsManager.PosPrinters.Epson)) CrearTicketEpson();
                else if (HAgente.ImpresoraConfigurada.Equals((short)OptionsManager.PosPrinters.EC_Line)) CrearTicketGeneric("EC Printer EC-PM-80320", true);
                else if (HAgente.ImpresoraConfigurada.IsAnyOf((short)OptionsManager.PosPrinters.Mpop, (short)OptionsManager.PosPrinters.Mpop_80)) CrearTicketmpop();
                else CrearTicketGeneric(HAgente.NombreImpresoraGenerica, true);
            }

            //Lógica para PDF
            if (sender == miPDF)
            {
                int iSucursalId = Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgcSucursalId.Index].Value);
                int iClienteId = -1;
                // A client id that fails to convert leaves -1, which later yields an empty client
                // table.
                try
                {
                    iClienteId = Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[idCliente.Index].Value);
                }
                catch { }

                // The bar's maximum is the product count plus 100, and the two lookups below add
                // 25 each. Example: 8 products give a maximum of 108, and the value reaches 50
                // before export.
                DataTable DTproductos = HAgente.ObtenerProductosPedidos(Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells["dgvcIdPedido"].Value), -1);
                Barra.Minimum = Barra.Value = 0;
                Barra.Maximum = DTproductos.Rows.Count + 100;

                Hashtable SucursalById = HAgente.ObtenerSucursalById(iSucursalId); Barra.Value += 25;
                // With no client, the hashtable stays empty, so no "Cliente" keys are added.
                Hashtable htCliente = iClienteId < 1 ? new Hashtable() : HAgente.ObtenerClienteById(iClienteId); Barra.Value += 25;

                Hashtable ht = new Hashtable();

                //Lógica de Datos de contacto(sucursal) y Datos Fiscales
                foreach (string Llave in SucursalById.Keys)
                {
                    // Branch fields get a "Sucursal" prefix and client fields a "Cliente" prefix,
                    // so Hashtable.Add does not meet duplicate keys. The web page is stored twice,
                    // also under a name ending in "1".
                    if (Llave.Equals("PaginaWeb")) ht.Add("Sucursal" + Llave + "1", SucursalById[Llave]);
                    ht.Add("Sucursal" + Llave, SucursalById[Llave]);
                }

                //Lógica de Datos de contacto(cliente)
                foreach (string Llave in htCliente.Keys) ht.Add("Cliente" + Llave, htCliente[Llave]);

                //Fecha, IdPedido y TipoPrecioPedido
                int idPedido = Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value);
                // The custom order id, not the numeric one, is what goes into the "IdPedido" key.
                string idPersonalizado = dgvPedidos.SelectedRows[0].Cells[dgvcIdPersonalizado.Index].Value.ToString();
                // Each Select assumes the order exists in dtPedidos; an empty result throws on
                // [0]. Example: price type 2 gives "LP2".
                string sTipoPrecio = "LP" + dtPedidos.Select("Id=" + idPedido)[0]["TipoPrecioPedido"].ToString();
                double subtotal = Convert.ToDouble(dtPedidos.Select("Id=" + idPedido)[0]["Subtotal"]);
                double servicio = Convert.ToDouble(dtPedidos.Select("Id=" + idPedido)[0]["Servicio"]);
                double total2 = Convert.ToDouble(dtPedidos.Select("Id=" + idPedido)[0]["ImporteTotal"]);

                string vendedor = dtPedidos.Select("Id=" + idPedido)[0]["Vendedor"].ToString();
                ht.Add("Vendedor", vendedor);

                // Comments open with the price type, then a line break, then the stored comments.
                ht.Add("Comentarios", "TP: " + dtPedidos.Select("Id=" + idPedido)[0]["TipoPrecioPedido"] + Environment.NewLine +
                    dtPedidos.Select("Id=" + idPedido)[0]["Comentarios"]);
                ht.Add("Subtotal", subtotal.ToString("C"));
                // Tax is ImporteTotal minus Subtotal, and the printed total adds Servicio.
                // Example: subtotal 862.07, ImporteTotal 1000, Servicio 50 give Impuestos 137.93
                // and Total 1050, formatted as currency in the current culture.
                ht.Add("Impuestos", (total2 - subtotal).ToString("C"));
                ht.Add("Servicio", (servicio).ToString("C"));
                ht.Add("Total", (total2 + servicio).ToString("C"));
                ht.Add("FechaCreacion",Convert.ToDateTime(dtPedidos.Select("Id=" + idPedido)[0]["FechaCreacion"]).ToString());

                ht.Add("FechaImpresion", DateTime.Now.ToString());
                ht.Add("IdPedido", idPersonalizado);
                ht.Add("TipoPrecioPedido", sTipoPrecio);

                //Lista de Productos del Pedido
                DataTable dt = new DataTable();
                // Column order here is the order the product table is handed to PDFExport.
                dt.Columns.Add("Cantidad");
                dt.Columns.Add("Código");
                dt.Columns.Add("Descripción");
                dt.Columns.Add("Precio Unitario");
                dt.Columns.Add("Importe Total");
                dt.Columns.Add("LimiteDescuento");

                //Esta variable contendrá el total de piezas por pedido
                int totalPiezas = 0;
                // Remanente starts from the printed total, ImporteTotal plus Servicio, and each
                // payment is subtracted from it. For example, a total of 1000 with payments of 300
                // and 200 leaves 500.
                double remanente = total2 + servicio;
                // Products with quantity 0 are left out of both the table and the piece count.
                foreach (DataRow Producto in DTproductos.Rows)
                    if (Convert.ToInt32(Producto["CantidadProducto"]) != 0)
                    {
                        totalPiezas = totalPiezas + Convert.ToInt32(Producto["CantidadProducto"]);
                        dt.Rows.Add(Producto["CantidadProducto"], Producto["CodPersonalizado"], Producto["Descripcion"], Producto["PrecioUnicoProducto"], Producto["Importe"], Producto["LimiteDescuento"]);
                    }
                ht.Add("TotalPiezas", totalPiezas);

                // Each payment's method id is replaced by its name through a new untyped text
                // column "T". MetodoPago is then dropped and T renamed, so the exported table
                // keeps the column name but holds text.
                DataTable DTAbonos = HAgente.ObtenerAbonos(idPedido);
                DTAbonos.Columns.Add("T");
                foreach (DataRow dr in DTAbonos.Rows)
                {
                    remanente = remanente - Convert.ToDouble(dr["CantidadDinero"]);

                    int iMetodo = Convert.ToInt32(dr["MetodoPago"]);
                    // The method id is used as a 1-based row index into HAgente.MetodosDePago.
                    // Example: method 3 reads row 2's Nombre.
                    DTAbonos.Rows[DTAbonos.Rows.IndexOf(dr)]["T"] = HAgente.MetodosDePago.Rows[iMetodo - 1]["Nombre"].ToString();
                }
                DTAbonos.Columns.Remove("MetodoPago");
                DTAbonos.Columns["T"].ColumnName = "MetodoPago";

                // Remanente goes negative if payments exceed the total.
                ht.Add("Remanente", remanente.ToString("C"));

                // The user's answer decides whether the note breaks out the tax; the bar is passed
                // by reference to the export.
                bool ivaIncluido = MessageBox.Show("¿Desea desglosar el IVA en el Total de la nota?", "IVA", MessageBoxButtons.YesNo) == DialogResult.Yes;
                PDFExport.Exportar(dt, ref Barra, ivaIncluido, true, ht, DTAbonos, false);
            }

            //PARA EDITAR EL CLIENTE DEL PEDIDO
            if ((sender == cliente))
            {
                // clienteCambio is a form field, so it is only overwritten when the dialog returns
                // OK.
                listar_clientes l_c = new listar_clientes(false);

                l_c.ShowDialog();
                if (l_c.DialogResult == DialogResult.OK) clienteCambio = l_c.idCliente;
                // A selection of 0 or less is ignored even after OK.
                if (l_c.DialogResult == DialogResult.OK && clienteCambio > 0)
                {
                    //Cambio cliente normal
                    if (HAgente.EditarPedido(Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[0].Value),null,null,null,clienteCambio,-1, -1))
                    {
                        // Only the grid cell is updated here, and only after EditarPedido reports
                        // success.
                        dgvPedidos.SelectedRows[0].Cells["nomCliente"].Value = l_c.NombreCliente;
                        MessageBox.Show("El cliente ha sido modificado");
                       
                    }
                }
            }

            if (sender == miBorrar)
            {
                // The && short-circuits, so the order is marked "Borrado" only after Yes. The
                // record is flagged rather than removed, and the refresh reloads the list.
                if (MessageBox.Show("El pedido se eliminará del registro.\n¿Desea Borrarlo?", "¿Está seguro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                    && HAgente.EditarPedido(iPedido, null, "Borrado"))
                {
                    MessageBox.Show("El pedido ha sido borrado correctamente");
                    btnRefresh_Click(null, null);
                }
            }

        }
        /// <summary>
        /// PaperSize is in hundredths of an inch, so the page is 3 inches wide and 129 inches long.
        /// This lets the whole ticket fit the single page the handler draws.
        /// </summary>
        private void CrearTicketGeneric(string impresora, bool ivaIncluido)
        {
            using (PrintDocument pd = new PrintDocument())
            {
                // The lambda only carries ivaIncluido; the page handler fetches its own data from
                // the selected row.
                pd.PrintPage += (sender, ev) => ImprimirTicketECLine(sender, ev, ivaIncluido);
                pd.DocumentName = "Ticket";
                pd.DefaultPageSettings.PaperSize = new PaperSize("Ticket", 300, 12900);
                pd.DefaultPageSettings.Margins = new Margins(10, 10, 0, 20);
                // Spaces become underscores, for example "EC Printer EC-PM-80320" becomes
                // "EC_Printer_EC-PM-80320". Print errors are shown as a message and not rethrown.
                pd.PrinterSettings.PrinterName = impresora.Replace(' ', '_');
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
        /// Runs during printing, reading branch, products and payments at that moment for the
        /// selected row, and draws everything on one page.
        /// </summary>
        private void ImprimirTicketECLine(object sender, PrintPageEventArgs ev, bool ivaIncluido)
        {
            Hashtable SucursalContext = HAgente.ObtenerSucursalById(Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgcSucursalId.Index].Value));
            DataTable products = HAgente.ObtenerProductosPedidos(Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value), -1);

            decimal abonos = Abonos.ObtenerAbonosTotal(HAgente.conn,
                Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value));

            //Posicionar
            float leftMargin = ev.MarginBounds.Left;
            // yPos is shared with the drawing lambdas below, and each drawn line moves it down by
            // its font's height.
            float yPos = ev.MarginBounds.Top;

            Font fuente = new Font("Consolas", 7, FontStyle.Regular);
            Font fuenteMedium = new Font("Consolas", 7, FontStyle.Bold);
            Font fuenteG = new Font("Consolas", 8, FontStyle.Regular);
            Font fuenteGMedium = new Font("Consolas", 8, FontStyle.Bold);

            Font notes = new Font("Consolas", 6, FontStyle.Regular);

            // The logo comes from SourceURL plus "sucursales/" plus the branch's FotoLicencia. It
            // is drawn at 180 by 153 and leaves a 170-unit gap. If loading fails, yPos stays at
            // the top.
            PictureBox pictureBox = new PictureBox();
            try
            {
                pictureBox.Load(HAgente.SourceURL + "sucursales/" +
                    SucursalContext["FotoLicencia"].ToString());
                ev.Graphics.DrawImage(pictureBox.Image, leftMargin, yPos, (float)180, (float)153);
                yPos += 170;
            }
            catch { /*Si la imagen no carga, no la imprime*/ }

            List<string> Header = new List<string>();
            List<string> Body = new List<string>();
            List<string[]> Body2 = new List<string[]>();
            List<string[]> Ending = new List<string[]>();
            List<string> Footer = new List<string>();

            Header.Add(SucursalContext["RazonSocial"].ToString());
            Header.Add("RFC: " + SucursalContext["RFC"].ToString());
            Header.Add("Direccion Fiscal:");
            Header.Add(SucursalContext["FiscalCalle"].ToString() + SucursalContext["FiscalExterior"].ToString() +
                SucursalContext["FiscalInterior"].ToString());
            Header.Add(SucursalContext["FiscalColonia"].ToString());
            Header.Add(SucursalContext["FiscalEstado"].ToString() + SucursalContext["FiscalCodigoPostal"].ToString() +
                SucursalContext["FiscalMunicipio"].ToString());
            Header.Add(" ");

            Header.Add(SucursalContext["Nombre"].ToString());
            Header.Add(SucursalContext["Calle"].ToString() + " " + SucursalContext["Exterior"].ToString()
                + " " + SucursalContext["Interior"].ToString());
            Header.Add(SucursalContext["Colonia"].ToString() + " " + SucursalContext["Municipio"].ToString());
            Header.Add(SucursalContext["Estado"].ToString() + " " + SucursalContext["CodigoPostal"].ToString());
            Header.Add(SucursalContext["TelefonoLocal1"].ToString());
            Header.Add(SucursalContext["PaginaWeb"].ToString());

            // Shows the branch id after "S:" and the order id after "P:".
            Header.Add("S:" + SucursalContext["Id"].ToString() + " P:" +
                dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value);

            Body.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() +
                " U:" + HAgente.UsuarioId);

            decimal PrecioDoc = 0.00M;
            decimal subtotal = 0.00M;
            decimal iva = 0.00M;
            decimal total = 0.00M;

            Body2.Add(new string[] { "CANT", "DESCRIPCION", "IMPORTE" });

            // Subtotal is the rounded running sum of PrecioBruto. Each product's tax is importe
            // minus PrecioBruto, rounded, and total is subtotal plus tax. Example: PrecioBruto 100
            // and 50 with importe 116 and 58 give subtotal 150, IVA 24 and total 174.
            foreach (DataRow Producto in products.Rows)
            {
                PrecioDoc += Convert.ToDecimal(Producto["PrecioBruto"]);
                subtotal = Math.Round(PrecioDoc, 2);
                decimal ivaProducto = Math.Round(Convert.ToDecimal(Producto["importe"]) - Convert.ToDecimal(Producto["PrecioBruto"]), 2);
                iva += ivaProducto;
                total = Math.Round(subtotal + iva, 2);

                // The line price adds that product's tax only when ivaIncluido, so 100 prints as
                // 116. The name is passed through Extensiones.Truncate with 25.
                Body2.Add(new string[] { Producto["CantidadProducto"].ToString(), 
                    Extensiones.Truncate(Producto["Nombre"].ToString(), 25), 
                    (Math.Round(Convert.ToDecimal(Producto["PrecioBruto"]), 2) + 
                        (ivaIncluido ? ivaProducto : 0)).ToString()});
            }

            // Subtotal and IVA lines print only when tax is not included in the lines. Total, paid
            // and balance always print. Example: a total of 174 with 100 paid shows a balance of
            // 74.
            if (!ivaIncluido)
            {
                Ending.Add(new string[] { "", "SUBTOTAL", "$" + subtotal.ToString() });
                Ending.Add(new string[] { "", "IVA", "$" + iva.ToString() });
            }
            Ending.Add(new string[] { "", "TOTAL", "$" + total.ToString() });
            Ending.Add(new string[] { "", "ABONADO", "$" + abonos });
            Ending.Add(new string[] { "", "SALDO PENDIENTE", "$" + (total - abonos) });


            // The client line is skipped for the "Venta al Público" label.
            if (dgvPedidos.SelectedRows[0].Cells[nomCliente.Index].Value.ToString() != "Venta al Público")
            {
                Footer.Add(" - - - - - - - - - - - - - - - - -");
                Footer.Add("Cliente: " + dgvPedidos.SelectedRows[0].Cells[nomCliente.Index].Value.ToString());
            }

            Footer.Add(" - - - - - - - - - - - - - - - - -");
            Footer.Add(" ");
            Footer.Add("Gracias por su compra");
            Footer.Add("No se aceptan devoluciones");

            // Draws each string on its own line at the left margin.
            Action<string[], Font> ImpresionSimpleDetallada = (string[] Lines, Font font) =>
            {
                foreach (string line in Lines)
                {
                    ev.Graphics.DrawString(line, font, Brushes.Black, leftMargin, yPos, new StringFormat());
                    yPos += font.GetHeight(ev.Graphics);
                }
            };

            // With columnWidthByText, each element of Table.Rotate() is measured and its widest
            // string sets that position's width, plus 10 units of gap. Otherwise each cell gets
            // 280 divided by the first row's cell count, by integer division: 3 cells give 93.
            Action<string[][], Font, bool> ImpresionComplejaDetallada = (string[][] Table, Font font, bool columnWidthByText) =>
            {
                int[] columnWidths = null;
                if (columnWidthByText)
                    columnWidths = Table.Rotate().Select(
                        (col) => col.Max((line) => Convert.ToInt32(ev.Graphics.MeasureString(line, font).Width))).ToArray();
                
                for (int i = 0; i < Table.Length; i++)
                {
                    for (int Left = 0, j = 0; j < Table[i].Length; j++)
                    {
                        ev.Graphics.DrawString(Table[i][j], font, Brushes.Black, leftMargin + Left, yPos, new StringFormat());
                        if (columnWidthByText)
                            Left += columnWidths[j] + 10;
                        else
                            Left += 280 / Table[0].Length;
                    }
                    yPos += font.GetHeight(ev.Graphics);
                }
            };

            // Drawing order is header, date line, separator, products, separator, totals and
            // footer, each continuing from the current yPos.
            ImpresionSimpleDetallada(Header.ToArray(), fuenteGMedium);
            ImpresionSimpleDetallada(Body.ToArray(), fuenteG);
            ImpresionSimpleDetallada(new string[] { "======================================" }, fuente);
            ImpresionComplejaDetallada(Body2.ToArray(), fuente, true);
            ImpresionSimpleDetallada(new string[] { "======================================" }, fuente);
            ImpresionComplejaDetallada(Ending.ToArray(), fuenteMedium, true);
            ImpresionSimpleDetallada(Footer.ToArray(), notes);

            // Never asks for another page, so content beyond the paper length is not printed.
            ev.HasMorePages = false;
            return;
        }
        /// <summary>
        /// Fills a LibPrintTicket Ticket with the same branch, product and payment data as the
        /// generic ticket. It then prints to a fixed printer name and shows any error as a message.
        /// </summary>
        private void CrearTicketEpson()
        {
            Hashtable SucursalContext = HAgente.ObtenerSucursalById(Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgcSucursalId.Index].Value));
            DataTable products = HAgente.ObtenerProductosPedidos(Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value), -1);

            decimal abonos = Abonos.ObtenerAbonosTotal(HAgente.conn,
                Convert.ToInt32(dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value));
            Ticket ticket = new Ticket();

            PictureBox pictureBox = new PictureBox();
            try
            {
                pictureBox.Load(HAgente.SourceURL + "sucursales/" +
                    SucursalContext["FotoLicencia"].ToString());

                // The logo is scaled to a 180 by 153 bitmap; if loading fails the ticket has no
                // header image.
                Bitmap bmp = new Bitmap(pictureBox.Image, 180, 153);
                ticket.HeaderImage = bmp;
            }
            catch { /*Si la imagen no carga, no la imprime*/ }

            // Fiscal header lines appear only when TipoAbastecimiento is "Franquicia", whereas the
            // generic ticket always prints them.
            if (HAgente.TipoAbastecimiento == "Franquicia")
            {    
                ticket.AddHeaderLine(SucursalContext["RazonSocial"].ToString());
                ticket.AddHeaderLine("RFC: " + SucursalContext["RFC"].ToString());
                ticket.AddHeaderLine("Direccion Fiscal:");
                ticket.AddHeaderLine(SucursalContext["FiscalCalle"].ToString() + SucursalContext["FiscalExterior"].ToString() +
                    SucursalContext["FiscalInterior"].ToString());
                ticket.AddHeaderLine(SucursalContext["FiscalColonia"].ToString());
                ticket.AddHeaderLine(SucursalContext["FiscalEstado"].ToString() + SucursalContext["FiscalCodigoPostal"].ToString() +
                    SucursalContext["FiscalMunicipio"].ToString());
            }
            ticket.AddHeaderLine(" ");
            ticket.AddHeaderLine(SucursalContext["Nombre"].ToString());
            ticket.AddHeaderLine(SucursalContext["Calle"].ToString() + " " + SucursalContext["Exterior"].ToString()
                + " " + SucursalContext["Interior"].ToString());
            ticket.AddHeaderLine(SucursalContext["Colonia"].ToString() + " " + SucursalContext["Municipio"].ToString());
            ticket.AddHeaderLine(SucursalContext["Estado"].ToString() + " " + SucursalContext["CodigoPostal"].ToString());
            ticket.AddHeaderLine(SucursalContext["TelefonoLocal1"].ToString());
            ticket.AddHeaderLine(SucursalContext["PaginaWeb"].ToString());

            ticket.AddHeaderLine("S:" + SucursalContext["Id"].ToString() + " P:" +
                dgvPedidos.SelectedRows[0].Cells[dgvcIdPedido.Index].Value);

            ticket.AddSubHeaderLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() +
                " U:" + HAgente.UsuarioId);

            decimal PrecioDoc = 0.00M;
            decimal subtotal = 0.00M;
            decimal iva = 0.00M;
            decimal total = 0.00M;

            // Totals follow the same running sums as the generic ticket. Each item shows the
            // custom code and the price without tax.
            foreach (DataRow Producto in products.Rows)
            {
                PrecioDoc += Convert.ToDecimal(Producto["PrecioBruto"]);//recibo
                subtotal = Math.Round(PrecioDoc, 2);
                iva += Math.Round(Convert.ToDecimal(Producto["importe"]) - Convert.ToDecimal(Producto["PrecioBruto"]), 2);
                total = Math.Round(subtotal + iva, 2);

                ticket.AddItem(Producto["CantidadProducto"].ToString(), Producto["CodPersonalizado"].ToString(),
                    Math.Round(Convert.ToDecimal(Producto["PrecioBruto"]), 2).ToString());
            }

            // Subtotal and IVA are always listed here, with no included-tax option.
            ticket.AddTotal("SUBTOTAL", "$" + subtotal.ToString());
            ticket.AddTotal("IVA", "$" + iva.ToString());
            ticket.AddTotal("TOTAL", "$" + total.ToString());
            ticket.AddTotal("ABONADO", "$" + abonos);
            ticket.AddTotal("SALDO PENDIENTE", "$" + (total - abonos));

            // As in the generic ticket, the client line is omitted for "Venta al Público".
            if (dgvPedidos.SelectedRows[0].Cells[nomCliente.Index].Value.ToString() != "Venta al Público")
            {
                ticket.AddFooterLine(" - - - - - - - - - - - - - - - - -");
                ticket.AddFooterLine("Cliente: " + dgvPedidos.SelectedRows[0].Cells[nomCliente.Index].Value.ToString());
            }
            // The footer carries the return and warranty terms line by line.
            ticket.AddFooterLine(" - - - - - - - - - - - - - - - - -");
            ticket.AddFooterLine("No aplica devoluciones en Efectivo ni en Tarjetas");
            ticket.AddFooterLine(" ");
            ticket.AddFooterLine("Gracias por su compra");
            ticket.AddFooterLine(" ");
            ticket.AddFooterLine("Garantías");
            ticket.AddFooterLine("Para hacer valida su garantía");
            ticket.AddFooterLine("deberá presentar forzosamente");
            ticket.AddFooterLine("el ticket de compra en la Boutique.");
            ticket.AddFooterLine("La garantía sólo cubre los daños,");
            ticket.AddFooterLine("que NO hayan sido causados por");
            ticket.AddFooterLine("accidentes, uso inadecuado");
            ticket.AddFooterLine(" o desgaste Común. ");
            ticket.AddFooterLine("*Los cambios y / o devoluciones ");
            ticket.AddFooterLine("aplican únicamente en un período");
            ticket.AddFooterLine("de 30 días a partir de la ");
            ticket.AddFooterLine("fecha compra. Aplica Siempre y");
            ticket.AddFooterLine("cuando la mercancía se presente");
            ticket.AddFooterLine("en excelentes condiciones y sin");
            ticket.AddFooterLine("ninguna alteración de su formato");
            ticket.AddFooterLine("original y debe presentarse en su");
            ticket.AddFooterLine("empaque original.(caja, cojín,");
            ticket.AddFooterLine("cubre caja, etc)");
            ticket.AddFooterLine("*La Garantía para cambio");
            ticket.AddFooterLine("o devolución sólo aplica por algún");
            ticket.AddFooterLine("Defecto de material o de Fabricación");
            ticket.AddFooterLine("(despegado, decolorado).");
            ticket.AddFooterLine("*No aplica Garantía en cristales");
            ticket.AddFooterLine("rotos o despostillados");

            try
            {
                ticket.PrintTicket("EPSON TM-T20II Receipt5");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
