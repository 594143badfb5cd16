/*
 * Reuses the first-start setup form, filling its fields from ArchivoConfiguracion.config. It adds
 * a connection test, a branch list and two sync buttons below the tablet checkbox. Both sync
 * buttons call HAgente.SincronizarStock for the chosen branch, with false to pull it down and true
 * to push it up. After a successful pull, only the database text boxes are switched to the local
 * server; the stored configuration is not written here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Configuración de la estación desde el menú: los mismos datos del primer arranque, ya llenos; se aplican al volver a iniciar;
    /// baja la sucursal a la base local (hydradev_localhost) y sube a la nube lo hecho en ella
    /// </summary>
    public class configuracion_general : ConfiguracionInicial
    {
        private ComboBox cbSucursal;
        private ProgressBar pbSincronizar;
        private Label lblEstado;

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
            // The stored printer value is clamped to the last item, so a value of 5 with three
            // items selects index 2.
            cbImpresora.SelectedIndex = Math.Min((int)c.Impresora, cbImpresora.Items.Count - 1);
            Button btnProbar = new Button { Text = "Probar conexión", Location = new Point(12, chkTablet.Top + 25), AutoSize = true };
            btnProbar.Click += btnProbar_Click;
            Controls.Add(btnProbar);
            // New controls are placed relative to chkTablet so they sit below the inherited
            // layout, and ClientSize grows to y + 110 to fit them.
            int y = chkTablet.Top + 60;
            Controls.Add(new Label { Text = "Sucursal:", Location = new Point(12, y + 3), AutoSize = true });
            // Bound to the assigned branches with Id as value, which Sincronizar reads from
            // SelectedValue.
            cbSucursal = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(180, y), Size = new Size(165, 21),
                DisplayMember = "Nombre", ValueMember = "Id", DataSource = HAgente.IdsSucursalesAsignadas };
            Button btnBajar = new Button { Text = "Bajar a local", Location = new Point(12, y + 30), AutoSize = true };
            btnBajar.Click += btnBajar_Click;
            Button btnSubir = new Button { Text = "Subir a la nube", Location = new Point(180, y + 30), AutoSize = true };
            btnSubir.Click += btnSubir_Click;
            pbSincronizar = new ProgressBar { Location = new Point(12, y + 60), Size = new Size(333, 20) };
            lblEstado = new Label { Location = new Point(12, y + 85), Size = new Size(333, 20) };
            Controls.AddRange(new Control[] { cbSucursal, btnBajar, btnSubir, pbSincronizar, lblEstado });
            ClientSize = new Size(360, y + 110);
        }

        private void btnProbar_Click(object sender, EventArgs e)
        {
            HAgente.probarConexion();
            // The result is read from conexionExistosa after probarConexion; only a failure
            // produces a message.
            if (!HAgente.conn.conexionExistosa) MessageBox.Show("No se pudo conectar a la base de datos");
        }

        private void btnBajar_Click(object sender, EventArgs e)
        {
            // Only a pull that returns no errors repoints the fields to localhost with the local
            // user, password and database name.
            if (Sincronizar(false))
            {
                txtServidor.Text = "localhost";
                txtUsuarioBD.Text = HAgente.UserLocal;
                txtPassBD.Text = HAgente.PassLocal;
                txtNombreBD.Text = "hydradev_localhost";
            }
        }

        private void btnSubir_Click(object sender, EventArgs e)
        {
            Sincronizar(true);
        }

        private bool Sincronizar(bool EnLinea)
        {
            // SincronizarStock receives locals by ref, so it can drive the bar and label, but any
            // reassignment it makes reaches only these copies.
            ProgressBar barra = pbSincronizar;
            Label estado = lblEstado;
            // If no branch is selected, Convert.ToInt32 turns a null SelectedValue into 0.
            List<string> errores = HAgente.SincronizarStock(EnLinea, Convert.ToInt32(cbSucursal.SelectedValue), ref barra, ref estado);
            // An empty error list means success, both for the message and for the return value.
            MessageBox.Show(errores.Count == 0 ? "Sincronización terminada." : string.Join(Environment.NewLine, errores));
            return errores.Count == 0;
        }
    }
}
