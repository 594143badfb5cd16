/*
 * Startup sequence: load the configuration, run first-time setup when there is none, and build the
 * connection string. After that, require a successful login and a license choice before running
 * the main form.
 */
using Hydra_API;
using System;
using System.Windows.Forms;

namespace Hydra {
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ArchivoConfiguracion.CargarArchivoConfig();
            // Without a saved configuration, the program exits unless the initial setup dialog
            // returns OK.
            if (ArchivoConfiguracion.config == null && new ConfiguracionInicial().ShowDialog() != DialogResult.OK)
                return;
            HAgente.CONN_STRING = ConfiguracionInicial.CadenaConexion(ArchivoConfiguracion.config);

            if (new Login().ShowDialog() != DialogResult.OK)
                return;

            principal Principal = new principal(HAgente.ShouldUseTabletDesign);
            // Runs before Application.Run, once the main form exists.
            HAgente.Eventos.ActualizarForma();
            Application.Run(Principal);
        }
    }
}
