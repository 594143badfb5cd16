/*
 * Keeps the imagenes_carrousel table in step with image files uploaded by FTP: one method adds a
 * row, one sets visibility, one soft-deletes and one lists every row. Each database method builds
 * a fresh parameterized MySqlCommand and hands it to ConexionBD to run. Agregar must upload the
 * file through Subir_Imagen before it inserts the row. The only shared state is the FTP user,
 * password and root folder read from HAgente during the upload.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using MySqlAdapterP;

namespace Hydra_API
{
    public class Imagenes
    {
        public Imagenes()
        {
        }
        /// <summary>
        /// Returns EjecutarConsulta's result, or 0 when the upload failed, so a 0 can come from
        /// either step; ruta is used only for the upload and only nombre is stored in the table.
        /// </summary>
        public static int Agregar(string nombre,string ruta)
        {
            try
            {
                MySqlCommand command = new MySqlCommand();
                command.Parameters.Clear();
                command.CommandText = "INSERT INTO imagenes_carrousel (nombre_imagen, eliminado, visible) VALUES (?nombre_imagen, ?eliminado, ?visible)";
                command.Parameters.AddWithValue("?nombre_imagen", nombre);
                // New rows start as not deleted (eliminado 0) and visible (visible 1).
                command.Parameters.AddWithValue("?eliminado", 0);
                command.Parameters.AddWithValue("?visible", 1);
                // Subir_Imagen reports failure only through its return value; when the upload
                // did not happen no row is inserted.
                if (!Subir_Imagen(nombre, ruta))
                    return 0;
                return ConexionBD.EjecutarConsulta(command);
            }
            catch (MySqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes the bool straight into the visible column, so false hides the image; parameters
        /// are named, so the order of AddWithValue calls does not matter.
        /// </summary>
        public static int Modificar_Estado(int id, bool estado)
        {
            try
            {
                MySqlCommand command = new MySqlCommand();
                command.Parameters.Clear();
                command.CommandText = "UPDATE imagenes_carrousel SET visible=?estado WHERE id=?id;";
                command.Parameters.AddWithValue("?id", id);
                command.Parameters.AddWithValue("?estado", estado);
                return ConexionBD.EjecutarConsulta(command);
            }
            catch (MySqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Soft delete: the row stays and eliminado becomes 1; the affected-row count is discarded,
        /// so an unknown id passes silently.
        /// </summary>
        public static void Eliminar(int id)
        {
            try
            {
                MySqlCommand command = new MySqlCommand();
                command.Parameters.Clear();
                command.CommandText = "UPDATE imagenes_carrousel SET eliminado=?eliminado WHERE id=?id;";
                command.Parameters.AddWithValue("?id", id);
                command.Parameters.AddWithValue("?eliminado", 1);
                ConexionBD.EjecutarConsulta(command);

            }
            catch (MySqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static DataTable Get_ListaFotos()
        {
            try
            {
                MySqlCommand command = new MySqlCommand();
                command.Parameters.Clear();
                // Returns every row, including rows flagged eliminado or not visible; callers must
                // filter.
                command.CommandText = "SELECT * FROM imagenes_carrousel";
                return ConexionBD.EjecutarSelect(command);
            }
            catch (MySqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uploads into the carrousel folder under HAgente.SourceFTP; a failed upload or any
        /// exception becomes a false return instead of propagating.
        /// </summary>
        private static bool Subir_Imagen(string nombreImagen,string rutaImagen)
        {
            try
            {
                // Files go into the carrousel subfolder, built as SourceFTP plus "/carrousel".
                FTPManager.FTPManagerClass miFtp = new FTPManager.FTPManagerClass(HAgente.USUARIO_FTP, HAgente.PASS_FTP, HAgente.SourceFTP + @"/carrousel");
                if (!miFtp.UploadFile(rutaImagen, nombreImagen))
                    return false;
            }
            catch (Exception){
                return false;
            }
            return true;
        }
        
    }
}
