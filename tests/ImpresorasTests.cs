/*
 * Prints through the receipt library and reads back what the test printer writes to each queue's
 * spool file. Tamano records the file size before printing, Recibido waits for the file to grow
 * past that size and returns only the new bytes, and TextoImpreso turns the PostScript into text
 * lines with Ghostscript, so the ticket layout can be compared line by line.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Hydra_API;
using LibPrintTicket;
using Xunit;

namespace Hydra.Tests
{
    public class ImpresorasTests
    {
        //Donde la impresora de prueba (.ci/run) deja lo que recibe cada cola
        private const string Carpeta = "/var/spool/hydra-impresoras/";

        internal static long Tamano(string cola)
        {
            FileInfo archivo = new FileInfo(Carpeta + cola);
            // A missing file counts as 0, so the first print to a queue is read from its start.
            return archivo.Exists ? archivo.Length : 0;
        }

        internal static byte[] Recibido(string cola, long desde)
        {
            // Polls up to 100 times at 200 ms each, about 20 seconds, then waits another 500 ms so
            // a file still being written is read whole. After a timeout it reads whatever the file
            // holds past desde, possibly nothing.
            for (int i = 0; i < 100 && Tamano(cola) <= desde; i++) Thread.Sleep(200);
            Thread.Sleep(500);
            return File.ReadAllBytes(Carpeta + cola).Skip((int)desde).ToArray();
        }

        internal static string[] TextoImpreso(byte[] postscript)
        {
            string ps = Path.GetTempFileName();
            File.WriteAllBytes(ps, postscript);
            // The txtwrite device writes the page's text to standard output ("-"). Blank lines are
            // then dropped and each line trimmed, so gaps between columns are kept but indentation
            // is not.
            ProcessStartInfo gs = new ProcessStartInfo("gs", "-q -dNOPAUSE -dBATCH -dSAFER -sDEVICE=txtwrite -sOutputFile=- " + ps);
            gs.UseShellExecute = false;
            gs.RedirectStandardOutput = true;
            using (Process p = Process.Start(gs))
                return p.StandardOutput.ReadToEnd().Split('\n').Select(l => l.Trim()).Where(l => l != "").ToArray();
        }

        [Fact]
        public void ElTicketSeImprimeConSuFormato()
        {
            const string cola = "EPSON_TM-T20II_Receipt5";
            long antes = Tamano(cola);
            Ticket ticket = new Ticket();
            ticket.HeaderImage = new Bitmap(180, 153);
            ticket.AddHeaderLine("Boutique Centro");
            ticket.AddSubHeaderLine("01/03/2026 10:15 U:7");
            ticket.AddItem("2", "PERFUME-AMBAR-EDICION-ESPECIAL-100ML", "150.00");
            ticket.AddTotal("TOTAL", "$300.00");
            ticket.AddFooterLine("Gracias por su compra");
            ticket.PrintTicket("EPSON TM-T20II Receipt5");

            string raya = new string('-', 40);
            Assert.Equal(new[] { "Boutique Centro", "01/03/2026 10:15 U:7", "CANT DESCRIPCION                 IMPORTE", raya,
                "2    PERFUME-AMBAR-EDICION-ESPECI 150.00", raya, "TOTAL                            $300.00", "Gracias por su compra" },
                TextoImpreso(Recibido(cola, antes)));
        }

        [Fact]
        public void LaAperturaDelCajonLlegaALaImpresoraSinCambios()
        {
            const string cola = "EC_Printer_EC-PM-80320";
            long antes = Tamano(cola);
            // Encoding.ASCII maps each byte above 127 to '?', so the queue receives 63 where the
            // array holds 168.
            string patada = Encoding.ASCII.GetString(new byte[] { 27, 112, 0, 40, 168 });

            Assert.True(RawPrinterHelper.SendStringToPrinter("EC Printer EC-PM-80320", patada));
            Assert.Equal(new byte[] { 27, 112, 0, 40, 63 }, Recibido(cola, antes));
            Assert.False(RawPrinterHelper.SendStringToPrinter("Impresora que no existe", patada));
        }
    }
}
