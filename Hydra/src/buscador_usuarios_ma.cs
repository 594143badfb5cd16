/*
 * Manages users: a grid lists them and a capture table below edits one. IdUsuario and htUsuario
 * hold the form's mode: -1 and null mean a new user, and a double-click loads an existing user
 * through Cargar. Guardar validates, then either creates the user and attaches it to the current
 * licence or edits the loaded user. On success it refreshes the grid and returns to the blank
 * new-user state. The status button flips active and inactive and reloads the same user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class buscador_usuarios_ma : Form
    {
        /// <summary>
        /// Each name is at once the key in campos, the key read from the user Hashtable in Cargar,
        /// and the caption given to Captura.Par; the array order sets the field order.
        /// </summary>
        private static readonly string[] Textos = { "Usuario", "Contrasena", "Nombre", "ApellidoPaterno", "ApellidoMaterno", "Celular", "TelefonoCasa",
            "TelefonoOficina", "TelefonoOtro", "ContactoEmergencia", "TelefonoContacto", "Email", "TipoSangre", "Sexo", "EstadoCivil", "Calle",
            "Interior", "Exterior", "Colonia", "Municipio", "Estado", "CodigoPostal", "Comentarios" };

        private Dictionary<string, TextBox> campos = new Dictionary<string, TextBox>();
        private DataGridView dgvUsuarios;
        private ComboBox cbTipo, cbAgente;
        private DateTimePicker dtpNacimiento;
        private Button btnNuevo, btnGuardar, btnEstado;
        /// <summary>
        /// -1 sends Guardar to creation and keeps the status button disabled; Cargar sets it only
        /// once the user was found.
        /// </summary>
        private int IdUsuario = -1;
        /// <summary>
        /// Guardar passes this record's Status and FotoBinary back unchanged on edit, and Validar
        /// compares its Usuario with the typed name.
        /// </summary>
        private Hashtable htUsuario;

        public buscador_usuarios_ma()
        {
            InitializeComponent();
            cbTipo.Items.AddRange(HAgente.conn.GetList("SELECT Nombre FROM tipos_usuarios ORDER BY Id").ToArray());
            // The blank first item makes index 0 mean "no agent", which Nuevo selects.
            cbAgente.Items.Add("");
            cbAgente.Items.AddRange(HAgente.ObteneragentesNombresActivos().ToArray());
            Listar();
            Nuevo();
        }

        private void Listar()
        {
            dgvUsuarios.DataSource = HAgente.BuscarUsuariosDeMasterAdmin(new[] { "Usuario", "Nombre", "ApellidoPaterno", "ApellidoMaterno", "Tipo", "Status", "Email" });
        }

        private void Nuevo()
        {
            IdUsuario = -1;
            htUsuario = null;
            foreach (TextBox t in campos.Values) t.Text = "";
            cbTipo.Enabled = true;
            cbTipo.SelectedIndex = -1;
            cbAgente.SelectedIndex = 0;
            dtpNacimiento.Value = DateTime.Today;
            btnEstado.Enabled = false;
        }

        private void Cargar(int id)
        {
            htUsuario = HAgente.ObtenerUsuarioById(id);
            if (htUsuario == null) return;
            IdUsuario = id;
            // Keys missing from the record give empty text, since null + "" is "".
            foreach (KeyValuePair<string, TextBox> c in campos) c.Value.Text = htUsuario[c.Key] + "";
            // IndexOf returns -1 for a name not in the list, which leaves no type selected. The
            // type is locked while editing an existing user.
            cbTipo.SelectedIndex = cbTipo.Items.IndexOf(htUsuario["TipoUsuarioNombre"] + "");
            cbTipo.Enabled = false;
            cbAgente.SelectedIndex = cbAgente.Items.IndexOf(htUsuario["AgenteAsignado"] + "");
            DateTime fecha;
            // An empty or unparseable birth date falls back to today.
            dtpNacimiento.Value = DateTime.TryParse(htUsuario["FechaNacimiento"] + "", out fecha) ? fecha : DateTime.Today;
            btnEstado.Enabled = true;
            btnEstado.Text = htUsuario["Status"] + "" == HAgente.ACTIVO ? "Desactivar" : "Activar";
        }

        private string Validar()
        {
            // The password is checked untrimmed and saved untrimmed, unlike the other fields.
            if (campos["Usuario"].Text.Trim() == "" || campos["Contrasena"].Text == "" || campos["Nombre"].Text.Trim() == "")
                return "Escriba el usuario, la contraseña y el nombre";
            if (IdUsuario == -1 && cbTipo.SelectedIndex == -1)
                return "Elija el tipo de usuario";
            // The duplicate check is skipped when the loaded user keeps its own name, so saving it
            // unchanged does not collide with itself.
            if ((htUsuario == null || htUsuario["Usuario"] + "" != campos["Usuario"].Text.Trim()) && HAgente.ExisteUsuario(campos["Usuario"].Text.Trim()))
                return "El nombre de usuario ya existe";
            return null;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            string error = Validar();
            if (error != null)
            {
                MessageBox.Show(error);
                return;
            }
            Func<string, string> t = campo => campos[campo].Text.Trim();
            int idAgente = HAgente.ObtenerAgenteIdByNombre(cbAgente.Text);
            bool guardado;
            if (IdUsuario == -1)
            {
                int id = HAgente.CrearUsuario("", HAgente.ObtenerUsuarioTipoId(cbTipo.Text), t("Usuario"), campos["Contrasena"].Text, t("Nombre"), t("ApellidoPaterno"),
                    t("ApellidoMaterno"), t("Celular"), t("TelefonoCasa"), t("TelefonoOficina"), t("TelefonoOtro"), t("ContactoEmergencia"), t("TelefonoContacto"),
                    t("Email"), t("TipoSangre"), dtpNacimiento.Value, t("Sexo"), t("EstadoCivil"), t("Calle"), t("Interior"), t("Exterior"), t("Colonia"),
                    t("Municipio"), t("Estado"), t("CodigoPostal"), t("Comentarios"), idAgente);
                // A new user counts as saved only when its id is positive and the link to the
                // current licence succeeds.
                guardado = id > 0 && HAgente.AsignarLicenciaUsuario(id, HAgente.LicenciaId, false);
            }
            else
                guardado = HAgente.EditarUsuario(IdUsuario, htUsuario["Status"] + "", htUsuario["FotoBinary"] + "", t("Usuario"), campos["Contrasena"].Text, t("Nombre"),
                    t("ApellidoPaterno"), t("ApellidoMaterno"), t("Celular"), t("TelefonoCasa"), t("TelefonoOficina"), t("TelefonoOtro"), t("ContactoEmergencia"),
                    t("TelefonoContacto"), t("Email"), t("TipoSangre"), dtpNacimiento.Value, t("Sexo"), t("EstadoCivil"), t("Calle"), t("Interior"), t("Exterior"),
                    t("Colonia"), t("Municipio"), t("Estado"), t("CodigoPostal"), t("Comentarios"), idAgente);
            if (!guardado)
            {
                MessageBox.Show("No se pudo guardar el usuario");
                return;
            }
            // Only after a successful save are the grid refreshed and the form returned to
            // new-user mode.
            Listar();
            Nuevo();
        }

        private void btnEstado_Click(object sender, EventArgs e)
        {
            // The toggle's return value is not checked; reloading the list and the user afterwards
            // shows the status as stored.
            HAgente.EditarUsuario(IdUsuario, htUsuario["Status"] + "" == HAgente.ACTIVO ? HAgente.INACTIVO : HAgente.ACTIVO);
            Listar();
            Cargar(IdUsuario);
        }

        private void dgvUsuarios_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks, with RowIndex -1, are ignored.
            if (e.RowIndex >= 0) Cargar(Convert.ToInt32(dgvUsuarios.Rows[e.RowIndex].Cells["Id"].Value));
        }

        private void InitializeComponent()
        {
            dgvUsuarios = new DataGridView { Dock = DockStyle.Top, Height = 220, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White };
            dgvUsuarios.CellDoubleClick += dgvUsuarios_CellDoubleClick;

            TableLayoutPanel tabla = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 6, Padding = new Padding(6) };
            foreach (string campo in Textos)
                campos[campo] = Captura.Par(tabla, campo, new TextBox { PasswordChar = campo == "Contrasena" ? '*' : '\0' });
            cbTipo = Captura.Par(tabla, "Tipo de usuario", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 });
            cbAgente = Captura.Par(tabla, "Agente", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 });
            dtpNacimiento = Captura.Par(tabla, "FechaNacimiento", new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 });

            btnNuevo = new Button { Text = "Nuevo", AutoSize = true };
            btnGuardar = new Button { Text = "Guardar", AutoSize = true };
            btnEstado = new Button { Text = "Desactivar", AutoSize = true };
            btnNuevo.Click += (s, e) => Nuevo();
            btnGuardar.Click += btnGuardar_Click;
            btnEstado.Click += btnEstado_Click;
            FlowLayoutPanel botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            botones.Controls.AddRange(new Control[] { btnGuardar, btnNuevo, btnEstado });

            Controls.Add(tabla);
            Controls.Add(botones);
            Controls.Add(dgvUsuarios);
            ClientSize = new Size(900, 600);
            Text = "Usuarios";
        }
    }
}
