/*
 * Reads and writes licenses in the licencias table and their links to users in licencias_usuarios.
 * Instance methods take a MySqlAdapter from the caller; static ones use the shared HAgente.conn.
 * Writes fill a Hashtable of column name to value and pass it to InsertRecord or UpdateRecord,
 * while reads assemble SQL text and return a DataTable or a single-row Hashtable. The Buscar
 * family builds its select list from caller-supplied column labels and turns the label "Dias a
 * Expirar" into a days-until-expiry expression. The two-argument Buscar is scoped by global
 * HAgente state (user type and assigned licenses), and AsignarLicenciaUsuario can copy brands and
 * products from a supplier license.
 */
using MySqlAdapterP;
using System;
using System.Collections;
using System.Data;

namespace Hydra_API
{
    public class Licencias
    {
        /// <summary>
        /// Maps each argument onto a licencias column and returns InsertRecord's result; dates go
        /// through db.Date and booleans become 1 or 0.
        /// </summary>
        public Boolean Crear(MySqlAdapter db, String Status, String Nombre, String Tipo,
                             int  Agentes, int Sucursales, DateTime FechaContratacion, DateTime FechaExpiracion,
                             Double PrecioNegociado, String NotasVendedor, String NotasCliente, int UsuarioId,
                             Boolean PedidosSolicitud, Boolean ClientesMobile, Boolean ClientesComunes, Boolean VentasEnSucursal, Boolean Catalogo, String ClasificacionProductos,
                             String RazonSoc, String RFC, String Calle, String NoExt, String NoInt, string CP, String Colonia, String Estado, String Municipio,
                             int FolioInicial, string Serie, string Usuario, string Token, string Pais, string Email,
                             int membresia, int Enlace
                             )
        {
            Hashtable htData = new Hashtable();
            htData.Add("Status", Status);
            htData.Add("Nombre", Nombre);
            htData.Add("Tipo", Tipo);
            htData.Add("MaxAgentes", Agentes);
            htData.Add("MaxSucursales", Sucursales);
            htData.Add("FechaContratacion", db.Date(FechaContratacion));
            htData.Add("FechaExpiracion", db.Date(FechaExpiracion));
            htData.Add("PrecioNegociado", PrecioNegociado);
            htData.Add("NotasVendedor", NotasVendedor);
            htData.Add("NotasCliente", NotasCliente);
            // The same user is recorded as both creator and last updater, and both timestamp
            // columns receive the text "NOW()".
            htData.Add("FechaCreacion", "NOW()");
            htData.Add("CreadoPor", UsuarioId);
            htData.Add("FechaActualizacion", "NOW()");
            htData.Add("ActualizadoPor", UsuarioId);
            // Boolean flags are stored as the integers 1 and 0.
            htData.Add("PedidosSolicitud", PedidosSolicitud ? 1 : 0);
            htData.Add("ClientesMobile", ClientesMobile ? 1 : 0);
            htData.Add("ClientesComunes", ClientesComunes ? 1 : 0);
            htData.Add("VentasEnSucursal", VentasEnSucursal ? 1 : 0);
            htData.Add("Catalogo", Catalogo ? 1 : 0);
            htData.Add("ClasificacionProductos", ClasificacionProductos);

            //Datos Fiscales
            htData.Add("RazonSocial", RazonSoc);
            // Several fiscal columns are named differently from their parameters: Calle goes to
            // CalleFisc, Usuario to UsuarioFis, membresia to EsquemaMembresia and Enlace to
            // EnlaceFiscal.
            htData.Add("RFC", RFC);
            htData.Add("CalleFisc", Calle);
            htData.Add("NoExterior", NoExt);
            htData.Add("NoInterior", NoInt);
            htData.Add("Colonia", Colonia);
            htData.Add("Municipio", Municipio);
            htData.Add("Estado", Estado);
            htData.Add("Pais", Pais);
            htData.Add("CP", CP);
            htData.Add("FolioInicial", FolioInicial);
            htData.Add("Serie", Serie);
            htData.Add("UsuarioFis", Usuario);
            htData.Add("Token", Token);
            htData.Add("EsquemaMembresia", membresia);
            htData.Add("EnlaceFiscal", Enlace);
            htData.Add("Email", Email);
            return db.InsertRecord(htData, "licencias");
        }

