using System;
using System.Collections.Generic;

namespace efV3
{
    /// <summary>
    /// Invoice line; claveUnidad and unidad are fixed as H87 / Pieza for every line.
    /// </summary>
    public class Partida
    {
        public string cantidad { get; set; }
        public string claveUnidad { get; }
        public string unidad { get; }
        public string claveProdServ { get; set; }
        public string noIdentificacion { get; set; }
        public string descripcion { get; set; }
        public decimal valorUnitario { get; set; }
        public decimal importe { get; set; }
        public Object descuento { get; set; }
        public List<Impuestos> Impuestos { get; set; }
        public Partida()
        {
            claveUnidad = "H87";
            unidad = "Pieza"; 
        }

        /// <summary>
        /// precio is the VAT base, already net of discount. descuento must hold a decimal when this
        /// is called or the cast throws; a zero discount is set to null so the serializer leaves it
        /// out.
        /// </summary>
        public void AsignarImpuesto(decimal precio)
        {
            if((decimal)descuento == 0)
            {
                descuento = null;
            }
            Impuestos = new List<Impuestos>() { new Impuestos(this, precio) };
        }
    }

    public class Impuestos
    {
        /// <summary>
        /// Es el tipo de impuesto que se asignará a esta partida. Los tipos de impuesto permitidos son: traslado o retencion. 
        /// </summary>
        public string tipo { get; }

        /// <summary>
        /// Es el tipo de impuesto que se asignará a esta partida. Las claves de impuestos permitidos son: IVA, IEPS o ISR 
        /// </summary>
        public string claveImpuesto { get; }

        /// <summary>
        /// Es el tipo de factor faplicar en base al monto de la partida para calcular el importe del IVA. Los factores permitidos son: tasa, exento.
        /// </summary>
        public string tipoFactor { get; }

        /// <summary>
        /// Es el valor de la tasa de IVA a aplicar. es requerido unicamente si el tipo de factor es tasa. Solo se permiten las tasas de 16%, 8% y 0%
        /// </summary>
        public decimal tasaOCuota { get;  }

        /// <summary>
        /// Es el monto base para calcular el importe del impuesto. No se puede proporcionar si el tipoFactor es exento.
        /// </summary>
        public decimal baseImpuesto { get; set; }


        /// <summary>
        /// Es el monto final del impuesto.
        /// </summary>
        public decimal importe { get; set; }


        public Impuestos()
        {
            tipo        = "traslado";
            claveImpuesto = "IVA";
            tipoFactor = "tasa";
            tasaOCuota = 0.16M;
        }

        /// <summary>
        /// The base is the line amount after its discount, e.g. 50 → base 50.00, VAT
        /// round(50.00 × 0.16, 2) = 8.00.
        /// </summary>
        public Impuestos(Partida partida, decimal importe)
        {
            tipo        = "traslado";
            claveImpuesto = "IVA";
            tipoFactor = "tasa";
            tasaOCuota = 0.16M;
            baseImpuesto = Math.Round(decimal.Parse(importe.ToString("N")),2);
            this.importe = Math.Round((decimal.Parse(importe.ToString("N")) * 0.16M),2);
        }
        
    }
}
