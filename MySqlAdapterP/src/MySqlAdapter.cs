using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MySql;
using MySql.Data.MySqlClient;
using System.IO;


using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace MySqlAdapterP
{
    /// <summary>
    /// Reads (GetTable, GetList, GetRowArray, GetHashTable) share the long-lived MyConn and go
    /// through SelfCheck first. Writes open a separate connection from ConnectionString for each
    /// call and report failures through Error.
    /// </summary>
    public class MySqlAdapter
    {
        public long UltimoId;
        private string ConnectionString;
        private MySqlConnection MyConn;
        private string error;
        /// <summary>
        /// Static, so every instance writes error files under the same user and FTP source.
        /// </summary>
        public static string Usuario;
        public static string SourceFTP;
        private DateTime actual_selfcheck;
        private DateTime ultimo_selfcheck;

        /// <summary>
        /// Regresa el ultimo error presentado
        /// </summary>
        public string Error
        {
            get { return error; }
            // Any value longer than one character creates an error file and starts an FTP upload.
            // Success paths assign the field error directly, so clearing it to empty never
            // produces a file.
            set
            {
                error = value;
                //Si error tiene algo entonces lo mandamos al archivo de texto
                if (value.Length > 1)
                    new ArchivoTexto(value,Usuario, SourceFTP);
            }
        }
        public bool conexionExistosa = false;

        /// <summary>
        /// Contructor básico que recibe la cadena de conexión.
        /// </summary>
        /// <param name="connectionString">Cadena de conexión</param>
        public MySqlAdapter(string connectionString, bool verificarConexion = false)
        {
            try
            {
                ConnectionString = connectionString;

                MyConn = new MySqlConnection();
                MyConn.ConnectionString = ConnectionString;
                MyConn.Open();
                conexionExistosa = true;
                if (verificarConexion)
                    MessageBox.Show("Conexión Exitosa");
            }
            catch (Exception ex)
            {
                conexionExistosa = false;
            }
        }

        /// <summary>
        /// Se utiliza para cerrar la conexión actual de MySQL.
        /// </summary>
        public void Close()
        {
            MySqlConnection.ClearPool(MyConn);
            // ClearAllPools empties the pools for every connection string in the process, not only
            // this one.
            MySqlConnection.ClearAllPools();
            MyConn.Close();
            MyConn = null;
        }

        /// <summary>
        /// Revisa el estatus de la conexión actual y la reconecta si es necesario.
        /// </summary>
        public void SelfCheck()
        {
            actual_selfcheck = DateTime.Now;
            if ((MyConn == null || MyConn.State == ConnectionState.Broken) || MyConn.State == ConnectionState.Closed)
            {
                ultimo_selfcheck = DateTime.Now.AddMinutes(5);
                Reconnect();
                return;
            }

            if (actual_selfcheck > ultimo_selfcheck)
            {
                ultimo_selfcheck = DateTime.Now.AddMinutes(5);
                Reconnect();
                return;
            }
        }

        /// <summary>
        /// Reestablece la conexión MySQL
        /// </summary>
        public void Reconnect()
        {
            try
            {
                if (MyConn != null)
                    MyConn.Close();
                MyConn = new MySqlConnection();
                MyConn.ConnectionString = ConnectionString;
                MyConn.Open();
            }
            catch (System.Exception ex)
            {
                // Errors are shown to the user, not thrown. MyConn is left as a new connection
                // that was never opened, so the next SelfCheck sees Closed and tries again.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Ejecuta un comando SQL con sus parámetros.
        /// </summary>
        /// <returns>Indica si el comando se realizó con éxito o no.</returns>
        public bool ExecuteQuery(MySqlCommand comando)
        {
            return EjecutarComando(comando);
        }

        /// <summary>
        ///     Ejecuta un query SQL 
        /// </summary>
        /// <param name="query">Query a ejecutar.</param>
        /// <returns>Registros afectados por el query.</returns>
        public DataTable GetTable(String query)
        {
            // Up to three attempts, where only an exception counts as a failed try. On the third
            // failure it reconnects before giving up, then returns null. The 600-second timeout
            // allows 10 minutes per attempt.
            for (int tries = 0;tries < 3;)
            {
                try
                {
                    SelfCheck();
                    DataTable ReturnVal = new DataTable();
                    MySqlCommand MyCmd = new MySqlCommand(query);
                    MyCmd.CommandType = CommandType.Text;
                    MyCmd.Connection = MyConn;
                    MyCmd.CommandTimeout = 600;
                    MySqlDataAdapter MyDa = new MySqlDataAdapter();
                    MyDa.SelectCommand = MyCmd;
                    MyDa.Fill(ReturnVal);
                    MyCmd.Dispose();

                    if (ReturnVal != null)
                        return ReturnVal;

                    tries++;
                    Reconnect();
                }catch(Exception ex)
                {
                    if (tries == 2)
                        Reconnect();
                    tries++;
                }
            }

            return null;
        }

        /// <summary>
        /// Función para ejecutar multiples queries de SQL.
        /// </summary>
        /// <returns>Indica si el Query se realizó con éxito o no.</returns>
        public bool ExecuteMultiQueries(string[] queries)
        {
            MySqlConnection conn = null;
            try
            {               
                conn = new MySqlConnection();
                conn.ConnectionString = ConnectionString;
                conn.Open();

                MySqlCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;

                foreach (string query in queries)
                {
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                }
                this.UltimoId = cmd.LastInsertedId;
                cmd.Connection.Close();

                error = "";
                return true;
            }
            catch (Exception ex)
            {
                if (conn != null)
                    conn.Close();
                Error = ex.Message + Environment.NewLine;
                return false;
            }
        }

        /// <summary>
        /// Función para ejecutar un query SQL.
        /// </summary>
        /// <returns>Indica si el Query se realizó con éxito o no.</returns>
        public bool ExecuteQuery(String query)
        {
            MySqlConnection conn = null;
            try
            {

                conn = new MySqlConnection();
                conn.ConnectionString = ConnectionString;
                conn.Open();

                MySqlCommand MyCmd = new MySqlCommand(query);
                MyCmd.CommandType = CommandType.Text;
                MyCmd.Connection = conn;
                MyCmd.ExecuteReader();
                this.UltimoId = MyCmd.LastInsertedId;
                MyCmd.Connection.Close();

                error = "";
                return true;
            }
            catch (Exception ex)
            {
                if (conn != null)
                    conn.Close();
                Error = ex.Message + Environment.NewLine;
                return false;
            }
        }

        /// <summary>
        /// previo runs on the same connection just before MyCmd, so session variables it sets, such
        /// as the trigger flag, are visible to MyCmd.
        /// </summary>
        private bool EjecutarComando(MySqlCommand MyCmd, String previo = null)
        {
            MySqlConnection conn = null;
            try
            {
                conn = new MySqlConnection();
                conn.ConnectionString = ConnectionString;
                conn.Open();

                if (previo != null)
                    new MySqlCommand(previo, conn).ExecuteNonQuery();

                MyCmd.CommandType = CommandType.Text;
                MyCmd.Connection = conn;
                MyCmd.ExecuteNonQuery();
                this.UltimoId = MyCmd.LastInsertedId;
                MyCmd.Connection.Close();

                error = "";
                return true;
            }
            catch (Exception ex)
            {
                if (conn != null)
                    conn.Close();
                Error = ex.Message + Environment.NewLine;
                return false;
            }
        }

        private static string Parametro(MySqlCommand cmd, object valor)
        {
            string nombre = "@p" + cmd.Parameters.Count;
            cmd.Parameters.AddWithValue(nombre, Convert.ToString(valor));
            return nombre;
        }

        /// <summary>
        /// A name containing "Respaldo" is written to the "Respaldos Base De Datos Hydra" folder
        /// under Personal; any other name goes to the temp folder. With Datos false only the
        /// structure is exported. Returns the full path.
        /// </summary>
        public string ExportarBaseDeDatos(string Nombre = "hola2.sql", bool Datos = false)
        {
            var Archivo = "";
            if (Nombre.Contains("Respaldo"))
            {
                Archivo = "Respaldos Base De Datos Hydra";
                Archivo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Archivo);
                if (!Directory.Exists(Archivo))
                    Directory.CreateDirectory(Archivo);
            }
            else
            {
                Archivo = Path.GetTempPath();
            }

            string NombreArchivo = Path.Combine( Archivo, Nombre);
            MySqlConnection oMyConn = new MySqlConnection(ConnectionString);
            MySqlCommand oCmd = new MySqlCommand();
            MySqlBackup mb = new MySqlBackup(oCmd);
            oCmd.Connection = oMyConn;
            oMyConn.Open();
            mb.ExportInfo.AddCreateDatabase = false;
            mb.ExportInfo.ExportRows = Datos;
            mb.ExportToFile(NombreArchivo);
            oMyConn.Close();
            return NombreArchivo;
        }

        /// <summary>
        /// Runs the script file against the database in ConnectionString and returns the same file
        /// name it was given.
        /// </summary>
        public string ImportarEstructuraBaseDeDatos(string NombreDeArchivo)
        {
            MySqlConnection oMyConn = new MySqlConnection(ConnectionString);

            MySqlCommand oCmd = new MySqlCommand();
            MySqlBackup mb = new MySqlBackup(oCmd);
            oCmd.Connection = oMyConn;
            oMyConn.Open();

            mb.ImportFromFile(NombreDeArchivo);

            return NombreDeArchivo;
        }

        /// <summary>
        ///     Ejecuta un query SQL 
        /// </summary>
        /// <param name="query">Query a ejecutar.</param>
        /// <returns>Listado de Strings afectados por el query.</returns>
        public List<String> GetList(String query)
        {
            // Returns the first column of every row, trimmed; a DB NULL becomes "". Any exception
            // reconnects and counts as an attempt. After three failures it returns null.
            for (int tries = 0; tries < 3;)
            {
                try
                {
            SelfCheck();
            DataTable ReturnVal = new DataTable();
            MySqlCommand MyCmd = new MySqlCommand(query);
            MyCmd.CommandType = CommandType.Text;
            MyCmd.Connection = MyConn;
            MyCmd.CommandTimeout = 300;
            MySqlDataAdapter MyDa = new MySqlDataAdapter();
            MyDa.SelectCommand = MyCmd;
            MyDa.Fill(ReturnVal);
            if (ReturnVal != null)
            {
                List<string> HashtableReturns = new List<string>();
                foreach (DataRow dr in ReturnVal.Rows)
                    HashtableReturns.Add(dr[0].ToString().Trim());
                MyCmd.Dispose();
                return HashtableReturns;
            }
                    tries++;
                    Reconnect();
                }  catch (Exception ex)
                {
                    tries++;
                    Reconnect();
                }
        }
        return null;
        }

        /// <summary>
        ///     Ejecuta un query SQL
        /// </summary>
        /// <param name="query">Query a ejecutar.</param>
        /// <returns>Lista de strings obtenidos por el query.</returns>
        public List<String> GetRowArray(String query)
        {
            // Returns only the first row's values. An empty result or any error yields an empty
            // list, never null.
            List<string> ListaString = new List<string>();
            try
            {
                SelfCheck();
                DataTable ReturnVal = new DataTable();
                MySqlCommand MyCmd = new MySqlCommand(query);
                MyCmd.CommandType = CommandType.Text;
                MyCmd.Connection = MyConn;
                MySqlDataAdapter MyDa = new MySqlDataAdapter();
                MyDa.SelectCommand = MyCmd;
                MyDa.Fill(ReturnVal);
                foreach (DataColumn dr in ReturnVal.Columns)
                    ListaString.Add(ReturnVal.Rows[0][dr].ToString().Trim());
                return ListaString;
            }
            catch
            {
                return ListaString;
            }
        }

        /// <summary>
        ///     Ejecuta un query SQL 
        /// </summary>
        /// <param name="query">Query a ejecutar.</param>
        /// <returns>Registros afectados por el query.</returns>
        public Hashtable GetHashTable(String query)
        {
            // Maps each column name to the first row's trimmed value. Zero rows counts as a failed
            // attempt and reconnects, so a query that legitimately finds nothing runs three times
            // and returns null.
            for(int tries = 0;tries < 3;)
            {
                Hashtable HashtableReturns = new Hashtable();
                try
                {
                    SelfCheck();
                    DataTable ReturnVal = new DataTable();
                    MySqlCommand MyCmd = new MySqlCommand(query);
                    MyCmd.CommandType = CommandType.Text;
                    MyCmd.Connection = MyConn;
                    MySqlDataAdapter MyDa = new MySqlDataAdapter();
                    MyDa.SelectCommand = MyCmd;
                    MyDa.Fill(ReturnVal);

                    //Si encontro algo se retorna
                    if (ReturnVal.Rows.Count > 0)
                    {
                        foreach (DataColumn dr in ReturnVal.Columns)
                            HashtableReturns.Add(dr.ColumnName, ReturnVal.Rows[0][dr].ToString().Trim());
                        return HashtableReturns;
                    }
                    tries++;
                    Reconnect();
                }
                catch
                {
                    tries++;
                    Reconnect();
                }
            }
            return null;
        }

        /// <summary>
        ///  Devuelve la fecha actual para el servidor de la base de datos.
        /// </summary>
        /// <returns>
        ///     Fecha actual.
        /// </returns>
        public String DateNow()
        {
            // The insert and update builders look for this exact string and place it in the SQL
            // unbound, so the server evaluates NOW() itself.
            return "NOW()";
        }

        public String Date(DateTime dt)
        {
            // 24-hour clock, zero-padded, in the form MySQL accepts for DATETIME values.
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public String Time(TimeSpan dt)
        {
            // Days and seconds are dropped. Example: 1 day, 2 h, 5 min, 30 s becomes "02:05:00".
            string a = dt.Hours.ToString("00") + ":" + dt.Minutes.ToString("00") + ":00";
            return a;
        }
        /// <summary>
        ///     Inserta un registro.
        /// </summary>
        /// <param name="record">Tabla de campos con información a insertar.</param>
        /// <param name="table">Nombre de la tabla dónde se insertará.</param>
        /// <returns>Si se realizó la inserción con éxito o no.</returns>
        public bool InsertRecord(Hashtable record, String table)
        {
            String campos = "";
            String datos = "";
            String sql;
            MySqlCommand cmd = new MySqlCommand();

            // Keys go into the SQL as column names, unquoted. A null value is inlined as NULL and
            // "NOW()" is inlined as is; everything else is bound. Columns and values come from the
            // same loop, so their order matches. Example: {Nombre:"x"} gives INSERT into t
            // (Nombre) VALUES (@p0). An empty record makes Substring(1) throw outside any catch.
            foreach (String key in record.Keys)
            {
                campos = campos + "," + key;
                if (record[key] == null || record[key].Equals("NOW()"))
                    datos = datos + ", " + (record[key] ?? "NULL") + " ";
                else
                    datos = datos + "," + Parametro(cmd, record[key]);
            }

            
            sql = "INSERT into " + table + " (" + campos.Substring(1) + ") VALUES (" + datos.Substring(1) + ")";

            cmd.CommandText = sql;
            return EjecutarComando(cmd);
        }


        /// <summary>
        ///     Inserta un registro y devuelve el id al que fue insertado.
        /// </summary>
        /// <param name="record">Tabla de campos con información a insertar.</param>
        /// <param name="table">Nombre de la tabla dónde se insertará.</param>
        /// <returns>Si se realizó la inserción con éxito o no.</returns>
        public int InsertRecordId(Hashtable record, String table, bool DesactivarTriggers = false)
        {
            String campos = "";
            String datos = "";
            String sql;
            MySqlCommand cmd = new MySqlCommand();

            foreach (String key in record.Keys)
            {
                campos = campos + "," + key;
                if (record[key] == null || record[key].Equals("NOW()"))
                    datos = datos + ", " + (record[key] ?? "NULL") + " ";
                else
                    datos = datos + "," + Parametro(cmd, record[key]);
            }
                       
            sql = "INSERT into " + table + " (" + campos.Substring(1) + ") VALUES (" + datos.Substring(1)  + ");";
            cmd.CommandText = sql;
            if(DesactivarTriggers)
            {
                // @'TRIGGER_DISABLED' is the same user variable as @TRIGGER_DISABLED. It is set on
                // the same connection as the insert. Returns -1 on failure. Convert.ToInt32 throws
                // OverflowException for ids above int.MaxValue.
                if (!EjecutarComando(cmd, "SET @'TRIGGER_DISABLED' = '1'"))
                    return -1;
            }
            else
            {
                if (!EjecutarComando(cmd))
                    return -1;
            }

            return Convert.ToInt32(UltimoId);
        }


        /// <summary>
        ///     Inserta un registro.
        /// </summary>
        /// <param name="record">Tabla de campos con información a insertar.</param>
        /// <param name="table">Nombre de la tabla dónde se insertará.</param>
        /// <returns>Si se realizó la inserción con éxito o no.</returns>
        public bool InsertRecords(DataTable record, String table, bool DesactivarTriggers = false)
        {
            // Builds a single multi-row INSERT in which parameter numbering continues across rows.
            // DateTime columns are reformatted through Date and Boolean columns become "1" or "0".
            // If a conversion fails, the ToString text is kept.
            String query = "";
            int cont = 0;
            MySqlCommand cmd = new MySqlCommand();

            foreach (DataRow dr in record.Rows)
            {
                String campos = "";
                String datos = "";
                String sql;

                foreach (DataColumn dc in record.Columns)
                {
                    campos = campos + "," + dc.ColumnName;
                    var valor = dr[dc].ToString();
                    //Pasamos el DateTime a un string que MySQL pueda leer
                    if (dc.DataType.FullName == "System.DateTime")
                    {
                        try
                        {
                            valor = Date(Convert.ToDateTime(valor));
                        }
                        catch
                        {
                        }
                    }
                    if (dc.DataType.FullName == "System.Boolean")
                    {
                        try
                        {
                            valor = Convert.ToBoolean(valor) == true ? "1" : "0";
                        }
                        catch
                        {
                        }
                    }

                    if (dr[dc] == DBNull.Value)
                        datos = datos + ", NULL ";
                    else if (valor.Equals(null) || valor.Equals("NOW()"))
                        datos = datos + ", " + valor + " ";
                    else
                        datos = datos + "," + Parametro(cmd, valor);
                }

                //Si no es el ultimo registro, le ponemos el " , " para que separe los registros, si si es el ultimo le ponemos un punto y coma
                var separador = (cont + 1 == record.Rows.Count) ? ";" : ",";

                //Si es el primer registro va acompañado de la clausula into table
                if (cont == 0)
                    query = query + " INSERT into " + table + " (" + campos.Substring(1) + ") VALUES";
                //Agregamos este registro junto con su separador y un salto de línea al query
                query = query + " (" + datos.Substring(1) + ") " + separador + Environment.NewLine;
                cont++;
            }
            if(DesactivarTriggers)
            {
                // This runs as a separate statement in the same command text. With zero rows, this
                // prefix alone is executed.
                query = "SET @TRIGGER_DISABLED = 1; " + query;
            }
            // Zero rows and no trigger flag: nothing is sent to the server and true is returned.
            if (query != "")
            {
                cmd.CommandText = query;
                return EjecutarComando(cmd);
            }
            else
                return true;
        }


        /// <summary>
        ///     Actualiza un registro, el registro debe contener un campo ID.
        /// </summary>
        /// <param name="record">Tabla de campos con información a actualizar.</param>
        /// <param name="table">Nombre de la tabla dónde se actualizará.</param>
        /// <returns>Si se realizó la actualización con éxito o no.</returns>
        public bool UpdateRecord(Hashtable record, String table, int id, bool DesactivarTriggers = false)
        {
            String datos = "";
            String sql = "";
            MySqlCommand cmd = new MySqlCommand();

            foreach (String key in record.Keys)
            {
                // A null value skips the column, leaving it unchanged. Only the literal strings
                // "NULL" and "NOW()" are inlined. If every value is null, Substring(1) throws.
                if (record[key] == null)
                {
                }
                else if (record[key].Equals("NULL") || record[key].Equals("NOW()"))
                    datos = datos + "," + key + " = " + record[key] + " ";
                else
                    datos = datos + "," + key + " = " + Parametro(cmd, record[key]);
            }

            sql = "UPDATE " + table + " SET " + datos.Substring(1) + " WHERE ID = " + id + ";";
            if (DesactivarTriggers)
            {
                sql = "SET @TRIGGER_DISABLED = 1; " + sql;
            }

            cmd.CommandText = sql;
            return EjecutarComando(cmd);
        }

        /// <summary>
        /// Inserts a new history row with Rev set to MAX(Rev) + 1 for that Id, or 1 when there are
        /// none. The caller's ht is modified: Id and Rev are added and, with FechaUser,
        /// FechaCreacion and CreadoPor are removed. If ht already has Id or Rev, or holds a null
        /// value, the method returns false.
        /// </summary>
        public bool UpdateHistoric(Hashtable ht, String tabla, int Id, bool FechaUser = false)
        {
            try
            {
                //Se busca la siguiente revisión de la tabla

                //Primero, obtenemos el id mayor de revisión
                int LastRev = 0;
                // GetList returns null after three failures, and indexing it then throws; the
                // catch below turns that into false.
                String a = GetList("SELECT MAX(Rev) FROM " + tabla + " WHERE Id = " + Id)[0];
                if (a.Trim() != String.Empty)
                    LastRev = Convert.ToInt32(a);

                ht.Add("Id", Id);
                ht.Add("Rev", LastRev + 1);

                if (FechaUser)
                {
                    //Le removemos los que tengan que ver con la fecha 
                    if (ht.ContainsKey("FechaCreacion"))
                        ht.Remove("FechaCreacion");
                    if (ht.ContainsKey("CreadoPor"))
                        ht.Remove("CreadoPor");
                }

                //Obtenemos la fecha de creacion y el usuario que creó el registro de la tabla normal.
                String FechaCreacionHistorico = "SELECT FechaCreacion FROM " + tabla.Replace("_historial", "") + " WHERE Id = " + Id;
                String UsuarioPorHistorico = "SELECT CreadoPor FROM " + tabla.Replace("_historial", "") + " WHERE Id = " + Id;

                String campos = "";
                String datos = "";
                String sql;
                MySqlCommand cmd = new MySqlCommand();
                foreach (String key in ht.Keys)
                {
                    campos = campos + "," + key;
                    // Only "NULL" is inlined here. "NOW()" is bound as ordinary text, unlike in
                    // the insert and update builders.
                    if (ht[key].Equals("NULL"))
                        datos = datos + ", " + ht[key] + " ";
                    else
                        datos = datos + "," + Parametro(cmd, ht[key]);
                }

                sql = "";
                if (FechaUser)
                    sql = "INSERT into " + tabla + " (" + campos.Substring(1) + ", FechaCreacion, CreadoPor) VALUES (" + datos.Substring(1) + ", (" + FechaCreacionHistorico + "), (" + UsuarioPorHistorico + "))";
                else
                    sql = "INSERT into " + tabla + " (" + campos.Substring(1) + ") VALUES (" + datos.Substring(1) + ")";

                cmd.CommandText = sql;
                return EjecutarComando(cmd);
            }
            catch
            {
                return false;
            }
        }

        public string TimeServer()
        {
            string a = "SELECT NOW();";
            // The server's NOW() converted to text by ToString, so its format follows the client's
            // current culture.
            return GetRowArray(a)[0];
        }


    }
}
