/*
 * Holds the lookup tables that map request kinds to API paths, and readable payment and usage
 * labels to the codes the API expects.
 */
using System.Collections.Generic;

namespace efV3
{

    public enum Solicitudes
    {
        ProbarConexion,
        ObtenerSaldo,
        CrearCfdi,
        CancelarCfdi
    }
    public class Catalogo
    {
        public Catalogo()
        {
            
        }

        /// <summary>
        /// Keys must match the Solicitudes enum member names, since Factura looks paths up by the
        /// enum's ToString; renaming a member without its key throws KeyNotFoundException. Each
        /// path is appended to the base URL as it stands.
        /// </summary>
        public static Dictionary<string, string> Solicitudes = new Dictionary<string, string>()
        {
            { "ProbarConexion", "v6/probarConexion" },
            { "ObtenerSaldo", "v6/obtenerSaldo" },
            { "CrearCfdi", "v6/generarCfdi" },
            { "CancelarCfdi", "v6/cancelarCfdi" }
        };

        public static Dictionary<string, string> FormaDePago = new Dictionary<string, string>()
        {
            { "Efectivo", "01" },
            { "Cheque", "02" },
            { "Transferencia Electrónica", "03" },
            { "Tarjeta de Crédito", "04" },
            { "Tarjeta de Débito", "28" },
            { "Otros", "99" }
        };


        public static  Dictionary<string, string> MetodoDePago = new Dictionary<string, string>()
        {
            { "PUE", "PUE" },
            { "PPD", "PPD" }
        };

        /// <summary>
        /// Values are the usoCfdi strings; Receptor defaults to the adquisicion_mercancias entry.
        /// </summary>
        public static Dictionary<string, string> UsoCfdi = new Dictionary<string, string>()
        {
            { "Gastos en general", "gastos" },
            { "Adquisicion de Mercancias", "adquisicion_mercancias" },
            { "Por definir", "por_definir" }
        };

    }
}
