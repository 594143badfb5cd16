using System.IO;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    public class ConfiguracionTests
    {
        [Fact]
        public void LaConfiguracionGuardadaSeLeeIgualAlIniciar()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(HAgente.ARCHIVO_CONFIG));
            ArchivoConfiguracion.config = new ArchivoConfiguracion(true, "caja1", ArchivoConfiguracion.IMPRESORA_ECLINE,
                "127.0.0.1", "hydra", "hydradev", "secreto", "127.0.0.1", "Generica");
            Assert.True(ArchivoConfiguracion.GuardarConfig());

            ArchivoConfiguracion.config = null;
            ArchivoConfiguracion.CargarArchivoConfig();

            Assert.Equal("127.0.0.1", ArchivoConfiguracion.config.IP);
            Assert.Equal("hydra", ArchivoConfiguracion.config.BDUsuario);
            Assert.Equal("hydradev", ArchivoConfiguracion.config.BDDNombre);
            Assert.Equal("secreto", ArchivoConfiguracion.config.Pass);
            Assert.Equal("caja1", ArchivoConfiguracion.config.LoginUsuario);
            Assert.Equal("EC Printer EC-PM-80320", ArchivoConfiguracion.config.Impresora_String);
            Assert.True(ArchivoConfiguracion.config.ShouldUseTabletDesign);
        }
    }
}
