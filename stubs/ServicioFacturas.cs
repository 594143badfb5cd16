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
    public static class ServicioFacturas
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Ef = "http://api.enlacefiscal.namespace";
        // SOAP operation -> name of the result in its response
        private static readonly Dictionary<string, string> Resultados = new Dictionary<string, string>
        {
            { "probarConexion", "probarConexionResult" }, { "generarCFDi", "generarResult" }, { "enviarCorreo", "enviarCorreosolicitudResult" }
        };

        private static readonly Dictionary<string, string> cuentas = new Dictionary<string, string>();
        // rfc|serie|folio -> numeroReferencia of what was stamped
        private static readonly Dictionary<string, string> timbrados = new Dictionary<string, string>();

        // Listens on URL_EF_REST (REST under v6/, SOAP on any other path) and accepts the user:token accounts of CUENTAS_EF, separated by ';'
        public static void Main()
        {
            var s = ConfigurationManager.AppSettings;
            foreach (string cuenta in s["CUENTAS_EF"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                cuentas[cuenta.Substring(0, cuenta.IndexOf(':')).Trim()] = cuenta.Substring(cuenta.IndexOf(':') + 1).Trim();
            var listener = new HttpListener();
            listener.Prefixes.Add(s["URL_EF_REST"]);
            listener.Start();
            Console.WriteLine("Servicio de facturación en " + s["URL_EF_REST"] + " (REST en v6/, SOAP en cualquier otra ruta)");
            while (true)
            {
                HttpListenerContext c = listener.GetContext();
                bool rest = c.Request.Url.AbsolutePath.StartsWith("/v6/");
                string respuesta;
                try
                {
                    string cuerpo = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    if (c.Request.Headers["Authorization"] == null)
                    {
                        // Basic challenge once the body is read, closing the connection (the client sends its account again on a new one)
                        c.Response.StatusCode = 401;
                        c.Response.AddHeader("WWW-Authenticate", "Basic realm=\"EnlaceFiscal\"");
                        c.Response.KeepAlive = false;
                        c.Response.Close();
                        continue;
                    }
                    respuesta = rest ? Rest(c.Request, cuerpo).ToString() : Soap11(c.Request, cuerpo).ToString(SaveOptions.DisableFormatting);
                }
                catch (Exception ex)
                {
                    respuesta = rest ? Ack(null, 100, "Solicitud inválida: " + ex.Message).ToString() : Falla("Solicitud inválida: " + ex.Message).ToString();
                }
                byte[] bytes = Encoding.UTF8.GetBytes(respuesta);
                c.Response.ContentType = rest ? "application/json; charset=utf-8" : "text/xml; charset=utf-8";
                c.Response.ContentLength64 = bytes.Length;
                c.Response.KeepAlive = false;
                try { c.Response.OutputStream.Write(bytes, 0, bytes.Length); c.Response.Close(); } catch (Exception) { }
            }
        }

        private static bool Autorizado(HttpListenerRequest r, Encoding codificacion, out string token)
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

        // SOAP (cydeVex): the body carries the XML request as text, and the result is XML text too
        private static XDocument Soap11(HttpListenerRequest r, string cuerpo)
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
            return new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", new XElement(Soap + "Fault",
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

        private static string GenerarSoap(XElement s)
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
            string referencia;
            error = Timbrar((string)s.Element("rfc"), (string)cfdi.Element("serie"), (string)cfdi.Element("folioInterno"), out referencia);
            return error != null ? Rechazo(103, error) : Aceptado(new XAttribute("numeroReferencia", referencia),
                new XElement("serie", (string)cfdi.Element("serie")), new XElement("folio", (string)cfdi.Element("folioInterno")), new XElement("total", total),
                new XElement("texto", "Comprobante timbrado"));
        }

        private static string EnviarCorreo(XElement s)
        {
            XElement cfdi = s.Element("CFDi");
            string referencia;
            if (!timbrados.TryGetValue(Clave((string)s.Element("rfc"), (string)cfdi.Element("serie"), (string)cfdi.Element("folioInterno")), out referencia))
                return Rechazo(104, "No existe el comprobante " + (string)cfdi.Element("serie") + "-" + (string)cfdi.Element("folioInterno"));
            var correos = s.Element("EnviarCFDi").Elements("correo").Select(e => e.Value.Trim()).ToList();
            if (correos.Count == 0 || correos.Any(c => !Regex.IsMatch(c, @"^[^@\s]+@[^@\s]+\.[^@\s]+$")))
                return Rechazo(105, "Correo inválido: " + string.Join(", ", correos));
            return Aceptado(new XAttribute("numeroReferencia", referencia), new XElement("texto", "Comprobante enviado a " + string.Join(", ", correos)));
        }

        // REST v6 (efV3): JSON with the root CFDi; the answer is AckEnlaceFiscal
        private static JObject Rest(HttpListenerRequest r, string cuerpo)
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
            string referencia;
            error = Timbrar((string)cfdi["rfc"], (string)cfdi["serie"], (string)cfdi["folioInterno"], out referencia);
            return error != null ? Ack(null, 103, error) : Ack(referencia, 0, "");
        }

        private static JObject Ack(string numeroReferencia, int codigo, string descripcion)
        {
            return new JObject(new JProperty("AckEnlaceFiscal", new JObject(
                new JProperty("numeroReferencia", numeroReferencia), new JProperty("estatusDocumento", codigo == 0 ? "aceptado" : "rechazado"),
                new JProperty("fechaMensaje", DateTime.Now.ToString("s")), new JProperty("version", "6.0"),
                new JProperty("mensajeError", new JObject(new JProperty("codigoError", codigo), new JProperty("descripcionError", descripcion))))));
        }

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

        private static string Timbrar(string rfc, string serie, string folio, out string referencia)
        {
            referencia = null;
            if (timbrados.ContainsKey(Clave(rfc, serie, folio)))
                return "El folio " + folio + " de la serie " + serie + " ya fue timbrado";
            // What is stamped stays only in this process's memory, so a restart forgets it and the
            // same folio can be stamped again. The real service keeps the documents it stamps.
            timbrados[Clave(rfc, serie, folio)] = referencia = Guid.NewGuid().ToString().ToUpper();
            return null;
        }
    }
}
