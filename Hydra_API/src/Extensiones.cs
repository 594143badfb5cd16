using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Hydra_API
{
    public static class Extensiones
    {
        /// <summary>
        /// Verdadero cuando el valor es igual a alguno de los dados
        /// </summary>
        public static bool IsAnyOf<T>(this T value, params T[] values)
        {
            return values.Contains(value, EqualityComparer<T>.Default);
        }

        /// <summary>
        /// Corta el texto a maxLength caracteres (columnas de ancho fijo)
        /// </summary>
        public static string Truncate(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value) || value.Length <= maxLength) return value;
            return value.Substring(0, maxLength);
        }

        /// <summary>
        /// Da formato de moneda a un importe escrito como texto; si no es número lo deja igual
        /// </summary>
        public static string MoneyStringFormat(this string value)
        {
            decimal importe;
            return decimal.TryParse(value, out importe) ? importe.ToString("C") : value;
        }

        /// <summary>
        /// Transpone una tabla: las filas pasan a ser columnas (las celdas faltantes se omiten)
        /// </summary>
        public static T[][] Rotate<T>(this T[][] table)
        {
            int columnas = table.Length == 0 ? 0 : table.Max(fila => fila.Length);
            return Enumerable.Range(0, columnas)
                .Select(c => table.Where(fila => c < fila.Length).Select(fila => fila[c]).ToArray())
                .ToArray();
        }

        public static DataTable DataGridViewToDataTable(this DataGridView dgv, string tblName, bool ConservarColumnasInvisibles = true, int minRow = 0)
        {
            return PDFManager.PDFExport.DataGridViewToDataTable(dgv, tblName, ConservarColumnasInvisibles, minRow);
        }
    }
}
