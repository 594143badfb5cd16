using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Lista con buscador por nombre (listar_agentes, listar_clientes): con editar, doble clic abre el registro y,
    /// si se guardó, vuelve a listar; sin editar, elige uno y cierra con OK
    /// </summary>
    public abstract class ListaBuscable : Form {
        protected readonly bool editar;
        private readonly string columna;
        private readonly string[] ocultas;
        private DataTable dtLista;
        private DataGridView dgvLista;
        private TextBox txtBuscar;

        /// <param name="columna">columna del nombre completo, la que filtra el buscador</param>
        /// <param name="ocultas">columnas de la consulta que no se muestran</param>
        protected ListaBuscable(bool editar, string titulo, Size tamaño, string columna, params string[] ocultas) {
            this.editar = editar;
            this.columna = columna;
            this.ocultas = ocultas;
            Text = titulo;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = tamaño;
            txtBuscar = new TextBox { Location = new Point(70, 12), Size = new Size(300, 20) };
            txtBuscar.TextChanged += (s, e) => Filtrar();
            dgvLista = new DataGridView {
                Location = new Point(12, 42), Size = tamaño - new Size(24, 54), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            dgvLista.CellDoubleClick += dgvLista_CellDoubleClick;
            dgvLista.DataBindingComplete += (s, e) => {
                foreach (string c in this.ocultas)
                    dgvLista.Columns[c].Visible = false;
            };
            Controls.AddRange(new Control[] { new Label { Text = "Nombre:", Location = new Point(12, 15), AutoSize = true }, txtBuscar, dgvLista });
            Listar();
        }

        /// <summary>Los registros con el status dado (lista SQL entre comillas)</summary>
        protected abstract DataTable Buscar(string status);

        /// <summary>Toma los datos de la fila elegida; con editar, abre su forma y dice si se guardó</summary>
        protected abstract bool Elegir(DataRowView fila);

        private void Listar() {
            dtLista = Buscar(editar ? "'" + HAgente.ACTIVO + "','" + HAgente.INACTIVO + "'" : "'" + HAgente.ACTIVO + "'");
            dtLista.Columns.Add(columna, typeof(string), "Nombre + ' ' + IsNull(ApellidoPaterno, '') + ' ' + IsNull(ApellidoMaterno, '')").SetOrdinal(0);
            dgvLista.DataSource = dtLista.DefaultView;
            Filtrar();
        }

        private void Filtrar() {
            dtLista.DefaultView.RowFilter = columna + " LIKE '%" + FiltroLike.Escapar(txtBuscar.Text.Replace("'", " ")) + "%'";
        }

        private void dgvLista_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0)
                return;
            bool guardado = Elegir((DataRowView)dgvLista.Rows[e.RowIndex].DataBoundItem);
            if (editar) {
                if (guardado)
                    Listar();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
