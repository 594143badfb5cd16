using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Threading.Tasks;

namespace efV3
{

    /// <summary>
    /// Invoice payload; Factura serializes it with null values ignored, so unset reference-type
    /// members are left out of the JSON.
    /// </summary>
    public class CFDi
    {
        /// <summary>
        /// Modo de ejecución. “prueba” o “real”. En el modo “prueba” NO será necesario contar con saldo dentro del API para el timbrado, pero el documento generado tendrá una marca de agua que indica que se utilizó el modo de prueba, por lo que no podrá ser utilizado (aceptado) por los receptores de los comprobantes timbrados en modo prueba.
        /// </summary>
        public string modo { get; set; }

        /// <summary>
        /// Versión del CFDi a timbrar.
        /// </summary>
        public string versionEF { get;  }

        /// <summary>
        /// Serie del comprobante fiscal a emitir.
        /// </summary>
        public string serie { get; set; }

        /// <summary>
        /// Folio interno del comprobante fiscal a emitir.
        /// </summary>
        public string folioInterno { get; set; }

        /// <summary>
        /// Fecha y hora de certificación del documento, este campo puede ser omitido, de no incluirlo el valor por defecto será la fecha y hora actual, el formato debe ser “yyyy-MM-dd H:mm:ss”.
        /// </summary>
        public string fechaEmision { get; set; }

        /// <summary>
        /// Sub Total del comprobante.
        /// </summary>
        public decimal subTotal { get; set; }

        /// <summary>
        /// Suma de los descuentos aplicados antes de impuestos del comprobante.
        /// </summary>
        public object descuentos { get; set; }

        /// <summary>
        /// Total del comprobante.
        /// </summary>
        public decimal total { get; set; }

        /// <summary>
        /// Moneda a utilizar en el comprobante.
        /// </summary>
        public string tipoMoneda { get; set; }

        /// <summary>
        /// Nombre del diseño que deberá tomar el comprobante, este puede ser el mismo que se declara en la solicitud o en uno que ya se tenga configurado en nuestras cuentas de Enlace Fiscal. El nombre del diseño no debe contener espacios en blanco.
        /// </summary>
        public string nombreDisenio { get; set; }

        public string rfc { get; set; }

        public SDatosPago DatosDePago { get; set; }

        public Receptor Receptor { get; set; }

        public List<Partida> Partidas { get; set; }

        public SImpuestos Impuestos { get; set; }
        /// <summary>
        /// Se utiliza para el envío de la factura (XML y repesentación impresa) hacia eñl cliente, a continuación se describen las particularidades de cada una de las posibilidades:
        /// </summary>
        public SEnviar EnviarCFDI { get; set; }
        /// <summary>
        /// fechaEmision is fixed when the object is built, not when it is stamped, so an object
        /// kept around sends an older time.
        /// </summary>
        public CFDi()
        {
            versionEF = "6.0";
            tipoMoneda = "MXN";
            nombreDisenio = "Diseño predeterminado";
            fechaEmision = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss");
        }

        /// <summary>
        /// Sends the invoice to the stamping endpoint and deserializes the body regardless of
        /// status code.
        /// </summary>
        public  async Task<Response> Timbrar()
        {
            try
            {
                HttpResponseMessage response = await new Factura(this, HttpMethod.Post, Solicitudes.CrearCfdi).Ejecutar();
                Response r = JsonConvert.DeserializeObject<Response>(response.Content.ReadAsStringAsync().Result);
                return r;

            }
            catch (Exception ex) { throw ex; }
        }

        public struct SEnviar
        {
            /// <summary>
            /// Arreglo con los destinatarios a quienes se les hará llegar dicha factura, de no requerirlo, será un arreglo vacío.
            /// </summary>
            public List<string> Correos { get; set; }

            /// <summary>
            /// Texto del correo electrónico en caso de requerirlo.
            /// </summary>
            public string mensajeCorreo { get; set; }
        }

        public struct SDatosPago
        {
            public string formaDePago;
            public string metodoDePago;
        }
        public struct SImpuestos
        {
            public STotales Totales;
            public List<Impuestos> Impuestos;
        }

