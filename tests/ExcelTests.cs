/*
 * Checks both directions of the ExcelManager helpers. EMImportar reads a workbook kept under Datos
 * into a DataTable of text cells plus a list of per-row Hashtables, and records the file's path
 * and extension. EMExport writes a DataTable, preceded by its filter lines, into an .xlsx file
 * that NPOI then reads back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ExcelManager;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Hydra.Tests
{
    public class ExcelTests
    {
        [Fact]
        public void ElExcelSeImportaComoTextoConUnaTablaPorRenglon()
        {
            string ruta = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Datos", "traspaso.xlsx");
            EMImportar excel = new EMImportar();

            // The returned table is the same object kept in DatosExcel. The header row becomes the
            // column names, and numbers arrive as strings: Cantidad 5 comes back as "5".
            DataTable tabla = excel.ImportarDesdeExcel(ruta);

            Assert.Same(tabla, excel.DatosExcel);
            Assert.Equal(new[] { "CodPersonalizado", "Cantidad", "Nombre" }, new[] { tabla.Columns[0].ColumnName, tabla.Columns[1].ColumnName, tabla.Columns[2].ColumnName });
            Assert.Equal(new object[] { "ABC-001", "5", "Perfume Ámbar" }, tabla.Rows[0].ItemArray);
            Assert.Equal(new object[] { "XYZ-002", "12", "Crema" }, tabla.Rows[1].ItemArray);
            // DatosExcelHash holds one Hashtable per data row, keyed by column name, in sheet
            // order.
            Assert.Equal(2, excel.DatosExcelHash.Count);
            Assert.Equal("XYZ-002", excel.DatosExcelHash[1]["CodPersonalizado"]);
            Assert.Equal("12", excel.DatosExcelHash[1]["Cantidad"]);
            Assert.Equal(ruta, excel.RutaArchivo);
            Assert.Equal(".xlsx", excel.ExtensionArchivo);
        }

        [Fact]
        public void LaExportacionEscribeLosFiltrosYLaTabla()
        {
            DataTable pedidos = new DataTable("Pedidos");
            pedidos.Columns.Add("Id");
            pedidos.Columns.Add("Cliente");
            pedidos.Rows.Add("15", "Venta al Público");
            List<Hashtable> filtros = new List<Hashtable> { new Hashtable { { "Tipo", "Sucursal" }, { "Dato", "Centro" } } };
            // A random name in the temp folder keeps each run's file separate.
            string ruta = Path.Combine(Path.GetTempPath(), "Pedidos" + Path.GetRandomFileName() + ".xlsx");

            EMExport.ExportarAExcel(pedidos, filtros, "Pedidos", ruta);

            using (FileStream archivo = File.OpenRead(ruta))
            {
                // Layout read back: each filter appears as Tipo: Dato from row 0, the header sits
                // on row 2, and data starts on row 3, all as string cells.
                ISheet hoja = new XSSFWorkbook(archivo).GetSheet("Pedidos");
                Assert.Equal("Sucursal: Centro", hoja.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("Cliente", hoja.GetRow(2).GetCell(1).StringCellValue);
                Assert.Equal("15", hoja.GetRow(3).GetCell(0).StringCellValue);
                Assert.Equal("Venta al Público", hoja.GetRow(3).GetCell(1).StringCellValue);
            }
        }
    }
}
