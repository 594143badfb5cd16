/*
 * Shows a searchable product grid and either opens a product editor or hands a chosen product back
 * to the caller. Each constructor fills Tabla, from HAgente or from a table the caller passes, and
 * sets AgenteId and DobleClickParaEditar. Those two fields decide whether stock shows, which rows
 * are listed and what a double click or Enter does. Each filter change calls Listar, which gets a
 * DataTable.Select expression from EnviarFiltros, runs it on Tabla and refills the grid. A pick is
 * stored in IdProductoSeleccionado and HtProductoSeleccionado, or written into triggerCP when it
 * is set, and the form returns DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class listar_productos : Form
    {
        /// <summary>
        /// True opens editar_productos on double click; false makes double click and Enter pick a
        /// product and end the dialog.
        /// </summary>
        private bool DobleClickParaEditar;
        /// <summary>
        /// Id taken from the hidden dgvcId cell of the row that was double clicked or entered.
        /// </summary>
        private int idProductoSeleccionado;
        /// <summary>
        /// Row of Tabla whose Id matches the pick, read by the caller once ShowDialog returns.
        /// </summary>
        private DataRow htProductoSeleccionado;
        /// <summary>
        /// The value -1 lists every row and hides the stock column. After an edit the table is
        /// reloaded with this id.
        /// </summary>
        private int AgenteId;
        /// <summary>
        /// Source of every listing; filters run on this in-memory table and do not query the server
        /// again.
        /// </summary>
        private DataTable Tabla;
        /// <summary>
        /// When a caller sets this, a pick is written into that form, and a product with 0 stock
        /// opens producto_agotado instead.
        /// </summary>
        public crear_pedidos1 triggerCP;
        private Label label1b;
        private Label label1a;
        private Label label4;
        private DataGridView dgvProductos;
        private Button btnLimpiar;
        private TextBox txtMarca;
        private TextBox txtNombre;
        private ToolTip ttBotones;
        private Label label2;
        private Label label1;
        private Label label3;
        private TextBox txtTallaMX;
        private TextBox txtTallaUSA;
        private GroupBox gbCatalogo;
        private GroupBox groupBox1;
        private Label label5;
        private Label label6;
        private TextBox txtCodPer;
        private TextBox txtQr;
        private Label lblProductosListados;
        private Label label11;
        private Label label7;
        private Button btnExportExcel;
        private DataGridViewTextBoxColumn dgvcId;
        private DataGridViewTextBoxColumn dgvcNombre;
        private DataGridViewTextBoxColumn qrCode;
        private DataGridViewTextBoxColumn CODIGO;
        private DataGridViewTextBoxColumn Marca;
        private DataGridViewTextBoxColumn METODO_DE_COBRO;
        private DataGridViewTextBoxColumn CANTIDAD;
        private DataGridViewTextBoxColumn TallaMX;
        private DataGridViewTextBoxColumn TallaUSA;
        private DataGridViewTextBoxColumn Color;
        private Button button1;
        private Label label8;
        private IContainer components = null;
        
        /// <summary>
        /// Set by double click or Enter before the form hides or closes.
        /// </summary>
        public int IdProductoSeleccionado
        {
            get { return this.idProductoSeleccionado; }
            set { this.idProductoSeleccionado = value; }
        }

        /// <summary>
        /// Filled only in picking mode, so it stays null when the form is used for editing.
        /// </summary>
        public DataRow HtProductoSeleccionado
        {
            get { return this.htProductoSeleccionado; }
            set { this.htProductoSeleccionado = value; }
        }

        /// <summary>
        /// Only this constructor defaults DobleClickParaEditar to true, so it is the only path into
        /// the edit branch of the double click handler.
        /// </summary>
        public listar_productos(int AgenteId, bool DobleClickParaEditar = true)
        {
            this.InitializeComponent();
            this.DobleClickParaEditar = DobleClickParaEditar;
            this.AgenteId = AgenteId;
            // Loaded before Listar, which reads Tabla straight away.
            this.Tabla = HAgente.ObtenerProductos(this.AgenteId);
            this.Listar();
            // Appends the licence title to the designer caption "Búsqueda de Productos".
            this.Text = this.Text + " ---(" + HAgente.LicenciaTitulo + ")";
            this.ttBotones.SetToolTip(btnLimpiar, "Limpiar Búsqueda");
            new ToolTip().SetToolTip(btnLimpiar, "Limpia los campos de la forma.");
        }

        /// <summary>
        /// DobleClickParaEditar is never set here, so it stays false and double click or Enter
        /// selects a product. A local table takes priority. Otherwise an IdAgente of zero or less
        /// loads by branch.
        /// </summary>
        public listar_productos(int IdSucursal, int IdAgente, DataTable dtAlmacenLocal = null)
        {
            // Sets no tooltips and leaves AgenteId at 0 even when IdAgente is given, so the stock
            // column shows. Example: IdSucursal 5 and IdAgente 0 with no local table load products
            // by branch 5.
            this.InitializeComponent();
            if (dtAlmacenLocal != null)
                this.Tabla = dtAlmacenLocal;
            else
                this.Tabla = IdAgente <= 0 ? HAgente.ObtenerProductosBySucursal(IdSucursal) : HAgente.ObtenerProductos(IdAgente);
            // Passing nulls is the same as calling Listar with no arguments.
            this.Listar(null, null);
            this.Text = this.Text + " ---(" + HAgente.LicenciaTitulo + ")";
        }

        /// <summary>
        /// Limits the list to rows whose CodPersonalizado is in the given list. It uses AgenteId
        /// -1, so the stock column is hidden and rows with CantidadProductos -1 are kept. Double
        /// click only selects a product.
        /// </summary>
        public listar_productos(List<string> ListaParaBuscarCodPer)
        {
            // Assigned before InitializeComponent because the designer wires TextChanged to
            // Listar, and Listar reads this list.
            this.ListaParaBuscarCodPer = ListaParaBuscarCodPer;
            this.InitializeComponent();
            this.DobleClickParaEditar = false;
            // Set before Listar so the stock column is hidden and no row is skipped for a quantity
            // of -1.
            this.AgenteId = -1;
            this.Tabla = HAgente.ObtenerProductos(-1);
            this.Listar();
            this.Text = this.Text + " ---(" + HAgente.LicenciaTitulo + ")";
            this.ttBotones.SetToolTip(btnLimpiar, "Limpiar Búsqueda");
            new ToolTip().SetToolTip(btnLimpiar, "Limpia los campos de la forma.");
            this.dgvProductos.Focus();
        }

        /// <summary>
        /// Lists a table supplied by the caller. AgenteId stays 0, so the stock column shows and
        /// rows with CantidadProductos -1 are skipped. DobleClickParaEditar stays false, so double
        /// click selects a product.
        /// </summary>
        public listar_productos(DataTable dtProdsLocales)
        {
            // Assigned before InitializeComponent, so Tabla is ready if a designer-wired handler
            // calls Listar.
            this.Tabla = dtProdsLocales;
            this.InitializeComponent();
            this.Listar();
            this.Text = this.Text + " ---(" + HAgente.LicenciaTitulo + ")";
            this.ttBotones.SetToolTip(this.btnLimpiar, "Limpiar Búsqueda");
            new ToolTip().SetToolTip(this.btnLimpiar, "Limpia los campos de la forma.");
            this.dgvProductos.Focus();
        }

        /// <summary>
        /// The field initializer runs before any constructor body, so the list is never null. It
        /// stays empty, meaning no code filter, except in the list constructor.
        /// </summary>
        private List<string> ListaParaBuscarCodPer = new List<string>();

        /// <summary>
        /// Builds a DataTable.Select expression. Typed text is escaped so its quotes and wildcards
        /// stay inside its LIKE literal. An empty box gives '%%', which matches any non-null value. The export
        /// receives the same string, so it sees the same rows as the grid.
        /// </summary>
        public string EnviarFiltros()
        {
            // Example: brand "ab" with every other box empty gives " MARCA like '%ab%' AND Nombre
            // like '%%' ..." and so on for each remaining column.
            string filtro = " MARCA like '%" + FiltroLike.Escapar(this.txtMarca.Text) + "%' ";
            filtro += "AND Nombre like '%" + FiltroLike.Escapar(this.txtNombre.Text) + "%' ";
            filtro += "AND TallaMX LIKE '%" + FiltroLike.Escapar(this.txtTallaMX.Text) + "%'";
            filtro += "AND TallaUSA LIKE '%" + FiltroLike.Escapar(this.txtTallaUSA.Text) + "%'";
            filtro += "AND QR1 LIKE '%" + FiltroLike.Escapar(this.txtQr.Text) + "%'";
            filtro += "AND CodPersonalizado LIKE '%" + FiltroLike.Escapar(this.txtCodPer.Text) + "%' ";
            // Franchise users below the admin and licence roles only see products with a unique
            // price above zero.
            if (HAgente.TipoAbastecimiento == "Franquicia" && HAgente.UsuarioTipoId != HAgente.TU_ADMIN_SUPERIOR && (HAgente.UsuarioTipoId != HAgente.TU_ADMIN_LICENCIAS && HAgente.UsuarioTipoId != HAgente.TU_SUPERVISOR_LICENCIAS))
                filtro += " AND PrecioUnico > 0";
            // The caller runs this string through DataTable.Select, so column names must exist in
            // Tabla.
            return filtro;
        }

        /// <summary>
        /// Rebuilds the grid from Tabla on every filter change. Callers of any constructor must set
        /// Tabla first, because it is read without a null check.
        /// </summary>
        public void Listar(object sender = null, EventArgs e = null)
        {
            // Cleared first because every call rebuilds the whole grid from the current filters.
            this.dgvProductos.Rows.Clear();
            this.CANTIDAD.Visible = !this.AgenteId.Equals(-1);
            string filterExpression = this.EnviarFiltros();
            foreach (DataRow row in this.Tabla.Select(filterExpression))
            {
                // With AgenteId -1 every row is listed. Otherwise a CantidadProductos of -1 hides
                // the product.
                if (this.AgenteId.Equals(-1) || !Convert.ToInt32(row["CantidadProductos"]).Equals(-1))
                {
                    // List.Contains compares with the default string equality, so codes must match
                    // exactly, including case.
                    if (ListaParaBuscarCodPer.Count == 0 || ListaParaBuscarCodPer.Contains(row["CodPersonalizado"].ToString()))
                    {
                        // Values follow the column order in InitializeComponent: Id, name, QR1 for
                        // the barcode column, code, brand, charging method, stock, the two sizes
                        // and an empty Color cell. A tipoPrecio of "1" shows "Tipo de Cliente";
                        // any other value shows "Rango de Precios".
                        this.dgvProductos.Rows.Add(row["Id"], row["Nombre"], row["QR1"], row["CodPersonalizado"], row["MARCA"], row["tipoPrecio"].ToString().Equals("1") ? "Tipo de Cliente" : "Rango de Precios", row["CantidadProductos"], row["TallaMX"], row["TallaUSA"], "");
                        // Color must hold an HTML colour string such as "#FF0000", because
                        // ColorTranslator.FromHtml parses it. The cell text stays empty, so only
                        // the background shows the colour.
                        this.dgvProductos.Rows[this.dgvProductos.Rows.Count - 1].Cells["Color"].Style.BackColor = ColorTranslator.FromHtml(row["Color"].ToString());
                        // A unique price of exactly 0 is highlighted in the name cell.
                        if (Convert.ToDouble(row["PrecioUnico"]).Equals(0.0))
                            this.dgvProductos.Rows[this.dgvProductos.Rows.Count - 1].Cells[this.dgvcNombre.Index].Style.BackColor = ColorTranslator.FromHtml("#9DFFFF");
                    }
                }
            }
            // The count is the number of grid rows after every filter, not the size of Tabla.
            this.lblProductosListados.Text = this.dgvProductos.Rows.Count.ToString();
        }

        /// <summary>
        /// Only the name and brand boxes are cleared, and each clear re-runs Listar through
        /// TextChanged.
        /// </summary>
        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            // Clear raises TextChanged only when the box held text, so this runs Listar up to
            // twice.
            this.txtMarca.Clear();
            this.txtNombre.Clear();
        }

        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the listed user types may open or pick a product. Header double clicks
            // (RowIndex < 0) are ignored.
            if (HAgente.UsuarioTipoId != HAgente.TU_SUPERVISOR_LICENCIAS && HAgente.UsuarioTipoId != HAgente.TU_ADMIN_LICENCIAS && (HAgente.UsuarioTipoId != HAgente.TU_ADMIN_SUPERIOR && HAgente.UsuarioTipoId != HAgente.TU_DUENO && (HAgente.UsuarioTipoId != HAgente.TU_DEV && HAgente.UsuarioTipoId != HAgente.TU_VENTAS) && (HAgente.UsuarioTipoId != HAgente.TU_SUPERVISOR_VENTAS && HAgente.UsuarioTipoId != HAgente.TU_ADMINISTRADOR_VENTAS && (HAgente.UsuarioTipoId != HAgente.TU_JEFE_ALMACEN && HAgente.UsuarioTipoId != HAgente.TU_JEFE_TALLER)) && (HAgente.UsuarioTipoId != HAgente.TU_COMPRAS && HAgente.UsuarioTipoId != HAgente.TU_ALMACEN && (HAgente.UsuarioTipoId != HAgente.TU_ADMIN_FRANQUICIA && HAgente.UsuarioTipoId != HAgente.TU_VENTAS_FRANQUICIAS))) || e.RowIndex < 0)
                return;
            // When picking for an order, a product with 0 stock opens the out-of-stock dialog
            // instead of being selected. This reads the selected row rather than e.RowIndex.
            if (this.triggerCP != null && Convert.ToInt32((this.dgvProductos.SelectedRows[0].Cells[this.CANTIDAD.Index].Value)) == 0)
            {
                // The dialog gets this form through frmListar.
                new producto_agotado() { frmListar = this }.ShowDialog();
            }
            else
            {
                // The id comes from the clicked row e.RowIndex, even though the stock check above
                // used the selected row.
                this.IdProductoSeleccionado = Convert.ToInt32(this.dgvProductos.Rows[e.RowIndex].Cells[this.dgvcId.Index].Value);
                if (!this.DobleClickParaEditar)
                {
                    // Takes the first Tabla row whose Id equals the picked id.
                    if (this.triggerCP == null)
                        this.htProductoSeleccionado = this.Tabla.Select("Id=" + this.IdProductoSeleccionado)[0];
                    else
                    {
                        // The stock shown in the grid is copied to the order form together with
                        // the product row.
                        this.triggerCP.almacenProdSeleccionado = Convert.ToInt32(this.dgvProductos.Rows[e.RowIndex].Cells[this.CANTIDAD.Index].Value);
                        this.triggerCP.htProductoSeleccionado = this.Tabla.Select("Id=" + this.IdProductoSeleccionado)[0];
                    }
                    // Hidden rather than closed, so the caller can still read the selection after
                    // ShowDialog returns.
                    this.DialogResult = DialogResult.OK;
                    this.Hide();
                }
                else
                {
                    // Modal, so the list is reloaded only after the editor closes.
                    new editar_productos(this.IdProductoSeleccionado).ShowDialog();
                    // Reloads from the server after editing, so any changes appear in the list.
                    this.Tabla = HAgente.ObtenerProductos(this.AgenteId);
                    this.Listar();
                    // Removes the temporary photo file left in the temp folder after editing.
                    if (File.Exists(Path.GetTempPath() + "/foto.jpg"))
                        File.Delete(Path.GetTempPath() + "/foto.jpg");
                }
            }
        }

        /// <summary>
        /// Blocks typing an apostrophe in the name and brand boxes.
        /// </summary>
        private void txtMarca_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Wired to txtMarca and txtNombre only. Any other key goes through because Handled is
            // reset to false.
            if (e.KeyChar == '\'')
                e.Handled = true;
            else
                e.Handled = false;
        }

        /// <summary>
        /// Runs after the constructor, so Listar has already filled the grid before these
        /// visibility settings apply.
        /// </summary>
        private void listar_productos_Load(object sender, EventArgs e)
        {
            // The brand column and label take the product classification name for the licence.
            this.Marca.HeaderText = HAgente.ClasificacionProductos;
            this.label1b.Text = HAgente.ClasificacionProductos + ":";
            // Size and colour filters and columns appear only when the catalogue option is on.
            this.gbCatalogo.Visible = HAgente.Catalogo;
            this.Color.Visible = HAgente.Catalogo;
            this.TallaMX.Visible = HAgente.Catalogo;
            this.TallaUSA.Visible = HAgente.Catalogo;
            // Puts the cursor in the grid so arrow keys and Enter work on the list.
            this.dgvProductos.Focus();
        }

        private void dgvProductos_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the current row selects it when the form is used for picking.
            if (e.KeyCode != Keys.Enter || this.dgvProductos.CurrentRow == null || this.dgvProductos.CurrentRow.Index < 0)
                return;
            // Unlike double click, this path skips the user-type and stock checks and does not
            // write to triggerCP.
            this.IdProductoSeleccionado = Convert.ToInt32(this.dgvProductos.Rows[this.dgvProductos.CurrentRow.Index].Cells[this.dgvcId.Index].Value);
            // In edit mode Enter only records the id and keeps the form open.
            if (this.DobleClickParaEditar)
                return;
            this.HtProductoSeleccionado = this.Tabla.Select("Id=" + this.IdProductoSeleccionado)[0];
            this.DialogResult = DialogResult.OK;
            // Closes rather than hides, and the id and row remain readable in the fields
            // afterwards.
            this.Close();
        }

        /// <summary>
        /// The QR box filters only on Enter, not on every keystroke as the other boxes do.
        /// </summary>
        private void txtQr_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes any modifier keys, so Shift+Enter or Ctrl+Enter does not filter.
            if (!e.KeyData.Equals(Keys.Return))
                return;
            // For franchises, the scanned text has Ñ replaced with ':' and quotes replaced with
            // '-' before filtering.
            if (HAgente.TipoAbastecimiento == "Franquicia")
            {
                // Example: "ABCÑ12'3" becomes "ABC:12-3". txtQr has no TextChanged handler, so
                // this assignment does not list anything by itself.
                string str = this.txtQr.Text.Replace("Ñ", ":").Replace("'", "-");
                this.txtQr.Text = str;
            }
            this.Listar();
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            // Only the Select expression is passed on; the code list and the CantidadProductos -1
            // check are applied inside Listar, not in this string.
            new detalle_productos_todos(this.EnviarFiltros()).ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container holds ttBotones, so it is disposed here along with the
            // form.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Name, brand, size and code boxes call Listar on every TextChanged, txtQr filters only
        /// through its Enter handler, and button1 calls Listar directly. So refreshing refilters
        /// the loaded Tabla and does not fetch it again.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(listar_productos));
            this.label1b = new Label();
            this.label1a = new Label();
            this.label4 = new Label();
            this.dgvProductos = new DataGridView();
            this.dgvcId = new DataGridViewTextBoxColumn();
            this.dgvcNombre = new DataGridViewTextBoxColumn();
            this.qrCode = new DataGridViewTextBoxColumn();
            this.CODIGO = new DataGridViewTextBoxColumn();
            this.Marca = new DataGridViewTextBoxColumn();
            this.METODO_DE_COBRO = new DataGridViewTextBoxColumn();
            this.CANTIDAD = new DataGridViewTextBoxColumn();
            this.TallaMX = new DataGridViewTextBoxColumn();
            this.TallaUSA = new DataGridViewTextBoxColumn();
            this.Color = new DataGridViewTextBoxColumn();
            this.txtMarca = new TextBox();
            this.txtNombre = new TextBox();
            this.ttBotones = new ToolTip(this.components);
            this.label2 = new Label();
            this.label1 = new Label();
            this.label3 = new Label();
            this.txtTallaMX = new TextBox();
            this.txtTallaUSA = new TextBox();
            this.gbCatalogo = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.txtCodPer = new TextBox();
            this.txtQr = new TextBox();
            this.lblProductosListados = new Label();
            this.label11 = new Label();
            this.label7 = new Label();
            this.btnExportExcel = new Button();
            this.btnLimpiar = new Button();
            this.button1 = new Button();
            this.label8 = new Label();
            ((ISupportInitialize)this.dgvProductos).BeginInit();
            this.gbCatalogo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // label1b
            this.label1b.AutoSize = true;
            this.label1b.Location = new Point(14, 49);
            this.label1b.Name = "label1b";
            this.label1b.Size = new Size(40, 13);
            this.label1b.TabIndex = 473;
            this.label1b.Text = "Marca:\r\n";
            // label1a
            this.label1a.AutoSize = true;
            this.label1a.Location = new Point(13, 20);
            this.label1a.Name = "label1a";
            this.label1a.Size = new Size(47, 13);
            this.label1a.TabIndex = 472;
            this.label1a.Text = "Nombre:";
            // label4
            this.label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 395);
            this.label4.Name = "label4";
            this.label4.Size = new Size(303, 13);
            this.label4.TabIndex = 471;
            this.label4.Text = "Haga doble click sobre un producto para visualizarlo o editarlo.";
            // dgvProductos
            this.dgvProductos.AllowUserToAddRows = false;
            this.dgvProductos.AllowUserToDeleteRows = false;
            this.dgvProductos.AllowUserToResizeRows = false;
            this.dgvProductos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvProductos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProductos.Columns.AddRange(new DataGridViewColumn[] { this.dgvcId, this.dgvcNombre, this.qrCode, this.CODIGO, this.Marca, this.METODO_DE_COBRO, this.CANTIDAD, this.TallaMX, this.TallaUSA, this.Color });
            this.dgvProductos.Location = new Point(15, 76);
            this.dgvProductos.Name = "dgvProductos";
            this.dgvProductos.ReadOnly = true;
            this.dgvProductos.RowHeadersVisible = false;
            this.dgvProductos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvProductos.Size = new Size(814, 283);
            this.dgvProductos.TabIndex = 4;
            this.dgvProductos.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dgvProductos.KeyDown += new KeyEventHandler(this.dgvProductos_KeyDown);
            // dgvcId
            this.dgvcId.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcId.HeaderText = "ID";
            this.dgvcId.Name = "dgvcId";
            this.dgvcId.ReadOnly = true;
            this.dgvcId.Visible = false;
            // dgvcNombre
            this.dgvcNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcNombre.HeaderText = "Nombre";
            this.dgvcNombre.Name = "dgvcNombre";
            this.dgvcNombre.ReadOnly = true;
            this.dgvcNombre.Resizable = DataGridViewTriState.False;
            // qrCode
            this.qrCode.HeaderText = "Código de Barras";
            this.qrCode.Name = "qrCode";
            this.qrCode.ReadOnly = true;
            // CODIGO
            this.CODIGO.HeaderText = "Código";
            this.CODIGO.Name = "CODIGO";
            this.CODIGO.ReadOnly = true;
            // Marca
            this.Marca.HeaderText = "MARCA";
            this.Marca.Name = "Marca";
            this.Marca.ReadOnly = true;
            this.Marca.Resizable = DataGridViewTriState.False;
            this.Marca.Width = 70;
            // METODO_DE_COBRO
            this.METODO_DE_COBRO.HeaderText = "Método de Cobro";
            this.METODO_DE_COBRO.Name = "METODO_DE_COBRO";
            this.METODO_DE_COBRO.ReadOnly = true;
            // CANTIDAD
            this.CANTIDAD.HeaderText = "Cantidad";
            this.CANTIDAD.Name = "CANTIDAD";
            this.CANTIDAD.ReadOnly = true;
            this.CANTIDAD.Visible = false;
            // TallaMX
            this.TallaMX.HeaderText = "TallaMX";
            this.TallaMX.Name = "TallaMX";
            this.TallaMX.ReadOnly = true;
            this.TallaMX.Width = 50;
            // TallaUSA
            this.TallaUSA.HeaderText = "TallaUSA";
            this.TallaUSA.Name = "TallaUSA";
            this.TallaUSA.ReadOnly = true;
            this.TallaUSA.Width = 60;
            // Color
            this.Color.HeaderText = "Color";
            this.Color.Name = "Color";
            this.Color.ReadOnly = true;
            this.Color.Width = 40;
            // txtMarca
            this.txtMarca.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtMarca.Location = new Point(69, 44);
            this.txtMarca.Name = "txtMarca";
            this.txtMarca.Size = new Size(226, 23);
            this.txtMarca.TabIndex = 0;
            this.txtMarca.TextChanged += new EventHandler(this.Listar);
            this.txtMarca.KeyPress += new KeyPressEventHandler(this.txtMarca_KeyPress);
            // txtNombre
            this.txtNombre.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtNombre.Location = new Point(68, 15);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new Size(226, 23);
            this.txtNombre.TabIndex = 1;
            this.txtNombre.TextChanged += new EventHandler(this.Listar);
            this.txtNombre.KeyPress += new KeyPressEventHandler(this.txtMarca_KeyPress);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(716, 60);
            this.label2.Name = "label2";
            this.label2.Size = new Size(49, 13);
            this.label2.TabIndex = 475;
            this.label2.Text = "Limpiar...";
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(49, 13);
            this.label1.TabIndex = 479;
            this.label1.Text = "TallaMX:\r\n";
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(3, 36);
            this.label3.Name = "label3";
            this.label3.Size = new Size(55, 13);
            this.label3.TabIndex = 478;
            this.label3.Text = "TallaUSA:";
            // txtTallaMX
            this.txtTallaMX.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtTallaMX.Location = new Point(73, 11);
            this.txtTallaMX.Name = "txtTallaMX";
            this.txtTallaMX.Size = new Size(238, 23);
            this.txtTallaMX.TabIndex = 476;
            this.txtTallaMX.TextChanged += new EventHandler(this.Listar);
            // txtTallaUSA
            this.txtTallaUSA.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtTallaUSA.Location = new Point(73, 35);
            this.txtTallaUSA.Name = "txtTallaUSA";
            this.txtTallaUSA.Size = new Size(238, 23);
            this.txtTallaUSA.TabIndex = 477;
            this.txtTallaUSA.TextChanged += new EventHandler(this.Listar);
            // gbCatalogo
            this.gbCatalogo.Controls.Add(this.label1);
            this.gbCatalogo.Controls.Add(this.label3);
            this.gbCatalogo.Controls.Add(this.txtTallaMX);
            this.gbCatalogo.Controls.Add(this.txtTallaUSA);
            this.gbCatalogo.Location = new Point(298, 12);
            this.gbCatalogo.Name = "gbCatalogo";
            this.gbCatalogo.Size = new Size(326, 61);
            this.gbCatalogo.TabIndex = 480;
            this.gbCatalogo.TabStop = false;
            // groupBox1
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtCodPer);
            this.groupBox1.Controls.Add(this.txtQr);
            this.groupBox1.Location = new Point(298, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(331, 64);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new Point(3, 10);
            this.label5.Name = "label5";
            this.label5.Size = new Size(76, 26);
            this.label5.TabIndex = 479;
            this.label5.Text = "Codigo \r\nPersonalizado:\r\n";
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new Point(5, 41);
            this.label6.Name = "label6";
            this.label6.Size = new Size(62, 13);
            this.label6.TabIndex = 478;
            this.label6.Text = "Código QR:";
            // txtCodPer
            this.txtCodPer.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtCodPer.Location = new Point(82, 11);
            this.txtCodPer.Name = "txtCodPer";
            this.txtCodPer.Size = new Size(238, 23);
            this.txtCodPer.TabIndex = 0;
            this.txtCodPer.TextChanged += new EventHandler(this.Listar);
            // txtQr
            this.txtQr.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtQr.Location = new Point(82, 35);
            this.txtQr.Name = "txtQr";
            this.txtQr.Size = new Size(238, 23);
            this.txtQr.TabIndex = 1;
            this.txtQr.KeyDown += new KeyEventHandler(this.txtQr_KeyDown);
            // lblProductosListados
            this.lblProductosListados.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblProductosListados.AutoSize = true;
            this.lblProductosListados.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblProductosListados.Location = new Point(195, 366);
            this.lblProductosListados.Name = "lblProductosListados";
            this.lblProductosListados.Size = new Size(19, 20);
            this.lblProductosListados.TabIndex = 678;
            this.lblProductosListados.Text = "0";
            // label11
            this.label11.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label11.Location = new Point(13, 366);
            this.label11.Name = "label11";
            this.label11.Size = new Size(163, 20);
            this.label11.TabIndex = 677;
            this.label11.Text = "Productos Listados";
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new Point(770, 58);
            this.label7.Name = "label7";
            this.label7.Size = new Size(55, 13);
            this.label7.TabIndex = 680;
            this.label7.Text = "Exportar...";
            // btnExportExcel
            this.btnExportExcel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnExportExcel.BackgroundImage = Hydra.Properties.Resources.export_excel1;
            this.btnExportExcel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnExportExcel.Location = new Point(771, 12);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new Size(47, 47);
            this.btnExportExcel.TabIndex = 681;
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new EventHandler(this.btnExportExcel_Click);
            // btnLimpiar
            this.btnLimpiar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnLimpiar.Image = Hydra.Properties.Resources.draw_eraser;
            this.btnLimpiar.Location = new Point(717, 11);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new Size(48, 46);
            this.btnLimpiar.TabIndex = 3;
            this.btnLimpiar.UseVisualStyleBackColor = true;
            this.btnLimpiar.Click += new EventHandler(this.btnLimpiar_Click);
            // button1
            this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button1.Image = Hydra.Properties.Resources.refresh3;
            this.button1.Location = new Point(650, 12);
            this.button1.Name = "button1";
            this.button1.Size = new Size(48, 46);
            this.button1.TabIndex = 3;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.Listar);
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new Point(650, 61);
            this.label8.Name = "label8";
            this.label8.Size = new Size(59, 13);
            this.label8.TabIndex = 475;
            this.label8.Text = "Actualizar..";
            // listar_productos
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(844, 412);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblProductosListados);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbCatalogo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1b);
            this.Controls.Add(this.label1a);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dgvProductos);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnLimpiar);
            this.Controls.Add(this.txtMarca);
            this.Controls.Add(this.txtNombre);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(410, 450);
            this.Name = "listar_productos";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Búsqueda de Productos";
            this.Load += new EventHandler(this.listar_productos_Load);
            ((ISupportInitialize)this.dgvProductos).EndInit();
            this.gbCatalogo.ResumeLayout(false);
            this.gbCatalogo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
