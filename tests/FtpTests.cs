/*
 * Uploads an error text through ArchivoTexto, then uses FTPManagerClass on the errors folder of
 * the FTP source to check that the file arrived with content. It then checks that the file can be
 * deleted exactly once, and that asking for its size afterwards throws WebException.
 */
using System.Net;
using FTPManager;
using Hydra_API;
using MySqlAdapterP;
using Xunit;

namespace Hydra.Tests
{
    public class FtpTests
    {
        [Fact]
        public void ElErrorSeSubeAlFtpYSeBorraDespues()
        {
            ArchivoConfiguracion.config = ArchivoConfiguracion.config ?? new ArchivoConfiguracion(false);
            ArchivoConfiguracion.config.Subdominio = "127.0.0.1";

            ArchivoTexto error = new ArchivoTexto("Falla de prueba", "prueba", HAgente.SourceFTP, true);
            // Subir is a thread, and joining it waits for the upload to finish before the FTP
            // checks run.
            error.Subir.Join();
            string nombre = Forma.Campo<string>(error, "NombreArchivo");

            FTPManagerClass ftp = new FTPManagerClass(HAgente.USUARIO_FTP, HAgente.PASS_FTP, HAgente.SourceFTP + "/ImportacionesExcel/ErroresHydra");
            Assert.True(ftp.getFileSize(nombre) > 0);
            Assert.True(ftp.Delete(nombre));
            Assert.False(ftp.Delete(nombre));
            Assert.Throws<WebException>(() => ftp.getFileSize(nombre));
        }
    }
}
