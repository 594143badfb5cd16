/*
 * Lets the user test the electronic invoicing credentials. The fields start with UsuarioFis and
 * Token from HAgente.htDatosFiscales and can be edited. Probar builds a FacturaElectronica from
 * the trimmed values and shows whether probarConexion succeeded. The edited values are not written
 * back to the fiscal data.
 */
using cydeVex;
using Hydra_API;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Prueba de conexión con el servicio de facturación electrónica con la cuenta fiscal de la licencia
    /// </summary>
    public class test_factura : Form {
        private TextBox txtUsuario, txtToken;
        private Label lblResultado;

        public test_factura() {
            Text = "Prueba de facturación electrónica";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 130);
            Controls.Add(new Label { Text = "Usuario:", Location = new Point(12, 15), AutoSize = true });
            // htDatosFiscales must already hold UsuarioFis and Token, because ToString is called
            // on them directly.
            txtUsuario = new TextBox { Location = new Point(90, 12), Size = new Size(215, 20), Text = HAgente.htDatosFiscales["UsuarioFis"].ToString() };
            Controls.Add(new Label { Text = "Token:", Location = new Point(12, 45), AutoSize = true });
            txtToken = new TextBox { Location = new Point(90, 42), Size = new Size(215, 20), Text = HAgente.htDatosFiscales["Token"].ToString() };
            lblResultado = new Label { Location = new Point(12, 80), Size = new Size(180, 40) };
            Button btnProbar = new Button { Text = "Probar conexión", Location = new Point(200, 80), Size = new Size(105, 25) };
            btnProbar.Click += btnProbar_Click;
            Controls.AddRange(new Control[] { txtUsuario, txtToken, lblResultado, btnProbar });
        }

        private void btnProbar_Click(object sender, EventArgs e) {
            // The wait cursor is restored in finally, so it is reset even when the connection
            // attempt throws.
            Cursor = Cursors.WaitCursor;
            try {
                // A false result and an exception are reported differently: false shows a fixed
                // message, and an exception shows its own message.
                lblResultado.Text = new FacturaElectronica(txtUsuario.Text.Trim(), txtToken.Text.Trim()).probarConexion()
                    ? "Conexión correcta." : "El servicio rechazó la conexión o no hay acceso a internet.";
            } catch (Exception ex) {
                lblResultado.Text = "Error: " + ex.Message;
            } finally {
                Cursor = Cursors.Default;
            }
        }
    }
}
