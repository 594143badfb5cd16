/*
 * Lists orders in a grid, with search filters, payment columns, colour coding and running totals.
 * The constructor picks the layout, sets control visibility by user type and supply type, loads
 * the order table once into dtPedidos and calls ListarPedidos. ListarPedidos builds a
 * DataTable.Select expression from the text boxes, check boxes, combos and date pickers, fills one
 * grid row per order Id, then writes totals into labels. Refresh, and a detail dialog closed with
 * OK, reload dtPedidos before listing again, so the in-memory table is the only source the filters
 * see. A right-click selects a row, sets which context-menu items show, stores ClienteId, then
 * opens the menu that crearContextMenu built.
 */
using Hydra_API;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra
{
    public partial class listar_pedidos1 : Form
    {
        private string digitosTarjeta = string.Empty;
        /// <summary>
        /// Holds the Id of the branch chosen in btnVerSucursal_Click, and -1 until one is chosen;
        /// the branch filter in ListarPedidos matches on the name in txtSucursal, not on this Id.
        /// </summary>
        private int IdSucursalPadre = -1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Components must exist before handlers are attached and before ListarPedidos runs,
        /// because the listing reads those controls; listar_consigna decides which order set
        /// ObtenerPedidosConsigna returns and sets the window title.
        /// </summary>
        public listar_pedidos1(bool listar_consigna = false)
        {
            if (HAgente.ShouldUseTabletDesign)
                this.InitializeComponentTablet();
            else
                this.InitializeComponent();
            this.listar_consigna = listar_consigna;
            // Blocks the apostrophe key in these filter boxes; KeyPress does not fire for pasted
            // text, so the escaping in ListarPedidos still covers quotes that arrive by paste.
            foreach (TextBox filtro in new[] { txtCliente, txtAgente, txtVendedor, txtUsuario, txtCanal, txtIdpedido }) filtro.KeyPress += NoPermitirComillaSimple;
            // Blocks the apostrophe in the branch box through its own handler, which compares the
            // key with code 39, the apostrophe.
            txtSucursal.KeyPress += txtSucursal_KeyPress;

            if (listar_consigna)
                this.Text = "Listar Consigna";

            // On a primary screen 720 pixels tall or less, such as 1280x720, groupBox2 is hidden.
            if (Screen.PrimaryScreen.Bounds.Height <= 720)
                groupBox2.Visible = false;

            chFranquicia.Visible = HAgente.TipoAbastecimiento.Equals("Surtidora");
            // The price-type column is shown only to the five user types listed here.
            dgvcTipoPrecioPedido.Visible =
            (HAgente.UsuarioTipoId == HAgente.TU_ADMIN_LICENCIAS
               || HAgente.UsuarioTipoId == HAgente.TU_SUPERVISOR_LICENCIAS
               || HAgente.UsuarioTipoId == HAgente.TU_ADMIN_SUPERIOR
               || HAgente.UsuarioTipoId == HAgente.TU_ADMINISTRADOR_VENTAS)
            || HAgente.UsuarioTipoId == HAgente.TU_DUENO;

            // Both fiscal entries, UsuarioFis and Token, must be present and non-null; otherwise
            // ToString throws and the form is never built.
            this.facturaE = new cydeVex.FacturaElectronica(HAgente.htDatosFiscales["UsuarioFis"].ToString(), HAgente.htDatosFiscales["Token"].ToString());
            // This property is static, so the cross-thread check is turned off for every control
            // in the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The order table is loaded once here; new orders appear only after it is reloaded by
            // refresh or after the detail dialog returns OK.
            this.dtPedidos = HAgente.ObtenerPedidosConsigna(listar_consigna);
            // The consignment button needs one of four user types and the Franquicia supply type
            // together.
            btnConsigna.Visible =
                (HAgente.UsuarioTipoId == HAgente.TU_ADMIN_LICENCIAS
                    || HAgente.UsuarioTipoId == HAgente.TU_SUPERVISOR_LICENCIAS
                    || HAgente.UsuarioTipoId == HAgente.TU_ADMIN_SUPERIOR
                    || HAgente.UsuarioTipoId == HAgente.TU_DUENO)
                && HAgente.TipoAbastecimiento.Equals("Franquicia");
            // Starts the range one day before whatever dtpHasta holds, so the default range is two
            // calendar days: the day before and the day itself.
            this.dtpDesde.Value = this.dtpHasta.Value.AddDays(-1.0);
            // This first pass runs before cbTipoFact and cbStatus get their texts below, so it
            // uses their initial text; an empty status text yields LIKE '%%', which matches any
            // status.
            this.ListarPedidos(null, null);
            // Hides the client filter and its label and button when HAgente.Catalogo is true.
            nomCliente.Visible = label1a.Visible = txtCliente.Visible = btnVerCliente.Visible = !HAgente.Catalogo;
            new ToolTip().SetToolTip(btnLimpiar, "Limpia los datos de los campos de la forma.");
            new ToolTip().SetToolTip(btnRefresh, "Refresca los datos de la forma.");
            new ToolTip().SetToolTip(btnVerSucursal, "Ver todas las sucursales.");
            new ToolTip().SetToolTip(btnVerAgente, "Ver todos los agentes.");
            new ToolTip().SetToolTip(btnVerCliente, "Ver todos los clientes.");
            this.crearContextMenu();
            this.cbTipoFact.Text = "TODOS";
            this.cbStatus.Text = "Activo";
            this.gbFechaLiq.Enabled = false;
            this.htDF = HAgente.htDatosFiscales;
            this.WindowState = FormWindowState.Maximized;
            // Labels lblMetodo1 to lblMetodoN get the method names in row order; with 3 methods,
            // lblMetodo1 to lblMetodo3 are set. Find(...)[0] throws if a label is missing, so
            // there must be one label per payment method.
            for (int index = 1; index < HAgente.MetodosDePago.Rows.Count + 1; ++index)
            {
                int i = index - 1;
                string str = HAgente.MetodosDePago.Rows[i]["Nombre"].ToString();
                this.Controls.Find("lblMetodo" + index, true)[0].Text = str;
            }
        }

        /// <summary>
        /// The insert positions fix the menu order: Cliente Fiscal, Efectivo, Cambiar Cliente,
        /// CrearTicket, Borrar Pedido, Imprimir PDF. All six items use the same click handler,
        /// which has to tell them apart by sender.
        /// </summary>
        private void crearContextMenu()
        {
            cmTiposFac = new ContextMenu();
            miBorrar = new MenuItem("Borrar Pedido");
            miClienteFis = new MenuItem("Cliente Fiscal");
            miEfectivo = new MenuItem("Efectivo");
            miTicket = new MenuItem("CrearTicket");
            cliente = new MenuItem("Cambiar Cliente");
            miPDF = new MenuItem("Imprimir PDF");
            this.cmTiposFac.MenuItems.Add(0, this.miClienteFis);
            this.cmTiposFac.MenuItems.Add(1, this.miEfectivo);
            this.cmTiposFac.MenuItems.Add(2, this.cliente);
            this.cmTiposFac.MenuItems.Add(3, this.miTicket);
            this.cmTiposFac.MenuItems.Add(4, this.miBorrar);
            this.cmTiposFac.MenuItems.Add(5, this.miPDF);
            this.miClienteFis.Click += new EventHandler(this.contextMenuClickEvent);
            this.miEfectivo.Click += new EventHandler(this.contextMenuClickEvent);
            this.miTicket.Click += new EventHandler(this.contextMenuClickEvent);
            this.cliente.Click += new EventHandler(this.contextMenuClickEvent);
            this.miPDF.Click += new EventHandler(this.contextMenuClickEvent);
            this.miBorrar.Click += new EventHandler(this.contextMenuClickEvent);
        }

        /// <summary>
        /// Takes the event-handler signature so controls can call it directly; it ignores both
        /// arguments, builds the filter, rebuilds the grid and recomputes the totals.
        /// </summary>
        private void ListarPedidos(object sender = null, EventArgs e = null)
        {
            // Starts empty so the expression opens with the Cliente clause; every later clause
            // must begin with AND.
            string expression = "";
            // Text boxes are placed inside the filter's quoted literals, escaped so quotes and
            // wildcards keep the expression parseable.
            string filtro = expression + " Cliente LIKE '%" + FiltroLike.Escapar(this.txtCliente.Text) + "%' ";
            filtro += " AND Agente LIKE '%" + FiltroLike.Escapar(this.txtAgente.Text) + "%' ";
            filtro += " AND Sucursal LIKE '%" + FiltroLike.Escapar(this.txtSucursal.Text) + "%' " + " AND Vendedor LIKE '%" + FiltroLike.Escapar(this.txtVendedor.Text) + "%' " + " AND Usuario LIKE '%" + FiltroLike.Escapar(this.txtUsuario.Text) + "%' " + " AND Canal LIKE '%" + FiltroLike.Escapar(this.txtCanal.Text) + "%' " + " AND IdPersonalizado LIKE '%" + FiltroLike.Escapar(this.txtIdpedido.Text) + "%' ";
            string status = this.cbStatus.Text.Equals("TODOS") ? "" : this.cbStatus.Text;
            filtro = filtro + " AND Status LIKE '%" + status + "%' ";
            // Limits franchise users, except license supervisors and license admins, to their
            // assigned branches.
            if (HAgente.TipoAbastecimiento == "Franquicia" && HAgente.UsuarioTipoId != HAgente.TU_SUPERVISOR_LICENCIAS && HAgente.UsuarioTipoId != HAgente.TU_ADMIN_LICENCIAS)
            {
                // Reads row 0, so the assigned-branch table needs at least one row. An empty Id
                // clears the grid and returns before any totals, so the total labels keep their
                // previous values.
                if (HAgente.IdsSucursalesAsignadas.Rows[0]["Id"].ToString() == "")
                {
                    this.dgvPedidos.Rows.Clear();
                    MessageBox.Show("Su usuario no tiene asignada una sucursal");
                    return;
                }
                string sucursales = "";
                foreach (DataRow row in HAgente.IdsSucursalesAsignadas.Rows)
                    sucursales = !sucursales.Equals(string.Empty) ? sucursales + "," + row["id"] : sucursales + row["id"];
                // The IN clause is added only when IdAgenteAsignado is not -1; with -1 the branch
                // list is built but does not limit the listing.
                filtro = filtro + (HAgente.IdAgenteAsignado != -1 ? " AND IdSucursal IN (" + sucursales + ")" : "");
            }
            if (this.chFranquicia.Checked)
            {
                // Keeps only orders with a positive IdPropuesta.
                filtro += " AND IdPropuesta > 0";
            }
            if (this.chRango.Checked)
            {
                filtro = filtro + " AND FechaCreacion >= '" + this.dtpDesde.Value.ToString("yyyy-MM-dd 00:00:00");
                filtro = filtro + "' AND FechaCreacion <= '" + this.dtpHasta.Value.ToString("yyyy-MM-dd 23:59:59") + "'";
            }
            // Same whole-day inclusive range, applied to the settlement date and using its own two
            // pickers.
            if (this.chFechaLiq.Checked)
                filtro = filtro + " AND FechaLiquidacion >= '" + this.dtpDesdeFac.Value.ToString("yyyy-MM-dd 00:00:00") + "' AND FechaLiquidacion <= '" + this.dtpHastaFac.Value.ToString("yyyy-MM-dd 23:59:59") + "'";
            this.cbTipoFact.Enabled = this.chTipoFac.Checked;
            // Audit mode unchecks chTipoFac before it is tested below, so the else branch then
            // resets cbTipoFact. It also drops Efectivo and Saldo Membresía orders.
            if (this.txtAuditoria.Checked)
            {
                this.chTipoFac.Checked = false;
                filtro += " AND TipoFacturacion NOT LIKE 'Efectivo' AND TipoFacturacion NOT LIKE 'Saldo Membresía'";
            }
            if (!this.chDevolucion.Checked)
            {
                // Without chDevolucion, only orders whose IdPedidoPadre is 0 or negative are
                // listed.
                filtro += " AND IdPedidoPadre <= 0";
            }
            if (this.chTipoFac.Checked)
            {
                // Sin Especificación keeps Sin Asignar orders settled between 1999 and tomorrow;
                // the upper bound comes from DateTime's default, culture-dependent string.
                if (this.cbTipoFact.Text.Equals("Sin Especificación"))
                    filtro = filtro + "AND FechaLiquidacion >= '1999-01-01 00:00:00' AND  FechaLiquidacion < '" + DateTime.Now.AddDays(1.0) + "' AND TipoFacturacion LIKE 'Sin Asignar'  ";
                else
                    filtro = !this.cbTipoFact.Text.Equals("TODOS") ? filtro + " AND TipoFacturacion = '" + (this.cbTipoFact.Text.Equals("Público General") ? "Publico General" : this.cbTipoFact.Text) + "'" : filtro + " AND FechaLiquidacion >= '1999-01-01 00:00:00' AND  FechaLiquidacion < '" + DateTime.Now.AddDays(1.0) + "'";
                // The grid is cleared only further down, so this row count and the selected row
                // below still belong to the previous listing.
                if (this.cbTipoFact.Text == "Sin Especificación" || this.cbTipoFact.Text == "Cancelado")
                {
                    if (this.dgvPedidos.Rows.Count != 0)
                        this.btnFacPubG.Enabled = true;
                }
                else
                    this.btnFacPubG.Enabled = false;
                if (this.dgvPedidos.Rows.Count > 0)
                {
                    if (this.dgvPedidos.SelectedRows[0].Cells[tipoFacturacion.Index].Value.ToString() != "Sin Asignar")
                        this.btnCorreo.Enabled = true;
                    else
                        this.btnCorreo.Enabled = false;
                }
            }
            else
            {
                this.cbTipoFact.Text = "TODOS";
                this.btnFacPubG.Enabled = this.chTipoFac.Checked;
            }
            this.dgvPedidos.Rows.Clear();
            // The Ids are stored as object, so Contains compares them with Equals, and boxed
            // numbers match by value.
            List<object> idsListados = new List<object>();
            this.dtPedidos.DefaultView.Sort = "Id Desc";
            foreach (DataRow row in this.dtPedidos.Select(filtro))
            {
                // The filtered rows can repeat an Id. Only the first row for each Id becomes a
                // grid row, and idsListados holds the Ids already added.
                if (!idsListados.Contains(row["Id"]))
                {
                    string facturacion;
                    // A Sin Asignar order with no settlement date shows a blank type; otherwise
                    // the stored Publico General gets its accent back.
                    if (string.IsNullOrEmpty(row["FechaLiquidacion"].ToString()) && row["TipoFacturacion"].ToString() == "Sin Asignar")
                        facturacion = "";
                    else
                        facturacion = !(row["TipoFacturacion"].ToString() == "Publico General") ? row["TipoFacturacion"].ToString() : "Público General";
                    double saldo = 0.0;
                    double importe = 0.0;
                    double abonado = 0.0;
                    double servicio = 0.0;
                    DateTime? fechaLiquidada = null;
                    List<double> abonos = new List<double>();
                    List<double> abonosRedondeados = new List<double>();
                    try
                    {
                        // Reads columns CantidadDineroAbonado1 to N, one per payment method, kept
                        // at 2 decimals for display and at whole units for matching against the
                        // total.
                        for (int index = 1; index < HAgente.MetodosDePago.Rows.Count + 1; ++index)
                        {
                            abonos.Add(Math.Round(Convert.ToDouble(row["CantidadDineroAbonado" + index]), 2));
                            abonosRedondeados.Add(Math.Round(Convert.ToDouble(row["CantidadDineroAbonado" + index]), 0));
                        }
                        importe = Math.Round(Convert.ToDouble(row["ImporteTotal"]), 2);
                        abonado = Math.Round(Convert.ToDouble(row["CantidadDineroAbonado"]), 2);
                        servicio = Math.Round(Convert.ToDouble(row["Servicio"]), 2);
                        // The balance is importe plus servicio minus abonado; 100 + 10 − 80 gives
                        // 30 still owed.
                        saldo = importe + servicio - abonado;
                    }
                    catch (Exception)
                    {
                        // If a conversion fails, for example on a DBNull, the display list is
                        // padded with zeros to the method count; amounts read before the failure
                        // stay, and importe, servicio and saldo keep whatever was assigned.
                        while (abonos.Count < HAgente.MetodosDePago.Rows.Count)
                            abonos.Add(0.0);
                    }
                    if (row["FechaLiquidacion"] != null)
                    {
                        string liquidacion = row["FechaLiquidacion"].ToString();
                        // An empty settlement text leaves fechaLiquidada null, which shows as a
                        // blank cell.
                        if (liquidacion != "")
                            fechaLiquidada = Convert.ToDateTime(liquidacion);
                    }
                    // If one rounded amount equals the rounded total, that method's name is shown.
                    // A total of 99.6 rounds to 100, and rounded amounts {0, 100, 0} give index 1,
                    // the second method. IndexOf takes the first match, and with no match the
                    // order shows as Multipago.
                    int indiceMetodo = abonosRedondeados.IndexOf(Math.Round(importe + servicio, 0));
                    string metodoPago = abonosRedondeados.Contains(Math.Round(importe + servicio, 0)) ? HAgente.MetodosDePago.Rows[indiceMetodo]["Nombre"].ToString() : "Multipago";
                    // Needs exactly one matching price type for the Id; [0] throws if none
                    // matches.
                    string tipoPrecio = HAgente.TiposPrecioPedidos.Select("Id=" + row["TipoPrecioPedido"].ToString())[0]["Tipo"].ToString();
                    // The parent column is blank when the value equals the string "-1"; any other
                    // value is shown as text.
                    string pedidoPadre = row["IdPedidoPadre"].Equals("-1") ? "" : row["IdPedidoPadre"].ToString();
                    // The argument order must match the grid's column order exactly. Eleven
                    // payment amounts are passed, abonos[0] to [10], so MetodosDePago must
                    // have at least eleven rows. The coordinates cell joins X and Y with a comma,
                    // and an empty X or Y is shown as 0.
                    this.dgvPedidos.Rows.Add(row["Id"], row["IdPersonalizado"], pedidoPadre, ((row["X"].Equals("") ? 0 : row["X"]) + "," + (row["Y"].Equals("") ? 0 : row["Y"])), Convert.ToDateTime(row["FechaCreacion"]), row["Agente"], row["Sucursal"], row["Cliente"], row["Vendedor"], row["Usuario"], importe, servicio, (importe + servicio), tipoPrecio, metodoPago, abonos[0], abonos[1], abonos[2], abonos[3], abonos[4], abonos[5], abonos[6], abonos[7], abonos[8], abonos[9], abonos[10], Math.Round(saldo), row["Status"], row["Canal"], row["Articulos"], fechaLiquidada, facturacion, row["NoFolio"].ToString(), row["ClienteId"] == null ? "-" : row["ClienteId"], row["EMAIL"], row["_RFC"], row["CALLE"], row["EXTERIOR"], row["INTERIOR"], row["COLONIA"], row["MUNICIPIO"],
                        row["ESTADO"], row["CP"], row["RAZON"], row["SucursalId"], row["SucursalTraspaso"], row["CostoTotal"]
                        );
                    //Efecto color
                    Color colorFila = Color.White;
                    // One slot per payment method. The first three colour cases use only slot 0,
                    // holding the whole row's style; the green case fills the slots of paid cells.
                    DataGridViewCellStyle[] styleArray = new DataGridViewCellStyle[HAgente.MetodosDePago.Rows.Count];
                    // Rounding before the sign test means −0.4 becomes zero and is not treated as
                    // overpaid.
                    saldo = Math.Round(saldo);
                    // The cases are checked in order: active and overpaid turns the row OrangeRed,
                    // deleted and overpaid turns it Yellow, Sin Asignar with a folio turns it
                    // Gray, and otherwise only paid method cells turn LightGreen.
                    if (row["Status"].Equals("Activo") && saldo < 0.0)
                    {
                        colorFila = Color.OrangeRed;
                        styleArray[0] = this.dgvPedidos.Rows[this.dgvPedidos.Rows.Count - 1].DefaultCellStyle;
                    }
                    else if (row["Status"].Equals("Borrado") && saldo < 0.0)
                    {
                        colorFila = Color.Yellow;
                        styleArray[0] = this.dgvPedidos.Rows[this.dgvPedidos.Rows.Count - 1].DefaultCellStyle;
                    }
                    else if (row["tipoFacturacion"].Equals("Sin Asignar") && row["NoFolio"].ToString() != "")
                    {
                        colorFila = Color.Gray;
                        styleArray[0] = this.dgvPedidos.Rows[this.dgvPedidos.Rows.Count - 1].DefaultCellStyle;
                    }
                    else
                    {
                        colorFila = Color.LightGreen;
                        // Assumes the payment columns start at dgvcEfectivo and sit next to each
                        // other in MetodosDePago order; Convert.ToInt32 rounds, so an amount of
                        // 0.4 stays uncoloured.
                        for (int index = this.dgvcEfectivo.Index; index < this.dgvcEfectivo.Index + HAgente.MetodosDePago.Rows.Count; ++index)
                        {
                            DataGridViewCell cell = this.dgvPedidos.Rows[this.dgvPedidos.Rows.Count - 1].Cells[index];
                            if (Convert.ToInt32(cell.Value) > 0)
                                styleArray[index - this.dgvcEfectivo.Index] = cell.Style;
                        }
                    }
                    foreach (DataGridViewCellStyle defaultCellStyle in styleArray)
                    {
                        if (defaultCellStyle != null)
                            defaultCellStyle.BackColor = colorFila;
                    }
                    // The Id is recorded only after its grid row is added, so later duplicate rows
                    // for the same Id are skipped.
                    idsListados.Add(row["Id"]);
                }
            }
            // Totals are taken from the grid, not from the table, so they cover only the rows that
            // passed the filter and the duplicate check.
            double[] totalesPorMetodo = new double[HAgente.MetodosDePago.Rows.Count];
            double totalAbonado = 0.0;
            double totalImporte = 0.0;
            double totalServicio = 0.0;
            foreach (DataGridViewRow row in this.dgvPedidos.Rows)
            {
                for (int index = this.dgvcEfectivo.Index; index < this.dgvcEfectivo.Index + HAgente.MetodosDePago.Rows.Count; ++index)
                {
                    totalesPorMetodo[index - this.dgvcEfectivo.Index] += Convert.ToDouble(row.Cells[index].Value);
                    string name = "lblMetodoPago" + (index - this.dgvcEfectivo.Index + 1);
                    // The label is rewritten on each row and keeps the running total after the
                    // last one; with an empty grid the loop never runs and the method labels keep
                    // their old values.
                    this.Controls.Find(name, true)[0].Text = totalesPorMetodo[index - this.dgvcEfectivo.Index].ToString("C");
                    // Amounts paid include deleted orders, while importe and servicio below leave
                    // them out.
                    totalAbonado += Convert.ToDouble(row.Cells[index].Value);
                }
                if (row.Cells[this.dgvcStatus.Index].Value.ToString() != "Borrado")
                {
                    totalImporte += Convert.ToDouble(row.Cells[this.dgvcImporte.Index].Value);
                    totalServicio += Convert.ToDouble(row.Cells[this.dgvcServicio.Index].Value);
                }
            }
            this.lblVentaAbonada.Text = totalAbonado.ToString("C");
            // Net sales drop the methods at positions 8 and 9, the ninth and tenth, so there must
            // be at least ten payment methods.
            this.lblVentaNeta.Text = (totalAbonado - (totalesPorMetodo[8] + totalesPorMetodo[9])).ToString("C");
            this.lblServicio.Text = totalServicio.ToString("C");
            this.lblImporte.Text = totalImporte.ToString("C");
            this.lblIngreso.Text = (totalImporte + totalServicio).ToString("C");
            this.lblPedidos.Text = this.dgvPedidos.Rows.Count.ToString();
            // The remainder subtracts amounts paid that include deleted orders from a total that
            // excludes them.
            this.lblRestante.Text = (totalImporte + totalServicio - totalAbonado).ToString("C");
        }

        private void NoPermitirComillaSimple(object sender, KeyPressEventArgs e)
        {
            // Marking the apostrophe as handled keeps it from reaching the text box; every other
            // key passes through.
            if (e.KeyChar == '\'')
                e.Handled = true;
            else
                e.Handled = false;
        }

        private void dgvPedidos_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The header row has index −1 and is ignored.
            if (e.RowIndex == -1)
                return;
            // The cast needs the Id cell to hold a boxed int, which is what Rows.Add puts there
            // from the table's Id column.
            visualizar_pedidos1 visualizarPedidos1 = new visualizar_pedidos1((int)this.dgvPedidos.Rows[e.RowIndex].Cells[this.dgvcIdPedido.Index].Value);
            int num = (int)visualizarPedidos1.ShowDialog();
            if (visualizarPedidos1.DialogResult != DialogResult.OK)
                return;
            // After OK the agent and client filters are cleared, the table is reloaded and the
            // list is rebuilt.
            this.txtAgente.Clear();
            this.txtCliente.Clear();
            this.dtPedidos = HAgente.ObtenerPedidosConsigna(listar_consigna);
            this.ListarPedidos(null, null);
        }

        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            // Clears only the text boxes placed directly in panel1; boxes nested in another
            // container inside it are not reached. This method does not relist by itself.
            foreach (Control control in this.panel1.Controls)
            {
                if (control is TextBox)
                    control.Text = "";
            }
            this.chFechaLiq.Checked = this.chRango.Checked = this.chTipoFac.Checked = this.txtAuditoria.Checked = false;
            DateTime now = DateTime.Now;
            this.dtpDesde.Value = this.dtpHasta.Value = now;
            this.dtpDesdeFac.Value = this.dtpHastaFac.Value = now;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads from HAgente with the same consignment flag before filtering again.
            this.dtPedidos = HAgente.ObtenerPedidosConsigna(listar_consigna);
            this.ListarPedidos(null, null);
        }

        private void cbRango_CheckedChanged(object sender, EventArgs e)
        {
            // The range pickers are enabled only while the range filter is on, and the list is
            // rebuilt right away.
            this.dtpDesde.Enabled = this.dtpHasta.Enabled = this.chRango.Checked;
            this.ListarPedidos(null, null);
        }

        private void btnVerSucursal_Click(object sender, EventArgs e)
        {
            buscador_sucursal buscadorSucursal = new buscador_sucursal(false, false, false, -1, false, false);
            if (!buscadorSucursal.ShowDialog().Equals(DialogResult.OK))
                return;
            // Only the branch name goes into the filter box; the Id is kept in IdSucursalPadre.
            this.txtSucursal.Text = buscadorSucursal.NombreSucursal;
            IdSucursalPadre = buscadorSucursal.IdSucursal;
        }

        private void btnVerAgente_Click(object sender, EventArgs e)
        {
            listar_agentes listarAgentes = new listar_agentes(false);
            if (!listarAgentes.ShowDialog().Equals(DialogResult.OK))
                return;
            this.txtAgente.Text = listarAgentes.NombreAgente;
        }

        private void btnVerCliente_Click(object sender, EventArgs e)
        {
            listar_clientes listarClientes = new listar_clientes(false);
            if (!listarClientes.ShowDialog().Equals(DialogResult.OK))
                return;
            this.txtCliente.Text = listarClientes.NombreCliente;
        }

        private void dgvPedidos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex.Equals(-1))
                return;
            // Only the Productos column opens the product view, and it is closed to the TU_ALMACEN
            // user type.
            if (e.ColumnIndex.Equals(this.Productos.Index))
            {
                if (HAgente.UsuarioTipoId == HAgente.TU_ALMACEN)
                    return;
                Form form = (Form)new ver_productos1(Convert.ToInt32(this.dgvPedidos.Rows[e.RowIndex].Cells[this.dgvcIdPedido.Index].Value), (DataTable)null);
                int num = (int)form.ShowDialog();
            }
        }

        private void txtSucursal_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((int)e.KeyChar == 39)
                e.Handled = true;
            else
                e.Handled = false;
        }

        /// <summary>
        /// Copies each cell of the grid as text, with null shown as an empty string. Column names
        /// come from the header text; a repeated header gets its column index appended, so two
        /// Total headers at indexes 3 and 7 become Total and Total7.
        /// </summary>
        private DataTable DataGridViewToDataTable(
          DataGridView dgv,
          string tblName,
          bool ConservarColumnasInvisibles = true,
          int minRow = 0)
        {
            DataTable dataTable = new DataTable(tblName);
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                DataColumn columna = new DataColumn(column.HeaderText.ToString());
                if (dataTable.Columns.Contains(columna.ColumnName))
                    columna.ColumnName = columna.ColumnName + column.Index;
                dataTable.Columns.Add(columna);
            }
            for (int indiceFila = 0; indiceFila < dgv.Rows.Count; ++indiceFila)
            {
                DataGridViewRow row = dgv.Rows[indiceFila];
                DataRow fila = dataTable.NewRow();
                for (int indiceColumna = 0; indiceColumna < dgv.Columns.Count; ++indiceColumna)
                    fila[indiceColumna] = row.Cells[indiceColumna].Value == null ? "" : row.Cells[indiceColumna].Value.ToString();
                dataTable.Rows.Add(fila);
            }
            // Pads with rows whose cells hold two spaces until there are minRow rows; a grid with
            // 3 rows and minRow 5 gets 2 blank rows.
            for (int index = dgv.Rows.Count; index < minRow; ++index)
            {
                DataRow dataRow = dataTable.NewRow();
                for (int ordinal = 0; ordinal < dataTable.Columns.Count; ++ordinal)
                    dataRow[ordinal] = "  ";
                dataTable.Rows.Add(dataRow);
            }
            return dataTable;
        }

        /// <summary>
        /// A negative ClienteId allows the change only for a Sin Asignar order; a positive one
        /// needs the user to confirm; zero always returns false.
        /// </summary>
        private bool CambiarClienteParaFacturacion()
        {
            if (this.ClienteId < 0)
            {
                if (this.dgvPedidos.SelectedRows[0].Cells[this.tipoFacturacion.Index].Value.ToString() == "Sin Asignar")
                    return true;
            }
            else
            {
                int num = this.ClienteId > 0 ? 1 : 0;
                if (num != 0 && MessageBox.Show("¿Está seguro que desea cambiar el cliente?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only the right mouse button is handled.
        /// </summary>
        private void dgvPedidos_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            try
            {
                // A click outside any row gives RowIndex −1, so Rows[-1] throws; the empty catch
                // then skips the menu.
                DataGridView.HitTestInfo hitTestInfo = this.dgvPedidos.HitTest(e.X, e.Y);
                this.dgvPedidos.ClearSelection();
                this.dgvPedidos.Rows[hitTestInfo.RowIndex].Selected = true;
                if (this.dgvPedidos.SelectedRows[0].Cells[this.tipoFacturacion.Index].Value.ToString() != "Saldo Membresía")
                {
                    if (this.dgvPedidos.SelectedRows[0].Cells[this.tipoFacturacion.Index].Value.ToString() == "Sin Asignar")
                        this.cliente.Visible = true;
                }
                // Uses the fixed cell 10, which by the Rows.Add order holds the importe; the
                // ticket item shows when that cell is not blank.
                this.miTicket.Visible = !string.IsNullOrWhiteSpace(this.dgvPedidos.SelectedRows[0].Cells[10].Value.ToString());
                if ((this.dgvPedidos.SelectedRows[0].Cells[this.fechaLiquidacion.Index].Value == null || this.dgvPedidos.SelectedRows[0].Cells[this.fechaLiquidacion.Index].Value.ToString() == " ") && HAgente.TipodeFacturacion == 0)
                    this.miClienteFis.Visible = false;
                MenuItem miClienteFis = this.miClienteFis;
                int num;
                if (HAgente.TipodeFacturacion == 0 && (this.dgvPedidos.SelectedRows[0].Cells[this.tipoFacturacion.Index].Value.ToString() != "Sin Asignar" || this.dgvPedidos.SelectedRows[0].Cells[this.nomCliente.Index].Value.ToString() == "Venta al Público") && this.dgvPedidos.SelectedRows[0].Cells[this.tipoFacturacion.Index].Value.ToString() != "Cancelado")
                    num = 0;
                else
                    num = 1;

                miClienteFis.Visible = num != 0;
                this.miClienteFis.Visible = this.dgvPedidos.SelectedRows[0].Cells[this.tipoFacturacion.Index].Value.ToString() != "Cliente Fiscal";
                // ClienteId is stored for CambiarClienteParaFacturacion, with -1 when the client
                // cell is blank.
                this.ClienteId = string.IsNullOrWhiteSpace(this.dgvPedidos.SelectedRows[0].Cells[this.idCliente.Index].Value.ToString()) ? -1 : Convert.ToInt32(this.dgvPedidos.SelectedRows[0].Cells[this.idCliente.Index].Value);
                // Delete is offered only to TU_SUPERVISOR_VENTAS.
                if (HAgente.UsuarioTipoId == HAgente.TU_SUPERVISOR_VENTAS)
                    this.miBorrar.Visible = true;
                else
                    this.miBorrar.Visible = false;
                // Shows the menu at the click point inside the grid.
                this.cmTiposFac.Show((Control)this.dgvPedidos, new System.Drawing.Point(e.X, e.Y));
            }
            catch
            {
            }
        }
    }
}
