/*
 * These xUnit tests call HAgente directly, without forms: they create a client and read it back
 * through the search and by id, and check that LoginInit refuses a user who is unknown, has the
 * wrong password, or has no current license. Each test starts from Sesion.Iniciar.
 */
using System;
using System.Data;
using System.Linq;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    public class BaseDeDatosTests
    {
        [Fact]
        public void UnClienteCreadoSeEncuentraEnLaLicencia()
        {
            Sesion.Iniciar();
            int id = HAgente.CrearCliente("Lucía", "Ramos", "Soto", "5511112222", "", "", "", "lucia@correo.test", "", "Tienda", "", "", "",
                new DateTime(1990, 5, 17), "Femenino", "RASL900517AB1", "Juárez", "", "10", "Centro", "Cuauhtémoc", "CDMX", "06000",
                "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Efectivo", "Normal", "Efectivo", "", "", 0, 150.5, true, Sesion.IdSucursal, -1);

            Assert.True(id > 0);
            // The client search returns a DataTable; Select with the Id filter and Single() check
            // that the new client appears once.
            DataRow fila = HAgente.BuscarClientes(new[] { "Nombre", "Email" }).Select("Id = " + id).Single();
            Assert.Equal("lucia@correo.test", fila["Email"]);
            // A client with no purchases shows "Sin Compra", and its origin branch is the
            // session's branch, listed as Matriz.
            Assert.Equal("Sin Compra", fila["UltimaCompra"]);
            Assert.Equal("Matriz", fila["SucursalOrigen"]);
            var cliente = HAgente.ObtenerClienteById(id);
            Assert.Equal("RASL900517AB1", cliente["RFC"]);
            // The mobile user name is "c-", the license title, a hyphen and the client id.
            Assert.Equal("c-" + HAgente.LicenciaTitulo + "-" + id, cliente["UsuarioMovil"]);
        }

        [Fact]
        public void ElLoginRechazaAUnUsuarioInexistenteOConOtraContrasena()
        {
            Sesion.Iniciar();
            HAgente.CrearUsuario("", HAgente.TU_VENTAS, "cajero1", "clave1", "Luis", "Mora", "Gil", "", "", "", "", "", "", "", "",
                DateTime.Today.AddYears(-25), "Masculino", "", "", "", "", "", "", "", "", "", -1);

            Assert.Equal(HAgente.ERR_USUARIO_INEXISTENTE, HAgente.LoginInit("nadie", "clave1"));
            // A password differing only in letter case is refused with the same code as an unknown
            // user, so the comparison is case-sensitive and gives no separate wrong-password code.
            Assert.Equal(HAgente.ERR_USUARIO_INEXISTENTE, HAgente.LoginInit("cajero1", "Clave1"));
        }

        [Fact]
        public void ElLoginRechazaAUnUsuarioSinLicenciaVigente()
        {
            Sesion.Iniciar();
            int usuario = HAgente.CrearUsuario("", HAgente.TU_VENTAS, "cajero2", "clave2", "Eva", "Cruz", "Paz", "", "", "", "", "", "", "", "",
                DateTime.Today.AddYears(-25), "Femenino", "", "", "", "", "", "", "", "", "", -1);
            // Creates two licenses for the user: one that expired yesterday and one valid for a
            // year that is made inactive below, so neither is current.
            foreach (var (nombre, expira) in new[] { ("Vencida", DateTime.Today.AddDays(-1)), ("Inactiva", DateTime.Today.AddYears(1)) })
            {
                HAgente.CrearLicencia(nombre, "Multiple", 1, 1, DateTime.Today.AddYears(-1), expira, 0, "", "", false, false, false, false, false, "Marca",
                    "", "", "", "", "", "", "", "", "", 1, "B", "", "", "México", "", 0);
                // The newest Id is taken as the license just created, which holds as long as
                // nothing else adds licenses meanwhile.
                int licencia = Convert.ToInt32(Sesion.Consultar("SELECT MAX(Id) FROM licencias").Rows[0][0]);
                HAgente.AsignarLicenciaUsuario(usuario, licencia, false);
            }
            // MAX(Id) is the second license created in the loop, the one still in date, which is
            // now set INACTIVO.
            HAgente.EditarLicencia(Convert.ToInt32(Sesion.Consultar("SELECT MAX(Id) FROM licencias").Rows[0][0]), HAgente.INACTIVO);

            Assert.Equal(HAgente.ERR_USUARIO_SIN_LICENCIAS, HAgente.LoginInit("cajero2", "clave2"));
        }
    }
}
