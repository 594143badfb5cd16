/*
 * Checks report, backup, ticket and drawing code without a screen or device. Generated PDFs are
 * read back and their raw page content searched for expected text. A database export is imported
 * into a sibling database and the table, trigger and row counts are compared. Ticket bytes are
 * read from the capture in Factory.Escrito, keyed by port name. A shape container is drawn to a
 * bitmap and single pixels are sampled.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Hydra_API;
using iTextSharp.text.pdf;
using Microsoft.VisualBasic.PowerPacks;
using MySqlAdapterP;
using PDFManager;
using StarMicronics.StarIO;
using Xunit;

namespace Hydra.Tests
{
    public class StubsTests
    {
        private static string TextoPdf(string archivo)
        {
            PdfReader lector = new PdfReader(archivo);
            // Pages are numbered from 1. Each page's raw content stream is decoded as code page
            // 1252 and joined. Literal text strings appear in that stream, so a plain Contains
            // finds them without full text extraction.
            string texto = string.Concat(Enumerable.Range(1, lector.NumberOfPages).Select(p => Encoding.GetEncoding(1252).GetString(lector.GetPageContent(p))));
            lector.Close();
            return texto;
        }

        [Fact]
        public void ReporteInventarioEscribeElPdfConLasFilas()
        {
            // The report is written under the user's Documents folder, where files from earlier
            // runs may already exist.
            string carpeta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Reportes Hydra", "Control de Inventario");
            // One second is subtracted so a file stamped earlier in the same second still passes
            // the >= filter.
            DateTime antes = DateTime.Now.AddSeconds(-1);
            DataTable dt = new DataTable();
            foreach (string c in new[] { "Código", "Descripción", "Sistema", "Real", "Diferencia" }) dt.Columns.Add(c);
            dt.Rows.Add("INV-001", "Blusa roja", "5", "4", "-1");
            dt.Rows.Add("INV-002", "Falda azul", "3", "3", "0");
            HAgente.Usuario = "inventarios";

            new ReportePDF().ReporteInventario(dt, "Centro", 8, 7);

            // Single fails when zero files, or more than one, are newer than antes.
            string archivo = new DirectoryInfo(carpeta).GetFiles("Inventario *.pdf").Where(f => f.LastWriteTime >= antes).Single().FullName;
            string texto = TextoPdf(archivo);
            // The file is deleted before the asserts, so a failing assert does not leave it
            // behind.
            File.Delete(archivo);
            Assert.Contains("INV-001", texto);
            Assert.Contains("Falda azul", texto);
            Assert.Contains("inventarios", texto);
        }

        [Fact]
        public void LaHojaDeVentaSeEscribeEnPdfConProductosYAbonos()
        {
            // The file name comes from IdPedido "V-77". Deleting it first, which does not throw
            // when the file is missing, makes sure the text read later comes from this run.
            string archivo = Path.Combine(Path.GetTempPath(), "FacturaV-77.pdf");
            File.Delete(archivo);
            DataTable dt = new DataTable();
            foreach (string c in new[] { "Cantidad", "Código", "Descripción", "Precio Unitario", "Importe Total", "LimiteDescuento" }) dt.Columns.Add(c);
            dt.Rows.Add("2", "P-001", "Blusa roja", "100", "200", "0");
            dt.Rows.Add("1", "P-002", "Falda azul", "300", "300", "0");
            DataTable abonos = new DataTable();
            foreach (string c in new[] { "FechaCreacion", "CantidadDinero", "Comentarios", "IdUsuarioActualizo", "Usuario", "MetodoPago" }) abonos.Columns.Add(c);
            abonos.Rows.Add("2024-05-03", "150", "anticipo", "1", "caja1", "Efectivo");
            Hashtable ht = new Hashtable { { "SucursalNombre", "Centro" }, { "SucursalCalle", "Juarez" }, { "ClienteNombre", "Ana" }, { "ClienteApellidoPaterno", "Ruiz" },
                { "IdPedido", "V-77" }, { "Vendedor", "Luis" }, { "Subtotal", "$500.00" }, { "Impuestos", "$80.00" }, { "Total", "$580.00" }, { "Remanente", "$430.00" } };
            // The bar starts at 50 of a maximum of 102. The final assert shows that the export
            // drives it up to Maximum.
            ProgressBar Barra = new ProgressBar { Maximum = dt.Rows.Count + 100, Value = 50 };

            Assert.True(PDFExport.Exportar(dt, ref Barra, false, true, ht, abonos));

            string texto = TextoPdf(archivo);
            Assert.Contains("P-001", texto);
            Assert.Contains("Falda azul", texto);
            Assert.Contains("Ana Ruiz", texto);
            Assert.Contains("anticipo", texto);
            Assert.Contains("$580.00", texto);
            // Impuestos is passed as "$80.00" but must not be printed. "$580.00" does not contain
            // "$80.00", so the Total check above does not clash with this one.
            Assert.DoesNotContain("$80.00", texto);
            Assert.Equal(Barra.Maximum, Barra.Value);
        }

        [Fact]
        public void ElRespaldoExportadoSeImportaEnOtraBaseDeDatos()
        {
            Sesion.Iniciar();
            string bd = Sesion.BaseDeDatos;
            Sesion.Ejecutar("DROP DATABASE IF EXISTS " + bd + "_copia");
            Sesion.Ejecutar("CREATE DATABASE " + bd + "_copia");
            // The value holds a semicolon, so the round trip also covers a semicolon inside a
            // quoted string.
            Sesion.Ejecutar("INSERT INTO canales (Nombre) VALUES ('respaldo;prueba')");
            string cadena = "Server=" + ConfigurationManager.AppSettings["DbServidor"] + ";Uid=" + ConfigurationManager.AppSettings["DbUsuario"] +
                ";Pwd=" + ConfigurationManager.AppSettings["DbPassword"] + ";Allow User Variables=True;Database=" + bd;

            string archivo = new MySqlAdapter(cadena).ExportarBaseDeDatos("copia.sql", true);
            new MySqlAdapter(cadena + "_copia").ImportarEstructuraBaseDeDatos(archivo);

            // Three counts for the schema named in {0}: tables, triggers, and canales rows holding
            // the test value.
            string cuentas = "SELECT (SELECT COUNT(*) FROM information_schema.tables WHERE TABLE_SCHEMA='{0}'), " +
                "(SELECT COUNT(*) FROM information_schema.triggers WHERE TRIGGER_SCHEMA='{0}'), (SELECT COUNT(*) FROM {0}.canales WHERE Nombre='respaldo;prueba')";
            // The ItemArray comparison needs all three counts to match between the source and the
            // copy.
            Assert.Equal(Sesion.Consultar(string.Format(cuentas, bd)).Rows[0].ItemArray, Sesion.Consultar(string.Format(cuentas, bd + "_copia")).Rows[0].ItemArray);
            // COUNT comes back as a 64-bit value, hence 0L. A nonzero trigger count keeps the
            // equality above from passing with both sides empty.
            Assert.NotEqual(0L, Sesion.Consultar(string.Format(cuentas, bd + "_copia")).Rows[0][1]);
            Sesion.Ejecutar("DROP DATABASE " + bd + "_copia");
        }

        [Fact]
        public void ElTicketDeFranquiciaLlegaDosVecesALaImpresoraStar()
        {
            ArchivoConfiguracion.config = new ArchivoConfiguracion(false, "", ArchivoConfiguracion.IMPRESORA_EMPOP_USB);
            HAgente.TipoAbastecimiento = "Franquicia";
            // Clears anything captured for this port by an earlier test, so the capture holds only
            // this ticket.
            Factory.Escrito.Remove("usbprn:Star POP10");
            Ticketmpop ticket = new Ticketmpop();
            ticket.addheader("Sucursal Centro");
            ticket.additem("2", "P-001", "$200.00", "$100.00");
            ticket.addfooter("Gracias");

            ticket.imprimir(true, true);

            string enviado = Encoding.UTF8.GetString(Factory.Escrito["usbprn:Star POP10"].ToArray());
            // Takes the first half of the bytes. For 200 bytes, the first 100 must repeat exactly,
            // which shows two identical prints.
            string copia = enviado.Substring(0, enviado.Length / 2);
            Assert.Equal(copia + copia, enviado);
            Assert.StartsWith("\x1B\x1E\x46\x01\nSucursal Centro\n", copia);
            Assert.Contains("2  P-001\n$100.00  $200.00", copia);
            Assert.EndsWith("Gracias\n" + Ticketmpop.Cortar + Ticketmpop.AbrirCaja, copia);
        }

        [Fact]
        public void ElContenedorDibujaLosRectangulosDeColor()
        {
            ShapeContainer contenedor = new ShapeContainer { Size = new Size(280, 195) };
            // The rectangle spans x 6 to 26 and y 127 to 145.
            contenedor.Shapes.AddRange(new Shape[] { new RectangleShape { FillColor = Color.OrangeRed, FillStyle = FillStyle.Solid, Location = new Point(6, 127), Size = new Size(21, 19) } });
            Bitmap imagen = new Bitmap(280, 195);

            contenedor.DrawToBitmap(imagen, new Rectangle(0, 0, 280, 195));

            // Point (16,136) lies inside the rectangle and (60,60) lies outside it.
            Assert.Equal(Color.OrangeRed.ToArgb(), imagen.GetPixel(16, 136).ToArgb());
            Assert.NotEqual(Color.OrangeRed.ToArgb(), imagen.GetPixel(60, 60).ToArgb());
        }
    }
}
