/*
 * Runs SQL against a MySQL database, one fresh connection per call, using a connection string read
 * from the application's settings. Each public method opens a connection with AbrirConexion, sets
 * up a text command on it, runs it, and then closes the connection in a finally block through
 * CerrarConexion. EjecutarConsulta returns the last inserted id reported by the command, and
 * EjecutarSelect copies every returned row into a DataTable. The only shared state is the
 * per-thread connection field.
 */
using MySql.Data.MySqlClient;
using System.Data;
using System;

namespace MySqlAdapterP
{
    public class ConexionBD
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy of the connection, so calls on different
        /// threads do not share or close one another's connection. On each thread the field starts
        /// as null.
        /// </summary>
        [ThreadStatic]
        private static MySqlConnection
            bdConexion;
        /// <summary>
        /// Read once, when the type is first used, from the "ConexionBD" app setting. It is null
        /// when that key is missing, and the failure then shows up when a connection is opened.
        /// </summary>
        public static string CadenaConexion = System.Configuration.ConfigurationManager.AppSettings["ConexionBD"];

        #region Métodos públicos

        /// <summary>
        /// Replaces the thread's connection field with a new connection before opening it, so every
        /// call starts from a connection of its own.
        /// </summary>
        private static void AbrirConexion()
        {
            bdConexion = new MySqlConnection();

            try
            {
                bdConexion.ConnectionString = CadenaConexion;
                bdConexion.Open();
            }
            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Closes only when the state is Open, so it does nothing after a failed Open or when no
        /// connection was ever created.
        /// </summary>
        private static void CerrarConexion()
        {
            if (bdConexion != null)
            {
                if (bdConexion.State.Equals(ConnectionState.Open))
                    bdConexion.Close();
            }
        }

        /// <summary>
        /// The caller's command keeps its parameters, but its Connection, CommandType and
        /// CommandTimeout are overwritten here.
        /// </summary>
        public static int EjecutarConsulta(MySqlCommand query)
        {
            int lastInsertedId = 0;
            try
            {
                using (bdConexion)
                {
                    //abrimos la conexión.
                    AbrirConexion();

                    //Se definen los parámetros del query que se quiera ejecutar.
                    query.CommandType = CommandType.Text;
                    query.Connection = bdConexion;
                    // CommandTimeout is in seconds, so 6000 allows up to 100 minutes.
                    query.CommandTimeout = 6000;
                    //Ejecutamos
                    query.ExecuteNonQuery();
                    // The provider reports the id as a long, and it is cast to int here.
                    lastInsertedId = (int)query.LastInsertedId;
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on both success and exception, so the connection is closed either way.
                CerrarConexion();
            }

            return lastInsertedId;
        }

        /// <summary>
        /// The text is executed exactly as given, with no parameters, so the caller must build the
        /// whole statement.
        /// </summary>
        public static int EjecutarConsulta(String query)
        {
            int lastInsertedId = 0;

            try
            {
                using (bdConexion)
                {
                    //abrimos la conexión.
                    AbrirConexion();

                    //Se definen los parámetros del query que se quiera ejecutar.
                    MySqlCommand cmd = new MySqlCommand();
                    cmd.CommandText = query;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 6000;
                    cmd.Connection = bdConexion;

                    //Ejecutamos
                    cmd.ExecuteNonQuery();
                    lastInsertedId = (int)cmd.LastInsertedId;
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                throw ex;
            }
            finally
            {
                CerrarConexion();
            }

            return lastInsertedId;
        }

        public static DataTable EjecutarSelect(MySqlCommand query)
        {
            DataTable dataTable = new DataTable();

            try
            {
                using (bdConexion)
                {
                    //abrimos la conexión.
                    AbrirConexion();

                    //Se definen los parámetros del query que se quiera ejecutar.
                    query.CommandType = CommandType.Text;
                    query.CommandTimeout = 6000;
                    query.Connection = bdConexion;

                    //Ejecutamos
                    using (MySqlDataReader reader = query.ExecuteReader())
                    {
                        // Load reads every row before the connection closes. The returned
                        // DataTable holds its own copy of the data and stays usable afterwards.
                        dataTable.Load(reader);
                        reader.Close();
                    }
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                throw ex;
            }
            finally
            {
                CerrarConexion();
            }

            return dataTable;
        }

        /// <summary>
        /// Same flow as the command overload, but it builds the command from raw SQL text.
        /// </summary>
        public static DataTable EjecutarSelect(String query)
        {
            DataTable dataTable = new DataTable();

            try
            {
                using (bdConexion)
                {
                    //abrimos la conexión.
                    AbrirConexion();

                    //Se definen los parámetros del query que se quiera ejecutar.
                    MySqlCommand cmd = new MySqlCommand();
                    cmd.Connection = bdConexion;
                    cmd.CommandTimeout = 6000;
                    cmd.CommandText = query;
                    cmd.CommandType = CommandType.Text;

                    //Ejecutamos
                    using (MySqlDataReader reader = cmd.ExecuteReader())
                    {
                        dataTable.Load(reader);
                        reader.Close();
                    }
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                throw ex;
            }
            finally
            {
                CerrarConexion();
            }

            return dataTable;
        }

        #endregion Métodos públicos

    }
}
