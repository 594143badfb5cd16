/*
 * Tests the product catalogue windows and the HAgente and Productos calls behind them: creating
 * and editing products, listing and filtering, price tiers and price lists, photos uploaded to the
 * FTP products folder, product details, brands, entities with their characteristics, and the code
 * or QR check in negado. Each test starts a session with Sesion.Iniciar and makes its own products
 * through CrearProducto, using codes from Sesion.Unico. It then opens a form and drives it through
 * the Forma helpers Campo, Clic, Llamar, Responder and ElegirArchivo, which take control and
 * handler names as strings. Results are read back from the controls or from stored data through
 * HAgente, Productos and the FTP server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using FTPManager;
using Hydra_API;
using Xunit;
using static Hydra.Tests.Forma;

namespace Hydra.Tests
{
    // Productos, marcas, entidades y características, Verificar Producto
    public class ProductosTests
    {
        // The creation path of crear_productos/editar_productos.btnDuplicar_Click, with 10 pieces in each branch.
        internal static int CrearProducto(string codigo, string marca, decimal precio)
        {
            // Only the first of the four prices is set. The QR is built as "QR" plus the code, so
            // later tests can look it up. Every id in the returned list must be positive, which is
            // checked through Min, and ids[0] is taken as the product id.
            List<int> ids = HAgente.CrearProducto("", codigo, "Producto " + codigo, "Prueba", marca, 1, "1000",
                new List<decimal> { precio, 0, 0, 0 }, "QR" + codigo, "01010101");
            Assert.True(ids.Min() > 0);
            // Stock of 10 is set in every branch. The tests later expect 10 both as branch stock
            // and in lblExistencia.
            Assert.True(HAgente.ActualizarAlmacenDeSucursales(codigo, 10));
            return ids[0];
        }

        [Fact]
        public void ProductoSeCreaConSuAlmacenYSuCodigoQuedaOcupado()
        {
            Sesion.Iniciar();
            // Each Sesion.Unico value is used as a code no product holds yet; the -1 lookup at the
            // end of this test relies on that.
            string codigo = Sesion.Unico("P"), marca = Sesion.Unico("M");
            int id = CrearProducto(codigo, marca, 100);

            var producto = HAgente.ObtenerProductoById(id);
            Assert.Equal("Producto " + codigo, producto["Nombre"]);
            Assert.Equal(marca, producto["MARCA"]);
            Assert.Equal(100m, Convert.ToDecimal(producto["PrecioUnico"]));
            // Stock is read from the general store of the session's branch, where CrearProducto
            // put 10.
            Assert.Equal(10, HAgente.ObtenerCantidadAlmacenGeneral(Sesion.IdSucursal, id));
            // What Productos.Crear checks before refusing a repeated code or QR.
            Assert.Equal(id, HAgente.ObtenerProductoIdByCodPersonalizado(codigo));
            Assert.Equal(id, HAgente.ObtenerProductoIdByCodQR("QR" + codigo));
            // -1 is what the lookup gives for a code no product has.
            Assert.Equal(-1, HAgente.ObtenerProductoIdByCodPersonalizado(Sesion.Unico("P")));
        }

        [Fact]
        public void ProductosSeListanFiltranYEligen()
        {
            Sesion.Iniciar();
            // Two products with different brands. The counts below start at 2, so the session must
            // hold no other products.
            string a = Sesion.Unico("P"), b = Sesion.Unico("P");
            CrearProducto(a, "MarcaUno", 100);
            CrearProducto(b, "MarcaDos", 100);
            using (var forma = new listar_productos(-1, true))
            {
                // lblProductosListados follows each box as its text changes, with no button
                // pressed.
                var listados = Campo<Label>(forma, "lblProductosListados");
                Assert.Equal("2", listados.Text);
                // "Dos" is part of MarcaDos only, so the count drops from 2 to 1.
                Campo<TextBox>(forma, "txtMarca").Text = "Dos";
                Assert.Equal("1", listados.Text);
                // The name filter adds to the brand filter: product a has MarcaUno, so nothing is
                // left.
                Campo<TextBox>(forma, "txtNombre").Text = a;
                Assert.Equal("0", listados.Text);
                // Brackets and wildcards typed into a box are matched as themselves.
                Campo<TextBox>(forma, "txtNombre").Text = "[" + a + "*";
                Assert.Equal("0", listados.Text);
                // EnviarFiltros hands the current filter to the details window, which must show
                // the same empty result.
                using (var detalles = new detalle_productos_todos(forma.EnviarFiltros()))
                    Assert.Empty(((DataTable)Campo<DataGridView>(detalles, "dgvProductos").DataSource).Rows);
                // Clearing the boxes brings both products back.
                Clic(forma, "btnLimpiar_Click");
                Assert.Equal("2", listados.Text);
                // "Exportar" opens the product details with the same filter.
                Campo<TextBox>(forma, "txtCodPer").Text = b;
                // Filtering by b's own code leaves exactly one detail row, and it is b's.
                using (var detalles = new detalle_productos_todos(forma.EnviarFiltros()))
                    Assert.Equal(b, ((DataTable)Campo<DataGridView>(detalles, "dgvProductos").DataSource).Rows.Cast<DataRow>().Single()["CodPersonalizado"]);
            }
            // Picking for an order: Enter on a row hands it back and closes with OK.
            using (var forma = new listar_productos(Sesion.IdSucursal, -1))
            {
                // The form is shown before the grid is read, so its rows are there to be picked.
                forma.Show();
                var grid = Campo<DataGridView>(forma, "dgvProductos");
                // The row is found by its CODIGO cell, and its name cell is made current so that
                // Enter acts on product b.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => b.Equals(r.Cells["CODIGO"].Value)).Cells["dgvcNombre"];
                // The KeyDown handler is called directly with an Enter key event instead of a real
                // key press.
                Llamar(forma, "dgvProductos_KeyDown", grid, new KeyEventArgs(Keys.Enter));
                Assert.Equal(DialogResult.OK, forma.DialogResult);
                Assert.Equal(b, forma.HtProductoSeleccionado["CodPersonalizado"]);
            }
        }

        [Fact]
        public void CrearProductoNoSePermiteSinCodigoQr()
        {
            Sesion.Iniciar();
            // A product is made first so the brand combo has an entry to select at index 0.
            CrearProducto(Sesion.Unico("P"), Sesion.Unico("M"), 100);
            using (var forma = new crear_productos(false))
            {
                forma.Show();
                var crear = Campo<Button>(forma, "btnDuplicar");
                var qr = Campo<TextBox>(forma, "txtQr");
                Campo<ComboBox>(forma, "cbMarca").SelectedIndex = 0;
                Campo<TextBox>(forma, "txtPersonalizado").Text = Sesion.Unico("P");
                Campo<TextBox>(forma, "txtNombre").Text = "Nuevo";
                // Brand, code and name are filled in, yet creating stays disabled while the QR box
                // is empty.
                Assert.False(crear.Enabled);
                qr.Text = "QR-1";
                Assert.True(crear.Enabled);
                // A QR made of only a space counts as empty and disables the button again.
                qr.Text = " ";
                Assert.False(crear.Enabled);
            }
        }

        [Fact]
        public void ProductoEditadoMuestraSusPreciosYRangos()
        {
            Sesion.Iniciar();
            string codigo = Sesion.Unico("P");
            int id = CrearProducto(codigo, Sesion.Unico("M"), 100);
            // The call btnGuardar_Click_1 makes: tiers 1-9 at 90, 10-49 at 80, 50 on at 70, volume pricing.
            List<int> ids = HAgente.EditarProducto(null, id, codigo, "Editado", "", HAgente.ObtenerProductoById(id)["MARCA"] + "", 2, "1100",
                1, 1, 90, 1, 10, 80, 1, 50, 70, new List<decimal> { 200, 150, 120, 110 }, 0, 0, 0, 0, "Activo", true, false, "", "",
                System.Drawing.Color.White, "QR" + codigo, "", "", null, false, false, codigo, "01010101");
            Assert.True(ids.Min() > 0);

            using (var forma = new editar_productos(id))
            {
                Assert.Equal("Editado", Campo<TextBox>(forma, "txtNombre").Text);
                // The product was saved with volume pricing, so that radio button is the one
                // checked.
                Assert.True(Campo<RadioButton>(forma, "rbPPreferente").Checked);
                // nudPrecio shows the first price with 16 % tax: 200 × 1.16 = 232.
                Assert.Equal(232m, Campo<NumericUpDown>(forma, "nudPrecio").Value);
                // Each tier's upper bound is one below the next tier's start: 10 - 1 = 9 and 50 -
                // 1 = 49. The last tier has no upper bound, so its price of 70 is checked instead.
                Assert.Equal(9m, Campo<NumericUpDown>(forma, "numericUpDown1b").Value);
                Assert.Equal(10m, Campo<NumericUpDown>(forma, "numericUpDown2a").Value);
                Assert.Equal(49m, Campo<NumericUpDown>(forma, "numericUpDown2b").Value);
                Assert.Equal(50m, Campo<NumericUpDown>(forma, "numericUpDown3a").Value);
                Assert.Equal(70m, Campo<NumericUpDown>(forma, "numericUpDown3c").Value);
                Assert.True(Campo<CheckBox>(forma, "cbListaPrecio2").Checked);
                Assert.False(Campo<CheckBox>(forma, "cbListaPrecio3").Checked);
            }
        }

        [Fact]
        public void DesbloquearAbreElNucleoSoloAlAdministradorSuperior()
        {
            // Both admin roles run the same steps. Only gbNucleo differs between them.
            foreach (int tipo in new[] { HAgente.TU_ADMIN_LICENCIAS, HAgente.TU_ADMIN_SUPERIOR })
            {
                Sesion.Iniciar(tipo);
                using (var forma = new editar_productos(CrearProducto(Sesion.Unico("P"), Sesion.Unico("M"), 100)))
                {
                    // Price lists start locked, and btnEditar_Click_1 unlocks them for both roles.
                    Assert.False(Campo<CheckBox>(forma, "cbListaPrecio1").Enabled);
                    Clic(forma, "btnEditar_Click_1");
                    Assert.True(Campo<CheckBox>(forma, "cbListaPrecio1").Enabled);
                    Assert.Equal(tipo == HAgente.TU_ADMIN_SUPERIOR, Campo<GroupBox>(forma, "gbNucleo").Enabled);
                }
            }
            // A view-only role gets no brand button, whatever the supply type.
            Sesion.Iniciar(HAgente.TU_JEFE_TALLER);
            // The supply type is set after the session starts and before the form is built.
            HAgente.TipoAbastecimiento = "Surtidora";
            using (var forma = new editar_productos(CrearProducto(Sesion.Unico("P"), Sesion.Unico("M"), 100)))
            {
                // The form is shown because a control's Visible reads false while its form is
                // hidden, which would let the assertion pass for any role.
                forma.Show();
                Assert.False(Campo<Button>(forma, "btnNuevaMarca").Visible);
            }
        }

        [Fact]
        public void EdicionCambiaElTipoDePrecioYNoGuardaConMarcasDeError()
        {
            Sesion.Iniciar();
            using (var forma = new editar_productos(CrearProducto(Sesion.Unico("P"), Sesion.Unico("M"), 100)))
            {
                forma.Show();
                // The form is shown and unlocked before any control is changed.
                Clic(forma, "btnEditar_Click_1");
                var unico = Campo<RadioButton>(forma, "rbPUnico");
                var volumen = Campo<RadioButton>(forma, "rbPPreferente");
                var guardar = Campo<Button>(forma, "btnGuardar");
                var nombre = Campo<TextBox>(forma, "txtNombre");
                // Either pricing type can be chosen, and choosing one leaves the other.
                Assert.True(volumen.Enabled);
                // PerformClick only acts on a button that can be selected, which needs the form
                // shown and the button enabled.
                volumen.PerformClick();
                Assert.True(volumen.Checked);
                Assert.False(unico.Checked);
                Assert.True(Campo<GroupBox>(forma, "gbPreferente").Enabled);
                Assert.True(guardar.Enabled);
                // The name's marker sits in a group box and still holds the save back.
                nombre.Text = "";
                // Clearing the name disables saving, and a new name enables it again.
                Assert.False(guardar.Enabled);
                nombre.Text = "Cambiado";
                Assert.True(guardar.Enabled);
                // Opening the new-brand dialog keeps what is being edited.
                using (Responder(null, f => { if (f is crear_marca) f.Close(); }))
                    Clic(forma, "btnNuevaMarca_Click");
                Assert.Equal("Cambiado", nombre.Text);
                Assert.True(volumen.Checked);
                // The four price-list values also survive the dialog.
                Assert.Equal(4, Campo<List<decimal>>(forma, "ltPrecios").Count);
            }
        }

        [Fact]
        public void FotosElegidasEnDosRanurasSeSubenCadaUnaConSuNombre()
        {
            Sesion.Iniciar();
            string codigo = Sesion.Unico("P");
            int id = CrearProducto(codigo, Sesion.Unico("M"), 100);
            // Stored photos in slots 0 and 2, none in 1.
            var imagenes = new DataTable();
            imagenes.Columns.Add("NombreFoto");
            imagenes.Columns.Add("IndexImagen");
            imagenes.Rows.Add(codigo + "_0.png", 0);
            imagenes.Rows.Add(codigo + "_2.png", 2);
            // The rows are stored before the form opens. Their code_slot names are the same names
            // the uploads are checked under at the end.
            Assert.True(Productos.CrearImagenes(id, imagenes));
            string chica = Path.Combine(Path.GetTempPath(), codigo + "a.png"), grande = Path.Combine(Path.GetTempPath(), codigo + "b.png");
            // The two sizes, 4×4 and 40×40, give PNG files of different lengths, so the FTP sizes
            // show which file landed in which slot.
            new Bitmap(4, 4).Save(chica, ImageFormat.Png);
            new Bitmap(40, 40).Save(grande, ImageFormat.Png);
            using (var forma = new editar_productos(id))
            {
                forma.Show();
                Clic(forma, "btnEditar_Click_1");
                Action<string> elegir = archivo =>
                {
                    using (ElegirArchivo(archivo))
                        Clic(forma, "btnCargarFoto_Click");
                };
                // Two steps right move from slot 0 to slot 2, where the larger picture is chosen.
                // Two steps left return to slot 0 for the smaller one.
                Clic(forma, "btnDerecha_Click");
                Clic(forma, "btnDerecha_Click");
                elegir(grande);
                Clic(forma, "btnIzq_Click");
                Clic(forma, "btnIzq_Click");
                elegir(chica);
                // Saving shows a message, which the responder closes so the click returns.
                using (Responder("", mensaje => mensaje.Close()))
                    Clic(forma, "btnGuardar_Click_1");
            }
            var ftp = new FTPManagerClass(HAgente.USUARIO_FTP, HAgente.PASS_FTP, HAgente.SourceFTP + "/productos");
            // Slot 0 must hold the small file and slot 2 the large one. Both are removed from the
            // server afterwards.
            Assert.Equal(new FileInfo(chica).Length, ftp.getFileSize(codigo + "_0.png"));
            Assert.Equal(new FileInfo(grande).Length, ftp.getFileSize(codigo + "_2.png"));
            ftp.Delete(codigo + "_0.png");
            ftp.Delete(codigo + "_2.png");
        }

        [Fact]
        public void FotoDelProductoSeSubeAlFtpYReemplazaLaAnterior()
        {
            Sesion.Iniciar();
            string codigo = Sesion.Unico("P");
            int id = CrearProducto(codigo, Sesion.Unico("M"), 100);
            string archivo = Path.Combine(Path.GetTempPath(), codigo + ".png");
            new Bitmap(4, 4).Save(archivo, ImageFormat.Png);
            // The steps of btnGuardar_Click_1 for a photo in slot 0: upload under "code_slot", then the image row.
            using (var forma = new editar_productos(id))
            {
                // The same slot is uploaded twice with different extensions. Only the later .jpg
                // must remain on the server.
                forma.SubirFotoFTP(archivo, codigo, ".png", 0);
                forma.SubirFotoFTP(archivo, codigo, ".jpg", 0);
            }
            var ftp = new FTPManagerClass(HAgente.USUARIO_FTP, HAgente.PASS_FTP, HAgente.SourceFTP + "/productos");
            Assert.True(ftp.getFileSize(codigo + "_0.jpg") > 0);
            // getFileSize throws a WebException for a file that is not there, which is how the
            // test shows the old .png is gone.
            Assert.Throws<WebException>(() => ftp.getFileSize(codigo + "_0.png"));
            var imagenes = new DataTable();
            imagenes.Columns.Add("NombreFoto");
            imagenes.Columns.Add("IndexImagen");
            imagenes.Rows.Add(codigo + "_0.jpg", 0);
            // The image row is stored apart from the upload and read back by its name.
            Assert.True(Productos.CrearImagenes(id, imagenes));
            Assert.Equal(codigo + "_0.jpg", Productos.obtenerNombresImagenes(id).Rows[0]["NombreFoto"]);
            ftp.Delete(codigo + "_0.jpg");
        }

        [Fact]
        public void RangosDePrecioSeEncadenanYSeValidan()
        {
            Sesion.Iniciar();
            using (var forma = new crear_productos(false))
            {
                forma.Show();
                var a = Campo<CheckBox>(forma, "checkBox1");
                var b = Campo<CheckBox>(forma, "checkBox2");
                var c = Campo<CheckBox>(forma, "checkBox3");
                // Choosing volume pricing ticks the first tier by itself.
                Campo<RadioButton>(forma, "rbPPreferente").Checked = true;
                Assert.True(a.Checked);
                b.Checked = true;
                c.Checked = true;
                // Ending tier A at 9 moves the start of tier B to 10.
                Campo<NumericUpDown>(forma, "numericUpDown1b").Value = 9;
                Assert.Equal(10m, Campo<NumericUpDown>(forma, "numericUpDown2a").Value);
                // An upper bound of 5, below tier B's start of 10, shows lblErrorB. Setting it to
                // 49 hides the label and moves tier C's start to 50.
                Campo<NumericUpDown>(forma, "numericUpDown2b").Value = 5;
                Assert.True(Campo<Label>(forma, "lblErrorB").Visible);
                Campo<NumericUpDown>(forma, "numericUpDown2b").Value = 49;
                Assert.False(Campo<Label>(forma, "lblErrorB").Visible);
                Assert.Equal(50m, Campo<NumericUpDown>(forma, "numericUpDown3a").Value);
                // Switching a tier off switches off the ones after it.
                b.Checked = false;
                Assert.False(c.Checked);
                Assert.False(c.Enabled);
                Assert.True(Campo<Label>(forma, "lblEnAdelanteA").Visible);
                // Prices are typed with 16 % tax and kept without it.
                Campo<NumericUpDown>(forma, "nudPrecio").Value = 116;
                Assert.Equal(100m, Campo<List<decimal>>(forma, "ltPrecios")[0]);
                // Index 1 selects the second price list, which has no price yet, so the box shows
                // 0.
                Campo<ComboBox>(forma, "cbPrecios").SelectedIndex = 1;
                Assert.Equal(0m, Campo<NumericUpDown>(forma, "nudPrecio").Value);
            }
        }

        [Fact]
        public void DetalleDelProductoSeEditaYApareceEnElListadoDeDetalles()
        {
            Sesion.Iniciar();
            string codigo = Sesion.Unico("P");
            int id = CrearProducto(codigo, Sesion.Unico("M"), 100);
            using (var forma = new detalle_productos(id, codigo))
            {
                // The first cell of each row holds a detail key. The product id is not among the
                // keys shown.
                var claves = Campo<DataGridView>(forma, "dgvProductos").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "").ToList();
                Assert.Contains("ClaveProveedor", claves);
                Assert.DoesNotContain("IdProducto", claves);
            }
            // The save of detalle_productos.btnGuardar_Click.
            Assert.True(HAgente.EditarProductoDetalle(id, new Hashtable { { "ClaveProveedor", "PROV-1" }, { "LicenciaId", Sesion.IdLicencia }, { "IdProducto", id } }));
            // The details listing takes its filter as a text expression, here matching the
            // product's code with any QR.
            using (var forma = new detalle_productos_todos("CodPersonalizado LIKE '%" + codigo + "%' AND QR1 LIKE '%'"))
            {
                var detalles = (DataTable)Campo<DataGridView>(forma, "dgvProductos").DataSource;
                Assert.Equal("PROV-1", detalles.Rows.Cast<DataRow>().Single()["ClaveProveedor"]);
            }
        }

        [Fact]
        public void MarcaSeCreaYSeRenombra()
        {
            Sesion.Iniciar();
            string marca = Sesion.Unico("M");
            using (var forma = new crear_marca())
            {
                // A fresh name keeps crear_marca from refusing it as a repeat.
                Campo<TextBox>(forma, "txtMarca").Text = marca;
                Clic(forma, "btnGuardar_Click");
                Assert.Equal(DialogResult.OK, forma.DialogResult);
                // On success the dialog closes with OK and exposes the created name.
                Assert.Equal(marca, forma.MarcaCreada);
            }
            // What crear_marca checks before refusing a repeated name.
            Assert.True(HAgente.VerificarExisteMarca(marca));

            using (var forma = new listar_marcas())
            {
                forma.Show();
                var grid = Campo<DataGridView>(forma, "dgvMarcas");
                // The row is found by the name in column 1 and made current before the new name is
                // typed.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => marca.Equals(r.Cells[1].Value)).Cells[1];
                Campo<TextBox>(forma, "txtNombre").Text = marca + "X";
                Clic(forma, "btnGuardar_Click");
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (marca + "X").Equals(r.Cells[1].Value));
            }
            // After the rename, the old name no longer counts as an existing brand.
            Assert.False(HAgente.VerificarExisteMarca(marca));
        }

        [Fact]
        public void EntidadYSusCaracteristicasSeCreanYSeEditan()
        {
            Sesion.Iniciar();
            string entidad = Sesion.Unico("ent");
            // With true the window adds entities. With false, below, it adds characteristics to
            // the entity chosen in cbEntidad.
            using (var forma = new listar_caracteristicas(true))
            {
                Campo<TextBox>(forma, "txtNombre").Text = entidad;
                Clic(forma, "btnAgregar_Click");
                // The entity is looked up by name in the entity table, and exactly one row must
                // match.
                Assert.Single(Productos.ObtenerEntidades().Select("NombreEntidad = '" + entidad + "'"));
            }
            using (var forma = new listar_caracteristicas(false))
            {
                forma.Show();
                Campo<ComboBox>(forma, "cbEntidad").SelectedItem = entidad;
                Campo<TextBox>(forma, "txtNombre").Text = "Rojo";
                Clic(forma, "btnAgregar_Click");
                var grid = Campo<DataGridView>(forma, "dgvLista");
                // The new entity holds only the characteristic just added.
                Assert.Equal(1, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[0].Cells["Nombre"];
                Campo<TextBox>(forma, "txtNombre").Text = "Azul";
                // Ticking chkInactivo is stored as Status 1, which is checked below.
                Campo<CheckBox>(forma, "chkInactivo").Checked = true;
                Clic(forma, "btnGuardar_Click");
            }
            DataRow caracteristica = Productos.ObtenerCaracteristicas(entidad).Rows.Cast<DataRow>().Single();
            Assert.Equal("Azul", caracteristica["Nombre"]);
            Assert.Equal(1, Convert.ToInt32(caracteristica["Status"]));
            // A new entity adds a column to productos_detalle: the next tests get the database as the schema makes it
            Sesion.Iniciar(nueva: true);
        }

        [Fact]
        public void ProductoSeVerificaPorCodigoOQr()
        {
            Sesion.Iniciar();
            string codigo = Sesion.Unico("P");
            CrearProducto(codigo, Sesion.Unico("M"), 100);
            // The verification window accepts a QR as well as a code in txtCodigo.
            using (var forma = new negado())
            {
                Campo<TextBox>(forma, "txtCodigo").Text = "QR" + codigo;
                Clic(forma, "btnVerificar_Click");
                Assert.Equal("Producto " + codigo, Campo<Label>(forma, "lblNombre").Text);
                // The price shows 100 with 16 % tax, 116, formatted as currency in the running
                // culture. The stock shows the 10 that CrearProducto set.
                Assert.Equal(116m.ToString("C"), Campo<Label>(forma, "lblPrecio").Text);
                Assert.Equal("10", Campo<Label>(forma, "lblExistencia").Text);

                Campo<TextBox>(forma, "txtCodigo").Text = Sesion.Unico("P");
                Clic(forma, "btnVerificar_Click");
                // For an unknown code, the name label carries the message and the stock label is
                // cleared.
                Assert.Equal("Producto no encontrado", Campo<Label>(forma, "lblNombre").Text);
                Assert.Equal("", Campo<Label>(forma, "lblExistencia").Text);
            }
        }
    }
}
