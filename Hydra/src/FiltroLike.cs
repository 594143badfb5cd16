namespace Hydra
{
    internal static class FiltroLike
    {
        /// <summary>
        /// Makes typed text safe inside a DataTable LIKE literal: '[', ']', '%' and '*' are
        /// wrapped in brackets so they match themselves, and each quote is doubled.
        /// </summary>
        internal static string Escapar(string valor)
        {
            string resultado = "";
            foreach (char c in valor)
            {
                if (c == '[' || c == ']' || c == '%' || c == '*')
                    resultado += "[" + c + "]";
                else if (c == '\'')
                    resultado += "''";
                else
                    resultado += c;
            }
            return resultado;
        }
    }
}
