/*
 * Shows purchase orders in a grid that the user narrows by supplier, date range, invoice and
 * status, and opens by double-click. The constructor loads the orders once into a DataTable. Each
 * filter change rebuilds the grid by running a Select expression over that table. A double-click
 * copies the row's ids into public properties. It then either opens the editor dialog, reloading
 * the table if the editor returns OK, or closes this form with OK so the caller can read the
 * chosen order.
 */
using Hydra_API;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Hydra {
    public class listar_ordenes : Form {
        /// <summary>
        /// Set only by the double-click handler; in picker mode the caller reads it after the form
        /// closes with OK.
        /// </summary>
        public int IdOrdenCompra { get; set; }
        public string SerieOrdenCompra { get; set; }
        /// <summary>
        /// Local snapshot of all orders that the filters query; it is replaced only in the
        /// constructor and after a successful edit.
        /// </summary>
        private DataTable dtOrdenes;
        editar_orden frmEditar;
        /// <summary>
        /// True makes a double-click open the editor; false makes this form act as a picker that
        /// returns the selected order.
        /// </summary>
        bool DobleClicklParaEditar;

        private IContainer components = null;
        private DataGridView dgvPedidos;
        private GroupBox gbFiltros;
        private Label label3;
        private Label label2;
        private DateTimePicker dtpHasta;
        private DateTimePicker dtpDesde;
        private Label label1;
        private TextBox txtProveedor;
        private Button btnLimpiar;
        private Label label4;
        private DataGridViewTextBoxColumn dgcNotas;
        private ComboBox cbStatus;
        private Label label6;
        private Label label5;
        private TextBox txtInvoice;
        private DataGridViewTextBoxColumn IdOrden;
        private DataGridViewTextBoxColumn dgcIdProveedor;
        private DataGridViewTextBoxColumn dgcProveedor;
        private DataGridViewTextBoxColumn dgcInvoice;
        private DataGridViewTextBoxColumn dgcStatus;
        private DataGridViewTextBoxColumn dgcFechaEdicion;
        private DataGridViewTextBoxColumn dgcFechaEstimada;
        private DataGridViewTextBoxColumn dgcRevision;
        private DataGridViewTextBoxColumn dgcNotasGrales;
        private DataGridViewTextBoxColumn dgcFill;

        public listar_ordenes(bool DobleClicklParaEditar = true) {
            this.DobleClicklParaEditar = DobleClicklParaEditar;
            this.InitializeComponent();
            dtOrdenes = Hydra_API.HAgente.ObtenerOrdenesCompra();
            ListarOrdenes();
            cbStatus.Text = "TODOS";
        }

        /// <summary>
        /// Rebuilds the grid from the copy of orders loaded in the constructor and again after an
        /// edit is saved; nothing is fetched here, so orders saved elsewhere only appear in a new
        /// window. Wired to every filter control's change event, so it runs on each keystroke.
        /// </summary>
        private void ListarOrdenes(object sender = null, EventArgs e = null) {
            string Filtro= string.Empty;
            dgvPedidos.Rows.Clear();
            // The filter is DataTable.Select expression syntax. Supplier quotes become spaces,
            // while invoice quotes are doubled so they match literally; wildcards are escaped. Dates use the current
            // culture's short format with fixed day bounds, so the range covers both whole days.
            Filtro = "RazonSocial LIKE '%" + FiltroLike.Escapar(txtProveedor.Text.Replace("'", " ").Trim()) + "%'" +
                " AND FechaCreacion >= '" + dtpDesde.Value.ToShortDateString() + " 00:00:00'" +
                " AND FechaCreacion <= '" + dtpHasta.Value.ToShortDateString() + " 23:59:59'" +
                " AND ISNULL(IdInvoice, '') LIKE '%" + FiltroLike.Escapar(txtInvoice.Text) + "%'" +
                " AND ISNULL(Status, '') LIKE '%" + (cbStatus.Text=="TODOS"? "" : cbStatus.Text) + "%'";

            // Row values are added by position; their order must match the column order in
            // InitializeComponent.
            foreach (DataRow dr in dtOrdenes.Select(Filtro)) {
                // ToString turns a null invoice into an empty string, while other null values go
                // into the cells unchanged.
                dgvPedidos.Rows.Add(dr["Id"],dr["IdProveedor"],dr["RazonSocial"],
                                    dr["IdInvoice"].ToString(),
                                    dr["Status"],dr["FechaCreacion"],dr["FechaEstimada"],dr["Rev"],dr["NotasGenerales"]);
            }
        }

        private void dgvPedidos_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            // A double-click on the column header gives row index -1 and is ignored.
            if (e.RowIndex == (-1)) return;
            // The row's supplier, revision and status are passed to the editor in a table keyed by
            // name.
            Hashtable htDatosPedido = new Hashtable();
            htDatosPedido.Add("IdProveedor", this.dgvPedidos.SelectedRows[0].Cells[this.dgcIdProveedor.Index].Value);
            htDatosPedido.Add("Rev", this.dgvPedidos.SelectedRows[0].Cells[this.dgcRevision.Index].Value);
            htDatosPedido.Add("Status", this.dgvPedidos.SelectedRows[0].Cells[this.dgcStatus.Index].Value);

            // With FullRowSelect, the selected row is the one just double-clicked, and its id
            // comes from the hidden IDORDEN column.
            int IdOrdenCompra = Convert.ToInt32(this.dgvPedidos.SelectedRows[0].Cells[this.IdOrden.Index].Value);
            this.IdOrdenCompra = IdOrdenCompra;
            // The value exposed as SerieOrdenCompra is taken from the hidden "Notas Generales"
            // column.
            this.SerieOrdenCompra= this.dgvPedidos.SelectedRows[0].Cells[this.dgcNotasGrales.Index].Value.ToString();

            // In edit mode the list reloads only when the editor returns OK; otherwise the chosen
            // order is returned to the caller through the public properties and DialogResult.
            if (DobleClicklParaEditar) {
                frmEditar = new editar_orden(IdOrdenCompra, htDatosPedido);
                frmEditar.ShowDialog();
                if (frmEditar.DialogResult == DialogResult.OK) {
                    // Fetches a fresh copy so the saved changes appear; ListarOrdenes then applies
                    // the current filter values to it again.
                    dtOrdenes = Hydra_API.HAgente.ObtenerOrdenesCompra();
                    this.ListarOrdenes();
                }
            } else {
                // DialogResult is set before Close so that a caller using ShowDialog receives OK.
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this connects the change events of the supplier, invoice, date and
        /// status filters to ListarOrdenes, and the grid's double-click to its handler. The handler
        /// reads the hidden columns through their Index values.
        /// </summary>
        private void InitializeComponent() {
            this.dgvPedidos = new DataGridView();
            this.gbFiltros = new GroupBox();
            this.cbStatus = new ComboBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.txtInvoice = new TextBox();
            this.btnLimpiar = new Button();
            this.label3 = new Label();
            this.label2 = new Label();
            this.dtpHasta = new DateTimePicker();
            this.dtpDesde = new DateTimePicker();
            this.label1 = new Label();
            this.txtProveedor = new TextBox();
            this.label4 = new Label();
            this.IdOrden = new DataGridViewTextBoxColumn();
            this.dgcIdProveedor = new DataGridViewTextBoxColumn();
            this.dgcProveedor = new DataGridViewTextBoxColumn();
            this.dgcInvoice = new DataGridViewTextBoxColumn();
            this.dgcStatus = new DataGridViewTextBoxColumn();
            this.dgcFechaEdicion = new DataGridViewTextBoxColumn();
            this.dgcFechaEstimada = new DataGridViewTextBoxColumn();
            this.dgcRevision = new DataGridViewTextBoxColumn();
            this.dgcNotasGrales = new DataGridViewTextBoxColumn();
            this.dgcFill = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dgvPedidos)).BeginInit();
            this.gbFiltros.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvPedidos
            // 
            this.dgvPedidos.AllowUserToAddRows = false;
            this.dgvPedidos.AllowUserToDeleteRows = false;
            this.dgvPedidos.AllowUserToResizeRows = false;
            this.dgvPedidos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvPedidos.BackgroundColor = Color.White;
            this.dgvPedidos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPedidos.Columns.AddRange(new DataGridViewColumn[] {
                this.IdOrden,
                this.dgcIdProveedor,
                this.dgcProveedor,
                this.dgcInvoice,
                this.dgcStatus,
                this.dgcFechaEdicion,
                this.dgcFechaEstimada,
                this.dgcRevision,
                this.dgcNotasGrales,
                this.dgcFill});
            this.dgvPedidos.Location = new Point(12, 117);
            this.dgvPedidos.Name = "dgvPedidos";
            this.dgvPedidos.ReadOnly = true;
            this.dgvPedidos.RowHeadersVisible = false;
            this.dgvPedidos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPedidos.Size = new Size(554, 399);
            this.dgvPedidos.TabIndex = 11;
            this.dgvPedidos.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvPedidos_CellMouseDoubleClick);
            // 
            // gbFiltros
            // 
            this.gbFiltros.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbFiltros.Controls.Add(this.cbStatus);
            this.gbFiltros.Controls.Add(this.label6);
            this.gbFiltros.Controls.Add(this.label5);
            this.gbFiltros.Controls.Add(this.txtInvoice);
            this.gbFiltros.Controls.Add(this.btnLimpiar);
            this.gbFiltros.Controls.Add(this.label3);
            this.gbFiltros.Controls.Add(this.label2);
            this.gbFiltros.Controls.Add(this.dtpHasta);
            this.gbFiltros.Controls.Add(this.dtpDesde);
            this.gbFiltros.Controls.Add(this.label1);
            this.gbFiltros.Controls.Add(this.txtProveedor);
            this.gbFiltros.Location = new Point(12, 14);
            this.gbFiltros.Name = "gbFiltros";
            this.gbFiltros.Size = new Size(554, 97);
            this.gbFiltros.TabIndex = 12;
            this.gbFiltros.TabStop = false;
            this.gbFiltros.Text = "Filtros de Búsqueda";
            // 
            // cbStatus
            // 
            this.cbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.Items.AddRange(new object[] {
                "TODOS",
                "1_Borrador",
                "2_Solicitado",
                "3_En Tránsito",
                "4_Completado",
                "Cancelado"});
            this.cbStatus.Location = new Point(353, 67);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new Size(133, 21);
            this.cbStatus.TabIndex = 17;
            this.cbStatus.SelectedIndexChanged += new EventHandler(this.ListarOrdenes);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(350, 49);
            this.label6.Name = "label6";
            this.label6.Size = new Size(40, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Status:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(350, 10);
            this.label5.Name = "label5";
            this.label5.Size = new Size(58, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Id Factura:";
            // 
            // txtInvoice
            // 
            this.txtInvoice.Location = new Point(353, 26);
            this.txtInvoice.Name = "txtInvoice";
            this.txtInvoice.Size = new Size(71, 20);
            this.txtInvoice.TabIndex = 14;
            this.txtInvoice.TextChanged += new EventHandler(this.ListarOrdenes);
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnLimpiar.Image = Hydra.Properties.Resources.draw_eraser;
            this.btnLimpiar.Location = new Point(501, 19);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new Size(47, 47);
            this.btnLimpiar.TabIndex = 13;
            this.btnLimpiar.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 70);
            this.label3.Name = "label3";
            this.label3.Size = new Size(38, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Hasta:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Desde:";
            // 
            // dtpHasta
            // 
            this.dtpHasta.Location = new Point(71, 68);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new Size(256, 20);
            this.dtpHasta.TabIndex = 3;
            this.dtpHasta.ValueChanged += new EventHandler(this.ListarOrdenes);
            // 
            // dtpDesde
            // 
            this.dtpDesde.Location = new Point(71, 46);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new Size(256, 20);
            this.dtpDesde.TabIndex = 2;
            this.dtpDesde.ValueChanged += new EventHandler(this.ListarOrdenes);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Proveedor:";
            // 
            // txtProveedor
            // 
            this.txtProveedor.Location = new Point(71, 20);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.Size = new Size(256, 20);
            this.txtProveedor.TabIndex = 0;
            this.txtProveedor.TextChanged += new EventHandler(this.ListarOrdenes);
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(9, 521);
            this.label4.Name = "label4";
            this.label4.Size = new Size(293, 13);
            this.label4.TabIndex = 464;
            this.label4.Text = "Haga doble click sobre un pedido para visualizarlo o editarlo.";
            // 
            // IdOrden
            // 
            this.IdOrden.HeaderText = "IDORDEN";
            this.IdOrden.Name = "IdOrden";
            this.IdOrden.ReadOnly = true;
            this.IdOrden.Visible = false;
            this.IdOrden.Width = 40;
            // 
            // dgcIdProveedor
            // 
            this.dgcIdProveedor.HeaderText = "idProveedor";
            this.dgcIdProveedor.Name = "dgcIdProveedor";
            this.dgcIdProveedor.ReadOnly = true;
            this.dgcIdProveedor.Visible = false;
            // 
            // dgcProveedor
            // 
            this.dgcProveedor.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dgcProveedor.HeaderText = "Proveedor";
            this.dgcProveedor.Name = "dgcProveedor";
            this.dgcProveedor.ReadOnly = true;
            this.dgcProveedor.Width = 81;
            // 
            // dgcInvoice
            // 
            this.dgcInvoice.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dgcInvoice.HeaderText = "Id Factura";
            this.dgcInvoice.Name = "dgcInvoice";
            this.dgcInvoice.ReadOnly = true;
            this.dgcInvoice.Width = 80;
            // 
            // dgcStatus
            // 
            this.dgcStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dgcStatus.HeaderText = "Status";
            this.dgcStatus.Name = "dgcStatus";
            this.dgcStatus.ReadOnly = true;
            this.dgcStatus.Width = 62;
            // 
            // dgcFechaEdicion
            // 
            this.dgcFechaEdicion.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dgcFechaEdicion.HeaderText = "Fecha de Edición / Creación";
            this.dgcFechaEdicion.Name = "dgcFechaEdicion";
            this.dgcFechaEdicion.ReadOnly = true;
            this.dgcFechaEdicion.Width = 115;
            // 
            // dgcFechaEstimada
            // 
            this.dgcFechaEstimada.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dgcFechaEstimada.HeaderText = "FechaEstimada";
            this.dgcFechaEstimada.Name = "dgcFechaEstimada";
            this.dgcFechaEstimada.ReadOnly = true;
            this.dgcFechaEstimada.Width = 105;
            // 
            // dgcRevision
            // 
            this.dgcRevision.HeaderText = "Revision";
            this.dgcRevision.Name = "dgcRevision";
            this.dgcRevision.ReadOnly = true;
            // 
            // dgcNotasGrales
            // 
            this.dgcNotasGrales.HeaderText = "Notas Generales";
            this.dgcNotasGrales.Name = "dgcNotasGrales";
            this.dgcNotasGrales.ReadOnly = true;
            this.dgcNotasGrales.Visible = false;
            // 
            // dgcFill
            // 
            this.dgcFill.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgcFill.HeaderText = " ";
            this.dgcFill.Name = "dgcFill";
            this.dgcFill.ReadOnly = true;
            // 
            // listar_ordenes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(578, 540);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.gbFiltros);
            this.Controls.Add(this.dgvPedidos);
            this.Name = "listar_ordenes";
            this.Text = "Listar Órdenes de Compra";
            ((ISupportInitialize)(this.dgvPedidos)).EndInit();
            this.gbFiltros.ResumeLayout(false);
            this.gbFiltros.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
