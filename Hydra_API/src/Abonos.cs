/*
 * Records payments against an order in the "abonos" table and reads them back. Crear stamps each
 * payment with the session's license, user and online flag taken from HAgente. ObtenerAbonos lists
 * the payments with the name of the user who recorded them, and ObtenerAbonosTotal sums their
 * amounts.
 */
using System;
using System.Collections;
using System.Data;

namespace Hydra_API
{
    public static class Abonos
    {
        public static bool Crear(MySqlAdapterP.MySqlAdapter sqlDBSucursal, int IdPedido, double CantidadDinero, int MetodoPago, string Comentarios)
        {
            Hashtable ht = new Hashtable();

            ht.Add("IdPedido", IdPedido);
            ht.Add("CantidadDinero", CantidadDinero);
            ht.Add("MetodoPago", MetodoPago);
            ht.Add("Comentarios", Comentarios);
            ht.Add("FechaCreacion", "NOW()");
            ht.Add("LicenciaId", HAgente.LicenciaId);
            ht.Add("IdUsuarioActualizo", HAgente.UsuarioId);
            // Stored as the string "0" when HAgente.EstoyEnLocalHost is true, otherwise "1".
            ht.Add("Online" , HAgente.EstoyEnLocalHost ? "0" : "1");

            return sqlDBSucursal.InsertRecord(ht, "abonos");
        }  
        public static DataTable ObtenerAbonos(MySqlAdapterP.MySqlAdapter sqlDBSucursal, int IdPedido, string Parametro = " ")
        {
            // Parametro is appended right after the IdPedido value, so it must begin with a space.
            // For example, " AND MetodoPago=2" gives "WHERE IdPedido=7 AND MetodoPago=2". The
            // default single space adds nothing.
            return sqlDBSucursal.GetTable("SELECT ab.FechaCreacion, CantidadDinero, ab.Comentarios, MetodoPago, IdUsuarioActualizo, us.Usuario FROM abonos as ab LEFT JOIN usuarios AS us ON IdUsuarioActualizo = us.Id WHERE IdPedido=" + IdPedido + Parametro);
        }
        public static decimal ObtenerAbonosTotal(MySqlAdapterP.MySqlAdapter sqlDBSucursal, int IdPedido)
        {
            DataTable dtTotal = sqlDBSucursal.GetTable("SELECT SUM(CantidadDinero) AS TotalAbono FROM abonos WHERE IdPedido=" + IdPedido);

            // SUM gives NULL when the order has no payments, so DBNull is mapped to zero instead
            // of being converted.
            return (dtTotal.Rows[0]["TotalAbono"].Equals(DBNull.Value)) ? Decimal.Zero : Convert.ToDecimal(dtTotal.Rows[0]["TotalAbono"]);
        }
    }
}
