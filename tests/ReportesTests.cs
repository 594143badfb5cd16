/*
 * Drives the report forms against real data: each test starts a session, records sales through the
 * program's own order and payment calls, then opens a report form, runs its private handlers
 * through the Forma helpers, and reads labels, grid cells or the mail folder. DosVentas sets up
 * the fixed case every report is checked against: three pieces and 348 with tax, split 232 cash
 * and 116 card, which is 300 before tax. Sales must exist before a daily report form is built,
 * because its grid is read with no refresh. Correo and the subject check read the same mailbox
 * folder that EnviarEmail writes to.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Hydra_API;
using Xunit;
using static Hydra.Tests.ProductosTests;
using static Hydra.Tests.Forma;

namespace Hydra.Tests
{
    // Reportes: productos pedidos, abonos a detalle, ventas, metas, reporte diario y detallado con su correo
    public class ReportesTests
    {
        // What crear_pedidos1 does on a sale: the order with its line, the payment, and the order marked paid.
        private static int Venta(int IdProducto, int cantidad, decimal importe, int metodo)
        {
            // PrecioBruto takes the 16% tax out of the price with tax, so 232 gives 200 and 116
            // gives 100; the reports' figures without tax rest on this.
            var linea = new Hashtable
            {
                { "Importe", importe }, { "IdProducto", IdProducto }, { "CantidadProducto", cantidad }, { "PrecioBruto", importe / 1.16m },
                { "IDALMACENRUTA", HAgente.ObtenerIdAlmacenGeneral(Sesion.IdSucursal, IdProducto) },
                { "CANTIDADALMACENRUTA", HAgente.ObtenerCantidadAlmacenGeneral(Sesion.IdSucursal, IdProducto) },
                { "DescuentoA", "0" }, { "DescuentoB", "0" }, { "DescuentoC", "0" }, { "LimiteDescuento", "1000" }, { "PrecioVendidoPromocion", importe }
            };
            // The total goes in as a double, and a positive id means the order was saved; each
            // later step needs that id.
            int id = HAgente.CrearPedido("Activo", -1, (double)importe, "", new[] { linea }, HAgente.IdAgenteAsignado, Sesion.IdSucursal, -1, metodo, NoTarjeta: "");
            Assert.True(id > 0);
            Assert.True(HAgente.CrearAbono(id, (double)importe, metodo));
            Assert.True(HAgente.EditarPedido(id, null, "Activo", "NOW()"));
            return id;
        }

        // Two sales today: 2 pieces for 232 in cash, 1 piece for 116 by credit card.
        private static void DosVentas()
        {
            // A fresh product name keeps the sales apart from products made by other tests.
            int producto = CrearProducto(Sesion.Unico("P"), "Marca", 100);
            Venta(producto, 2, 232, 1);
            Venta(producto, 1, 116, 3);
        }

        /// <summary>
        /// Finds the first row whose first cell is exactly the given concept, trailing spaces
        /// included, and returns its second cell as text. An empty cell gives an empty string, and
        /// a missing concept throws, which fails the test.
        /// </summary>
        private static string Celda(DataGridView grid, string concepto) =>
            grid.Rows.Cast<DataGridViewRow>().First(r => concepto.Equals(r.Cells[0].Value)).Cells[1].Value + "";

        // The HTML body of the message the SMTP stand-in kept for this licence and recipient.
        private static string Correo(string para)
        {
            // Reads the "new" subfolder of the mailbox path from the app settings. Matching on
            // both the recipient and the licence title keeps mail sent by other tests out.
            foreach (string archivo in Directory.GetFiles(Path.Combine(ConfigurationManager.AppSettings["SmtpBuzon"], "new")))
            {
                // Line endings are made uniform so the first blank line, which ends the headers,
                // can be found as two newlines.
                string mensaje = File.ReadAllText(archivo).Replace("\r\n", "\n");
                if (!mensaje.Contains("To: " + para) || !mensaje.Contains(HAgente.LicenciaTitulo))
                    continue;
                string cuerpo = mensaje.Substring(mensaje.IndexOf("\n\n") + 2);
                // A base64 body is decoded as UTF-8 so that accented concepts and currency text
                // can be matched; otherwise the raw body is returned.
                return mensaje.Contains("Content-Transfer-Encoding: base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(cuerpo)) : cuerpo;
            }
            // With no match the result is null, and the caller's Assert.Contains then fails.
            return null;
        }

        /// <summary>
        /// The private EnviarEmail result is unboxed to bool: true when the mail went out, false
        /// when it was refused.
        /// </summary>
        private static bool Enviar(Form forma) => (bool)Llamar(forma, "EnviarEmail");

        [Fact]
        public void ProductosPedidosSumaLasLineasDelRango()
        {
            Sesion.Iniciar();
            DosVentas();
            using (var forma = new productos_pedidos())
            {
                Clic(forma, "btnRefresh_Click");
                // Two order lines, 2 + 1 = 3 pieces and 232 + 116 = 348, formatted as currency in
                // the current culture.
                Assert.Equal("Líneas: 2   Piezas: 3   Importe: " + 348m.ToString("C"), Campo<Label>(forma, "lblTotal").Text);
                // Both dates are set to yesterday, so today's sales fall outside the range and the
                // count drops to zero.
                Campo<DateTimePicker>(forma, "dtpDesde").Value = Campo<DateTimePicker>(forma, "dtpHasta").Value = DateTime.Today.AddDays(-1);
                Clic(forma, "btnRefresh_Click");
                Assert.StartsWith("Líneas: 0 ", Campo<Label>(forma, "lblTotal").Text);
            }
        }

        [Fact]
        public void AbonosDetalleNombraElMetodoDeCadaPago()
        {
            Sesion.Iniciar();
            DosVentas();
            using (var forma = new abonos_detalle())
            {
                Clic(forma, "btnRefresh_Click");
                var abonos = (DataTable)Campo<DataGridView>(forma, "dgvReporte").DataSource;
                // The methods are sorted so the check does not depend on the order the query
                // returns them in.
                Assert.Equal(new[] { "Efectivo", "Tarjeta de Crédito" }, abonos.Rows.Cast<DataRow>().Select(r => r["MetodoDePago"] + "").OrderBy(m => m));
                Assert.Equal("Total abonado: " + 348m.ToString("C"), Campo<Label>(forma, "lblTotal").Text);
            }
        }

        [Fact]
        public void ReporteDeVentasAnidaSuperiorLicenciaCanalSucursalYVendedor()
        {
            // Logging in as the top admin adds the Superior and Licencia levels to the report.
            Sesion.Iniciar(HAgente.TU_ADMIN_SUPERIOR);
            int canal = Canales.Crear(new Hashtable { { "Nombre", "Mostrador" }, { "LicenciaId", Sesion.IdLicencia } });
            // The branch is tied to the new channel directly in the table so that a Canal level
            // with a name appears.
            Sesion.Ejecutar("UPDATE sucursales SET IdCanal=" + canal + " WHERE Id=" + Sesion.IdSucursal);
            DosVentas();
            using (var forma = new reportes_ventas())
            {
                Clic(forma, "btnRefresh_Click");
                var filas = Campo<DataGridView>(forma, "dgvReporte").Rows.Cast<DataGridViewRow>().ToList();
                // The second column holds the level, from the widest level down to the seller.
                Assert.Equal(new[] { "Superior", "Licencia", "Canal", "Sucursal", "Vendedor" }, filas.Select(f => f.Cells[1].Value + ""));
                // The third level, the channel, shows its name in the first column with leading
                // spaces.
                Assert.Equal("            Mostrador", filas[2].Cells[0].Value);
                // Every level covers the same two sales, so each row shows 348 and 3 pieces.
                Assert.All(filas, f => Assert.Equal(348m.ToString("C"), f.Cells[4].Value));
                Assert.All(filas, f => Assert.Equal("3", f.Cells[3].Value + ""));
            }
        }

        [Fact]
        public void MetaDeLaSucursalSeGuardaYLaUsaElReporteDiario()
        {
            Sesion.Iniciar();
            DosVentas();
            using (var forma = new ConfiguracionReporte())
            {
                // The form is shown so the grid gets its rows before a current cell is set on it.
                forma.Show();
                var grid = Campo<DataGridView>(forma, "dgvMetas");
                // The row is the one whose first column holds the session's branch id; Single
                // fails if there is none or more than one.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Sesion.IdSucursal.Equals(Convert.ToInt32(r.Cells[0].Value))).Cells[1];
                // Saving twice checks that a second save replaces the goal: afterwards the grid
                // shows 31000 and the query returns a single row.
                foreach (int meta in new[] { 62000, 31000 })
                {
                    Campo<NumericUpDown>(forma, "nudMeta").Value = meta;
                    Clic(forma, "btnGuardar_Click");
                }
                Assert.Equal("31000", grid.CurrentRow.Cells[2].Value + "");
            }
            Assert.Equal(31000, Convert.ToInt32(Reportes.ObtenerMetaVentaDiaria(Sesion.IdSucursal).Rows.Cast<DataRow>().Single()["Meta"]));

            using (var forma = new ReporteVentaDiaria())
            {
                var grid = Campo<DataGridView>(forma, "dgvPedidos");
                int dias = DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month);
                Assert.Equal(31000m.ToString("C"), Celda(grid, "META DE VENTAS"));
                // In a 30-day month the daily goal is 31000 / 30 = 1033.33, and on day 10 the goal
                // to date is 10333.33.
                Assert.Equal((31000.0 / dias).ToString("C"), Celda(grid, "META DIARIA "));
                Assert.Equal((31000.0 / dias * DateTime.Today.Day).ToString("C"), Celda(grid, "META SEGÚN DÍAS TRANSCURRIDOS"));
            }
        }

        [Fact]
        public void ReporteDiarioSeparaLasVentasDelDiaPorMetodo()
        {
            Sesion.Iniciar();
            DosVentas();
            using (var forma = new ReporteVentaDiaria())
            {
                var grid = Campo<DataGridView>(forma, "dgvPedidos");
                Assert.Equal(232m.ToString("C"), Celda(grid, "VENTA EFECTIVO CON IVA"));
                Assert.Equal(116m.ToString("C"), Celda(grid, "VENTA TARJETA CON IVA"));
                Assert.Equal(348m.ToString("C"), Celda(grid, "VENTA TOTAL CON IVA"));
                // 200 + 100 = 300, the sum of the PrecioBruto values from the two sales.
                Assert.Equal(300m.ToString("C"), Celda(grid, "VENTA NETA 'SIN IVA'"));
                Assert.Equal(300m.ToString("C"), Celda(grid, "VENTA ACUMULADA SIN IVA"));
                // Both averages divide by two: two orders, and two order lines.
                Assert.Equal(174m.ToString("C"), Celda(grid, "PIEZA PROMEDIO MENSUAL"));
                Assert.Equal(174m.ToString("C"), Celda(grid, "TICKET PROMEDIO MENSUAL"));
                // With no goal set, the 300 sold is all surplus and lowers the daily goal left.
                int restantes = DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month) - DateTime.Today.Day;
                // For example, on day 10 of a 30-day month 20 days remain, so the value is -300 /
                // 20 = -15.
                Assert.Equal((-300.0 / restantes).ToString("C"), Celda(grid, "META DIARIA REAL"));
            }
        }

        [Fact]
        public void ReporteDiarioLlegaPorCorreo()
        {
            Sesion.Iniciar();
            DosVentas();
            using (var forma = new ReporteVentaDiaria())
            {
                Campo<TextBox>(forma, "txtEmail").Text = "diaria@hydra.test";
                Assert.True(Enviar(forma));
            }
            // The body is found by recipient and licence title, then checked for the concept and
            // the total.
            string cuerpo = Correo("diaria@hydra.test");
            Assert.Contains("VENTA TOTAL CON IVA", cuerpo);
            Assert.Contains(348m.ToString("C"), cuerpo);

            // The top admin's report of another branch names that branch in its subject.
            Sesion.Iniciar(HAgente.TU_ADMIN_SUPERIOR);
            // A second branch with only a name gives the top admin a branch other than the
            // session's to report on.
            int norte = HAgente.CrearSucursal(null, "Norte", "", "", "", "", "", "", "", "", "", true, "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            using (var forma = new ReporteVentaDiaria())
            {
                // The form's branch is switched before Refrescar, which reloads the grid for that
                // branch; the two nulls fill its two parameters.
                Poner(forma, "IdSucursal", norte);
                Llamar(forma, "Refrescar", null, null);
                Campo<TextBox>(forma, "txtEmail").Text = "norte@hydra.test";
                Assert.True(Enviar(forma));
            }
            // The raw files are searched here because the subject is a header and is never base64
            // encoded; the trailing space after the branch name is part of the match.
            Assert.Contains(Directory.GetFiles(Path.Combine(ConfigurationManager.AppSettings["SmtpBuzon"], "new")).Select(File.ReadAllText),
                m => m.Contains("Subject: Reporte De Ventas Diaria de " + HAgente.LicenciaTitulo + " Norte "));
        }

        [Fact]
        public void ReporteDetalladoSumaElDiaYLlegaPorCorreo()
        {
            Sesion.Iniciar();
            DosVentas();
            using (var forma = new ReporteVentaDiariaDetallada())
            {
                var grid = Campo<DataGridView>(forma, "dgvPedidos");
                Assert.Equal(348m.ToString("C"), Celda(grid, "Ventas Del Dia: "));
                // Both sales were paid in full when made, so the paid amount equals the day's
                // sales and nothing is left to collect.
                Assert.Equal(348m.ToString("C"), Celda(grid, "Pagado"));
                Assert.Equal(0m.ToString("C"), Celda(grid, "Por Cobrar"));
                Campo<TextBox>(forma, "txtEmail").Text = "no es correo";
                // An address that is not valid makes EnviarEmail return false; the valid one that
                // follows must then succeed.
                Assert.False(Enviar(forma));
                Campo<TextBox>(forma, "txtEmail").Text = "detallada@hydra.test";
                Assert.True(Enviar(forma));
            }
            Assert.Contains("Ventas Del Dia", Correo("detallada@hydra.test"));
        }
    }
}