        /// <summary>
        /// Full update with the same mapping as Crear, except that FechaCreacion and CreadoPor are
        /// left out, so the creation stamp keeps its stored value; the update time comes from
        /// db.DateNow().
        /// </summary>
        public Boolean Editar(MySqlAdapter db, int Id, String Status, String Nombre, String Tipo,
                             int Agentes, int Sucursales, DateTime FechaContratacion, DateTime FechaExpiracion,
                             Double PrecioNegociado, String NotasVendedor, String NotasCliente, int UsuarioId,
                             Boolean PedidosSolicitud, Boolean ClientesMobile, Boolean ClientesComunes, Boolean VentasEnSucursal, Boolean Catalogo, String ClasificacionProductos,
                             String RazonSoc, String RFC, String Calle, String NoExt, String NoInt, string CP, String Colonia, String Estado, String Municipio,
                             int FolioInicial, string Serie, string Usuario, string Token, string Pais, string Email,
                             int membresia, int Enlace
                             )
        {
            
            Hashtable htData = new Hashtable();
            htData.Add("Status", Status);
            htData.Add("Nombre", Nombre);
            htData.Add("Tipo", Tipo);
            htData.Add("MaxAgentes", Agentes);
            htData.Add("MaxSucursales", Sucursales);
            htData.Add("FechaContratacion", db.Date(FechaContratacion));
            htData.Add("FechaExpiracion", db.Date(FechaExpiracion));
            htData.Add("PrecioNegociado", PrecioNegociado);
            htData.Add("NotasVendedor", NotasVendedor);
            htData.Add("NotasCliente", NotasCliente);
            htData.Add("FechaActualizacion", db.DateNow());
            htData.Add("ActualizadoPor", UsuarioId);
            htData.Add("PedidosSolicitud", PedidosSolicitud ? 1 : 0);
            htData.Add("ClientesMobile", ClientesMobile ? 1 : 0);
            htData.Add("ClientesComunes", ClientesComunes ? 1 : 0);
            htData.Add("VentasEnSucursal", VentasEnSucursal ? 1 : 0);
            htData.Add("Catalogo", Catalogo ? 1 : 0);
            htData.Add("ClasificacionProductos", ClasificacionProductos);

            //Datos Fiscales
            htData.Add("RazonSocial", RazonSoc);
            htData.Add("RFC", RFC);
            htData.Add("CalleFisc", Calle);
            htData.Add("NoExterior", NoExt);
            htData.Add("NoInterior", NoInt);
            htData.Add("Colonia", Colonia);
            htData.Add("Municipio", Municipio);
            htData.Add("Estado", Estado);
            htData.Add("Pais", Pais);
            htData.Add("CP", CP);
            htData.Add("FolioInicial", FolioInicial);
            htData.Add("Serie", Serie);
            htData.Add("UsuarioFis", Usuario);
            htData.Add("Token", Token);
            htData.Add("EsquemaMembresia", membresia);
            htData.Add("EnlaceFiscal", Enlace);
            htData.Add("Email", Email);
            return db.UpdateRecord(htData, "licencias", Id, false);
        }

        /// <summary>
        /// Short overload that changes only Status, together with the update time and the updating
        /// user.
        /// </summary>
        public Boolean Editar(MySqlAdapter db, int Id, String Status, int UsuarioId)
        {
            Hashtable htData = new Hashtable();
            htData.Add("Status", Status);
            htData.Add("FechaActualizacion", db.DateNow());
            htData.Add("ActualizadoPor", UsuarioId);
            return db.UpdateRecord(htData, "licencias", Id, false);
        }

