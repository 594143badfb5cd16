/*
 * Creates, edits, lists and deletes agent rows in "agentes", links agents to branches through
 * "agentes_sucursales", and lists clients by their agent link. Instance methods work on the
 * adapter they receive. The static methods use HAgente.conn and HAgente.LicenciaId instead.
 * Creating an agent takes two steps: insert the row, then write UsuarioMovil, which is built from
 * the new Id. The bulk Crear checks the license quota and looks for duplicate names with ObtenerId
 * before each insert, then finds the new Id again with a query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlAdapterP;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace Hydra_API
{
    public  class Agentes
    {

        /// <summary>
        /// Returns the new agent Id, or -1 if the insert gives an Id of 0 or less or the follow-up
        /// update fails. ContrasenaMovil is the trimmed license title. With title "ABC" and new Id
        /// 42, UsuarioMovil becomes "ABC-42".
        /// </summary>
        public int Crear(
            MySqlAdapter db,
            string Status,
            string Foto,
            string Nombre,
            string Paterno,
            string Materno,
            string Celular,
            string TelCasa,
            string TelOficina,
            string TelOtro,
            string ContactoEmergencia,
            string TelefonoContacto,
            string Email,
            string TipoSangre,
            DateTime FechaNacimiento,
            string Sexo,
            string EstadoCivil,
            string Calle,
            string Interior,
            string Exterior,
            string Colonia,
            string Municipio,
            string Estado,
            string CP,
            string ComentariosAgentes,
            int UsuarioId,
            int LicenciaId
            )
        {

            Hashtable ht = new Hashtable();

            // Holds only UsuarioMovil, so the second call passes just that one column to the
            // update.
            Hashtable ht_ = new Hashtable();


            ht.Add("Status", Status);
            ht.Add  ("Foto", Foto);
            ht.Add  ("Nombre", Nombre);
            ht.Add  ("ApellidoPaterno", Paterno);
            ht.Add  ("ApellidoMaterno", Materno);
            ht.Add  ("Celular", Celular);
            ht.Add  ("TelefonoCasa", TelCasa);
            ht.Add  ("TelefonoOficina", TelOficina);
            ht.Add  ("TelefonoOtro", TelOtro);
            ht.Add  ("ContactoEmergencia", ContactoEmergencia);
            ht.Add  ("TelefonoContacto", TelefonoContacto);
            ht.Add  ("Email", Email);
            ht.Add  ("TipoSangre", TipoSangre);
            ht.Add("FechaNacimiento", db.Date(FechaNacimiento));
            ht.Add  ("Sexo", Sexo);
            ht.Add  ("EstadoCivil", EstadoCivil);
            ht.Add  ("Calle", Calle);
            ht.Add  ("Exterior", Exterior);
            ht.Add  ("Interior", Interior);
            ht.Add  ("Colonia", Colonia);
            ht.Add  ("Municipio", Municipio);
            ht.Add  ("Estado", Estado);
            ht.Add  ("CodigoPostal", CP);
            ht.Add  ("ComentariosAgente", ComentariosAgentes);
            ht.Add  ("FechaCreacion", "NOW()");
            ht.Add  ("CreadoPor", UsuarioId);
            ht.Add  ("FechaActualizacion", "NOW()");
            ht.Add  ("ActualizadoPor", UsuarioId);
            ht.Add  ("LicenciaId", LicenciaId);
            ht.Add  ("FechaActualizacionIMEI", "NOW()");
            ht.Add  ("ContrasenaMovil", HAgente.LicenciaTitulo.Trim());
            // The Id is needed to build UsuarioMovil, so that value cannot be part of this insert.
            int IdAgente = db.InsertRecordId(ht, "agentes", false);
            if(IdAgente > 0)
            {
                ht_.Add("UsuarioMovil", HAgente.LicenciaTitulo.Trim() + "-" + IdAgente.ToString());
                // If this update fails, -1 is returned even though the insert already produced an
                // Id.
                if (db.UpdateRecord(ht_, "agentes", Convert.ToInt32(IdAgente), false))
                    return Convert.ToInt32(IdAgente);
                else
                    return -1;
            }
            else
                return -1;
        }

        /// <summary>
        /// Overwrites every profile column of agent Id. This includes FechaCreacion and CreadoPor,
        /// which get the current time and UsuarioId just like the update columns. Unlike Crear,
        /// ContrasenaMovil comes from PassMovil, and UsuarioMovil is left out.
        /// </summary>
        public bool Editar(
            MySqlAdapter db,
            int Id,
            string Status,
            string Foto,
            string Nombre,
            string Paterno,
            string Materno,
            string Celular,
            string TelCasa,
            string TelOficina,
            string TelOtro,
            string ContactoEmergencia,
            string TelefonoContacto,
            string Email,
            string TipoSangre,
            DateTime FechaNacimiento,
            string Sexo,
            string EstadoCivil,
            string Calle,
            string Interior,
            string Exterior,
            string Colonia,
            string Municipio,
            string Estado,
            string CP,
            string ComentariosAgentes,
            int UsuarioId,
            int LicenciaId,
            string PassMovil
            )
        {
            Hashtable ht = new Hashtable();
            // Read once, so the creation and update stamps carry the same value.
            string fecha = db.DateNow();

            ht.Add("Status", Status);
            ht.Add("Foto", Foto);
            ht.Add("Nombre", Nombre);
            ht.Add("ApellidoPaterno", Paterno);
            ht.Add("ApellidoMaterno", Materno);
            ht.Add("Celular", Celular);
            ht.Add("TelefonoCasa", TelCasa);
            ht.Add("TelefonoOficina", TelOficina);
            ht.Add("TelefonoOtro", TelOtro);
            ht.Add("ContactoEmergencia", ContactoEmergencia);
            ht.Add("TelefonoContacto", TelefonoContacto);
            ht.Add("Email", Email);
            ht.Add("TipoSangre", TipoSangre);
            ht.Add("FechaNacimiento", db.Date(FechaNacimiento));
            ht.Add("Sexo", Sexo);
            ht.Add("EstadoCivil", EstadoCivil);
            ht.Add("Calle", Calle);
            ht.Add("Exterior", Exterior);
            ht.Add("Interior", Interior);
            ht.Add("Colonia", Colonia);
            ht.Add("Municipio", Municipio);
            ht.Add("Estado", Estado);
            ht.Add("CodigoPostal", CP);
            ht.Add("ComentariosAgente", ComentariosAgentes);
            ht.Add("FechaCreacion", fecha);
            ht.Add("CreadoPor", UsuarioId);
            ht.Add("FechaActualizacion", fecha);
            ht.Add("ActualizadoPor", UsuarioId);
            ht.Add("LicenciaId", LicenciaId);
            ht.Add("ContrasenaMovil", PassMovil);
            return db.UpdateRecord(ht, "agentes", Id, false);

        }
        /// <summary>
        /// Changes only the Foto column, the same update renombrarFoto performs.
        /// </summary>
        public bool Editar(MySqlAdapter sqlDBSucursal, int AgenteId, string nombreFotoRenombrada)
        {
            Hashtable ht = new Hashtable();
            ht.Add("Foto", nombreFotoRenombrada);
            return sqlDBSucursal.UpdateRecord(ht, "agentes", AgenteId, false);
        }
        /// <summary>
        /// Each Hashtable is one agent keyed by column name and is changed in place by adding
        /// defaults. Returns one message per rejected row; an empty list means every row was
        /// inserted.
        /// </summary>
        public List<string> Crear(MySqlAdapter db, List<Hashtable> ListaAgentes, ref System.Windows.Forms.ProgressBar Barra, ref System.Windows.Forms.Label Datos)
        {
            // The bar is optional. Datos is only touched when Barra is set, so it must be non-null
            // in that case.
            if (Barra != null)
            {
                Barra.Minimum = 0;
                Barra.Maximum = ListaAgentes.Count;
            }
            List<string> ErroresCarga = new List<string>();
            foreach (Hashtable ht in ListaAgentes)
            {
                if (Barra != null)
                {
                    // Counts up from the bar's current Value, so "1 of N" labels assume the bar
                    // starts at 0.
                    Barra.Value = Barra.Value + 1;
                    Datos.Text = "Datos Subidos " + Barra.Value + " de " + Barra.Maximum;
                }

                // Checked before every row, so rows inserted earlier in this loop count toward the
                // limit. Rows past it are reported and skipped, and the loop goes on.
                if (!Hydra_API.HAgente.ExisteEspacioAgentesByLicenciaId())
                {
                    ErroresCarga.Add(ht["Nombre"] + " " + ht["ApellidoPaterno"] + " " + ht["ApellidoMaterno"] + "- Se ha llegado al límite de agentes");
                    continue;
                }

                // Captured once and used both as the stored timestamps and as the key for finding
                // the new row's Id after the insert.
                string fecha = db.Date(DateTime.Now);

                // Hashtable.Add throws when a key already exists, and these calls sit outside the
                // try below. An input row that already carries any of these columns therefore
                // throws straight to the caller.
                ht.Add("Status", "Activo");
                ht.Add("FechaNacimiento", HAgente.conn.Date(DateTime.Today));
                ht.Add("Sexo", "Femenino");
                ht.Add("FechaCreacion", fecha);
                ht.Add("CreadoPor", Hydra_API.HAgente.UsuarioId);
                ht.Add("FechaActualizacion", fecha);
                ht.Add("ActualizadoPor", Hydra_API.HAgente.UsuarioId);
                ht.Add("LicenciaId", Hydra_API.HAgente.LicenciaId);
                ht.Add("FechaActualizacionIMEI", db.DateNow());
                // All spaces are removed here, while the single-agent Crear only trims. Title " A
                // B " gives "AB" here but "A B" there.
                ht.Add("ContrasenaMovil", Hydra_API.HAgente.LicenciaTitulo.Replace(" ", ""));
                try
                {
                    // An agent with the same full name, joined by single spaces, already under
                    // this license makes ObtenerId return an Id other than -1. For example, "Ana
                    // Lopez Ruiz" matches CONCAT of the three name columns.
                    int id = ObtenerId(db, "CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)", ht["Nombre"] + " " + ht["ApellidoPaterno"] + " " + ht["ApellidoMaterno"], Hydra_API.HAgente.LicenciaId);
                    if (id.Equals(-1))
                    {
                        // The insert goes through HAgente.conn while the lookups use db, so both
                        // must reach the same database for the Id query below to find the new row.
                        if (!HAgente.conn.InsertRecord(ht, "agentes"))
                        {
                            ErroresCarga.Add(ht["Nombre"] + " " + ht["ApellidoPaterno"] + " " + ht["ApellidoMaterno"] + "- Sus datos no son correctos");
                        }
                        else
                        {
                            // Finds the new row by its creation timestamp, license and full name,
                            // and takes the first match. An empty result makes [0] throw, which
                            // lands in the catch.
                            string agenteId = db.GetList("SELECT Id FROM agentes WHERE FechaCreacion='" + fecha + "' AND LicenciaId=" +
                                HAgente.LicenciaId + " AND CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)='" +
                                MySql.Data.MySqlClient.MySqlHelper.EscapeString(ht["Nombre"] + " " + ht["ApellidoPaterno"] + " " + ht["ApellidoMaterno"]) + "'")[0];
                            Hashtable ht_ = new Hashtable();
                            ht_.Add("UsuarioMovil", HAgente.LicenciaTitulo.Trim() + "-" + agenteId.ToString());
                            db.UpdateRecord(ht_, "agentes", Convert.ToInt32(agenteId), false);
                        }
                    }
                    else
                    {
                        ErroresCarga.Add(ht["Nombre"] + " " + ht["ApellidoPaterno"] + " " + ht["ApellidoMaterno"] + "- El Agente ya existe");
                    }
                }
                catch
                {
                    // Any exception ends the whole batch. The remaining rows are not processed,
                    // and the messages so far are returned with this marker.
                    ErroresCarga.Add("*ERROR-GENERAL*");
                    return ErroresCarga;
                }
            }

            return ErroresCarga;
        }
        public bool renombrarFoto(MySqlAdapter db, int Id, string Foto)
        {
            Hashtable ht = new Hashtable();
            ht.Add("Foto", Foto);
            return db.UpdateRecord(ht, "agentes", Id, false);

        }

        /// <summary>
        /// Each call adds a link row tagged with the session's license from HAgente.
        /// </summary>
        public bool AsignarSucursal(MySqlAdapter db, int Id, int SucursalId)
        {
            Hashtable ht = new Hashtable();
            ht.Add("SucursalId", SucursalId);
            ht.Add("AgenteId", Id);
            ht.Add("LicenciaId", HAgente.LicenciaId);
            return db.InsertRecord(ht, "agentes_sucursales");

        }

        public bool EliminarAsignacionASucursal(MySqlAdapter db, int Id, int SucursalId)
        {
            // Removes every link row for this agent and branch pair, duplicates included.
            string query = "DELETE FROM agentes_sucursales WHERE SucursalId=" + SucursalId + " AND AgenteId=" + Id;
            return db.ExecuteQuery(query);
        }

        /// <summary>
        /// Id and the photo converted to utf8 text always come first. Each requested column has its
        /// spaces removed, and then "''" is turned back into "' '". So "CONCAT(Nombre, ' ',
        /// ApellidoPaterno)" becomes "CONCAT(Nombre,'',ApellidoPaterno)" and then "CONCAT(Nombre,'
        /// ',ApellidoPaterno)". Status is inserted raw into IN (...), so the caller supplies the
        /// quotes, e.g. "'Activo','Baja'".
        /// </summary>
        public DataTable Buscar(MySqlAdapter db, string[] Columnas, string Status, int LicenciaId)
        {//busca 
            string columnas = "Id, CONVERT(foto USING utf8) AS FotoBinary";
            foreach (string Columna in Columnas)
                if (Columna == "Aura")
                    columnas+= ", (CASE WHEN IFNULL(TotalAgentes,0) = 1 THEN 1 ELSE 0 END) as Aura";
                else
                    columnas = columnas + "," + Columna.Replace(" ", "").Replace("''", "' '");
            
            // The subquery counts, per license, the users of types 5 and 6. The LEFT JOIN keeps
            // agents whose license has no such users.
            string query = "SELECT "+columnas+" FROM agentes s left join (Select IdLicencia as IdLicUsu, COUNT(lu.IdUsuario) as TotalAgentes from licencias_usuarios lu\r\n" +
                    "left join (Select Id as IdUsuarios, IdTipoUsuario from usuarios) u on u.IdUsuarios = lu.IdUsuario\r\n" +
                    "where IdTipoUsuario in (5,6) group by IdLicencia) lu on lu.IdLicUsu = s.LicenciaId\r\n "+
                    " WHERE LicenciaId = " + LicenciaId + " AND Status IN (" + Status + ")";
            return db.GetTable(query);
        }
        public Hashtable ObtenerById(MySqlAdapter db, int AgentesId)
        {
            // S.Nombre is aliased to SUCURSAL so it does not clash with the agent's Nombre from
            // A.*. Because of the LEFT JOINs, an agent linked to several branches produces several
            // rows.
            string query = "SELECT *, A.UsuarioMovil as USUARIO, A.ContrasenaMovil as CONTRASENA, CONVERT(A.foto USING utf8) AS FotoBinary, S.Nombre as SUCURSAL from agentes A\r\n" +
                                "LEFT JOIN agentes_sucursales ASUC on A.Id = ASUC.AgenteId LEFT JOIN sucursales S on ASUC.SucursalId = S.Id WHERE A.Id = " + AgentesId;
            Hashtable v = db.GetHashTable(query);
            return v;
        }
        public Hashtable ObtenerById(MySqlAdapter db, int AgentesId, string Cols)
        {
            // Cols may be any single expression; its value is always returned under the column
            // name Dato.
            Hashtable v = db.GetHashTable("SELECT " + Cols + " as Dato from agentes WHERE Id = " + AgentesId);
            return v;
        }
        public List<string> ObtenerLista(MySqlAdapter db, string Columna, int LicenciaId, string condicion = "")
        {
            // condicion is appended raw after the license value and must start with a space, e.g.
            // " AND Status='Activo'".
            string query = "SELECT " + Columna + " FROM agentes WHERE LicenciaId= " + LicenciaId + condicion;
            return db.GetList(query);
        }
        public List<string> ObtenerListaEnSucursal(MySqlAdapter db, string Columna, int LicenciaId, int SucursalId)
        {
            // Branch membership comes from the link table, and GROUP BY keeps each agent once in
            // the subquery.
            string query = "SELECT " + Columna + " FROM agentes WHERE Id IN (SELECT AgenteId FROM agentes_sucursales WHERE SucursalId=" + SucursalId + " GROUP BY AgenteId) AND LicenciaId= " + LicenciaId;
            return db.GetList(query);
        }

        public List<string> ObtenerListaByStatus(MySqlAdapter db, string Columna, int LicenciaId, string Status, string CondicionExtra="")
        {
            // Status is not quoted here, so the caller passes it with quotes, such as "'Activo'".
            string query = "SELECT " + Columna + " FROM agentes WHERE LicenciaId = " + LicenciaId + " AND Status = " + Status +CondicionExtra;
            return db.GetList(query);
        }

        public List<string> ObtenerListaByStatusAsignados(MySqlAdapter db, string Columna, int LicenciaId, string Status)
        {
            // Filters on agentes.SucursalId, not on the agentes_sucursales links used by
            // ObtenerListaEnSucursal.
            string query = "SELECT " + Columna + " FROM agentes WHERE SucursalId > 0 AND LicenciaId = " + LicenciaId + " AND Status = " + Status;
            return db.GetList(query);
        }

        public List<string> ObtenerListaByStatusAsignados(MySqlAdapter db, string Columna, int LicenciaId, string Status, int SucursalId)
        {
            string query = "SELECT " + Columna + " FROM agentes WHERE SucursalId = " + SucursalId + " AND LicenciaId = " + LicenciaId + " AND Status = " + Status;
            return db.GetList(query);
        }
        

        public static DataTable ObtenerAgentesNombreAsignados(int id, string condicion = "")
        {
            MySqlAdapter db = HAgente.conn;

            // An id of -1 means every agent of the license, filtered by condicion. Any other id
            // selects the agents linked to that branch, and condicion is ignored.
            if (!id.Equals(-1))
            {
                string query = "SELECT CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)NomAgente FROM agentes WHERE Id IN (SELECT AgenteId FROM agentes_sucursales WHERE SucursalId=" + id + " GROUP BY AgenteId) AND LicenciaId= " + HAgente.LicenciaId;
                return db.GetTable(query);
            }
            else
            {
                string query = "SELECT CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno)NomAgente FROM agentes WHERE LicenciaId= " + HAgente.LicenciaId + condicion;

                return db.GetTable(query);
            }
        }
        public static DataTable ObtenerAgentesNombres()
        {
            MySqlAdapter db = HAgente.conn;

            // Only agents with Status 'Activo' in the current session's license are listed, each
            // with Id and full name.
            string query = "SELECT Id, CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno) NomAgente FROM agentes WHERE LicenciaId = " + HAgente.LicenciaId + " AND Status = 'Activo'";

            return db.GetTable(query);
        }
        public static DataTable ObtenerClientesNombres(int AgenteId = -1, bool Asignado = true)
        {
            MySqlAdapter db = HAgente.conn;

            // cond1 is added only when an AgenteId other than -1 is given. cond2 is added only
            // when Asignado is false, keeping clients with no agent link.
            string cond1 = " AND c_a.AgenteId = " + AgenteId + " ";
            string cond2 = " AND ISNULL(c_a.AgenteId) ";

            // DISTINCT keeps clients with several agent links from appearing once per link.
            string query = @"SELECT DISTINCT c.Id, CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno) NomCliente 
                FROM clientes c 
                LEFT JOIN clientes_agentes c_a ON c_a.ClienteId = c.Id WHERE c.LicenciaId=" + HAgente.LicenciaId + (AgenteId.Equals(-1) ? "" : cond1)+ (Asignado ? "" : cond2);

            System.Data.DataTable dt = db.GetTable(query);

            return dt;
        }
        public bool EliminarAgentesById(MySqlAdapter db, int AgentesId)
        {
            string query = "DELETE FROM agentes WHERE Id = " + AgentesId;
            return db.ExecuteQuery(query);
        }
        public int ObtenerId(MySqlAdapter db, string Columna, string Valor, int LicenciaId)
        {
            // Columna is used as a raw SQL expression, while Valor is escaped and a null Valor is
            // treated as an empty string. If several agents match, the first Id is returned; -1
            // means no match.
            string query = "SELECT Id FROM agentes WHERE " + Columna + " = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Valor ?? "") + "' AND LicenciaId = " + LicenciaId;
            List<string> lista = db.GetList(query);
            if (lista.Count == 0)
                return -1;
            return Convert.ToInt32(lista[0]);
        }

        public string ObtenerNombre(MySqlAdapter db, int idAgente)
        {
            string query = "SELECT Nombre,ApellidoPaterno,ApellidoMaterno FROM agentes WHERE Id = "+idAgente+";";
            List<string> lista = db.GetList(query);
            // Returns null when the agent does not exist; otherwise it returns the first entry
            // GetList yields for the three name columns.
            if (lista.Count == 0)
                return null;
            return lista[0];
        }
    }
}
