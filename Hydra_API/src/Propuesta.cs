/*
 * Reads and writes proposal and budget rows for the current license through the shared
 * HAgente.conn adapter, building each SQL string by concatenation. CrearPropuesta inserts a header
 * row into propuesta, then one propuesta_productos row per item, and finally links each item to a
 * product Id by matching CodPersonalizado within the same license. ObtenerPropuesta and
 * Obtenerproductos_propuesta read those rows back with per-proposal totals. FinalizarPropuesta
 * marks a proposal Inactivo and can overwrite item quantities first. The presupuesto1 methods list
 * budgets of TipoPresupuesto 2 and move one to type 3.
 */
using MySqlAdapterP;
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;


namespace Hydra_API {

    public class Propuesta {


        /// <summary>
        /// Returns one row per product line of every presupuesto1 row with TipoPresupuesto 2 in the
        /// current license. The pre subquery adds Modelos (count of product lines) and Articulos
        /// (sum of CantidadProducto) per budget, repeated on each of its rows. The propuesta join
        /// brings the origin and destination branch and license of the proposal the budget came
        /// from. Because every join is LEFT, a budget with no products still appears once, with
        /// null product columns.
        /// </summary>
        public static DataTable ObtenerPresupuesto2() {
            MySqlAdapter conn = HAgente.conn;
            string Query = @"SELECT p.*,pp.*,s.Nombre SucursalNombre,ppa.IdSucursalOrigen,ppa.IdSucursalDestino,sd.Nombre NombreSucursalDestino,ppa.LicenciaId,li.Nombre LicenciaDestino,s.Nombre SucursalNombre,
                                    CONCAT(a.Nombre,' ',a.ApellidoPaterno,' ',a.ApellidoMaterno) AgenteNombre,
                                    CONCAT(c.Nombre,' ',c.ApellidoPaterno,' ',c.ApellidoMaterno) ClienteNombre,
                                    pro.Nombre, pro.CodPersonalizado, pro.QR,ag.TotalSucursal TotalActual, pro.PrecioUnico PrecioUnitario,
                                    m.Nombre MarcaNombre,pro.Descripcion,pre.Modelos,pre.Articulos
                                    FROM presupuesto1 p
                                    LEFT JOIN (SELECT IdPresupuesto,COUNT(Id) Modelos,SUM(CantidadProducto) Articulos FROM productos_presupuesto WHERE LicenciaId=" + HAgente.LicenciaId + @" GROUP BY IdPresupuesto ) pre ON p.Id=pre.IdPresupuesto
                                    LEFT JOIN agentes a ON a.Id = p.IdAgente
                                    LEFT JOIN productos_presupuesto pp ON pp.IdPresupuesto=p.Id
                                    LEFT JOIN almacen_general ag ON ag.Id=pp.IdAlmacenGeneral
                                    LEFT JOIN sucursales s ON p.IdSucursal = s.Id
                                    LEFT JOIN clientes c ON c.Id = p.IdCliente
                                    LEFT JOIN productos pro ON pp.IdProducto= pro.Id
                                    LEFT JOIN propuesta ppa ON ppa.Id = p.IdPropuesta
                                    LEFT JOIN sucursales sd ON ppa.IdSucursalDestino=sd.Id
                                    LEFT JOIN licencias li ON li.Id = ppa.LicenciaId 
                                    LEFT JOIN marcas m ON m.Id=pro.IdMarca WHERE p.TipoPresupuesto= 2 AND p.LicenciaId =" + HAgente.LicenciaId;
            return conn.GetTable(Query);
        }