        /// <summary>
        /// Stores the picture as a string in the Foto column; the list queries read it back through
        /// CONVERT(l.foto USING utf8) as FotoBinary.
        /// </summary>
        public Boolean EditarFoto(MySqlAdapter db, int Id, string Foto, int UsuarioId)
        {
            Hashtable htData = new Hashtable();
            htData.Add("Foto", Foto);
            htData.Add("FechaActualizacion", db.DateNow());
            htData.Add("ActualizadoPor", UsuarioId);
            return db.UpdateRecord(htData, "licencias", Id, false);
        }

        /// <summary>
        /// Returns active licenses linked through licencias_usuarios that expire today or later
        /// (DATEDIFF &gt;= 0); UsuarioId -1 skips the user filter, and DISTINCT collapses a license
        /// linked to several users into one row.
        /// </summary>
        public DataTable BuscarVigentes(MySqlAdapter db, String[] Columnas, int UsuarioId = -1)
        {
            // Id is cast to CHAR(50), so the Id column comes back as text.
            String ColumnasBusqueda = "CAST(l.Id as CHAR(50)) as Id";
            // Labels become columns by removing spaces, so "Precio Negociado" becomes
            // ",PrecioNegociado". The second Replace restores a quoted single space, so
            // "CONCAT(a,' ',b)" becomes "CONCAT(a,'',b)" and then "CONCAT(a,' ',b)" again. "Dias a
            // Expirar" is computed because it is not a stored column.
            foreach (String C in Columnas)
                if(C == "Dias a Expirar")
                    ColumnasBusqueda = ColumnasBusqueda + ", DATEDIFF(FechaExpiracion, now()) as DiasAExpirar";
                else
                    ColumnasBusqueda = ColumnasBusqueda + "," + C.Replace(" ", "").Replace("''", "' '");

            // The WHERE on l.Status also drops link rows whose license is missing, so the LEFT
            // JOIN keeps only matched rows.
            String Consulta = "SELECT DISTINCT " + ColumnasBusqueda + ", CONVERT(l.foto USING utf8) AS FotoBinary" + " FROM licencias_usuarios lu LEFT JOIN licencias l on l.Id = lu.IdLicencia WHERE l.Status IN ('Activo') AND DATEDIFF(FechaExpiracion, now()) >= 0";
            if (UsuarioId != -1)
                Consulta += "  AND lu.IdUsuario =" + UsuarioId;
            return db.GetTable(Consulta);
        }

        /// <summary>
        /// Lists every license not marked 'Eliminado'; a user who is not TU_ADMIN_MASTER sees only
        /// the Ids in HAgente.LicenciasAsignadas.
        /// </summary>
        public DataTable Buscar(MySqlAdapter db, String[] Columnas)
        {
            String LicenciasAsignadas = "";
            
            if (HAgente.UsuarioTipoId != HAgente.TU_ADMIN_MASTER) {
                foreach (DataRow drLic in HAgente.LicenciasAsignadas.Rows)
                {
                    LicenciasAsignadas += drLic["Id"] + ",";
                }
                // For assigned Ids 3 and 7 the loop builds "3,7," and TrimEnd turns it into " AND
                // Id IN (3,7)".
                LicenciasAsignadas = " AND Id IN (" + LicenciasAsignadas.TrimEnd(',') + ")";
            }

            String ColumnasBusqueda = "CAST(Id as CHAR(50)) as Id";
            foreach (String C in Columnas)
                if (C == "Dias a Expirar")
                    ColumnasBusqueda = ColumnasBusqueda + ", DATEDIFF(FechaExpiracion, now()) as DiasAExpirar";
                else
                    ColumnasBusqueda = ColumnasBusqueda + "," + C.Replace(" ", "").Replace("''", "' '");
            
            String Consulta = "SELECT " + ColumnasBusqueda + " FROM licencias WHERE Status != 'Eliminado' " + LicenciasAsignadas;
            return db.GetTable(Consulta);
        }

