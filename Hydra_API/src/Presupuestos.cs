/*
 * Stores quotes in MySQL: a header row in presupuesto1, line rows in productos_presupuesto, and
 * stock movements in almacen_general. Crear inserts the header, copies some header keys into every
 * line row, inserts the lines, then calls RestarAlmacen to take stock out and set the status to
 * 'Guardado'. SumarAlmacen puts the stock back and sets 'Recargado'. Error text and the db
 * connection are static and shared by every call. Reads and updates are limited to
 * HAgente.LicenciaId.
 */
using System;
using System.Data;
using System.Collections;
using MySqlAdapterP;
using MySql.Data.MySqlClient;
namespace Hydra_API
{
    public class Presupuestos
    {
        /// <summary>
        /// Collects messages across calls; Crear resets it to empty at the start.
        /// </summary>
        private static string errorPresupuesto = "";
        public static string ErrorPresupuesto
        {
            get { return errorPresupuesto; }
            // Setting the property appends rather than replaces, and a non-empty value is also
            // written through ArchivoTexto with the current user and FTP source; assigning
            // String.Empty changes nothing.
            set { if (value != String.Empty) new ArchivoTexto(value, HAgente.Usuario, HAgente.SourceFTP, true); errorPresupuesto += value; }
        }
        /// <summary>
        /// Assigned by Crear and Editar, while the stock and product-read methods run on
        /// HAgente.conn instead.
        /// </summary>
        public static MySqlAdapterP.MySqlAdapter db;

        /// <returns>
        /// -1: Error al guardar en la tabla productos_presupuesto
        /// -2: Error al actualizar el almacen general
        /// -3: LA sucursal no existe o no está proporcionada
        /// n: Id del presupuesto insertado
        /// </returns>
        public static int Crear(MySqlAdapterP.MySqlAdapter db, Hashtable ht, DataTable Productos)
        {
            Presupuestos.db = db;
            // Writes the backing field directly, so the reset is not logged.
            errorPresupuesto = "";
            ht["Status"] = "RecienCreado";
            // Hashtable.Add throws if the caller's table already holds "Online", and the same
            // applies to "IdPresupuesto" below.
            ht.Add("Online", HAgente.EstoyEnLocalHost ? "0" : "1");
            // Convert.ToInt32 turns a missing (null) IdSucursal into 0, so the method returns -3
            // before anything is inserted.
            int IdSucursal = Convert.ToInt32(ht["IdSucursal"]);
            if (IdSucursal < 1) { ErrorPresupuesto = "-3: La sucursal no está seleccionada o tiene Id inexistente." + IdSucursal; return -3; }
            // Every key in ht, including Status and Online, is inserted as a column, and the new
            // header id comes back.
            var idPresupuesto = db.InsertRecordId(ht, "presupuesto1", false);
            ht.Add("IdPresupuesto", idPresupuesto);
            foreach (string s in ht.Keys)
            {
                // Only Online, IdPresupuesto and LicenciaId reach the line rows, as strings; for
                // header id 57, each row gets IdPresupuesto "57". Columns.Add throws if Productos
                // already has one of these columns.
                if (s.IsAnyOf(new string[] { "Online", "IdPresupuesto", "LicenciaId" }))
                {
                    Productos.Columns.Add(s);
                    // Appending "" turns a null header value into an empty string.
                    foreach (DataRow r in Productos.Rows) r[s] = ht[s] + "";
                }
            }
            // On insert failure the header row is marked "Descartado" with a single attempt;
            // if that update fails the header row keeps its current status.
            if (!db.InsertRecords(Productos, "productos_presupuesto", false)) { ErrorPresupuesto = "-1: " + db.Error; Presupuestos.Editar(db, Convert.ToInt32(idPresupuesto), "Descartado"); return -1; }
            // The switch to 'Guardado' happens inside the same UPDATE that subtracts the stock.
            if (RestarAlmacen(Convert.ToInt32(idPresupuesto))) return Convert.ToInt32(idPresupuesto);
            else { ErrorPresupuesto = "-2: " + db.Error; return -2; }
        }

        internal static bool Editar(MySqlAdapterP.MySqlAdapter conn, int IdPresupuesto, string Status)
        {
            db = conn;
            bool flag = false;
            Hashtable ht = new Hashtable();
            // Status is escaped and null becomes an empty string; the row changes only if it
            // belongs to the current license.
            string sql = "UPDATE presupuesto1 SET Status='" + MySqlHelper.EscapeString(Status ?? "") + "' WHERE Id=" + IdPresupuesto + " AND LicenciaId= " + HAgente.LicenciaId;
            flag = db.ExecuteQuery(sql);
            return flag;
        }

        public static DataTable ObtenerProductosPresupuestos(int Idpresupuesto)
        {
            MySqlAdapterP.MySqlAdapter myConn = HAgente.conn;
            // PrecioUnico is returned as PrecioUnitario and the branch stock TotalSucursal as
            // TotalActual, one row per line item.
            string sqlG = @"SELECT pp.*,pro.QR, pro.CodPersonalizado, m.Nombre MarcaNombre, pro.Nombre , pro.Descripcion,
                                    pro.PrecioUnico PrecioUnitario,pro.PrecioTemporal,pro.PrecioExpo,pro.PrecioDigital,ag.TotalSucursal TotalActual
                                    FROM presupuesto1 p
                                    LEFT JOIN productos_presupuesto pp ON pp.IdPresupuesto=p.Id
                                    LEFT JOIN productos pro ON pp.IdProducto= pro.Id
                                    LEFT JOIN marcas m ON m.Id=pro.IdMarca
                                    LEFT JOIN almacen_general ag ON ag.Id=pp.IdAlmacenGeneral
                                    WHERE IdPresupuesto= " + Idpresupuesto + " AND p.LicenciaId =" + HAgente.LicenciaId;

            return myConn.GetTable(sqlG);
        }

