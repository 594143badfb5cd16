/*
 * First-run form that collects database, printer and session settings and stores them as the
 * ArchivoConfiguracion instance. Controls are placed by hand down a single column, each row 30
 * pixels below the last. Saving requires a server, a user and a database name, and it builds a new
 * configuration from every field. The form closes with OK only when GuardarConfig reports success.
 * CadenaConexion turns a stored configuration into a connection string.
 */
using Hydra_API;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Primer arranque: pide los datos del archivo de configuración y los guarda
    /// </summary>
    public class ConfiguracionInicial : Form {
        protected TextBox txtServidor, txtUsuarioBD, txtPassBD, txtNombreBD, txtSubdominio, txtImpresoraGenerica, txtUsuario;
        protected ComboBox cbImpresora;
        protected CheckBox chkTablet;

        public ConfiguracionInicial() {
            Text = "Configuración inicial";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 330);
            // Running vertical position shared with Campo by ref; each call places a row at y and
            // then adds 30. For example, the first field sits at 12 and the second at 42.
            int y = 12;
            txtServidor = Campo("Servidor de base de datos:", ref y);
            txtUsuarioBD = Campo("Usuario de base de datos:", ref y);
            txtPassBD = Campo("Contraseña de base de datos:", ref y);
            txtPassBD.UseSystemPasswordChar = true;
            txtNombreBD = Campo("Base de datos:", ref y);
            txtSubdominio = Campo("Subdominio:", ref y);
            // The printer row is built inline, so y is advanced by hand further down to keep the
            // same 30-pixel spacing.
            Controls.Add(new Label { Text = "Impresora:", Location = new Point(12, y + 3), AutoSize = true });
            cbImpresora = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(180, y), Size = new Size(165, 21) };
            cbImpresora.Items.AddRange(new object[] { "Epson", "mPOP Bluetooth", "mPOP USB", "EC Line", "Genérica" });
            // Selecting index 0 keeps SelectedIndex from being -1 when saved. The stored printer
            // value is this index, in the order of this list.
            cbImpresora.SelectedIndex = 0;
            Controls.Add(cbImpresora);
            y += 30;
            txtImpresoraGenerica = Campo("Impresora genérica:", ref y);
            txtUsuario = Campo("Usuario de inicio de sesión:", ref y);
            chkTablet = new CheckBox { Text = "Diseño para tableta", Location = new Point(12, y), AutoSize = true };
            Controls.Add(chkTablet);
            Button btnGuardar = new Button { Text = "Guardar", Location = new Point(270, y + 25), Size = new Size(75, 25) };
            btnGuardar.Click += btnGuardar_Click;
            Controls.Add(btnGuardar);
            AcceptButton = btnGuardar;
        }

        private TextBox Campo(string etiqueta, ref int y) {
            Controls.Add(new Label { Text = etiqueta, Location = new Point(12, y + 3), AutoSize = true });
            TextBox txt = new TextBox { Location = new Point(180, y), Size = new Size(165, 20) };
            Controls.Add(txt);
            y += 30;
            return txt;
        }

        private void btnGuardar_Click(object sender, EventArgs e) {
            if (txtServidor.Text.Trim() == "" || txtUsuarioBD.Text.Trim() == "" || txtNombreBD.Text.Trim() == "") {
                MessageBox.Show("El servidor, el usuario y la base de datos son obligatorios.");
                return;
            }
            // The password is passed untrimmed, unlike the other text fields, so any leading or
            // trailing spaces are kept.
            ArchivoConfiguracion.config = new ArchivoConfiguracion(chkTablet.Checked, txtUsuario.Text.Trim(), (short)cbImpresora.SelectedIndex,
                txtServidor.Text.Trim(), txtUsuarioBD.Text.Trim(), txtNombreBD.Text.Trim(), txtPassBD.Text, txtSubdominio.Text.Trim(), txtImpresoraGenerica.Text.Trim());
            // When saving fails, the form stays open and no message is shown here.
            if (ArchivoConfiguracion.GuardarConfig()) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        public static string CadenaConexion(ArchivoConfiguracion config) {
            // Pooling is turned off and the connection timeout is set to 300; server, user,
            // password and database come straight from the configuration.
            return "Server=" + config.IP + ";Uid=" + config.BDUsuario + ";Pwd=" + config.Pass + ";Database=" + config.BDDNombre +
                ";Allow User Variables=True;Connection Timeout=300;POOLING=FALSE; CharSet=utf8;";
        }
    }
}
