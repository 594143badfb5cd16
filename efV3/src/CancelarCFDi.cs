/*
 * Sends a cancellation request. Cancelar hands this object to Factura, which serializes it so the
 * body carries a top-level Solicitud key, posts it to the CancelarCfdi path and parses the reply
 * into a Response.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace efV3
{
    public class CancelarCFDi
    {
        public CancelarCFDi() { }
        public CancelarCFDi.Request Solicitud { get; set; }

        public async Task<Response> Cancelar()
        {
            try
            {
                HttpResponseMessage response = await new Factura(this, HttpMethod.Post, Solicitudes.CancelarCfdi).Ejecutar();
                // The reply body is parsed whatever the HTTP status code.
                Response r = JsonConvert.DeserializeObject<Response>(response.Content.ReadAsStringAsync().Result);
                return r;
            }
            catch (Exception ex) { throw ex; }
        }

        public struct Request
        {
            public string modo { get; set; }

            public string rfc { get; set; }

            public string accion { get; set; }

            public CancelarCFDi.Cfdi CFDi { get; set; }
        }

        public struct Cfdi
        {
            public string serie { get; set; }

            /// <summary>
            /// Left unset, it serializes as 0.
            /// </summary>
            public int folio { get; set; }

            public string justificacion { get; set; }

        }
    }

}
