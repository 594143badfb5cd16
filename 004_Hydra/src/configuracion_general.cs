using System;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Configuración de la estación desde el menú: los mismos datos del primer arranque, ya llenos; se aplican al volver a iniciar
    /// </summary>
    public class configuracion_general : ConfiguracionInicial
    {
        public configuracion_general()
        {
            Text = "Configuración General";
            ArchivoConfiguracion c = ArchivoConfiguracion.config;
            txtServidor.Text = c.IP;
            txtUsuarioBD.Text = c.BDUsuario;
            txtPassBD.Text = c.Pass;
            txtNombreBD.Text = c.BDDNombre;
            txtSubdominio.Text = c.Subdominio;
            txtImpresoraGenerica.Text = c.ImpresoraGenerica;
            txtUsuario.Text = c.LoginUsuario;
            chkTablet.Checked = c.ShouldUseTabletDesign;
            cbImpresora.SelectedIndex = Math.Min((int)c.Impresora, cbImpresora.Items.Count - 1);
            Button btnProbar = new Button { Text = "Probar conexión", Location = new Point(12, chkTablet.Top + 25), AutoSize = true };
            btnProbar.Click += btnProbar_Click;
            Controls.Add(btnProbar);
        }

        private void btnProbar_Click(object sender, EventArgs e)
        {
            HAgente.probarConexion();
            if (!HAgente.conn.conexionExistosa) MessageBox.Show("No se pudo conectar a la base de datos");
        }
    }
}
