/*
 * Shows three grids: agents, clients without an agent, and the clients of the current agent.
 * Changing the agent selection refreshes the right grid. The arrow buttons send every selected
 * client row to HAgente.AsignarAgenteCliente for the current agent, then reload both client grids
 * from the data. Typing in the search box filters the middle grid by client name.
 */
using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Asigna clientes a un agente y se los quita; con idAgente -1 empieza por el primer agente
    /// </summary>
    public class asignacion_clientes : Form {
        private DataGridView dgvAgentes, dgvSinAsignar, dgvAsignados;
        private TextBox txtSinAsignar;

        public asignacion_clientes(int idAgente) {
            Text = "Asignar clientes a agentes";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(920, 490);
            // Rejilla adds each grid to Controls itself; the three x values place the grids left
            // to right.
            dgvAgentes = Rejilla(12);
            dgvSinAsignar = Rejilla(300);
            dgvAsignados = Rejilla(631);
            txtSinAsignar = new TextBox { Location = new Point(300, 40), Size = new Size(275, 20) };
            Button btnAsignar = new Button { Text = ">", Location = new Point(586, 200), Size = new Size(37, 72) };
            Button btnDesasignar = new Button { Text = "<", Location = new Point(586, 320), Size = new Size(37, 72) };
            Controls.AddRange(new Control[] {
                new Label { Text = "Agentes:", Location = new Point(12, 45), AutoSize = true },
                new Label { Text = "Clientes sin agente (buscar):", Location = new Point(300, 20), AutoSize = true },
                new Label { Text = "Clientes asignados:", Location = new Point(631, 45), AutoSize = true },
                txtSinAsignar, btnAsignar, btnDesasignar });

            dgvAgentes.DataSource = Agentes.ObtenerAgentesNombres();
            // The agent whose Id matches becomes the current row; when no row matches, the grid
            // keeps its default current row.
            foreach (DataGridViewRow r in dgvAgentes.Rows)
                if (Convert.ToInt32(r.Cells["Id"].Value) == idAgente)
                    dgvAgentes.CurrentCell = r.Cells["NomAgente"];
            // This is subscribed after the preselection, so that change fires nothing here; the
            // explicit LlenarAsignados call below fills the right grid the first time.
            dgvAgentes.SelectionChanged += (s, e) => LlenarAsignados();
            // Quotes become spaces and the text passes through FiltroLike.Escapar before it goes
            // into the LIKE filter; the cast relies on LlenarSinAsignar having bound a DataTable.
            txtSinAsignar.TextChanged += (s, e) => ((DataTable)dgvSinAsignar.DataSource).DefaultView.RowFilter = "NomCliente LIKE '%" + FiltroLike.Escapar(txtSinAsignar.Text.Replace("'", " ")) + "%'";
            btnAsignar.Click += btnAsignar_Click;
            btnDesasignar.Click += btnDesasignar_Click;
            LlenarSinAsignar();
            LlenarAsignados();
        }

        private DataGridView Rejilla(int x) {
            DataGridView dgv = new DataGridView {
                Location = new Point(x, 65), Size = new Size(275, 410), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left,
                ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, ColumnHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            // The Id column is hidden after every binding but stays in the cells, where
            // AgenteActual and Mover read it.
            dgv.DataBindingComplete += (s, e) => { if (dgv.Columns.Contains("Id")) dgv.Columns["Id"].Visible = false; };
            Controls.Add(dgv);
            return dgv;
        }

        /// <summary>
        /// -1 stands for no current agent row; LlenarAsignados and Mover then do nothing with the
        /// data.
        /// </summary>
        private int AgenteActual() {
            return dgvAgentes.CurrentRow == null ? -1 : Convert.ToInt32(dgvAgentes.CurrentRow.Cells["Id"].Value);
        }

        private void LlenarSinAsignar() {
            dgvSinAsignar.DataSource = Agentes.ObtenerClientesNombres(-1, false);
            // Clearing the box after the new table is bound fires the filter handler on that table
            // when the box had text, so the filter shown and the text agree.
            txtSinAsignar.Text = "";
        }

        private void LlenarAsignados() {
            int idAgente = AgenteActual();
            // With no current agent, the assigned grid is emptied rather than queried.
            dgvAsignados.DataSource = idAgente == -1 ? null : Agentes.ObtenerClientesNombres(idAgente, true);
        }

        /// <summary>
        /// asignar is true from the middle grid and false from the right one. Both grids are
        /// reloaded afterwards, so the previous row selection is lost.
        /// </summary>
        private void Mover(DataGridView origen, bool asignar) {
            int idAgente = AgenteActual();
            if (idAgente == -1)
                return;
            foreach (DataGridViewRow r in origen.SelectedRows)
                HAgente.AsignarAgenteCliente(idAgente, Convert.ToInt32(r.Cells["Id"].Value), asignar);
            LlenarSinAsignar();
            LlenarAsignados();
        }

        private void btnAsignar_Click(object sender, EventArgs e) {
            Mover(dgvSinAsignar, true);
        }

        private void btnDesasignar_Click(object sender, EventArgs e) {
            Mover(dgvAsignados, false);
        }
    }
}
