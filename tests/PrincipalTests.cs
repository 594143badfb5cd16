/*
 * Checks that the main window `principal` follows the static state of `HAgente`, and that its
 * open-cash-drawer menu reaches each printer type. Each test starts a session and then changes
 * static `HAgente` settings such as the license, the local-host flag and the configured printer.
 * The license and local-host test re-reads the menus after each change by calling
 * `ActualizarForma`. `Tamano` and `Recibido`, imported from `ImpresorasTests`, measure what a
 * named printer received after a given size. Settings restored in `finally` blocks go back to
 * their earlier values even when an assertion fails.
 */
using System.Linq;
using Hydra_API;
using Xunit;
using static Hydra.Tests.ImpresorasTests;

namespace Hydra.Tests
{
    public class PrincipalTests
    {
        [Fact]
        public void ElMenuSigueALaLicenciaYEnLaBaseLocalSoloQuedanLosMenusPrincipales()
        {
            Sesion.Iniciar();
            using (var ventana = new principal())
            {
                ventana.Show();
                // The menus are read only after `ActualizarForma` runs, so each change to
                // `HAgente` is followed by this call before any assertion.
                HAgente.Eventos.ActualizarForma();
                Assert.True(ventana.pedidosToolStripMenuItem.Enabled);
                Assert.True(ventana.crearPedidos1ToolStripMenuItem.Enabled);

                HAgente.LicenciaDisponible = false;
                HAgente.Eventos.ActualizarForma();
                // With no license both order menus turn off, while Salir stays enabled.
                Assert.False(ventana.pedidosToolStripMenuItem.Enabled);
                Assert.False(ventana.crearPedidos1ToolStripMenuItem.Enabled);
                Assert.True(ventana.salirToolStripMenuItem.Enabled);

                HAgente.LicenciaDisponible = true;
                // Local-host mode hides menus rather than disabling them, so these checks read
                // `Visible`; the `finally` puts the flag back even if an assertion fails.
                HAgente.EstoyEnLocalHost = true;
                try
                {
                    HAgente.Eventos.ActualizarForma();
                    Assert.True(ventana.pedidosToolStripMenuItem.Visible);
                    Assert.True(ventana.clientesToolStripMenuItem.Visible);
                    Assert.False(ventana.reportesToolStripMenuItem.Visible);
                    Assert.False(ventana.sucursalesToolStripMenuItem.Visible);
                }
                finally { HAgente.EstoyEnLocalHost = false; }
            }
        }
        [Fact]
        public void AbrirCajaLlegaALaImpresoraDeCadaTipo()
        {
            Sesion.Iniciar();
            // The printer type is saved here and restored in `finally`, because the test switches
            // it three times.
            short configurada = HAgente.ImpresoraConfigurada;
            try
            {
                using (var ventana = new principal())
                {
                    HAgente.ImpresoraConfigurada = ArchivoConfiguracion.IMPRESORA_EPSON;
                    // `Tamano` takes the printer's size before the click, and `Recibido` returns
                    // only what came after it, so earlier output to the same printer is not
                    // counted.
                    long antes = Tamano("EPSON_TM-T20II_Receipt5");
                    Forma.Clic(ventana, "abrirCajaToolStripMenuItem_Click");
                    // The bytes expected for the Epson printer.
                    Assert.Equal(new byte[] { 27, 112, 48, 55, 121 }, Recibido("EPSON_TM-T20II_Receipt5", antes));

                    HAgente.ImpresoraConfigurada = ArchivoConfiguracion.IMPRESORA_ECLINE;
                    antes = Tamano("EC_Printer_EC-PM-80320");
                    Forma.Clic(ventana, "abrirCajaToolStripMenuItem_Click");
                    Assert.Equal(new byte[] { 27, 112, 0, 40, 63 }, Recibido("EC_Printer_EC-PM-80320", antes));

                    HAgente.ImpresoraConfigurada = ArchivoConfiguracion.IMPRESORA_EMPOP_USB;
                    // Earlier writes to this Star port are removed, so the lookup below sees only
                    // what this click wrote.
                    StarMicronics.StarIO.Factory.Escrito.Remove("usbprn:Star POP10");
                    Forma.Clic(ventana, "abrirCajaToolStripMenuItem_Click");
                    // The Star printer's written bytes are read as UTF-8 text and compared with
                    // the `Ticketmpop.AbrirCaja` string.
                    Assert.Equal(Ticketmpop.AbrirCaja, System.Text.Encoding.UTF8.GetString(StarMicronics.StarIO.Factory.Escrito["usbprn:Star POP10"].ToArray()));
                }
            }
            finally { HAgente.ImpresoraConfigurada = configurada; }
        }
    }
}
