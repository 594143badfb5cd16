/*
 * Writes purchase orders and their revision history as multi-statement SQL scripts, each run in
 * one ExecuteQuery call. An order has a base row in ordenes_compra, header revisions in
 * ordenes_compra_historial keyed by Id and Rev, and product lines in productos_ordenados keyed by
 * IdOrden and Rev. CrearOrden writes revision 1, GenerarHistorialOrdenCompra appends revision
 * max+1, and the readers return the latest or a chosen revision. License and user come from
 * HAgente globals, and text values pass through Escapar before they are placed inside quotes.
 */
using MySqlAdapterP;
using System;
using System.Collections;
using System.Data;
using System.Globalization;


namespace Hydra_API
{
    public class Ordenes_de_Compra
    {
        /// <summary>
        /// Convert.ToString turns null into "", and EscapeString escapes quote characters; callers
        /// still add the surrounding quotes.
        /// </summary>
        private static string Escapar(object valor)
        {
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(Convert.ToString(valor));
        }

        public Boolean CrearOrden(MySqlAdapter con, Hashtable htOrden,DataTable dtProductos)
        {
            #region CREAR ORDEN

            // LAST_INSERT_ID is saved into the session variable @OrdenId right after the insert;
            // the history and product statements read it, so this statement must come first in the
            // same script.
            String QueryCrearOrdenEnMysql =
                    "INSERT INTO ordenes_compra (IdProveedor,LicenciaId,FechaCreacion,FechaEstimada,IdUsuarioEdicion, RazonSocial, NomProveedor, TelefonoLocal1, TelefonoLocal2, TelefonoLocal3, CelularContacto, Email, NotasGenerales)  " +
                    "VALUES (" + Convert.ToInt64(htOrden["IdProveedor"]) + "," + HAgente.LicenciaId + ",NOW(), '" + con.Date(Convert.ToDateTime(htOrden["FechaEstimada"])) + "' , " + HAgente.UsuarioId + ", '" + Escapar(htOrden["RazonSocial"]) + "', '" + Escapar(htOrden["NomProveedor"]) + "', '" + Escapar(htOrden["TelefonoLocal1"]) + "', " +
                    " '" + Escapar(htOrden["TelefonoLocal2"]) + "', '" + Escapar(htOrden["TelefonoLocal3"]) + "', '" + Escapar(htOrden["CelularContacto"]) + "', '" + Escapar(htOrden["Email"]) + "' , '" + Escapar(htOrden["NotasGenerales"]) + "'); SET @OrdenId = LAST_INSERT_ID();";

            // The first history row reuses the new order Id with Rev 1, and no Status is set.
            String QueryOrdenCompraHistorial =
                "INSERT INTO ordenes_compra_historial (Id, IdProveedor,LicenciaId,FechaCreacion,FechaEstimada,IdUsuarioEdicion, RazonSocial, NomProveedor, TelefonoLocal1, TelefonoLocal2, TelefonoLocal3, CelularContacto, Email, Rev,NotasGenerales)  " +
                "VALUES (@OrdenId, " + Convert.ToInt64(htOrden["IdProveedor"]) + "," + HAgente.LicenciaId + " , NOW(), '" + con.Date(Convert.ToDateTime(htOrden["FechaEstimada"])) + "' , " + HAgente.UsuarioId + ", '" + Escapar(htOrden["RazonSocial"]) + "', '" + Escapar(htOrden["NomProveedor"]) + "', '" + Escapar(htOrden["TelefonoLocal1"]) + "', " +
                " '" + Escapar(htOrden["TelefonoLocal2"]) + "', '" + Escapar(htOrden["TelefonoLocal3"]) + "', '" + Escapar(htOrden["CelularContacto"]) + "', '" + Escapar(htOrden["Email"]) + "', 1 , '" + Escapar(htOrden["NotasGenerales"]) + "');";

            String QueryCrearProductosPorOrden = String.Empty;
            foreach (DataRow dr in dtProductos.Rows)
            {
                // Cantidad uses the invariant culture, so 2.5 is written as "2.5" even where the
                // current culture would write "2,5" and add an extra value to the VALUES list;
                // every line is tagged Rev 1.
                QueryCrearProductosPorOrden +=
                    "INSERT INTO productos_ordenados (IdOrden, Rev , NomProducto, Descripcion, Cantidad, QRProducto) " +
                    "VALUES (@OrdenId, 1 , '" + Escapar(dr["NomProducto"]) + "', '" + Escapar(dr["Descripcion"]) + "', " + Convert.ToDecimal(dr["Cantidad"]).ToString(CultureInfo.InvariantCulture) + ", '" + Escapar(dr["QRProducto"]) + "');"
                    + Environment.NewLine;
            }

            // The order of concatenation matters: @OrdenId exists only after the first part has
            // run.
            String QueryCrearOrden = QueryCrearOrdenEnMysql + QueryOrdenCompraHistorial + QueryCrearProductosPorOrden;

            #endregion

            return con.ExecuteQuery(QueryCrearOrden);
        }


