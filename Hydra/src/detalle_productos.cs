/*
 * Editor for a product's detail fields, shown as key/value rows. The constructor loads the detail
 * Hashtable from HAgente.ObtenerProductoDetalleById and drops the cost fields for users who may
 * not see them. It then fills the grid through LlenarTabla and decides whether values can be
 * edited. Saving rebuilds a Hashtable from the grid, adds the license and product ids and sends it
 * to HAgente.EditarProductoDetalle. A success closes the form with DialogResult.OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra
{
    public class detalle_productos : Form
    {
        int ProductoId, DetalleId;
        string CodPersonalizado;
        System.Collections.Hashtable DetalleProducto;

        private DataGridView dgvProductos;
        private Button btnLimpiar;
        private ToolTip ttBotones;
        private Label label2;
        private DataGridViewTextBoxColumn NombreDeColumna;
        private DataGridViewTextBoxColumn Detalle;
        private DataGridViewTextBoxColumn Valor;
        private Button btnGuardar;
        private IContainer components = null;

        public detalle_productos(int ProductoId, string CodPersonalizado)
        {
            this.ProductoId = ProductoId;
            this.CodPersonalizado = CodPersonalizado;

            InitializeComponent();

            DetalleProducto = Hydra_API.HAgente.ObtenerProductoDetalleById(ProductoId);
            DetalleId = Convert.ToInt32(DetalleProducto["Id"]);

            // Costs stay only when the user is a license admin, superior admin or owner and the
            // supply type is exactly "Surtidora". Failing either test removes both keys, so they
            // are neither shown nor sent on save.
            if (!(Hydra_API.HAgente.UsuarioTipoId == Hydra_API.HAgente.TU_ADMIN_LICENCIAS ||
                Hydra_API.HAgente.UsuarioTipoId == Hydra_API.HAgente.TU_ADMIN_SUPERIOR ||
                Hydra_API.HAgente.UsuarioTipoId == Hydra_API.HAgente.TU_DUENO) ||
                Hydra_API.HAgente.TipoAbastecimiento != "Surtidora")
            {
                DetalleProducto.Remove("CostoMX");
                DetalleProducto.Remove("CostoUSD");
            }

            LlenarTabla();

            // The assignment sets Valor.ReadOnly and the button takes its opposite, so a
            // child-license user other than the superior admin gets a read-only grid and a
            // disabled save.
            btnGuardar.Enabled = !(Valor.ReadOnly = Hydra_API.HAgente.LicenciaHija && Hydra_API.HAgente.UsuarioTipoId != Hydra_API.HAgente.TU_ADMIN_SUPERIOR);
            
        }

        /// <summary>
        /// Clears first so it can be called again, and skips keys that hold ids. Each key fills
        /// both the hidden and the visible column. Rows follow the Hashtable's enumeration order,
        /// which is not sorted.
        /// </summary>
        public void LlenarTabla() 
        {
            dgvProductos.Rows.Clear();

            foreach (string Key in DetalleProducto.Keys) 
            {
                if(Key != "Id" && Key != "LicenciaId" && Key != "IdProducto" && Key != "CodPersonalizado" && Key!="IdUsuarioSuperior")
                    dgvProductos.Rows.Add(Key, Key, DetalleProducto[Key]);
            }
        }
        #region Eventos
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Hashtable NewDetalle = new Hashtable();

            foreach (DataGridViewRow Row in dgvProductos.Rows)
            {
                // Keys come from the Detalle column, and every value is sent as a string.
                NewDetalle.Add(Row.Cells["Detalle"].Value.ToString(), Row.Cells["Valor"].Value.ToString());
            }

            // LlenarTabla left these keys out of the grid, so Add does not hit a duplicate key;
            // Id, CodPersonalizado and IdUsuarioSuperior are not sent.
            NewDetalle.Add("LicenciaId", Hydra_API.HAgente.LicenciaId);
            NewDetalle.Add("IdProducto", ProductoId);
            Boolean Resultado = false;

            Resultado = Hydra_API.HAgente.EditarProductoDetalle(ProductoId, NewDetalle);
            
            if (Resultado == true)
            {
                // Set before closing so a caller that opened this as a dialog sees OK only after a
                // successful update.
                this.DialogResult = DialogResult.OK;
                MessageBox.Show("Datos actualizados correctamente");
                this.Close();
            }
            else
            {
                MessageBox.Show("Hubo un error al actualizar la base de datos, intente de nuevo mas tarde.");
            }
        }

        
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(detalle_productos));
            this.dgvProductos = new DataGridView();
            this.NombreDeColumna = new DataGridViewTextBoxColumn();
            this.Detalle = new DataGridViewTextBoxColumn();
            this.Valor = new DataGridViewTextBoxColumn();
            this.ttBotones = new ToolTip(this.components);
            this.label2 = new Label();
            this.btnLimpiar = new Button();
            this.btnGuardar = new Button();
            ((ISupportInitialize)(this.dgvProductos)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvProductos
            // 
            this.dgvProductos.AllowUserToAddRows = false;
            this.dgvProductos.AllowUserToDeleteRows = false;
            this.dgvProductos.AllowUserToResizeRows = false;
            this.dgvProductos.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvProductos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProductos.Columns.AddRange(new DataGridViewColumn[] {
            this.NombreDeColumna,
            this.Detalle,
            this.Valor});
            this.dgvProductos.Location = new Point(15, 12);
            this.dgvProductos.Name = "dgvProductos";
            this.dgvProductos.RowHeadersVisible = false;
            this.dgvProductos.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvProductos.Size = new Size(607, 327);
            this.dgvProductos.TabIndex = 4;
            // 
            // NombreDeColumna
            // 
            this.NombreDeColumna.HeaderText = "NombreDeColumna";
            this.NombreDeColumna.Name = "NombreDeColumna";
            this.NombreDeColumna.Visible = false;
            // 
            // Detalle
            // 
            this.Detalle.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.Detalle.HeaderText = "Detalle";
            this.Detalle.Name = "Detalle";
            this.Detalle.ReadOnly = true;
            this.Detalle.Width = 65;
            // 
            // Valor
            // 
            this.Valor.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Valor.HeaderText = "Valor";
            this.Valor.Name = "Valor";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(11, 394);
            this.label2.Name = "label2";
            this.label2.Size = new Size(49, 13);
            this.label2.TabIndex = 475;
            this.label2.Text = "Limpiar...";
            this.label2.Visible = false;
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.Image = Properties.Resources.draw_eraser;
            this.btnLimpiar.Location = new Point(12, 351);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new Size(48, 43);
            this.btnLimpiar.TabIndex = 3;
            this.btnLimpiar.UseVisualStyleBackColor = true;
            this.btnLimpiar.Visible = false;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnGuardar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.Image = Properties.Resources.accept;
            this.btnGuardar.Location = new Point(492, 345);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new Size(130, 55);
            this.btnGuardar.TabIndex = 476;
            this.btnGuardar.Text = "GUARDAR CAMBIOS";
            this.btnGuardar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
            // 
            // detalle_productos
            // 
            this.AcceptButton = this.btnGuardar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(634, 412);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvProductos);
            this.Controls.Add(this.btnLimpiar);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new Size(730, 450);
            this.MinimumSize = new Size(410, 450);
            this.Name = "detalle_productos";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Detalle del Producto";
            ((ISupportInitialize)(this.dgvProductos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
