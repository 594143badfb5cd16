/*
 * Rebuilds the test database from the schema script and fills in the session state that a
 * successful login would leave, so each test runs as a signed-in user. A static set records which
 * database names have already been built in this process. Iniciar rebuilds the database only for a
 * new name or when asked, then creates a licence, branch, agent and user through HAgente's own
 * calls and copies their ids into HAgente's static session fields. Ejecutar and Consultar run SQL
 * against whatever BaseDeDatos holds at call time. Test parallelism is turned off for the assembly
 * because this class and HAgente share static state.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using Hydra_API;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hydra.Tests
{
    // Test database (HYDRA_TEST_DB, default hydradev), made once per run from Hydra_API/db/hydradev.sql, and the session
    // state a passed login leaves, set directly: nobody logs in.
    public static class Sesion
    {
        /// <summary>
        /// Ids from the most recent Iniciar call; each call overwrites them.
        /// </summary>
        public static int IdLicencia, IdSucursal, IdUsuario;
        /// <summary>
        /// Tests may reassign this name. Every helper reads it at call time, so reassigning it
        /// redirects all later calls.
        /// </summary>
        public static string BaseDeDatos = Environment.GetEnvironmentVariable("HYDRA_TEST_DB") ?? "hydradev";
        /// <summary>
        /// Static, so it lasts for the whole test run. A name in this set is not rebuilt unless
        /// Iniciar is called with nueva set.
        /// </summary>
        private static readonly HashSet<string> creadas = new HashSet<string>();

        private static string Conexion(string bd)
        {
            var s = ConfigurationManager.AppSettings;
            // A null bd leaves out the Database clause, which lets Iniciar drop and create the
            // database over a server-level connection.
            return "Server=" + s["DbServidor"] + ";Uid=" + s["DbUsuario"] + ";Pwd=" + s["DbPassword"] + ";" +
                   (bd == null ? "" : "Database=" + bd + ";") + "Allow User Variables=True;Connection Timeout=300;POOLING=FALSE; CharSet=utf8;";
        }

        private static string ArchivoEsquema()
        {
            // Walks up from the folder holding the test binaries to the file-system root. The
            // first ancestor that contains Hydra_API/db/hydradev.sql wins.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string ruta = Path.Combine(dir.FullName, "Hydra_API", "db", "hydradev.sql");
                if (File.Exists(ruta))
                    return ruta;
            }
            // Reached only when no ancestor folder holds the script.
            throw new FileNotFoundException("Hydra_API/db/hydradev.sql");
        }

        private static void Correr(string bd, string sql)
        {
            using (var conn = new MySqlConnection(Conexion(bd)))
            {
                conn.Open();
                // The whole string is sent as one command, so several statements, such as the
                // drop, create and use followed by the schema script, run in one call.
                new MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The result is the prefix followed by the first 8 hex digits of a new Guid, for example
        /// "Sesion" plus 8 hex digits. Names stay apart because the same database is reused across
        /// tests.
        /// </summary>
        public static string Unico(string prefijo) => prefijo + Guid.NewGuid().ToString("N").Substring(0, 8);

        public static void Ejecutar(string sql) => Correr(BaseDeDatos, sql);

        public static DataTable Consultar(string sql)
        {
            var dt = new DataTable();
            // The adapter opens and closes its own connection around Fill.
            using (var da = new MySqlDataAdapter(sql, Conexion(BaseDeDatos)))
                da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// A tipoUsuario of -1 selects TU_ADMIN_LICENCIAS. Setting nueva forces the drop and
        /// rebuild even for a name already in creadas.
        /// </summary>
        public static void Iniciar(int tipoUsuario = -1, bool nueva = false)
        {
            if (nueva || !creadas.Contains(BaseDeDatos))
            {
                // The USE statement makes the schema script apply to the newly created database.
                // The drop throws away rows left by earlier runs.
                Correr(null, "DROP DATABASE IF EXISTS `" + BaseDeDatos + "`; CREATE DATABASE `" + BaseDeDatos + "`; USE `" + BaseDeDatos + "`;" +
                             File.ReadAllText(ArchivoEsquema()));
                // The name is recorded only after the script succeeds, so a failed build is
                // retried on the next call.
                creadas.Add(BaseDeDatos);
            }
            var s = ConfigurationManager.AppSettings;
            // Points the program's configuration at the same server and at the test database.
            ArchivoConfiguracion.config = new ArchivoConfiguracion(false, "", 0, s["DbServidor"], s["DbUsuario"], BaseDeDatos, s["DbPassword"], "127.0.0.1");
            HAgente.CONN_STRING = Conexion(BaseDeDatos);
            HAgente.LoginInit(Guid.NewGuid().ToString(), "");

            string nombre = Unico("Sesion");
            HAgente.CrearLicencia(nombre, "Multiple", 10, 10, DateTime.Today, DateTime.Today.AddYears(1), 1000, "", "", true, true, true, true, true,
                "Marca", "Hydra SA de CV", "XAXX010101000", "Reforma", "1", "2", "06000", "Centro", "CDMX", "Cuauhtémoc", 1, "A", "usuario-pac", "token-pac",
                "México", "facturas@hydra.test", 0);
            // The new licence's id is read as the table's highest Id, which relies on no other
            // insert running at the same time. Parallel tests are off.
            IdLicencia = Convert.ToInt32(Consultar("SELECT MAX(Id) FROM licencias").Rows[0][0]);
            HAgente.LicenciaId = IdLicencia;
            HAgente.LicenciaTitulo = nombre;
            IdSucursal = HAgente.CrearSucursal(null, "Matriz", "Reforma", "", "1", "Centro", "Cuauhtémoc", "CDMX", "06000", "Hydra SA de CV", "XAXX010101000",
                true, "", "", "", "", "", "", "", "5555555555", "", "", "", "", "", "");
            int agente = HAgente.CrearAgente("", "Ana", "Pérez", "López", "", "", "", "", "", "", "", "", DateTime.Today.AddYears(-30), "Femenino", "",
                "", "", "", "", "", "", "", "");
            HAgente.AsignarAgenteSucursal(agente, IdSucursal);
            int tipo = tipoUsuario == -1 ? HAgente.TU_ADMIN_LICENCIAS : tipoUsuario;
            IdUsuario = HAgente.CrearUsuario("", tipo, nombre, Guid.NewGuid().ToString(), "Ana", "Pérez", "López", "", "", "", "", "", "", "", "",
                DateTime.Today.AddYears(-30), "Femenino", "", "", "", "", "", "", "", "", "", agente);
            HAgente.AsignarLicenciaUsuario(IdUsuario, IdLicencia, false);

            HAgente.UsuarioId = IdUsuario;
            HAgente.UsuarioTipoId = tipo;
            HAgente.Usuario = nombre;
            HAgente.IdAgenteAsignado = agente;
            // The new user has only IdLicencia assigned, so Rows[0] is that licence's row.
            HAgente.LicenciasAsignadas = HAgente.ObtenerLicenciasAsignadas();
            SeleccionLicencia.EstablecerSesion(HAgente.LicenciasAsignadas.Rows[0]);
        }
    }
}