        public DataTable ObtenerOrdenes(MySqlAdapter con)
        {
            // Returns the latest revision of each order for the current license; if order 10 has
            // revisions 1, 2 and 3, only the Rev 3 row comes back.
            String sqlQuery = "SELECT * FROM ordenes_compra_historial WHERE (Id, Rev) IN (SELECT Id, Max(Rev) FROM ordenes_compra_historial GROUP BY Id) AND LicenciaId = " + HAgente.LicenciaId;
            return con.GetTable(sqlQuery);
        }

        public Hashtable ObtenerOrdenDeCompraPorId(MySqlAdapter con, int OrdenId, int Rev)
        {
            // Rev 0 drops the revision filter.
            String sqlQuery = "SELECT * FROM ordenes_compra_historial WHERE Id = " + OrdenId + (Rev != 0 ? " AND Rev = " + Rev : "");
            return con.GetHashTable(sqlQuery);
        }

        public DataTable ObtenerProductosOrdenadosPorIdOrden(MySqlAdapter con, int OrdenId, int Rev)
        {
            // With Rev 0, product lines from all revisions come back together.
            String sqlQuery = "SELECT * FROM productos_ordenados WHERE IdOrden = " + OrdenId + (Rev != 0 ? " AND Rev = " + Rev : "");
            return con.GetTable(sqlQuery);
        }

        public Boolean GenerarHistorialOrdenCompra(MySqlAdapter con, Int32 OrdenId, Hashtable htDatosOrden, DataTable dtArticulos)
        {

            // @MaxRev is set first, in the same script, so that all the inserts that follow share
            // one revision number.
            string QueryHistorialCompra =
                @"SET @MaxRev = (SELECT MAX(Rev) FROM ordenes_compra_historial WHERE Id = " + OrdenId + "); " +
               "INSERT INTO ordenes_compra_historial " +
                "(Id, IdProveedor, LicenciaId, IdInvoice, PDF, FechaCreacion, FechaEstimada, IdUsuarioEdicion, Status, RazonSocial, NomProveedor, TelefonoLocal1, TelefonoLocal2, TelefonoLocal3, CelularContacto, Email, Rev, NotasGenerales) " +
                "VALUES (" + OrdenId + "," + Convert.ToInt64(htDatosOrden["IdProveedor"]) + "," + HAgente.LicenciaId + ",'" +
                Escapar(htDatosOrden["IdInvoice"]) + "','" + Escapar(htDatosOrden["PDF"]) + "'," + con.DateNow() + ",'" + con.Date(Convert.ToDateTime(htDatosOrden["FechaEstimada"])) + "'," + HAgente.UsuarioId + ",'"
                + Escapar(htDatosOrden["Status"]) + "','" + Escapar(htDatosOrden["RazonSocial"]) + "'," + "'" + Escapar(htDatosOrden["NomProveedor"]) + "','" + Escapar(htDatosOrden["TelefonoLocal1"]) + "','" + Escapar(htDatosOrden["TelefonoLocal2"]) + "','" +
                Escapar(htDatosOrden["TelefonoLocal3"]) + "', '" + Escapar(htDatosOrden["CelularContacto"]) + "' , '" + Escapar(htDatosOrden["Email"]) + "', @MaxRev + 1 , '" + Escapar(htDatosOrden["NotasGenerales"]) + "');";

            String QueryHistorialProductosOrdenados = "";

            foreach (DataRow dr in dtArticulos.Rows)
            {
                QueryHistorialProductosOrdenados += "INSERT INTO productos_ordenados " +
"(IdOrden, Rev, NomProducto, Descripcion, Cantidad,  QRProducto, Notas) VALUES (" + OrdenId + " , @MaxRev + 1, '" +
 Escapar(dr["Nombre"]) + "', '" + Escapar(dr["Descripcion"]) + "', " + Convert.ToDecimal(dr["Cantidad"]).ToString(CultureInfo.InvariantCulture) + ", '" + Escapar(dr["QRProducto"]) + "' , '" + Escapar(dr["Notas"]) + "'); " + Environment.NewLine;
            }


            String queryTotal = QueryHistorialCompra + QueryHistorialProductosOrdenados;

            return con.ExecuteQuery(queryTotal);
        }
    }
}
