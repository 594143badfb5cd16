using System;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PDFManager
{
    #region Exportacion de PEDIDOS

    public static partial class PDFExport
    {
        /// <summary>
        /// Exportar la tabla a PDF, tambien si se requiere crear un encabezado extra (DatosEncabezado) con Almacen true o false
        /// siendo true si es pedido para almacen y false con encabezado para clientes finales
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="Barra"></param>
        /// <param name="IVA"></param>
        /// <param name="Venta"></param>
        /// <param name="DatosEncabezado"></param>
        /// <param name="Abonos"></param>
        /// <returns></returns>
        public static bool Exportar(DataTable dt, ref ProgressBar Barra, bool IVA = false, bool Venta = false, Hashtable DatosEncabezado = null, DataTable Abonos = null, bool Almacen = false)
        {
            // Any failure, including a dialog error or an image download error, is reported in a
            // message box and returns false. No exception escapes to the caller.
            try
            {
                //Archivo default
                string FilePath = "C:" + @"\" + "Users" + @"\" + "Zalmevan" + @"\" + "Desktop";

                ///Revisar en que tipo de documento se basara
                Document doc = new Document();
                // Only the delivery list writes through iTextSharp here; the sales and warehouse
                // sheets go through the Word template. For those, doc is never opened, and closing
                // it at the end only finishes a blank document.
                if (!Venta)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "PDF Files |*.pdf";
                    // ToShortDateString follows the current culture, so slashes are swapped out.
                    // With a date such as 5/3/2024 this gives PedidosDel_5_3_2024.
                    sfd.FileName = "PedidosDel_" + DateTime.Today.ToShortDateString().Replace('/', '_');
                    // This passes the enum name "Desktop", not a folder path, so the dialog starts
                    // where Windows chooses.
                    sfd.InitialDirectory = System.Environment.SpecialFolder.Desktop.ToString();
                    if (sfd.ShowDialog() != DialogResult.OK) return false;

                    FilePath = sfd.FileName;
                    // Letter size with margins of left 10, right 10, top 42 and bottom 35 points.
                    doc = new Document(PageSize.LETTER, 10, 10, 42, 35);
                    // FileMode.Create truncates an existing file of the same name.
                    PdfWriter PdfPag = PdfWriter.GetInstance(doc, new System.IO.FileStream(FilePath, System.IO.FileMode.Create));
                    doc.Open();
                }

                //Segun el tipo de documento
                if (!Venta)
                    CrearArchivoPedidosLista(ref doc, dt);

                else
                    if (!Almacen)
                        CrearArchivoPedidoVenta(ref doc, dt, IVA, DatosEncabezado, ref Barra, Abonos);
                    else
                        CrearArchivoAlmacen(ref doc, dt, IVA, DatosEncabezado, ref Barra);

                //Guardar y fin
                doc.Close();
                // Returning true means the document was built, not that a sheet was printed.
                return true;
            }
            catch (Exception error) { MessageBox.Show(error.Message); return false; }
        }

        #region Funciones

        /// <summary>
        /// Crear el documento PDF con la Tabla para clientes finales
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="dt"></param>
        /// <param name="IVA"></param>
        /// <param name="DatosEncabezado"></param>
        private static void CrearArchivoPedidoVenta(ref Document doc, DataTable dt, bool IVA, Hashtable DatosEncabezado, ref ProgressBar Barra, DataTable Abonos)
        {
            //agregar encabezado los datos necesarios
            string IdPedido = DatosEncabezado["IdPedido"].ToString();

            //formar datos para mejor visualizacion
            if (DatosEncabezado.ContainsKey("ClienteNombre"))
            {
                // This overwrites the caller's Hashtable entries. Calling it twice with the same
                // table would append the surname and address parts again.
                DatosEncabezado["ClienteNombre"] = DatosEncabezado["ClienteNombre"] + " " + DatosEncabezado["ClienteApellidoPaterno"] + " " + DatosEncabezado["ClienteApellidoMaterno"];
                DatosEncabezado["ClienteCalle"] = DatosEncabezado["ClienteCalle"] + " #" + DatosEncabezado["ClienteExterior"] + " col:" + DatosEncabezado["ClienteColonia"] + " " + DatosEncabezado["ClienteEstado"];
            }

            // The branch address is merged for both sheet types. The warehouse sheet merges only
            // this and not the client fields.
            if(DatosEncabezado.ContainsKey("SucursalCalle")) DatosEncabezado["SucursalCalle"] = DatosEncabezado["SucursalCalle"] + " #" + DatosEncabezado["SucursalExterior"] + " col:" + DatosEncabezado["SucursalColonia"] + " " + DatosEncabezado["SucursalEstado"];

            //Columnas extras visibles o no visible para el encabezado
            DataTable Copia = dt.Copy();
            // Without tax, both totals are blanked so the template shows empty fields instead of
            // values.
            if (!IVA) DatosEncabezado["Subtotal"] = DatosEncabezado["Impuestos"] = "";

            // The copy keeps the caller's DataTable unchanged whatever the Word step does to it.
            EditorWord.AgregarATabla(IdPedido, Copia, DatosEncabezado, ref Barra, Abonos);
        }

        /// <summary>
        /// Crear documento para impresion de pedidos de almancen  
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="dt"></param>
        /// <param name="IVA"></param>
        /// <param name="DatosEncabezado"></param>
        /// <param name="Barra"></param>
        private static void CrearArchivoAlmacen(ref Document doc, DataTable dt, bool IVA, Hashtable DatosEncabezado, ref ProgressBar Barra)
        {
            //agregar encabezado los datos necesarios
            string IdPedido = DatosEncabezado["IdPedido"].ToString();

            //En el caso de productos de almacen solo se forman los datos de la sucursal
            //formar datos para mejor visualizacion
            if (DatosEncabezado.ContainsKey("SucursalCalle")) DatosEncabezado["SucursalCalle"] = DatosEncabezado["SucursalCalle"] + " #" + DatosEncabezado["SucursalExterior"] + " col:" + DatosEncabezado["SucursalColonia"] + " " + DatosEncabezado["SucursalEstado"];

            //Columnas extras visibles o no visible para el encabezado
            DataTable Copia = dt.Copy();
            // Same blanking rule as the sales sheet when tax is not shown.
            if (!IVA) DatosEncabezado["Subtotal"] = DatosEncabezado["Impuestos"] = "";

            // Warehouse sheets have no payment table, so null goes where the sales sheet passes
            // its Abonos.
            EditorWord.AgregarATabla(IdPedido, Copia, DatosEncabezado, ref Barra, null);
        }
    
        /// <summary>
        /// Crear archivo de Pedidos para Repartidores
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="dt"></param>
        private static void CrearArchivoPedidosLista(ref Document doc, DataTable dt)
        {
            //Hoja de contenidos
            iTextSharp.text.Paragraph parrafo0 = new iTextSharp.text.Paragraph("PEDIDOS", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.COURIER, 15f, Font.BOLD | Font.UNDERLINE, new iTextSharp.text.BaseColor(15)));
            parrafo0.Alignment = Element.ALIGN_CENTER;
            parrafo0.SpacingAfter = 20f;
            doc.Add(parrafo0);

            //Añadir Mapas Imagenes si se puede o fotografia de mapa no disponible
            foreach (DataRow row in dt.Rows)
            {
                string URLMapa = "";
                // Empty, a lone comma and "0,0" all mean no location. Any other text is placed
                // straight into the marker part of the map request.
                if (!row["Coordenadas"].Equals("") && !row["Coordenadas"].Equals(",") && !row["Coordenadas"].Equals("0,0"))
                    URLMapa = ("http://maps.googleapis.com/maps/api/staticmap?size=412x412&maptype=roadmap&markers=%7C" + row["Coordenadas"]);
                else
                    URLMapa = "http://www.allaboutexotics.com/wp-content/themes/AAE2010/form/nomap.gif";

                // Two columns: the map takes the left cell over three rows, and the date, agent
                // and client fill the three right cells.
                PdfPTable PedidoFin = new PdfPTable(2);
                // The image is fetched over the network for each row. A failed fetch throws and
                // ends the whole export.
                iTextSharp.text.Image MapaImg = iTextSharp.text.Image.GetInstance(URLMapa);
                // Scaled to 100x100 points whatever the size of the source image.
                MapaImg.ScaleAbsolute(100, 100);
                PdfPCell Cell0 = new PdfPCell(MapaImg);
                Cell0.Rowspan = 3;
                PedidoFin.AddCell(Cell0);
                // Columns 2, 3 and 4 are read by position, so the column order of the source table
                // must stay fixed.
                PedidoFin.AddCell("Fecha: " + row[2]);
                PedidoFin.AddCell("Agente: " + row[3]);
                PedidoFin.AddCell("Cliente: " + row[4]);
                PedidoFin.SpacingAfter = 20f;
                doc.Add(PedidoFin);
            }
        }
        #endregion
    }
    #endregion

    #region Conversiones

    public static partial class PDFExport
    {
        public static List<Paragraph> Parrafos;

        /// <summary>
        /// Convierte un DataGridView en DataTable, rellenando con filas vacias hasta minRow
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="tblName"></param>
        /// <param name="ConservarColumnasInvisibles"></param>
        /// <returns></returns>
        public static DataTable DataGridViewToDataTable(DataGridView dgv, string tblName, bool ConservarColumnasInvisibles = true, int minRow = 0)
        {
            //Crear dataColumn necesarias
            DataTable dt = new DataTable(tblName);
            // Repeated headers get the current column count appended. A second "Total" added as
            // the fifth column becomes "Total4".
            foreach (DataGridViewColumn dc in dgv.Columns)
            {
                //Crear columnas necesarias
                DataColumn gridColumn = new DataColumn(dc.HeaderText.ToString());

                //Verificar de que no se repitan nombres de columna 
                if (!dt.Columns.Contains(gridColumn.ColumnName))
                    dt.Columns.Add(gridColumn);
                else dt.Columns.Add(gridColumn.ColumnName + dt.Columns.Count);

            }

            //Rellenar filas de datatable con datos
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                DataGridViewRow gridRow = dgv.Rows[i];
                DataRow dr = dt.NewRow();
                for (int j = 0; j < dgv.Columns.Count; j++)
                {
                    // Null cells become empty strings, so every column holds text whatever the
                    // grid's cell type.
                    dr[j] = gridRow.Cells[j].Value == null ? "" : gridRow.Cells[j].Value.ToString();
                }

                dt.Rows.Add(dr);
            }

            // Rows are padded up to minRow with two spaces per cell; when the grid already has
            // minRow rows or more, nothing is added. For example, 3 grid rows with minRow 10 add 7
            // filler rows.
            for (int i = dgv.Rows.Count; i < minRow; i++)
            {
                DataRow dr = dt.NewRow();
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    dr[j] = "  ";
                }

                dt.Rows.Add(dr);
            }

            return dt;
        }
    }
}
#endregion
