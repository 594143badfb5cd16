/*
 * Reads and changes inventory rows for a license. It covers per-branch stock in almacen_general,
 * per-agent stock in almacen_ruta and their history tables, using a MySqlAdapter passed in or the
 * shared HAgente.conn. Most methods build one SQL string by concatenation, pass string arguments
 * through EscaparSql, and hand the string to the adapter's ExecuteQuery, GetHashTable, GetList or
 * GetTable. Stock edits add a signed quantity to TotalSucursal and also store it as EntradaSalida,
 * with an Evento label, the editing user, NOW(), and an Online flag that is 0 on localhost and 1
 * otherwise. ImportarAlmacen ties these together: for each spreadsheet row it finds or creates the
 * branch stock row, rejects changes that would make stock negative, and runs all updates as one
 * batch.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MySqlAdapterP;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace Hydra_API
{
    /// <summary>
    /// All members are static. The two public fields hold process-wide state that every
    /// ImportarAlmacen call overwrites.
    /// </summary>
    public class Almacenes
    {
        /// <summary>
        /// Holds the comment used by the most recent ImportarAlmacen run. It starts as the default
        /// text and is replaced on each import, so other code that reads it sees the last import's
        /// comment.
        /// </summary>
        public static string comentarioImportarAlmacen = "Importacion de Excel";

        /// <summary>
        /// Returns an empty string for null, so concatenating into a quoted SQL literal still
        /// yields ''. Otherwise MySqlHelper.EscapeString escapes the text for use inside a
        /// single-quoted literal.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return valor == null ? "" : MySqlHelper.EscapeString(valor);
        }

        /// <summary>
        /// Adds EntradaSalida to a branch stock row's TotalSucursal and returns IdAlmacenGeneral on
        /// success or -1 when the update fails. Max and Min are written only when problema is
        /// false, so a caller passing problema=true leaves the stored limits unchanged.
        /// </summary>
        public static int EditarAlmacenGeneral(MySqlAdapter db, int IdAlmacenGeneral, decimal totalSucursal
            , decimal EntradaSalida, string comentarios,
            int IdOrdenCompra, string Tipo, decimal Max = 0, decimal Min = 0, int NoFactura = -1, bool problema = false) 
        {
            // Zero counts as SALIDA; only a strictly positive quantity is labelled ENTRADA. For
            // example, 5 gives ENTRADA, while 0 and -3 give SALIDA.
            string evento = EntradaSalida > 0 ? "ENTRADA" : "SALIDA";
            string sentencia = "";
            // sentencia ends with a comma and a space so it can sit directly before the
            // FechaActualizacion assignment. When it is empty, the SET list is still well-formed.
            if(!problema)
                sentencia = string.Format("ag.Max = {0}, ag.Min = {1} , ", Max, Min);
            // Comments get an EAG prefix, which tells these rows apart from the EAGC rows written
            // by EditarAlmacenGeneralCantidad. The stock change is applied relative to the stored
            // value (TotalSucursal+EntradaSalida) inside one UPDATE rather than written as a
            // computed total.
            string sql = @"UPDATE almacen_general ag SET ag.Comentarios='EAG " + EscaparSql(comentarios) + @"', 
                        ag.TotalSucursal=ag.TotalSucursal+" + EntradaSalida + @", 
                        ag.Online=" + (HAgente.EstoyEnLocalHost ? "0" : "1") + @",
                        ag.EntradaSalida='" + EntradaSalida + @"',
                        ag.IdOrdenCompra='" + IdOrdenCompra + @"',
                        ag.NoFactura='" + NoFactura + @"',
                        ag.Evento='" + evento + @"',
                        ag.IdUsuarioActualizo=" + HAgente.UsuarioId + @",
                        " + sentencia + @"
                        ag.FechaActualizacion=NOW() 
                        WHERE ag.Id=" + IdAlmacenGeneral + @";
                            ";
            return db.ExecuteQuery(sql) ? IdAlmacenGeneral : -1;
        }

        /// <summary>
        /// Integer variant for plain quantity changes. Evento takes the caller's Tipo text instead
        /// of ENTRADA/SALIDA, the comment gets an EAGC prefix, and the Max, Min, order and invoice
        /// columns are left as they are. Returns the Id on success and -1 on failure.
        /// </summary>
        public static int EditarAlmacenGeneralCantidad(MySqlAdapter db, int IdAlmacenGeneral, int EntradaSalida,
            decimal totalSucursal, string Tipo, string Comentarios)
        {
            string sql = @"UPDATE almacen_general ag SET ag.Comentarios='EAGC " + EscaparSql(Comentarios) + @"', 
                        ag.TotalSucursal=ag.TotalSucursal+" + EntradaSalida + @", 
                        ag.Online=" + (HAgente.EstoyEnLocalHost ? "0" : "1") + @",
                        ag.EntradaSalida=" + EntradaSalida + @",
                        ag.Evento='" + EscaparSql(Tipo) + @"',
                        ag.IdUsuarioActualizo=" + HAgente.UsuarioId + @", 
                        ag.FechaActualizacion=NOW() WHERE ag.Id=" + IdAlmacenGeneral + @";
                            ";
            return db.ExecuteQuery(sql) ? IdAlmacenGeneral : -1;
        }

        /// <summary>
        /// Overwrites (does not increment) CantidadProductos of one almacen_ruta row, then writes
        /// the same values to almacen_ruta_historial. The history write runs only if the update
        /// succeeded, and false is returned if either step fails.
        /// </summary>
        internal static bool EditarAlmacenRutaCantidad(MySqlAdapter sqlDBSucursal, int IdAlmacenRuta, int Cantidad)
        {
            Hashtable ht = new Hashtable();
            ht.Add("CantidadProductos", Cantidad);
            ht.Add("FechaActualizacion", "NOW()");
            ht.Add("IdUsuarioActualizo", HAgente.UsuarioId);

            if (sqlDBSucursal.UpdateRecord(ht, "almacen_ruta", IdAlmacenRuta))
                return sqlDBSucursal.UpdateHistoric(ht, "almacen_ruta_historial", IdAlmacenRuta);
            return false;
        }

        /// <summary>
        /// Renumbers an almacen_general row from IdActual to IdNuevo. It returns false without
        /// touching the database unless running against localhost.
        /// </summary>
        internal static bool EditarAlmacenGeneral(MySqlAdapter conn, int IdActual, int IdNuevo)
        {
            if (!HAgente.EstoyEnLocalHost) return false;
            return conn.ExecuteQuery("UPDATE almacen_general SET Id="+IdNuevo+" WHERE Id="+IdActual);
        }

        /// <summary>
        /// Looks up the stock row for a product QR in the branch named Sucursal, scoped to the
        /// current license, returning the count, the stock and the row Id. The branch name is
        /// trimmed so surrounding spaces in a spreadsheet cell do not stop the match. When nothing
        /// matches, the IFNULL defaults give Stock -1 and AlmacenId -1, which ImportarAlmacen
        /// checks for.
        /// </summary>
        private static Hashtable VerificarExisteAlmacenporSucYQR(MySqlAdapter con, string Sucursal, string QR)
        {
            string sql = @"SELECT COUNT(a.Id), IFNULL(TotalSucursal,-1) Stock, IFNULL(a.Id, -1) AlmacenId
                            FROM productos p 
                            INNER JOIN almacen_general a ON p.Id = a. IdProducto
                            INNER JOIN sucursales s ON a.IdSucursal = s.Id
                            WHERE QR = '" + EscaparSql(QR) + "' AND s.Nombre = '" + EscaparSql(Sucursal.Trim()) + "' AND a.LicenciaId = " + HAgente.LicenciaId;
            return con.GetHashTable(sql);
        }

        /// <summary>
        /// Returns true only when the product has a stock row in the branch with more than zero
        /// units. Zero stock, a stock of -1, or a lookup that throws all give false.
        /// </summary>
        public static bool VerificarExistenciaAlmacenById(int IdProducto, int IdSucursal)
        {
            bool Existe=false;
            try 
            {
                Hashtable AlmacenHT = HAgente.conn.GetHashTable("SELECT IFNULL(TotalSucursal,-1) Stock " +
                                        @"FROM almacen_general WHERE IdProducto=" + IdProducto + " AND IdSucursal=" + IdSucursal );
                Existe = Convert.ToInt32(AlmacenHT["Stock"]) > 0;
                return Existe;
            }
            catch(Exception e)
            {
                // The instance is not kept; building it from the message, the user and
                // HAgente.SourceFTP is the only step taken for the error before false is returned.
                ArchivoTexto sql = new ArchivoTexto(e.Message, HAgente.Usuario, HAgente.SourceFTP, true);
                return Existe;
            }   
        }      

        /// <summary>
        /// Applies spreadsheet rows (keys NombreSucursal, QR, AgregarStock, and optionally Min and
        /// Max) to branch stock. Returns one message per skipped row, plus *ERROR-GENERAL* if the
        /// final batch fails; an empty list means every row was applied. Updates are collected into
        /// one multi-statement string and run once after the loop, so nothing is written until
        /// every row has been checked.
        /// </summary>
        public static List<string> ImportarAlmacen(MySqlAdapter con, List<Hashtable> htAlmacen,
            ref ProgressBar Barra, ref Label Datos)
        {
            // The bar is reset and sized to the row count so each row advances it by one. For
            // example, 40 rows give Maximum 40.
            if (Barra != null)
            {
                Barra.Value = Barra.Minimum = 0;
                Barra.Maximum = htAlmacen.Count;
            }

            // An empty answer from the comment dialog falls back to the default text. The chosen
            // text is also stored in comentarioImportarAlmacen so it remains readable after the
            // import.
            string comentario = HAgente.DialogComentario();
            comentario = comentario == "" ? "Importacion de Excel" : comentario;
            comentarioImportarAlmacen = comentario; 
            List<string> ret = new List<string>();
            Hashtable AlmacenHT;
            // Loaded once before the loop and searched in memory by QR for rows whose branch has
            // no stock row yet.
            DataTable Productos = HAgente.ObtenerProductos(-1); 
            string MultipleUpdate = string.Empty, ModificarMaxMin=string.Empty;
            // Cleared at the start so ErrorIndices lists only positions from this run.
            ErrorIndices.Clear();

            foreach(Hashtable ht in htAlmacen)
            {
                Barra.Value++;
                //Remplazar los Ñ 
                Hashtable htnuevos = new Hashtable();
                // Replacements are collected in htnuevos and written back in a second loop,
                // because assigning to ht while enumerating it would make the enumerator throw
                // InvalidOperationException.
                foreach (DictionaryEntry r in ht)
                    if (r.Value.ToString().Contains("Ã‘"))
                        htnuevos.Add(r.Key, r.Value.ToString().Replace("Ã‘", "Ñ"));
                foreach (DictionaryEntry r in htnuevos)
                    ht[r.Key] = r.Value;
                // AlmacenHT holds Stock and AlmacenId for this branch and QR. An AlmacenId of -1
                // means the branch has no stock row for the product yet.
                AlmacenHT = VerificarExisteAlmacenporSucYQR(con, ht["NombreSucursal"].ToString(), ht["QR"].ToString());
                if (AlmacenHT == null || Convert.ToInt32(AlmacenHT["AlmacenId"]) == -1)
                {
                    bool problema = false;
                    string exiscod="";
                    try
                    {
                        // DataTable.Select filter syntax escapes a single quote by doubling it. An
                        // unmatched QR makes [0] throw, and the empty catch then leaves exiscod
                        // empty, which marks the row as a problem.
                        exiscod = Productos.Select("QR='"+ht["QR"].ToString().Replace("'", "''")+"'")[0]["CodPersonalizado"].ToString();
                    }
                    catch { 
                    }
                    if (exiscod != "")
                    {
                        // With the product's CodPersonalizado known,
                        // HAgente.ActualizarAlmacenDeSucursales is called with quantity 0. A false
                        // result rejects the row; otherwise the lookup is repeated below.
                        if (!HAgente.ActualizarAlmacenDeSucursales(exiscod, 0))
                            problema = true;
                    }
                    else problema = true;

                    // Each rejected row records its position in htAlmacen. IndexOf returns the
                    // first match, and the Contains check keeps any position from being added
                    // twice.
                    if (problema)
                    {
                        ret.Add("El producto "+ht["QR"]+" no existe en la sucursal seleccionada.");
                        if(!ErrorIndices.Contains(htAlmacen.IndexOf(ht)))
                            ErrorIndices.Add(htAlmacen.IndexOf(ht));
                        continue;
                    }
                    // Repeated so AlmacenHT holds the stock row's Id and Stock after the creation
                    // step instead of the -1 defaults.
                    AlmacenHT = VerificarExisteAlmacenporSucYQR(con, ht["NombreSucursal"].ToString(), ht["QR"].ToString());
                }

                //AÑADIENDO EL EDITAR MAX Y MIN.

                int cantidad = 0;
                // A non-numeric AgregarStock throws here, which leaves cantidad at 0 and skips the
                // Min/Max step. Such a row still goes on as a zero-quantity update labelled
                // SALIDA.
                try
                {
                    cantidad = Convert.ToInt32(ht["AgregarStock"]);
                    // Min and Max are written as quoted text. When only one key is present,
                    // Convert.ToString turns the missing one (null) into an empty string, so it is
                    // written as ''. The leading comma lets this fragment follow
                    // IdOrdenCompra=(-1) in the SET list.
                    if (ht.Contains("Min")|| ht.Contains("Max"))
                    {
                        ModificarMaxMin = ", Min='" +
                            EscaparSql(Convert.ToString(ht["Min"])) +
                            "' , Max='" +
                            EscaparSql(Convert.ToString(ht["Max"])) + "'";
                    }

                }
                catch { }

                string evento = cantidad > 0 ? "ENTRADA" : "SALIDA";
                // Rejects a row whose change would push stock below zero. For example, Stock 3
                // with AgregarStock -5 gives -2 and the row is skipped, while Stock 3 with -3
                // gives 0 and is accepted.
                if((Convert.ToInt32(AlmacenHT["Stock"]) + cantidad) < 0)
                {
                    ret.Add("*Error al cargar un producto en el almacen Id" + AlmacenHT["AlmacenId"] + " Por intentar hacer el stock negativo*");
                    if(!ErrorIndices.Contains(htAlmacen.IndexOf(ht)))
                        ErrorIndices.Add(htAlmacen.IndexOf(ht));
                    continue;
                }
                // Each accepted row appends one UPDATE ending in a semicolon and a newline, so the
                // batch holds one statement per row in input order. The increment is relative to
                // the stored TotalSucursal, and IdOrdenCompra is set to -1 for imported changes.
                MultipleUpdate += "UPDATE almacen_general SET " + "Comentarios='" + 
                    EscaparSql(comentario) + @"', " + 
                    "Online=" + ((HAgente.EstoyEnLocalHost) ? "0" : "1") + @"," +
                        "IdUsuarioActualizo=" + HAgente.UsuarioId + ", FechaActualizacion=NOW(), " +
                        "Evento='"+ evento + "', " +
                        "TotalSucursal =TotalSucursal+"+cantidad+", "+
                        "EntradaSalida = "+cantidad+", IdOrdenCompra=(-1) "+ModificarMaxMin+
                        " WHERE Id = "+AlmacenHT["AlmacenId"]+";" + 
                Environment.NewLine;

                // Shows rows processed against the total, for example "Datos Subidos 12 de 40".
                // Skipped rows reach continue before this line, so the text updates only after
                // accepted rows.
                Datos.Text = "Datos Subidos " + Barra.Value + " de " + Barra.Maximum;

            }

            // No accepted rows means there is nothing to run, so only the rejection messages are
            // returned.
            if(MultipleUpdate == "")
                return ret;

            // The whole batch goes through a single ExecuteQuery call. A failure adds one general
            // message and does not identify which statement failed.
            if(!con.ExecuteQuery(MultipleUpdate))
                ret.Add("*ERROR-GENERAL*"); 
            return ret;
        }

        /// <summary>
        /// Inserts an almacen_ruta row assigning a product quantity to an agent and returns true
        /// when the insert yields a positive Id. The date comes from db.DateNow(), and the stored
        /// license is HAgente.LicenciaId.
        /// </summary>
        public static bool AsignarAlmacenRuta(MySqlAdapter db, int LicenciaId, int IdProducto, int IdAgente, int CantidadProductos, string Comentarios)
        {
            string Fecha = db.DateNow();
            Hashtable htAlmacenRuta = new Hashtable();
            htAlmacenRuta.Add("IdProducto", IdProducto);
            htAlmacenRuta.Add("IdAgente", IdAgente);
            htAlmacenRuta.Add("CantidadProductos", CantidadProductos);
            htAlmacenRuta.Add("Comentarios", Comentarios);
            htAlmacenRuta.Add("FechaActualizacion", Fecha);
            htAlmacenRuta.Add("IdUsuarioActualizo", HAgente.UsuarioId);
            htAlmacenRuta.Add("LicenciaId", HAgente.LicenciaId);
            int id = db.InsertRecordId(htAlmacenRuta, "almacen_ruta");
            return id > 0;
        }

        /// <summary>
        /// Overwrites the quantity and comments of an existing almacen_ruta row. Only if that
        /// succeeds are the same values written to almacen_ruta_historial; false means either step
        /// failed.
        /// </summary>
        public static bool EditarAlmacenRuta(MySqlAdapter db, int IdAlmacenRuta, int LicenciaId, int CantidadProductos, string Comentarios)
        {
            string Fecha = db.DateNow();
            Hashtable htAlmacenRuta = new Hashtable();
            htAlmacenRuta.Add("CantidadProductos", CantidadProductos);
            htAlmacenRuta.Add("Comentarios", Comentarios);
            htAlmacenRuta.Add("FechaActualizacion", Fecha);
            htAlmacenRuta.Add("IdUsuarioActualizo", HAgente.UsuarioId);
            if (db.UpdateRecord(htAlmacenRuta, "almacen_ruta", IdAlmacenRuta))
                return db.UpdateHistoric(htAlmacenRuta, "almacen_ruta_historial", IdAlmacenRuta);
            return false;
        }

        /// <summary>
        /// Counts stock rows for a product id in the current license. The count comes back as the
        /// list's single string, for example "0" when the product has no stock rows.
        /// </summary>
        public static List<string> comprobarExisteProducto(MySqlAdapter db, int LicenciaId, string idMarca, string idProdcuto)
        {
            string sql = "Select count(Id) from almacen_general where IdProducto = '" + EscaparSql(idProdcuto) + "' AND LicenciaId = " + HAgente.LicenciaId;
            return db.GetList(sql);
        }

        /// <summary>
        /// Returns one row joining the stock record with its product, brand and branch, filtered by
        /// both Id and license. Because the joins are inner joins, a stock row whose product, brand
        /// or branch is missing returns no row.
        /// </summary>
        public static Hashtable ObtenerAlmacenGeneralById(MySqlAdapter db, int LicenciaId, int IdAlmacenGeneral)
        {
            string sql = @"Select A_G.*, marcas.Nombre as MARCA, productos.Nombre as PRODUCTO,productos.CodPersonalizado Codigo, productos.QR QR,s.Online SucursalOnline
                                    FROM productos 
                                  inner join marcas on productos.IdMarca = marcas.Id
                                  inner join almacen_general as A_G on productos.Id = A_G.IdProducto
                                  inner join sucursales s ON s.Id=A_G.IdSucursal
                                  where A_G.Id = " + IdAlmacenGeneral + " AND A_G.LicenciaId = " + LicenciaId;
            return db.GetHashTable(sql);
        }

        /// <summary>
        /// Returns the branch stock of a product. It returns 0 when the query yields no table, a
        /// null TOTAL or an empty TOTAL.
        /// </summary>
        public static int ObtenerCantidadAlmacenGeneral(MySqlAdapter db, int LicenciaId, int IdProducto, int IdSucursal)
        {
            string sql = " SELECT TotalSucursal as TOTAL, Id from almacen_general where LicenciaId = " + LicenciaId + @" and IdProducto =" + IdProducto + " AND IdSucursal=" + IdSucursal;
            return Convert.ToInt32(db.GetHashTable(sql) != null && db.GetHashTable(sql)["TOTAL"] != null && !db.GetHashTable(sql)["TOTAL"].Equals("") ? db.GetHashTable(sql)["TOTAL"] : "0");
        }

        /// <summary>
        /// Sums the quantities assigned to agents from one stock row. An empty sum value is mapped
        /// to 0 before conversion.
        /// </summary>
        public static int verificarExistenciaAgentes(MySqlAdapter db, int LicenciaId, int idAlmacen)
        {
            string sql = " Select SUM(CantidadProductos) as cantidad from almacen_ruta where LicenciaId = " + LicenciaId + @" and idAlmacenGeneral = " + idAlmacen;
            if (db.GetHashTable(sql)["cantidad"].ToString() == "")
                return 0;
            else
                return Convert.ToInt32(db.GetHashTable(sql)["cantidad"]);
        }

        /// <summary>
        /// Returns true when the agent named nomAgente already has an almacen_ruta row for the
        /// product. The agent is matched on Nombre, ApellidoPaterno and ApellidoMaterno joined by
        /// single spaces, so the argument must use exactly that spacing.
        /// </summary>
        public static bool verificarExisteRuta(MySqlAdapter db, string nomAgente, int IdProducto)
        {
            string sql = " select count(id) as conteo from almacen_ruta where IdProducto = " + IdProducto + " and IdAgente=(Select Id from agentes where CONCAT( Nombre,  ' ', ApellidoPaterno,  ' ', ApellidoMaterno ) ='" + EscaparSql(nomAgente) + "' AND LicenciaId =" + HAgente.LicenciaId + ") AND LicenciaId = " + HAgente.LicenciaId;
            if (Convert.ToInt32(db.GetHashTable(sql)["conteo"]) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Creates missing stock rows, starting at Cantidad units, for the product with this
        /// CodPersonalizado, one per branch of the license. It then returns every stock row of that
        /// product, or null when the insert fails. The NOT IN test on the product_branch key
        /// (product 7 in branch 3 gives "7_3") skips branches that already have a row, so repeated
        /// calls add none.
        /// </summary>
        public static DataTable ActualizarAlmacenSucursales(MySqlAdapter db, string CodPersonalizado, int Cantidad)
        {
            DataTable dt = null;
            //INSERTAR PRODUCTOS A TODAS LAS SUCURSALES
            string sql = @"INSERT INTO almacen_general (Online,IdSucursal,IdProducto,EntradaSalida,TotalSucursal,FechaActualizacion,IdUsuarioActualizo,LicenciaId,Evento,Comentarios) 
                            SELECT '"+((HAgente.EstoyEnLocalHost)?0:1) + "',s.Id,p.Id,'" + Cantidad + "','" + Cantidad + "',now(),'" + HAgente.UsuarioId + 
                            "','" + HAgente.LicenciaId + @"','CREAR','Creación de Almacén Automático por creación de nuevo código.' FROM productos p 
                            JOIN sucursales s ON s.LicenciaId=" + HAgente.LicenciaId + @" 
                            WHERE p.CodPersonalizado='" + EscaparSql(CodPersonalizado) + @"' AND p.LicenciaId=" + HAgente.LicenciaId + @" 
                            AND CONCAT(p.Id,'_',s.Id) NOT IN (SELECT CONCAT(IdProducto,'_',IdSucursal) FROM almacen_general)";
            
            bool query = db.ExecuteQuery(sql);
            if (query)
            {
                // The Online column is a constant taken from the local/remote flag, not the stored
                // value, so every returned row carries the current connection's flag.
                sql = @"SELECT ag.Id, ag.IdProducto, ag.IdSucursal,p.CodPersonalizado,'" + ((HAgente.EstoyEnLocalHost)?0:1) + @"' Online  FROM almacen_general ag 
                        JOIN productos p ON p.Id=ag.IdProducto 
                        JOIN sucursales s ON s.Id=ag.IdSucursal WHERE p.CodPersonalizado='" + EscaparSql(CodPersonalizado) + "' ";

                dt = db.GetTable(sql);
            }
            return dt;
        }

        /// <summary>
        /// Branch overload: for every product of the license, inserts a row in the given branch
        /// starting at Cantidad units, without looking at the branch's existing rows. It then
        /// returns all stock rows of that branch, or null if the insert fails.
        /// </summary>
        internal static DataTable ActualizarAlmacenSucursales(MySqlAdapter db, int IdSucursal, int Cantidad)
        {
            DataTable dt = null;
            string sql = @"INSERT INTO almacen_general (Online,IdSucursal,IdProducto,EntradaSalida,TotalSucursal,FechaActualizacion,IdUsuarioActualizo,LicenciaId,Evento,Comentarios) 
                            SELECT '" + ((HAgente.EstoyEnLocalHost) ? 0 : 1) + "'," + IdSucursal + ",p.Id,'" + Cantidad + "','" + Cantidad + "',now(),'" + HAgente.UsuarioId +
                            "','" + HAgente.LicenciaId + @"','CREAR','Creación de Almacén Automático por creación de nueva sucursal.'
                            FROM productos p 
                            WHERE p.LicenciaId=" + HAgente.LicenciaId;

            bool query = db.ExecuteQuery(sql);
            if (query)
            {
                sql = @"SELECT ag.Id, ag.IdProducto, ag.IdSucursal,p.CodPersonalizado,'" + ((HAgente.EstoyEnLocalHost) ? 0 : 1) + @"' Online  FROM almacen_general ag 
                        JOIN productos p ON p.Id=ag.IdProducto WHERE ag.IdSucursal=" + IdSucursal;

                dt = db.GetTable(sql);
            }

            return dt;
        }

        /// <summary>
        /// Total units of a product held by an agent across all of that agent's almacen_ruta rows.
        /// A missing table or an empty sum gives 0.
        /// </summary>
        public static int ObtenerCantidadAlmacenNetaDeAgente(MySqlAdapter sqlDBSucursal, int LicenciaId, int IdAgente, int IdProducto)
        {
            string sql = @"SELECT SUM(CantidadProductos) CantidadProductos FROM almacen_ruta WHERE IdProducto=" + IdProducto + " AND IdAgente = " + IdAgente + " AND LicenciaId=" + LicenciaId;
            Hashtable hTP = sqlDBSucursal.GetHashTable(sql);
            if (hTP == null) return 0;
            else if (hTP["CantidadProductos"] == null || hTP["CantidadProductos"] == "") return 0;
            return Convert.ToInt32(hTP["CantidadProductos"]);
        }

        /// <summary>
        /// Brand names of the license, one string per brand.
        /// </summary>
        public static List<string> listarMarcas(MySqlAdapter db, int LicenciaId)
        {
            string sql = "Select Nombre from marcas where LicenciaId = " + LicenciaId;
            return db.GetList(sql);
        }

        /// <summary>
        /// Lists active and inactive products stocked in a branch, with cost and price. Each row
        /// also repeats a count of all such products in the license. The query that adds the Min
        /// and Max columns is used when maxmincomprobacion succeeds for the branch; otherwise the
        /// query without them is used.
        /// </summary>
        public static DataTable listarProductosAlmacen(MySqlAdapter db, int LicenciaId, int SucursalId)
        {
            string sqlmm = @"SELECT  ag.Id as AlmG,p.Id as ID, p.Nombre as Producto,p.CodPersonalizado Codigo, pd.Categoria, IFNULL(p.QR, 'No disponible') QR, 
                                        m.Nombre as Marca,IFNULL(pd.CostoMX,0) CostoMX, IFNULL(pd.CostoUSD,0) CostoUSD,p.PrecioUnico, p.IVA,ag.TotalSucursal,
                                        (SELECT COUNT(Id) FROM productos WHERE LicenciaId=" + LicenciaId + @" AND Status IN ('Activo','Inactivo')) ProductosExistentes,ag.Min Min,ag.Max Max
                                        FROM almacen_general  ag
                                        JOIN productos p ON ag.IdProducto = p.Id
                                        LEFT JOIN productos_detalle pd ON p.Id=pd.IdProducto 
                                        LEFT JOIN marcas m ON p.idMarca = m.Id
                                        WHERE p.Status IN ('Activo','Inactivo') AND 
                                        p.LicenciaId= " + LicenciaId + @"  AND ag.IdSucursal =" + SucursalId;

            string sql = @"SELECT  ag.Id as AlmG,p.Id as ID, p.Nombre as Producto,p.CodPersonalizado Codigo, pd.Categoria, IFNULL(p.QR, 'No disponible') QR, 
                                        m.Nombre as Marca,IFNULL(pd.CostoMX,0) CostoMX, IFNULL(pd.CostoUSD,0) CostoUSD,p.PrecioUnico, p.IVA,ag.TotalSucursal,
                                        (SELECT COUNT(Id) FROM productos WHERE LicenciaId=" + LicenciaId + @" AND Status IN ('Activo','Inactivo')) ProductosExistentes 
                                        FROM almacen_general  ag
                                        JOIN productos p ON ag.IdProducto = p.Id
                                        LEFT JOIN productos_detalle pd ON p.Id=pd.IdProducto 
                                        LEFT JOIN marcas m ON p.idMarca = m.Id
                                        WHERE p.Status IN ('Activo','Inactivo') AND 
                                        p.LicenciaId= " + LicenciaId + @"  AND ag.IdSucursal =" + SucursalId;

            if (!maxmincomprobacion(SucursalId))
                return db.GetTable(sql);
            return db.GetTable(sqlmm);
        }


        /// <summary>
        /// Runs a select of Min and Max for the branch through ExecuteQuery on the shared
        /// connection and returns its success flag, which listarProductosAlmacen uses to choose its
        /// query.
        /// </summary>
        public static bool maxmincomprobacion(int SucursalId)
        {
            MySqlAdapter db = HAgente.conn;
            string sql = @"SELECT ag.Min Min,ag.Max Max
                                        FROM almacen_general  ag
                                        WHERE ag.IdSucursal =" + SucursalId;
            return db.ExecuteQuery(sql);
        }

        /// <summary>
        /// Finds products in a branch whose name contains nombre and whose brand name contains
        /// marca. An empty string matches everything, since LIKE '%%' accepts any non-null text.
        /// </summary>
        public static DataTable listarProductosLike(MySqlAdapter db, int LicenciaId,string marca, string nombre, int SucursalId)
        {
            string sql = @"SELECT productos.CodPersonalizado Codigo,ifNULL(productos.QR, 'No disponible') QR, productos.id as IDPROD, productos.Nombre AS Prod, marcas.Nombre AS Marca, almacen_general.Id AS AlmG, almacen_general.TotalSucursal 
                                    FROM almacen_general INNER JOIN productos ON almacen_general.IdProducto = productos.Id 
                                    INNER JOIN marcas ON productos.IdMarca = marcas.Id  
                                    WHERE almacen_general.IdSucursal =" + SucursalId + " AND productos.Id = any( SELECT Id FROM productos WHERE Nombre LIKE  '%" + EscaparSql(nombre) + "%' ) AND marcas.Id = any(select id from marcas where nombre like '%" + EscaparSql(marca) + "%') and productos.status in('Activo','Inactivo') AND productos.LicenciaId= " + LicenciaId;
            return db.GetTable(sql);
        }


        /// <summary>
        /// Names of active or inactive products of one brand, where the brand is found by exact
        /// name within the license.
        /// </summary>
        public static List<string> listarProductos(MySqlAdapter db, int LicenciaId, string marca)
        {
            string sql = " Select Nombre from productos where IdMarca = (Select id from marcas where Nombre = '" + EscaparSql(marca) + "' and LicenciaId = " + LicenciaId + ") and LicenciaId = " + LicenciaId + " and status in('Activo','Inactivo')";
            return db.GetList(sql);
        }

        /// <summary>
        /// Returns one column of products. When AgenteId is -1, it returns all active products of
        /// the license; otherwise it returns products that have an almacen_ruta row for that agent.
        /// columna is placed into the SQL as an identifier, so it must be a column name of
        /// productos.
        /// </summary>
        public static List<string> listarProductos(MySqlAdapter db, string columna, int LicenciaId, int AgenteId=-1)
        {
            string sql;
            if(AgenteId.Equals(-1))
                sql = " Select "+columna+" from productos where LicenciaId = " + LicenciaId + " and status in('Activo')";
            else
                sql = "SELECT p."+columna+" FROM productos p LEFT JOIN almacen_ruta a_r ON (p.Id=a_r.IdProducto) WHERE p.LicenciaId="+LicenciaId+" AND IdAgente="+AgenteId;
            return db.GetList(sql);
        }

        /// <summary>
        /// Same two-way choice as listarProductos, but returns Id, QR and CodPersonalizado as a
        /// table.
        /// </summary>
        public static DataTable ObtenerProductosQR(MySqlAdapter db, int LicenciaId, int AgenteId = -1)
        {
            string sql;
            if (AgenteId.Equals(-1))
                sql = " Select Id, QR, CodPersonalizado from productos where LicenciaId = " + LicenciaId + " and status in('Activo')";
            else
                sql = "SELECT p.Id, p.QR, p.CodPersonalizado FROM productos p LEFT JOIN almacen_ruta a_r ON (p.Id=a_r.IdProducto) WHERE p.LicenciaId=" + LicenciaId + " AND IdAgente=" + AgenteId;
            return db.GetTable(sql);
        }

        /// <summary>
        /// Finds the product Id and brand Id for a product name and a brand name. productos and
        /// marcas are listed with no join condition between them, so grouping by PRODUCTO collapses
        /// the repeated combinations into one row per product Id.
        /// </summary>
        public static DataTable obtenerIdMarcaProducto(MySqlAdapter db, int LicenciaId, string marca, string producto)
        {
            string sql = @"Select productos.Id as PRODUCTO, IdMarca as MARCA from productos, marcas where 
                productos.nombre = '" + EscaparSql(producto) + @"' and IdMarca = (select Id from marcas where Nombre = '" + EscaparSql(marca) + "' and LicenciaId =" + LicenciaId + ") group by PRODUCTO";
            return db.GetTable(sql);
        }

        /// <summary>
        /// Whole almacen_ruta row by Id, restricted to the current license.
        /// </summary>
        internal static Hashtable ObtenerAlmacenRutaById(MySqlAdapter sqlDBSucursal, int Id)
        {
            string sql = @"SELECT * FROM  almacen_ruta WHERE Id="+Id+" AND LicenciaId = " + HAgente.LicenciaId;
            return sqlDBSucursal.GetHashTable(sql);
        }

        /// <summary>
        /// Agent stock rows with the agent's full name, product, code, QR and brand. An AgenteId of
        /// -1 drops the agent filter and returns rows for every agent in the license.
        /// </summary>
        public static DataTable ObtenerRutasDeAgente(MySqlAdapter sqlDBSucursal, int AgenteId = -1)
        {
            string sentencia = AgenteId.Equals(-1) ? "" : " AND AR.IdAgente =" + AgenteId;
            string sql = @"SELECT AR.*, CONCAT( a.Nombre,  ' ', a.ApellidoPaterno,  ' ', a.ApellidoMaterno ) as AGENTE, p.Nombre as PRODUCTO,p.CodPersonalizado Codigo,p.QR QR, m.Nombre as MARCA FROM almacen_ruta as AR INNER JOIN agentes a ON a.Id = AR.IdAgente INNER JOIN productos p ON p.Id = AR.IdProducto INNER JOIN marcas as m ON m.Id=p.IdMarca WHERE p.LicenciaId = " + HAgente.LicenciaId + sentencia;
            return sqlDBSucursal.GetTable(sql);
        }

        /// <summary>
        /// Id of the agent's almacen_ruta row for the product, taken from the ID column of the
        /// returned row.
        /// </summary>
        public static int ObtenerIdAlmacenRutaByAgente(MySqlAdapter sqlDBSucursal, int ProductoId, int AgenteId)
        {
            string sql = "SELECT AR.Id as ID FROM almacen_ruta AR WHERE AR.IdAgente= " + AgenteId + " AND AR.IdProducto= " + ProductoId;
            return Convert.ToInt32(sqlDBSucursal.GetHashTable(sql)["ID"]);
        }

        /// <summary>
        /// Returns -1 when the list call gives null and 0 when no stock row exists; otherwise it
        /// returns the first Id found for the branch and product.
        /// </summary>
        public static int ObtenerIdAlmacenGeneral(MySqlAdapter db, int SucursalId, int IdProducto)
        {
            string sql = "SELECT Id FROM almacen_general WHERE IdSucursal= " + SucursalId + " AND IdProducto = " + IdProducto;
            List<string> lista = db.GetList(sql);
            if (lista == null) return -1;
            else if (lista.Count < 1) return 0;
            return Convert.ToInt32(lista[0]);
        }

        /// <summary>
        /// Uses the same return codes as the overload above, but for any product of the branch on
        /// HAgente.conn. A positive result only shows that the branch has at least one stock row.
        /// </summary>
        public static int ObtenerIdAlmacenGeneral(int SucursalId)
        {
            MySqlAdapter db = HAgente.conn;
            string sql = "SELECT Id FROM almacen_general WHERE IdSucursal= " + SucursalId;
            List<string> lista = db.GetList(sql);
            if (lista == null) return -1;
            else if (lista.Count < 1) return 0;
            return Convert.ToInt32(lista[0]);
        }

        /// <summary>
        /// Returns stock-change history rows together with the current almacen_general rows, shaped
        /// to the same columns, in one table. A SucursalId of -1 drops the branch filter. The
        /// second SELECT lists its columns by position, with '-1' in the first and third, so their
        /// order must match the history table for UNION to line them up. UNION also removes rows
        /// that are identical across both parts.
        /// </summary>
        internal static DataTable ObtenerAlmacenGeneralHistorialById(MySqlAdapter conn, int SucursalId)
        {
            string sentencia = SucursalId.Equals(-1) ? "" : " WHERE agh.IdSucursal ="+SucursalId;
            string sql = @"  SELECT agh . * , p.Nombre, o_c.NotasGenerales OrdenCompra, CONCAT(us.Nombre,' ',us.ApellidoPaterno,' ',us.ApellidoMaterno) NombreUsuario,p.CodPersonalizado CodPersonalizadoProducto
                                    FROM almacen_general_historial agh
                                    LEFT JOIN ordenes_compra o_c ON o_c.Id = agh.IdOrdenCompra
                                    LEFT JOIN usuarios us ON us.Id=agh.IdUsuarioActualizo
                                    LEFT JOIN productos p ON p.Id = agh.IdProducto " + sentencia +
                                    @"
                                    UNION 
                                    SELECT  '-1', agh.Id,  '-1', agh.Online, agh.IdProducto, p.QR, p.CodPersonalizado, agh.EntradaSalida, agh.Evento, agh.IdOrdenCompra, agh.Costo, agh.TotalSucursal, agh.Comentarios, agh.FechaActualizacion, agh.IdUsuarioActualizo, agh.LicenciaId, agh.NoFactura, agh.IdSucursal, p.Nombre, o_c.NotasGenerales OrdenCompra,CONCAT(us.Nombre,' ',us.ApellidoPaterno,' ',us.ApellidoMaterno) NombreUsuario,
                                    p.CodPersonalizado CodPersonalizadoProducto FROM almacen_general agh
                                    LEFT JOIN ordenes_compra o_c ON o_c.Id = agh.IdOrdenCompra
                                    LEFT JOIN usuarios us ON us.Id=agh.IdUsuarioActualizo
                                    LEFT JOIN productos p ON p.Id = agh.IdProducto " + sentencia;
            return conn.GetTable(sql);
        }

        public static DataTable RepararAlmacen(int IdSucursal)
        {
            MySqlAdapter HConn = HAgente.conn;
            DataTable dt = null;
            // The left join against this branch's rows, combined with ag.Id IS NULL, picks the
            // current license's products that have no stock row in the branch yet.
            string sql = @"INSERT INTO almacen_general (Online,IdSucursal,IdProducto,EntradaSalida,TotalSucursal,FechaActualizacion,IdUsuarioActualizo,LicenciaId,Evento,Comentarios) 
                            SELECT '" + ((HAgente.EstoyEnLocalHost) ? 0 : 1) + "'," + IdSucursal + @",p.Id,'0','0',now(),p.LicenciaId ,'CREAR','Ajuste de almacén por CTRL + F'
                            FROM productos p LEFT JOIN (SELECT * FROM almacen_general WHERE IdSucursal=" + IdSucursal + @") ag ON ag.IdProducto=p.Id AND ag.LicenciaId=p.LicenciaId
                            WHERE ag.Id IS NULL AND p.LicenciaId=" + HAgente.LicenciaId;

            bool query = HConn.ExecuteQuery(sql);

            return dt;
        }


        /// <summary>
        /// Adds each product quantity of order IdPedido to the target branch's stock in one
        /// multi-table UPDATE. Order products are matched to the branch's stock rows by
        /// CodPersonalizado, so a branch row with a different product Id but the same code is
        /// updated. The same statement writes the branch Id to the order's IdAlmacenGeneralTraspaso
        /// and labels the stock rows VENTA_INVENTARIO; the return value is ExecuteQuery's success
        /// flag.
        /// </summary>
        public static bool TraspasarAlmacen(int IdPedido, int IdSucursal)
        {
            MySqlAdapter HConn = HAgente.conn;
            string sql = @"UPDATE pedidos1 pe
                            JOIN productos_pedidos pp ON pp.IdPedido = pe.Id
                            JOIN productos pr ON pr.Id = pp.IdProducto
                            JOIN almacen_general ag ON ag.IdSucursal =" + IdSucursal + @"
                            JOIN productos pro ON ag.IdProducto = pro.Id AND pro.CodPersonalizado = pr.CodPersonalizado
                            SET ag.TotalSucursal=ag.TotalSucursal+pp.CantidadProducto, ag.EntradaSalida=pp.CantidadProducto, pe.IdAlmacenGeneralTraspaso=ag.IdSucursal, ag.Comentarios=CONCAT('Traspaso del pedido ',pe.IdPersonalizado),
                            ag.Evento='VENTA_INVENTARIO',ag.IdUsuarioActualizo='" + HAgente.UsuarioId + "', ag.FechaActualizacion=NOW() WHERE pe.Id=" + IdPedido;

            bool query = HConn.ExecuteQuery(sql);

            return query;
        }
        /// <summary>
        /// Positions in the htAlmacen list given to the latest ImportarAlmacen call that were
        /// rejected. The list is cleared at the start of each call and shared by all callers.
        /// </summary>
        public static List<int> ErrorIndices = new List<int>();
    }
}