        /// <summary>
        /// Moves the budget to TipoPresupuesto 3, which drops it from ObtenerPresupuesto2's result;
        /// the return value is the adapter's success flag.
        /// </summary>
        public static bool EditarPresupuesto2(int Idpresupuesto) {
            MySqlAdapter conn = HAgente.conn;
            string Query = "UPDATE presupuesto1 SET TipoPresupuesto = 3 WHERE Id=" + Idpresupuesto;
            if (conn.ExecuteQuery(Query)) {
                return true;
            }

            return false;

        }
        /// <summary>
        /// Crea una nueva propuesta y sus productos
        /// </summary>
        /// <param name="ht">Datos de la propuesta (Menos Fecha de creación que se le agrega automaticamente)</param>
        /// <param name="Productos">Lista de productos a propuestar</param>
        /// <returns></returns>
        public static int CrearPropuesta(Hashtable ht, List<Hashtable> Productos) {
            // FechaCreacion is added to the caller's own Hashtable, so a table that already holds
            // that key makes Hashtable.Add throw.
            MySqlAdapter conn = HAgente.conn;
            string Fecha = conn.DateNow(); 
            ht.Add("FechaCreacion", Fecha);
            // InsertRecordId yields the new row Id; anything below 1 counts as a failed insert and
            // -1 is returned before any product is written.
            int IdPropuesta = conn.InsertRecordId(ht, "propuesta", false);
            if (IdPropuesta < 1) return -1;

            foreach (Hashtable htTemp in Productos) {
                // Each product table is cloned so IdPropuesta and Online go into the copy and the
                // caller's list stays unchanged. Online is "0" when EstoyEnLocalHost is true,
                // otherwise "1". On a failed insert -1 is returned, but the header and the
                // products already inserted stay in the database.
                Hashtable htTemp2 = (Hashtable)htTemp.Clone();
                htTemp2.Add("IdPropuesta", IdPropuesta);
                htTemp2.Add("Online", HAgente.EstoyEnLocalHost ? "0" : "1");
                if (!conn.InsertRecord(htTemp2, "propuesta_productos")) return -1;
            }
            // Obtener el Id en base a los Codigos Personalizados proporcionados.
            string sql = "UPDATE propuesta_productos pp1 JOIN productos pp2 ON pp1.CodPersonalizado=pp2.CodPersonalizado AND pp1.LicenciaId=pp2.LicenciaId SET pp1.IdProducto=pp2.Id where pp1.IdPropuesta =" + IdPropuesta;
            // The result of this update is not checked; items whose CodPersonalizado has no match
            // in productos for the same LicenciaId keep the IdProducto they were inserted with.
            conn.ExecuteQuery(sql);
            return Convert.ToInt32(IdPropuesta);
        }

        /// <summary>
        /// Cambia el status de un presupuesto
        /// </summary>
        /// <param name="IdPresupuesto">Id del presupuesto</param>
        /// <param name="Status">Nuevo status</param>
        /// <returns></returns>
        internal static bool Editar(MySqlAdapter conn, int IdPresupuesto, string Status) {
            // Escapes Status because it is placed inside quotes. The update is limited to the
            // given IdPresupuesto within the current license.
            MySqlAdapter mysqlP = HAgente.conn;
            bool exito = false;
            Hashtable ht = new Hashtable();
            string Preupuestoupdate = @" UPDATE presupuesto SET Status='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Convert.ToString(Status)) + "' WHERE IdPresupuesto=" + IdPresupuesto + " AND LicenciaId= " + HAgente.LicenciaId;
            exito = mysqlP.ExecuteQuery(Preupuestoupdate);
            return exito;
        }

