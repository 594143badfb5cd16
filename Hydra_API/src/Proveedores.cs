/*
 * Manages supplier rows in the proveedores table through a MySqlAdapter passed in by the caller,
 * mapping method parameters or imported Hashtables to column names. Crear and Editar fill a column
 * Hashtable and hand it to InsertRecord or UpdateRecord, while the lookup methods build SELECT
 * text scoped by license Id. ImportarProveedores walks a list of imported records and checks each
 * with VerficarExisteProveedor. It reports duplicates as readable lines and concatenates INSERT
 * statements for the rest into one batch run at the end, updating an optional ProgressBar and
 * Label as it goes. Escapar prepares values that are placed inside quotes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Hydra_API
{
    public class Proveedores
    {
        /// <summary>
        /// Maps each parameter to its column, storing FiscalIgualFisico as "1" or "0" and UsuarioId
        /// as both creator and updater. The literal text NOW() is passed to InsertRecord for both
        /// date columns, while Editar uses db.DateNow() instead.
        /// </summary>
        public bool Crear(MySqlAdapterP.MySqlAdapter db, string Status, Image Foto, string Nombre, string Calle, string Interior, string Exterior, string Colonia, string Municipio, string Estado, string CP, string RazonSocial, string RFC, bool FiscalIgualFisico, string FiscalCalle, string FiscalInterior, string FiscalExterior, string FiscalColonia, string FiscalMunicipio, string FiscalEstado, string FiscalCP, string TelefonoLocal1, string TelefonoLocal2, string TelefonoLocal3, string CelularGerente, string EmailGerente, string PaginaWeb, string Comentarios, int UsuarioId, int LicenciaId)
        {
            Hashtable ht = new Hashtable();
            ht.Add("Status", Status);
            ht.Add("Nombre", Nombre);
            ht.Add("Calle", Calle);
            ht.Add("Exterior", Exterior);
            ht.Add("Interior", Interior);
            ht.Add("Colonia", Colonia);
            ht.Add("Municipio", Municipio);
            ht.Add("Estado", Estado);
            ht.Add("CodigoPostal", CP);
            ht.Add("RazonSocial", RazonSocial);
            ht.Add("RFC", RFC);
            ht.Add("FiscalIgualFisico", FiscalIgualFisico ? "1" : "0");
            ht.Add("FiscalCalle", FiscalCalle);
            ht.Add("FiscalExterior", FiscalExterior);
            ht.Add("FiscalInterior", FiscalInterior);
            ht.Add("FiscalColonia", FiscalColonia);
            ht.Add("FiscalMunicipio", FiscalMunicipio);
            ht.Add("FiscalEstado", FiscalEstado);
            ht.Add("FiscalCodigoPostal", FiscalCP);
            ht.Add("TelefonoLocal1", TelefonoLocal1);
            ht.Add("TelefonoLocal2", TelefonoLocal2);
            ht.Add("TelefonoLocal3", TelefonoLocal3);
            ht.Add("CelularGerente", CelularGerente);
            ht.Add("EmailGerente", EmailGerente);
            ht.Add("PaginaWeb", PaginaWeb);
            ht.Add("Comentarios", Comentarios);
            ht.Add("FechaCreacion", "NOW()");
            ht.Add("CreadoPor", UsuarioId);
            ht.Add("FechaActualizacion", "NOW()");
            ht.Add("ActualizadoPor", UsuarioId);
            ht.Add("LicenciaId", LicenciaId);
            return db.InsertRecord(ht, "proveedores");
        }

        /// <summary>
        /// Updates row Id with the same columns as Crear plus Foto as a string. FechaActualizacion
        /// comes from db.DateNow(), and FechaCreacion and CreadoPor are left untouched.
        /// </summary>
        public bool Editar(MySqlAdapterP.MySqlAdapter db, int Id, string Status, string Foto, string Nombre, string Calle, string Interior, string Exterior, string Colonia, string Municipio, string Estado, string CP, string RazonSocial, string RFC, bool FiscalIgualFisico, string FiscalCalle, string FiscalInterior, string FiscalExterior, string FiscalColonia, string FiscalMunicipio, string FiscalEstado, string FiscalCP, string TelefonoLocal1, string TelefonoLocal2, string TelefonoLocal3, string CelularGerente, string EmailGerente, string PaginaWeb, string Comentarios, int UsuarioId, int LicenciaId)
        {
            Hashtable ht = new Hashtable();
            ht.Add("Status", Status);
            ht.Add("Foto", Foto);
            ht.Add("Nombre", Nombre);
            ht.Add("Calle", Calle);
            ht.Add("Exterior", Exterior);
            ht.Add("Interior", Interior);
            ht.Add("Colonia", Colonia);
            ht.Add("Municipio", Municipio);
            ht.Add("Estado", Estado);
            ht.Add("CodigoPostal", CP);
            ht.Add("RazonSocial", RazonSocial);
            ht.Add("RFC", RFC);
            ht.Add("FiscalIgualFisico", FiscalIgualFisico ? "1" : "0");
            ht.Add("FiscalCalle", FiscalCalle);
            ht.Add("FiscalExterior", FiscalExterior);
            ht.Add("FiscalInterior", FiscalInterior);
            ht.Add("FiscalColonia", FiscalColonia);
            ht.Add("FiscalMunicipio", FiscalMunicipio);
            ht.Add("FiscalEstado", FiscalEstado);
            ht.Add("FiscalCodigoPostal", FiscalCP);
            ht.Add("TelefonoLocal1", TelefonoLocal1);
            ht.Add("TelefonoLocal2", TelefonoLocal2);
            ht.Add("TelefonoLocal3", TelefonoLocal3);
            ht.Add("CelularGerente", CelularGerente);
            ht.Add("EmailGerente", EmailGerente);
            ht.Add("PaginaWeb", PaginaWeb);
            ht.Add("Comentarios", Comentarios);
            ht.Add("FechaActualizacion", db.DateNow());
            ht.Add("ActualizadoPor", UsuarioId);
            ht.Add("LicenciaId", LicenciaId);
            return db.UpdateRecord(ht, "proveedores", Id, false);
        }

        public System.Data.DataTable Buscar(MySqlAdapterP.MySqlAdapter db, string[] Columnas, string Status, int LicenciaId)
        {
            // The column list always starts with Id. Each requested name has every space removed,
            // then two adjacent quotes become quote-space-quote. For example CONCAT(Nombre, ' ',
            // RFC) turns into CONCAT(Nombre,'',RFC) and then back into CONCAT(Nombre,' ',RFC),
            // while Razon Social becomes RazonSocial.
            string columnas = "Id";
            foreach (string col in Columnas)
                columnas += "," + col.Replace(" ", "").Replace("''", "' '");
            // Status is placed unchanged inside the IN list, so callers pass already-quoted values
            // such as 'Activo','Inactivo'.
            string sql = "SELECT " + columnas + " FROM proveedores WHERE LicenciaId = " + LicenciaId + " AND Status IN (" + Status + ")";
            return db.GetTable(sql);
        }

        public Hashtable ObtenerById(MySqlAdapterP.MySqlAdapter db, int proveedorId)
        {
            // Returns the whole row for the Id plus FotoBinary, which is the foto column converted
            // to utf8 text.
            Hashtable ht = db.GetHashTable("SELECT *, CONVERT(foto USING utf8) AS FotoBinary from proveedores WHERE Id = " + proveedorId);
            return ht;
        }

        public bool EliminarProveedorById(MySqlAdapterP.MySqlAdapter db, int proveedorId)
        {
            // Returns the adapter's success flag for the delete.
            string sql = "DELETE FROM proveedores WHERE Id = " + proveedorId;
            return db.ExecuteQuery(sql);
        }

        public List<string> ObtenerLista(MySqlAdapterP.MySqlAdapter db, string Columna, int LicenciaId)
        {
            // Returns the one requested column for every supplier of the license as strings;
            // Columna goes into the SQL unchanged.
            string sql = "SELECT " + Columna + " FROM proveedores WHERE LicenciaId = " + LicenciaId;
            return db.GetList(sql);
        }

        public List<string> ObtenerListaByStatus(MySqlAdapterP.MySqlAdapter db, string Columna, int LicenciaId)
        {
            string sql = "SELECT " + Columna + " FROM proveedores WHERE LicenciaId = " + LicenciaId;
            return db.GetList(sql);
        }

        /// Obten sólo uno
        public int ObtenerId(MySqlAdapterP.MySqlAdapter db, string Columna, string Valor, int LicenciaId)
        {
            // Columna is inserted unchanged while Valor is escaped and quoted; several matches are
            // possible, and only the first is used.
            string sql = "SELECT Id FROM proveedores WHERE " + Columna + " = '" + Escapar(Valor) + "' AND LicenciaId = " + LicenciaId;
            int valueP = -1;
            try
            {
                // When the query returns no row, or the value can't be converted, the exception is
                // swallowed and -1 is returned.
                valueP = Convert.ToInt32(db.GetList(sql)[0]);
            }
            catch { }
            return valueP;
        }

        public List<string> ImportarProveedores(MySqlAdapterP.MySqlAdapter con, List<Hashtable> htProveedores, ref ProgressBar Barra, ref Label Datos)
        {
            // The bar runs from 0 to the number of records. Value rises by one before each record
            // is checked, so after the last record Value equals Maximum. Datos is only updated
            // while a bar is given.
            if (Barra != null)
            {
                Barra.Minimum = 0;
                Barra.Maximum = htProveedores.Count;
            }

            List<string> repetidos = new List<string>();

            Hashtable htTemp;
            string sql = string.Empty;
            foreach (Hashtable proveedor in htProveedores)
            {
                if (Barra != null)
                {
                    Barra.Value++;
                    if (Datos != null) Datos.Text = "Datos Subidos " + Barra.Value + " de " + Barra.Maximum;
                }
                // A null result from the existence check ends the import at once with
                // *ERROR-GENERAL* as the last entry, and the INSERTs gathered so far are never
                // executed.
                htTemp = VerficarExisteProveedor(con, proveedor);
                if (htTemp == null)
                {
                    repetidos.Add("*ERROR-GENERAL*");
                    return repetidos;
                }
                // CONT counts stored suppliers with the same Nombre, RFC and Razon Social. When it
                // is positive, the stored row's values are reported and nothing is inserted.
                // Otherwise an escaped, quoted INSERT for the record is appended to sql, reading
                // import keys such as Codigo Postal, Fiscal_Calle, Celular Contacto and Email
                // Contacto, and mapping the last two to CelularGerente and EmailGerente. Because
                // INSERTs only run after the loop, two identical records in the same list both
                // pass the check and are both inserted.
                if (Convert.ToInt32(htTemp["CONT"]) > 0)
                {
                    repetidos.Add("Nombre: " + htTemp["Nombre"] + " - Razón Social: " + htTemp["RazonSocial"] + " - RFC: " + htTemp["RFC"]);
                }
                else
                    sql += "INSERT INTO proveedores (" +
                        "Nombre, " +
                        "Calle, " +
                        "Exterior, " +
                        "Interior, " +
                        "Colonia, " +
                        "Municipio, " +
                        "Estado, " +
                        "CodigoPostal, " +
                        "RazonSocial, " +
                        "RFC, " +
                        "FiscalCalle, " +
                        "FiscalExterior, " +
                        "FiscalInterior, " +
                        "FiscalColonia, " +
                        "FiscalMunicipio, " +
                        "FiscalEstado, " +
                        "FiscalCodigoPostal, " +
                        "TelefonoLocal1, " +
                        "TelefonoLocal2, " +
                        "TelefonoLocal3, " +
                        "CelularGerente, " +
                        "EmailGerente, " +
                        "PaginaWeb, " +
                        "Comentarios, " +
                        "FechaCreacion, " +
                        "CreadoPor, " +
                        "FechaActualizacion, " +
                        "ActualizadoPor, " +
                        "LicenciaId)" +

                        "VALUES (" +
                        "'" + Escapar(proveedor["Nombre"]) + "', " +
                        "'" + Escapar(proveedor["Calle"]) + "', " +
                        "'" + Escapar(proveedor["Exterior"]) + "', " +
                        "'" + Escapar(proveedor["Interior"]) + "'," +
                        "'" + Escapar(proveedor["Colonia"]) + "', " +
                        "'" + Escapar(proveedor["Municipio"]) + "', " +
                        "'" + Escapar(proveedor["Estado"]) + "', " +
                        "'" + Escapar(proveedor["Codigo Postal"]) + "', " +
                        "'" + Escapar(proveedor["Razon Social"]) + "', " +
                        "'" + Escapar(proveedor["RFC"]) + "', " +

                         "'" + Escapar(proveedor["Fiscal_Calle"]) + "', " +
                        "'" + Escapar(proveedor["Fiscal_Exterior"]) + "', " +
                        "'" + Escapar(proveedor["Fiscal_Interior"]) + "', " +
                        "'" + Escapar(proveedor["Fiscal_Colonia"]) + "', " +
                        "'" + Escapar(proveedor["Fiscal_Municipio"]) + "' , " +
                        "'" + Escapar(proveedor["Fiscal_Estado"]) + "', " +
                        "'" + Escapar(proveedor["Fiscal_Codigo Postal"]) + "', " +

                        "'" + Escapar(proveedor["Telefono Local 1"]) + "', " +
                        "'" + Escapar(proveedor["Telefono Local 2"]) + "', " +
                        "'" + Escapar(proveedor["Telefono Local 3"]) + "', " +
                        "'" + Escapar(proveedor["Celular Contacto"]) + "', " +
                        "'" + Escapar(proveedor["Email Contacto"]) + "', " +
                        "'" + Escapar(proveedor["Pagina Web"]) + "', " +
                        "'" + Escapar(proveedor["Comentarios"]) + "', " +
                        "'" + con.DateNow() + "', " +
                        "'" + HAgente.UsuarioId + "', " +
                        "'" + con.DateNow() + "', " +
                        "'" + HAgente.UsuarioId + "', " +
                        "'" + HAgente.LicenciaId + "');";
            }
            // All gathered INSERTs are sent as one multi-statement string. On failure
            // *ERROR-GENERAL* is appended after any duplicate lines, so callers look for that
            // marker rather than an empty list.
            if (!con.ExecuteQuery(sql))
                repetidos.Add("*ERROR-GENERAL*");
            return repetidos;
        }

        public Hashtable VerficarExisteProveedor(MySqlAdapterP.MySqlAdapter con, Hashtable DatosProveedor)
        {
            // The aggregate without GROUP BY returns a single row. CONT is the number of matches,
            // and the other columns describe a matching row when one exists.
            string sql = "SELECT COUNT(Id) CONT, proveedores.*  FROM proveedores WHERE Nombre = '" + Escapar(DatosProveedor["Nombre"]) + "' AND RFC = '" + Escapar(DatosProveedor["RFC"]) + "' AND RazonSocial = '" + Escapar(DatosProveedor["Razon Social"]) + "'";
            return con.GetHashTable(sql);
        }

        private static string Escapar(object valor)
        {
            // Convert.ToString turns null into empty text before EscapeString escapes quotes and
            // backslashes for use inside single-quoted SQL literals.
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(Convert.ToString(valor));
        }
    }
}
