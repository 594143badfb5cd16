/*
 * Read-only window listing the suggestions returned by HAgente.ObtenerSugerencias. They are loaded
 * once when the form is created, and the form has no refresh.
 */
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class ver_sugerencias : Form
    {
        private DataGridView dgvSugerencias;

        public ver_sugerencias()
        {
            dgvSugerencias = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White };
            Controls.Add(dgvSugerencias);
            ClientSize = new Size(800, 450);
            Text = "Sugerencias";
            dgvSugerencias.DataSource = HAgente.ObtenerSugerencias();
        }
    }
}
