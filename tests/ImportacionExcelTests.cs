/*
 * Drives the Import Data window, SubirDesdeExcel, in each of its modes. Importar turns a header
 * row plus data rows into a temporary .xlsx with EMExport, reads it back into the form's grid with
 * the form's own EMImportar, clicks upload and returns the messages box text. Each test starts a
 * session and uses Sesion.Unico values, so its rows can be counted apart from other runs. It then
 * checks both the messages naming the rejected rows and the rows that reached the database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExcelManager;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    // Herramientas > Importar Datos: SubirDesdeExcel en sus modos, con hojas escritas por EMExport y leídas por EMImportar
    public class ImportacionExcelTests
    {
        private static string Importar(string tipo, params string[][] hoja)
        {
            DataTable tabla = new DataTable();
            // The first array is the header and every later array is one row; a row may not have
            // more cells than there are headers, since Rows.Add fills the columns by position.
            foreach (string columna in hoja[0]) tabla.Columns.Add(columna);
            foreach (string[] renglon in hoja.Skip(1)) tabla.Rows.Add(renglon);
            // A unique file name per call keeps one import's sheet from overwriting another's.
            string ruta = Path.Combine(Path.GetTempPath(), Sesion.Unico("Importar") + ".xlsx");
            EMExport.ExportarAExcel(tabla, new List<Hashtable>(), "Hoja1", ruta);

            using (var forma = new SubirDesdeExcel(tipo))
            {
                // Showing the form creates the controls' handles, which the DataGridView needs
                // before binding to DataSource fills its rows.
                forma.Show();
                // Reads the sheet with the form's own EMImportar field and binds the resulting
                // table to dgItems, where btnSubir_Click takes its rows from.
                Forma.Campo<DataGridView>(forma, "dgItems").DataSource = Forma.Campo<EMImportar>(forma, "Excel").ImportarDesdeExcel(ruta);
                Forma.Clic(forma, "btnSubir_Click");
                // The whole outcome comes from txtMensajes: rejected rows are listed there, and
                // when nothing is rejected it holds only the success sentence.
                return Forma.Campo<TextBox>(forma, "txtMensajes").Text;
            }
        }

        /// <summary>
        /// Returns the first cell of the first row as an int, meant for COUNT(*) queries.
        /// </summary>
        private static int Contar(string sql) => Convert.ToInt32(Sesion.Consultar(sql).Rows[0][0]);

        [Fact]
        public void AgentesSeImportanYElRepetidoSeNombra()
        {
            Sesion.Iniciar();
            string apellido = Sesion.Unico("Imp");
            // The first and third rows are new agents with the unique surname, and the middle row
            // repeats an agent the test expects to exist already, so only two rows carry that
            // surname afterwards.
            string mensajes = Importar("Agentes", new[] { "Nombre", "ApellidoPaterno", "ApellidoMaterno", "Celular" },
                new[] { "Rosa", apellido, "Díaz", "5511111111" }, new[] { "Ana", "Pérez", "López", "" }, new[] { "Juan", apellido, "Soto", "5522222222" });
            Assert.Contains("Ana Pérez López- El Agente ya existe", mensajes);
            Assert.Equal(2, Contar("SELECT COUNT(*) FROM agentes WHERE ApellidoPaterno='" + apellido + "' AND LicenciaId=" + Sesion.IdLicencia));
        }

        [Fact]
        public void ClientesSeImportanYElRepetidoSeNombra()
        {
            Sesion.Iniciar();
            string apellido = Sesion.Unico("Imp");
            // The second row repeats the first one's name with a different email and is still
            // reported as an existing client, so two clients land.
            string mensajes = Importar("Clientes", new[] { "Nombre", "ApellidoPaterno", "ApellidoMaterno", "Email" },
                new[] { "Eva", apellido, "Ríos", "eva@hydra.test" }, new[] { "Eva", apellido, "Ríos", "otra@hydra.test" }, new[] { "Iván", apellido, "Mora", "" });
            Assert.Contains("Eva " + apellido + " Ríos -El cliente ya existe", mensajes);
            Assert.Equal(2, Contar("SELECT COUNT(*) FROM clientes WHERE ApellidoPaterno='" + apellido + "' AND LicenciaId=" + Sesion.IdLicencia));
        }

        [Fact]
        public void ProveedoresSeImportan()
        {
            Sesion.Iniciar();
            string rfc = Sesion.Unico("IMP");
            // Both rows share one RFC and the second leaves phone, email and street empty, yet
            // neither is rejected. The spaced and underscored headers land in RazonSocial,
            // TelefonoLocal1 and FiscalCalle, as the next assertions check.
            string mensajes = Importar("Proveedores", new[] { "Nombre", "Razon Social", "RFC", "Telefono Local 1", "Email Contacto", "Fiscal_Calle" },
                new[] { "Telas del Norte", "Telas del Norte SA", rfc, "8111111111", "ventas@telas.test", "Hidalgo" }, new[] { "Hilos Finos", "Hilos Finos SA", rfc, "", "", "" });
            Assert.Equal("Datos subidos con éxito a la plataforma.", mensajes);
            Assert.Equal(2, Contar("SELECT COUNT(*) FROM proveedores WHERE RFC='" + rfc + "' AND LicenciaId=" + Sesion.IdLicencia));
            Assert.Equal(1, Contar("SELECT COUNT(*) FROM proveedores WHERE RFC='" + rfc + "' AND RazonSocial='Telas del Norte SA' AND TelefonoLocal1='8111111111' AND FiscalCalle='Hidalgo'"));
            // Listed as Listar Proveedores and the purchase order's picker ask for them
            Assert.Equal(2, HAgente.BuscarProveedores(new[] { "RFC" }, "'" + HAgente.ACTIVO + "'").Select("RFC = '" + rfc + "'").Length);
        }

        [Fact]
        public void ProductosSeImportanConSuAlmacenYLaMarcaInexistenteSeNombra()
        {
            Sesion.Iniciar();
            string marca = Sesion.Unico("Marca"), codigo = Sesion.Unico("P");
            HAgente.AgregarMarca(marca, "");
            // Only the second row names a brand that was never added, so it alone is rejected, and
            // the message names it by its QR value.
            string mensajes = Importar("Productos", new[] { "CodPersonalizado", "QR", "Nombre", "Descripcion", "MarcaNombre", "CostoMX" },
                new[] { codigo + "1", codigo + "Q1", "Perfume", "100 ml", marca, "90" }, new[] { codigo + "2", codigo + "Q2", "Crema", "50 g", "Otra" + marca, "40" },
                new[] { codigo + "3", codigo + "Q3", "Jabón", "", marca, "15" });
            Assert.Contains(codigo + "Q2 -No se ha especificado una marca existente en el catálogo.", mensajes);
            Assert.Equal(2, Contar("SELECT COUNT(*) FROM productos WHERE CodPersonalizado LIKE '" + codigo + "%' AND LicenciaId=" + Sesion.IdLicencia));
            Assert.Equal(90m, Convert.ToDecimal(Sesion.Consultar("SELECT d.CostoMX FROM productos_detalle d JOIN productos p ON p.Id=d.IdProducto WHERE p.CodPersonalizado='" + codigo + "1'").Rows[0][0]));
            // Each accepted product also gets its own almacen_general row in the session's branch.
            Assert.Equal(2, Contar("SELECT COUNT(*) FROM almacen_general a JOIN productos p ON p.Id=a.IdProducto WHERE p.CodPersonalizado LIKE '" + codigo + "%' AND a.IdSucursal=" + Sesion.IdSucursal));
        }

        [Fact]
        public void AlmacenSumaLaExistenciaConElComentarioYNombraLoQueNoCarga()
        {
            Sesion.Iniciar();
            string codigo = Sesion.Unico("S");
            int producto = PuntoDeVentaTests.Producto(codigo, 50m, 4);
            string mensajes;
            // ImportarAlmacen asks for the transaction's comment in a modal prompt: the timer answers it inside its loop
            using (Forma.Responder("Agregar Comentario", prompt => { prompt.Controls.OfType<TextBox>().Single().Text = "Conteo " + codigo; prompt.Close(); }))
            {
                // Three rows: +3 with Min 1 and Max 9 for the product, +2 for a QR that doesn't
                // exist, and -20, which would take the stock below zero.
                mensajes = Importar("Almacen", new[] { "NombreSucursal", "QR", "AgregarStock", "Min", "Max" },
                    new[] { "Matriz", "QR" + codigo, "3", "1", "9" }, new[] { "Matriz", "QR" + codigo + "X", "2", "", "" }, new[] { "Matriz", "QR" + codigo, "-20", "", "" });
            }
            Assert.Contains("El producto QR" + codigo + "X no existe en la sucursal seleccionada.", mensajes);
            Assert.Contains("Por intentar hacer el stock negativo", mensajes);
            DataRow almacen = Sesion.Consultar("SELECT * FROM almacen_general WHERE IdProducto = " + producto).Rows[0];
            // The expected 7 is the 4 passed to Producto plus the 3 from the first row; the -20
            // row is refused whole rather than clamped to zero.
            Assert.Equal(7, Convert.ToInt32(almacen["TotalSucursal"]));
            // Comentarios holds the text typed into the prompt by the Responder callback.
            Assert.Equal("Conteo " + codigo, almacen["Comentarios"]);
            Assert.Equal("ENTRADA", almacen["Evento"]);
            Assert.Equal(9m, Convert.ToDecimal(almacen["Max"]));
        }

        [Fact]
        public void ProductosSeEditanPorSuCodigo()
        {
            Sesion.Iniciar();
            string marca = Sesion.Unico("Marca"), codigo = Sesion.Unico("E");
            HAgente.AgregarMarca(marca, "");
            // Seeds two products by code so the edit run has rows to match.
            Importar("Productos", new[] { "CodPersonalizado", "QR", "Nombre", "MarcaNombre", "CostoMX" },
                new[] { codigo + "1", codigo + "Q1", "Perfume", marca, "90" }, new[] { codigo + "2", codigo + "Q2", "Crema", marca, "40" });
            // The header prefixed with "Donde: " names the column that finds each row, and the
            // other headers are the columns to set, so PrecioUnico is updated per
            // CodPersonalizado.
            string mensajes = Importar("Editar Productos", new[] { "Donde: CodPersonalizado", "PrecioUnico" }, new[] { codigo + "1", "150" }, new[] { codigo + "2", "80.5" });
            Assert.Equal("Datos subidos con éxito a la plataforma.", mensajes);
            Assert.Equal(150m, Convert.ToDecimal(Sesion.Consultar("SELECT PrecioUnico FROM productos WHERE CodPersonalizado='" + codigo + "1'").Rows[0][0]));
            Assert.Equal(80.5m, Convert.ToDecimal(Sesion.Consultar("SELECT PrecioUnico FROM productos WHERE CodPersonalizado='" + codigo + "2'").Rows[0][0]));
        }

        [Fact]
        public void CaracteristicasSeImportanEnSuEntidad()
        {
            Sesion.Iniciar();
            string entidad = Sesion.Unico("talla");
            Assert.True(Productos.CrearEntidades(entidad));
            // The sheet needs one column per existing entity, in the order ObtenerEntidades gives
            // them, with only the new entity's cell filled; renglon builds such a row for a value.
            string[] entidades = Productos.ObtenerEntidades().Rows.Cast<DataRow>().Select(r => r[1].ToString()).ToArray();
            Func<string, string[]> renglon = valor => entidades.Select(e => e == entidad ? valor : "").ToArray();
            string mensajes = Importar("Caracteristicas", entidades, renglon("Chica"), renglon("Mediana"), renglon("Grande"));
            Assert.Equal("Datos subidos con éxito a la plataforma.", mensajes);
            // The three values come back in the order they were imported.
            Assert.Equal(new[] { "Chica", "Mediana", "Grande" }, Productos.ObtenerCaracteristicas(entidad).Rows.Cast<DataRow>().Select(r => r["Nombre"].ToString()));
            // The empty cells in the other entities' columns are removed here as rows with an
            // empty Nombre, so they don't build up across runs.
            foreach (string otra in entidades.Where(e => e != entidad)) Sesion.Ejecutar("DELETE FROM `" + otra + "` WHERE Nombre=''");
            // A new entity adds a column to productos_detalle: the next tests get the database as the schema makes it
            Sesion.Iniciar(nueva: true);
        }
    }
}
