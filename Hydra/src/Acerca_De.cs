/*
 * Builds a fixed-size about dialog entirely in code. One label shows the running assembly's
 * version plus the licence title and user, read from HAgente when the form is constructed. One
 * button closes the dialog.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class Acerca_De : Form
    {
        public Acerca_De()
        {
            Label lblInfo = new Label
            {
                Text = "Hydra\nPunto de venta y administración\n\nVersión " + Assembly.GetExecutingAssembly().GetName().Version
                       + "\nLicencia: " + HAgente.LicenciaTitulo + "\nUsuario: " + HAgente.Usuario,
                Location = new Point(16, 16), AutoSize = true, Font = new Font(Font.FontFamily, 10F)
            };
            Button btnCerrar = new Button { Text = "Cerrar", DialogResult = DialogResult.OK, Location = new Point(200, 150), AutoSize = true };
            Controls.AddRange(new Control[] { lblInfo, btnCerrar });
            // The same button answers both Enter and Escape, and its OK DialogResult closes the
            // form when it is shown modally.
            AcceptButton = CancelButton = btnCerrar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 190);
            Text = "Acerca De";
        }
    }
}