        public struct STotales
        {
            public decimal traslados;
        }
        /// <summary>
        /// Flattens all product tables into one list of lines and adds the totals from
        /// ObtenerTotales; the subtotal and descuento arguments are not read.
        /// </summary>
        public static Dictionary<string, object> ObtenerPartidas(DataTable[] dtProductos, decimal subtotal, decimal descuento)
        {
            List<Partida> partidas = new List<Partida>();

            Dictionary<string, object> temp = new Dictionary<string, object>();

            foreach (DataTable dtProducto in dtProductos)
            {
                // Numbering restarts at 1 for each table, so noIdentificacion can repeat across
                // tables when CodPersonalizado does.
                int cont = 1;

                foreach (DataRow dr in dtProducto.Rows)
                {
                    // Zero or negative amounts are raised to 0.01 so no line goes out with a
                    // non-positive price.
                    decimal precioBruto   = (decimal)dr["PrecioBruto"] <= 0 ? 0.01M : (decimal)dr["PrecioBruto"];

                    decimal Importe       = (decimal)dr["Importe"] <= 0 ? 0.01M : (decimal)dr["Importe"];

                    decimal PrecioUnitario = Convert.ToDecimal(dr["PrecioUnicoProducto"]) <= 0 ? 0.01M : Convert.ToDecimal(dr["PrecioUnicoProducto"]);

                    // Discount is list price times quantity minus the gross price; e.g. 10.00 × 3
                    // − 27.50 = 2.50. The "N" round-trip keeps two decimals and depends on the
                    // current culture's number format.
                    decimal descuentoProducto = Math.Round((decimal.Parse(PrecioUnitario.ToString("N")) * (int)dr["CantidadProducto"]) - decimal.Parse(precioBruto.ToString("N")), 2);

                    int cantProducto = (int)dr["CantidadProducto"];

                    // A whole-number gross price gets 0.01 added, e.g. 100 becomes 100.01; this
                    // happens after the discount above is computed.
                    decimal residuo = (precioBruto - Math.Truncate(precioBruto));
                    if (residuo == 0) precioBruto += 0.01M;

                    // Rows with zero or negative quantity are skipped and do not consume a line
                    // number.
                    if (cantProducto > 0)
                    {
                        Partida p = new Partida()
                        {
                            noIdentificacion = cont.ToString() + "-" + dr["CodPersonalizado"].ToString(),
                            cantidad         = cantProducto.ToString(),
                            descripcion      = dr["CodPersonalizado"].ToString() + " " + dr["Nombre"].ToString(),
                            valorUnitario    = Math.Round(decimal.Parse(PrecioUnitario.ToString("N")), 2),
                            importe          = Math.Round(decimal.Parse(PrecioUnitario.ToString("N")) * (int)dr["CantidadProducto"], 2),
                            descuento        = descuentoProducto < 0 ? 0 : descuentoProducto,
                            claveProdServ    = dr["ClaveSAT"].ToString(),
                            
                        };

                        partidas.Add(p);

                        cont = cont + 1;
                    }
                }
            }

            temp.Add("Partidas", partidas);

            temp = ObtenerTotales(temp, partidas);

            return temp;
        }

        /// <summary>
        /// Adds subtotal, one summed VAT entry, total VAT, total discount and total to the given
        /// dictionary; Add throws if any of these keys is already present.
        /// </summary>
        public static Dictionary<string, object> ObtenerTotales(Dictionary<string, object> values, List<Partida> partidas)
        {
            List<Impuestos> totalImpuesto = new List<Impuestos>();
            Impuestos TotalImpuesto = new Impuestos();
            decimal totalTraslado =0;
            decimal subtotal = 0;
            decimal TotalDescuento = 0;

            foreach(Partida partida in partidas)
            {
                // The VAT base is the line amount after its discount.
                decimal precio = partida.importe - (decimal)partida.descuento;
                subtotal += partida.importe;
                TotalDescuento += (decimal)partida.descuento;
                // Must run before reading Impuestos[0], which this call creates; it also turns a
                // zero descuento into null.
                partida.AsignarImpuesto(precio);
                totalTraslado += partida.Impuestos[0].importe;
            }

            TotalImpuesto.importe = totalTraslado;
            totalImpuesto.Add(TotalImpuesto);
            values.Add("subtotal", subtotal);
            values.Add("totalesImpuesto",totalImpuesto);
            values.Add("totalTraslado", totalTraslado);
            values.Add("totalDescuento", TotalDescuento);
            // Total = subtotal + VAT − discounts; e.g. 100 + 15.60 − 2.50 = 113.10.
            values.Add("total", (subtotal + totalTraslado ) - TotalDescuento);
            return values;
        }
    }

}
