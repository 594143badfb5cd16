/*
 * Turns strings into Base64 ciphertext and back with TripleDES in ECB mode with PKCS7 padding.
 * Both methods build the same 16-byte key by hashing the UTF-8 bytes of clave with MD5, so
 * Descifrar can read Cifrar's output only while clave is unchanged. Each catch block rethrows what
 * it caught, so callers get the same exception types.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Hydra_API
{
    public class Criptografia
    {
        /// <summary>
        /// Both methods hash this text into the key, so changing it leaves all earlier ciphertext
        /// unreadable.
        /// </summary>
        private static string clave = "<CLAVE_DE_CIFRADO>";      


        // Método para Cifrar una cadena
        public static string Cifrar(string cadena)
        {
            byte[] Resultados = null;
            byte[] ClaveTDES = null;
            byte[] MensajeBytes = null;

            try
            {
                MD5CryptoServiceProvider HashMD5 = new MD5CryptoServiceProvider();

                // A null cadena throws ArgumentNullException here, and the catch chain passes it
                // on.
                MensajeBytes = System.Text.UTF8Encoding.UTF8.GetBytes(cadena);
                // MD5 yields 16 bytes, which TripleDES takes as a two-part key.
                ClaveTDES = HashMD5.ComputeHash(
                   System.Text.UTF8Encoding.UTF8.GetBytes(clave));

                HashMD5.Clear();
                TripleDESCryptoServiceProvider ProovedorTDes = new TripleDESCryptoServiceProvider();
                ProovedorTDes.Key = ClaveTDES;
                ProovedorTDes.Mode = System.Security.Cryptography.CipherMode.ECB;
                ProovedorTDes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                System.Security.Cryptography.ICryptoTransform Encriptador = ProovedorTDes.CreateEncryptor();

                // PKCS7 always pads up to the next 8-byte block: 5 input bytes become 8 bytes and
                // 12 Base64 characters, while 8 input bytes gain a full block, giving 16 bytes and
                // 24 characters.
                Resultados = Encriptador.TransformFinalBlock(MensajeBytes, 0, MensajeBytes.Length);
                ProovedorTDes.Clear();

            }
            catch (ObjectDisposedException foex)
            {
                throw foex;
            }



            catch (InvalidOperationException foex)
            {
                throw foex;
            }
            catch (ArgumentNullException foex)
            {
                throw foex;
            }
            catch (EncoderFallbackException foex)
            {
                throw foex;
            }
            catch (CryptographicException foex)
            {
                throw foex;
            }
            catch (Exception foex)
            {
                throw foex;
            }

            // Reached only when the try completes, since every catch rethrows.
            return Convert.ToBase64String(Resultados, 0, Resultados.Length) ;

        }


        // Método para Descifrar una cadena
        public static string Descifrar(string cadena)
        {
            byte[] Resultados = null;
            byte[] ClaveTDES = null;
            byte[] TDESKey = null;
            string Cadena = null;
            try
            {
                MD5CryptoServiceProvider HashMD5 = new MD5CryptoServiceProvider();
                // The input must be Base64 text as Cifrar produces it; other text throws
                // FormatException.
                TDESKey = Convert.FromBase64String(cadena);
                // Derives the key exactly as Cifrar does; any change to clave or this hashing
                // yields a padding error or wrong text.
                ClaveTDES = HashMD5.ComputeHash(
               System.Text.Encoding.UTF8.GetBytes(clave));
                HashMD5.Clear();
                TripleDESCryptoServiceProvider ProovedorTDes = new TripleDESCryptoServiceProvider();
                ProovedorTDes.Key = ClaveTDES;
                ProovedorTDes.Mode = System.Security.Cryptography.CipherMode.ECB;
                ProovedorTDes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

                System.Security.Cryptography.ICryptoTransform Desencriptador = ProovedorTDes.CreateDecryptor();

                // Throws CryptographicException when the length isn't a multiple of 8 or the
                // padding bytes don't check out.
                Resultados = Desencriptador.TransformFinalBlock(TDESKey, 0, TDESKey.Length) ;
                ProovedorTDes.Clear();
                // Decodes with UTF-8, the encoding Cifrar used.
                Cadena =  System.Text.UTF8Encoding.UTF8.GetString(Resultados);
            }


            catch (FormatException foex)
            {
                throw foex;

            }
            catch (EncoderFallbackException foex)
            {
                throw foex;
            }
            catch (DecoderFallbackException foex)
            {
                throw foex;
            }
            catch (CryptographicException foex)
            {
                throw foex;
            }
            catch (ObjectDisposedException foex)
            {
                throw foex;
            }
            catch (InvalidOperationException foex)
            {
                throw foex;
            }
            catch (ArgumentNullException foex)
            {
                throw foex;
            }
            catch (ArgumentException foex)
            {
                throw foex;
            }
            catch (Exception foex)
            {
                throw foex;
            }

            return Cadena;

        }

    }
}
