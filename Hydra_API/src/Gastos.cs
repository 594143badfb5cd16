/*
 * Reads and soft-deletes expense records on the shared HAgente.conn connection. Active expenses
 * (status 1) are listed with their concept name. Deleting sets status to 0, so the row stays in
 * the table but drops out of that list.
 */
using System;
using System.Data;

namespace Hydra_API
{
    public class Gastos
    {
       public static DataTable ObtenerGastos()
        {
            MySqlAdapterP.MySqlAdapter conn = HAgente.conn;
            string query = @"SELECT g.Id Id,c.Nombreconcepto Nombreconcepto,g.Importe Importe FROM gasto g
                INNER JOIN concepto c ON c.Id=g.Idconcepto WHERE g.status=1";
            return conn.GetTable(query);
        }

        public static DataTable ObtenerConcepto()
        {
            MySqlAdapterP.MySqlAdapter conn = HAgente.conn;
            string query = @"SELECT * FROM concepto";
            return conn.GetTable(query);
        }

        public static Boolean EliminarGasto(int id)
        {
            MySqlAdapterP.MySqlAdapter conn = HAgente.conn;
            string query = @"UPDATE gasto SET status=0 WHERE Id=" + id;
            return conn.ExecuteQuery(query);
        }
    }
}
