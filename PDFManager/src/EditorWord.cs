using System;
using System.Collections.Generic;
using System.Diagnostics;

using Microsoft.Office.Interop.Word;

namespace PDFManager
{
    /// <summary>
    /// Todas las funciones que requieran interactuar con word desde aqui
    /// </summary>
    partial class EditorWord
    {
        
        #region Functions

        /// <summary>
        /// Asegurarse que ningun proceso esta conflictuando en la creacion de archivos temporales
        /// </summary>
        public static void EliminarProcesos()
        {
            // Every running instance of both programs is ended, not only ones this tool started,
            // so unsaved work in them is lost.
            List<Process> Procesos = new List<Process>();
            Procesos.AddRange(Process.GetProcessesByName("winword"));
            Procesos.AddRange(Process.GetProcessesByName("AcroRd32"));
            // A process that has already exited or cannot be killed throws; the empty catch skips
            // it so the rest are still ended.
            foreach (Process Proceso in Procesos)
                try { Proceso.Kill(); Proceso.WaitForExit(); }
                catch (Exception) { }
            
        }

        /// <summary>
        /// Actualiza o descarga el formato de excel en el caso de que no exista o sea mas antiguo
        /// </summary>
        /// <param name="Formato"></param>
        /// <param name="origen"></param>
        public static void DescargarFormatoExcel(string Formato, string origen)
        {
            // A path holding this folder name is treated as a local file: the copy always replaces
            // the template, with no date check.
            if (origen.Contains("Zalmevan"))
            {
                // File.Copy without overwrite throws if the target exists, so the old template is
                // deleted first.
                if (System.IO.File.Exists(Formato)) System.IO.File.Delete(Formato);
                System.IO.File.Copy(origen, Formato);
                return;
            }

            // For a web source, the download happens only when the template is missing or the
            // server copy is newer.
            using(System.Net.WebClient client = new System.Net.WebClient())
            {
                //Si el archivo no se encuentra solo descargar
                if (!System.IO.File.Exists(Formato))
                    try { client.DownloadFile(origen, Formato); }
                    catch (Exception Error) { System.Windows.Forms.MessageBox.Show(Error.Message); }

                //Si se encuentra el archivo descargado y se esta conectado a internet
                //Verificar que el Exacto archivo no se mas antiguo si lo es descargarlo 
                else if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                    try
                    {
                        //obtener versiones
                        System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(origen);
                        // A HEAD request returns only the headers, so the date can be compared
                        // without transferring the file.
                        httpWebRequest.Method = "HEAD";
                        System.Net.HttpWebResponse httpWebReponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
                        DateTime OnlineModificacion = httpWebReponse.LastModified;
                        // Both dates are local time, since GetLastWriteTime and
                        // HttpWebResponse.LastModified each return local time. If the download
                        // writes the file now, its write time becomes later than the server date,
                        // so the next run skips the download.
                        DateTime LocalModificacion = System.IO.File.GetLastWriteTime(Formato);

                        //comparar
                        if (LocalModificacion < OnlineModificacion) client.DownloadFile(origen, Formato);
                    }
                    catch (Exception Error) { System.Windows.Forms.MessageBox.Show(Error.Message); }
            }
        }

        /// <summary>
        /// Se muestra la factura en PDF para que se decida si se quiere guardar o imprimir
        /// </summary>
        /// <param name="oDoc"></param>
        /// <param name="IdPedido"></param>
        public static void MostrarPDF(ref Document oDoc, string IdPedido)
        {
            // The file name comes from the order id, so exporting the same order again overwrites
            // the earlier PDF in the temp folder.
            string ArchivoPDF = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Factura" + IdPedido + ".pdf");
            // The false right after the format leaves the PDF closed here; Process.Start below
            // opens it with the default viewer.
            oDoc.ExportAsFixedFormat(ArchivoPDF, WdExportFormat.wdExportFormatPDF, false, 
                                        WdExportOptimizeFor.wdExportOptimizeForPrint,
                                            WdExportRange.wdExportAllDocument, 1, 
                                               1,WdExportItem.wdExportDocumentContent,
                                                 false, true,
                                                    WdExportCreateBookmarks.wdExportCreateNoBookmarks, true, true, 
                                                        false, Type.Missing);

            Process.Start("xdg-open", "\"" + ArchivoPDF + "\"");
        }

