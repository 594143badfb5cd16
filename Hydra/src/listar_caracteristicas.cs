/*
 * Manages either the product entities or the characteristics of one entity, depending on the flag
 * given to the constructor. In entity mode the grid lists all entities, and the entity combo,
 * colour, status and Guardar controls are hidden. In characteristic mode the combo is filled with
 * entity names, and each change of selection reloads that entity's characteristics through Listar.
 * Selecting a row copies its name, status and colour into the edit fields. Agregar creates a
 * record and Guardar edits the selected one, and both reload the grid afterwards, even when the
 * call fails.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// With true, lists and creates the product entities (each one a catalogue table); with false,
    /// lists, creates and edits the characteristics held in the chosen entity's table.
    /// </summary>
    public class listar_caracteristicas : Form
    {
        private bool Entidades;

        private ComboBox cbEntidad;
        private DataGridView dgvLista;
        private TextBox txtNombre;
        private TextBox txtColor;
        private CheckBox chkInactivo;
        private Button btnAgregar;
        private Button btnGuardar;

        public listar_caracteristicas(bool Entidades)
        {
            this.Entidades = Entidades;
            InitializeComponent();
            Text = (Entidades ? "Listar Entidades" : "Listar Caracteristicas") + " ---(" + HAgente.LicenciaTitulo + ")";
            if (!Entidades)
                foreach (DataRow row in Productos.ObtenerEntidades().Rows)
                    cbEntidad.Items.Add(row["NombreEntidad"] + "");
            // Setting SelectedIndex raises SelectedIndexChanged, which runs Listar. Listar is
            // called directly only when the combo is empty, which is always the case in entity
            // mode.
            if (cbEntidad.Items.Count > 0)
                cbEntidad.SelectedIndex = 0;
            else
                Listar();
        }

        private void Listar(object sender = null, EventArgs e = null)
        {
            if (Entidades)
                dgvLista.DataSource = Productos.ObtenerEntidades(true);
            else if (cbEntidad.SelectedIndex >= 0)
                dgvLista.DataSource = Productos.ObtenerCaracteristicas(cbEntidad.Text, true);
            // This is checked after binding, so the colour field is enabled only when the newly
            // bound table has a Hexadecimal column.
            txtColor.Enabled = dgvLista.Columns.Contains("Hexadecimal");
        }

        private void dgvLista_SelectionChanged(object sender, EventArgs e)
        {
            if (Entidades || dgvLista.CurrentRow == null)
                return;
            DataRowView row = (DataRowView)dgvLista.CurrentRow.DataBoundItem;
            txtNombre.Text = row["Nombre"] + "";
            // The Inactivo box is ticked when Status reads "1", and Guardar sends 1 back for a
            // ticked box.
            chkInactivo.Checked = row["Status"] + "" == "1";
            // A table without a Hexadecimal column clears the colour field, so the previous row's
            // colour does not carry over.
            txtColor.Text = row.Row.Table.Columns.Contains("Hexadecimal") ? row["Hexadecimal"] + "" : "";
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            string nombre = txtNombre.Text.Trim();
            // A blank trimmed name, or no chosen entity in characteristic mode, stops the method
            // before any create call.
            if (nombre == "" || (!Entidades && cbEntidad.SelectedIndex < 0))
            {
                MessageBox.Show("Escriba el nombre.");
                return;
            }
            bool creado = Entidades ? Productos.CrearEntidades(nombre) : Productos.CrearCaracteristicas(nombre, cbEntidad.Text, txtColor.Text.Trim());
            if (!creado)
                MessageBox.Show("Hubo un error al guardar los datos.");
            Listar();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            if (dgvLista.CurrentRow == null || txtNombre.Text.Trim() == "")
                return;
            // The id comes from the bound row's "Id" column; Guardar is only visible in
            // characteristic mode.
            int id = Convert.ToInt32(((DataRowView)dgvLista.CurrentRow.DataBoundItem)["Id"]);
            if (!Productos.EditarCaracteristicas(txtNombre.Text.Trim(), cbEntidad.Text, id, chkInactivo.Checked ? 1 : 0, txtColor.Text.Trim()))
                MessageBox.Show("Hubo un error al guardar los datos.");
            Listar();
        }

        private void InitializeComponent()
        {
            ClientSize = new Size(464, 392);
            cbEntidad = new ComboBox { Location = new Point(12, 12), Size = new Size(200, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            cbEntidad.SelectedIndexChanged += new EventHandler(Listar);
            dgvLista = new DataGridView
            {
                Location = new Point(12, 40), Size = new Size(440, 280), ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            dgvLista.SelectionChanged += new EventHandler(dgvLista_SelectionChanged);
            AnchorStyles abajo = AnchorStyles.Bottom | AnchorStyles.Left;
            Label label1 = new Label { Text = "Nombre:", AutoSize = true, Location = new Point(12, 333), Anchor = abajo };
            txtNombre = new TextBox { Location = new Point(65, 330), Size = new Size(140, 20), MaxLength = 25, Anchor = abajo };
            Label label2 = new Label { Text = "Color:", AutoSize = true, Location = new Point(12, 363), Anchor = abajo };
            txtColor = new TextBox { Location = new Point(65, 360), Size = new Size(70, 20), MaxLength = 10, Anchor = abajo };
            chkInactivo = new CheckBox { Text = "Inactivo", AutoSize = true, Location = new Point(145, 362), Anchor = abajo };
            btnAgregar = new Button { Text = "Agregar", Location = new Point(215, 328), Size = new Size(75, 25), Anchor = abajo };
            btnAgregar.Click += new EventHandler(btnAgregar_Click);
            btnGuardar = new Button { Text = "Guardar", Location = new Point(296, 328), Size = new Size(75, 25), Anchor = abajo };
            btnGuardar.Click += new EventHandler(btnGuardar_Click);
            Controls.AddRange(new Control[] { cbEntidad, dgvLista, label1, txtNombre, label2, txtColor, chkInactivo, btnAgregar, btnGuardar });
            foreach (Control c in new Control[] { cbEntidad, label2, txtColor, chkInactivo, btnGuardar })
                c.Visible = !Entidades;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
