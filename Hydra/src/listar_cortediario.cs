/*
 * Lists daily closings between two dates for the chosen status, and cancels the selected one. Any
 * change to either date or to the status combo reruns Listar, which queries Cortes.ListasCortes
 * again and rebinds the grid. Cancelling needs a selected row while the status filter shows
 * HAgente.ACTIVO, and asks for confirmation. The list is reloaded afterwards whatever the outcome.
 */
using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Cortes hechos en un rango de fechas, por status; cancela el corte elegido
    /// </summary>
    public class listar_cortediario : Form {
        private DateTimePicker dtpDesde, dtpHasta;
        private ComboBox cbStatus;
        private DataGridView dgvCortes;

        public listar_cortediario() {
            Text = "Cortes diarios";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 450);
            // The range starts seven days before today; dtpHasta keeps the picker's default value
            // of the current date.
            dtpDesde = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(60, 12), Size = new Size(110, 20), Value = DateTime.Today.AddDays(-7) };
            dtpHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(210, 12), Size = new Size(110, 20) };
            cbStatus = Captura.Lista(HAgente.ACTIVO, "Cancelado");
            cbStatus.Location = new Point(390, 12);
            Button btnCancelar = new Button { Text = "Cancelar corte", Location = new Point(680, 11), Size = new Size(108, 23) };
            dgvCortes = new DataGridView {
                Location = new Point(12, 45), Size = new Size(776, 393), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            dtpDesde.ValueChanged += (s, e) => Listar();
            dtpHasta.ValueChanged += (s, e) => Listar();
            cbStatus.SelectedIndexChanged += (s, e) => Listar();
            btnCancelar.Click += btnCancelar_Click;
            // The grid regenerates its columns on each binding, so IdSucursal is hidden again
            // every time.
            dgvCortes.DataBindingComplete += (s, e) => dgvCortes.Columns["IdSucursal"].Visible = false;
            Controls.AddRange(new Control[] {
                new Label { Text = "Desde:", Location = new Point(12, 15), AutoSize = true }, dtpDesde,
                new Label { Text = "hasta:", Location = new Point(175, 15), AutoSize = true }, dtpHasta,
                new Label { Text = "Status:", Location = new Point(340, 15), AutoSize = true }, cbStatus, btnCancelar, dgvCortes });
            Listar();
        }

        private void Listar() {
            // Both bounds are cut to midnight and the upper one is moved a day later, so a range
            // ending on day D passes the midnight that starts D+1, not the start of D.
            dgvCortes.DataSource = Cortes.ListasCortes(dtpDesde.Value.Date, dtpHasta.Value.Date.AddDays(1), cbStatus.Text);
        }

        private void btnCancelar_Click(object sender, EventArgs e) {
            // Only rows listed under the active status can be cancelled; in every other case the
            // click returns silently.
            if (dgvCortes.CurrentRow == null || cbStatus.Text != HAgente.ACTIVO)
                return;
            // The Id is taken as text, and that same string is shown in the prompt and passed to
            // CancelarCortes.
            string id = dgvCortes.CurrentRow.Cells["Id"].Value.ToString();
            if (MessageBox.Show("¿Cancelar el corte " + id + "?", "Cortes", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            if (!Cortes.CancelarCortes(id))
                MessageBox.Show("No se pudo cancelar el corte.");
            // Reloads even when cancelling fails, so the grid shows the current state.
            Listar();
        }
    }
}
