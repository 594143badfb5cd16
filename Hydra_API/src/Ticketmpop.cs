/*
 * Builds a ticket as text in three buffers (header, body, footer) and sends it as UTF-8 bytes to a
 * printer through the StarIO port API. The add methods only append to the buffers. imprimir joins
 * them, appends the Cortar command and optionally AbrirCaja, and calls printToPrinter.
 * printToPrinter picks a serial port through WMI, builds the port path from configuration, opens
 * the port, checks that it is online, writes until all bytes are sent and releases the port on
 * each exit path.
 */
using System;
using System.Windows.Forms;
using StarMicronics.StarIO;
using System.Text;
using MySqlAdapterP;
using System.Management;

namespace Hydra_API
{
    public class Ticketmpop 
    {
        // configure an object to accept a port name 10k timeout

        IPort port = null;
        /// <summary>
        /// Set by printToPrinter to the printer's online status; it stays false when the port could
        /// not be opened.
        /// </summary>
        public bool constatus = false;
        string header = "\x1B\x1E\x46\x01\n";
        string footer = "";
        string body = ".............................\n Venta: \n";
        static public string AbrirCaja = "\x07";
        static public string Cortar = "\x1B\x64\x02";
        static public string Salto = "\n";
        /// <summary>
        /// Counts the items added, so the column heading is written only before the first item.
        /// </summary>
        private int ItemCount = 0;
        public string COM = "";
        public string Path = "BT:";
        public Ticketmpop()
        {
        }

        public void addheader(string texto)
        {
            // Buffers are never cleared, so calling imprimir again on the same instance prints all
            // text accumulated so far.
            header = header + texto + Salto;
        }

        /// <summary>
        /// Each item takes three lines: quantity and code, then unit price and gross amount, then a
        /// dashed separator.
        /// </summary>
        public void additem(string cantidad, string codigo, string bruto,string Unico )
        {
            if(ItemCount==0)
            {
                body = body + "\u001B\u001Da\0 Pz.  Codigo Precio c/u  Bruto" + Salto;
            }
            body = body + "\u001B\u001Da\0"+cantidad + "  " + codigo + Salto;
            body = body + Unico + "  " + bruto + "\u001B\u001Da\u0002" + Salto;
            body = body + "-------------------------------\u001B\u001Da\0" + Salto; 
            ItemCount++;
        }

        public void addsubtotal(string Nombre,string Precio)
        {
            // Nombre and Precio are joined with no separator between them.
            body = body + "\u001B\u001Da\u0002 " + Nombre + Precio + Salto; 
        }
        
        public void addfooter(string texto)
        {
            footer = footer + texto + Salto;
        }

        /// <summary>
        /// The cut command always follows the text; with Abrir set, AbrirCaja is sent right after
        /// it.
        /// </summary>
        public void imprimir(bool Abrir = false, bool dosveces = false)
        {
            string body2 = header + body + footer;
           if(Abrir)
                body2 = body2 + Cortar+ AbrirCaja;
            else
                body2+=Cortar;

            // The ticket prints twice only when the session TipoAbastecimiento is "Franquicia" and
            // dosveces is true.
            if (HAgente.TipoAbastecimiento.Equals("Franquicia")&dosveces)
            {
                printToPrinter(body2);
            }
            printToPrinter(body2);

        }

        public void AbrirCajareg()
        {//UX Caja abrir
            // Sends only AbrirCaja, with no ticket text.
            printToPrinter(AbrirCaja);
        }

        public void printToPrinter(string prnData)
        {
            constatus = false;
            try
            {
                ManagementObjectCollection vecPuertos = null;
                // Looks for serial ports whose PNPDeviceID contains the given pattern; if several
                // match, the last DeviceID found is kept in COM.
                ManagementObjectSearcher objBuscador = new ManagementObjectSearcher("select * from Win32_SerialPort WHERE PNPDeviceID LIKE '%_VID&00020519_PID&3003%' ");
                try
                {
                    vecPuertos = objBuscador.Get();
                    foreach (ManagementObject potencialPuerto in vecPuertos)
                    {
                        COM = potencialPuerto["DeviceID"].ToString();
                    }
                }
                catch (NotImplementedException) { } // WMI does not exist under Mono: no Bluetooth COM name is found
                // The COM name is appended to the configured printer string only when
                // HAgente.ImpresoraConfigurada is 1; otherwise the configured string is used
                // alone.
                Path = ArchivoConfiguracion.config.Impresora_String + ((HAgente.ImpresoraConfigurada==1)? COM :"");
                // Opens the port with a 10000 ms timeout; a PortException here or from the status
                // check ends the call without printing.
                port = Factory.I.GetPort(Path, "", 10000);
                constatus = port.GetOnlineStatus();
            }
            catch (PortException)
            {
                if (port != null)
                    Factory.I.ReleasePort(port);

                return;
            }

            // A printer that reports offline is released and nothing is written.
            if (!constatus) //Si No esta Disponible o No esta Encendida
            { Factory.I.ReleasePort(port);
                return; }
            // Characters outside ASCII become multi-byte UTF-8 sequences.
            byte[] data = Encoding.UTF8.GetBytes(prnData);
            uint totalBytesWritten = 0;
            // WritePort may write fewer bytes than asked, so the loop resumes from
            // totalBytesWritten until the whole array is sent.
            while (data.Length > totalBytesWritten)
            {
                uint start;
                start = totalBytesWritten;
                try
                {
                    // write the remainder of the data to the device
                    totalBytesWritten += port.WritePort(data, totalBytesWritten, ((uint)data.Length) - totalBytesWritten);
                }
                catch (PortException)
                {
                    //En caso de Error, liberar el COM
                    Factory.I.ReleasePort(port);
                    
                    return;
                }
                // check if we have written anything to the port
                if (start == totalBytesWritten)
                {
                    // A pass that writes zero bytes stops the loop so it cannot spin forever.
                    Factory.I.ReleasePort(port);

                    return;
                }

            }
            //En caso de Exito, liberar el COM
            Factory.I.ReleasePort(port);
        }
    }
}
