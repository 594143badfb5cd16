namespace efV3
{
    /// <summary>
    /// Invoice recipient; usoCfdi defaults to a value from Catalogo.UsoCfdi and can be replaced.
    /// </summary>
    public class Receptor
    {
        /// <summary>
        /// RFC del receptor.
        /// </summary>
        public string rfc { get; set; }

        /// <summary>
        /// Es la razón social o nombre de la persona a la que se le fomentará el comprobante.
        /// </summary>
        public string nombre { get; set; }

        /// <summary>
        /// En caso de que la factura se timbre para un extranjero sin RFC, aquí se pone la clave del país de residencia. Ejemplo: US
        /// </summary>
        public string residenciaFiscal { get; set; }

        /// <summary>
        /// En caso de que la factura se timbre para un extranjero se debe indicar el Número de Registro o Identificación Tributaria de quien recibe el CFDi en el país de residencia.
        /// </summary>
        public string numeroRegistroIdTributario { get; set; }

        /// <summary>
        /// Clave SAT del campo de uso de CFDI.
        /// </summary>
        public string usoCfdi { get; set; }

        /// <summary>
        /// Domicilio Fiscal del receptor.
        /// </summary>
        public DomicilioFiscal DomicilioFiscal { get; set; }

        /// <summary>
        /// The default applies whenever the caller does not set usoCfdi, so invoices claim
        /// merchandise purchase unless told otherwise.
        /// </summary>
        public Receptor()
        {
            usoCfdi = "adquisicion_mercancias";
        }

    }
}
