using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Lista de clientes: con editar, doble clic abre el cliente; sin editar, elige uno y cierra con OK
    /// </summary>
    public class listar_clientes : Form {
        public int idCliente = -1;
        public string NombreCliente;
        private readonly bool editar;
        private DataTable dtClientes;
        private DataGridView dgvClientes;
        private TextBox txtBuscar;

        public listar_clientes(bool editar) {
            this.editar = editar;
            Text = editar ? "Clientes" : "Seleccione un cliente";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(900, 500);
            txtBuscar = new TextBox { Location = new Point(70, 12), Size = new Size(300, 20) };
            txtBuscar.TextChanged += (s, e) => Filtrar();
            dgvClientes = new DataGridView {
                Location = new Point(12, 42), Size = new Size(876, 446), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            dgvClientes.CellDoubleClick += dgvClientes_CellDoubleClick;
            dgvClientes.DataBindingComplete += (s, e) => {
                foreach (string c in new[] { "Id", "Nombre", "ApellidoPaterno", "ApellidoMaterno" })
                    dgvClientes.Columns[c].Visible = false;
            };
            Controls.AddRange(new Control[] { new Label { Text = "Nombre:", Location = new Point(12, 15), AutoSize = true }, txtBuscar, dgvClientes });
            Listar();
        }

        private void Listar() {
            dtClientes = HAgente.BuscarClientes(new[] { "Nombre", "ApellidoPaterno", "ApellidoMaterno", "Celular", "Email", "TipoCliente", "TipoPrecio", "Status" },
                editar ? "'" + HAgente.ACTIVO + "','" + HAgente.INACTIVO + "'" : "'" + HAgente.ACTIVO + "'");
            dtClientes.Columns.Add("Cliente", typeof(string), "Nombre + ' ' + IsNull(ApellidoPaterno, '') + ' ' + IsNull(ApellidoMaterno, '')").SetOrdinal(0);
            dgvClientes.DataSource = dtClientes.DefaultView;
            Filtrar();
        }

        private void Filtrar() {
            dtClientes.DefaultView.RowFilter = "Cliente LIKE '%" + txtBuscar.Text.Replace("'", " ") + "%'";
        }

        private void dgvClientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0)
                return;
            DataRowView fila = (DataRowView)dgvClientes.Rows[e.RowIndex].DataBoundItem;
            idCliente = Convert.ToInt32(fila["Id"]);
            NombreCliente = fila["Cliente"].ToString();
            if (editar) {
                if (new crear_clientes(idCliente).ShowDialog() == DialogResult.OK)
                    Listar();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
