// MySqlBackup.NET for MySql.Data (not served): takes the MySql.Data command and hands on to the served MySqlBackup.NET.MySqlConnector.
using System.Reflection;

namespace MySql.Data.MySqlClient
{
    public class MySqlBackup
    {
        private readonly MySqlCommand cmd;
        public MySqlConnector.ExportInformations ExportInfo { get; } = new MySqlConnector.ExportInformations();

        public MySqlBackup(MySqlCommand cmd) { this.cmd = cmd; }

        public void ExportToFile(string filePath) => Ejecutar(mb => mb.ExportToFile(filePath));

        public void ImportFromFile(string filePath) => Ejecutar(mb => mb.ImportFromFile(filePath));

        private void Ejecutar(System.Action<MySqlConnector.MySqlBackup> accion)
        {
            // The command's connection is open by now, and MySql.Data then leaves the password out of its ConnectionString;
            // only its internal Settings still hold the whole connection string. Zero dates are kept as they are.
            var settings = (MySqlConnectionStringBuilder)typeof(MySqlConnection)
                .GetProperty("Settings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cmd.Connection);
            var cadena = new MySqlConnector.MySqlConnectionStringBuilder(settings.ConnectionString) { AllowZeroDateTime = true };
            using (var conn = new MySqlConnector.MySqlConnection(cadena.ConnectionString))
            using (var cmdConector = conn.CreateCommand())
            {
                conn.Open();
                accion(new MySqlConnector.MySqlBackup(cmdConector) { ExportInfo = ExportInfo });
            }
        }
    }
}