        /// <summary>
        /// Obtiene la lista de las propuestas
        /// </summary>
        /// <returns></returns>
        public static DataTable ObtenerPropuesta() {
            MySqlAdapter conn = HAgente.conn;
            // The inner JOIN with the propg aggregate keeps only proposals with at least one
            // propuesta_productos row. Articulos sums Cantidad, ArticulosSugeridos sums
            // CantidadSugerida and Modelos counts item rows. PropuestoPor reads as Nombre
            // ApellidoPaterno de license name, and is NULL when the creator or the origin license
            // is missing, since CONCAT returns NULL if any part is NULL.
            string Query = @"SELECT pr.*,propg.*,CONCAT(u.Nombre,' ',u.ApellidoPaterno,' de ',l.Nombre) PropuestoPor,s.Nombre Nombresucursaldestino
                                    FROM propuesta pr
                                    JOIN (SELECT IdPropuesta, SUM(Cantidad) Articulos, SUM(CantidadSugerida) ArticulosSugeridos,COUNT(Id) Modelos FROM propuesta_productos GROUP BY IdPropuesta) propg ON pr.Id=propg.IdPropuesta
                                    LEFT JOIN usuarios u ON u.Id=pr.CreadoPor
                                    LEFT JOIN licencias l ON l.Id=pr.LicenciaIdOrigen 
                                    LEFT JOIN sucursales s ON s.Id = pr.IdSucursalDestino
                                    WHERE pr.LicenciaId =" + HAgente.LicenciaId;
            return conn.GetTable(Query);
        }

        /// <summary>
        /// Obtiene los productos de una propuesta
        /// </summary>
        /// <returns></returns>
        public static DataTable Obtenerproductos_propuesta(int IdProupuesta) {
            MySqlAdapter conn = HAgente.conn;
            // Returns one row per item of the given proposal. Each row carries the proposal's
            // origin branch, origin license and TipoPrecioPedido, plus the same propg totals.
            string Query = @"SELECT pr.IdSucursalOrigen,pr.LicenciaIdOrigen,pr.TipoPrecioPedido,prop.*,m.Nombre MarcaNombre,propg.*,pro.*
                                    FROM propuesta pr
                                    JOIN (SELECT IdPropuesta, SUM(Cantidad) Articulos, SUM(CantidadSugerida) ArticulosSugeridos,COUNT(Id) Modelos FROM propuesta_productos GROUP BY IdPropuesta) propg ON pr.Id=propg.IdPropuesta
                                    LEFT JOIN propuesta_productos prop ON prop.IdPropuesta=pr.Id
                                    LEFT JOIN productos pro ON prop.IdProducto= pro.Id
                                    LEFT JOIN usuarios u ON u.Id=pr.CreadoPor
                                    LEFT JOIN licencias l ON l.Id=pr.LicenciaIdOrigen
                                    LEFT JOIN marcas m ON m.Id=pro.IdMarca WHERE pr.Id=" + IdProupuesta + " AND pr.LicenciaId =" + HAgente.LicenciaId;
            return conn.GetTable(Query);
        }

        /// <summary>
        /// Pone inactiva la propuesta
        /// </summary>
        /// <returns></returns>
        public static bool FinalizarPropuesta(int IdPropuesta, List<Hashtable> Productos = null) {
            MySqlAdapter conn = HAgente.conn;
            // Sets Status to Inactivo and records HAgente.UsuarioId as AceptadoPor; the result of
            // this update is not checked.
            string Query = @"UPDATE propuesta SET Status='Inactivo', AceptadoPor=" + HAgente.UsuarioId + " WHERE Id =" + IdPropuesta;
            conn.ExecuteQuery(Query);
            // Each entry's Cantidad is written to the item of this proposal with the same
            // CodPersonalizado. The first failed update returns false, leaving later entries
            // unchanged while the status change has already been applied.
            if (Productos != null) {
                foreach (Hashtable pro in Productos) {
                    string updateQuery = "UPDATE `propuesta_productos` SET Cantidad=" + pro["Cantidad"] + " WHERE CodPersonalizado = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Convert.ToString(pro["CodPersonalizado"])) + "' AND IdPropuesta =" + IdPropuesta;
                    if (!conn.ExecuteQuery(updateQuery)) return false;
                }
            }
            // The same status update is issued again after the quantities, and true is returned
            // whether or not either status update succeeded.
            conn.ExecuteQuery(Query);

            return true;
        }
    }
}
