namespace efV3
{
    /// <summary>
    /// Recipient's fiscal address; every field is an optional string, and unset ones are left out
    /// of the invoice JSON because nulls are ignored.
    /// </summary>
    public class DomicilioFiscal 
    {
        /// <summary>
        /// Calle del domicilio fiscal del receptor.
        /// </summary>
        public string calle { get; set; }

        /// <summary>
        /// Número exterior del domicilio fiscal del receptor.
        /// </summary>
        public string noExterior { get; set; }

        /// <summary>
        /// Número interior del domicilio fiscal del receptor.
        /// </summary>
        public string noInterior { get; set; }

        /// <summary>
        /// Colonia del domicilio fiscal del receptor.
        /// </summary>
        public string colonia { get; set; }

        /// <summary>
        /// Localidad del domicilio fiscal del receptor.
        /// </summary>
        public string localidad { get; set; }

        /// <summary>
        /// Municipio del domicilio fiscal del receptor.
        /// </summary>
        public string municipio { get; set; }

        /// <summary>
        /// Estado del domicilio fiscal del receptor.
        /// </summary>
        public string estado { get; set; }

        /// <summary>
        /// País del domicilio fiscal del receptor.
        /// </summary>
        public string pais { get; set; }

        /// <summary>
        /// Código postal del domicilio fiscal del receptor.
        /// </summary>
        public string cp { get; set; }

        /// <summary>
        /// pais defaults to México, so a foreign recipient's address must override it explicitly,
        /// or it will still name Mexico even when residenciaFiscal holds another country.
        /// </summary>
        public DomicilioFiscal()
        {
            pais = "México";
        }
    }
}
