using Hydra_API;

namespace OptionsManager
{
    /// <summary>
    /// Tipos de impresora de punto de venta, con los valores que guarda ArchivoConfiguracion.Impresora
    /// </summary>
    public enum PosPrinters : short
    {
        Epson = ArchivoConfiguracion.IMPRESORA_EPSON,
        Mpop = ArchivoConfiguracion.IMPRESORA_EMPOP_BLUETOOTH,
        Mpop_80 = ArchivoConfiguracion.IMPRESORA_EMPOP_USB,
        EC_Line = ArchivoConfiguracion.IMPRESORA_ECLINE
    }
}
