/*
 * Lets a user edit their own profile and password. The constructor loads the user's record into a
 * Hashtable, using an empty one when none comes back, and copies six fields into text boxes keyed
 * by column name. Saving validates first. It then sends the whole record through EditarUsuario,
 * taking the six edited fields from the boxes and every other field unchanged from the loaded
 * Hashtable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class CambiarDatos : Form
    {
        private static readonly string[] Textos = { "Nombre", "ApellidoPaterno", "ApellidoMaterno", "Celular", "TelefonoCasa", "Email" };

        private Dictionary<string, TextBox> campos = new Dictionary<string, TextBox>();
        private TextBox txtActual, txtNueva, txtConfirmar;
        private Button btnGuardar;
        private int usuarioId;
        private Hashtable htUsuario;

        public CambiarDatos(int usuarioId)
        {
            this.usuarioId = usuarioId;
            InitializeComponent();
            htUsuario = HAgente.ObtenerUsuarioById(usuarioId) ?? new Hashtable();
            // Appending an empty string turns a missing key or null value into empty text.
            foreach (KeyValuePair<string, TextBox> c in campos) c.Value.Text = htUsuario[c.Key] + "";
            Text = "Perfil de " + htUsuario["Usuario"];
        }

        /// <summary>
        /// Returns the first problem as a message, or null when saving may go on. The current
        /// password must pass VerificarContraseñaUsuario on every save, even when no new password
        /// is typed.
        /// </summary>
        private string Validar()
        {
            if (campos["Nombre"].Text.Trim() == "") return "Escriba su nombre";
            if (!HAgente.VerificarContraseñaUsuario(txtActual.Text, usuarioId)) return "La contraseña actual no es correcta";
            if (txtNueva.Text != txtConfirmar.Text) return "La contraseña nueva no coincide con la confirmación";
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
            Func<string, string> h = campo => htUsuario[campo] + "";
            Func<string, string> t = campo => campos[campo].Text.Trim();
            DateTime nacimiento;
            // When the stored birth date is empty or unparsable, TryParse leaves nacimiento at
            // DateTime.MinValue.
            DateTime.TryParse(h("FechaNacimiento"), out nacimiento);
            int idAgente;
            if (!int.TryParse(h("IdAgente"), out idAgente)) idAgente = -1;
            // An empty new password sends the typed current password, so the password stays the
            // same.
            if (!HAgente.EditarUsuario(usuarioId, h("Status"), h("FotoBinary"), h("Usuario"), txtNueva.Text == "" ? txtActual.Text : txtNueva.Text,
                    t("Nombre"), t("ApellidoPaterno"), t("ApellidoMaterno"), t("Celular"), t("TelefonoCasa"), h("TelefonoOficina"), h("TelefonoOtro"),
                    h("ContactoEmergencia"), h("TelefonoContacto"), t("Email"), h("TipoSangre"), nacimiento, h("Sexo"), h("EstadoCivil"), h("Calle"),
                    h("Interior"), h("Exterior"), h("Colonia"), h("Municipio"), h("Estado"), h("CodigoPostal"), h("Comentarios"), idAgente))
            {
                MessageBox.Show("No se pudieron guardar sus datos");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            TableLayoutPanel tabla = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8), AutoSize = true };
            foreach (string campo in Textos)
                campos[campo] = Captura.Par(tabla, campo, new TextBox { Width = 220 });
            txtActual = Captura.Par(tabla, "Contraseña actual", new TextBox { Width = 220, PasswordChar = '*' });
            txtNueva = Captura.Par(tabla, "Contraseña nueva", new TextBox { Width = 220, PasswordChar = '*' });
            txtConfirmar = Captura.Par(tabla, "Confirmar contraseña", new TextBox { Width = 220, PasswordChar = '*' });
            btnGuardar = new Button { Text = "Guardar", AutoSize = true };
            btnGuardar.Click += btnGuardar_Click;
            tabla.Controls.Add(new Label());
            tabla.Controls.Add(btnGuardar);

            Controls.Add(tabla);
            AcceptButton = btnGuardar;
            ClientSize = new Size(400, 330);
        }
    }
}