        public static DataTable ObtenerPresupuestos(MySqlAdapterP.MySqlAdapter conexion)
        {
            // Users of the listed types see only branches linked to their agent through
            // agentes_sucursales; every other type sees all quotes of the license.
            string UCV = (HAgente.UsuarioTipoId.IsAnyOf(new int[] { HAgente.TU_VENTAS, HAgente.TU_MERCA, HAgente.TU_COMPRAS, HAgente.TU_SUPERVISOR_VENTAS, HAgente.TU_ADMINISTRADOR_VENTAS }))
                ? @" AND s.Id IN(SELECT a_s.SucursalId FROM usuarios u 
                  LEFT JOIN agentes_sucursales a_s ON u.IdAgente=a_s.AgenteId
                  WHERE u.Id=" + HAgente.UsuarioId + @") " : "";
            // The derived table counts line rows as Modelos and sums quantities as Articulos:
            // lines of 2 and 3 units give Modelos 2 and Articulos 5. A quote with no lines gets
            // nulls.
            string sql = @"SELECT p.*,s.Nombre SucursalNombre,CONCAT(c.Nombre,' ',c.ApellidoPaterno,' ',c.ApellidoMaterno) ClienteNombre,
                                    pre.Modelos,pre.Articulos,CONCAT(a.Nombre,' ',a.ApellidoPaterno,' ',a.ApellidoMaterno) AgenteNombre FROM presupuesto1 p
                                    LEFT JOIN (SELECT IdPresupuesto,COUNT(Id) Modelos,SUM(CantidadProducto) Articulos FROM productos_presupuesto WHERE LicenciaId=" + HAgente.LicenciaId + @" GROUP BY IdPresupuesto ) pre ON p.Id=pre.IdPresupuesto
                                    LEFT JOIN sucursales s ON p.IdSucursal = s.Id
                                    LEFT JOIN clientes c ON c.Id = p.IdCliente
                                    LEFT JOIN agentes a ON a.Id = p.IdAgente
                                    WHERE p.LicenciaId =" + HAgente.LicenciaId + UCV;

            return conexion.GetTable(sql);
        }

        public static bool SumarAlmacen(int IdPresupuesto)
        {
            MySqlAdapterP.MySqlAdapter myConn = HAgente.conn;
            // One multi-table UPDATE moves the stock and the status together. For stock 10 and
            // quantity 3, TotalSucursal becomes 13 and EntradaSalida 3. If no line joins, nothing
            // changes, status included.
            string sqlU = @"UPDATE presupuesto1 p
                            JOIN productos_presupuesto pp ON pp.IdPresupuesto=p.Id
                            JOIN almacen_general ag ON pp.IdAlmacenGeneral=ag.Id
                            SET ag.Comentarios=CONCAT('Entrada del presupuesto ',p.IdPersonalizado), ag.TotalSucursal=ag.TotalSucursal+pp.CantidadProducto, ag.EntradaSalida=pp.CantidadProducto,ag.Evento='ENTRADA_PRESUPUESTO',ag.IdUsuarioActualizo=" + HAgente.UsuarioId + @", ag.FechaActualizacion=NOW(), p.Status='Recargado' 
                            WHERE ag.LicenciaId=" + HAgente.LicenciaId + " AND p.Id=(" + IdPresupuesto + ");";
            bool flag = myConn.ExecuteQuery(sqlU);
            ErrorPresupuesto = myConn.Error;
            return flag;
        }
        public static bool RestarAlmacen(int IdPresupuesto)
        {
            MySqlAdapterP.MySqlAdapter myConn = HAgente.conn;
            // Mirror of SumarAlmacen: stock 10 with quantity 3 becomes 7, with EntradaSalida -3.
            // The license check compares the stock row with the header's license, not
            // HAgente.LicenciaId.
            string sqlU = @"UPDATE presupuesto1 p 
                            JOIN productos_presupuesto pp ON pp.IdPresupuesto=p.Id
                            JOIN almacen_general ag ON pp.IdAlmacenGeneral=ag.Id
                            SET ag.Comentarios=CONCAT('Salida del presupuesto ',p.IdPersonalizado), ag.TotalSucursal=ag.TotalSucursal-pp.CantidadProducto, ag.EntradaSalida=-pp.CantidadProducto,ag.Evento='SALIDA_PRESUPUESTO',ag.IdUsuarioActualizo=" + HAgente.UsuarioId + @", ag.FechaActualizacion=NOW(),p.Status='Guardado' 
                            WHERE ag.LicenciaId=p.LicenciaId AND p.Id=(" + IdPresupuesto + ")";
            bool flag = myConn.ExecuteQuery(sqlU);
            // Copies the connection's error text into the accumulated message that Crear reports
            // as -2.
            ErrorPresupuesto = myConn.Error;
            return flag;
        }
    }
}
