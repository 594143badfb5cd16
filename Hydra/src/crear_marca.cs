/*
 * Asks for a brand name, refuses blank, invalid or existing names, adds the brand and, only on
 * success, returns OK with the name in MarcaCreada.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Creates a brand; on OK the caller reads its name from MarcaCreada.
    /// </summary>
    public class crear_marca : Form
    {
        public string MarcaCreada;

        private TextBox txtMarca;
        private Button btnGuardar;

        public crear_marca()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which sets the base title that the licence title is
            // appended to.
            Text += " ---(" + HAgente.LicenciaTitulo + ")";
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            string marca = txtMarca.Text.Trim();
            if (marca == "" || !HAgente.EsTextoValido(marca))
            {
                MessageBox.Show("Escriba un nombre válido para la marca.");
                return;
            }
            if (HAgente.VerificarExisteMarca(marca))
            {
                MessageBox.Show("Ya existe una marca con ese nombre.");
                return;
            }
            // A result below 1 is taken as a failed add, and MarcaCreada stays unset.
            if (HAgente.AgregarMarca(marca, "") < 1)
            {
                MessageBox.Show("Hubo un error al agregar la marca.");
                return;
            }
            MarcaCreada = marca;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            ClientSize = new Size(305, 78);
            Label label1 = new Label { Text = "Marca:", AutoSize = true, Location = new Point(12, 15) };
            txtMarca = new TextBox { Location = new Point(70, 12), Size = new Size(220, 20), MaxLength = 100 };
            btnGuardar = new Button { Text = "Guardar", Location = new Point(215, 42), Size = new Size(75, 25) };
            btnGuardar.Click += new EventHandler(btnGuardar_Click);
            Controls.AddRange(new Control[] { label1, txtMarca, btnGuardar });
            AcceptButton = btnGuardar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Crear Marca";
        }
    }
}
