/*
 * Lists brands from HAgente.ObtenerMarcas in a grid with hand-made Id, Nombre and Productos
 * columns, where Id is hidden. Selecting a row copies its name into the text box. Guardar renames
 * the selected brand after validation and a duplicate-name check. Nueva opens crear_marca and
 * reloads the list on OK. The fetched table is kept so the rename can send the brand's existing
 * Foto value.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// The licence's brands with their product count; creates them through crear_marca and renames
    /// the selected one.
    /// </summary>
    public class listar_marcas : Form
    {
        /// <summary>
        /// Holds the last fetched table; Guardar looks up the selected brand's Foto here by Id.
        /// </summary>
        private DataTable Marcas;

        private DataGridView dgvMarcas;
        private TextBox txtNombre;
        private Button btnNueva;
        private Button btnGuardar;

        public listar_marcas()
        {
            InitializeComponent();
            Text += " ---(" + HAgente.LicenciaTitulo + ")";
            Listar();
        }

        private void Listar()
        {
            Marcas = HAgente.ObtenerMarcas();
            // The grid's columns are defined by hand, not data-bound, so rows are cleared and
            // added again in Id, Nombre, Productos order.
            dgvMarcas.Rows.Clear();
            foreach (DataRow row in Marcas.Rows)
                dgvMarcas.Rows.Add(row["Id"], row["Nombre"], row["Productos"]);
        }

        private void dgvMarcas_SelectionChanged(object sender, EventArgs e)
        {
            // Cell 1 is the Nombre column.
            if (dgvMarcas.CurrentRow != null)
                txtNombre.Text = dgvMarcas.CurrentRow.Cells[1].Value + "";
        }

        private void btnNueva_Click(object sender, EventArgs e)
        {
            if (new crear_marca().ShowDialog() == DialogResult.OK)
                Listar();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            if (dgvMarcas.CurrentRow == null)
                return;
            string nombre = txtNombre.Text.Trim();
            int id = Convert.ToInt32(dgvMarcas.CurrentRow.Cells[0].Value);
            // The name may match an existing brand only if that brand is the one selected. If
            // brand 4 keeps its name, the lookup returns 4 and the save goes ahead; a lookup
            // result of 0 or less counts as no match.
            if (nombre == "" || !HAgente.EsTextoValido(nombre))
                MessageBox.Show("Escriba un nombre válido para la marca.");
            else if (HAgente.ObtenerMarcaIdByNombre(nombre) > 0 && HAgente.ObtenerMarcaIdByNombre(nombre) != id)
                MessageBox.Show("Ya existe una marca con ese nombre.");
            else if (!HAgente.EditarMarca(id, nombre, Marcas.Select("Id=" + id)[0]["Foto"] + ""))
                MessageBox.Show("Hubo un error al guardar la marca.");
            else
                Listar();
        }

        private void InitializeComponent()
        {
            ClientSize = new Size(424, 358);
            dgvMarcas = new DataGridView
            {
                Location = new Point(12, 12), Size = new Size(400, 300), ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            dgvMarcas.Columns.Add("Id", "Id");
            dgvMarcas.Columns.Add("Nombre", "Nombre");
            dgvMarcas.Columns.Add("Productos", "Productos");
            dgvMarcas.Columns[0].Visible = false;
            dgvMarcas.SelectionChanged += new EventHandler(dgvMarcas_SelectionChanged);
            Label label1 = new Label { Text = "Nombre:", AutoSize = true, Location = new Point(12, 326), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            txtNombre = new TextBox { Location = new Point(70, 323), Size = new Size(180, 20), MaxLength = 100, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnGuardar = new Button { Text = "Guardar", Location = new Point(256, 321), Size = new Size(75, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnGuardar.Click += new EventHandler(btnGuardar_Click);
            btnNueva = new Button { Text = "Nueva", Location = new Point(337, 321), Size = new Size(75, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnNueva.Click += new EventHandler(btnNueva_Click);
            Controls.AddRange(new Control[] { dgvMarcas, label1, txtNombre, btnGuardar, btnNueva });
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Listar Marcas";
        }
    }
}
