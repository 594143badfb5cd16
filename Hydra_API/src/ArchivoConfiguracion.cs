/*
 * Holds connection, printer and login settings and persists one shared instance, the static
 * config, as a binary file at HAgente.ARCHIVO_CONFIG. GuardarConfig writes config to that file.
 * CargarArchivoConfig reads it back through ConfigBinder, and leaves config null when the file is
 * missing or reading fails. Five connection values go through Criptografia.Cifrar when set and
 * Criptografia.Descifrar when read, so the serialized fields hold what Cifrar returned. Both
 * methods show failures in a message box instead of throwing.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Hydra_API
{
    [Serializable]
    public class ArchivoConfiguracion
    {
        public const short IMPRESORA_EPSON = 0;
        public const short IMPRESORA_EMPOP_BLUETOOTH = 1;
        public const short IMPRESORA_EMPOP_USB = 2;
        public const short IMPRESORA_ECLINE = 3;

        /// <summary>
        /// This is an instance field, so it is serialized with each object and is restored from the
        /// file on load. Its order matches the IMPRESORA_ constants that are used as indexes.
        /// </summary>
        private readonly string[] ImpresoraNames = { "EPSON TM T20II Receipt5", "BT:", "usbprn:Star POP10", "EC Printer EC-PM-80320" };

        public string Impresora_String {
            get
            {

                // Impresora indexes ImpresoraNames. For example, Impresora = 2 gives the third
                // entry, while 4 or a negative value throws IndexOutOfRangeException, and the
                // catch then returns an empty string.
                try
                {
                    string Output = ImpresoraNames[this.Impresora];
                    return Output;
                }
                catch { return ""; }
            }
        }

        /// <summary>
        /// Builds a multi-line summary in which the encrypted values appear as returned by
        /// Descifrar, and the printer appears through Impresora_String.
        /// </summary>
        public string ToString {
            get {
                string Output = "Configuración Cargada:";

                Output += "\nBDNombre: " + this.BDDNombre;
                Output += "\nIP: " + this.IP;
                Output += "\nBD User: " + this.BDUsuario;
                Output += "\nPass: " + this.Pass;
                Output += "\nTablet: " + this.ShouldUseTabletDesign.ToString();
                Output += "\nImpresora: " + this.Impresora_String;
                Output += "\nLogin User: " + this.LoginUsuario;
                return Output;
            }
        }
        /// <summary>
        /// Holds the value returned by Criptografia.Cifrar. Read it through IP so that it passes
        /// through Descifrar.
        /// </summary>
        private string iP;

        public string IP
        {
            get { return Criptografia.Descifrar(iP); }
            set { iP = Criptografia.Cifrar(value); }
        }

        private string bDUsuario;

        public string BDUsuario
        {
            get { return Criptografia.Descifrar(bDUsuario); }
            set { bDUsuario = Criptografia.Cifrar(value); }
        }

        private string pass;

        public string Pass
        {
            get { return Criptografia.Descifrar(pass); }
            set { pass = Criptografia.Cifrar(value); }
        }

        private string bDDNombre;

        public string BDDNombre
        {
            get { return Criptografia.Descifrar(bDDNombre); }
            set { bDDNombre = Criptografia.Cifrar(value); }
        }

        private string subdominio;

        public string Subdominio
        {
            get { return Criptografia.Descifrar(subdominio); }
            set { subdominio = Criptografia.Cifrar(value); }
        }

        public string LoginUsuario;     //El nombre de usuario para loguearse en el inicio
        public bool ShouldUseTabletDesign; //si es true, ocupa el tablet design
        public short Impresora; //0 epson, 1 empop bluetooth, 2 empop usb, 3 ecline
        public string ImpresoraGenerica = ""; //nombre de la impresora generica!

        public static ArchivoConfiguracion config;


        /// <summary>
        /// Assigns through the property setters, so the five connection strings are stored after
        /// Cifrar, while the public fields and ImpresoraGenerica are stored as given.
        /// </summary>
        public ArchivoConfiguracion(bool tablet, string lusuario = "", short imp =0,string ip = "", string bdusuario = "", string bdn = "", string pass = "", string subdominio = "",string impS = "")
        {
            this.IP = ip;
            this.BDUsuario = bdusuario;
            this.BDDNombre = bdn;
            this.Pass = pass;
            this.ShouldUseTabletDesign = tablet;
            this.Impresora = imp;
            this.LoginUsuario = lusuario;
            this.Subdominio = subdominio;
            ImpresoraGenerica = impS;
        }

        public static bool GuardarConfig()
        {
            try
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // File.Open fails when the folder does not exist, so the directory part of the
                // path is created first. CreateDirectory does nothing if the directory already
                // exists.
                Directory.CreateDirectory(Path.GetDirectoryName(HAgente.ARCHIVO_CONFIG));
                FileStream fileStream = File.Open(HAgente.ARCHIVO_CONFIG, FileMode.OpenOrCreate);
                // Serializes the static config rather than a passed instance, so config must be
                // set or loaded before saving.
                binaryFormatter.Serialize(fileStream, config);
                fileStream.Close();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("El archivo de configuracion no se pudo guardar" + "\n" + ex.Message);
                return false;
            }

        }
        public static void CargarArchivoConfig()
        {
            try
            {
                if (File.Exists(HAgente.ARCHIVO_CONFIG))
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    // Restricts which types Deserialize can bind. Any other type name in the file
                    // makes ConfigBinder throw, and the catch below turns that into a message and
                    // a null config.
                    binaryFormatter.Binder = new ConfigBinder();
                    FileStream LEER = File.Open(HAgente.ARCHIVO_CONFIG, FileMode.Open);
                    config = (ArchivoConfiguracion)binaryFormatter.Deserialize(LEER);
                    LEER.Close();
                }
                else
                {
                    // With no file, config becomes null rather than a default instance.
                    config = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido cargar el archivo de Configuración" + "\n" + ex);
                config = null;
            }
        }

        /// <summary>
        /// Solo permite leer del archivo los tipos propios de la configuración
        /// </summary>
        private sealed class ConfigBinder : SerializationBinder
        {
            /// <summary>
            /// Compares only the full type name and ignores assemblyName. string[] is allowed
            /// because the ImpresoraNames array is serialized with each instance.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(ArchivoConfiguracion).FullName)
                    return typeof(ArchivoConfiguracion);
                if (typeName == typeof(string[]).FullName)
                    return typeof(string[]);
                throw new SerializationException("Tipo no permitido en el archivo de configuración: " + typeName);
            }
        }
    }
}
