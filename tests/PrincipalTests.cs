using Hydra_API;
using Xunit;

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
                HAgente.Eventos.ActualizarForma();
                Assert.True(ventana.pedidosToolStripMenuItem.Enabled);
                Assert.True(ventana.crearPedidos1ToolStripMenuItem.Enabled);

                HAgente.LicenciaDisponible = false;
                HAgente.Eventos.ActualizarForma();
                Assert.False(ventana.pedidosToolStripMenuItem.Enabled);
                Assert.False(ventana.crearPedidos1ToolStripMenuItem.Enabled);
                Assert.True(ventana.salirToolStripMenuItem.Enabled);

                HAgente.LicenciaDisponible = true;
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
    }
}
