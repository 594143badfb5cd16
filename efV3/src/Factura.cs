/*
 * Builds one authenticated JSON HTTP request for the invoicing API and sends it. A constructor
 * serializes the payload, sets credentials from HAgente.htDatosFiscales, and sets the target URI
 * from the URL_EF_REST setting plus the catalog path; Ejecutar then sends that prepared request.
 * Each instance owns its own HttpClient and a single request.
 */
using Hydra_API;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace efV3
{
    public class Factura
    {
        public CFDi CFDi { get; set; }
        private HttpRequestMessage request;
        /// <summary>
        /// Read once per instance and joined to the catalog path by plain concatenation, so it must
        /// end with a slash, giving for example base + "v6/generarCfdi".
        /// </summary>
        private String uri = System.Configuration.ConfigurationManager.AppSettings["URL_EF_REST"];
        private HttpClient client = new HttpClient();
        public Factura(CFDi content, HttpMethod method, Solicitudes solicitud)
        {
            CFDi = content;
            try
            {

                // Serializes this Factura rather than the CFDi, so the JSON wraps the invoice
                // under a CFDi key; private fields are not serialized, and null properties are
                // left out.
                string cfdi = JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented,
                                                new JsonSerializerSettings
                                                {
                                                    NullValueHandling = NullValueHandling.Ignore
                                                }
                                                );
                // Basic credentials are UsuarioFis:Token, UTF-8 encoded in Base64; the same Token
                // is also sent as x-api-key.
                string authHeaderValue = Convert.ToBase64String(Encoding.UTF8.GetBytes(HAgente.htDatosFiscales["UsuarioFis"].ToString() + ":" + HAgente.htDatosFiscales["Token"].ToString()));
                client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "text/html,application/json");
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", authHeaderValue);


                request = new HttpRequestMessage();
                request.Method = method;
                request.RequestUri = new Uri(uri + Catalogo.Solicitudes[solicitud.ToString()]);
                request.Headers.Add("x-api-key", HAgente.htDatosFiscales["Token"].ToString());
                request.Content = new StringContent(cfdi, Encoding.UTF8, "application/json");

            }
            catch (Exception ex) { throw ex; }
        }

        public Factura(CancelarCFDi content, HttpMethod method, Solicitudes solicitud)
        {
            try
            {
                // Unlike the invoice body, nulls are kept here, so unset Request fields go out as
                // null.
                string cancelarCFDi = JsonConvert.SerializeObject(content, Newtonsoft.Json.Formatting.Indented);
                string authHeaderValue = Convert.ToBase64String(Encoding.UTF8.GetBytes(HAgente.htDatosFiscales["UsuarioFis"].ToString() + ":" + HAgente.htDatosFiscales["Token"].ToString()));
                client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "text/html,application/json");
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", authHeaderValue);

                request = new HttpRequestMessage();
                request.Method = method;
                request.RequestUri = new Uri(uri + Catalogo.Solicitudes[solicitud.ToString()]);
                request.Headers.Add("x-api-key", HAgente.htDatosFiscales["Token"].ToString());
                request.Content = new StringContent(cancelarCFDi, Encoding.UTF8, "application/json");
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// An HttpRequestMessage can be sent only once, so call this once per Factura.
        /// </summary>
        public async Task<HttpResponseMessage> Ejecutar()
        {
            try
            {
                HttpResponseMessage response = await client.SendAsync(request);
                return response;
            }
            catch (Exception ex) { throw ex; }
        }
    }
}
