/*
 * Checks startup state in two steps. First, a configuration saved with GuardarConfig reads back
 * field by field after the static config is cleared. Second, choosing a licence row through
 * SeleccionLicencia.EstablecerSesion fills HAgente's static session fields, fiscal data, and
 * branch and licence lists.
 */
using System.Data;
using System.IO;
using System.Linq;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    public class InicioTests
    {
        [Fact]
        public void LaConfiguracionGuardadaSeLeeIgualAlIniciar()
        {
            ArchivoConfiguracion.config = new ArchivoConfiguracion(true, "caja1", ArchivoConfiguracion.IMPRESORA_ECLINE,
                "127.0.0.1", "hydra", "hydradev", "secreto", "127.0.0.1", "Generica");
            Assert.True(ArchivoConfiguracion.GuardarConfig());

            // Clearing the static config first makes the assertions check values loaded from the
            // saved file, not the object that was just saved.
            ArchivoConfiguracion.config = null;
            ArchivoConfiguracion.CargarArchivoConfig();

            Assert.Equal("127.0.0.1", ArchivoConfiguracion.config.IP);
            Assert.Equal("hydra", ArchivoConfiguracion.config.BDUsuario);
            Assert.Equal("hydradev", ArchivoConfiguracion.config.BDDNombre);
            Assert.Equal("secreto", ArchivoConfiguracion.config.Pass);
            Assert.Equal("caja1", ArchivoConfiguracion.config.LoginUsuario);
            // The printer constant passed to the constructor comes back as its printer name
            // string.
            Assert.Equal("EC Printer EC-PM-80320", ArchivoConfiguracion.config.Impresora_String);
            Assert.True(ArchivoConfiguracion.config.ShouldUseTabletDesign);
        }

        [Fact]
        public void LaLicenciaElegidaDejaElEstadoDeSesion()
        {
            Sesion.Iniciar();
            // Resetting these first shows that EstablecerSesion itself sets them, not
            // Sesion.Iniciar.
            HAgente.LicenciaDisponible = false;
            HAgente.htDatosFiscales.Clear();

            // Takes the first assigned licence; the assertion on LicenciaId checks that it is the
            // session's own licence.
            SeleccionLicencia.EstablecerSesion(HAgente.LicenciasAsignadas.Rows[0]);

            Assert.Equal(Sesion.IdLicencia, HAgente.LicenciaId);
            Assert.True(HAgente.LicenciaDisponible);
            Assert.Equal(HAgente.NORMAL, HAgente.TipoAbastecimiento);
            Assert.Equal("Marca", HAgente.ClasificacionProductos);
            Assert.Equal("XAXX010101000", HAgente.htDatosFiscales["RFC"]);
            Assert.Equal("usuario-pac", HAgente.htDatosFiscales["UsuarioFis"]);
            Assert.Equal("token-pac", HAgente.htDatosFiscales["Token"]);
            Assert.Equal("Reforma", HAgente.htDatosFiscales["CalleFis"]);
            Assert.Contains(Sesion.IdSucursal.ToString(), HAgente.IdsSucursalesAsignadas.Rows.Cast<DataRow>().Select(r => r["Id"].ToString()));
            Assert.Contains(Sesion.IdLicencia.ToString(), HAgente.LicenciasHermanas.Rows.Cast<DataRow>().Select(r => r["Id"].ToString()));
        }
    }
}
