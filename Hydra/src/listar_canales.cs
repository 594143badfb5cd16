/*
 * Shows the licence's sales channels in a read-only grid, in one of two modes fixed at
 * construction. In list mode a toolbar button opens crear_canal and reloads the grid when that
 * dialog returns OK. In pick mode a double-click on a data row stores that row's channel name in
 * NombreCanal, sets DialogResult to OK and closes, so a caller should read NombreCanal only after
 * an OK result. ListarCanales rebuilds the whole grid each time it runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Sales channels of the licence. With editar it is the channel list (new channels are added
    /// with crear_canal); otherwise a double-click picks NombreCanal and closes with OK.
    /// </summary>
    public class listar_canales : Form
    {
        public string NombreCanal { get; set; }

        /// <summary>
        /// Set once in the constructor; it chooses the toolbar content and whether a double-click
        /// picks a channel.
        /// </summary>
        private bool editar;
        private DataGridView dgvCanales = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };

        public listar_canales(bool editar)
        {
            this.editar = editar;
            Text = editar ? "Listar canales" : "Seleccionar canal";
            Width = 600;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel barra = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            if (editar)
            {
                Button btnNuevo = new Button { Text = "Nuevo canal", AutoSize = true };
                btnNuevo.Click += (s, e) => { if (new crear_canal().ShowDialog() == DialogResult.OK) ListarCanales(); };
                barra.Controls.Add(btnNuevo);
            }
            else barra.Controls.Add(new Label { Text = "Doble click sobre un canal para elegirlo.", AutoSize = true });
            dgvCanales.CellDoubleClick += dgvCanales_CellDoubleClick;
            // The Fill grid is added before the top bar so that the bar takes its strip first and
            // the grid fills only the space left.
            Controls.Add(dgvCanales);
            Controls.Add(barra);
            ListarCanales();
        }

        private void ListarCanales()
        {
            // The fetched table is copied into a new three-column table, so the grid shows only
            // name, supervisor and branch count under these headings, and each call replaces the
            // DataSource.
            DataTable dt = Canales.Obtener();
            DataTable vista = new DataTable();
            vista.Columns.Add("Canal");
            vista.Columns.Add("Supervisor");
            vista.Columns.Add("Sucursales", typeof(int));
            foreach (DataRow r in dt.Rows) vista.Rows.Add(r["Nombre"], r["NombreUsuarioSuperior"], r["NumeroSucursales"]);
            dgvCanales.DataSource = vista;
        }

        private void dgvCanales_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // In list mode double-clicks do nothing, and a header double-click (RowIndex -1) is
            // ignored.
            if (editar || e.RowIndex < 0) return;
            // Reads the "Canal" column of the display table built in ListarCanales, which holds
            // the source row's Nombre.
            NombreCanal = dgvCanales.Rows[e.RowIndex].Cells["Canal"].Value.ToString();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
