using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Lista de agentes: con editar, doble clic abre el agente; sin editar, elige uno y cierra con OK
    /// </summary>
    public class listar_agentes : Form {
        public string NombreAgente;
        public string EmailAgente;
        private readonly bool editar;
        private DataTable dtAgentes;
        private DataGridView dgvAgentes;
        private TextBox txtBuscar;

        public listar_agentes(bool editar) {
            this.editar = editar;
            Text = editar ? "Agentes" : "Seleccione un agente";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(700, 450);
            txtBuscar = new TextBox { Location = new Point(70, 12), Size = new Size(300, 20) };
            txtBuscar.TextChanged += (s, e) => Filtrar();
            dgvAgentes = new DataGridView {
                Location = new Point(12, 42), Size = new Size(676, 396), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            dgvAgentes.CellDoubleClick += dgvAgentes_CellDoubleClick;
            dgvAgentes.DataBindingComplete += (s, e) => {
                foreach (string c in new[] { "Id", "FotoBinary", "Nombre", "ApellidoPaterno", "ApellidoMaterno" })
                    dgvAgentes.Columns[c].Visible = false;
            };
            Controls.AddRange(new Control[] { new Label { Text = "Nombre:", Location = new Point(12, 15), AutoSize = true }, txtBuscar, dgvAgentes });
            Listar();
        }

        private void Listar() {
            dtAgentes = HAgente.Buscaragentes(new[] { "Nombre", "ApellidoPaterno", "ApellidoMaterno", "Celular", "Email", "Status" },
                editar ? "'" + HAgente.ACTIVO + "','" + HAgente.INACTIVO + "'" : "'" + HAgente.ACTIVO + "'");
            dtAgentes.Columns.Add("Agente", typeof(string), "Nombre + ' ' + IsNull(ApellidoPaterno, '') + ' ' + IsNull(ApellidoMaterno, '')").SetOrdinal(0);
            dgvAgentes.DataSource = dtAgentes.DefaultView;
            Filtrar();
        }

        private void Filtrar() {
            dtAgentes.DefaultView.RowFilter = "Agente LIKE '%" + txtBuscar.Text.Replace("'", " ") + "%'";
        }

        private void dgvAgentes_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0)
                return;
            DataRowView fila = (DataRowView)dgvAgentes.Rows[e.RowIndex].DataBoundItem;
            NombreAgente = fila["Agente"].ToString();
            EmailAgente = fila["Email"].ToString();
            if (editar) {
                if (new crear_agente(Convert.ToInt32(fila["Id"])).ShowDialog() == DialogResult.OK)
                    Listar();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
