/*
 * A dialog for choosing the three invoice payment codes. Each combo lists the display keys of an
 * efV3 catalog dictionary and starts on the key whose code is already in the shared dictionary.
 * Aceptar writes the codes back only when all three are chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using efV3;

namespace Hydra
{
    /// <summary>
    /// Confirma o cambia forma de pago, método de pago y uso del CFDI; escribe los códigos del
    /// catálogo en el diccionario recibido (claves FormaDePago, MetodoDePago y UsoCfdi).
    /// </summary>
    public class frmDatosFactura : Form
    {
        private Dictionary<string, string> datos;
        private ComboBox cbFormaDePago, cbMetodoDePago, cbUsoCfdi;

        public frmDatosFactura(string metodoPago, ref Dictionary<string, string> datosDePago)
        {
            // This is the same dictionary object the caller passed, so codes written here are
            // visible to the caller after the dialog closes.
            datos = datosDePago;
            Text = "Datos de la Factura";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 175);

            Controls.Add(new Label { Text = "Pago del pedido: " + metodoPago, Location = new Point(12, 12), AutoSize = true });
            cbFormaDePago = Combo("Forma de pago:", 40, Catalogo.FormaDePago, "FormaDePago");
            cbMetodoDePago = Combo("Método de pago:", 70, Catalogo.MetodoDePago, "MetodoDePago");
            cbUsoCfdi = Combo("Uso del CFDI:", 100, Catalogo.UsoCfdi, "UsoCfdi");

            Button btnAceptar = new Button { Text = "Aceptar", Location = new Point(255, 135), Width = 90 };
            btnAceptar.Click += btnAceptar_Click;
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
        }

        private ComboBox Combo(string titulo, int y, Dictionary<string, string> catalogo, string clave)
        {
            // The label sits 3 pixels lower than its combo so their text lines up; the rows are at
            // y = 40, 70 and 100.
            Controls.Add(new Label { Text = titulo, Location = new Point(12, y + 3), AutoSize = true });
            ComboBox cb = new ComboBox { Location = new Point(130, y), Width = 215, DropDownStyle = ComboBoxStyle.DropDownList };
            cb.Items.AddRange(catalogo.Keys.ToArray());
            string valor;
            if (datos.TryGetValue(clave, out valor))
                cb.SelectedItem = catalogo.FirstOrDefault(x => x.Value == valor).Key;
            Controls.Add(cb);
            return cb;
        }

        public void btnAceptar_Click(object sender, EventArgs e)
        {
            if (cbFormaDePago.SelectedIndex == -1 || cbMetodoDePago.SelectedIndex == -1 || cbUsoCfdi.SelectedIndex == -1)
            {
                MessageBox.Show("Seleccione forma de pago, método de pago y uso del CFDI.");
                return;
            }
            // The combo text is one of the catalog's keys, so the indexer finds its code.
            datos["FormaDePago"] = Catalogo.FormaDePago[cbFormaDePago.Text];
            datos["MetodoDePago"] = Catalogo.MetodoDePago[cbMetodoDePago.Text];
            datos["UsoCfdi"] = Catalogo.UsoCfdi[cbUsoCfdi.Text];
            DialogResult = DialogResult.OK;
        }
    }
}
