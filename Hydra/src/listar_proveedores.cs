/*
 * Shows a filterable grid of suppliers and, on double-click, either opens the supplier for editing
 * or returns its Id and name to the caller. ListarProveedores loads and binds the table, then
 * Filtrar narrows that table's DefaultView by the typed name, so the filter is reapplied after
 * each reload. The editar flag also decides whether inactive suppliers are loaded, and it is
 * checked before seleccionar on double-click.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Suppliers of the licence. With editar a double-click opens the supplier in
    /// crear_proveedores; with seleccionar it fills IdProveedor and NombreProveedor and closes
    /// with OK.
    /// </summary>
    public class listar_proveedores : Form
    {
        public int IdProveedor { get; set; }
        public string NombreProveedor { get; set; }

        private bool editar, seleccionar;
        private DataTable dtProveedores;
        private TextBox txtNombre = new TextBox { Width = 250 };
        private DataGridView dgvProveedores = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };

        public listar_proveedores(bool editar, bool seleccionar)
        {
            this.editar = editar;
            this.seleccionar = seleccionar;
            Text = "Listar proveedores";
            Width = 800;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel filtros = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            filtros.Controls.AddRange(new Control[] { new Label { Text = "Nombre:", AutoSize = true }, txtNombre });
            txtNombre.TextChanged += (s, e) => Filtrar();
            // The Id column is hidden after every binding but is still read from the bound row on
            // double-click, so the query must keep returning it.
            dgvProveedores.DataBindingComplete += (s, e) => dgvProveedores.Columns["Id"].Visible = false;
            dgvProveedores.CellDoubleClick += dgvProveedores_CellDoubleClick;
            Controls.Add(dgvProveedores);
            Controls.Add(filtros);
            ListarProveedores();
        }

        private void ListarProveedores()
        {
            // The second argument is a quoted, comma-separated list of status values: only ACTIVO
            // when browsing, and ACTIVO plus INACTIVO when editing so inactive suppliers can be
            // reopened.
            dtProveedores = HAgente.BuscarProveedores(new[] { "Nombre", "RazonSocial", "RFC", "TelefonoLocal1", "CelularGerente", "EmailGerente", "Status" },
                "'" + HAgente.ACTIVO + "'" + (editar ? ",'" + HAgente.INACTIVO + "'" : ""));
            dgvProveedores.DataSource = dtProveedores;
            Filtrar();
        }

        private void Filtrar()
        {
            // Single quotes become spaces before escaping so the typed text cannot end the quoted
            // literal in the RowFilter expression; for example O'Neil is matched as O Neil.
            dtProveedores.DefaultView.RowFilter = "Nombre LIKE '%" + FiltroLike.Escapar(txtNombre.Text.Replace("'", " ")) + "%'";
        }

        private void dgvProveedores_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header row arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0) return;
            DataRowView fila = (DataRowView)dgvProveedores.Rows[e.RowIndex].DataBoundItem;
            if (editar)
            {
                // Only an OK from the edit form reloads the list, and the reload reruns the
                // current filter.
                if (new crear_proveedores(Convert.ToInt32(fila["Id"])).ShowDialog() == DialogResult.OK) ListarProveedores();
            }
            else if (seleccionar)
            {
                IdProveedor = Convert.ToInt32(fila["Id"]);
                NombreProveedor = fila["Nombre"].ToString();
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
