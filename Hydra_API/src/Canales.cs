using MySqlAdapterP;
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace Hydra_API
{
    public class Canales
    {
        /// <summary>
        /// Método que crea un canal de venta
        /// </summary>
        /// <param name="ht"> HasTable con los datos del canal, incluyendo la licenciaID</param>
        /// <returns> Numero de fila insertada </returns>
        public static int Crear(Hashtable ht)
        {
            // The -1 is always overwritten by the InsertRecordId result.
            int FilasAfectadas = -1;
            MySqlAdapter con = HAgente.conn;
            FilasAfectadas = con.InsertRecordId(ht, "canales", false);
            return FilasAfectadas;
        }
        /// <summary>
        /// Metodo que obtiene todos los canales de venta
        /// </summary>
        /// <returns> DataTable que se le esta pasando .DataSource al GridView </returns>
        public static DataTable Obtener()
        {
            DataTable dt;
            MySqlAdapter con = HAgente.conn;
            // The left joins keep canales with no superior user or no sucursales. The count then
            // comes back as 0, and the superior's name as NULL, since MySQL CONCAT returns NULL
            // when any part is NULL.
            string query = @"SELECT ca.*,CONCAT(us.Nombre,' ',us.ApellidoPaterno,' ',us.ApellidoMaterno) NombreUsuarioSuperior,  IFNULL(su.NumeroSucursales,0) NumeroSucursales
                            FROM canales ca  
                            LEFT JOIN usuarios us ON ca.IdUsuarioSuperior=us.Id 
                            LEFT JOIN (SELECT IdCanal, COUNT(Id) NumeroSucursales FROM sucursales GROUP BY IdCanal) su ON su.IdCanal=ca.Id
                            WHERE ca.LicenciaId = " + HAgente.LicenciaId;
            dt = con.GetTable(query);
            return dt;
        }
    }
}