        public Hashtable ObtenerById(MySqlAdapter db, int licenciaId)
        {
            // Returns the license row as a Hashtable, in whatever shape GetHashTable produces for
            // the first matching row.
            Hashtable ht = db.GetHashTable("SELECT * from licencias WHERE Id = " + licenciaId);
            return ht;
        }

        /// <summary>
        /// Adds LicenciaHija (1 when the license is linked to any user whose IdTipoUsuario is 13,
        /// otherwise 0) and AdminSuperior (the linked user of type 13, or -1 when there is none) to
        /// all licencias columns.
        /// </summary>
        internal Hashtable ObtenerHijaById(MySqlAdapter db, int licenciaId)
        {
            Hashtable ht = db.GetHashTable("SELECT CASE WHEN (li.Id IN (SELECT l.Id\r\n                FROM licencias l\r\n                LEFT JOIN licencias_usuarios lu ON l.Id = lu.IdLicencia\r\n                LEFT JOIN usuarios u ON u.Id = lu.IdUsuario\r\n                WHERE u.IdTipoUsuario =13)) THEN 1 ELSE 0 END AS LicenciaHija, li.*, IFNULL(uas.IdUsuario,-1) AdminSuperior \r\n                FROM licencias li  \r\n                LEFT JOIN (SELECT IdUsuario, IdLicencia\r\n                        FROM licencias_usuarios lu\r\n                        LEFT JOIN usuarios u ON lu.IdUsuario = u.Id\r\n                        WHERE u.IdTipoUsuario =13) uas ON uas.IdLicencia=li.Id\r\n                WHERE li.Id = " + licenciaId);
            return ht;
        }

