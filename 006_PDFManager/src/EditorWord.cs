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

        #endregion
    }
}
