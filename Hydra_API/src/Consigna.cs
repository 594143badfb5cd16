/*
 * Declares the internal Consigna class with one static method that takes an array of ids.
 */
using System.Windows.Forms;
using MySqlAdapterP;
using Hydra_API;

namespace Hydra_API
{
    class Consigna
    {
        public static void crearpedidoconsigna(int[] ids)
        {
            foreach (int i in ids)
            {
            }
        }


    }
}
