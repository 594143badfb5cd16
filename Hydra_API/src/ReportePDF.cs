/*
 * Builds a letter-size inventory report PDF from a DataTable, saves it and then opens it. The
 * constructor fills shared static colors and fonts, and ReporteInventario uses them through the
 * CrearCelda helper for every cell. CrearRuta turns the static ruta field into the full path of a
 * new file under the user's Personal folder. ReporteInventario reads that path to open the
 * finished file, and its finally block restores ruta to the base folder so the next report starts
 * from there again. The output is a title band, a four-column summary of branch, user and piece
 * totals, and a grid of the table's columns and rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using System.IO;

namespace Hydra_API
{
    /// <summary>
    /// The fonts and colors are static but are assigned only in the constructor, so creating an
    /// instance is what makes them ready before ReporteInventario uses them.
    /// </summary>
    public class ReportePDF
    {

        /*Creación de las fuentes que se utilizaran a lo largo del codumento */
        #region Fuentes

        private static BaseColor colorAzul;
        private static BaseColor colorBlanco;

        /// <summary>
        /// White fonts are for the blue title band and the header row, blue fonts are for the
        /// summary labels (bold) and values, and the black font is for data cells.
        /// </summary>
        private static Font fuenteBlancoGrande;
        private static Font fuenteBlancoChica;
        private static Font fuenteNegroChica;
        private static Font fuenteAzulMed;
        private static Font fuenteAzulMedNormal;
        private static Font headerTable;
        #endregion

        /*Constructor de la clase donde se estaran registrando las fuentes y colores a utilizar */
        public ReportePDF()
        {
            // FontFactory looks fonts up by family name, so the folder is registered before any
            // GetFont call asks for "Calibri".
            FontFactory.RegisterDirectory("C:\\WINDOWS\\Fonts");//ruta en la que se localizan las fuentes
            colorAzul = new BaseColor(126, 151, 173);
            colorBlanco = new BaseColor(255, 255, 255);

            fuenteNegroChica = FontFactory.GetFont("Calibri", 8, BaseColor.BLACK);

            fuenteBlancoGrande = FontFactory.GetFont("Calibri", 12, BaseColor.WHITE);
            fuenteBlancoChica = FontFactory.GetFont("Calibri", 8, BaseColor.WHITE);
            headerTable = FontFactory.GetFont("Calibri", 8, Font.BOLD, BaseColor.WHITE);

            fuenteAzulMed = FontFactory.GetFont("Calibri", 10,Font.BOLD, colorAzul);
            fuenteAzulMedNormal = FontFactory.GetFont("Calibri", 10, colorAzul);
        }

        /// <summary>
        /// Starts as the Personal folder; CrearRuta appends to it and ReporteInventario resets it,
        /// so between reports it holds only this base folder.
        /// </summary>
        private static string ruta = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);



        #region Métodos Creación de Archivo/Partes del documento

        /// <summary>
        /// Appends the two subfolders, creating each one only if it is missing, then opens a new
        /// PDF named from the current time and leaves that file's full path in ruta.
        /// </summary>
        private static FileStream CrearRuta()
        {         
            if (!Directory.Exists(ruta + "\\Reportes Hydra"))
            {
                ruta = ruta + "\\Reportes Hydra";
                Directory.CreateDirectory(ruta);
            }
            else
            {
                ruta = ruta + "\\Reportes Hydra";
            }

            if(!Directory.Exists(ruta + "\\Control de Inventario"))
            {
                ruta = ruta + "\\Control de Inventario";
                Directory.CreateDirectory(ruta);
            }
            else
            {
                ruta = ruta + "\\Control de Inventario";
            }

            // H is the 24-hour hour without padding, and spaces separate hour, minute and second
            // instead of colons, which Windows does not allow in file names.
            FileStream archivo = new FileStream(ruta + "\\Inventario " + DateTime.Now.ToString("dd-MM-yyyy H mm ss")+".pdf", FileMode.Create);
            // ruta must hold the file path after this call because ReporteInventario passes it to
            // the viewer once the document is closed.
            ruta = ruta + "\\Inventario " + DateTime.Now.ToString("dd-MM-yyyy H mm ss") + ".pdf"; 
            
            
            return archivo;
        }

        /*Metodo que crea el parrafo*/
        private Paragraph CrearParrafo(string texto, int alineacion, Font fuente)
        {
            //Se crea el parafo
            Paragraph parrafo = new Paragraph();

            parrafo.Add(texto);
            parrafo.Alignment = alineacion; // 0 izq 1 centro 2 derecha - (elementos)
            parrafo.Font = fuente;

            return parrafo;
        }

        /// <summary>
        /// Cells are placed left to right and wrap to a new row every columnas cells; the table
        /// spans 100 percent of the space between the margins.
        /// </summary>
        private PdfPTable CrearTabla(int columnas, int borde, List<PdfPCell> celdas)
        {
            //Se crea tabla
            PdfPTable tabla = new PdfPTable(columnas);
            tabla.DefaultCell.Border = borde;
            tabla.WidthPercentage = 100;

            foreach (PdfPCell celda in celdas)
            {
                tabla.AddCell(celda);
            }

            return tabla;
        }

        /// <summary>
        /// Works like the overload above, but anchosDeColumnas gives relative widths and must have
        /// exactly columnas entries, or SetWidths throws.
        /// </summary>
        private PdfPTable CrearTabla(int columnas, float[] anchosDeColumnas, int borde, List<PdfPCell> celdas)
        {
            //Se crea tabla
            PdfPTable tabla = new PdfPTable(columnas);
            tabla.DefaultCell.Border = borde;
            tabla.WidthPercentage = 100;
            tabla.SetWidths(anchosDeColumnas);

            foreach (PdfPCell celda in celdas)
            {
                tabla.AddCell(celda);
            }

            return tabla;
        }

        /// <summary>
        /// Border color and width are set only when given, so the defaults null and 0 leave the
        /// library's own border settings.
        /// </summary>
        private static PdfPCell CrearCelda(string texto, BaseColor colorFondo, Font fuente
                                            , int tipoBorde = Rectangle.NO_BORDER,
                                                BaseColor colorBorde = null
                                            , float tamanoBorde = 0.0f)
        {
            PdfPCell celda = new PdfPCell()
            {
                Phrase = new Phrase(texto, fuente) //Fuente de Content
            };
            celda.BackgroundColor = colorFondo; //background color
            celda.Border = tipoBorde;

            if (colorBorde != null) celda.BorderColor = colorBorde; //Color del borde 
            if (tamanoBorde != 0.0f) celda.BorderWidth = tamanoBorde; //Tamaño del borde de la celda

            return celda;
        }


        #endregion



        /// <summary>
        /// dtDatos must have five columns to match the width array below; sucursal, the current
        /// user and the two totals fill the summary block.
        /// </summary>
        public void ReporteInventario(DataTable dtDatos, string sucursal, int totalSistema, int totalReal)
        {
            // Any failure, including a file that cannot be created, is shown in a message box
            // instead of being thrown to the caller.
            try
            {
                #region Creación de Documento y Partes que lo conforman

                //Creamos el documento con el tamaño de página tradicional (tamaño CARTA)
                Document documento = new Document(PageSize.LETTER);

                //Indicamos donde vamos a guardar el documento
                PdfWriter writer = PdfWriter.GetInstance(documento, CrearRuta());

                //Le añadimos información, y abrimos el documento
                documento.AddTitle("Reporte de Inventario");
                documento.AddCreator("Hydra ");
                // Open has to follow GetInstance and the metadata calls, because content can only
                // be added to an open document.
                documento.Open();

                /*********Encabezado o Columna de Estilo*********/
                #region Encabezado
                //utilizando el método CreaCelda se completan los dato sde la tabla
                PdfPTable footer = new PdfPTable(1);
                // The width is locked to the printable area: a letter page is 612 points wide, and
                // subtracting the default 36-point margin on each side leaves 540 points.
                footer.TotalWidth = documento.PageSize.Width - documento.RightMargin - documento.LeftMargin;
                footer.LockedWidth = true;

                footer.AddCell(CrearCelda("Reporte de Inventario", colorAzul, fuenteBlancoGrande, Rectangle.NO_BORDER));
                // DateTime.Now is turned into text with the current culture's date and time
                // format.
                footer.AddCell(CrearCelda("Fecha " + DateTime.Now, colorAzul, fuenteBlancoChica, Rectangle.NO_BORDER));

                documento.Add(footer);

                // Four columns hold two label/value pairs per row, so the eight cells below form
                // two rows.
                PdfPTable encabezado = new PdfPTable(4);
                encabezado.TotalWidth = documento.PageSize.Width - documento.RightMargin - documento.LeftMargin;
                encabezado.LockedWidth = true;

                encabezado.AddCell(CrearCelda("Sucursal: ", colorBlanco, fuenteAzulMed, Rectangle.BOTTOM_BORDER, colorAzul, 0.5f));
                encabezado.AddCell(CrearCelda(sucursal, colorBlanco, fuenteAzulMedNormal, Rectangle.BOTTOM_BORDER, colorAzul, 0.5f));

                encabezado.AddCell(CrearCelda("Realizó: ", colorBlanco, fuenteAzulMed, Rectangle.BOTTOM_BORDER, colorAzul, 0.5f));
                encabezado.AddCell(CrearCelda(Hydra_API.HAgente.Usuario, colorBlanco, fuenteAzulMedNormal, Rectangle.BOTTOM_BORDER, colorAzul, 0.5f));

                encabezado.AddCell(CrearCelda("Total de piezas en sistema: ", colorBlanco, fuenteAzulMed, Rectangle.BOTTOM_BORDER, colorAzul, 0.5f));
                encabezado.AddCell(CrearCelda(totalSistema.ToString(), colorBlanco, fuenteAzulMedNormal, Rectangle.BOTTOM_BORDER, colorAzul, 0.5f));

                encabezado.AddCell(CrearCelda("Total de piezas real: ", colorBlanco, fuenteAzulMed, Rectangle.BOTTOM_BORDER, colorAzul, 0.5f));
                encabezado.AddCell(CrearCelda(totalReal.ToString(), colorBlanco, fuenteAzulMedNormal, Rectangle.BOTTOM_BORDER, colorAzul, 0.5f));

                documento.Add(encabezado);

                /******Fin Armado Encabezado******/
                #endregion
                documento.Add(CrearParrafo("", Element.ALIGN_CENTER, fuenteBlancoChica)); //Todos los espacios solo dan salto de línea
                documento.Add(Chunk.NEWLINE);
                #endregion

                /***Acomodo y creacion de las columnas y filas***/
                #region Tabla

                PdfPTable tabla = new PdfPTable(dtDatos.Columns.Count);
                //Se crea un arreglo con en caso de que requieran mas anchas ciertas columnas 
                float[] anchosDeColumnas = { 3, 9, 2, 2, 2 };
                tabla.TotalWidth = documento.PageSize.Width - documento.RightMargin - documento.LeftMargin;
                tabla.LockedWidth = true;
                // The relative widths 3, 9, 2, 2 and 2 add up to 18, so at 540 points the columns
                // get 90, 270, 60, 60 and 60 points.
                tabla.SetWidths(anchosDeColumnas);



                // Column names become the header row in column order, which matches ItemArray
                // order, so each value sits under its own header.
                foreach (DataColumn dc in dtDatos.Columns)
                {
                    tabla.AddCell(CrearCelda(dc.ColumnName,
                                                        colorAzul, headerTable
                                                        , Rectangle.NO_BORDER));
                }

                foreach (DataRow rows in dtDatos.Rows)
                {
                    // Each DataRow has as many items as the table has columns, so its values fill
                    // exactly one table row.
                    foreach (Object items in rows.ItemArray)
                    {
                        // Every cell value is converted to its text form; DBNull becomes an
                        // empty string.
                        tabla.AddCell(CrearCelda(Convert.ToString(items),//dr.rows en orden, y se le agrega el valor a la celda de forma indiferente 
                                                        colorBlanco, fuenteNegroChica
                                                        , Rectangle.BOX
                                                        , null
                                                        , 0.0f));
                    }
                }

                #endregion


                documento.Add(tabla);
                // Closing the document writes the file out before the viewer is launched.
                documento.Close();

                writer.Close();

                // Backslashes become forward slashes, and the path is quoted because the folder
                // and file names contain spaces.
                System.Diagnostics.Process.Start("xdg-open", "\"" + ruta.Replace('\\', '/') + "\""); //Se abre el archivo
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            finally
            {
                // The reset also runs after a failure, so the next CrearRuta starts from the base
                // folder and does not append subfolders to an old file path.
                ruta = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
        }
    }
}
