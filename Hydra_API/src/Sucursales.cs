/*
 * Reads and writes branch rows in the sucursales table and related tables through a MySqlAdapter
 * passed to each instance method, while ObtenerSucursalesByLicenciaid and several filters read
 * session values from HAgente (user id, user type, license id, localhost flag). Writes go through
 * InsertRecordId and UpdateRecord with a Hashtable that maps column names to values. Reads return
 * a DataTable, Hashtable or List<string>. All other queries are built by string concatenation:
 * integer ids are appended directly, free text is passed through MySqlHelper.EscapeString in
 * ObtenerId and AgregarMantenimientoBySucursalId, and caller-supplied column names are inserted
 * after their spaces are stripped.
 */
using MySqlAdapterP;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace Hydra_API
{
    /// <summary>
    /// Holds no fields, so one instance can be reused with any connection passed in.
    /// </summary>
    public class Sucursales
    {
        /// <summary>
        /// Este método crea un registro en la tabla sucursales
        /// </summary>
        /// <param name="db"> MySqlAdapter: Base de datos actual</param>
        /// <param name="Status">string: Estatus de la sucursal</param>
        /// <param name="Foto">string: Imagen de la sucursal</param>
        /// <param name="Nombre">string: Nombre de la sucursal</param>
        /// <param name="Calle">string: Calle</param>
        /// <param name="Interior">string: Interior</param>
        /// <param name="Exterior">string: Exterior</param>
        /// <param name="Colonia">string: Colonia</param>
        /// <param name="Municipio">string: Municipio</param>
        /// <param name="Estado">string: Estado</param>
        /// <param name="CP">string: Código postal</param>
        /// <param name="RazonSocial">string: Razón social</param>
        /// <param name="RFC">string: RFC</param>
        /// <param name="FiscalIgualFisico">Bool:  Si la dirección fiscal es igual a la física, Ej. "true" o "false"</param>
        /// <param name="FiscalCalle">string: Calle fiscal</param>
        /// <param name="FiscalInterior">string: Interior fiscal</param>
        /// <param name="FiscalExterior">string: Exterior fiscal</param>
        /// <param name="FiscalColonia">string: Colonia fiscal</param>
        /// <param name="FiscalMunicipio">string: Municipio fiscal</param>
        /// <param name="FiscalEstado">string: Estado fiscal</param>
        /// <param name="FiscalCP">string: Código postal fiscal</param>
        /// <param name="TelefonoLocal1">string: Telefónico local 1</param>
        /// <param name="TelefonoLocal2">string: Telefónico local 2</param>
        /// <param name="TelefonoLocal3">string: Telefónico local 3</param>
        /// <param name="CelularGerente">string: Número celular de gerente</param>
        /// <param name="EmailGerente">string: Email del gerente</param>
        /// <param name="PaginaWeb">string: Página web</param>
        /// <param name="Comentarios">string: Comentarios</param>
        /// <param name="UsuarioId">int: Id de usuario, normalmente es agenteId</param>
        /// <param name="LicenciaId">int: Id de licencia</param>
        /// <returns></returns>
        public int Crear(MySqlAdapter db, string Status, Image Foto, string Nombre, string Calle, string Interior,
            string Exterior, string Colonia, string Municipio, string Estado, string CP, string RazonSocial, string RFC, bool FiscalIgualFisico,
            string FiscalCalle, string FiscalInterior, string FiscalExterior, string FiscalColonia, string FiscalMunicipio, string FiscalEstado, string FiscalCP,
            string TelefonoLocal1, string TelefonoLocal2, string TelefonoLocal3, string CelularGerente, string EmailGerente, string PaginaWeb,
            string Comentarios, int UsuarioId, int LicenciaId)
        {
            //Creando la sucursal
            System.Collections.Hashtable Columnas = new System.Collections.Hashtable();
            // Each key is a sucursales column name, and Hashtable.Add throws on a duplicate key,
            // so each column may be listed only once.
            Columnas.Add("Status", Status);
            Columnas.Add("Nombre", Nombre);
            Columnas.Add("Calle", Calle);
            Columnas.Add("Exterior", Exterior);
            Columnas.Add("Interior", Interior);
            Columnas.Add("Colonia", Colonia);
            Columnas.Add("Municipio", Municipio);
            Columnas.Add("Estado", Estado);
            Columnas.Add("CodigoPostal", CP);
            Columnas.Add("RazonSocial", RazonSocial);
            Columnas.Add("RFC", RFC);
            // The bool is stored as the text "1" or "0".
            Columnas.Add("FiscalIgualFisico", (FiscalIgualFisico) ? "1" : "0");
            Columnas.Add("FiscalCalle", FiscalCalle);
            Columnas.Add("FiscalExterior", FiscalExterior);
            Columnas.Add("FiscalInterior", FiscalInterior);
            Columnas.Add("FiscalColonia", FiscalColonia);
            Columnas.Add("FiscalMunicipio", FiscalMunicipio);
            Columnas.Add("FiscalEstado", FiscalEstado);
            Columnas.Add("FiscalCodigoPostal", FiscalCP);
            Columnas.Add("TelefonoLocal1", TelefonoLocal1);
            Columnas.Add("TelefonoLocal2", TelefonoLocal2);
            Columnas.Add("TelefonoLocal3", TelefonoLocal3);
            Columnas.Add("CelularGerente", CelularGerente);
            Columnas.Add("EmailGerente", EmailGerente);
            Columnas.Add("PaginaWeb", PaginaWeb);
            Columnas.Add("Comentarios", Comentarios);
            // FechaCreacion and FechaActualizacion get the literal text "NOW()". How that text
            // reaches the row is up to InsertRecordId, whereas Editar passes db.DateNow().
            Columnas.Add("FechaCreacion", "NOW()");
            // On creation the same user id fills both CreadoPor and ActualizadoPor.
            Columnas.Add("CreadoPor", UsuarioId);
            Columnas.Add("FechaActualizacion", "NOW()");
            Columnas.Add("ActualizadoPor", UsuarioId);
            Columnas.Add("LicenciaId", LicenciaId);
            // The -1 start value is always replaced by InsertRecordId's result, so the caller gets
            // exactly what the adapter returns.
            int IdCreado = -1;
            IdCreado = db.InsertRecordId(Columnas, "sucursales");
            return IdCreado;
        }

        /// <summary>
        /// Overwrites every listed column of the row with this Id, including Foto as a string and
        /// Online, IdCanal and IdSucursalSurtidora, which Crear does not set. FechaCreacion and
        /// CreadoPor are not touched.
        /// </summary>
        public bool Editar(MySqlAdapter db, int Id, string Status, string Foto, string Nombre, string Calle, string Interior, string Exterior,
            string Colonia, string Municipio, string Estado, string CP, string RazonSocial, string RFC, bool FiscalIgualFisico,
            string FiscalCalle, string FiscalInterior, string FiscalExterior, string FiscalColonia, string FiscalMunicipio, string FiscalEstado, string FiscalCP,
            string TelefonoLocal1, string TelefonoLocal2, string TelefonoLocal3, string CelularGerente, string EmailGerente, string PaginaWeb,
            string Comentarios, int UsuarioId, int LicenciaId, bool EnLinea, int IdCanal, int IdSucursalSurtidora)
        {
            System.Collections.Hashtable Columnas = new System.Collections.Hashtable();
            Columnas.Add("Status", Status);
            // EnLinea becomes "1" or "0" in the Online column, which ObtenerNombreSucursales and
            // ObtenerIdSucursalesAsignadas filter on.
            Columnas.Add("Online", (EnLinea) ? "1" : "0");
            Columnas.Add("Foto", Foto);
            Columnas.Add("Nombre", Nombre);
            Columnas.Add("IdCanal", IdCanal);
            Columnas.Add("Calle", Calle);
            Columnas.Add("Exterior", Exterior);
            Columnas.Add("Interior", Interior);
            Columnas.Add("Colonia", Colonia);
            Columnas.Add("Municipio", Municipio);
            Columnas.Add("Estado", Estado);
            Columnas.Add("CodigoPostal", CP);
            Columnas.Add("RazonSocial", RazonSocial);
            Columnas.Add("RFC", RFC);
            Columnas.Add("FiscalIgualFisico", (FiscalIgualFisico) ? "1" : "0");
            Columnas.Add("FiscalCalle", FiscalCalle);
            Columnas.Add("FiscalExterior", FiscalExterior);
            Columnas.Add("FiscalInterior", FiscalInterior);
            Columnas.Add("FiscalColonia", FiscalColonia);
            Columnas.Add("FiscalMunicipio", FiscalMunicipio);
            Columnas.Add("FiscalEstado", FiscalEstado);
            Columnas.Add("FiscalCodigoPostal", FiscalCP);
            Columnas.Add("TelefonoLocal1", TelefonoLocal1);
            Columnas.Add("TelefonoLocal2", TelefonoLocal2);
            Columnas.Add("TelefonoLocal3", TelefonoLocal3);
            Columnas.Add("CelularGerente", CelularGerente);
            Columnas.Add("EmailGerente", EmailGerente);
            Columnas.Add("PaginaWeb", PaginaWeb);
            Columnas.Add("Comentarios", Comentarios);
            // The update timestamp is whatever db.DateNow() returns, not the "NOW()" text used by
            // Crear.
            Columnas.Add("FechaActualizacion", db.DateNow());
            Columnas.Add("ActualizadoPor", UsuarioId);
            Columnas.Add("LicenciaId", LicenciaId);
            Columnas.Add("IdSucursalSurtidora", IdSucursalSurtidora);
            // Returns UpdateRecord's result for the row whose Id matches.
            return db.UpdateRecord(Columnas, "sucursales", Id);
        }

        /// <summary>
        /// Este método regresa un DataTable con los datos solicitados de una tabla sucursal dependiendo de su Id de licencia
        /// </summary>
        /// <param name="db"> MySqlAdapter: Base de datos actual</param>
        /// <param name="Columnas">string[]: Arreglo que contiene las columnas que se regresaran de la tabla</param>
        /// <param name="Status">string: Estatus de la sucursal</param>
        /// <param name="LicenciaId">int: Id de licencia</param>
        /// <returns></returns>
        public DataTable Buscar(MySqlAdapter db, string[] Columnas, string Status,int LicenciaId,bool Surtidora=false,bool propuesta=false)
        {
            // Stays empty for user types not listed below, so those users see every branch that
            // passes the license and status filters.
            string filtroadicional = "";
            // For the five listed user types, keeps only branches assigned to the logged-in user's
            // agent in agentes_sucursales, plus, through the second UNION part, branches whose
            // IdSucursalSurtidora is one of those. IFNULL turns a missing match into 0.
            filtroadicional = ((HAgente.UsuarioTipoId == HAgente.TU_VENTAS) || (HAgente.UsuarioTipoId == HAgente.TU_MERCA) || (HAgente.UsuarioTipoId == HAgente.TU_COMPRAS) ||
                               (HAgente.UsuarioTipoId == HAgente.TU_SUPERVISOR_VENTAS) || (HAgente.UsuarioTipoId == HAgente.TU_ADMINISTRADOR_VENTAS)) ? " AND s.Id IN(SELECT a_s.SucursalId FROM usuarios u \r\n                  LEFT JOIN agentes_sucursales a_s ON u.IdAgente=a_s.AgenteId\r\n                  LEFT JOIN sucursales s_p ON s_p.IdSucursalSurtidora =a_s.SucursalId\r\n                  WHERE u.Id=" + HAgente.UsuarioId + "\r\n                  UNION\r\n                  SELECT IFNULL(s_p.Id,0)SucursalId FROM usuarios u \r\n                  LEFT JOIN agentes_sucursales a_s2 ON u.IdAgente=a_s2.AgenteId\r\n                  RIGHT JOIN sucursales s_p ON s_p.IdSucursalSurtidora =a_s2.SucursalId\r\n                  WHERE u.Id=" + HAgente.UsuarioId + ") " : "";
         
            //Filtro para surtidoras
            string filtroadicional2 = LicenciaId.ToString();
            // A LicenciaId of 0 or less widens the filter to every license linked to the current
            // user in licencias_usuarios.
            if(LicenciaId<1)
            {
                filtroadicional2 = "SELECT IdLicencia FROM licencias_usuarios WHERE IdUsuario="+HAgente.UsuarioId;
            }
            else if (Surtidora == true)
            {
                // With a valid LicenciaId and Surtidora set, the given id is ignored. Only the
                // user's licenses whose TipoAbastecimiento is 'Surtidora' or 'Distribuidor' are
                // used.
                filtroadicional2 = @"SELECT lu.IdLicencia FROM licencias_usuarios lu JOIN licencias l 
                              ON l.Id=lu.IdLicencia WHERE TipoAbastecimiento IN  ('Surtidora','Distribuidor') AND lu.IdUsuario=" + HAgente.UsuarioId + "";
            }
            // Example: LicenciaId 5 with Surtidora false gives " s.LicenciaId IN (5 ) ".
            string filtrolic=" s.LicenciaId IN ("+filtroadicional2 +" ) ";
            
            
            // s.Id always comes first, so the result has an Id column even when Columnas is empty.
            string ColumnsToSelect = "s.Id";
            string Query = "";
            // Each name loses all spaces and gets the "s." prefix. Example: "CONCAT(Nombre,'
            // ',Calle)" first becomes "CONCAT(Nombre,'',Calle)", then "''" is restored to "' '".
            foreach (String Column in Columnas)
                ColumnsToSelect += ",s." + Column.Replace(" ", "").Replace("''", "' '");
            // Status goes verbatim inside IN(...), so callers pass quoted, comma-separated values
            // such as 'Activo','Inactivo'. With propuesta set, filtrolic is left out, so branches
            // of every license are returned. Both queries add per-branch counts of stock rows with
            // TotalSucursal>0, their summed quantity, orders in pedidos1 and the license's active
            // products, each 0 when there are no rows.
            if (propuesta)
                Query = "SELECT l.Nombre NombreLicencia," + ColumnsToSelect + ", IFNULL(p.ProductosActivos,0) ProductosActivos,IFNULL(pv.TotalNotasVenta,0) TotalNotasVenta,IFNULL(pc.TotalNotasCompra,0) TotalNotasCompra, IFNULL(a.ProductosConAlmacen,0) ProductosConAlmacen, IFNULL(t.TotalArticulos,0) TotalArticulos,ca.Nombre Canal\r\n                  FROM sucursales s \r\n                  LEFT JOIN (SELECT Id,Nombre FROM licencias) l ON s.LicenciaId=l.Id\r\n                  LEFT JOIN (SELECT COUNT(Id) ProductosActivos,LicenciaId FROM productos WHERE Status = 'Activo' GROUP BY LicenciaId) p ON p.LicenciaId=s.LicenciaId\r\n                  LEFT JOIN (SELECT COUNT(Id) ProductosConAlmacen,IdSucursal FROM almacen_general WHERE TotalSucursal>0 GROUP BY IdSucursal) a ON a.IdSucursal=s.Id\r\n                  LEFT JOIN (SELECT SUM(TotalSucursal) TotalArticulos, IdSucursal FROM almacen_general WHERE TotalSucursal>0 GROUP BY IdSucursal) t ON t.IdSucursal=s.Id                  \r\n                  LEFT JOIN (SELECT COUNT(Id) TotalNotasVenta, IdSucursal FROM pedidos1 GROUP BY IdSucursal) pv ON pv.IdSucursal=s.Id\r\n                  LEFT JOIN (SELECT COUNT(Id) TotalNotasCompra, IdAlmacenGeneralTraspaso FROM pedidos1 GROUP BY IdSucursal) pc ON pc.IdAlmacenGeneralTraspaso=s.Id\r\n                  LEFT JOIN canales ca ON ca.id=s.IdCanal\r\n                  WHERE Status IN (" + Status + ") " + filtroadicional;
            else
                Query = "SELECT l.Nombre NombreLicencia," + ColumnsToSelect + ", IFNULL(p.ProductosActivos,0) ProductosActivos,IFNULL(pv.TotalNotasVenta,0) TotalNotasVenta,IFNULL(pc.TotalNotasCompra,0) TotalNotasCompra, IFNULL(a.ProductosConAlmacen,0) ProductosConAlmacen, IFNULL(t.TotalArticulos,0) TotalArticulos,ca.Nombre Canal\r\n                  FROM sucursales s \r\n                  LEFT JOIN (SELECT Id,Nombre FROM licencias) l ON s.LicenciaId=l.Id\r\n                  LEFT JOIN (SELECT COUNT(Id) ProductosActivos,LicenciaId FROM productos WHERE Status = 'Activo' GROUP BY LicenciaId) p ON p.LicenciaId=s.LicenciaId\r\n                  LEFT JOIN (SELECT COUNT(Id) ProductosConAlmacen,IdSucursal FROM almacen_general WHERE TotalSucursal>0 GROUP BY IdSucursal) a ON a.IdSucursal=s.Id\r\n                  LEFT JOIN (SELECT SUM(TotalSucursal) TotalArticulos, IdSucursal FROM almacen_general WHERE TotalSucursal>0 GROUP BY IdSucursal) t ON t.IdSucursal=s.Id                  \r\n                  LEFT JOIN (SELECT COUNT(Id) TotalNotasVenta, IdSucursal FROM pedidos1 GROUP BY IdSucursal) pv ON pv.IdSucursal=s.Id\r\n                  LEFT JOIN (SELECT COUNT(Id) TotalNotasCompra, IdAlmacenGeneralTraspaso FROM pedidos1 GROUP BY IdSucursal) pc ON pc.IdAlmacenGeneralTraspaso=s.Id\r\n                  LEFT JOIN canales ca ON ca.id=s.IdCanal\r\n                  WHERE "+filtrolic+" AND Status IN ("+Status+") "+filtroadicional;
            // Returns one row per branch; the LEFT JOINs keep branches that have no license,
            // channel or stock rows.
            return db.GetTable(Query);
        }

        /// <summary>
        /// Returns one row as a Hashtable: all sucursales columns plus the license photo, the
        /// supplying branch's name through a self-join and the channel name.
        /// </summary>
        public System.Collections.Hashtable ObtenerById(MySqlAdapter db, int sucursalId)
        {
            System.Collections.Hashtable Sucursal = db.GetHashTable("SELECT s.*,l.Foto FotoLicencia,s2.Nombre SucursalSurtidora, ca.Nombre Canal FROM sucursales s LEFT JOIN canales ca ON ca.Id=s.IdCanal LEFT JOIN licencias l ON l.Id=s.LicenciaId\r\nLEFT JOIN sucursales s2 ON s2.Id=s.IdSucursalSurtidora            \r\nWHERE s.Id = " + sucursalId);
            return Sucursal;
        }

        /// <summary>
        /// Deletes only the sucursales row itself and returns ExecuteQuery's result.
        /// </summary>
        public bool EliminarSucursalById(MySqlAdapter db, int sucursalId)
        {
            String Query = "DELETE FROM sucursales WHERE Id = " + sucursalId;
            return db.ExecuteQuery(Query);
        }

        /// <summary>
        /// Reads the highest Rev in sucursales_historial for this branch.
        /// </summary>
        public int ObtenerRevisionesById(MySqlAdapter db, int sucursalId)
        {
            int Revisiones = 0;
            try
            {
                Revisiones = Convert.ToInt32(db.GetList("SELECT MAX(Rev) from sucursales_historial WHERE Id = " + sucursalId)[0]);
            }
            catch
            { }

            return Revisiones;
        }

        /// <summary>
        /// Columna is inserted as raw SQL, so it can be a column name or an expression. The list
        /// has one string per branch of the license.
        /// </summary>
        public List<String> ObtenerLista(MySqlAdapter db, string Columna, int LicenciaId)
        {
            String Query = "SELECT " + Columna + " FROM sucursales WHERE LicenciaId = " + LicenciaId;
            return db.GetList(Query);
        }

        /// <summary>
        /// Builds the same query as ObtenerLista; no Status filter is applied.
        /// </summary>
        public List<String> ObtenerListaByStatus(MySqlAdapter db, string Columna, int LicenciaId)
        {
            String Query = "SELECT " + Columna + " FROM sucursales WHERE LicenciaId = " + LicenciaId;
            return db.GetList(Query);
        }

        /// <summary>
        /// Static, and uses the session license HAgente.LicenciaId and connection HAgente.conn
        /// instead of parameters.
        /// </summary>
        public static DataTable ObtenerSucursalesByLicenciaid(string Columna)
        {
            String Query = "SELECT " + Columna + " FROM sucursales WHERE LicenciaId = " + HAgente.LicenciaId;
            return HAgente.conn.GetTable(Query);
        }

        /// <summary>
        /// Columna is raw SQL, while Valor is escaped and quoted, with null treated as an empty
        /// string.
        /// </summary>
        public int ObtenerId(MySqlAdapter db, string Columna, string Valor, int LicenciaId)
        {
            String Query = "SELECT Id FROM sucursales WHERE " + Columna + " = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Valor ?? "") + "' AND LicenciaId = " + LicenciaId;
            int Id = -1;
            try
            {
                // When several rows match, the first returned Id is used.
                Id = Convert.ToInt32(db.GetList(Query)[0]);
            }
            catch
            { }
            return Id;
        }

        /// <summary>
        /// Columns are unprefixed and resolve against Agentes.
        /// </summary>
        public DataTable ObtenerAgentesBySucursalId(MySqlAdapter db, string[] Columnas, int SucursalId)
        {
            string ColumnsToSelect = "Id";
            foreach (String Column in Columnas)
                ColumnsToSelect += "," + Column.Replace(" ", "").Replace("''", "' '");
            // Combines agents with HorarioSucursal = 1 whose SucursalId is this branch and agents
            // with HorarioSucursal = 0 that have an Agentes_horarios row for this branch. The
            // outer DISTINCT returns each resulting row once.
            String Query = "SELECT DISTINCT * FROM (SELECT " + ColumnsToSelect + @" FROM Agentes WHERE HorarioSucursal = 1 AND SucursalId = " + SucursalId + @" UNION  SELECT " + ColumnsToSelect + @" FROM Agentes s left join (Select IdAgentes as ISs, IdSucursal from Agentes_horarios) sh on sh.ISs = s.Id
                    WHERE s.HorarioSucursal = 0 AND sh.IdSucursal = " + SucursalId + ") X";
            return db.GetTable(Query);
        }

        /// <summary>
        /// Each entry is "Nombre ApellidoPaterno ApellidoMaterno" for an agent linked in
        /// agentes_sucursales.
        /// </summary>
        public List<String> ObtenerAgentesNombresBySucursalId(MySqlAdapter db, int SucursalId)
        {
            String Query = "SELECT CONCAT(Nombre, ' ', ApellidoPaterno, ' ', ApellidoMaterno) FROM agentes a LEFT JOIN agentes_sucursales a_s ON (a.Id = a_s.AgenteId) WHERE a_s.SucursalId =" + SucursalId;
            return db.GetList(Query);
        }

        /// <summary>
        /// Here the "s." prefix refers to servicios, not sucursales.
        /// </summary>
        public DataTable ObtenerServiciosBySucursalId(MySqlAdapter db, string[] Columnas, int SucursalId)
        {
            string ColumnsToSelect = "s.Id";
            foreach (String Column in Columnas)
                ColumnsToSelect += ", s." + Column.Replace(" ", "").Replace("''", "' '");
            // Unlike ObtenerAgentesBySucursalId, the second part has no HorarioSucursal = 0
            // condition, so any agent with a schedule row at this branch counts.
            String Query = "SELECT DISTINCT Id FROM (SELECT Id FROM Agentes WHERE HorarioSucursal = 1 AND SucursalId = " + SucursalId + @" UNION  SELECT Id FROM Agentes s left join (Select IdAgentes as ISs, IdSucursal from Agentes_horarios) sh on sh.ISs = s.Id
                    WHERE sh.IdSucursal = " + SucursalId + ") X";
            // DISTINCT returns a service once even when several of the branch's agents offer it.
            String Query2 = @"SELECT DISTINCT " + ColumnsToSelect + @" FROM Agentes_servicios ss 
                    LEFT JOIN servicios s on s.Id = ss.IdServicio
                  WHERE IdAgentes IN (" + Query + ")";
            return db.GetTable(Query2);
        }

        /// <summary>
        /// Same agent lookup as ObtenerServiciosBySucursalId, with an added Status = 'Activo'
        /// condition.
        /// </summary>
        public DataTable ObtenerServiciosBySucursalIdActivos(MySqlAdapter db, string[] Columnas, int SucursalId)
        {
            string ColumnsToSelect = "s.Id";
            foreach (String Column in Columnas)
                ColumnsToSelect += ", s." + Column.Replace(" ", "").Replace("''", "' '");
            String Query = "SELECT DISTINCT Id FROM (SELECT Id FROM Agentes WHERE HorarioSucursal = 1 AND SucursalId = " + SucursalId + @" UNION  SELECT Id FROM Agentes s left join (Select IdAgentes as ISs, IdSucursal from Agentes_horarios) sh on sh.ISs = s.Id
                    WHERE sh.IdSucursal = " + SucursalId + ") X";
            String Query2 = @"SELECT DISTINCT " + ColumnsToSelect + @" FROM Agentes_servicios ss 
                    LEFT JOIN servicios s on s.Id = ss.IdServicio
                  WHERE IdAgentes IN (" + Query + ") AND Status = 'Activo'";
            return db.GetTable(Query2);
        }

        public bool AgregarMantenimientoBySucursalId(MySqlAdapter db, int sucursalId, DateTime fechaInicio, DateTime fechaFinal, string justificacion)
        {
            // Both dates are formatted by db.Date and quoted. A null justificacion is stored as an
            // empty string after escaping.
            String Query = "INSERT INTO sucursales_mantenimiento (IdSucursal, FechaInicio, FechaFinal, Justificacion) VALUES (" + sucursalId + ",'" + db.Date(fechaInicio) + "','" + db.Date(fechaFinal) + "','" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(justificacion ?? "") + "')";
            return db.ExecuteQuery(Query);
        }

        /// <summary>
        /// Deletes by the maintenance row's own Id, not by branch id.
        /// </summary>
        public bool EliminarMantenimientoBySucursalId(MySqlAdapter db, int sucursalMantenimientoId)
        {
            try
            {
                String Query = "DELETE FROM sucursales_mantenimiento WHERE Id = " + sucursalMantenimientoId;
                return db.ExecuteQuery(Query);
            }
            catch
            {
                // Any exception during the delete is reported as false instead of being thrown.
                return false;
            }
        }
        /// <summary>
        /// Este método regresa un nombre de una sucursal dependiendo el agente
        /// </summary>
        /// <param name="db"> MySqlAdapter: Base de datos actual</param>
        /// <param name="AgenteId">int: Id de agente, si se quiere en general no se pone este parámetro</param>
        /// <returns></returns>
        public List<String> ObtenerNombreSucursales(MySqlAdapter db, int AgenteId = -1)
        {
          
            // The default -1 skips the agent filter; any other value filters on that AgenteId.
            string Agente = AgenteId.Equals(-1) ? "" : " AND AgenteId = '" + AgenteId + "'";
            // Running on localhost lists only branches with Online = 0; otherwise only branches
            // with Online = 1.
            string Estoy = HAgente.EstoyEnLocalHost ? " AND s.Online = 0" : " AND s.Online = 1";
            // For the five restricted user types, keeps only the user's own agent branches;
            // supplied branches are not added as they are in Buscar.
            string filtroadicional = ((HAgente.UsuarioTipoId == HAgente.TU_VENTAS) || (HAgente.UsuarioTipoId == HAgente.TU_MERCA) ||(HAgente.UsuarioTipoId == HAgente.TU_COMPRAS)||
                                (HAgente.UsuarioTipoId == HAgente.TU_SUPERVISOR_VENTAS) || (HAgente.UsuarioTipoId == HAgente.TU_ADMINISTRADOR_VENTAS)) ? " AND s.Id IN(SELECT a_s.SucursalId FROM usuarios u \r\n                  LEFT JOIN agentes_sucursales a_s ON u.IdAgente=a_s.AgenteId\r\n                  WHERE u.Id=" + HAgente.UsuarioId + ") " : "";
            // The query starts from agentes_sucursales, so only branches with at least one agent
            // assignment appear, and DISTINCT merges repeated names.
            String Query = "SELECT DISTINCT s.Nombre FROM agentes_sucursales a_s\r\n            LEFT JOIN sucursales s ON s.Id = a_s.SucursalId \r\n            WHERE s.LicenciaId = " + HAgente.LicenciaId + Agente + Estoy + filtroadicional;
            return db.GetList(Query);
        }

        /// <summary>
        /// Este método regresa una tabla con el Id y Nombre de una sucursal dependiendo el agente
        /// </summary>
        /// <param name="db"> MySqlAdapter: Base de datos actual</param>
        /// <param name="AgenteId">int: Id de agente, si se quiere en general no se pone este parámetro</param>
        /// <returns></returns>
        public DataTable ObtenerIdSucursalesAsignadas(MySqlAdapter db, int AgenteId = -1)
        {
            string Agente = AgenteId.Equals(-1) ? "" : " AND AgenteId = '" + AgenteId + "'";
            // Off localhost, TU_ADMIN_SUPERIOR gets no Online filter and sees both online and
            // offline branches.
            string Estoy = HAgente.EstoyEnLocalHost ? " AND s.Online = 0" : HAgente.UsuarioTipoId == HAgente.TU_ADMIN_SUPERIOR ? "" : " AND s.Online = 1";
            // IFNULL puts 0 in the IN list, not NULL, when the user's agent has no branch
            // assignment.
            string filtroadicional = ((HAgente.UsuarioTipoId == HAgente.TU_VENTAS) || (HAgente.UsuarioTipoId == HAgente.TU_MERCA) || (HAgente.UsuarioTipoId == HAgente.TU_COMPRAS) ||
                                (HAgente.UsuarioTipoId == HAgente.TU_SUPERVISOR_VENTAS) || (HAgente.UsuarioTipoId == HAgente.TU_ADMINISTRADOR_VENTAS)) ? " AND s.Id IN(SELECT IFNULL(a_s.SucursalId,0) FROM usuarios u \r\n                  LEFT JOIN agentes_sucursales a_s ON u.IdAgente=a_s.AgenteId\r\n                  WHERE u.Id=" + HAgente.UsuarioId + ") " : "";
            // Returns Id and Nombre pairs under the same rules as ObtenerNombreSucursales.
            String Query = "SELECT DISTINCT s.Id,s.Nombre FROM agentes_sucursales a_s\r\n            LEFT JOIN sucursales s ON s.Id = a_s.SucursalId \r\n            WHERE s.LicenciaId = " + HAgente.LicenciaId + Agente + Estoy+filtroadicional;
            return db.GetTable(Query);
        }
    }
}