        /// <summary>
        /// Llena la hoja de venta o de almacen con el encabezado, los productos y los abonos, y la muestra en PDF
        /// </summary>
        /// <param name="IdPedido"></param>
        /// <param name="tabla"></param>
        /// <param name="DatosEncabezado"></param>
        /// <param name="Barra"></param>
        /// <param name="Abonos">null en la hoja de almacen</param>
        public static void AgregarATabla(string IdPedido, System.Data.DataTable tabla, System.Collections.Hashtable DatosEncabezado, ref System.Windows.Forms.ProgressBar Barra, System.Data.DataTable Abonos)
        {
            Document oDoc = new Document();

            //Encabezado
            AgregarDatos(oDoc, DatosEncabezado, "Sucursal", "SucursalNombre", "Dirección", "SucursalCalle", "Teléfono", "SucursalTelefonoLocal1",
                "Página web", "SucursalPaginaWeb", "Pedido", "IdPedido", "Fecha", "FechaCreacion", "Impresión", "FechaImpresion",
                "Vendedor", "Vendedor", "Lista de precios", "TipoPrecioPedido", "Cliente", "ClienteNombre", "Domicilio", "ClienteCalle",
                "Teléfono", "ClienteCelular", "RFC", "ClienteRFC", "Comentarios", "Comentarios");

            //Productos: las columnas de la hoja que traiga la tabla
            string[] Columnas = Array.FindAll(new[] { "Cantidad", "Código", "Descripción", "Precio Unitario", "Importe Total" }, tabla.Columns.Contains);
            Table oTabla = AgregarTabla(oDoc, tabla.Rows.Count, Columnas);
            for (int r = 0; r < tabla.Rows.Count; r++)
            {
                for (int c = 0; c < Columnas.Length; c++) oTabla.Cell(r + 2, c + 1).Range.Text = tabla.Rows[r][Columnas[c]].ToString();
                Barra.Value++;
            }

            //Totales
            AgregarDatos(oDoc, DatosEncabezado, "Piezas", "TotalPiezas", "Subtotal", "Subtotal", "Impuestos", "Impuestos",
                "Servicio", "Servicio", "Total", "Total", "Restante", "Remanente");

            //Abonos
            if (Abonos != null)
            {
                string[] ColumnasAbonos = { "FechaCreacion", "CantidadDinero", "MetodoPago", "Comentarios", "Usuario" };
                Table oAbonos = AgregarTabla(oDoc, Abonos.Rows.Count, "Fecha", "Abono", "Método de pago", "Comentarios", "Usuario");
                for (int r = 0; r < Abonos.Rows.Count; r++)
                    for (int c = 0; c < ColumnasAbonos.Length; c++) oAbonos.Cell(r + 2, c + 1).Range.Text = Abonos.Rows[r][ColumnasAbonos[c]].ToString();
            }

            MostrarPDF(ref oDoc, IdPedido);
            Barra.Value = Barra.Maximum;
        }

        /// <summary>
        /// Agrega un parrafo "Etiqueta: valor" por cada par (etiqueta, llave) cuya llave tenga valor en Datos
        /// </summary>
        private static void AgregarDatos(Document oDoc, System.Collections.Hashtable Datos, params string[] EtiquetasYLlaves)
        {
            for (int i = 0; i < EtiquetasYLlaves.Length; i += 2)
            {
                string Valor = Convert.ToString(Datos[EtiquetasYLlaves[i + 1]]);
                if (Valor.Trim() != "") oDoc.Paragraphs.Add().Range.Text = EtiquetasYLlaves[i] + ": " + Valor;
            }
        }

        /// <summary>
        /// Agrega al final del documento una tabla con la fila de titulos y Filas filas vacias
        /// </summary>
        private static Table AgregarTabla(Document oDoc, int Filas, params string[] Titulos)
        {
            Table oTabla = oDoc.Tables.Add(oDoc.Paragraphs.Add().Range, Filas + 1, Titulos.Length);
            for (int c = 0; c < Titulos.Length; c++) oTabla.Cell(1, c + 1).Range.Text = Titulos[c];
            return oTabla;
        }

        #endregion
    }
}
