// Stand-in for Microsoft Word's interop (Word is a host program): a Document keeps its paragraphs and tables, and ExportAsFixedFormat writes them to a PDF through iTextSharp.
using System.Collections.Generic;
using System.IO;
using iTextSharp.text.pdf;

namespace Microsoft.Office.Interop.Word
{
    public enum WdExportFormat { wdExportFormatPDF = 17 }
    public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0 }
    public enum WdExportRange { wdExportAllDocument = 0 }
    public enum WdExportItem { wdExportDocumentContent = 0 }
    public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks = 0 }

    public class Range
    {
        public string Text { get; set; } = "";
    }

    public class Paragraph
    {
        public Range Range { get; } = new Range();
    }

    public class Cell
    {
        /// <summary>
        /// A cell's text reads back exactly as it was set, while in Word a cell's range text ends
        /// with an end-of-cell mark.
        /// </summary>
        public Range Range { get; } = new Range();
    }

    public class Table
    {
        internal readonly Cell[,] Celdas;

        internal Table(int filas, int columnas)
        {
            Celdas = new Cell[filas, columnas];
            for (int f = 0; f < filas; f++)
                for (int c = 0; c < columnas; c++) Celdas[f, c] = new Cell();
        }

        public Cell Cell(int Row, int Column) => Celdas[Row - 1, Column - 1];
    }

    public class Paragraphs
    {
        private readonly List<object> contenido;
        internal Paragraphs(List<object> contenido) { this.contenido = contenido; }

        public Paragraph Add()
        {
            Paragraph parrafo = new Paragraph();
            contenido.Add(parrafo);
            return parrafo;
        }
    }

    public class Tables
    {
        private readonly List<object> contenido;
        internal Tables(List<object> contenido) { this.contenido = contenido; }

        /// <summary>La tabla queda al final del documento, despues del parrafo de Range</summary>
        public Table Add(Range Range, int NumRows, int NumColumns)
        {
            Table tabla = new Table(NumRows, NumColumns);
            contenido.Add(tabla);
            return tabla;
        }
    }

    public class Document
    {
        private readonly List<object> contenido = new List<object>();
        public Paragraphs Paragraphs { get; }
        public Tables Tables { get; }

        public Document()
        {
            Paragraphs = new Paragraphs(contenido);
            Tables = new Tables(contenido);
        }

        /// <summary>
        /// Every argument except OutputFileName is ignored here, so the output is always a PDF of
        /// the whole document and is never opened afterwards. Word honors ExportFormat, Range,
        /// From, To and OpenAfterExport.
        /// </summary>
        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport,
            WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item, bool IncludeDocProps,
            bool KeepIRM, WdExportCreateBookmarks CreateBookmarks, bool DocStructureTags, bool BitmapMissingFonts,
            bool UseISO19005_1, object FixedFormatExtClassPtr)
        {
            iTextSharp.text.Document pdf = new iTextSharp.text.Document(iTextSharp.text.PageSize.Letter);
            using (FileStream archivo = new FileStream(OutputFileName, FileMode.Create))
            {
                PdfWriter.GetInstance(pdf, archivo);
                pdf.Open();
                foreach (object parte in contenido)
                {
                    if (parte is Paragraph parrafo)
                    {
                        pdf.Add(new iTextSharp.text.Paragraph(parrafo.Range.Text));
                        continue;
                    }
                    Cell[,] celdas = ((Table)parte).Celdas;
                    PdfPTable tabla = new PdfPTable(celdas.GetLength(1)) { WidthPercentage = 100, SpacingBefore = 6, SpacingAfter = 6 };
                    foreach (Cell celda in celdas) tabla.AddCell(celda.Range.Text);
                    pdf.Add(tabla);
                }
                pdf.Close();
            }
        }
    }
}
