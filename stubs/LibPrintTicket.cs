// Replacement for the LibPrintTicket library (not served): lays out a receipt and prints it through PrintDocument.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace LibPrintTicket
{
    public class Ticket
    {
        private const int Ancho = 40;
        private readonly List<string> encabezado = new List<string>();
        private readonly List<string> subencabezado = new List<string>();
        private readonly List<string> articulos = new List<string>();
        private readonly List<string> totales = new List<string>();
        private readonly List<string> pie = new List<string>();

        public Image HeaderImage { get; set; }

        public void AddHeaderLine(string linea) { encabezado.Add(linea.PadLeft((Ancho + linea.Length) / 2)); }
        public void AddSubHeaderLine(string linea) { subencabezado.Add(linea); }
        public void AddItem(string cantidad, string descripcion, string precio) { articulos.Add(Renglon(cantidad.PadRight(5) + descripcion, precio)); }
        public void AddTotal(string nombre, string importe) { totales.Add(Renglon(nombre, importe)); }
        public void AddFooterLine(string linea) { pie.Add(linea); }

        //Texto a la izquierda, cortado si no cabe, e importe alineado a la derecha
        private static string Renglon(string texto, string importe)
        {
            int espacio = Ancho - importe.Length - 1;
            return (texto.Length > espacio ? texto.Substring(0, espacio) : texto.PadRight(espacio)) + " " + importe;
        }

        //La impresora es la cola de CUPS de ese nombre, con '_' en lugar de los espacios
        public void PrintTicket(string printerName)
        {
            List<string> lineas = new List<string>(encabezado);
            lineas.AddRange(subencabezado);
            lineas.Add(Renglon("CANT DESCRIPCION", "IMPORTE"));
            lineas.Add(new string('-', Ancho));
            lineas.AddRange(articulos);
            lineas.Add(new string('-', Ancho));
            lineas.AddRange(totales);
            lineas.AddRange(pie);

            using (PrintDocument pd = new PrintDocument())
            using (Font fuente = new Font(FontFamily.GenericMonospace, 8))
            {
                pd.DocumentName = "Ticket";
                pd.DefaultPageSettings.PaperSize = new PaperSize("Ticket", 300, 12900);
                pd.DefaultPageSettings.Margins = new Margins(10, 10, 0, 20);
                pd.PrinterSettings.PrinterName = printerName.Replace(' ', '_');
                pd.PrintPage += (sender, e) =>
                {
                    float y = e.MarginBounds.Top;
                    if (HeaderImage != null)
                    {
                        e.Graphics.DrawImage(HeaderImage, e.MarginBounds.Left + (e.MarginBounds.Width - HeaderImage.Width) / 2, y, HeaderImage.Width, HeaderImage.Height);
                        y += HeaderImage.Height;
                    }
                    foreach (string linea in lineas)
                    {
                        e.Graphics.DrawString(linea, fuente, Brushes.Black, e.MarginBounds.Left, y);
                        y += fuente.GetHeight(e.Graphics);
                    }
                    e.HasMorePages = false;
                };
                pd.Print();
            }
        }
    }
}
