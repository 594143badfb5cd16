using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    public class SincronizacionTests
    {
        // The sync names its databases: the cloud's tables are listed from schema hydradev and the copy is hydradev_localhost.
        // hydradev is made anew: tables other tests create at run time (characteristics) have no LicenciaId and stop the download.
        [Fact]
        public void BajarLaSucursalVenderSinConexionYSubirLaVenta()
        {
            string bd = Sesion.BaseDeDatos;
            Sesion.BaseDeDatos = "hydradev";
            try
            {
                Sesion.Iniciar(nueva: true);
                HAgente.AgregarMarca("Marca", "");
                int producto = HAgente.CrearProducto("", "S-001", "Playera", "", "Marca", 1, "0", new List<decimal> { 100, 0, 0, 0 }, "-1", "")[0];
                HAgente.ActualizarAlmacenDeSucursales("S-001", 10);
                string almacen = "SELECT Id, TotalSucursal FROM almacen_general WHERE IdProducto=" + producto + " AND IdSucursal=" + Sesion.IdSucursal;
                int idAlmacen = Convert.ToInt32(Sesion.Consultar(almacen).Rows[0]["Id"]);
                string nube = HAgente.CONN_STRING;
                ProgressBar barra = new ProgressBar();
                Label estado = new Label();

                Assert.Empty(HAgente.SincronizarStock(false, Sesion.IdSucursal, ref barra, ref estado));

                HAgente.CONN_STRING = ConfiguracionInicial.CadenaConexion(new ArchivoConfiguracion(false, "", 0, "localhost", HAgente.UserLocal,
                    "hydradev_localhost", HAgente.PassLocal, "127.0.0.1"));
                Assert.True(HAgente.EstoyEnLocalHost);
                Assert.Equal(Sesion.IdSucursal.ToString(), HAgente.ObteneridSucursalesAsignadas().Rows[0]["Id"].ToString());
                var linea = new Hashtable { { "IdProducto", producto }, { "CantidadProducto", 3 }, { "PrecioBruto", 100 }, { "Importe", 300 },
                    { "IDALMACENRUTA", idAlmacen }, { "CANTIDADALMACENRUTA", 10 } };
                int pedido = HAgente.CrearPedido(HAgente.ACTIVO, -1, 300, "", new[] { linea }, HAgente.IdAgenteAsignado, Sesion.IdSucursal, -1, 1, NoTarjeta: "");
                Assert.True(pedido > 0);

                HAgente.CONN_STRING = nube;
                // Meanwhile a sale in the cloud takes the offline order's number: the upload gives it a new one.
                HAgente.CrearPedido(HAgente.ACTIVO, -1, 50, "", new Hashtable[0], HAgente.IdAgenteAsignado, Sesion.IdSucursal, -1, 1, NoTarjeta: "");
                Assert.Empty(HAgente.SincronizarStock(true, Sesion.IdSucursal, ref barra, ref estado));

                var subido = Sesion.Consultar("SELECT p.Online, pp.CantidadProducto FROM pedidos1 p JOIN productos_pedidos pp ON pp.IdPedido = p.Id WHERE p.LicenciaId=" + Sesion.IdLicencia);
                Assert.Equal(1, subido.Rows.Count);
                Assert.Equal("2", subido.Rows[0]["Online"].ToString());
                Assert.Equal(3, Convert.ToInt32(subido.Rows[0]["CantidadProducto"]));
                Assert.Equal(7, Convert.ToInt32(Sesion.Consultar(almacen).Rows[0]["TotalSucursal"]));
            }
            finally
            {
                // Other tests read information_schema without naming the database: the copy must not stay beside them
                Sesion.Ejecutar("DROP DATABASE IF EXISTS hydradev_localhost");
                Sesion.BaseDeDatos = bd;
            }
        }
    }
}
