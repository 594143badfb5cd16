// Stand-in for Star Micronics' StarIO (the Star mPOP printer is a device): each port keeps the bytes written to it, and appends them to <CarpetaImpresoras>/<port>.prn when that setting is given.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace StarMicronics.StarIO
{
    public interface IPort
    {
        bool GetOnlineStatus();
        uint WritePort(byte[] writeBuffer, uint offset, uint size);
    }

    public class PortException : Exception { }

    public sealed class Factory
    {
        public static Factory I { get; } = new Factory();

        /// <summary>Lo escrito en cada puerto, por nombre de puerto</summary>
        public static readonly Dictionary<string, List<byte>> Escrito = new Dictionary<string, List<byte>>();

        public IPort GetPort(string portName, string portSettings, int timeoutMillis) => new Puerto(portName);

        public void ReleasePort(IPort port) { }

        private class Puerto : IPort
        {
            private readonly string nombre;

            public Puerto(string nombre) { this.nombre = nombre; }

            public bool GetOnlineStatus() => true;

            public uint WritePort(byte[] writeBuffer, uint offset, uint size)
            {
                byte[] datos = new byte[size];
                Array.Copy(writeBuffer, offset, datos, 0, size);
                if (!Escrito.ContainsKey(nombre)) Escrito[nombre] = new List<byte>();
                Escrito[nombre].AddRange(datos);
                string carpeta = ConfigurationManager.AppSettings["CarpetaImpresoras"];
                if (!string.IsNullOrEmpty(carpeta))
                {
                    Directory.CreateDirectory(carpeta);
                    using (var archivo = new FileStream(Path.Combine(carpeta, nombre.Replace(':', '_') + ".prn"), FileMode.Append))
                        archivo.Write(datos, 0, datos.Length);
                }
                return size;
            }
        }
    }
}
