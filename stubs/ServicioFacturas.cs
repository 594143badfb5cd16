// Replacement for the Enlace Fiscal invoice service (SOAP of cydeVex and REST v6 of efV3 on one HttpListener): checks the account, validates and keeps what it stamps.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Stubs
{
    public class ServicioFacturas : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Ef = "http://api.enlacefiscal.namespace";
        // Operación SOAP -> nombre del resultado en su respuesta
        private static readonly Dictionary<string, string> Resultados = new Dictionary<string, string>
        {
            { "probarConexion", "probarConexionResult" }, { "generarCFDi", "generarResult" }, { "enviarCorreo", "enviarCorreosolicitudResult" }
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> cuentas = new Dictionary<string, string>();
        private readonly Dictionary<string, Timbrado> timbrados = new Dictionary<string, Timbrado>();

        private class Timbrado
        {
            public string NumeroReferencia, Rfc, Serie, Folio, ReceptorRfc;
            public decimal Total;
            public List<string> Correos = new List<string>();
        }

        /// <param name="direccion">prefijo donde escucha, p. ej. http://127.0.0.1:8089/</param>
        /// <param name="cuentas">usuario:token separados por ';'</param>
        public ServicioFacturas(string direccion, string cuentas)
        {
            foreach (string cuenta in cuentas.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                this.cuentas[cuenta.Substring(0, cuenta.IndexOf(':')).Trim()] = cuenta.Substring(cuenta.IndexOf(':') + 1).Trim();
            listener.Prefixes.Add(direccion);
            listener.Start();
            new Thread(Atender) { IsBackground = true }.Start();
        }

        public static void Main()
        {
            var s = ConfigurationManager.AppSettings;
            using (new ServicioFacturas(s["URL_EF_REST"], s["CUENTAS_EF"]))
            {
                Console.WriteLine("Servicio de facturación en " + s["URL_EF_REST"] + " (REST en v6/, SOAP en cualquier otra ruta)");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose() { listener.Close(); }

        private void Atender()
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch { return; }
                bool rest = c.Request.Url.AbsolutePath.StartsWith("/v6/");
                string respuesta;
                try
                {
                    string cuerpo = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    lock (timbrados)
                        respuesta = rest ? Rest(c.Request, cuerpo).ToString() : Soap11(c.Request, cuerpo).ToString(SaveOptions.DisableFormatting);
                }
                catch (Exception ex)
                {
                    respuesta = rest ? Ack(null, 100, "Solicitud inválida: " + ex.Message).ToString() : Falla("Solicitud inválida: " + ex.Message).ToString();
                }
                byte[] bytes = Encoding.UTF8.GetBytes(respuesta);
                c.Response.ContentType = rest ? "application/json; charset=utf-8" : "text/xml; charset=utf-8";
                c.Response.ContentLength64 = bytes.Length;
                try { c.Response.OutputStream.Write(bytes, 0, bytes.Length); c.Response.Close(); } catch (IOException) { }
            }
        }

        private bool Autorizado(HttpListenerRequest r, Encoding codificacion, out string token)
        {
            token = null;
            string auth = r.Headers["Authorization"];
            if (auth == null || !auth.StartsWith("Basic "))
                return false;
            string credenciales;
            try { credenciales = codificacion.GetString(Convert.FromBase64String(auth.Substring(6))); } catch (FormatException) { return false; }
            int i = credenciales.IndexOf(':');
            return i > 0 && cuentas.TryGetValue(credenciales.Substring(0, i), out token) && token == credenciales.Substring(i + 1);
        }

        // ---- SOAP (cydeVex): el cuerpo trae la solicitud XML como texto y la respuesta también es texto XML
        private XDocument Soap11(HttpListenerRequest r, string cuerpo)
        {
            XElement operacion = XDocument.Parse(cuerpo).Root.Element(Soap + "Body").Elements().First();
            string nombre = operacion.Name.LocalName;
            if (!Resultados.ContainsKey(nombre))
                return Falla("Operación no disponible: " + nombre);
            string resultado;
            string token;
            if (!Autorizado(r, Encoding.ASCII, out token))
                resultado = Rechazo(401, "Usuario o token incorrectos");
            else
            {
                XElement s = XDocument.Parse(operacion.Elements().First().Value).Root;
                if (!new[] { "debug", "produccion" }.Contains((string)s.Element("modo")))
                    resultado = Rechazo(101, "Modo inválido: " + (string)s.Element("modo"));
                else if (nombre == "probarConexion")
                    resultado = Aceptado(new XElement("texto", "Conexión correcta"));
                else if (nombre == "enviarCorreo")
                    resultado = EnviarCorreo(s);
                else
                    resultado = GenerarSoap(s);
            }
            return new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                new XElement(Ef + (nombre + "Response"), new XElement(Ef + Resultados[nombre], resultado)))));
        }

        private static XDocument Falla(string texto)
        {
            return new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Soap + "Fault",
                new XElement("faultcode", "soap:Client"), new XElement("faultstring", texto)))));
        }

        private static string Aceptado(params object[] contenido)
        {
            return new XElement("AckEnlaceFiscal", new XAttribute("estatusDocumento", "aceptado"), contenido).ToString();
        }

        private static string Rechazo(int codigo, string texto)
        {
            return new XElement("AckEnlaceFiscal", new XAttribute("estatusDocumento", "rechazado"),
                new XElement("codigoError", codigo), new XElement("texto", texto)).ToString();
        }

        private string GenerarSoap(XElement s)
        {
            XElement cfdi = s.Element("CFDi");
            var partidas = cfdi.Element("Partidas").Elements("Partida").Select(p => new Linea
            {
                Cantidad = Numero(p, "cantidad"), ValorUnitario = Numero(p, "valorUnitario"), Importe = Numero(p, "importe")
            }).ToList();
            XElement traslado = cfdi.Element("Impuestos").Element("Traslados").Element("Traslado");
            decimal subTotal = Numero(cfdi, "subTotal"), descuentos = Numero(cfdi, "descuentos"), total = Numero(cfdi, "total");
            decimal trasladados = Numero(cfdi.Element("Impuestos"), "totalTrasladados"), iva = Numero(traslado, "importe");
            decimal tasa = Numero(traslado, "tasa") / 100;
            decimal tolerancia = 0.01m * Math.Max(1, partidas.Count);

            string error = Requeridos((string)s.Element("rfc"), (string)cfdi.Element("serie"), (string)cfdi.Element("folioInterno"),
                (string)cfdi.Element("Receptor").Element("rfc"), (string)cfdi.Element("Receptor").Element("nombre"));
            if (error == null && partidas.Count == 0) error = "El comprobante no tiene partidas";
            for (int i = 0; error == null && i < partidas.Count; i++)
                if (partidas[i].Cantidad <= 0 || Math.Abs(partidas[i].Importe - partidas[i].Cantidad * partidas[i].ValorUnitario) > 0.01m)
                    error = "Partida " + (i + 1) + ": el importe " + partidas[i].Importe + " no es cantidad por valor unitario";
            if (error == null && Math.Abs(subTotal - partidas.Sum(p => p.Importe)) > tolerancia)
                error = "El subtotal " + subTotal + " no es la suma de las partidas " + partidas.Sum(p => p.Importe);
            if (error == null && (trasladados != iva || Math.Abs(iva - (subTotal - descuentos) * tasa) > tolerancia))
                error = "El IVA " + iva + " no corresponde a la tasa " + tasa + " sobre " + (subTotal - descuentos);
            if (error == null && Math.Abs(total - (subTotal - descuentos + iva)) > 0.01m)
                error = "El total " + total + " no es subtotal - descuentos + impuestos (" + (subTotal - descuentos + iva) + ")";
            if (error != null)
                return Rechazo(102, error);
            Timbrado t;
            error = Timbrar((string)s.Element("rfc"), (string)cfdi.Element("serie"), (string)cfdi.Element("folioInterno"),
                (string)cfdi.Element("Receptor").Element("rfc"), total, cfdi.Element("EnviarCFDi")?.Elements("correo").Select(e => e.Value), out t);
            return error != null ? Rechazo(103, error) : Aceptado(new XAttribute("numeroReferencia", t.NumeroReferencia),
                new XElement("serie", t.Serie), new XElement("folio", t.Folio), new XElement("texto", "Comprobante timbrado"));
        }

        private string EnviarCorreo(XElement s)
        {
            XElement cfdi = s.Element("CFDi");
            Timbrado t;
            if (!timbrados.TryGetValue(Clave((string)s.Element("rfc"), (string)cfdi.Element("serie"), (string)cfdi.Element("folioInterno")), out t))
                return Rechazo(104, "No existe el comprobante " + (string)cfdi.Element("serie") + "-" + (string)cfdi.Element("folioInterno"));
            var correos = s.Element("EnviarCFDi").Elements("correo").Select(e => e.Value.Trim()).ToList();
            if (correos.Count == 0 || correos.Any(c => !Regex.IsMatch(c, @"^[^@\s]+@[^@\s]+\.[^@\s]+$")))
                return Rechazo(105, "Correo inválido: " + string.Join(", ", correos));
            t.Correos.AddRange(correos);
            return Aceptado(new XAttribute("numeroReferencia", t.NumeroReferencia), new XElement("texto", "Comprobante enviado a " + string.Join(", ", correos)));
        }

        // ---- REST v6 (efV3): JSON con la raíz CFDi; la respuesta es AckEnlaceFiscal
        private JObject Rest(HttpListenerRequest r, string cuerpo)
        {
            string token;
            if (!Autorizado(r, Encoding.UTF8, out token) || r.Headers["x-api-key"] != token)
                return Ack(null, 401, "Usuario, token o x-api-key incorrectos");
            if (r.Url.AbsolutePath != "/v6/generarCfdi")
                return Ack(null, 404, "Solicitud no disponible: " + r.Url.AbsolutePath);
            JObject cfdi = (JObject)JObject.Parse(cuerpo)["CFDi"];
            if (cfdi == null)
                return Ack(null, 100, "Falta CFDi");
            if (!new[] { "debug", "produccion" }.Contains((string)cfdi["modo"]))
                return Ack(null, 101, "Modo inválido: " + (string)cfdi["modo"]);
            string error = Requeridos((string)cfdi["rfc"], (string)cfdi["serie"], (string)cfdi["folioInterno"], (string)cfdi["Receptor"]?["rfc"], (string)cfdi["Receptor"]?["nombre"]);
            var partidas = ((JArray)cfdi["Partidas"] ?? new JArray()).Select(p => new Linea
            {
                Cantidad = (decimal)p["cantidad"], ValorUnitario = (decimal)p["valorUnitario"], Importe = (decimal)p["importe"],
                Descuento = (decimal?)p["descuento"] ?? 0, Impuestos = ((JArray)p["Impuestos"] ?? new JArray()).ToList()
            }).ToList();
            if (error == null && partidas.Count == 0) error = "El comprobante no tiene partidas";
            for (int i = 0; error == null && i < partidas.Count; i++)
            {
                Linea p = partidas[i];
                if (p.Cantidad <= 0 || p.Importe != Math.Round(p.Cantidad * p.ValorUnitario, 2))
                    error = "Partida " + (i + 1) + ": el importe " + p.Importe + " no es cantidad por valor unitario";
                else if (p.Descuento < 0 || p.Descuento > p.Importe)
                    error = "Partida " + (i + 1) + ": descuento inválido " + p.Descuento;
                else if (p.Impuestos.Count == 0)
                    error = "Partida " + (i + 1) + ": sin impuestos";
                foreach (JToken imp in p.Impuestos)
                    if (error == null && ((decimal)imp["importe"] != Math.Round((decimal)imp["baseImpuesto"] * (decimal)imp["tasaOCuota"], 2)
                        || Math.Abs((decimal)imp["baseImpuesto"] - (p.Importe - p.Descuento)) > 0.01m))
                        error = "Partida " + (i + 1) + ": el impuesto " + imp["importe"] + " no corresponde a su base y tasa";
            }
            decimal subTotal = (decimal)cfdi["subTotal"], descuentos = (decimal?)cfdi["descuentos"] ?? 0, total = (decimal)cfdi["total"];
            decimal traslados = (decimal?)cfdi["Impuestos"]?["Totales"]?["traslados"] ?? 0;
            if (error == null && subTotal != partidas.Sum(p => p.Importe))
                error = "El subtotal " + subTotal + " no es la suma de las partidas " + partidas.Sum(p => p.Importe);
            if (error == null && descuentos != partidas.Sum(p => p.Descuento))
                error = "Los descuentos " + descuentos + " no son la suma de los de las partidas " + partidas.Sum(p => p.Descuento);
            if (error == null && traslados != partidas.Sum(p => p.Impuestos.Sum(i => (decimal)i["importe"])))
                error = "Los traslados " + traslados + " no son la suma de los impuestos de las partidas";
            if (error == null && total != subTotal - descuentos + traslados)
                error = "El total " + total + " no es subtotal - descuentos + traslados (" + (subTotal - descuentos + traslados) + ")";
            if (error != null)
                return Ack(null, 102, error);
            Timbrado t;
            error = Timbrar((string)cfdi["rfc"], (string)cfdi["serie"], (string)cfdi["folioInterno"], (string)cfdi["Receptor"]["rfc"], total,
                cfdi["EnviarCFDI"]?["Correos"]?.Select(c => (string)c), out t);
            return error != null ? Ack(null, 103, error) : Ack(t.NumeroReferencia, 0, "");
        }

        private static JObject Ack(string numeroReferencia, int codigo, string descripcion)
        {
            return new JObject(new JProperty("AckEnlaceFiscal", new JObject(
                new JProperty("numeroReferencia", numeroReferencia), new JProperty("estatusDocumento", codigo == 0 ? "aceptado" : "rechazado"),
                new JProperty("fechaMensaje", DateTime.Now.ToString("s")), new JProperty("version", "6.0"),
                new JProperty("mensajeError", new JObject(new JProperty("codigoError", codigo), new JProperty("descripcionError", descripcion))))));
        }

        // ---- común a los dos clientes
        private class Linea
        {
            public decimal Cantidad, ValorUnitario, Importe, Descuento;
            public List<JToken> Impuestos;
        }

        private static decimal Numero(XElement e, string nombre)
        {
            return decimal.Parse((string)e.Element(nombre), NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        private static string Requeridos(string rfc, string serie, string folio, string receptorRfc, string receptorNombre)
        {
            int n;
            if (!EsRfc(rfc)) return "RFC del emisor inválido: " + rfc;
            if (string.IsNullOrWhiteSpace(serie)) return "Falta la serie";
            if (!int.TryParse(folio, out n) || n <= 0) return "Folio inválido: " + folio;
            if (!EsRfc(receptorRfc)) return "RFC del receptor inválido: " + receptorRfc;
            if (string.IsNullOrWhiteSpace(receptorNombre)) return "Falta el nombre del receptor";
            return null;
        }

        private static bool EsRfc(string rfc)
        {
            return rfc != null && Regex.IsMatch(rfc, @"^[A-ZÑ&]{3,4}\d{6}[A-Z\d]{3}$");
        }

        private static string Clave(string rfc, string serie, string folio)
        {
            return rfc + "|" + serie + "|" + int.Parse(folio);
        }

        private string Timbrar(string rfc, string serie, string folio, string receptorRfc, decimal total, IEnumerable<string> correos, out Timbrado t)
        {
            t = null;
            if (timbrados.ContainsKey(Clave(rfc, serie, folio)))
                return "El folio " + folio + " de la serie " + serie + " ya fue timbrado";
            t = new Timbrado { NumeroReferencia = Guid.NewGuid().ToString().ToUpper(), Rfc = rfc, Serie = serie, Folio = folio, ReceptorRfc = receptorRfc, Total = total };
            if (correos != null)
                t.Correos.AddRange(correos);
            timbrados[Clave(rfc, serie, folio)] = t;
            return null;
        }
    }
}
