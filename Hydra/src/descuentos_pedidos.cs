/*
 * A dialog that copies the discount settings out of a crear_pedidos1 form when frmTrigger is set,
 * and writes them back when Aplicar is clicked. The three rows of controls are kept in parallel
 * arrays. frmTrigger must be assigned before Aplicar is clicked, because the click handler writes
 * through it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra
{
    /// <summary>
    /// Descuentos A, B y C del pedido (al total, en %) y de producto (a las filas marcadas, en %).
    /// Lee y escribe los campos de descuento de la pantalla de venta frmTrigger.
    /// </summary>
    public class descuentos_pedidos : Form
    {
        private crear_pedidos1 trigger;
        /// <summary>
        /// Index i stands for discount letter 'A' + i in all three arrays; the check box marks
        /// whether that order discount is on.
        /// </summary>
        private CheckBox[] chPedido = new CheckBox[3];
        private NumericUpDown[] nudPedido = new NumericUpDown[3];
        private NumericUpDown[] nudProducto = new NumericUpDown[3];

        public descuentos_pedidos()
        {
            Text = "Descuentos";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(330, 170);

            Controls.Add(new Label { Text = "Al pedido (%)", Location = new Point(40, 10), AutoSize = true });
            Controls.Add(new Label { Text = "A productos (%)", Location = new Point(190, 10), AutoSize = true });
            // Each row sits 30 pixels below the previous one: y = 35, 65 and 95 for A, B and C.
            for (int i = 0; i < 3; i++)
            {
                string letra = ((char)('A' + i)).ToString();
                chPedido[i] = new CheckBox { Text = letra, Location = new Point(12, 35 + i * 30), Width = 40 };
                // No Minimum or Maximum is set, so the default 0 to 100 range applies, and a value
                // from the order outside it makes the frmTrigger setter throw.
                nudPedido[i] = new NumericUpDown { Location = new Point(55, 35 + i * 30), Width = 80, DecimalPlaces = 2 };
                nudProducto[i] = new NumericUpDown { Location = new Point(190, 35 + i * 30), Width = 80, DecimalPlaces = 2 };
                Controls.AddRange(new Control[] { chPedido[i], nudPedido[i], nudProducto[i] });
            }
            Button btnAceptar = new Button { Text = "Aplicar", Location = new Point(230, 130), Width = 85 };
            btnAceptar.Click += btnAceptar_Click;
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
        }

        public crear_pedidos1 frmTrigger
        {
            get { return trigger; }
            set
            {
                trigger = value;
                chPedido[0].Checked = value.desA; chPedido[1].Checked = value.desB; chPedido[2].Checked = value.desC;
                nudPedido[0].Value = value.BDesA; nudPedido[1].Value = value.BDesB; nudPedido[2].Value = value.BDesC;
                nudProducto[0].Value = value.dProdA; nudProducto[1].Value = value.dProdB; nudProducto[2].Value = value.dProdC;
            }
        }

        public void btnAceptar_Click(object sender, EventArgs e)
        {
            trigger.desA = chPedido[0].Checked; trigger.desB = chPedido[1].Checked; trigger.desC = chPedido[2].Checked;
            trigger.BDesA = nudPedido[0].Value; trigger.BDesB = nudPedido[1].Value; trigger.BDesC = nudPedido[2].Value;
            trigger.dProdA = nudProducto[0].Value; trigger.dProdB = nudProducto[1].Value; trigger.dProdC = nudProducto[2].Value;
            // Descuentos is set to true on every Aplicar, even when all values are zero; setting
            // DialogResult then closes a dialog shown with ShowDialog.
            trigger.Descuentos = true;
            DialogResult = DialogResult.OK;
        }
    }
}
