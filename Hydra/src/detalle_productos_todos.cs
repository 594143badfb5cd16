/*
 * Maximized grid of every product detail row matching a DataTable.Select filter, for copying into
 * a spreadsheet. Refrescar reloads the data from Productos.ObtenerADetalle, applies the filter,
 * removes the columns that should not show and binds the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Hydra_API;
using PDFManager;

namespace Hydra
{
    public class detalle_productos_todos : Form
    {
        DataTable D;
        string Filtro;

        private DataGridView dgvProductos;
        private ToolTip ttBotones;
        private Label lblProductosListados;
        private Label label11;
        private Label label4;
        private IContainer components = null;

        public detalle_productos_todos(string Filtro)
        {
            InitializeComponent();

            this.Filtro = Filtro.Replace("QR1", "QR");//El Agregar producto manda un Linea%5 (QR1)

            WindowState = FormWindowState.Maximized;

            Refrescar();
        }
        private void Refrescar()
        {
            Cursor.Current = Cursors.WaitCursor;

            D = Productos.ObtenerADetalle();
            // CopyToDataTable throws when the filter matches no rows, so an empty copy of the
            // table stands in then.
            var R = D.Select(Filtro);
            var T = R.Length > 0 ? R.CopyToDataTable() : D.Clone();
            // Clone keeps the schema, so this and the cost-column removals also work when no row
            // matched.
            T.Columns.Remove("CodPersonalizado1");

            // Only license and superior admins keep the cost columns here, a narrower rule than
            // the one in detalle_productos.
            if (!HAgente.UsuarioTipoId.IsAnyOf(HAgente.TU_ADMIN_LICENCIAS, HAgente.TU_ADMIN_SUPERIOR))
            {
                T.Columns.Remove("CostoMX");
                T.Columns.Remove("CostoUSD");
            }

            dgvProductos.DataSource = T;
            // Read after binding, so it equals the number of filtered rows.
            lblProductosListados.Text = dgvProductos.Rows.Count.ToString();

            Cursor.Current = Cursors.Default;

        }

        #region Eventos
        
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
            this.dgvProductos = new DataGridView();
            this.ttBotones = new ToolTip(this.components);
            this.lblProductosListados = new Label();
            this.label11 = new Label();
            this.label4 = new Label();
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
            this.dgvProductos.Location = new Point(12, 12);
            this.dgvProductos.Name = "dgvProductos";
            this.dgvProductos.ReadOnly = true;
            this.dgvProductos.RowHeadersVisible = false;
            this.dgvProductos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvProductos.Size = new Size(795, 347);
            this.dgvProductos.TabIndex = 4;
            // 
            // lblProductosListados
            // 
            this.lblProductosListados.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblProductosListados.AutoSize = true;
            this.lblProductosListados.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblProductosListados.Location = new Point(180, 366);
            this.lblProductosListados.Name = "lblProductosListados";
            this.lblProductosListados.Size = new Size(19, 20);
            this.lblProductosListados.TabIndex = 678;
            this.lblProductosListados.Text = "0";
            // 
            // label11
            // 
            this.label11.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new Point(11, 366);
            this.label11.Name = "label11";
            this.label11.Size = new Size(163, 20);
            this.label11.TabIndex = 677;
            this.label11.Text = "Productos Listados";
            // 
            // label4
            // 
            this.label4.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 390);
            this.label4.Name = "label4";
            this.label4.Size = new Size(587, 13);
            this.label4.TabIndex = 679;
            this.label4.Text = "Presione CTRL + A para seleccionar todo y CTRL + C para copiarlo al portapapeles y poder pegarlo en el Excel que desee.";
            // 
            // detalle_productos_todos
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(825, 412);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblProductosListados);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.dgvProductos);
            this.MinimumSize = new Size(410, 450);
            this.Name = "detalle_productos_todos";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Búsqueda de Productos a Detalle";
            ((ISupportInitialize)(this.dgvProductos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
