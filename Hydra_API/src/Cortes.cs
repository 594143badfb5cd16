/*
 * Reads and writes daily cut records in cortes_diarios and sums order payments, building each
 * MySQL statement as a string and running it through the shared HAgente.conn. Every query is
 * limited to HAgente.LicenciaId. The payment sums take the branch from the first row of
 * HAgente.IdsSucursalesAsignadas, so that table needs at least one row before they run. Text
 * arguments pass through Escapar before going inside quotes, while numbers and dates are formatted
 * straight into the SQL.
 */
using System;
using System.Data;
using MySqlAdapterP;
using System.Collections;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace Hydra_API
{
    public static class Cortes
    {

        /// <summary>
        /// Passes the Hashtable to InsertRecord for cortes_diarios and returns its success flag.
        /// </summary>
        public static bool Crear(Hashtable datos)
        { MySqlAdapter conn = HAgente.conn;
           return  conn.InsertRecord(datos, "cortes_diarios"); }

        /// <summary>
        /// Sums payments on active orders whose creation and settlement dates both contain Fecha as
        /// a substring, so a yyyy-MM-dd value matches any time on that day.
        /// </summary>
        public static Hashtable AbonosDelDia(string Fecha)
        {
               MySqlAdapter conn = HAgente.conn;
               // IF(SUM(...)>0,SUM(...),0) turns a NULL sum from no matching payments into 0. Each
               // aliased join re-attaches the same abonos row by Id with a MetodoPago filter, so a
               // payment adds to the one column for its code and always to TotalAbonos.
               string consulta2 = @"SELECT IF(SUM(abe.CantidadDinero)>0,SUM(abe.CantidadDinero),0)AbonosEfectivo,IF(SUM(abd.CantidadDinero)>0,SUM(abd.CantidadDinero),0)AbonosDebito,
                IF(SUM(abc.CantidadDinero)>0,SUM(abc.CantidadDinero),0)AbonosCredito,IF(SUM(aba.CantidadDinero)>0,SUM(aba.CantidadDinero),0)AbonosAmerican,
                IF(SUM(abn.CantidadDinero)>0,SUM(abn.CantidadDinero),0)AbonosNotaCredito,IF(SUM(abs.CantidadDinero)>0,SUM(abs.CantidadDinero),0)AbonosSaldo,IF(SUM(absm.CantidadDinero)>0,SUM(absm.CantidadDinero),0)AbonosSaldoM,IF(SUM(ab.CantidadDinero)>0,SUM(ab.CantidadDinero),0)TotalAbonos
                FROM pedidos1 p                     
                LEFT JOIN abonos ab ON ab.IdPedido= p.Id
                LEFT JOIN abonos abe ON abe.Id=ab.Id AND abe.MetodoPago=1
                LEFT JOIN abonos abd ON abd.Id=ab.Id AND abd.MetodoPago=2
                LEFT JOIN abonos abc ON abc.Id=ab.Id AND abc.MetodoPago=3
                LEFT JOIN abonos aba ON aba.Id=ab.Id AND aba.MetodoPago=8
                LEFT JOIN abonos abn ON abn.Id=ab.Id AND abn.MetodoPago=7
                LEFT JOIN abonos abs ON abs.Id=ab.Id AND abs.MetodoPago=9
                LEFT JOIN abonos absm ON absm.Id=ab.Id AND absm.MetodoPago=4
                WHERE p.IdSucursal=" + HAgente.IdsSucursalesAsignadas.Rows[0]["Id"].ToString() + @" AND p.LicenciaId=" + HAgente.LicenciaId.ToString() +
                @" AND p.FechaCreacion LIKE '%" + Escapar(Fecha) + @"%' AND p.FechaLiquidacion LIKE '%" + Escapar(Fecha) + @"%' AND p.Status='Activo' ";

               return conn.GetHashTable(consulta2);
        }

        /// <summary>
        /// Same breakdown without AbonosSaldoM, so payments with MetodoPago 4 count only in
        /// TotalAbonos; here each payment's own FechaCreacion must fall between Ini and Fin,
        /// instead of the order dates.
        /// </summary>
        public static Hashtable AbonosDeVariosDias(string Ini, string Fin)
        {
               MySqlAdapter conn = HAgente.conn;
               string consulta2 = @"SELECT 
                IF(SUM(abe.CantidadDinero)>0,SUM(abe.CantidadDinero),0)AbonosEfectivo,
                IF(SUM(abd.CantidadDinero)>0,SUM(abd.CantidadDinero),0)AbonosDebito,
                IF(SUM(abc.CantidadDinero)>0,SUM(abc.CantidadDinero),0)AbonosCredito,
                IF(SUM(aba.CantidadDinero)>0,SUM(aba.CantidadDinero),0)AbonosAmerican,
                IF(SUM(abn.CantidadDinero)>0,SUM(abn.CantidadDinero),0)AbonosNotaCredito,
                IF(SUM(abs.CantidadDinero)>0,SUM(abs.CantidadDinero),0)AbonosSaldo,
                IF(SUM(ab.CantidadDinero)>0,SUM(ab.CantidadDinero),0)TotalAbonos
                FROM pedidos1 p LEFT JOIN abonos ab ON ab.IdPedido= p.Id
                LEFT JOIN abonos abe ON abe.Id=ab.Id AND abe.MetodoPago=1
                LEFT JOIN abonos abd ON abd.Id=ab.Id AND abd.MetodoPago=2
                LEFT JOIN abonos abc ON abc.Id=ab.Id AND abc.MetodoPago=3
                LEFT JOIN abonos aba ON aba.Id=ab.Id AND aba.MetodoPago=8
                LEFT JOIN abonos abn ON abn.Id=ab.Id AND abn.MetodoPago=7
                LEFT JOIN abonos abs ON abs.Id=ab.Id AND abs.MetodoPago=9
                WHERE p.IdSucursal=" + HAgente.IdsSucursalesAsignadas.Rows[0]["Id"].ToString() + @" AND p.LicenciaId=" + HAgente.LicenciaId.ToString() +
                    @" AND ab.FechaCreacion BETWEEN '" + Escapar(Ini) + "' AND '" + Escapar(Fin) + "' AND p.Status='Activo' ";

               return conn.GetHashTable(consulta2);
        }


        /// <summary>
        /// Marks the cut as cancelled rather than deleting it; the row must match both the quoted
        /// Id and the current license.
        /// </summary>
        public static bool CancelarCortes(string Id)
        {
            MySqlAdapter conn = HAgente.conn;
            string consulta2 = @"UPDATE cortes_diarios SET Status ='Cancelado' WHERE LicenciaId=" + HAgente.LicenciaId.ToString() + " AND Id='" + Escapar(Id) + "'";
            return conn.ExecuteQuery(consulta2);
        }

          /// <summary>
          /// Status uses LIKE '%...%', so the default 'Activo' also matches any status containing
          /// that text, and a null Status becomes '%%' and matches every non-null status.
          /// </summary>
          public static DataTable ListasCortes(DateTime FechaDesde, DateTime FechaA, string Status="Activo")
        {
            MySqlAdapter conn =HAgente.conn;
            string consulta2 = @"SELECT cd.Id,s.Nombre nombresucursal,s.Id IdSucursal,date(cd.FechaCorte)FechaCorte,date(cd.FechaFinCorte)FechaFinCorte,
                cd.FechaCreacion,cd.TotalVentas,(cd.TotalEfectivoBilletes+cd.TotalEfectivoMonedas+cd.TotalDebito+cd.TotalCredito)totalrecibido, 
                CONCAT(u.Nombre,u.ApellidoPaterno,u.ApellidoMaterno)Usuario
                FROM cortes_diarios cd LEFT JOIN usuarios u ON cd.CreadoPor= u.Id LEFT JOIN sucursales s ON cd.IdSucursal= s.Id 
                WHERE cd.LicenciaId="+HAgente.LicenciaId.ToString()+" AND cd.Status LIKE '%"+Escapar(Status)+"%' AND cd.FechaCreacion BETWEEN '"+FechaDesde.ToString("yyyy-MM-dd")+"' AND '"+ FechaA.ToString("yyyy-MM-dd")+"'";
           return conn.GetTable(consulta2);
        }

          /// <summary>
          /// True when a non-cancelled cut for this branch has a FechaCorte containing the day as
          /// yyyy-MM-dd.
          /// </summary>
          public static bool VerificarCortePorFecha(DateTime Fecha, int IdSucursal)
          {
              MySqlAdapter conn = HAgente.conn;
              string consulta2 = @"SELECT s.Nombre nombresucursal,cd.FechaCreacion,CONCAT(u.Nombre,u.ApellidoPaterno,u.ApellidoMaterno)Usuario
                FROM cortes_diarios cd 
                LEFT JOIN sucursales s ON cd.IdSucursal= s.Id
                LEFT JOIN usuarios u ON cd.CreadoPor= u.Id
                WHERE cd.Status != 'Cancelado' AND  cd.LicenciaId="+HAgente.LicenciaId.ToString()+" AND cd.IdSucursal="+IdSucursal +" AND cd.FechaCorte LIKE '%"+Fecha.ToString("yyyy-MM-dd")+"%' ";
             return conn.GetHashTable(consulta2)!=null;
          }

           /// <summary>
           /// Checks every branch of the license: a non-cancelled cut counts only if its start or
           /// end falls between Ini at 00:00:00 and Fin at 23:59:59.
           /// </summary>
           public static bool VerificarCortePorRangoFechas(DateTime Ini, DateTime Fin)
          {
              MySqlAdapter conn = HAgente.conn;
              string consulta2 = @"SELECT s.Nombre nombresucursal,cd.FechaCreacion,CONCAT(u.Nombre,u.ApellidoPaterno,u.ApellidoMaterno)Usuario
                FROM cortes_diarios cd 
                LEFT JOIN sucursales s ON cd.IdSucursal= s.Id
                LEFT JOIN usuarios u ON cd.CreadoPor= u.Id
                WHERE cd.Status != 'Cancelado' AND  cd.LicenciaId="+HAgente.LicenciaId.ToString()+" AND ((cd.FechaCorte BETWEEN '"+Ini.ToString("yyyy-MM-dd 00:00:00") + "' AND '" + Fin.ToString("yyyy-MM-dd 23:59:59") + "') OR (cd.FechaFinCorte BETWEEN '" + Ini.ToString("yyyy-MM-dd 00:00:00") + "' AND '" + Fin.ToString("yyyy-MM-dd 23:59:59") + "'))";
             return conn.GetHashTable(consulta2)!=null;
          }

          /// <summary>
          /// Null stays null; other text goes through MySqlHelper.EscapeString, which escapes quote
          /// and backslash characters so the text stays inside its quoted literal.
          /// </summary>
          private static string Escapar(string valor)
          {
              return valor == null ? null : MySqlHelper.EscapeString(valor);
          }

    }
}
