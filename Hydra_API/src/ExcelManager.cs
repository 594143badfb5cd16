using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace ExcelManager
{
    /// <summary>
    /// Lee la primera hoja de un archivo de Excel (.xls o .xlsx): la primera fila son los encabezados y cada celda se lee como texto
    /// </summary>
    public class EMImportar
    {
        public DataTable DatosExcel { get; private set; } = new DataTable();
        /// <summary>
        /// Una tabla por renglón de DatosExcel, en el mismo orden, con el encabezado como llave
        /// </summary>
        public List<Hashtable> DatosExcelHash { get; private set; } = new List<Hashtable>();
        public string RutaArchivo { get; private set; }
        /// <summary>
        /// Con el punto: ".xlsx" o ".xls"
        /// </summary>
        public string ExtensionArchivo { get; private set; }

        /// <summary>
        /// Pide el archivo al usuario; si cancela, devuelve los datos que ya tenía
        /// </summary>
        public DataTable ImportarDesdeExcel()
        {
            using (OpenFileDialog dialogo = new OpenFileDialog())
            {
                dialogo.Filter = "Archivos de Excel (*.xlsx;*.xls)|*.xlsx;*.xls";
                if (dialogo.ShowDialog() == DialogResult.OK)
                    ImportarDesdeExcel(dialogo.FileName);
            }
            return DatosExcel;
        }

        public DataTable ImportarDesdeExcel(string ruta)
        {
            DataTable tabla = new DataTable();
            List<Hashtable> renglones = new List<Hashtable>();
            using (FileStream archivo = File.OpenRead(ruta))
            {
                IWorkbook libro = WorkbookFactory.Create(archivo);
                ISheet hoja = libro.GetSheetAt(0);
                DataFormatter formato = new DataFormatter();
                IFormulaEvaluator evaluador = libro.GetCreationHelper().CreateFormulaEvaluator();

                IRow encabezados = hoja.GetRow(hoja.FirstRowNum);
                for (int c = 0; c < encabezados.LastCellNum; c++)
                    tabla.Columns.Add(formato.FormatCellValue(encabezados.GetCell(c), evaluador), typeof(string));

                for (int r = hoja.FirstRowNum + 1; r <= hoja.LastRowNum; r++)
                {
                    IRow renglon = hoja.GetRow(r);
                    if (renglon == null) continue;
                    string[] valores = tabla.Columns.Cast<DataColumn>().Select(col => formato.FormatCellValue(renglon.GetCell(col.Ordinal), evaluador)).ToArray();
                    if (valores.All(string.IsNullOrEmpty)) continue;

                    tabla.Rows.Add(valores);
                    Hashtable datos = new Hashtable();
                    foreach (DataColumn col in tabla.Columns) datos[col.ColumnName] = valores[col.Ordinal];
                    renglones.Add(datos);
                }
            }
            DatosExcel = tabla;
            DatosExcelHash = renglones;
            RutaArchivo = ruta;
            ExtensionArchivo = Path.GetExtension(ruta);
            return tabla;
        }
    }

    public static class EMExport
    {
        /// <summary>
        /// Pide dónde guardar el libro y avisa dónde quedó; si el usuario cancela no hace nada
        /// </summary>
        public static void ExportarAExcel(DataTable tabla, List<Hashtable> filtros, string nombreHoja)
        {
            using (SaveFileDialog dialogo = new SaveFileDialog())
            {
                dialogo.Filter = "Libro de Excel (*.xlsx)|*.xlsx";
                dialogo.FileName = nombreHoja;
                if (dialogo.ShowDialog() != DialogResult.OK) return;
                ExportarAExcel(tabla, filtros, nombreHoja, dialogo.FileName);
                MessageBox.Show("El archivo se guardó en " + dialogo.FileName);
            }
        }

        /// <summary>
        /// Escribe una hoja nombreHoja con los filtros ("Tipo: Dato", uno por renglón) y debajo la tabla con sus encabezados
        /// </summary>
        public static void ExportarAExcel(DataTable tabla, List<Hashtable> filtros, string nombreHoja, string ruta)
        {
            XSSFWorkbook libro = new XSSFWorkbook();
            ISheet hoja = libro.CreateSheet(nombreHoja);
            int r = 0;
            foreach (Hashtable filtro in filtros)
                hoja.CreateRow(r++).CreateCell(0).SetCellValue(filtro["Tipo"] + ": " + filtro["Dato"]);
            if (filtros.Count > 0) r++;

            IRow encabezados = hoja.CreateRow(r++);
            foreach (DataColumn col in tabla.Columns)
                encabezados.CreateCell(col.Ordinal).SetCellValue(col.ColumnName);
            foreach (DataRow fila in tabla.Rows)
            {
                IRow renglon = hoja.CreateRow(r++);
                foreach (DataColumn col in tabla.Columns)
                    renglon.CreateCell(col.Ordinal).SetCellValue(fila[col].ToString());
            }
            using (FileStream archivo = File.Create(ruta))
                libro.Write(archivo);
        }
    }
}
