/*
 * Shows expenses from Gastos.ObtenerGastos with a filter by concept and a total, and deletes the
 * selected expense. Listar fetches into dtGastos and binds the grid to its DefaultView, so Filtrar
 * only changes that view's RowFilter and recomputes the total with the same expression. The
 * concept combo keeps its first entry ahead of the concept names. Deleting asks for confirmation
 * and then reloads.
 */
using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Gastos vigentes con su concepto; filtra por concepto y elimina el gasto elegido
    /// </summary>
    public class listar_gastos : Form {
        private ComboBox cbConcepto;
        private DataGridView dgvGastos;
        private Label lblTotal;
        private DataTable dtGastos;

        public listar_gastos() {
            Text = "Gastos";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 450);
            // Concept names are appended after this first entry. Filtrar treats index 0, or no
            // selection, as showing all rows.
            cbConcepto = Captura.Lista("Todos");
            cbConcepto.Location = new Point(80, 12);
            cbConcepto.Width = 250;
            foreach (DataRow r in Gastos.ObtenerConcepto().Rows)
                cbConcepto.Items.Add(r["Nombreconcepto"].ToString());
            Button btnEliminar = new Button { Text = "Eliminar gasto", Location = new Point(480, 11), Size = new Size(108, 23) };
            dgvGastos = new DataGridView {
                Location = new Point(12, 45), Size = new Size(576, 365), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            lblTotal = new Label { Location = new Point(12, 420), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            cbConcepto.SelectedIndexChanged += (s, e) => Filtrar();
            btnEliminar.Click += btnEliminar_Click;
            Controls.AddRange(new Control[] { new Label { Text = "Concepto:", Location = new Point(12, 15), AutoSize = true }, cbConcepto, btnEliminar, dgvGastos, lblTotal });
            Listar();
        }

        private void Listar() {
            dtGastos = Gastos.ObtenerGastos();
            dgvGastos.DataSource = dtGastos.DefaultView;
            Filtrar();
        }

        private void Filtrar() {
            // Single quotes are doubled so the filter expression stays valid; a concept typed as
            // Luz'gas becomes 'Luz''gas'.
            dtGastos.DefaultView.RowFilter = cbConcepto.SelectedIndex < 1 ? "" : "Nombreconcepto = '" + cbConcepto.Text.Replace("'", "''") + "'";
            // Summing under the same filter makes the total match the visible rows. When no rows
            // match, SUM yields DBNull, which is shown as zero.
            object total = dtGastos.Compute("SUM(Importe)", dtGastos.DefaultView.RowFilter);
            // The "C" format uses the current culture's currency symbol and decimals.
            lblTotal.Text = "Total: " + (total is DBNull ? 0 : Convert.ToDecimal(total)).ToString("C");
        }

        private void btnEliminar_Click(object sender, EventArgs e) {
            if (dgvGastos.CurrentRow == null)
                return;
            // The id is read before the prompt, from the row selected at the time of the click.
            int id = Convert.ToInt32(dgvGastos.CurrentRow.Cells["Id"].Value);
            if (MessageBox.Show("¿Eliminar el gasto seleccionado?", "Gastos", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            if (!Gastos.EliminarGasto(id))
                MessageBox.Show("No se pudo eliminar el gasto.");
            // After reloading, Listar calls Filtrar, which reads the combo again, so the chosen
            // concept filter stays in place.
            Listar();
        }
    }
}
