using System;
using System.Diagnostics;
using System.Text;

namespace Hydra_API
{
    /// <summary>
    /// Envía datos sin procesar (comandos ESC/POS como la apertura del cajón) a una impresora por su nombre.
    /// La impresora es la cola de CUPS de ese nombre, con '_' en lugar de los espacios (CUPS no los admite).
    /// </summary>
    public static class RawPrinterHelper
    {
        /// <summary>
        /// Cada carácter de data se envía como un byte; devuelve false si la impresora no recibió el trabajo
        /// </summary>
        public static bool SendStringToPrinter(string printerName, string data)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("lp", "-s -o raw -d \"" + printerName.Replace(' ', '_') + "\"");
                info.UseShellExecute = false;
                info.RedirectStandardInput = true;
                using (Process lp = Process.Start(info))
                {
                    byte[] bytes = Encoding.GetEncoding(28591).GetBytes(data);
                    lp.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                    lp.StandardInput.Close();
                    lp.WaitForExit();
                    return lp.ExitCode == 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
