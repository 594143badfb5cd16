/*
 * Uploads, deletes and sizes files under one server folder with a single user and password, using
 * FtpWebRequest. Each public method builds a fresh request through Solicitud, which joins the
 * folder and the file name and sets passive, binary, one-shot connections. UploadFile turns any
 * failure into false, Delete turns only WebException into false, and getFileSize lets every error
 * reach the caller.
 */
using System;
using System.IO;
using System.Net;

namespace FTPManager
{
    //Cliente FTP de Hydra: sube, borra y consulta archivos bajo una carpeta del servidor (ftp://host/carpeta)
    public class FTPManagerClass
    {
        private readonly NetworkCredential credenciales;
        private readonly string baseUri;

        public FTPManagerClass(string usuario, string contrasena, string baseUri)
        {
            credenciales = new NetworkCredential(usuario, contrasena);
            this.baseUri = baseUri.TrimEnd('/');
        }

        private FtpWebRequest Solicitud(string archivo, string metodo)
        {
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(baseUri + "/" + archivo);
            req.Method = metodo;
            req.Credentials = credenciales;
            req.UsePassive = true;
            req.UseBinary = true;
            req.KeepAlive = false;
            return req;
        }

        //Sube el archivo local como <baseUri>/<archivo>, reemplazando el existente
        public bool UploadFile(string rutaLocal, string archivo)
        {
            try
            {
                FtpWebRequest req = Solicitud(archivo, WebRequestMethods.Ftp.UploadFile);
                using (Stream destino = req.GetRequestStream())
                using (FileStream origen = File.OpenRead(rutaLocal))
                    origen.CopyTo(destino);
                // The upload is only completed and checked once the response is read, so a server
                // refusal surfaces here as an exception and becomes false.
                using (req.GetResponse()) { }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //Devuelve false cuando el archivo no existe
        public bool Delete(string archivo)
        {
            try
            {
                // Other exceptions reach the caller instead of giving false, such as an invalid
                // URI from Solicitud.
                using (Solicitud(archivo, WebRequestMethods.Ftp.DeleteFile).GetResponse()) { }
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        //Lanza WebException cuando el archivo no existe
        public long getFileSize(string archivo)
        {
            using (FtpWebResponse resp = (FtpWebResponse)Solicitud(archivo, WebRequestMethods.Ftp.GetFileSize).GetResponse())
                return resp.ContentLength;
        }
    }
}
