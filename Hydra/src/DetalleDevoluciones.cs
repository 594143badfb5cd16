/*
 * Shows one return's products in a grid: the constructor builds the controls, then fetches the
 * rows and copies four values of each into it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra
{
    public class DetalleDevoluciones : Form
    {
        private DataTable dtProductos;
        public DataGridView dgvProductos;
        private DataGridViewTextBoxColumn dgvcIdproducto;
        private DataGridViewTextBoxColumn dgvcCodigo;
        private DataGridViewTextBoxColumn dgvcCantidad;
        private DataGridViewTextBoxColumn dgvcImporte;
        /// <summary>
        /// Takes the leftover width so the data columns keep their fitted size.
        /// </summary>
        private DataGridViewTextBoxColumn fill;
        private IContainer components = null;

        public DetalleDevoluciones(int IdDevolucion = -1)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the grid this fills.
            listarProductos(IdDevolucion);
        }

        private void listarProductos(int IdDevolucion = -1)
        {
            dtProductos = Hydra_API.Devoluciones.ObtenerProductosDevolucion(IdDevolucion);
            foreach(DataRow item in dtProductos.Rows)
            {
                // Cells are filled by position, so this order must match the column order added in
                // InitializeComponent; the trailing fill column stays blank.
                dgvProductos.Rows.Add(new object[] { 
                    item["IdProducto"],
                    item["CodPersonalizado"],
                    item["Cantidad"],
                    item["Importe"]
                });
            }
        }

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
            this.dgvProductos = new DataGridView();
            this.dgvcIdproducto = new DataGridViewTextBoxColumn();
            this.dgvcCodigo = new DataGridViewTextBoxColumn();
            this.dgvcCantidad = new DataGridViewTextBoxColumn();
            this.dgvcImporte = new DataGridViewTextBoxColumn();
            this.fill = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductos)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvProductos
            // 
            this.dgvProductos.AllowUserToAddRows = false;
            this.dgvProductos.AllowUserToResizeRows = false;
            this.dgvProductos.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.dgvProductos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProductos.Columns.AddRange(new DataGridViewColumn[] {
            this.dgvcIdproducto,
            this.dgvcCodigo,
            this.dgvcCantidad,
            this.dgvcImporte,
            this.fill});
            this.dgvProductos.Location = new Point(12, 13);
            this.dgvProductos.Name = "dgvProductos";
            this.dgvProductos.RowHeadersVisible = false;
            this.dgvProductos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvProductos.Size = new Size(715, 429);
            this.dgvProductos.TabIndex = 1;
            // 
            // dgvcIdproducto
            // 
            this.dgvcIdproducto.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvcIdproducto.HeaderText = "IdProducto";
            this.dgvcIdproducto.Name = "dgvcIdproducto";
            this.dgvcIdproducto.ReadOnly = true;
            this.dgvcIdproducto.Visible = false;
            this.dgvcIdproducto.Width = 65;
            // 
            // dgvcCodigo
            // 
            this.dgvcCodigo.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvcCodigo.HeaderText = "Código";
            this.dgvcCodigo.Name = "dgvcCodigo";
            this.dgvcCodigo.ReadOnly = true;
            this.dgvcCodigo.Width = 65;
            // 
            // dgvcCantidad
            // 
            this.dgvcCantidad.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvcCantidad.HeaderText = "Cantidad";
            this.dgvcCantidad.Name = "dgvcCantidad";
            this.dgvcCantidad.ReadOnly = true;
            this.dgvcCantidad.Width = 74;
            // 
            // dgvcImporte
            // 
            this.dgvcImporte.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvcImporte.HeaderText = "Importe";
            this.dgvcImporte.Name = "dgvcImporte";
            this.dgvcImporte.ReadOnly = true;
            this.dgvcImporte.Width = 67;
            // 
            // fill
            // 
            this.fill.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.fill.HeaderText = " ";
            this.fill.Name = "fill";
            // 
            // DetalleDevoluciones
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(739, 454);
            this.Controls.Add(this.dgvProductos);
            this.Name = "DetalleDevoluciones";
            this.Text = "DetalleDevoluciones";
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductos)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
