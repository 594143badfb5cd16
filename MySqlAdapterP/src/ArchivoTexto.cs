/*
 * Writes an error message, headed by the user name and time, to a time-stamped text file in a
 * folder under the user's Personal directory, then by default uploads that file to FTP on a
 * background thread. The constructor does all the work and starts the thread last, after the path
 * fields that SubirError reads have been set.
 */
using System;
using System.Threading;
using FTPManager;
using System.IO;
using System.Configuration;

namespace MySqlAdapterP
{
    public class ArchivoTexto
    {
        public Thread Subir;
        private string NombreArchivo;
        private string FolderArchivo;
        private string RutaCompleta;
        private string RutaFTP;

        public ArchivoTexto(string Mensaje, string Usuario,string SourceFTP, bool SubirArchivo = true)
        {
            // The name changes only once per second, so two errors in the same second share one
            // name, and the File.Exists check below keeps only the first message.
            NombreArchivo = "Error" + DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss") + ".txt";
            FolderArchivo = "Respaldo Errores Generados Hydra";
            RutaFTP = SourceFTP;

            FolderArchivo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), FolderArchivo);
            if (!Directory.Exists(FolderArchivo))
                Directory.CreateDirectory(FolderArchivo);

            RutaCompleta = Path.Combine(FolderArchivo, NombreArchivo);

            if (!File.Exists(RutaCompleta))
            {
                using (StreamWriter sw = File.CreateText(RutaCompleta))
                {
                    sw.WriteLine("Mensaje de error que apareció al usuario " + Usuario + " a las " + DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss") + Environment.NewLine);
                    sw.WriteLine(Mensaje);
                }
            }

            if(SubirArchivo)
            {
                //Subir el archivo al servidor FTP 
                Subir = new Thread(new ThreadStart(SubirError));
                Subir.Start();
            }
        }

        public void SubirError()
        {
            FTPManagerClass ftp = new FTPManagerClass(ConfigurationManager.AppSettings["USUARIO_FTP"], ConfigurationManager.AppSettings["PASS_FTP"], RutaFTP + "/ImportacionesExcel/ErroresHydra");
            string Destino = NombreArchivo;
            bool Subido = ftp.UploadFile(RutaCompleta, Destino);
            Subir.Abort();
        }


    }
}
