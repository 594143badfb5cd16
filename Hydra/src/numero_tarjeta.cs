/*
 * Modal dialog that asks for the last four digits of a payment card and writes them to
 * frmTrigger.NoTarjeta when accepted. The caller must set frmTrigger before Aceptar is pressed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Hydra
{
    /// <summary>
    /// Pide los últimos dígitos de la tarjeta con que se paga y los deja en frmTrigger.NoTarjeta.
    /// </summary>
    public class numero_tarjeta : Form
    {
        public crear_pedidos1 frmTrigger;
        private TextBox txtTarjeta;
        private Button btnAceptar;

        public numero_tarjeta()
        {
            Text = "Número de Tarjeta";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 90);

            Controls.Add(new Label { Text = "Últimos 4 dígitos de la tarjeta:", Location = new Point(12, 15), AutoSize = true });
            txtTarjeta = new TextBox { Location = new Point(12, 40), Width = 150, MaxLength = 4 };
            btnAceptar = new Button { Text = "Aceptar", Location = new Point(190, 38), Width = 90 };
            btnAceptar.Click += btnAceptar_Click;
            Controls.Add(txtTarjeta);
            Controls.Add(btnAceptar);
            // Pressing Enter runs the same validation as clicking Aceptar.
            AcceptButton = btnAceptar;
        }

        public void btnAceptar_Click(object sender, EventArgs e)
        {
            // Fewer than four characters or any non-digit is rejected, for example "123" or
            // "12a4", and the dialog stays open.
            if (txtTarjeta.Text.Length != 4 || !txtTarjeta.Text.All(char.IsDigit))
            {
                MessageBox.Show("Escriba los últimos 4 dígitos de la tarjeta.");
                return;
            }
            frmTrigger.NoTarjeta = txtTarjeta.Text;
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