        /// <summary>
        /// Inserts the user-license link and, only when that succeeds and HomologarProductos is
        /// set, copies brands and then products from the first 'Surtidora' license linked to the
        /// same user; b &amp;= makes the result true only if every step returned true.
        /// </summary>
        public Boolean AsignarLicenciaUsuario(MySqlAdapter db, int usuarioId, int licenciaId, int creadoPor, Boolean HomologarProductos = false)
        {
            Hashtable htData = new Hashtable();
            htData.Add("IdLicencia", licenciaId);
            htData.Add("IdUsuario", usuarioId);
            htData.Add("CreadoPor", creadoPor);
            bool b = db.InsertRecord(htData, "licencias_usuarios");
            if (b && HomologarProductos)
            {
                // Copies only brand names the target license does not have yet. This must run
                // before the product copy, which looks up each product's brand in the target
                // license by name.
                string sqlQuery =  "INSERT INTO marcas ( `Nombre`, `LicenciaId`) \r\n                                SELECT  `Nombre`, "+licenciaId+" \r\n                                FROM marcas m\r\n                                JOIN (SELECT lus.IdLicencia FROM licencias_usuarios lus JOIN licencias l ON lus.IdLicencia=l.Id WHERE l.TipoAbastecimiento='Surtidora' AND lus.IdUsuario =" + usuarioId + " LIMIT 1) lu ON lu.IdLicencia = m.LicenciaId\r\n                                    WHERE m.Nombre NOT IN (SELECT Nombre FROM marcas WHERE LicenciaId="+licenciaId+")";
                b &= db.ExecuteQuery(sqlQuery);
                // Skips products whose CodPersonalizado already exists in the target license
                // (pn.Id is NULL only for new codes), sets PrecioUnico to '0' and re-points
                // IdMarca at the target brand with the same name; a product without a brand gets
                // NULL.
                sqlQuery = "INSERT INTO productos (`CodPersonalizado`, `Status`, `Nombre`, `Descripcion`, `FechaCreacion`, `IdMarca`, `Foto`, `GIF`, `SA`, `RangoMinA`, `PrecioA`, `SB`, `RangoMinB`, `PrecioB`, `SC`, `RangoMinC`, `PrecioC`, `tipoPrecio`, `PrecioUnico`, `FechaActualizacion`, `IdUsuarioActualizo`, `LicenciaId`, `IdProductoPorLicencia`, `prefA`, `prefB`, `prefC`, `prefD`, `IVA`, `IEPS`, `TallaMX`, `TallaUSA`, `Color`, `QR`, `Acabado`, `ColorStr`) \r\n                                SELECT p.CodPersonalizado, `Status`, p.Nombre, `Descripcion`, `FechaCreacion`, m.Id, p.Foto, `GIF`, `SA`, `RangoMinA`, `PrecioA`, `SB`, `RangoMinB`, `PrecioB`, `SC`, `RangoMinC`, `PrecioC`, `tipoPrecio`, '0', `FechaActualizacion`, `IdUsuarioActualizo`,'" + licenciaId + "', `IdProductoPorLicencia`, `prefA`, `prefB`, `prefC`, `prefD`, `IVA`, `IEPS`, `TallaMX`, `TallaUSA`, `Color`, `QR`, `Acabado`, `ColorStr`\r\n                                FROM productos p\r\n                                LEFT JOIN marcas mno ON mno.Id=p.IdMarca\r\n                                LEFT JOIN (SELECT Id, CodPersonalizado FROM productos WHERE LicenciaId=" + licenciaId + ") pn ON pn.CodPersonalizado=p.CodPersonalizado\r\n                                JOIN (SELECT lus.IdLicencia FROM licencias_usuarios lus JOIN licencias l ON lus.IdLicencia=l.Id WHERE l.TipoAbastecimiento='Surtidora' AND lus.IdUsuario =" + usuarioId + " LIMIT 1) lu ON lu.IdLicencia = p.LicenciaId\r\n                                LEFT JOIN marcas m ON m.LicenciaId=" + licenciaId+ " AND m.Nombre=mno.Nombre\r\n                                WHERE ISNULL(pn.Id)";
                b &= db.ExecuteQuery(sqlQuery);
            }
            return b;
        }
        /// <summary>
        /// Takes the Id of the licencias_usuarios row, not the license Id; the four-argument Buscar
        /// returns it as IdLicenciaUsuario.
        /// </summary>
        public Boolean EliminarLicenciaUsuario(MySqlAdapter db, int licenciaUsuarioId)
        {
            return db.ExecuteQuery("DELETE FROM licencias_usuarios WHERE Id = " + licenciaUsuarioId);
        }

        /// <summary>
        /// IFNULL turns a NULL PrecioHeredado into 0, and the result is true only when the value
        /// read back equals the string "1".
        /// </summary>
        public static Boolean HeredarPreciobyLicencia(int IdLicencia)
        {
            MySqlAdapter db = HAgente.conn;
            string sqlQuery = "SELECT IFNULL(PrecioHeredado,0)PrecioHeredado  FROM licencias WHERE Id = " + IdLicencia + " ";
            Hashtable ht = db.GetHashTable(sqlQuery);
            int heredarprecios = ht["PrecioHeredado"].Equals("1") ? 1 : 0;
            return (heredarprecios == 1) ? true : false;
        }

