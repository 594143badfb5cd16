/*
 * Warning dialog saying the chosen product has no stock in the branch selected on the order form
 * reached through frmListar.triggerCP. The message is built in OnLoad, so frmListar must be
 * assigned before the dialog is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra
{
    /// <summary>
    /// Aviso de producto sin existencia al elegirlo para un pedido desde el catálogo frmListar.
    /// </summary>
    public class producto_agotado : Form
    {
        public listar_productos frmListar;
        private Label lblMensaje;

        public producto_agotado()
        {
            Text = "Producto Agotado";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(340, 110);

            lblMensaje = new Label { Location = new Point(12, 12), Size = new Size(316, 50), ForeColor = Color.Red };
            // The button's DialogResult closes the dialog with OK without needing a click handler.
            Button btnAceptar = new Button { Text = "Aceptar", Location = new Point(240, 72), Width = 88, DialogResult = DialogResult.OK };
            Controls.Add(lblMensaje);
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
        }

        protected override void OnLoad(EventArgs e)
        {
            // If frmListar or its order form is missing, the branch name is left empty.
            string sucursal = frmListar != null && frmListar.triggerCP != null ? frmListar.triggerCP.cbSucursal.Text : "";
            lblMensaje.Text = "El producto elegido no tiene existencia en la sucursal " + sucursal + "." + Environment.NewLine + "Elija otro producto.";
            base.OnLoad(e);
        }
    }
}
