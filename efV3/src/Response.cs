/*
 * Shape of the JSON reply that CFDi.Timbrar and CancelarCFDi.Cancelar deserialize.
 */
using System;

namespace efV3
{
    public class Response
    {
        public  ResponseEF AckEnlaceFiscal { get; set; }

        public Response() { }

        /// <summary>
        /// Because these are structs, missing parts deserialize to defaults: a codigoError of 0 and
        /// a null descripcionError when no mensajeError is sent.
        /// </summary>
        public struct ResponseEF
        {
            public string numeroReferencia { get; set; }

            public string estatusDocumento { get; set; }

            public DateTime fechaMensaje { get; set; }

            public string version { get; set; }

            public Mensaje mensajeError { get; set; }
        }

        public struct Mensaje
        {
            public int codigoError { get; set; }

            public string descripcionError { get; set; }
        }
    }
}
