/*
 * Copies data in both directions between the cloud MySQL database and a local MySQL database named
 * hydradev_localhost. DescargarBDDaLocalHost backs up the local copy, exports the cloud schema and
 * downloads the license's rows. It then rebuilds the local database and inserts those rows in
 * batches through SubirQuerysEnPaquete. SincronizarNubeDesdeLocal reads eight local tables into
 * the static TablasLocales and pushes them to the cloud through SubirDatos and ActualizarDatos,
 * with ReemplazarDatos rewriting foreign keys when the cloud assigns new Ids. Both directions swap
 * the global HAgente.CONN_STRING and the static db connection while they work, and restore them at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySqlAdapterP;
using System.Windows.Forms;
using System.Collections;

namespace Hydra_API
{
    /// <summary>
    /// Holds no instance state: every method shares the static fields below, so only one
    /// synchronization at a time can use them without overwriting another's connection and tables.
    /// </summary>
    public static class SincronizacionLocalNube
    {
        /// <summary>
        /// Connection shared by the helpers; it points at the cloud or at localhost depending on
        /// the caller's current phase, and SubirDatos and ActualizarDatos rely on it having been
        /// switched back to the cloud.
        /// </summary>
        private static MySqlAdapter db;
        /// <summary>
        /// Local copies of the tables uploaded by SincronizarNubeDesdeLocal, each with an extra
        /// Reemplazado column; ReemplazarDatos swaps in edited copies, so tables must be looked up
        /// by name rather than held by reference.
        /// </summary>
        static DataSet TablasLocales;
        /// <summary>
        /// Label for status text in the upload helpers, set by SincronizarNubeDesdeLocal; it stays
        /// null until then, which is why the helpers check it first.
        /// </summary>
        static Label Status;


        /// <summary>
        /// Descarga la base de datos preparada en la nube y la copia a localhost como hydradev_localhost
        /// De yapa descarga todos los datos, facil para dvuelta sincronizar
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="IdSucursal"></param>
        /// <param name="Barra"></param>
        /// <param name="Estado"></param>
        public static List<string> DescargarBDDaLocalHost(MySqlAdapter conn, int IdSucursal, ref ProgressBar Barra, ref Label Estado)
        {
            Estado.Text = "Respaldando Base de Datos Local Actual si es que existe";
            // Backs up the existing local database before it is dropped further down; the returned
            // message is discarded, so a missing local database does not stop the download.
            RespaldarBaseDeDatosLocal(ref Estado);
            Estado.Text = "Descargando estructura.";
            List<string> Mensajes = new List<string>();
            db = conn;
            //exportar la base de datos tipo schema
            string ArchivoEstructura = db.ExportarBaseDeDatos("hola2.sql", false);
            // The structure was exported while db still pointed at the cloud; the file is imported
            // only after the local database has been recreated.
            string BDD = "hydradev";
            
            //obtener la base de datos del servidor
            string consulta = "SELECT TABLE_NAME FROM information_schema.tables WHERE TABLE_SCHEMA='" + BDD + "'";

            // Names of every table in the cloud schema; the removals below exclude tables from
            // both the download and the local insert.
            List<string> tablas = db.GetList(consulta);
            //Tablas que no van a ser sincronizadas, dejo abonos solo para backup
            tablas.Remove("almacen_general_historial");
            tablas.Remove("pedidos1");
            tablas.Remove("digital_user");
            tablas.Remove("carrito_temporal");
            tablas.Remove("presupuesto1");
            tablas.Remove("productos_presupuesto");
            tablas.Remove("productos_pedidos");
            tablas.Remove("abonos");
            tablas.Remove("producto_devolucion");
            tablas.Remove("devolucion");
            tablas.Remove("configuracion_reportes");
            tablas.Remove("sincronizacion");

            //tabla que no se bajan
            tablas.Remove("devolucion");
            tablas.Remove("producto_devolucion");

            //tablas que afectan el EOF al ser bajadas
            string[] TablasQueNoSeDescargan = new string[] { "imagenes_promociones", "licencias", "licencias_usuarios", "sugerencias", "tipos_usuarios", "usuarios" };
            //contener la comparacion por columna Online
            string[] TablasSincronizar = new string[] { "abonos", "almacen_general", "almacen_general_historial", "pedidos1", "productos_pedidos", "presupuesto1", "productos_presupuesto", "clientes" };
            // Keeps one DataTable per downloaded table in memory, because the connection is
            // switched to localhost before anything is written.
            DataSet Tablasonline = new DataSet(BDD);

            if (Barra != null)
            {
                // The bar counts one step per remaining table during the download;
                // SubirQuerysEnPaquete later resets the same bar for each table it inserts.
                Barra.Maximum = tablas.Count;
                Barra.Minimum = Barra.Value = 0;
            }



            // Sets Online=1 on the license's cloud rows before downloading, so the downloaded rows
            // differ from rows with Online=0, which SubirDatos later selects for upload.
            foreach (string tabl in TablasSincronizar)
            {
                string filtro2 = " WHERE LicenciaId = " + HAgente.LicenciaId + "";
                consulta = "UPDATE " + tabl + " SET Online=1 " + filtro2;
                // A failed update is recorded and the loop goes on to the next table.
                if(!db.ExecuteQuery(consulta))
                {
                    Mensajes.Add("Error al volver ONLINE la columna de lo previo en la base de datos online TABLA: " + tabl);
                }
            }

            //obtenemos la coneccion actual para poder hacer la sincronizacion final
            #region obtencion datos nube
            for (int i = 0; i < tablas.Count; i++)
            {
                Estado.Text = "Descargando " + tablas[i];
                if (Barra != null)
                Barra.Value++;

                string filtro = "";
                // Tables in TablasQueNoSeDescargan are still downloaded, but without the
                // LicenciaId filter, so all of their rows come down; every other table is limited
                // to the current license.
                if (!TablasQueNoSeDescargan.Contains(tablas[i]))
                    filtro = " WHERE LicenciaId = " + HAgente.LicenciaId + "";
                consulta = "SELECT * FROM " + tablas[i] + filtro;
                DataTable t = db.GetTable(consulta);
                t.TableName = tablas[i];
                Tablasonline.Tables.Add(t);
            }
            #endregion
            //cerramos la coneccion con mysql para liberar el archivo creado de backup             
            string td = HAgente.CONN_STRING;
            Estado.Text = "Conectando Offline.";
            // Connects as root with no database selected, because the database is dropped and
            // recreated next.
            HAgente.CONN_STRING = "Server=localhost;Uid=root;Pwd=;Allow User Variables=True; Connection Timeout=300;POOLING=FALSE;";
            db = new MySqlAdapter(HAgente.CONN_STRING, false);

            //colocamos la coneccion a localhost en mysql
            #region insertar datos local
            //creando tablas y configurando los permisos de root para que no se pierdan los datos
            consulta = "DROP DATABASE IF EXISTS " + BDD + "_localhost;";
            // Drops any previous local copy before recreating it empty, so the backup taken at the
            // start is the only remaining copy of its old contents.
            consulta += "CREATE DATABASE IF NOT EXISTS " + BDD + "_localhost;";
            // Grants the configured local user full rights on the new database from any host and
            // from localhost; all statements go to the server in a single ExecuteQuery call.
            consulta += "GRANT ALL ON `hydradev_localhost`.* to '" + HAgente.UserLocal + "'@\"%\" IDENTIFIED BY '" + (HAgente.PassLocal) + "' WITH GRANT OPTION; FLUSH PRIVILEGES;";

            consulta += "GRANT ALL ON `hydradev_localhost`.* to '" + HAgente.UserLocal + "'@localhost IDENTIFIED BY '" + (HAgente.PassLocal) + "' WITH GRANT OPTION; FLUSH PRIVILEGES;";

            if (!db.ExecuteQuery(consulta))
                Mensajes.Add("Error al crear la base de datos online");

            // Reconnects as the local user with hydradev_localhost selected, which depends on the
            // grants issued above.
            HAgente.CONN_STRING = "Server=localhost;Uid=" + HAgente.UserLocal + ";Pwd=" + HAgente.PassLocal + ";Database=hydradev_localhost;Allow User Variables=True;Connection Timeout=300;POOLING=FALSE;";
            db = new MySqlAdapter(HAgente.CONN_STRING, false);
            //volvemos a hacer esto debido a que la variable estatica HAgente::CONNECION_STRING nunca cambia con el tiempo si te lees el código.

            #endregion

           db.ImportarEstructuraBaseDeDatos(ArchivoEstructura);

            //llenando en local
            #region SubidaMocha
            foreach (DataTable tabla in Tablasonline.Tables)
            {
                // Row filter for DataTable.Select in SubirQuerysEnPaquete; an empty string selects
                // every row.
                string consultaParaTabla = "";
                string TablaNombVal = tabla.TableName;
                if (TablaNombVal == "licencias")
                {
                    consultaParaTabla = "Id = " + HAgente.LicenciaId;
                }
                else if (TablaNombVal == "sucursales")
                {
                    // Sets Online to 0 on the current branch's row only and inserts every branch
                    // unfiltered; a row with Id equal to IdSucursal must exist, because indexing
                    // an empty Select result throws.
                    DataRow rw = tabla.Select("Id="+IdSucursal)[0];
                    tabla.Rows[tabla.Rows.IndexOf(rw)]["Online"] = "0";
                }
                else if (TablaNombVal == "imagenes_promociones" || TablaNombVal == "tipos_usuarios" || TablaNombVal == "usuarios")
                {
                    consultaParaTabla = "";
                }
                else if (TablaNombVal == "licencias_usuarios")
                {
                    consultaParaTabla = "IdLicencia=" + HAgente.LicenciaId;
                }
                else if (TablaNombVal == "sugerencias" || TablaNombVal == "productos_ordenados" || TablaNombVal == "ordenes_compra_historial" || TablaNombVal == "almacen_general_historial" || TablaNombVal == "ordenes_compra")
                {
                    // These tables are downloaded but never inserted locally.
                    continue;
                }
                else
                {
                    // Default case: keep only rows of the current license, even for tables that
                    // were already filtered during the download.
                    consultaParaTabla = "LicenciaId=" + HAgente.LicenciaId;
                }

                Estado.Text = "Sincronizando " + TablaNombVal;

                // Sends the filtered rows in batches with a limit of 550, which gives full batches
                // of 551 rows, as traced in SubirQuerysEnPaquete.
                Mensajes.AddRange(SubirQuerysEnPaquete(db, 550, tabla, consultaParaTabla, TablaNombVal, ref Barra));
            }


            // Restores the connection string saved before the switch, so HAgente and this class
            // work against the cloud again.
            HAgente.CONN_STRING = td;
            db = new MySqlAdapter(HAgente.CONN_STRING, false);
            #endregion
            //meter la informacion a la tabla.
            return Mensajes;
        }

        /// <summary>
        /// Splits the rows of Tabla that match Filtro into batches, inserts each with
        /// db.InsertRecords and returns db.Error for every failed batch. The counter is checked
        /// after each row is added, so a batch is flushed only once it exceeds the limit: with a
        /// limit of 550 and 1200 rows, the batches hold 551, 551 and 98 rows. The last batch is
        /// added unconditionally, so exactly 551 rows, or an empty table, also produce an empty
        /// final batch.
        /// </summary>
        internal static List<string> SubirQuerysEnPaquete(MySqlAdapter db,int NumeroMaximoDeQuerys, DataTable Tabla, string Filtro, string TablaNombre,ref ProgressBar Barra)
        {
            int NumeroQuerys = 0;
            List<DataTable> DatosPorSubir = new List<DataTable>();
            List<string> Resultados = new List<string>();
            // Clone copies only the columns, giving an empty table with the same schema to import
            // rows into.
            DataTable Paquete = Tabla.Clone();
            Paquete.Rows.Clear();

            foreach (DataRow fl in Tabla.Select(Filtro))
            {
                Paquete.ImportRow(fl);
                NumeroQuerys++;
                if (NumeroQuerys > NumeroMaximoDeQuerys)
                {
                    // Copy snapshots the batch before Paquete is cleared and reused for the next
                    // one.
                    DatosPorSubir.Add(Paquete.Copy());
                    Paquete.Rows.Clear();
                    NumeroQuerys = 0;
                }
            }
            DatosPorSubir.Add(Paquete.Copy());

            if (Barra != null)
            {
                // The progress bar is reset to count the batches of this table.
                Barra.Maximum = DatosPorSubir.Count;
                Barra.Minimum = Barra.Value = 0;
            }

            foreach (DataTable datosPorSubir1 in DatosPorSubir)
            {
                if (Barra != null)
                    Barra.Value++;
                if (!db.InsertRecords(datosPorSubir1, TablaNombre, true))
                {
                    Resultados.Add(db.Error);
                }
            }
           
            return Resultados;
        }

        /// <summary>
        /// sube las querys hechas por el programa cliente en la conexion al servidor
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="Status"></param>
        internal static List<string> SincronizarNubeDesdeLocal(MySqlAdapter conn,int IdSucursal, ref ProgressBar Barra, ref Label Status)
        {
            // Backs up the local database first; the returned message is ignored.
            Status.Text = "Respaldando Base de Datos Local." + IdSucursal;
            //mandamos a crear e indicar la ruta del respaldo de la bse de datos local.
            RespaldarBaseDeDatosLocal(ref Status);
            Status.Text = "Generando Delta." + IdSucursal;

            //realizamos la coneccion 
            Mensajes = new List<string>();

            // The passed connection is replaced a few lines below; cloud access later uses the
            // connection string saved in td.
            db = conn;
            string td = HAgente.CONN_STRING;

            //realizamos la consulta a nuestro localhost
            HAgente.CONN_STRING = "Server=localhost;Uid=" + HAgente.UserLocal + ";Pwd=" + HAgente.PassLocal + ";Database=hydradev_localhost;Allow User Variables=True;Connection Timeout=300;POOLING=FALSE;";
            // Opens the local database as the configured local user to read the tables that will
            // be uploaded.
            db = new MySqlAdapter(HAgente.CONN_STRING, false);
            //volvemos a hacer esto debido a que la variable estatica HAgente::CONNECION_STRING nunca cambia con el tiempo si te lees el código.



            string BBData = "hydradev";
            // Only these eight tables are read; the upload order further down puts parents before
            // their children.
            List<string> tablas = new List<string>(new string[] { "clientes", "pedidos1", "abonos", "productos_pedidos", "almacen_general", "almacen_general_historial", "presupuesto1", "productos_presupuesto" });
            TablasLocales = new DataSet(BBData);

            if (Barra != null)
            {
                Barra.Maximum = tablas.Count;
                Barra.Minimum = Barra.Value = 0;
            }

            //tablasop tenemos los datos de todo lo que vamos a insertar en servidor.
            for (int i = 0; i < tablas.Count; i++)
            {
                if (Barra != null)
                Barra.Value++;
                string consulta2 = "SELECT * FROM " + tablas[i];
                DataTable t = db.GetTable(consulta2);
                t.TableName = tablas[i];
                // Reemplazado marks rows whose foreign key ReemplazarDatos has already rewritten;
                // it starts at 0 for every row and is removed before sending.
                DataColumn RepColumn = new DataColumn("Reemplazado");
                RepColumn.DefaultValue = 0;
                t.Columns.Add(RepColumn);
                TablasLocales.Tables.Add(t);
            }

            // Shares the label with the upload helpers through the static field.
            SincronizacionLocalNube.Status = Status;
            // Switches back to the cloud before uploading; TablasLocales keeps the local rows in
            // memory.
            HAgente.CONN_STRING = td;
            db = new MySqlAdapter(HAgente.CONN_STRING, false);

            //copiado directamente de la tabla del localhost para sobreescribir el local server
            SubirDatos(ref TablasLocales,"clientes", new string[] { "pedidos1", "presupuesto1" },ref Barra);
            // clientes is uploaded first so that, when the cloud gives a client a new Id,
            // IdCliente is rewritten in the in-memory pedidos1 and presupuesto1 rows before those
            // tables are sent; clientes rows with Online=3 are then sent as updates by Id.
            ActualizarDatos(ref TablasLocales,"clientes", null, "Id", 3);

            // pedidos1 rewrites IdPedido in abonos and productos_pedidos, which are uploaded in
            // bulk right after it.
            SubirDatos(ref TablasLocales,"pedidos1", new string[] { "abonos", "productos_pedidos" },ref Barra);
            SubirDatos(ref TablasLocales,"productos_pedidos",null, ref Barra);
            SubirDatos(ref TablasLocales,"abonos", null, ref Barra);

            //anyadido al final para representar los descuentos
            ActualizarDatos(ref TablasLocales,"almacen_general", null,"Id",0,IdSucursal);


            // Runs after the almacen_general update above, which writes Online=0 rows of the given
            // branch as updates by Id instead of inserts.
            SubirDatos(ref TablasLocales,"almacen_general_historial", null,ref Barra,"IdAlmacenGeneralHistorial");

            // presupuesto1 rewrites IdPresupuesto in productos_presupuesto before that table is
            // uploaded on the next line.
            SubirDatos(ref TablasLocales, "presupuesto1", new string[] { "productos_presupuesto" }, ref Barra,"Id");
            SubirDatos(ref TablasLocales, "productos_presupuesto", null, ref Barra, "Id");

            // Returns the static Mensajes list, which this path resets at the start and never adds
            // to; upload failures are reported through message boxes instead.
            return Mensajes;
        }

        /// <summary>
        /// Exports hydradev_localhost to a backup named with a timestamp and returns a message.
        /// Connection failures come back as text starting with " * Error" instead of being thrown,
        /// so callers go on even when no local database exists yet.
        /// </summary>
        public static string RespaldarBaseDeDatosLocal(ref Label Sta)
        {
            //generic es el localhost actual en especial al codigo. y el string viene de la configuración que acabamos de agregar. 
            string connection_string = "Server=localhost;Uid=" + HAgente.UserLocal + ";Pwd=" + HAgente.PassLocal + ";Database=hydradev_localhost;Allow User Variables=True;Connection Timeout=300;POOLING=FALSE;";
            //intettamos la conecion
            MySqlAdapter d;
            try
            {
                // An exception from the constructor is caught and returned as a message.
                d = new MySqlAdapter(connection_string, false);
            }
            catch (Exception ex)
            {
                return " * Error al conectar a LocalHost: " + ex.Message;
            }

            

            // The adapter can also report failure through conexionExistosa without throwing, so
            // both checks are needed.
            if (!d.conexionExistosa)
                return " * Error al conectar a LocalHost: BDD no existe en local";
            //hacemos el export inicial
            String path = "Respaldo" + DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss");
            // The name is built from year, day, month without a leading zero, then hour, minute
            // and second, so backups made in different seconds get different names.
            Sta.Text = "Guardado en carpeta temporal con Nombre " + path;
            //export initial
            string msg = d.ExportarBaseDeDatos(path, true);
            return "Archivo guardado en " + msg;
        }

        /// <summary>
        /// Shared result list returned by SincronizarNubeDesdeLocal; DescargarBDDaLocalHost
        /// declares its own local list with the same name and never touches this field.
        /// </summary>
        private static List<string> Mensajes = new List<string>();

        //anyadido columna a DATATABLE
        private static void ActualizarDatos(ref DataSet Tablas, string TablaNombre, string[] TablasAfectadas, string NombreIdentifier = "Id", int Estado = 0, int IdSucursal =-1)
        {
            if(Status!= null)
            Status.Text = "Actualizando Datos " + TablaNombre;
            // Builds the Select filter: Estado 0 with IdSucursal 4 gives "Online=0 AND
            // IdSucursal=4", while the default IdSucursal of -1 adds no branch condition.
            string Online = "Online=" + Estado  + (IdSucursal>0 ? " AND IdSucursal=" + IdSucursal:"");
            DataTable t = Tablas.Tables[TablaNombre];
            foreach (DataRow f in t.Select(Online))
            {
                Hashtable h = new Hashtable();
                // The update targets the cloud row with this same Id, so the local and cloud rows
                // must share that key.
                int Id = Convert.ToInt32(f[NombreIdentifier]);
                foreach (DataColumn dc in t.Columns)
                {
                    String value = f[dc].ToString();
                    if (dc.ColumnName.Contains("Fecha") && value != "")
                    {
                        value = db.Date(Convert.ToDateTime(value));
                    }
                    // The key and Online are left out, so Online can be added as 3 below without
                    // Hashtable.Add failing on a duplicate key.
                    if (dc.ColumnName != NombreIdentifier && dc.ColumnName != "Online")
                        h.Add(dc.ColumnName, f[dc]);
                }
                h.Add("Online", 3);
                // Reemplazado is an in-memory column added in SincronizarNubeDesdeLocal, so it is
                // removed before sending.
                h.Remove("Reemplazado");
                db.UpdateRecord(h, TablaNombre, Id, true);
            }
        }

        /// <summary>
        /// Uploads the rows of one in-memory table to the cloud. When TablasAfectadas is given,
        /// rows are inserted one at a time so each new cloud Id can be read back and written into
        /// the listed child tables. Without it, the rows go in a single InsertRecords call with the
        /// key column dropped.
        /// </summary>
        private static void SubirDatos(ref DataSet Tablas, string TablaNombre, string[] TablasAfectadas, ref ProgressBar Barra, string NombreIdentifier = "Id")
        {
            if(Status!= null)
            Status.Text = "Subiendo Datos " + TablaNombre;
            string Online = "Online=0";

            DataTable t = Tablas.Tables[TablaNombre];
            if (Barra != null)
            {
                // The bar counts Online=0 rows, which matches the per-row path; the bulk path does
                // not move it.
                Barra.Maximum = t.Select(Online).Length;
                Barra.Minimum = Barra.Value = 0;
            }

            
            if (TablasAfectadas != null)
            {
                foreach (DataRow f in t.Select(Online))
                {
                    if (Barra != null)
                        Barra.Value++;
                    Hashtable h = new Hashtable();
                    // Local key, compared below with the Id the cloud returns.
                    int Id = Convert.ToInt32(f[NombreIdentifier]);
                    foreach (DataColumn dc in t.Columns)
                    {
                        String value = f[dc].ToString();
                        if (dc.ColumnName.Contains("Fecha") && value != "")
                        {
                            // Date columns are reformatted through db.Date before they are added.
                            value = db.Date(Convert.ToDateTime(value));
                        }
                        // Flag values read as True/False text are sent as 1 or 0; any non-empty
                        // text other than "False" becomes 1.
                        if (dc.ColumnName.Contains("InvetarioIncialFranquicia") && value != "")
                            h.Add(dc.ColumnName, value.Equals("False") ? "0" : "1");
                        else if (dc.ColumnName != NombreIdentifier && dc.ColumnName != "Online")
                            h.Add(dc.ColumnName, value);
                    }
                    h.Add("Online", 2);
                    h.Remove("Reemplazado");
                    // NoFolio is dropped only for pedidos1, so the local folio number is not
                    // copied into the cloud row.
                    if (TablaNombre == "pedidos1")
                        h.Remove("NoFolio");
                    int Resultado = db.InsertRecordId(h, TablaNombre, true);
                    Status.Text = "Subiendo Datos " + TablaNombre + " - N " + Resultado + " - L " + Id;
                    // A negative result counts as a failure; the user can retry until an insert
                    // returns a positive Id or they answer No.
                    if (Resultado < 0)
                        while (MessageBox.Show("Se ha producido un error en el ingreso de los datos por conexión a internet pobre. " + Environment.NewLine + db.Error + Environment.NewLine + "¿Desea intentar de nuevo?", "Error", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            Resultado = db.InsertRecordId(h, TablaNombre, true);
                            if (Resultado > 0)
                            {
                                break;
                            }

                        }
                    // When the cloud assigns a different Id, for example local client 5 saved as
                    // 9, rows with IdCliente 5 in every listed child table are changed to 9.
                    if (Id != Resultado)
                    {
                        // Only clientes, pedidos1 and presupuesto1 map to a foreign-key column;
                        // these are the tables called with TablasAfectadas.
                        string ColumnaReemplazado = "";
                        if (TablaNombre == "clientes")
                            ColumnaReemplazado = "IdCliente";
                        if (TablaNombre == "pedidos1")
                            ColumnaReemplazado = "IdPedido";
                        if (TablaNombre == "presupuesto1")
                            ColumnaReemplazado = "IdPresupuesto";
                        
                        //foreach para reemplazar tablas antes de cambiar el id de la tabla que tenemos.
                        foreach (string tb in TablasAfectadas)
                        {
                            ReemplazarDatos(tb, ColumnaReemplazado, Id, Resultado);
                        }
                    }
                }
            }
            else
            {
                // An empty table is skipped before reaching CopyToDataTable, which throws when
                // there are no rows to copy.
                if (t.Rows.Count < 1)
                    return;

                // History rows are uploaded whole because they carry no offline marker filter;
                // other tables send only rows still marked Online=0, meaning created offline.
                // A table with rows but none offline has nothing to upload and returns here.
                DataRow[] FilasPorSubir = t.Select(TablaNombre.Contains("historial") ? "" : Online);
                if (FilasPorSubir.Length < 1)
                    return;
                // CopyToDataTable makes a detached copy, so the column changes below leave
                // TablasLocales untouched.
                t = FilasPorSubir.CopyToDataTable();
               
                if (t.Columns.Contains("Online"))
                    t.Columns.Remove("Online");

                // The key column is dropped so the cloud assigns new keys; the child foreign keys
                // were already rewritten during the parent's upload.
                if (TablaNombre.Contains("historial"))
                    t.Columns.Remove("IdAlmacenGeneralHistorial");
                else
                    t.Columns.Remove("Id");

                // Online is recreated as an integer column, and its default fills every copied row
                // with 2.
                DataColumn OnlineColumn = new DataColumn("Online");
                OnlineColumn.DataType = typeof(Int32);
                OnlineColumn.DefaultValue = 2;
                t.Columns.Add(OnlineColumn);

                foreach (DataColumn dc in t.Columns)
                {
                    // Every Fecha column is reformatted in place with db.Date; empty values are
                    // written back unchanged.
                    if (dc.ColumnName.Contains("Fecha"))
                    {
                        foreach (DataRow dr in t.Rows)
                        {
                            string value = dr[dc].ToString();
                            if (value != "")
                            {
                                value = db.Date(Convert.ToDateTime(value));
                            }
                            dr[dc] = value;
                        }
                    }
                }
                if (t.Columns.Contains("Reemplazado"))
                    t.Columns.Remove("Reemplazado");

                // The whole table is sent in one call, so a retry resends every row together.
                bool Resultado = db.InsertRecords(t, TablaNombre, true);
                if (!Resultado)
                    while (MessageBox.Show("Se ha producido un error en el ingreso de los datos por conexión a internet pobre. " + Environment.NewLine + db.Error + Environment.NewLine + "¿Desea intentar de nuevo?", "Error", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        Resultado = db.InsertRecords(t, TablaNombre, true);
                        if (Resultado)
                        {
                            break;
                        }

                    }
            }

        }

        /// <summary>
        /// Rewrites a foreign key in one in-memory table from IdAnterior to IdNuevo for rows not
        /// yet rewritten, marking them Reemplazado=1. The flag stops a value from moving twice: if
        /// client 5 became 9 and a later local client 9 becomes 12, rows already set to 9 stay at
        /// 9.
        /// </summary>
        private static void ReemplazarDatos(string Tabla, string Columna, int IdAnterior, int IdNuevo)
        {
            DataTable t = TablasLocales.Tables[Tabla].Copy();
            foreach (DataRow pd in TablasLocales.Tables[Tabla].Select(Columna + "=" + IdAnterior + " AND Reemplazado=0"))
            {
                int rowIndex = TablasLocales.Tables[Tabla].Rows.IndexOf(pd);
                // Edits go to the copy at the same row index, which Copy preserves, and the copy
                // then replaces the original table.
                t.Rows[rowIndex][Columna] = IdNuevo;
                t.Rows[rowIndex]["Reemplazado"] = 1;
            }
            // Remove then Add swaps the table under the same name; SubirDatos reads tables by name
            // when it is called, so later calls see the rewritten values.
            TablasLocales.Tables.Remove(Tabla);
            TablasLocales.Tables.Add(t);
        }
    }
}