        /// <summary>
        /// Lists the licenses linked to usuarioId (-1 means all users) whose status is in Status,
        /// each value escaped and quoted, so {"Activo","Inactivo"} becomes "'Activo','Inactivo'".
        /// An empty array leaves Valores empty, and Substring(1) then throws
        /// ArgumentOutOfRangeException, so at least one status is required.
        /// </summary>
        public DataTable Buscar(MySqlAdapter db, String[] Columnas, int usuarioId, string[] Status, bool soloValidas = false)
        {
            String Valores = "";
            foreach (String S in Status)
                Valores = Valores + ",'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(S ?? "") + "'";
            Valores = Valores.Substring(1);
            String ColumnasBusqueda = "l.Id, lu.Id as IdLicenciaUsuario";
            foreach (String C in Columnas)
                if (C == "Dias a Expirar")
                    ColumnasBusqueda = ColumnasBusqueda + ", DATEDIFF(FechaExpiracion, now()) as DiasAExpirar";
                else
                    ColumnasBusqueda = ColumnasBusqueda + "," + C.Replace(" ", "").Replace("''", "' '");

            // The counts include only Activo and Inactivo clients, agents and branches and fall
            // back to 0 through IFNULL. An 'Individual' license is limited to 1 agent and 1
            // branch, and other types use MaxAgentes and MaxSucursales.
            String Consulta = "SELECT l.Id, CONVERT(l.foto USING utf8) AS FotoBinary," + ColumnasBusqueda + ",IFNULL(s.Agentes,0) as Agentes, IFNULL(sc.Sucursales,0) as Sucursales, IFNULL(c.Clientes,0) as Clientes, (CASE WHEN Tipo = 'Individual' THEN 1 ELSE l.MaxAgentes END) AS LimiteAgentes, (CASE WHEN Tipo = 'Individual' THEN 1 ELSE l.MaxSucursales END) AS LimiteSucursales FROM licencias_usuarios lu LEFT JOIN licencias l on l.Id = lu.IdLicencia LEFT JOIN (Select COUNT(*) as Clientes, LicenciaId from clientes WHERE Status IN ('Activo','Inactivo') GROUP BY LicenciaId) c on lu.IdLicencia = c.LicenciaId LEFT JOIN (Select COUNT(*) as Agentes, LicenciaId from agentes WHERE Status IN ('Activo','Inactivo') GROUP BY LicenciaId) s on lu.IdLicencia = s.LicenciaId LEFT JOIN (Select COUNT(*) as Sucursales, LicenciaId from sucursales WHERE Status IN ('Activo','Inactivo') GROUP BY LicenciaId) sc on lu.IdLicencia = sc.LicenciaId WHERE l.Status IN (" + Valores + ")";
            if (usuarioId != -1)
                Consulta += "  AND lu.IdUsuario =" + usuarioId;
            // soloValidas keeps licenses expiring today or later.
            if (soloValidas)
                Consulta += " AND DATEDIFF(FechaExpiracion, now()) >= 0";
            return db.GetTable(Consulta);
        }

        /// <summary>
        /// Unlike the list queries, LimiteSucursales here is always MaxSucursales (only the agent
        /// limit has the 'Individual' rule), and no client count is returned.
        /// </summary>
        public Hashtable BuscarById(MySqlAdapter db, int licenciaId)
        {
            string sqlQuery = "SELECT l.Id, IFNULL(s.Agentes,0) as Agentes, IFNULL(sc.Sucursales,0) as Sucursales, (CASE WHEN Tipo = 'Individual' THEN 1 ELSE l.MaxAgentes END) AS LimiteAgentes, l.MaxSucursales AS LimiteSucursales FROM licencias l LEFT JOIN (Select COUNT(*) as Agentes, LicenciaId from agentes WHERE Status IN ('Activo','Inactivo') GROUP BY LicenciaId) s on l.Id = s.LicenciaId LEFT JOIN (Select COUNT(*) as Sucursales, LicenciaId from sucursales WHERE Status IN ('Activo','Inactivo') GROUP BY LicenciaId) sc on l.Id = sc.LicenciaId WHERE l.Id =" + licenciaId;
            return db.GetHashTable(sqlQuery);
        }

