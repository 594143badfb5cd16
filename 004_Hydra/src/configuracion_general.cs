using System;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class configuracion_general : Form
    {
        private TextBox txtIP, txtBDUsuario, txtPass, txtBDNombre, txtSubdominio, txtImpresoraGenerica;
        private ComboBox cbImpresora;
        private CheckBox chkTablet;
        private Button btnProbar, btnGuardar;

        public configuracion_general()
        {
            InitializeComponent();
            ArchivoConfiguracion c = ArchivoConfiguracion.config;
            txtIP.Text = c.IP;
            txtBDUsuario.Text = c.BDUsuario;
            txtPass.Text = c.Pass;
            txtBDNombre.Text = c.BDDNombre;
            txtSubdominio.Text = c.Subdominio;
            txtImpresoraGenerica.Text = c.ImpresoraGenerica;
            chkTablet.Checked = c.ShouldUseTabletDesign;
            cbImpresora.SelectedIndex = Math.Min((int)c.Impresora, cbImpresora.Items.Count - 1);
        }

        private void btnProbar_Click(object sender, EventArgs e)
        {
            HAgente.probarConexion();
            if (!HAgente.conn.conexionExistosa) MessageBox.Show("No se pudo conectar a la base de datos");
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            ArchivoConfiguracion c = ArchivoConfiguracion.config;
            c.IP = txtIP.Text.Trim();
            c.BDUsuario = txtBDUsuario.Text.Trim();
            c.Pass = txtPass.Text;
            c.BDDNombre = txtBDNombre.Text.Trim();
            c.Subdominio = txtSubdominio.Text.Trim();
            c.ImpresoraGenerica = txtImpresoraGenerica.Text.Trim();
            c.ShouldUseTabletDesign = chkTablet.Checked;
            HAgente._impresora = c.Impresora = (short)cbImpresora.SelectedIndex;
            if (!ArchivoConfiguracion.GuardarConfig()) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            TableLayoutPanel tabla = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            txtIP = new TextBox { Width = 220 };
            txtBDUsuario = new TextBox { Width = 220 };
            txtPass = new TextBox { Width = 220, PasswordChar = '*' };
            txtBDNombre = new TextBox { Width = 220 };
            txtSubdominio = new TextBox { Width = 220 };
            txtImpresoraGenerica = new TextBox { Width = 220 };
            cbImpresora = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
            cbImpresora.Items.AddRange(new object[] { "Epson TM-T20II", "EMPOP Bluetooth", "EMPOP USB", "EC-Line", "Genérica" });
            chkTablet = new CheckBox { Text = "Diseño para tableta", AutoSize = true };
            btnProbar = new Button { Text = "Probar conexión actual", AutoSize = true };
            btnGuardar = new Button { Text = "Guardar", AutoSize = true };
            btnProbar.Click += btnProbar_Click;
            btnGuardar.Click += btnGuardar_Click;
            string[] etiquetas = { "Servidor", "Usuario BD", "Contraseña BD", "Base de datos", "Subdominio (FTP/imágenes)", "Impresora de tickets", "Impresora genérica" };
            Control[] controles = { txtIP, txtBDUsuario, txtPass, txtBDNombre, txtSubdominio, cbImpresora, txtImpresoraGenerica };
            for (int i = 0; i < etiquetas.Length; i++)
            {
                tabla.Controls.Add(new Label { Text = etiquetas[i], AutoSize = true, Anchor = AnchorStyles.Left });
                tabla.Controls.Add(controles[i]);
            }
            tabla.Controls.AddRange(new Control[] { new Label(), chkTablet,
                new Label { Text = "La conexión y el diseño cambian al volver a iniciar.", AutoSize = true }, new Label(),
                btnProbar, btnGuardar });
            Controls.Add(tabla);
            AcceptButton = btnGuardar;
            ClientSize = new Size(460, 330);
            Text = "Configuración General";
        }
    }
}
