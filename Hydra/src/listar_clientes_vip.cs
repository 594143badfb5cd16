/*
 * Fetches clients along with their membership columns and shows only those with a RangoMembresia
 * above zero or a positive Saldo, ordered from highest Saldo to lowest. Filter and sort are held
 * in a DataView over the fetched table, and the grid binds to that view.
 */
using Hydra_API;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Clientes VIP: los que tienen membresía (rango o saldo), del mayor saldo al menor
    /// </summary>
    public class listar_clientes_vip : Form {
        private DataGridView dgvClientes;

        public listar_clientes_vip() {
            Text = "Clientes VIP";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 450);
            DataTable dt = HAgente.BuscarClientes(new[] { "Nombre", "ApellidoPaterno", "ApellidoMaterno", "Celular", "Email", "RangoMembresia", "Saldo" });
            DataView vip = new DataView(dt, "RangoMembresia > 0 OR Saldo > 0", "Saldo DESC", DataViewRowState.CurrentRows);
            dgvClientes = new DataGridView {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            // Columns exist only after the grid generates them from the view, so Id is hidden once
            // each binding completes.
            dgvClientes.DataBindingComplete += (s, e) => dgvClientes.Columns["Id"].Visible = false;
            Controls.Add(dgvClientes);
            dgvClientes.DataSource = vip;
        }
    }
}
