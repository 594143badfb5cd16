/*
 * Lists restocking documents in a grid whose content depends on HAgente.TipoAbastecimiento. A
 * Surtidora or Distribuidor sees the proposals from Propuesta.ObtenerPresupuesto2, and a
 * Franquicia sees incoming orders from HAgente.ObtenerPedidos, filtered by its assigned branches.
 * Listar rebuilds the grid on load, after the detail dialog closes and whenever the accepted-items
 * checkbox toggles, and it leaves dtpresupuesto or dtpedidos filled for later handlers. A double
 * click opens Detalle_Reabastecimiento for a row. Outside Franquicia mode, a right click offers a
 * PDF print that ImprimirPDF builds from the cached table and hands to PDFManager.PDFExport.
 */
using Hydra_API;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Hydra
{
    public class Listar_Reabastecimiento : Form
    {
        /// <summary>
        /// Scratch copy of a cached table, reassigned each time ImprimirPDF or the double-click
        /// handler runs.
        /// </summary>
        private DataTable Tabla;
        // Datos Surtidora
        private DataTable dtpresupuesto;

        // Datos de Franquicia y surtidora
        private DataTable dtpedidos;
        /// <summary>
        /// Set by ImprimirPDF from HAgente.ObtenerProductosPedidos for the selected proposal.
        /// </summary>
        private DataTable dtProductos;

        /// <summary>
        /// Right-click menu with the single PDF entry; it is built in the constructor and shown by
        /// dgvProductos_MouseClick.
        /// </summary>
        private ContextMenu cmTiposFac;
        public MenuItem miPDF;
        private System.Windows.Forms.ToolTip ttBotones;
        /// <summary>
        /// Passed by ref to the PDF exporter after ImprimirPDF has set its range and advanced it by
        /// 50.
        /// </summary>
        private ProgressBar Barra;
        private DataGridView dgvProductos;
        private Label label4;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn Fecha;
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn ColumnaModelos;
        private DataGridViewTextBoxColumn ColumnaPiezas;
        private Label lblInfoB;
        private Label lblInfoA;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShapeV;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShapeA;
        private GroupBox GbInfo;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer2;
        private DataGridViewTextBoxColumn dgvcLicencia;
        private DataGridViewTextBoxColumn dgvcSucursalDestino;
        private DataGridViewTextBoxColumn Comentarios;
        /// <summary>
        /// Checked by default in the designer; when checked, Franquicia mode also lists accepted
        /// orders, not just pending ones.
        /// </summary>
        private CheckBox chbAnteriores;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        public Listar_Reabastecimiento()
        {
            InitializeComponent();

            // Listar does not use cmTiposFac, so it may run before the menu below is built.
            this.Listar();
            this.dgvProductos.Focus();

            ////Eventos del Menu
            this.cmTiposFac = new ContextMenu();
            // The menu holds one item at position 0; clicking it prints the selected row.
            this.miPDF = new MenuItem("Imprimir PDF");
            this.cmTiposFac.MenuItems.Add(0, miPDF);
            miPDF.Click += new EventHandler(this.ImprimirPDF);
        }

        /// <summary>
        /// The optional parameters let this serve as an event handler as well as a plain call. The
        /// grid is cleared first and refilled only for Surtidora, Distribuidor or Franquicia; for
        /// any other type it stays empty.
        /// </summary>
        public void Listar(object sender = null, EventArgs e = null)
        {
            dgvProductos.Rows.Clear();
            // Ids already shown; any later source row with one of these Ids is skipped, so each Id
            // appears in the grid once.
            var IdsCreados = new List<int>();

            if (HAgente.TipoAbastecimiento == "Surtidora" || HAgente.TipoAbastecimiento == "Distribuidor")
            {
                this.Text = "Envio de Inventario";
                this.dgvcLicencia.HeaderText = "Licencia Destino";
                dtpresupuesto = Propuesta.ObtenerPresupuesto2();

                if (dtpresupuesto == null)
                    MessageBox.Show("No se han creado propuestas para realizar Reabastecimiento");
                else
                foreach (DataRow row in dtpresupuesto.Rows)
                {
                    int x = Convert.ToInt32(row["Id"]);
                    var status = row["Status"].ToString();
                    if (IdsCreados.Contains(x) || status == "Descartado")
                        continue;

                    // Eight values in the order of the grid columns: id, Fecha, Status,
                    // ColumnaModelos, ColumnaPiezas, dgvcLicencia, dgvcSucursalDestino,
                    // Comentarios.
                    dgvProductos.Rows.Add(x, Convert.ToDateTime(row["FechaCreacion"]), row["Status"],
                            row["Modelos"], row["Articulos"], row["LicenciaDestino"],
                            row["NombreSucursalDestino"], row["Comentarios"]);

                    IdsCreados.Add(x);
                }

                // The green/yellow legend and the accepted-items checkbox only apply to Franquicia
                // mode.
                this.GbInfo.Visible = false;
            }
            if (HAgente.TipoAbastecimiento == "Franquicia") //PENDIENTES POR ACEPTAR
            {
                // Right-click printing is disabled for Franquicia, so the print hint is hidden.
                this.label1.Visible = false;
                this.Text = "Recepcion de Inventario";
                this.dgvcLicencia.HeaderText = "Licencia Origen";

                if (HAgente.IdsSucursalesAsignadas.Rows.Count == 0)
                {
                    MessageBox.Show("El usuario(Agente) No tiene asignado un Almacen");
                }
                else
                {
                    // Default filter: orders tied to a proposal whose IdAlmacenGeneralTraspaso is
                    // still below zero, which are the pending ones.
                    string filtro = "IdAlmacenGeneralTraspaso < 0 AND IdPropuesta > 0";
                    string idsSucursales = "";

                    // Joins the assigned branch ids into a comma list; for example, ids 3 and 7
                    // give "3,7".
                    foreach (DataRow row in HAgente.IdsSucursalesAsignadas.Rows)
                    {
                        if (idsSucursales.Equals(string.Empty))
                            idsSucursales += row["id"];
                        else
                            idsSucursales += "," + row["id"];
                    }

                    // With an assigned agent (IdAgenteAsignado not -1), the filter is narrowed to
                    // the assigned branches, for example IN (3,7). With -1, every branch passes.
                    filtro += HAgente.IdAgenteAsignado != -1 ? "AND IdSucursalDestino IN (" + idsSucursales + ")" : "";

                    dtpedidos = HAgente.ObtenerPedidos(true);

                    if (dtpedidos == null)
                    {
                        MessageBox.Show("No hay Reabastecimientos Pongase en contacto con su surtidor");
                    }
                    else
                    {
                        if (this.chbAnteriores.Checked)
                        {
                            // When checked, the filter is replaced and drops the
                            // IdAlmacenGeneralTraspaso condition so that accepted orders appear
                            // too; the same branch restriction is then rebuilt.
                            filtro = "IdPropuesta > 0";
                            filtro += HAgente.IdAgenteAsignado != -1 ? "AND IdSucursalDestino IN (" + idsSucursales + ")" : "";
                        }

                        foreach (DataRow row in dtpedidos.Select(filtro))
                        {
                            int idAlmacen = Convert.ToInt32(row["IdAlmacenGeneralTraspaso"]);
                            int idPropuesta = Convert.ToInt32(row["IdPropuesta"]);
                            int x = Convert.ToInt32(row["Id"]);
                            var status = row["Status"].ToString();

                            // Deleted and inactive orders are never listed.
                            if (IdsCreados.Contains(x) || status == "Borrado" || status == "Inactivo")
                                continue;

                            int index = dgvProductos.Rows.Add(x, Convert.ToDateTime(row["FechaCreacion"]), row["Status"],
                                                row["Modelos"], row["Articulos"], row["NombreLicenciaOrigen"],
                                                row["NombreSucursalDestino"], row["Comentarios"]);

                            DataGridViewRow conRow = dgvProductos.Rows[index];
                            // Green marks an accepted order (positive warehouse and proposal ids),
                            // and everything else is yellow. Under the default filter every row is
                            // yellow, because that filter requires IdAlmacenGeneralTraspaso below
                            // zero. The double-click handler reads this colour to refuse opening
                            // green rows.
                            if (idAlmacen > 0 && idPropuesta > 0)
                                conRow.DefaultCellStyle.BackColor = Color.Green;
                            else
                                conRow.DefaultCellStyle.BackColor = Color.Yellow;

                            IdsCreados.Add(x);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Swallows the single-quote key so it never reaches the text; every other key passes
        /// through.
        /// </summary>
        private void txtMarca_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'')
                e.Handled = true;
            else
                e.Handled = false;
        }

        private void dgvProductos_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Franquicia mode gets no print menu.
                if (HAgente.TipoAbastecimiento.Equals("Franquicia"))
                    return;

                try
                {
                    // If no row is selected, SelectedRows[0] throws, and the catch below skips
                    // showing the menu.
                    string status = dgvProductos.SelectedRows[0].Cells[Status.Index].Value.ToString();
                    this.cmTiposFac.Show(dgvProductos, new Point(e.X, e.Y));
                }
                catch
                {
                    //No se ha seleccionado un producto
                }
            }
        }

        private void ImprimirPDF(object sender = null, EventArgs e = null)
        {
            // Uses the first selected row, which dgvProductos_MouseClick required to exist before
            // offering the menu.
            int IdPropuesta = Convert.ToInt32(dgvProductos.SelectedRows[0].Cells[id.Index].Value);
            bool surtidora = HAgente.TipoAbastecimiento.Equals("Surtidora") || HAgente.TipoAbastecimiento.Equals("Distribuidor");

            // A Surtidora or Distribuidor reads from dtpresupuesto, the table its Listar fills.
            // Every other type reads from dtpedidos, which the Franquicia branch of Listar fills.
            Tabla = surtidora ? dtpresupuesto.Copy() : dtpedidos.Copy();
            // Builds a DataTable filter such as "IdPresupuesto=42" for a Surtidora or
            // Distribuidor, or "Id=42" otherwise. Each matching row is treated below as one
            // product line.
            var rows = Tabla.Select("%=".Replace("%", surtidora ? "IdPresupuesto" : "Id") + IdPropuesta);
            dtProductos = HAgente.ObtenerProductosPedidos(IdPropuesta, -1);

            // Branch and customer data come from the first matching row.
            int idSucursal = Convert.ToInt32(rows[0]["IdSucursal"]);
            int idCliente = -1;

            try
            {
                // A value that cannot be converted, such as a database null, leaves idCliente at
                // -1.
                idCliente = Convert.ToInt32(rows[0]["IdCliente"]);
            }
            catch { }

            Barra.Minimum = Barra.Value = 0;
            // The range is rows.Length + 100, and the two lookups below advance it by 25 each. For
            // example, 10 rows give a maximum of 110 and a value of 50 before export.
            Barra.Maximum = rows.Length + 100;

            var sucursal = HAgente.ObtenerSucursalById(idSucursal); Barra.Value += 25;
            // Without a customer id (below 1), an empty table is used, so no Cliente entries are
            // added.
            var cliente = (idCliente < 1) ? new Hashtable() : HAgente.ObtenerClienteById(idCliente); Barra.Value += 25;

            var Parametros = new Hashtable();

            //Datos de Sucursal a Hashtable Parametros
            foreach (string key in sucursal.Keys)
            {
                // PaginaWeb is stored twice, under SucursalPaginaWeb1 and SucursalPaginaWeb.
                // Hashtable.Add throws on a repeated key, so the prefixed names must stay unique.
                if (key.Equals("PaginaWeb"))
                    Parametros.Add("Sucursal" + key + "1", sucursal[key]);
                Parametros.Add("Sucursal" + key, sucursal[key]);
            }

            //Datos de Cliente a hashtable Parametros
            foreach (string key in cliente.Keys)
            {
                Parametros.Add("Cliente" + key, cliente[key]);
            }

            Parametros.Add("Vendedor", "");
            // The comment text is " TP: " plus the price type, a line break, then the document's
            // comments.
            Parametros.Add("Comentarios", " TP: " + rows[0]["TipoPrecioPedido"] + Environment.NewLine + rows[0]["Comentarios"]);
            Parametros.Add("FechaCreacion", DateTime.Now);
            Parametros.Add("FechaImpresion", DateTime.Now.ToString());

            // The columns are created without a type, so they hold strings; the exporter receives
            // them in this order.
            DataTable Productos = new DataTable();
            Productos.Columns.Add("Cantidad");
            Productos.Columns.Add("Código");
            Productos.Columns.Add("Descripción");
            Productos.Columns.Add("Precio Unitario");
            Productos.Columns.Add("Importe Total");
            Productos.Columns.Add("LimiteDescuento");

            // Product lines and totals are filled only for a Surtidora or Distribuidor. Other types
            // export an empty product table.
            if (surtidora)
            {
                double totPresupuesto = 0;

                foreach (DataRow row in rows)
                {
                    double precio = Convert.ToDouble(row["PrecioUnitario"]);
                    double cant = Convert.ToDouble(row["CantidadProducto"]);
                    // Each line total includes a fixed 1.16 factor; for example, price 100 and
                    // quantity 3 give 348.
                    double totProd = precio * cant * 1.16;
                    totPresupuesto += totProd;

                    Productos.Rows.Add(
                        surtidora ? row["CantidadProducto"] : "",
                        row["CodPersonalizado"],
                        row["Descripcion"],
                        row["PrecioUnitario"],
                        totProd,
                        "0");
                }

                Parametros.Add("Subtotal", "");
                Parametros.Add("Impuestos", "");
                // Only the grand total is filled, formatted as currency in the current culture;
                // Subtotal and Impuestos stay blank.
                Parametros.Add("Total", totPresupuesto.ToString("C"));
                // The piece count is taken from the first row's Articulos, not summed over the
                // lines.
                Parametros.Add("TotalPiezas", rows[0]["Articulos"]);
                Parametros.Add("IdPedido", "Presupuesto " + IdPropuesta);
            }

            PDFManager.PDFExport.Exportar(Productos, ref Barra, false, true, Parametros);
        }

        private void dgvProductos_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores header clicks (RowIndex -1) and green rows, which Listar uses for accepted
            // orders.
            if (e.RowIndex < 0 || dgvProductos.Rows[e.RowIndex].DefaultCellStyle.BackColor == Color.Green)
                return;

            Cursor.Current = Cursors.WaitCursor;

            int IdPedido = Convert.ToInt32(dgvProductos.Rows[e.RowIndex].Cells["ID"].Value);
            // A Surtidora or Distribuidor passes a copy of the whole proposal table; other types
            // pass the order's products fetched from HAgente.
            Tabla = (HAgente.TipoAbastecimiento.Equals("Surtidora") || HAgente.TipoAbastecimiento.Equals("Distribuidor")) ? dtpresupuesto.Copy() : HAgente.ObtenerProductosPedidos(IdPedido, -1);

            Detalle_Reabastecimiento frm = new Detalle_Reabastecimiento(IdPedido, Tabla, HAgente.TipoAbastecimiento);
            frm.ShowDialog();

            // Rebuilds the grid after the modal dialog closes, so changes made there show up.
            this.Listar();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the checkbox switches the Franquicia filter between pending-only and
            // pending plus accepted.
            this.Listar();
        }

        /// <summary>
        /// Designer layout. The grid column order must match the eight values that Listar passes to
        /// Rows.Add. chbAnteriores is set to Checked before its CheckedChanged handler is attached,
        /// so the initial state does not trigger Listar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttBotones = new System.Windows.Forms.ToolTip(this.components);
            this.Barra = new System.Windows.Forms.ProgressBar();
            this.dgvProductos = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Fecha = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnaModelos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnaPiezas = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcLicencia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcSucursalDestino = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Comentarios = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.lblInfoB = new System.Windows.Forms.Label();
            this.lblInfoA = new System.Windows.Forms.Label();
            this.rectangleShapeV = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.rectangleShapeA = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.GbInfo = new System.Windows.Forms.GroupBox();
            this.chbAnteriores = new System.Windows.Forms.CheckBox();
            this.shapeContainer2 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductos)).BeginInit();
            this.GbInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // Barra
            // 
            this.Barra.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Barra.Location = new System.Drawing.Point(26, 356);
            this.Barra.Name = "Barra";
            this.Barra.Size = new System.Drawing.Size(749, 19);
            this.Barra.TabIndex = 729;
            // 
            // dgvProductos
            // 
            this.dgvProductos.AllowUserToAddRows = false;
            this.dgvProductos.AllowUserToDeleteRows = false;
            this.dgvProductos.AllowUserToResizeRows = false;
            this.dgvProductos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProductos.BackgroundColor = System.Drawing.Color.White;
            this.dgvProductos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProductos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.Fecha,
            this.Status,
            this.ColumnaModelos,
            this.ColumnaPiezas,
            this.dgvcLicencia,
            this.dgvcSucursalDestino,
            this.Comentarios});
            this.dgvProductos.Location = new System.Drawing.Point(26, 25);
            this.dgvProductos.Name = "dgvProductos";
            this.dgvProductos.ReadOnly = true;
            this.dgvProductos.RowHeadersVisible = false;
            this.dgvProductos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProductos.Size = new System.Drawing.Size(746, 325);
            this.dgvProductos.TabIndex = 727;
            this.dgvProductos.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProductos_CellMouseDoubleClick);
            this.dgvProductos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvProductos_MouseClick);
            // 
            // id
            // 
            this.id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.id.HeaderText = "ID";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Width = 43;
            // 
            // Fecha
            // 
            this.Fecha.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Fecha.HeaderText = "Fecha";
            this.Fecha.Name = "Fecha";
            this.Fecha.ReadOnly = true;
            this.Fecha.Width = 62;
            // 
            // Status
            // 
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // ColumnaModelos
            // 
            this.ColumnaModelos.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnaModelos.HeaderText = "Modelos Totales";
            this.ColumnaModelos.Name = "ColumnaModelos";
            this.ColumnaModelos.ReadOnly = true;
            this.ColumnaModelos.Width = 101;
            // 
            // ColumnaPiezas
            // 
            this.ColumnaPiezas.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnaPiezas.HeaderText = "Piezas Totales";
            this.ColumnaPiezas.Name = "ColumnaPiezas";
            this.ColumnaPiezas.ReadOnly = true;
            this.ColumnaPiezas.Width = 93;
            // 
            // dgvcLicencia
            // 
            this.dgvcLicencia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvcLicencia.HeaderText = "Licencia";
            this.dgvcLicencia.Name = "dgvcLicencia";
            this.dgvcLicencia.ReadOnly = true;
            this.dgvcLicencia.Width = 72;
            // 
            // dgvcSucursalDestino
            // 
            this.dgvcSucursalDestino.HeaderText = "SucursalDestino";
            this.dgvcSucursalDestino.Name = "dgvcSucursalDestino";
            this.dgvcSucursalDestino.ReadOnly = true;
            // 
            // Comentarios
            // 
            this.Comentarios.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Comentarios.HeaderText = "Comentarios";
            this.Comentarios.Name = "Comentarios";
            this.Comentarios.ReadOnly = true;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 378);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(319, 13);
            this.label4.TabIndex = 728;
            this.label4.Text = "Haga doble click sobre un presupuesto para visualizarlo o editarlo.";
            // 
            // lblInfoB
            // 
            this.lblInfoB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfoB.AutoSize = true;
            this.lblInfoB.Location = new System.Drawing.Point(29, 16);
            this.lblInfoB.Name = "lblInfoB";
            this.lblInfoB.Size = new System.Drawing.Size(257, 13);
            this.lblInfoB.TabIndex = 730;
            this.lblInfoB.Text = "Los items en verde son reabastecimientos aceptados";
            // 
            // lblInfoA
            // 
            this.lblInfoA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfoA.AutoSize = true;
            this.lblInfoA.Location = new System.Drawing.Point(28, 38);
            this.lblInfoA.Name = "lblInfoA";
            this.lblInfoA.Size = new System.Drawing.Size(270, 13);
            this.lblInfoA.TabIndex = 731;
            this.lblInfoA.Text = "Los items en amarillo son reabastecimientos por Aceptar";
            // 
            // rectangleShapeV
            // 
            this.rectangleShapeV.FillColor = System.Drawing.Color.Green;
            this.rectangleShapeV.FillGradientColor = System.Drawing.Color.Yellow;
            this.rectangleShapeV.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
            this.rectangleShapeV.Location = new System.Drawing.Point(7, 1);
            this.rectangleShapeV.Name = "rectangleShapeV";
            this.rectangleShapeV.Size = new System.Drawing.Size(10, 11);
            // 
            // rectangleShapeA
            // 
            this.rectangleShapeA.BackColor = System.Drawing.SystemColors.Control;
            this.rectangleShapeA.Cursor = System.Windows.Forms.Cursors.Default;
            this.rectangleShapeA.FillColor = System.Drawing.Color.Yellow;
            this.rectangleShapeA.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
            this.rectangleShapeA.Location = new System.Drawing.Point(6, 23);
            this.rectangleShapeA.Name = "rectangleShapeA";
            this.rectangleShapeA.Size = new System.Drawing.Size(12, 12);
            // 
            // GbInfo
            // 
            this.GbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.GbInfo.Controls.Add(this.chbAnteriores);
            this.GbInfo.Controls.Add(this.lblInfoB);
            this.GbInfo.Controls.Add(this.lblInfoA);
            this.GbInfo.Controls.Add(this.shapeContainer2);
            this.GbInfo.Location = new System.Drawing.Point(471, 378);
            this.GbInfo.Name = "GbInfo";
            this.GbInfo.Size = new System.Drawing.Size(304, 74);
            this.GbInfo.TabIndex = 733;
            this.GbInfo.TabStop = false;
            // 
            // chbAnteriores
            // 
            this.chbAnteriores.AutoSize = true;
            this.chbAnteriores.Checked = true;
            this.chbAnteriores.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAnteriores.Location = new System.Drawing.Point(132, 55);
            this.chbAnteriores.Name = "chbAnteriores";
            this.chbAnteriores.Size = new System.Drawing.Size(169, 17);
            this.chbAnteriores.TabIndex = 734;
            this.chbAnteriores.Text = "Reabastecimientos aceptados";
            this.chbAnteriores.UseVisualStyleBackColor = true;
            this.chbAnteriores.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // shapeContainer2
            // 
            this.shapeContainer2.Location = new System.Drawing.Point(3, 16);
            this.shapeContainer2.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer2.Name = "shapeContainer2";
            this.shapeContainer2.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rectangleShapeA,
            this.rectangleShapeV});
            this.shapeContainer2.Size = new System.Drawing.Size(298, 55);
            this.shapeContainer2.TabIndex = 732;
            this.shapeContainer2.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 395);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 13);
            this.label1.TabIndex = 728;
            this.label1.Text = "Click Derecho para Imprimir";
            // 
            // Listar_Reabastecimiento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 454);
            this.Controls.Add(this.GbInfo);
            this.Controls.Add(this.Barra);
            this.Controls.Add(this.dgvProductos);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Name = "Listar_Reabastecimiento";
            this.Text = "Listar_Sugerencias";
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductos)).EndInit();
            this.GbInfo.ResumeLayout(false);
            this.GbInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
