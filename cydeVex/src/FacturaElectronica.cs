/*
 * Builds request messages for electronic invoices from XML template files and sends them through
 * `APIEF`. Each operation reads a file from a "requests" folder, replaces bracketed placeholders
 * such as [Modo], [RFC] and [Folio] with values, and passes the text to `executeOperation`. Most
 * values come from the method's parameters or from `HAgente.htDatosFiscales`. The constructor
 * picks the template folder once. A reply counts as success only when it contains
 * `estatusDocumento="aceptado"`; other methods return the reply text as received. Methods that
 * take a folio check that it parses as an int before reading any template.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Security;
using System.Globalization;
using Hydra_API;

namespace cydeVex
{
    public class FacturaElectronica
    {
        /// <summary>
        /// Holds the folder that every template path is appended to. The constructor sets it.
        /// </summary>
        private string pathXmlRequestFiles = "";

        private APIEF apiEF = null;
        private string path = "";

        private string User = "";
        private string Token = "";

        public FacturaElectronica(string user, string token)
        {
            User = user;
            Token = token;

            apiEF = new APIEF(user, token);

            // Goes two folders up from the current directory. For example, "C:\proj\bin\Debug"
            // gives "C:\proj\" with a trailing backslash.
            pathXmlRequestFiles = Path.GetDirectoryName(Path.GetDirectoryName(Directory.GetCurrentDirectory())) + @"\";

            path = Path.Combine(Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location), "");

            //validamos que estemos trabajando en un proyecto o utilizándo PosHidra directamente
            try
            {

                // Only checks that the file can be read; the content is discarded. Any failure
                // switches to the folder of the running executable.
                File.ReadAllText(pathXmlRequestFiles + "/requests/probar_conexion.xml");
            }
            catch
            {
                pathXmlRequestFiles = path;
            }
        }

        /// <summary>
        /// Returns true only when the host name in the HOST_INTERNET app setting resolves. Any
        /// exception, including a failed lookup, gives false.
        /// </summary>
        private bool AccesoInternet()
        {
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(System.Configuration.ConfigurationManager.AppSettings["HOST_INTERNET"]);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool probarConexion()
        {
         
            // Skips the request entirely and returns false when running on localhost or when the
            // name lookup fails.
            if (HAgente.EstoyEnLocalHost || !AccesoInternet())
                return false;


            string path = Path.Combine(Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location), "");

            string mensajeRequest = File.ReadAllText(pathXmlRequestFiles + "/requests/probar_conexion.xml");
            // `Equals(1)` matches only a stored int 1. The other methods compare the value's text
            // with "1".
            mensajeRequest = mensajeRequest.Replace("[Modo]", HAgente.htDatosFiscales["Modo"].Equals(1)  ? "debug" : "produccion");
            mensajeRequest = mensajeRequest.Replace("[RFC]", User);

            var informacionResponseString = apiEF.executeOperation(mensajeRequest, APIEF.operacionesAPIEF.probarConexion);

            // Plain text search on the raw reply: any reply without that exact attribute text,
            // including an exception message, gives false.
            if (informacionResponseString.IndexOf("estatusDocumento=\"aceptado\"") != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Pads an amount's text with zeros. Examples: 12 gives "12.00", 1.5 gives "1.500", and
        /// 12.50 (length 5) is returned as it is. It works on the invariant culture's text, so the
        /// separator is always '.'.
        /// </summary>
        private string ValidarImporte(decimal importe)
        {
            string texto = importe.ToString(CultureInfo.InvariantCulture);
            if (texto.Contains('.'))
            {
                string residuo = texto.Substring(texto.IndexOf('.') + 1);


                if (texto.Length >= 5)
                    return texto;
                if (residuo.Length < 4)
                {
                    if (residuo.Length < 4)
                        return texto + "00";
                    else
                        return texto;
                }
            }

            return texto + ".00";

        }

        /// <summary>
        /// Fills generar_cfdi.xml with the invoice data and its line items and sends it. Returns
        /// true only on an accepted reply. Failures show a message box and return false.
        /// </summary>
        public bool crearCFDI(string folio, string serie, decimal subTotal, decimal total, decimal descuentos, string emisorRFC,
            string metodoPago, string cuentaPago, string formaPago, string receptorRFC, string receptorNombre, string receptorCalle,
           string receptorExt, string receptorInt, string receptorColonia, string receptorMunicipio, string receptorEdo, string receptorPais, string CP,
           decimal IVA, decimal importe, string titulo, string texto, string email,string email2, string mensaje, string personalizado,
           string valorPersonalizado, DataTable[] dtPartidas, int Modo, bool publicoGral =false)
        {
            // Rounding to 5 decimals keeps the amounts within the precision written to the
            // request.
            subTotal = Math.Round(subTotal, 5);
            total = Math.Round(total, 5);
            IVA = Math.Round(IVA, 5);
            importe = Math.Round(importe, 5);
            descuentos = Math.Round(descuentos, 5);

            string partidas = string.Empty;
            string correos = string.Empty;
            string domFiscal = string.Empty;

            // A non-numeric folio stops here, before the date query, the template read or any
            // request.
            if (!validarFolio(folio))
            {
                MessageBox.Show("No de Folio Incorrecto");
                return false;
            }

            //Obtenemos la fecha del SQL
            string fechaEmision;

            try
            {
                // Takes the date from `HAgente.DateTimeNow` and sets the emission time two minutes
                // before it. Any failure to get or convert the date shows an error and returns
                // false.
                fechaEmision = Convert.ToDateTime(HAgente.DateTimeNow(false)).AddMinutes(-2).ToString("yyyy-MM-ddTHH:mm:ss");
            }
            catch
            {
                MessageBox.Show("Fallo al Obtener la Fecha del servidor ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }



            //LEER Y SUSTITUIR EN XML    serie sustituye la del producto.
            string mensajeRequest = File.ReadAllText(pathXmlRequestFiles + "/requests/generar_cfdi.xml");
            // This runs on the template before any value is inserted, so it changes only the
            // template's own text. Inserted values get the same replacement in `EscaparXml`.
            mensajeRequest = mensajeRequest.Replace("&", "y");

            foreach (DataTable dt in dtPartidas)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Rows whose quantity or gross price is zero or less are left out. This also
                    // keeps the division below from using a zero quantity.
                    if (Convert.ToDecimal(dr["CantidadProducto"]) > 0 && Convert.ToDecimal(dr["PrecioBruto"]) > 0)
                    {



                        // The description joins `CodPersonalizado` and `Nombre` with no separator.
                        // If both are empty, "Sin Descripción" is used.
                        string nombre = dr["CodPersonalizado"].ToString() + dr["Nombre"].ToString();

                        partidas += "<Partida>"
                            + Environment.NewLine
                            + "<cantidad>" + dr["CantidadProducto"] + "</cantidad>"
                            + Environment.NewLine
                            + "<unidad>Pieza</unidad>"
                            + Environment.NewLine
                            + "<descripcion>" + (nombre == string.Empty ? "Sin Descripción" : EscaparXml(nombre)) + "</descripcion>"
                            + Environment.NewLine;
                        // When the billing type is not 0, the unit price comes from
                        // `PrecioUnicoProducto` and the importe is unit price times quantity. For
                        // example, 3 × 12.50 gives 37.50, which `ValidarImporte` returns as is.
                        if (HAgente.TipodeFacturacion != 0)
                        {
                            decimal pbruto, pb;
                            decimal cantidad =Convert.ToDecimal(dr["CantidadProducto"]);
                          
                            pb= Convert.ToDecimal(dr["PrecioUnicoProducto"]);
                            pbruto = pb *cantidad ;
                            
                            
                            // The unit price, like the importe, is written with the invariant culture.
                            partidas += "<valorUnitario>" + Math.Round( pb,5).ToString(CultureInfo.InvariantCulture) + "</valorUnitario>"
                                + Environment.NewLine
                                + "<importe>" + ValidarImporte(Math.Round(pbruto, 5)) + "</importe>"
                                + Environment.NewLine
                                + "</Partida>"
                                + Environment.NewLine;
                        }
                        else {
                            // When the billing type is 0, the unit price is derived as
                            // `PrecioBruto` / quantity, and the importe is `PrecioBruto` itself.
                            // For example, `PrecioBruto` 30 and quantity 4 give a unit price of
                            // 7.5 and an importe of "30.00".
                            partidas += "<valorUnitario>" + Math.Round(Convert.ToDecimal(dr["PrecioBruto"]) / Convert.ToDecimal(dr["CantidadProducto"]), 5).ToString(CultureInfo.InvariantCulture) + "</valorUnitario>"
                                 + Environment.NewLine
                                 + "<importe>" + ValidarImporte(Math.Round(Convert.ToDecimal(dr["PrecioBruto"]), 5)) + "</importe>"
                                 + Environment.NewLine
                                 + "</Partida>"
                                 + Environment.NewLine;
                        }

                    }
                }
            }

            // `email` is always included. `email2` and the fiscal Email are added only when they
            // are not empty.
            correos = "<EnviarCFDi>" +
                    "<correo>" + EscaparXml(email) + "</correo>";
            correos += !email2.Equals("") ? "<correo>" + EscaparXml(email2) + "</correo>" : "";
            correos += !HAgente.htDatosFiscales["Email"].Equals("") ? "<correo>" + EscaparXml(HAgente.htDatosFiscales["Email"].ToString()) + "</correo>" : "";
            correos += "<mensajeCorreo>Gracias por su preferencia</mensajeCorreo></EnviarCFDi> ";

            // This uses the `Modo` parameter, not `htDatosFiscales` as the other methods do.
            mensajeRequest = mensajeRequest.Replace("[Modo]", Modo == 1 ? "debug" : "produccion");
            mensajeRequest = mensajeRequest.Replace("[Serie]", EscaparXml(serie));
           
            // Only affects a template that contains this exact element text.
            mensajeRequest = mensajeRequest.Replace("<numeroDecimales>3</numeroDecimales>", "<numeroDecimales>2</numeroDecimales>");
            mensajeRequest = mensajeRequest.Replace("[FechaEmision]", fechaEmision);
            mensajeRequest = mensajeRequest.Replace("[Folio]", folio);
            // These use the current culture, and then any comma is swapped for a point, so 10,5 in
            // a comma culture is written as 10.5.
            mensajeRequest = mensajeRequest.Replace("[SubTotal]", subTotal.ToString().Replace(',', '.'));
            mensajeRequest = mensajeRequest.Replace("[Descuentos]", descuentos.ToString().Replace(',', '.'));
            mensajeRequest = mensajeRequest.Replace("[Total]", total.ToString().Replace(',', '.'));
            mensajeRequest = mensajeRequest.Replace("[EmisorRFC]", EscaparXml(emisorRFC));
            mensajeRequest = mensajeRequest.Replace("[MetodoPago]", EscaparXml(metodoPago.ToString()));
            // An empty account number is sent as "0000".
            mensajeRequest = mensajeRequest.Replace("[NoCuentaPago]", cuentaPago == string.Empty ? "0000" : EscaparXml(cuentaPago));
            mensajeRequest = mensajeRequest.Replace("[FormaPago]", EscaparXml(formaPago));
            // For the general public, fixed RFC and name values replace the customer's. In that
            // case the address block below is left empty.
            mensajeRequest = mensajeRequest.Replace("[ReceptorRFC]", publicoGral ? "XAXX010101000" : EscaparXml(receptorRFC));
            mensajeRequest = mensajeRequest.Replace("[ReceptorNom]", publicoGral ? "Comprobante global de operaciones con público en general" : EscaparXml(receptorNombre));

            if (!publicoGral)
            {
                domFiscal = "<DomicilioFiscal>" + Environment.NewLine +
                    "<calle>" + EscaparXml(receptorCalle) + "</calle>" + Environment.NewLine +
                    "<noExterior>" + EscaparXml(receptorExt) + "</noExterior>" + Environment.NewLine +
                    "<noInterior>" + (receptorInt == string.Empty ? "N/A" : EscaparXml(receptorInt)) + "</noInterior>" + Environment.NewLine +
                    "<colonia>" + EscaparXml(receptorColonia) + "</colonia>" + Environment.NewLine +
                    "<municipio>" + EscaparXml(receptorMunicipio) + "</municipio>" + Environment.NewLine +
                    "<estado>" + EscaparXml(receptorEdo) + "</estado>" + Environment.NewLine +
                    "<pais>" + EscaparXml(receptorPais) + "</pais>" + Environment.NewLine +
                    "<cp>" + EscaparXml(CP) + "</cp>" + Environment.NewLine +
                "</DomicilioFiscal>" + Environment.NewLine;
                mensajeRequest = mensajeRequest.Replace("[DomFiscal]", domFiscal);
            }
            else
                mensajeRequest = mensajeRequest.Replace("[DomFiscal]", "");

            // Items and mail recipients are inserted as prebuilt XML, so they are not escaped
            // again here.
            mensajeRequest = mensajeRequest.Replace("[Partidas]", partidas);
            mensajeRequest = mensajeRequest.Replace("[Correos]", correos);
            mensajeRequest = mensajeRequest.Replace("[TotImpuesto]", ValidarImporte(IVA));
            mensajeRequest = mensajeRequest.Replace("[Importe]", ValidarImporte(importe));
            // Empty optional texts get a default value, so their placeholders are never left
            // empty.
            mensajeRequest = mensajeRequest.Replace("[Titulo]", titulo == string.Empty ? "Título" : EscaparXml(titulo));
            mensajeRequest = mensajeRequest.Replace("[Texto]", texto == string.Empty ? "Texto" : EscaparXml(texto));
            mensajeRequest = mensajeRequest.Replace("[CampoPersonalizado]", personalizado == string.Empty ? "N/A" : EscaparXml(personalizado));
            mensajeRequest = mensajeRequest.Replace("[ValorCampoPersonalizado]", valorPersonalizado == string.Empty ? "N/A" : EscaparXml(valorPersonalizado));

            var informacionResponseString = apiEF.executeOperation(mensajeRequest, APIEF.operacionesAPIEF.generarCFDi);
            // The success check runs on the formatted reply. The error text below is taken from
            // the raw reply.
            if (apiEF.FormatXml(informacionResponseString).IndexOf("estatusDocumento=\"aceptado\"") != -1)
                return true;

            // Takes the text between <texto> and </texto> for the error message. If either tag is
            // missing, the whole response is shown instead.
            int inicioCadena = informacionResponseString.IndexOf("<texto>") + 7;
            int finCadena = informacionResponseString.IndexOf("</texto>");
            string detalle = (inicioCadena >= 7 && finCadena >= inicioCadena) ? informacionResponseString.Substring(inicioCadena, finCadena - inicioCadena) : informacionResponseString;

            // The extracted detail is shown to the user before false is returned.
            MessageBox.Show("EnlaceFiscal.com dice: " + detalle, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            return false;

        }

        /// <summary>
        /// Returns "Error" for an invalid folio. Otherwise it returns the indented reply, or an
        /// exception message if the call failed.
        /// </summary>
        public string obtnenerInformacion(string folio)
        {
            if (!validarFolio(folio))
                return "Error";

            string mensajeRequest = File.ReadAllText(pathXmlRequestFiles + "/requests/informacion_cfdi.xml");
            mensajeRequest = mensajeRequest.Replace("[RFC]", HAgente.htDatosFiscales["RFC"].ToString());
            mensajeRequest = mensajeRequest.Replace("[Modo]", HAgente.htDatosFiscales["Modo"].ToString() == "1" ? "debug" : "produccion");
            mensajeRequest = mensajeRequest.Replace("[Serie]", HAgente.htDatosFiscales["Serie"].ToString());
            mensajeRequest = mensajeRequest.Replace("[Folio]", folio.ToString());


            var informacionResponseString = apiEF.executeOperation(mensajeRequest, APIEF.operacionesAPIEF.informacionCFDi);

            return apiEF.FormatXml(informacionResponseString);
        }

        /// <summary>
        /// Returns "Error" for an invalid folio. Otherwise it returns the raw reply text, which is
        /// the exception message when the cancel call failed.
        /// </summary>
        public string cancelarCFDI(string folio)
        {
            if (!validarFolio(folio))
                return "Error";
            string mensajeRequest = File.ReadAllText(pathXmlRequestFiles + "/requests/cancelar_cfdi.xml");
            mensajeRequest = mensajeRequest.Replace("[Modo]", HAgente.htDatosFiscales["Modo"].ToString() == "1" ? "debug" : "produccion");
            mensajeRequest = mensajeRequest.Replace("[RFC]", HAgente.htDatosFiscales["RFC"].ToString());
            mensajeRequest = mensajeRequest.Replace("[Serie]", HAgente.htDatosFiscales["Serie"].ToString());
            mensajeRequest = mensajeRequest.Replace("[Folio]", folio);

            var informacionResponseString = apiEF.executeOperation(mensajeRequest, APIEF.operacionesAPIEF.cancelarCFDi);

            return informacionResponseString;
        }

        /// <summary>
        /// Does not validate the folio. Folio and email are escaped with `SecurityElement.Escape`
        /// alone, so '&amp;' becomes "&amp;amp;" here instead of "y".
        /// </summary>
        public string reenviarEmail(string folio, string email)
        {
            string mensajeRequest = File.ReadAllText(pathXmlRequestFiles + "/requests/enviarCorreo.xml");
            mensajeRequest = mensajeRequest.Replace("[Modo]", HAgente.htDatosFiscales["Modo"].ToString() == "1" ? "debug" : "produccion");
            mensajeRequest = mensajeRequest.Replace("[Folio]", SecurityElement.Escape(folio));
            mensajeRequest = mensajeRequest.Replace("[Email]", SecurityElement.Escape(email));
            mensajeRequest = mensajeRequest.Replace("[RFC]", HAgente.htDatosFiscales["RFC"].ToString());
            mensajeRequest = mensajeRequest.Replace("[Serie]", HAgente.htDatosFiscales["Serie"].ToString());

            var informacionResponseString = apiEF.executeOperation(mensajeRequest, APIEF.operacionesAPIEF.enviarCorreo);

            return informacionResponseString;

        }


        /// <summary>
        /// Only [Modo] and [Folio] are filled in. RFC and Serie are not taken from
        /// `htDatosFiscales` for this request.
        /// </summary>
        public string obtenerXML(string folio)
        {
            if (!validarFolio(folio))
                return "Error";
            string mensajeRequest = File.ReadAllText(pathXmlRequestFiles + "/requests/solicitar_xml.xml");
            mensajeRequest = mensajeRequest.Replace("[Modo]", HAgente.htDatosFiscales["Modo"].ToString() == "1" ? "debug" : "produccion");
            mensajeRequest = mensajeRequest.Replace("[Folio]", folio.ToString());

            var informacionResponseString = apiEF.executeOperation(mensajeRequest, APIEF.operacionesAPIEF.solicitarXMLCFDi);

            return informacionResponseString;
        }

        /// <summary>
        /// Fills RFC, Serie, Modo and Folio, and returns the raw reply for the QR request.
        /// </summary>
        public string obtenerQR(string folio)
        {
            if (!validarFolio(folio))
                return "Error";

            string mensajeRequest = File.ReadAllText(pathXmlRequestFiles + "/requests/solicitar_qr.xml");
            mensajeRequest = mensajeRequest.Replace("[RFC]", HAgente.htDatosFiscales["RFC"].ToString());
            mensajeRequest = mensajeRequest.Replace("[Serie]", HAgente.htDatosFiscales["Serie"].ToString());
            mensajeRequest = mensajeRequest.Replace("[Modo]", HAgente.htDatosFiscales["Modo"].ToString() == "1" ? "debug" : "produccion");
            mensajeRequest = mensajeRequest.Replace("[Folio]", folio.ToString());

            var informacionResponseString = apiEF.executeOperation(mensajeRequest, APIEF.operacionesAPIEF.solicitarQR);

            return informacionResponseString;
        }

        /// <summary>
        /// Replaces '&amp;' with "y" before escaping, so the result never holds "&amp;amp;". For
        /// example, "A&amp;B &lt;x&gt;" gives "AyB &amp;lt;x&amp;gt;". Null passes through as null.
        /// </summary>
        private static string EscaparXml(string valor)
        {
            if (valor == null)
                return null;
            return SecurityElement.Escape(valor.Replace("&", "y"));
        }

        /// <summary>
        /// Accepts only text that `int.TryParse` accepts with its default style. "12", "-5" and "
        /// 12" pass, while "", "12a" and "2147483648" fail.
        /// </summary>
        private bool validarFolio(string Folio)
        {
            string valor = Folio;
            int numero;

            bool result = int.TryParse(valor, out numero);

            if (valor.Length == 0 || !result)
                return false;
            else
                return true;
        }


    }
}
