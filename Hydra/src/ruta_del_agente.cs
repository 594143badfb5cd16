/*
 * Shows one agent's order locations for a chosen day, sorted by time. The agent list is filled
 * once from the active agents' names. Buscar turns the selected name back into an Id, queries that
 * agent's order locations for the picked day, and binds the result through a view sorted by Fecha.
 */
using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Recorrido de un agente en un día: sus pedidos con la ubicación donde se levantaron, por hora
    /// </summary>
    public class ruta_del_agente : Form {
        private ComboBox cbAgente;
        private DateTimePicker dtpDia;
        private DataGridView dgvRuta;

        public ruta_del_agente() {
            Text = "Recorrido por agente";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(700, 450);
            cbAgente = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, 12), Size = new Size(250, 21) };
            // The items are plain names, so the search later resolves the agent from the displayed
            // text.
            cbAgente.Items.AddRange(HAgente.ObteneragentesNombresActivos().ToArray());
            dtpDia = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(380, 12), Size = new Size(110, 20) };
            Button btnBuscar = new Button { Text = "Buscar", Location = new Point(510, 11), Size = new Size(80, 23) };
            btnBuscar.Click += btnBuscar_Click;
            dgvRuta = new DataGridView {
                Location = new Point(12, 45), Size = new Size(676, 393), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            Controls.AddRange(new Control[] {
                new Label { Text = "Agente:", Location = new Point(12, 15), AutoSize = true }, cbAgente,
                new Label { Text = "Día:", Location = new Point(345, 15), AutoSize = true }, dtpDia, btnBuscar, dgvRuta });
        }

        private void btnBuscar_Click(object sender, EventArgs e) {
            // With the DropDownList style there is no valid text until an item is chosen, so a
            // search without a selection stops here with a message.
            if (cbAgente.SelectedIndex < 0) {
                MessageBox.Show("Seleccione un agente.");
                return;
            }
            DataTable dt = HAgente.ObtenerLocalizacionesPedidos(HAgente.ObtenerAgenteIdByNombre(cbAgente.Text), dtpDia.Value);
            // Sorting the default view by Fecha orders the stops by the time each order was taken,
            // and binding the view rather than the table keeps that order in the grid.
            dt.DefaultView.Sort = "Fecha";
            dgvRuta.DataSource = dt.DefaultView;
        }
    }
}
