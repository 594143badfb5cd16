using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Almacén en ruta: productos que lleva cada agente; asigna un producto a un agente o cambia lo que lleva
    /// </summary>
    public class listar_almacen_ruta : Form {
        /// <summary>
        /// Product list whose row order matches the cbProducto items, so a combo index is a row
        /// index.
        /// </summary>
        private DataTable dtProductos;
        /// <summary>
        /// -1 until a grid row is clicked; it keeps the last clicked route after reloads.
        /// </summary>
        private int IdRuta = -1;
        private ComboBox cbFiltroAgente, cbAgente, cbProducto;
        private NumericUpDown nudCantidad;
        private TextBox txtComentarios;
        private DataGridView dgvRutas;

        public listar_almacen_ruta() {
            Text = "Almacenes en ruta";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(900, 520);
            string[] agentes = HAgente.ObteneragentesNombresActivos().ToArray();
            cbFiltroAgente = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, 12), Size = new Size(250, 21) };
            cbFiltroAgente.Items.Add("Todos");
            cbFiltroAgente.Items.AddRange(agentes);
            // Set before the handler is attached, so Listar does not run before dgvRutas exists.
            cbFiltroAgente.SelectedIndex = 0;
            cbFiltroAgente.SelectedIndexChanged += (s, e) => Listar();
            dgvRutas = new DataGridView {
                Location = new Point(12, 45), Size = new Size(876, 380), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            dgvRutas.CellClick += dgvRutas_CellClick;
            dgvRutas.DataBindingComplete += (s, e) => {
                // Hides key columns such as Id and IdProducto in any letter case; LicenciaId needs
                // its own test because it does not start with Id.
                foreach (DataGridViewColumn c in dgvRutas.Columns)
                    c.Visible = !c.Name.StartsWith("Id", StringComparison.OrdinalIgnoreCase) && c.Name != "LicenciaId";
            };

            cbAgente = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, 440), Size = new Size(250, 21) };
            cbAgente.Items.AddRange(agentes);
            dtProductos = HAgente.ObtenerProductos();
            cbProducto = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(400, 440), Size = new Size(250, 21) };
            foreach (DataRow r in dtProductos.Rows)
                cbProducto.Items.Add(r["CodPersonalizado"] + " - " + r["Nombre"]);
            nudCantidad = new NumericUpDown { Location = new Point(740, 440), Size = new Size(80, 20), Maximum = 1000000 };
            txtComentarios = new TextBox { Location = new Point(100, 475), Size = new Size(550, 20) };
            Button btnAsignar = new Button { Text = "Asignar", Location = new Point(670, 473), Size = new Size(100, 25) };
            Button btnEditar = new Button { Text = "Guardar cambios", Location = new Point(780, 473), Size = new Size(108, 25) };
            btnAsignar.Click += (s, e) => Mostrar(Asignar());
            btnEditar.Click += (s, e) => Mostrar(Editar());
            Controls.AddRange(new Control[] {
                new Label { Text = "Agente:", Location = new Point(12, 15), AutoSize = true }, cbFiltroAgente, dgvRutas,
                new Label { Text = "Agente:", Location = new Point(12, 443), AutoSize = true }, cbAgente,
                new Label { Text = "Producto:", Location = new Point(340, 443), AutoSize = true }, cbProducto,
                new Label { Text = "Cantidad:", Location = new Point(680, 443), AutoSize = true }, nudCantidad,
                new Label { Text = "Comentarios:", Location = new Point(12, 478), AutoSize = true }, txtComentarios, btnAsignar, btnEditar });
            Listar();
        }

        private void Listar() {
            int idAgente = cbFiltroAgente.SelectedIndex < 1 ? -1 : HAgente.ObtenerAgenteIdByNombre(cbFiltroAgente.Text);
            dgvRutas.DataSource = HAgente.ObtenerRutasDeAgente(idAgente);
        }

        private void dgvRutas_CellClick(object sender, DataGridViewCellEventArgs e) {
            // Header clicks have row index -1.
            if (e.RowIndex < 0)
                return;
            DataRowView fila = (DataRowView)dgvRutas.Rows[e.RowIndex].DataBoundItem;
            IdRuta = Convert.ToInt32(fila["Id"]);
            cbAgente.SelectedItem = fila["AGENTE"].ToString();
            // Finds the product's row in dtProductos by ID and selects the combo item at the same
            // position.
            cbProducto.SelectedIndex = dtProductos.Rows.IndexOf(dtProductos.Select("ID = " + fila["IdProducto"])[0]);
            nudCantidad.Value = Convert.ToDecimal(fila["CantidadProductos"]);
            txtComentarios.Text = fila["Comentarios"].ToString();
        }

        private string Asignar() {
            if (cbAgente.SelectedIndex < 0 || cbProducto.SelectedIndex < 0)
                return "Seleccione el agente y el producto.";
            int idProducto = Convert.ToInt32(dtProductos.Rows[cbProducto.SelectedIndex]["ID"]);
            // A pair that already exists is refused here; its quantity is changed through Editar
            // instead.
            if (HAgente.verificarExisteRuta(cbAgente.Text, idProducto))
                return "El agente ya lleva ese producto; cambie su cantidad con Guardar cambios.";
            // The cast drops decimals, which the box does not accept anyway since its
            // DecimalPlaces is 0.
            if (!HAgente.CrearAlmacenRuta(idProducto, HAgente.ObtenerAgenteIdByNombre(cbAgente.Text), (int)nudCantidad.Value, txtComentarios.Text.Trim()))
                return "No se pudo asignar el producto.";
            Listar();
            return null;
        }

        private string Editar() {
            if (IdRuta == -1)
                return "Seleccione el producto del agente que va a cambiar.";
            // Only quantity and comments are saved; the agent and product combos are not read
            // here.
            if (!HAgente.EditarAlmacenRuta(IdRuta, (int)nudCantidad.Value, txtComentarios.Text.Trim()))
                return "No se pudieron guardar los cambios.";
            Listar();
            return null;
        }

        private void Mostrar(string error) {
            // A null message means the action succeeded.
            MessageBox.Show(error ?? "Almacén en ruta actualizado.");
        }
    }
}
