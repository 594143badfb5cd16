/*
 * Read-only window listing the products of one budget. The constructor fetches them through
 * Presupuestos.ObtenerProductosPresupuestos and copies each row into the grid, formatting price
 * and amount as money strings. Every added row triggers dgProductos_RowsAdded, which recounts the
 * grid to show the number of rows and the summed quantities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class detalle_presupuesto : Form
    {
        System.Data.DataTable Productos;

        public DataGridView dgProductos;
        public Label lblModelos;
        public Label lblMostrados;
        public Label label6;
        public Label label1;
        private DataGridViewCheckBoxColumn check;
        private DataGridViewTextBoxColumn QR;
        private DataGridViewTextBoxColumn Código;
        private DataGridViewTextBoxColumn MARCA;
        private DataGridViewTextBoxColumn Producto;
        private DataGridViewTextBoxColumn Descripción;
        private DataGridViewTextBoxColumn Cantidad;
        private DataGridViewTextBoxColumn PrecioUnitario;
        private DataGridViewTextBoxColumn Importe;
        private DataGridViewTextBoxColumn fill;
        private IContainer components = null;

        public detalle_presupuesto(int IdPresupuesto = -1)
        {
            Productos = Presupuestos.ObtenerProductosPresupuestos(IdPresupuesto);

            InitializeComponent();

            // Must follow InitializeComponent, which sets this header to "Marca"; the API's
            // classification name replaces it.
            MARCA.HeaderText = HAgente.ClasificacionProductos;

            foreach (System.Data.DataRow R in Productos.Rows)
            {
                // Values are positional: the leading false fills the hidden check column, and the
                // trailing fill column is left empty.
                dgProductos.Rows.Add(
                    false,
                    R["QR"],
                    R["CodPersonalizado"],
                    R["MarcaNombre"],
                    R["Nombre"],
                    R["Descripcion"],
                    R["CantidadProducto"] + "",
                    R["PrecioUnitario"].ToString().MoneyStringFormat(),
                    R["ImporteProducto"].ToString().MoneyStringFormat()
                    );
            }
            
        }

        /// <summary>
        /// Recomputes from the whole grid on every add, so after rows with quantities 2 and 3 it
        /// shows 2 rows and 5 units. The row count goes to lblMostrados, placed beside "Total de
        /// Modelos", and the sum goes to lblModelos, beside "Total de Articulos".
        /// </summary>
        private void dgProductos_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            var Suma = 0;
            lblMostrados.Text = dgProductos.Rows.Count.ToString();
            // Quantities were added as strings and are parsed back here; a null cell counts as 0.
            foreach (DataGridViewRow Row in dgProductos.Rows) Suma += Convert.ToInt32(Row.Cells["Cantidad"].Value);
            lblModelos.Text = Suma.ToString();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(detalle_presupuesto));
            this.dgProductos = new DataGridView();
            this.check = new DataGridViewCheckBoxColumn();
            this.QR = new DataGridViewTextBoxColumn();
            this.Código = new DataGridViewTextBoxColumn();
            this.MARCA = new DataGridViewTextBoxColumn();
            this.Producto = new DataGridViewTextBoxColumn();
            this.Descripción = new DataGridViewTextBoxColumn();
            this.Cantidad = new DataGridViewTextBoxColumn();
            this.PrecioUnitario = new DataGridViewTextBoxColumn();
            this.Importe = new DataGridViewTextBoxColumn();
            this.fill = new DataGridViewTextBoxColumn();
            this.lblModelos = new Label();
            this.lblMostrados = new Label();
            this.label6 = new Label();
            this.label1 = new Label();
            ((ISupportInitialize)(this.dgProductos)).BeginInit();
            this.SuspendLayout();
            // 
            // dgProductos
            // 
            this.dgProductos.AllowUserToAddRows = false;
            this.dgProductos.AllowUserToResizeRows = false;
            this.dgProductos.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgProductos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgProductos.Columns.AddRange(new DataGridViewColumn[] {
            this.check,
            this.QR,
            this.Código,
            this.MARCA,
            this.Producto,
            this.Descripción,
            this.Cantidad,
            this.PrecioUnitario,
            this.Importe,
            this.fill});
            this.dgProductos.Location = new Point(16, 15);
            this.dgProductos.Margin = new Padding(4);
            this.dgProductos.Name = "dgProductos";
            this.dgProductos.RowHeadersVisible = false;
            this.dgProductos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgProductos.Size = new Size(1115, 438);
            this.dgProductos.TabIndex = 0;
            this.dgProductos.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgProductos_RowsAdded);
            // 
            // check
            // 
            this.check.HeaderText = " ";
            this.check.Name = "check";
            this.check.Resizable = DataGridViewTriState.True;
            this.check.SortMode = DataGridViewColumnSortMode.Automatic;
            this.check.Visible = false;
            this.check.Width = 35;
            // 
            // QR
            // 
            this.QR.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.QR.HeaderText = "QR";
            this.QR.Name = "QR";
            this.QR.ReadOnly = true;
            this.QR.Width = 54;
            // 
            // Código
            // 
            this.Código.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.Código.HeaderText = "Código";
            this.Código.Name = "Código";
            this.Código.ReadOnly = true;
            this.Código.Width = 77;
            // 
            // MARCA
            // 
            this.MARCA.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.MARCA.HeaderText = "Marca";
            this.MARCA.Name = "MARCA";
            this.MARCA.ReadOnly = true;
            this.MARCA.Width = 72;
            // 
            // Producto
            // 
            this.Producto.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.Producto.HeaderText = "Producto";
            this.Producto.Name = "Producto";
            this.Producto.ReadOnly = true;
            this.Producto.Width = 90;
            // 
            // Descripción
            // 
            this.Descripción.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.Descripción.HeaderText = "Descripción";
            this.Descripción.Name = "Descripción";
            this.Descripción.ReadOnly = true;
            this.Descripción.Width = 107;
            // 
            // Cantidad
            // 
            this.Cantidad.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.Cantidad.HeaderText = "Cantidad";
            this.Cantidad.Name = "Cantidad";
            this.Cantidad.ReadOnly = true;
            this.Cantidad.Width = 89;
            // 
            // PrecioUnitario
            // 
            this.PrecioUnitario.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.PrecioUnitario.HeaderText = "Precio Unitario";
            this.PrecioUnitario.Name = "PrecioUnitario";
            this.PrecioUnitario.ReadOnly = true;
            this.PrecioUnitario.Width = 115;
            // 
            // Importe
            // 
            this.Importe.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.Importe.HeaderText = "Importe";
            this.Importe.Name = "Importe";
            this.Importe.ReadOnly = true;
            this.Importe.Width = 80;
            // 
            // fill
            // 
            this.fill.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.fill.HeaderText = " ";
            this.fill.Name = "fill";
            // 
            // lblModelos
            // 
            this.lblModelos.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.lblModelos.AutoSize = true;
            this.lblModelos.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblModelos.Location = new Point(1100, 498);
            this.lblModelos.Margin = new Padding(4, 0, 4, 0);
            this.lblModelos.Name = "lblModelos";
            this.lblModelos.Size = new Size(19, 20);
            this.lblModelos.TabIndex = 676;
            this.lblModelos.Text = "0";
            // 
            // lblMostrados
            // 
            this.lblMostrados.AllowDrop = true;
            this.lblMostrados.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.lblMostrados.AutoSize = true;
            this.lblMostrados.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMostrados.Location = new Point(1100, 473);
            this.lblMostrados.Margin = new Padding(4, 0, 4, 0);
            this.lblMostrados.Name = "lblMostrados";
            this.lblMostrados.Size = new Size(19, 20);
            this.lblMostrados.TabIndex = 675;
            this.lblMostrados.Text = "0";
            // 
            // label6
            // 
            this.label6.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(936, 498);
            this.label6.Margin = new Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(145, 20);
            this.label6.TabIndex = 674;
            this.label6.Text = "Total de Articulos:";
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(936, 473);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(147, 20);
            this.label1.TabIndex = 673;
            this.label1.Text = "Total  de Modelos:";
            // 
            // detalle_presupuesto
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1147, 539);
            this.Controls.Add(this.lblModelos);
            this.Controls.Add(this.lblMostrados);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgProductos);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.Name = "detalle_presupuesto";
            this.Text = "Productos del Presupuesto";
            ((ISupportInitialize)(this.dgProductos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