        /// <summary>
        /// Active licenses only; the select has no link Id, so DISTINCT merges duplicate links, for
        /// example one license linked to several users when usuarioId is -1.
        /// </summary>
        public DataTable BuscarUnicas(MySqlAdapter db, String[] Columnas, int usuarioId, bool soloValidas = false)
        {
            String ColumnasBusqueda = "l.Id";
            foreach (String C in Columnas)
                if (C == "Dias a Expirar")
                    ColumnasBusqueda = ColumnasBusqueda + ", DATEDIFF(FechaExpiracion, now()) as DiasAExpirar";
                else
                    ColumnasBusqueda = ColumnasBusqueda + "," + C.Replace(" ", "").Replace("''", "' '");

            String Consulta = "SELECT DISTINCT " + ColumnasBusqueda + ", CONVERT(l.foto USING utf8) AS FotoBinary, IFNULL(s.Agentes,0) as Agentes, IFNULL(sc.Sucursales,0) as Sucursales, IFNULL(c.Clientes,0) as Clientes,   (CASE WHEN Tipo = 'Individual' THEN 1 ELSE l.MaxAgentes END) AS LimiteAgentes, (CASE WHEN Tipo = 'Individual' THEN 1 ELSE l.MaxSucursales END) AS LimiteSucursales FROM licencias_usuarios lu LEFT JOIN licencias l on l.Id = lu.IdLicencia LEFT JOIN (Select COUNT(*) as Clientes, LicenciaId from clientes WHERE Status IN('Inactivo','Activo') GROUP BY LicenciaId ) c on lu.IdLicencia = c.LicenciaId LEFT JOIN (Select COUNT(*) as Agentes, LicenciaId from agentes where Status IN('Activo','Inactivo') GROUP BY LicenciaId) s on lu.IdLicencia = s.LicenciaId LEFT JOIN (Select COUNT(*) as Sucursales, LicenciaId from sucursales where Status IN('Activo','Inactivo') GROUP BY LicenciaId) sc on lu.IdLicencia = sc.LicenciaId WHERE l.Status = 'Activo'";
            if (usuarioId != -1)
                Consulta += "  AND lu.IdUsuario =" + usuarioId;
            if (soloValidas)
                Consulta += " AND DATEDIFF(FechaExpiracion, now()) >= 0";
            return db.GetTable (Consulta);
        }

        /// <summary>
        /// Returns the first linked user of type TU_ADMIN_SUPERIOR, converting the first column
        /// from GetList's string list, or -1 when there is none.
        /// </summary>
        public static int ObtenerUsuarioAdministradorDeLicencia(int idLicencia)
        {
            MySqlAdapter db = HAgente.conn;
            string sqlQuery = "";
            int idAdministrador = -1;
            sqlQuery = "SELECT IdUsuario, IdLicencia\r\n                        FROM licencias_usuarios lu\r\n                        LEFT JOIN usuarios u ON lu.IdUsuario = u.Id\r\n                        WHERE u.IdTipoUsuario =" + HAgente.TU_ADMIN_SUPERIOR + "\r\n                        AND lu.IdLicencia=" + idLicencia;
            System.Collections.Generic.List<string> uAdministradores = db.GetList(sqlQuery);
            if (uAdministradores.Count > 0)
                idAdministrador = Convert.ToInt32(uAdministradores[0]);
            return idAdministrador;
        }

        /// <summary>
        /// Returns "" when no license row is found; AsignarLicenciaUsuario matches this column
        /// against 'Surtidora'.
        /// </summary>
        public static string ObtenerTipoAbastecimientobyIdLicencia(int LicenciaId)
        {
            MySqlAdapter db = HAgente.conn;
            Hashtable ht;
            string tipoAbastecimiento = "";
            string sqlQuery = "SELECT TipoAbastecimiento\r\n                        FROM licencias\r\n                        WHERE Id =" + LicenciaId;
            ht = db.GetHashTable(sqlQuery);
            if (ht.Count > 0)
                tipoAbastecimiento = ht["TipoAbastecimiento"].ToString();
            return tipoAbastecimiento;
        }
    }
}
