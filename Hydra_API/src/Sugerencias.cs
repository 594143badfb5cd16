/*
 * Stores and lists user suggestions in the sugerencias table. Crear inserts a row stamped with the
 * session user id from HAgente, Editar later sets only its Foto column, and ObtenerSugerencias
 * reads every suggestion with the author's user name.
 */
using MySqlAdapterP;
using System;
using System.Windows.Forms;

namespace Hydra_API
{
    static class Sugerencias
    {
        public static int Crear(MySqlAdapter db, string Tipo, string Sugerencia, string NombreFoto)
        {
            System.Collections.Hashtable Columnas = new System.Collections.Hashtable();
            Columnas.Add("Tipo", Tipo);
            Columnas.Add("Sugerencia", Sugerencia);
            Columnas.Add("Foto", NombreFoto);
            Columnas.Add("IdUsuario", HAgente.UsuarioId);
            Columnas.Add("FechaActualizacion", "NOW()");

            int IdCreado = db.InsertRecordId(Columnas, "sugerencias");
            // Any id below 1 from InsertRecordId is reported as -1.
            if (IdCreado < 1)
                return -1;

            return IdCreado;
        }

        public static bool Editar(MySqlAdapter db, int Id, string NombreFoto)
        {
            System.Collections.Hashtable Columnas = new System.Collections.Hashtable();

            // Only Foto changes; Tipo, Sugerencia, IdUsuario and FechaActualizacion keep their
            // stored values.
            Columnas.Add("Foto", NombreFoto);
            return db.UpdateRecord(Columnas, "sugerencias", Id);
        }

        public static System.Data.DataTable ObtenerSugerencias(MySqlAdapter sqlDBSucursal)
        {
            // The LEFT JOIN keeps suggestions whose user row no longer exists; Usuario is then
            // null.
            String Query = "SELECT s.*, u.Usuario FROM sugerencias s LEFT JOIN usuarios u ON u.Id = s.IdUsuario";
            return sqlDBSucursal.GetTable(Query);
        }
    }
}
