/*
 * Sends XML request text to a web service and returns the service's reply as text.
 * `executeOperation` clears the thread's `SynchronizationContext` and always restores it, even
 * when the call fails. `ejecutarOperacion` builds a fresh client from the stored credentials
 * before every request. It adds a Basic `Authorization` header to the outgoing request and picks
 * the client method from the `operacionesAPIEF` value. Errors from `informacionCFDi` and
 * `cancelarCFDi` come back as their message text. Errors from the other operations reach the
 * caller. `FormatXml` indents a reply for display.
 */
using System;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Net;
using System.Threading;
using System.Xml.Linq;

namespace cydeVex
{
    internal class APIEF
    {
        /// <summary>
        /// Stored by the constructor and copied into each new client by `authenticate`.
        /// </summary>
        private string user;
        private string password;

        /// <summary>
        /// Stays null until `authenticate` runs, and is replaced by a new client before every
        /// request.
        /// </summary>
        private calroLix.wsAPIxmlSOAPClient calroLix = null;

        public APIEF(string user, string password)
        {
            this.user = user;
            this.password = password;

        }

        /// <summary>
        /// Makes a new client on every call. `ejecutarOperacion` calls it first, so each request
        /// runs on its own client and the previous one is simply dropped.
        /// </summary>
        public void authenticate()
        {
            this.calroLix = new calroLix.wsAPIxmlSOAPClient();
            this.calroLix.ClientCredentials.UserName.UserName = user;
            this.calroLix.ClientCredentials.UserName.Password = password;
        }

        public string executeOperation(string xmlRequestString, operacionesAPIEF operation)
        {
            // Under Mono the channel ends the call through the caller's SynchronizationContext: on a
            // window's thread, waiting here for that end, the call hung until its timeout.
            SynchronizationContext contexto = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return ejecutarOperacion(xmlRequestString, operation);
            }
            finally
            {
                // Restoring in `finally` puts the caller's context back even when the request
                // throws.
                SynchronizationContext.SetSynchronizationContext(contexto);
            }
        }

        private string ejecutarOperacion(string xmlRequestString, operacionesAPIEF operation)
        {
            string responseXmlString = "";

            authenticate();
            // Inside this scope, `WebOperationContext.Current` refers to this channel's outgoing
            // message, so the header added below applies only to the call made within it.
            using (new OperationContextScope(this.calroLix.InnerChannel))
            {
                string credenciales = this.calroLix.ClientCredentials.UserName.UserName + ":" + this.calroLix.ClientCredentials.UserName.Password;
                // Uses the HTTP Basic form "user:password" in Base64. For example, user "a" and
                // password "b" give "Basic YTpi". ASCII encoding turns any non-ASCII character
                // into '?'.
                string encTokenCredentials = "Basic " + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(credenciales));

                WebOperationContext.Current.OutgoingRequest.Headers.Add("Authorization", encTokenCredentials);
                switch (operation)
                {
                    case operacionesAPIEF.probarConexion:
                        responseXmlString = this.calroLix.probarConexion(xmlRequestString);
                        break;
                    case operacionesAPIEF.generarCFDi:
                        responseXmlString = this.calroLix.generarCFDi(xmlRequestString);
                        break;
                    case operacionesAPIEF.informacionCFDi:
                        // On failure, the exception message becomes the returned string, so
                        // callers get plain text instead of XML.
                        try
                        {
                            responseXmlString = this.calroLix.informacionCFDi(xmlRequestString);
                        }
                        catch (Exception e)
                        {
                            responseXmlString = e.Message;
                        }
                        break;
                    case operacionesAPIEF.solicitarXMLCFDi:
                        responseXmlString = this.calroLix.solicitarXML(xmlRequestString);
                        break;
                    case operacionesAPIEF.cancelarCFDi:
                        try
                        {
                            responseXmlString = this.calroLix.cancelarCFDi(xmlRequestString);
                        }
                        catch (Exception e)
                        {
                            responseXmlString = e.Message;
                        }
                        break;
                    case operacionesAPIEF.solicitarQR:
                        responseXmlString = this.calroLix.solicitarQR(xmlRequestString);
                        break;
                    case operacionesAPIEF.obtenerSaldo:
                        responseXmlString = this.calroLix.obtenerSaldo(xmlRequestString);
                        break;
                    case operacionesAPIEF.enviarCorreo:
                        responseXmlString = this.calroLix.enviarCorreo(xmlRequestString);
                        break;

                    // Any value not listed above falls back to the connection test.
                    default:
                        responseXmlString = this.calroLix.probarConexion(xmlRequestString);
                        break;
                }
               
            }

            return responseXmlString;

        }

       
        
        /// <summary>
        /// Parses the text and re-serializes it with indentation. Text that does not parse, such as
        /// an exception message from the cases above, is returned unchanged.
        /// </summary>
        public string FormatXml(string Xml)
        {
            try
            {
                XDocument doc = XDocument.Parse(Xml);
                return doc.ToString();
            }
            catch (Exception)
            {
                return Xml;
            }
        }

        /// <summary>
        /// The numbers are explicit, so a stored or cast int maps to the same operation even if
        /// members are reordered.
        /// </summary>
        public enum operacionesAPIEF
        {
            probarConexion = 0,
            generarCFDi = 1,
            informacionCFDi = 2,
            cancelarCFDi = 3,
            solicitarXMLCFDi = 4,
            obtenerSaldo = 5,
            solicitarQR = 6,
            enviarCorreo = 7
        }



    }
}
