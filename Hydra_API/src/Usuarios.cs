/*
 * Reads and writes rows of the usuarios table through a caller-supplied MySQL adapter, except for
 * ObtenerIdAgenteByUsuario, which uses HAgente.conn. Create and edit methods map arguments to
 * column names in a Hashtable and hand it to InsertRecordId or UpdateRecord. Lookups build SQL
 * text, escaping free-text values with EscaparSql and appending caller-given column lists and
 * filter fragments as they are. Most lookups skip rows whose Status is 'Eliminado', so that status
 * acts as a soft delete. BuscarUsuariosDeLaLicencia also limits results to the licences in
 * HAgente.LicenciasAsignadas unless the current user is the master admin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Hydra_API
{
    public class Usuarios
    {

        /// <summary>
        /// Several arguments go to differently named columns: Paterno to ApellidoPaterno, TelCasa
        /// to TelefonoCasa and CP to CodigoPostal. Creation and update stamps both get the current
        /// time and UsuarioId, and the method returns the id from InsertRecordId.
        /// </summary>
        public int Crear(MySqlAdapterP.MySqlAdapter db,
            string Status,
            string Foto,
            int IdTipoUsuario,
            string Usuario,
            string Contrasena,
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
            string Comentarios,
            int UsuarioId,
            int LicenciaId,
            int IdAgente)
        {
            Hashtable ht = new Hashtable();

            ht.Add("Status", Status);
            ht.Add("Foto", Foto);
            ht.Add("IdTipoUsuario", IdTipoUsuario);
            ht.Add("Usuario", Usuario);
            ht.Add("Contrasena", Contrasena);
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
            // The birth date is stored as the value returned by db.Date rather than as the raw
            // DateTime.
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
            ht.Add("Comentarios", Comentarios);
            ht.Add("FechaCreacion", db.DateNow());
            ht.Add("CreadoPor", UsuarioId);
            ht.Add("FechaActualizacion", db.DateNow());
            ht.Add("ActualizadoPor", UsuarioId);
            ht.Add("LicenciaId", 0); //No permita ninguna licencia por default
            ht.Add("IdAgente", IdAgente);

            return db.InsertRecordId(ht, "usuarios", false);
        }

        /// <summary>
        /// Overwrites every listed column, including Contrasena and LicenciaId, so callers must
        /// pass current values for fields they do not mean to change. IdTipoUsuario and the
        /// creation columns are not touched.
        /// </summary>
        public bool Editar(MySqlAdapterP.MySqlAdapter db,
            int Id,
            string Status,
            string Foto,
            string Usuario,
            string Contrasena,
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
            string Comentarios,
            int UsuarioId,
            int LicenciaId,
            int IdAgente)
        {
            Hashtable ht = new Hashtable();

            ht.Add("Status", Status);
            ht.Add("Foto", Foto);
            ht.Add("Usuario", Usuario);
            ht.Add("Contrasena", Contrasena);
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
            ht.Add("Comentarios", Comentarios);
            ht.Add("FechaActualizacion", db.DateNow());
            ht.Add("ActualizadoPor", UsuarioId);
            ht.Add("LicenciaId", LicenciaId);
            ht.Add("IdAgente", IdAgente);

            return db.UpdateRecord(ht, "usuarios", Id, false);
        }

        //Para modificar solo el estado de habilitado o eliminado
        public bool Editar(MySqlAdapterP.MySqlAdapter db, int Id, string Status, int UsuarioId)
        {
            Hashtable ht = new Hashtable();

            ht.Add("Status", Status);
            ht.Add("FechaActualizacion", db.DateNow());
            ht.Add("ActualizadoPor", UsuarioId);

            return db.UpdateRecord(ht, "usuarios", Id, false);
        }

        /// <summary>
        /// Returns one row joined with its user-type name and the assigned agent's full name. The
        /// three agent name parts are joined by single spaces, and the result is an empty string
        /// when no agent row matches. The foto column is also returned as utf8 text under
        /// FotoBinary.
        /// </summary>
        public Hashtable ObtenerById(MySqlAdapterP.MySqlAdapter db, int usuarioId)
        {
            Hashtable ht = db.GetHashTable("SELECT s.*, CONVERT(s.foto USING utf8) AS FotoBinary, sc.TipoUsuarioNombre,"
                        + @"IF(ISNULL(a.Id),'',CONCAT(a.Nombre, ' ', a.ApellidoPaterno, ' ', a.ApellidoMaterno)) AgenteAsignado
                        FROM usuarios s 
                        LEFT JOIN (SELECT Id, Nombre as TipoUsuarioNombre FROM tipos_usuarios) sc ON sc.Id = s.IdTipoUsuario
                        LEFT JOIN agentes a ON a.Id = s.IdAgente
                        WHERE s.Id = " + usuarioId);

            return ht;
        }
        /// <summary>
        /// Cols is placed verbatim in the SELECT and its value is read back under the key "Dato";
        /// only the last expression in Cols receives that alias.
        /// </summary>
        public Hashtable ObtenerById(MySqlAdapterP.MySqlAdapter db, int usuarioId, string Cols)
        {
            Hashtable ht = db.GetHashTable("SELECT " + Cols + " as Dato FROM usuarios WHERE Id = " + usuarioId);
            return ht;
        }
        /// <summary>
        /// Returns the first id whose type name equals nombre, or -1 when nothing matches or the
        /// query fails.
        /// </summary>
        public int ObtenerUsuarioTipoId(MySqlAdapterP.MySqlAdapter db, string nombre)
        {
            try
            {
                return Convert.ToInt32(db.GetList("SELECT Id from tipos_usuarios WHERE Nombre = '" + EscaparSql(nombre) + "'")[0]);
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Each column has its spaces removed and then '' turned into ' ', so a literal space can
        /// still be written. For example, "CONCAT(u.Nombre, '', u.ApellidoPaterno)" becomes
        /// CONCAT(u.Nombre,' ',u.ApellidoPaterno). DISTINCT folds the repeats caused by joining one
        /// user to several licencias_usuarios rows. Filtro is appended after AND as is, so it must
        /// be a complete condition.
        /// </summary>
        public DataTable Buscar(MySqlAdapterP.MySqlAdapter db, string[] Columnas, string Filtro)
        {
            string Col = "u.Id";
            foreach (string C in Columnas)
                Col = Col + ", " + C.Replace(" ", "").Replace("''", "' '");

            string query = "SELECT DISTINCT " + Col
                    + " FROM usuarios u LEFT JOIN (Select Id as IdTU, Nombre as Tipo from tipos_usuarios) tu on tu.IdTU = u.IdTipoUsuario " +
                   @"LEFT JOIN licencias_usuarios lu ON lu.IdUsuario=u.Id
            WHERE Status != 'Eliminado' AND " + Filtro;

            return db.GetTable(query);
        }
        /// <summary>
        /// Filters users by the licences of the user who created them, since lu joins on
        /// u.CreadoPor, and uses the same space and quote rewrite for columns as Buscar.
        /// </summary>
        public DataTable BuscarUsuariosDeLaLicencia(MySqlAdapterP.MySqlAdapter db, string[] Columnas, string Filtro)
        {
            string Col = "Id";
            foreach (string C in Columnas)
                Col = Col + "," + C.Replace(" ", "").Replace("''", "' '");

            String IdLicString = "";
            //Con este foreach se convierte cada licencia asignada en un String del tipo "l1,l2,l3,..."
            if (HAgente.UsuarioTipoId != HAgente.TU_ADMIN_MASTER)
            {
                // With assigned licences 3 and 7, the loop builds "3,7," and the trimmed filter
                // becomes " AND lu.IdLicencia IN (3,7)".
                foreach (DataRow r in HAgente.LicenciasAsignadas.Rows)
                {
                    IdLicString += r["Id"] + ",";
                }
            }

            String FiltroLu = " AND lu.IdLicencia IN (" + IdLicString.TrimEnd(',') + ")"; ;

            // Clearing the licence filter here lets the master admin see users from every licence.
            if (HAgente.UsuarioTipoId == HAgente.TU_ADMIN_MASTER) FiltroLu = ""; //El admin master puede ver todas las licencias

            string query = "SELECT DISTINCT " + Col
                    + @" FROM usuarios u LEFT JOIN (SELECT IdLicencia,IdUsuario FROM licencias_usuarios) lu on lu.IdUsuario = u.CreadoPor " +
                    "left join (Select Id as IdTU, Nombre as Tipo from tipos_usuarios) tu on tu.IdTU = u.IdTipoUsuario " +

            "WHERE Status != 'Eliminado' " + FiltroLu + " AND " + Filtro;

            return db.GetTable(query);
        }
        /// <summary>
        /// Checks every row regardless of Status, so a name belonging to a user marked 'Eliminado'
        /// still counts as taken.
        /// </summary>
        public bool ExisteUsuario(MySqlAdapterP.MySqlAdapter db, string Usuario)
        {
            return db.GetList("Select Id from usuarios WHERE Usuario = '" + EscaparSql(Usuario) + "'").Count() > 0;
        }

        /// <summary>
        /// Columna and Filtro are inserted verbatim, and only rows not marked 'Eliminado' are
        /// returned.
        /// </summary>
        public List<string> ObtenerLista(MySqlAdapterP.MySqlAdapter db, string Columna, string Filtro)
        {
            string query = "SELECT " + Columna + " FROM usuarios WHERE Status != 'Eliminado' AND " + Filtro;

            return db.GetList(query);
        }

        /// <summary>
        /// Columna is used verbatim as the column name while Valor is escaped and quoted. Returns
        /// the first matching id, or -1 when no row matches or any error occurs.
        /// </summary>
        public int ObtenerId(MySqlAdapterP.MySqlAdapter db, string Columna, string Valor, string Filtro)
        {
            string query = "SELECT Id FROM usuarios WHERE " + Columna + " = '" + EscaparSql(Valor) + "' AND Status != 'Eliminado' AND " + Filtro;

            int Id = -1;

            try
            {
                Id = Convert.ToInt32(db.GetList(query)[0]);
            }
            catch { }

            return Id;
        }

        /// <summary>
        /// Works like ObtenerId but returns IdAgente, takes no extra filter and always uses
        /// HAgente.conn.
        /// </summary>
        public static int ObtenerIdAgenteByUsuario(string Columna, string Valor)
        {
            MySqlAdapterP.MySqlAdapter db = HAgente.conn;

            string query = "SELECT IdAgente FROM usuarios WHERE " + Columna + " = '" + EscaparSql(Valor) + "' AND Status != 'Eliminado' ";

            int Id = -1;

            try
            {
                Id = Convert.ToInt32(db.GetList(query)[0]);
            }
            catch { }

            return Id;
        }

        //Comrpueba que la contraseña pertenezca al usuario seleccionado
        public bool VerificarContraseñaUsuario(MySqlAdapterP.MySqlAdapter db, string Contraseña, int UsuarioId)
        {
            // Returns true only when a row has this id and exactly this stored Contrasena text;
            // the given password is escaped before the comparison.
            string query = "SELECT Id FROM usuarios WHERE Id=" + UsuarioId + " AND Contrasena='" + EscaparSql(Contraseña) + "'";
            List<string> Lista = db.GetList(query);
            return !Lista.Count.Equals(0);
        }

        /// <summary>
        /// Null passes through unchanged; any other value is escaped with MySqlHelper.EscapeString
        /// for use inside a quoted literal.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            if (valor == null)
                return null;
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(valor);
        }

    }
}
