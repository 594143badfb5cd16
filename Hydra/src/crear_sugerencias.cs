/*
 * Sends a suggestion of the chosen type, with an optional image. btnImagen_Click only stores the
 * picked file path. btnEnviar_Click validates the text and creates the suggestion to get its id.
 * If an image was picked, it uploads the file by FTP under a name built from that id and, when the
 * upload succeeds, stores that name on the suggestion. The form then clears itself for another
 * entry.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class crear_sugerencias : Form
    {
        private ComboBox cbTipo;
        private TextBox txtSugerencia;
        private Label lblImagen, lblEstado;
        private Button btnImagen, btnEnviar;
        /// <summary>
        /// An empty string means no image is attached; btnEnviar_Click resets it to that after each
        /// send.
        /// </summary>
        private string rutaImagen = "";

        public crear_sugerencias()
        {
            InitializeComponent();
        }

        private string Validar()
        {
            if (txtSugerencia.Text.Trim() == "") return "Escriba su sugerencia";
            return null;
        }

        private void btnImagen_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog { Filter = "Imágenes|*.jpg;*.jpeg;*.png;*.bmp" };
            if (ofd.ShowDialog() != DialogResult.OK) return;
            rutaImagen = ofd.FileName;
            lblImagen.Text = Path.GetFileName(rutaImagen);
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            string error = Validar();
            if (error != null)
            {
                MessageBox.Show(error);
                return;
            }
            int id = HAgente.CrearSugerencia(cbTipo.Text, txtSugerencia.Text.Trim(), "");
            if (id < 1)
            {
                MessageBox.Show("No se pudo enviar la sugerencia");
                return;
            }
            if (rutaImagen != "")
            {
                // Example: id 42 and a file photo.PNG give Sugerencia42.PNG, keeping the picked
                // file's extension as it is.
                string nombre = "Sugerencia" + id + Path.GetExtension(rutaImagen);
                if (new FTPManager.FTPManagerClass(HAgente.USUARIO_FTP, HAgente.PASS_FTP, HAgente.SourceFTP + "/sugerencias").UploadFile(rutaImagen, nombre))
                    HAgente.EditarSugerencia(id, nombre);
            }
            txtSugerencia.Clear();
            rutaImagen = lblImagen.Text = "";
            lblEstado.Text = "Sugerencia enviada. ¡Gracias!";
        }

        private void InitializeComponent()
        {
            cbTipo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 200 };
            cbTipo.Items.AddRange(new object[] { "Sugerencia", "Error", "Otro" });
            cbTipo.SelectedIndex = 0;
            txtSugerencia = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 44), Size = new Size(420, 180) };
            btnImagen = new Button { Text = "Adjuntar imagen...", Location = new Point(12, 234), AutoSize = true };
            lblImagen = new Label { Location = new Point(140, 240), AutoSize = true };
            btnEnviar = new Button { Text = "Enviar", Location = new Point(352, 234), AutoSize = true };
            lblEstado = new Label { Location = new Point(12, 272), AutoSize = true };
            btnImagen.Click += btnImagen_Click;
            btnEnviar.Click += btnEnviar_Click;
            Controls.AddRange(new Control[] { cbTipo, txtSugerencia, btnImagen, lblImagen, btnEnviar, lblEstado });
            ClientSize = new Size(444, 300);
            Text = "Enviar sugerencias";
        }
    }
}
