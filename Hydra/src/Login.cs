/*
 * Login dialog that must end with OK for the program to continue. The user box is prefilled from
 * the saved configuration. Entrar rejects blank input and checks the HAgente.LoginInit result
 * against two error codes; any other result counts as success. The user name is then saved and
 * SeleccionLicencia is shown. Only an OK from it closes this dialog with OK.
 */
using Hydra_API;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Inicio de sesión; al entrar se elige la licencia con la que se trabajará
    /// </summary>
    public class Login : Form {
        private TextBox txtUsuario, txtContrasena;

        public Login() {
            Text = "Hydra - Iniciar sesión";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 120);
            Controls.Add(new Label { Text = "Usuario:", Location = new Point(12, 15), AutoSize = true });
            // Prefilled with the last user name that logged in successfully.
            txtUsuario = new TextBox { Location = new Point(100, 12), Size = new Size(185, 20), Text = ArchivoConfiguracion.config.LoginUsuario };
            Controls.Add(new Label { Text = "Contraseña:", Location = new Point(12, 45), AutoSize = true });
            txtContrasena = new TextBox { Location = new Point(100, 42), Size = new Size(185, 20), UseSystemPasswordChar = true };
            Button btnEntrar = new Button { Text = "Entrar", Location = new Point(210, 80), Size = new Size(75, 25) };
            btnEntrar.Click += btnEntrar_Click;
            Controls.AddRange(new Control[] { txtUsuario, txtContrasena, btnEntrar });
            AcceptButton = btnEntrar;
        }

        private void btnEntrar_Click(object sender, EventArgs e) {
            // The user name is trimmed for this check, but the password is taken exactly as typed.
            if (txtUsuario.Text.Trim() == "" || txtContrasena.Text == "") {
                MessageBox.Show("Escriba el usuario y la contraseña.");
                return;
            }
            // Only these two codes stop the login; every other return value continues below.
            switch (HAgente.LoginInit(txtUsuario.Text.Trim(), txtContrasena.Text)) {
                case HAgente.ERR_USUARIO_INEXISTENTE:
                    MessageBox.Show("El usuario y/o la contraseña son incorrectos.");
                    return;
                case HAgente.ERR_USUARIO_SIN_LICENCIAS:
                    MessageBox.Show("El usuario no tiene licencias vigentes.");
                    return;
            }
            // Saved right after a successful login, before choosing a license, so it is kept even
            // if that choice is cancelled.
            ArchivoConfiguracion.config.LoginUsuario = txtUsuario.Text.Trim();
            ArchivoConfiguracion.GuardarConfig();
            // Cancelling the license choice leaves this dialog open for another try.
            if (new SeleccionLicencia().ShowDialog() == DialogResult.OK) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
