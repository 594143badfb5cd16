/*
 * Walks inventory between two licences, a supplier and a franchise, through the forms a user would
 * open. It covers proposals that become budgets, budgets sent as orders and received, returns read
 * from a workbook, and saved budgets that are discarded or reloaded into a sale. Escenario fills
 * the static fields that the helpers and tests share, and Entrar switches the session between the
 * two licences, so Escenario must run before the first Entrar. Existencia reads a branch's stock
 * total, which is how the tests trace units as they move.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExcelManager;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    // Franquicias: propuestas, envío y recepción de inventario, devoluciones y presupuestos
    public class FranquiciasTests
    {
        /// <summary>
        /// Every product here uses this custom code, so both licences hold a product with the same
        /// code.
        /// </summary>
        private const string Codigo = "ABC-001";
        /// <summary>
        /// Static, so they carry across the helpers of one test; each Escenario call overwrites
        /// them.
        /// </summary>
        private static int S, sS, F, sF, productoS;

        // Una licencia surtidora con 10 piezas del código en su sucursal y una franquicia con el mismo código en 0; el usuario
        // de la franquicia tiene también la surtidora y Entrar cambia de licencia como el selector de licencias
        private static void Escenario(string tipoSurtidora = "Surtidora")
        {
            Sesion.Iniciar();
            S = Sesion.IdLicencia;
            sS = Sesion.IdSucursal;
            productoS = Producto(10);
            // The second Iniciar starts the franchise session, which is still current when the
            // supplier licence is assigned to its user at the end.
            Sesion.Iniciar();
            F = Sesion.IdLicencia;
            sF = Sesion.IdSucursal;
            Producto(0);
            // One batch of two statements sets both supply types.
            Sesion.Ejecutar("UPDATE licencias SET TipoAbastecimiento='" + tipoSurtidora + "' WHERE Id=" + S + "; UPDATE licencias SET TipoAbastecimiento='Franquicia' WHERE Id=" + F);
            HAgente.AsignarLicenciaUsuario(Sesion.IdUsuario, S, false);
        }

        private static int Producto(int existencia)
        {
            HAgente.AgregarMarca("Marca", "");
            // Creates the product with prices 100, 0, 0, 0 and the code passed twice, keeps the
            // first returned id, then sets stock for the code.
            int id = HAgente.CrearProducto("", Codigo, "Playera", "Algodón", "Marca", 1, "0000", new List<decimal> { 100, 0, 0, 0 }, Codigo, "")[0];
            HAgente.ActualizarAlmacenDeSucursales(Codigo, existencia);
            return id;
        }

        private static void Entrar(int licencia)
        {
            // The assigned licences are reloaded first so that one assigned since the last load,
            // such as S, can be found; Select throws if the user lacks the licence.
            HAgente.LicenciasAsignadas = HAgente.ObtenerLicenciasAsignadas();
            SeleccionLicencia.EstablecerSesion(HAgente.LicenciasAsignadas.Select("Id='" + licencia + "'")[0]);
        }

        /// <summary>
        /// Returns the first row of the query and throws when there is none.
        /// </summary>
        private static DataRow Fila(string sql) => Sesion.Consultar(sql).Rows[0];

        private static int Existencia(int sucursal) => Convert.ToInt32(Fila("SELECT TotalSucursal FROM almacen_general WHERE IdSucursal=" + sucursal)[0]);

        private static int AlmacenS() => Convert.ToInt32(Fila("SELECT Id FROM almacen_general WHERE IdSucursal=" + sS)[0]);

        // Una propuesta de 3 piezas que la franquicia acepta: el presupuesto que deja apartado en la surtidora, de vuelta en la surtidora
        private static int Aceptada()
        {
            Entrar(S);
            // The proposal runs from the supplier's branch to the franchise's, with one line of 3
            // units tied to the supplier's product.
            int propuesta = Propuesta.CrearPropuesta(
                new Hashtable { { "IdSucursalDestino", sF }, { "LicenciaIdOrigen", S }, { "IdSucursalOrigen", sS }, { "LicenciaId", F }, { "TipoPrecioPedido", 1 }, { "Status", "Activo" }, { "CreadoPor", HAgente.UsuarioId } },
                new List<Hashtable> { new Hashtable { { "CodPersonalizado", Codigo }, { "LicenciaId", F }, { "Cantidad", 3 }, { "CantidadSugerida", 3 }, { "IdProductoOrigen", productoS } } });
            Entrar(F);
            // Accepting as the franchise turns the proposal into a budget on the supplier side,
            // which reserves its units there.
            Forma.Clic(new Detalle_Propuesta(propuesta), "btnAceptar_Click");
            Entrar(S);
            return Convert.ToInt32(Fila("SELECT Id FROM presupuesto1 WHERE IdPropuesta=" + propuesta)[0]);
        }

        [Theory]
        [InlineData("Surtidora")]
        [InlineData("Distribuidor")]
        public void LaSurtidoraProponeElCarritoYLaFranquiciaLoAceptaEnUnPresupuesto(string tipo)
        {
            Escenario(tipo);
            Entrar(S);
            var venta = new crear_pedidos1();
            venta.cbSucursal.Text = "Matriz";
            venta.rbCodigo.Checked = true;
            venta.txtCodigo.Text = Codigo;
            // Enter in the code box runs the product search before quantity 3 is added.
            Forma.Llamar(venta, "CheckEnter", venta.txtCodigo, new KeyEventArgs(Keys.Enter));
            venta.UDCantidad.Value = 3;
            venta.btnAgregar_Click(null, null);
            // EnviarPropuesta sends the cart to the franchise branch and returns the new proposal
            // id.
            int propuesta = (int)Forma.Llamar(venta, "EnviarPropuesta", sF);

            Entrar(F);
            var lista = new Listar_Propuesta();
            // A listing with no pending proposals ends with DialogResult.Abort, so any other
            // result means this proposal is listed.
            Assert.NotEqual(DialogResult.Abort, lista.DialogResult);
            Assert.Equal(propuesta, lista.dgvPropuestas.Rows[0].Cells["Id"].Value);
            var detalle = new Detalle_Propuesta(propuesta);
            // The detail shows the required 3 next to the supplier's stock of 10.
            Assert.Equal(new object[] { 3, 10 }, new[] { detalle.dgProductos.Rows[0].Cells["CantidadRequerida"].Value, detalle.dgProductos.Rows[0].Cells["Existencia"].Value });
            // The franchise lowers the requirement to 2 before accepting.
            detalle.dgProductos.Rows[0].Cells[detalle.dgvcCantidadRequerida.Index].Value = 2;
            Forma.Clic(detalle, "btnAceptar_Click");

            // The budget is saved with type 2 and the 2 accepted units, and supplier stock drops
            // to 10 − 2 = 8.
            Assert.Equal(new object[] { "Guardado", 2, propuesta, 2 }, Fila("SELECT p.Status, p.TipoPresupuesto, p.IdPropuesta, pp.CantidadProducto FROM presupuesto1 p " +
                "JOIN productos_presupuesto pp ON pp.IdPresupuesto=p.Id WHERE p.LicenciaId=" + S).ItemArray);
            Assert.Equal(8, Existencia(sS));
            // The proposal is closed and keeps the accepted quantity.
            Assert.Equal(new object[] { "Inactivo", 2 }, Fila("SELECT pr.Status, pp.Cantidad FROM propuesta pr JOIN propuesta_productos pp ON pp.IdPropuesta=pr.Id WHERE pr.Id=" + propuesta).ItemArray);
            Assert.Equal(DialogResult.Abort, new Listar_Propuesta().DialogResult);
        }

        [Theory]
        [InlineData("Surtidora")]
        [InlineData("Distribuidor")]
        public void LaSurtidoraEnviaElPresupuestoYLaFranquiciaLoRecibe(string tipo)
        {
            Escenario(tipo);
            int presupuesto = Aceptada();
            // Accepting reserved 3 of the 10.
            Assert.Equal(7, Existencia(sS));

            // Builds a fresh listing on each call, so later checks see current data.
            Func<DataGridView> envios = () => Forma.Campo<DataGridView>(new Listar_Reabastecimiento(), "dgvProductos");
            var listado = new Listar_Reabastecimiento();
            listado.Show();
            Assert.Equal(presupuesto, Forma.Campo<DataGridView>(listado, "dgvProductos").Rows[0].Cells["id"].Value);
            listado.miPDF.PerformClick();
            // The PDF is written to the temp folder under the budget id. Its page content is
            // decoded as Windows-1252 and searched for the code as a PDF string literal in
            // parentheses, and the file is deleted afterwards.
            string archivo = Path.Combine(Path.GetTempPath(), "FacturaPresupuesto " + presupuesto + ".pdf");
            var pdf = new iTextSharp.text.pdf.PdfReader(archivo);
            Assert.Contains("(" + Codigo + ")", System.Text.Encoding.GetEncoding(1252).GetString(pdf.GetPageContent(1)));
            pdf.Close();
            File.Delete(archivo);

            var envio = new Detalle_Reabastecimiento(presupuesto, Propuesta.ObtenerPresupuesto2(), HAgente.TipoAbastecimiento);
            Assert.Equal(1, envio.dgvProductos.Rows.Count);
            // Sending creates an order on the supplier's branch for 3 × 100 plus 16% VAT, 348, and
            // completes the budget with type 3. Stock stays at 7 because the units were already
            // reserved, and the sending list is left empty.
            Forma.Clic(envio, "btnEnviar_Click");
            Assert.Equal(DialogResult.OK, envio.DialogResult);
            DataRow pedido = Fila("SELECT Id, IdSucursal, LicenciaId, ImporteTotal FROM pedidos1 WHERE IdPropuesta=(SELECT IdPropuesta FROM presupuesto1 WHERE Id=" + presupuesto + ")");
            Assert.Equal(new object[] { sS, S, 348m }, new object[] { pedido["IdSucursal"], pedido["LicenciaId"], pedido["ImporteTotal"] });
            Assert.Equal(new object[] { "Completado", 3 }, Fila("SELECT Status, TipoPresupuesto FROM presupuesto1 WHERE Id=" + presupuesto).ItemArray);
            Assert.Equal(7, Existencia(sS));
            Assert.Equal(0, envios().Rows.Count);

            Entrar(F);
            // La franquicia lista lo que le envía su surtidora (lo de la distribuidora, solo la licencia 22): amarillo por recibir, verde recibido
            Func<Color[]> colores = () => envios().Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor).ToArray();
            // With a Distribuidor supplier the franchise's list stays empty, so the expected
            // colours are an empty array.
            Func<Color, Color[]> lista = c => tipo == "Surtidora" ? new[] { c } : new Color[0];
            Assert.Equal(lista(Color.Yellow), colores());
            int idPedido = Convert.ToInt32(pedido["Id"]);
            var recepcion = new Detalle_Reabastecimiento(idPedido, HAgente.ObtenerProductosPedidos(idPedido, -1), HAgente.TipoAbastecimiento);
            // Receiving turns the row green, puts the 3 units in the franchise branch, and stores
            // that branch as the order's IdAlmacenGeneralTraspaso.
            Forma.Clic(recepcion, "btnRecibir_Click");
            Assert.Equal(lista(Color.Green), colores());
            Assert.Equal(3, Existencia(sF));
            Assert.Equal(sF, Fila("SELECT IdAlmacenGeneralTraspaso FROM pedidos1 WHERE Id=" + idPedido)[0]);
        }

        [Fact]
        public void LaDevolucionRegresaElInventarioALaSucursalDeLosPedidos()
        {
            Escenario();
            Entrar(S);
            // An active order of 3 units from the supplier's warehouse; the transfer then moves
            // them to the franchise branch, from which the return takes them back.
            int pedido = HAgente.CrearPedido("Activo", -1, 348, "", new[] { new Hashtable { { "IdProducto", productoS }, { "CantidadProducto", 3 }, { "PrecioBruto", 300 },
                { "Importe", 348 }, { "IDALMACENRUTA", AlmacenS() }, { "CANTIDADALMACENRUTA", 10 } } }, -1, sS, MetodoPago: 1, NoTarjeta: "");
            Almacenes.TraspasarAlmacen(pedido, sF);

            var f = new DevolucionFranquicia();
            DataTable sucursales = Forma.Campo<DataTable>(f, "dtSucursales");
            ComboBox cbSucursal = Forma.Campo<ComboBox>(f, "cbSucursal");
            // The form's own importer is loaded with the workbook the Excel tests read, which
            // lists ABC-001 with 5 and XYZ-002 with 12.
            EMImportar excel = Forma.Campo<EMImportar>(f, "Excel");
            excel.ImportarDesdeExcel(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Datos", "traspaso.xlsx"));
            // Maps a branch id to its row in dtSucursales, which is then used as the combo index.
            Func<int, int> indice = id => sucursales.Rows.IndexOf(sucursales.Select("Id=" + id)[0]);

            cbSucursal.SelectedIndex = indice(sS);
            Forma.Clic(f, "btnDevolver_Click");
            // Choosing the supplier's branch fails with a message.
            Assert.StartsWith("No se pudo hacer la devolución", Forma.Campo<TextBox>(f, "txtMensajes").Text);

            cbSucursal.SelectedIndex = indice(sF);
            Forma.Clic(f, "btnDevolver_Click");
            Assert.Contains("La devolución de productos del pedido " + pedido + " fue exitosa", Forma.Campo<TextBox>(f, "txtMensajes").Text);
            // From the franchise branch the 3 units go back: the franchise drops from 3 to 0 and
            // the supplier returns to 10.
            Assert.Equal(new[] { 0, 10 }, new[] { Existencia(sF), Existencia(sS) });
            // The workbook quantities are reduced by what was returned: ABC-001 goes 5 − 3 = 2,
            // and XYZ-002 stays at 12.
            Assert.Equal(new[] { "2", "12" }, excel.DatosExcel.Rows.Cast<DataRow>().Select(r => r["Cantidad"]));
            // The history row whose IdsucursalDestino is the franchise branch holds the 3 units.
            Assert.Equal(3, Fila("SELECT pd.Cantidad FROM producto_devolucion pd JOIN devolucion d ON d.Id=pd.IdDevolucion WHERE d.IdsucursalDestino=" + sF)[0]);
        }

        [Fact]
        public void UnPresupuestoGuardadoSeDescartaOSeRecargaEnUnaVenta()
        {
            Sesion.Iniciar();
            int producto = Producto(10);
            Func<int, int> guardar = lista =>
            {
                DataTable detalle = new DataTable();
                foreach (string c in new[] { "IdProducto", "CantidadProducto", "IdAlmacenGeneral" }) detalle.Columns.Add(c);
                // Each budget reserves 3 units from the product's warehouse row, and lista sets
                // its price type.
                detalle.Rows.Add(producto, 3, Fila("SELECT Id FROM almacen_general WHERE IdProducto=" + producto)[0]);
                return HAgente.CrearPresupuesto(new Hashtable { { "Status", "Guardado" }, { "IdCliente", -1 }, { "IdAgente", -1 }, { "IdSucursal", Sesion.IdSucursal },
                    { "TipoPrecioPedido", lista }, { "Comentarios", "Mostrador" }, { "AbonoInicial", "0" }, { "LicenciaId", Sesion.IdLicencia } }, detalle);
            };
            int descartado = guardar(1), recargado = guardar(2);
            var lista = new Listar_Presupuestos(HAgente.LicenciaId);
            lista.Show();
            Action<int> elegir = id => lista.dgvPresupuestos.CurrentCell = lista.dgvPresupuestos.Rows.Cast<DataGridViewRow>().Single(r => id.Equals(r.Cells["Id"].Value)).Cells[0];
            Func<int, object> status = id => Fila("SELECT Status FROM presupuesto1 WHERE Id=" + id)[0];
            // Two saved budgets leave 10 − 3 − 3 = 4.
            Assert.Equal(4, Existencia(Sesion.IdSucursal));

            elegir(descartado);
            Forma.Llamar(lista, "Descartar");
            // Discarding releases that budget's 3 units, bringing stock to 7.
            Assert.Equal(new object[] { "Descartado", 7 }, new[] { status(descartado), Existencia(Sesion.IdSucursal) });
            elegir(descartado);
            // A discarded budget can be neither reloaded nor discarded again.
            Assert.False(Forma.Campo<Button>(lista, "btnRecargar").Enabled || Forma.Campo<Button>(lista, "btnDescartar").Enabled);

            elegir(recargado);
            var venta = (crear_pedidos1)Forma.Llamar(lista, "Recargar");
            // Reloading also returns its units, bringing stock back to 10, and opens a sale with
            // the budget's line, comment and price type 2.
            Assert.Equal(new object[] { "Recargado", 10 }, new[] { status(recargado), Existencia(Sesion.IdSucursal) });
            Assert.Equal(new object[] { recargado, Codigo, 3, "Mostrador" }, new[] { venta.PresupuestoInicial, venta.dgProductos.Rows[0].Cells["dgcCodigo"].Value,
                venta.dgProductos.Rows[0].Cells["Cantidad"].Value, venta.txtComentarios.Text });
            Assert.Equal(2, venta.TipoPrecioPedido);
            // The detail form still lists the reloaded budget's single line.
            Assert.Equal(1, new detalle_presupuesto(recargado).dgProductos.Rows.Count);
        }

        [Fact]
        public void LasDevolucionesSeListanYCadaUnaMuestraSusProductos()
        {
            Sesion.Iniciar();
            // Creates a return record for the session's branch, then adds one product line of 2
            // units worth 200.
            int devolucion = Devoluciones.HistorialDevolucion(new Hashtable { { "IdsucursalDestino", Sesion.IdSucursal }, { "IdLicencia", Sesion.IdLicencia }, { "Tipo", 1 }, { "Fechacreacion", "NOW()" } });
            DataTable productos = new DataTable();
            foreach (string c in new[] { "IdProducto", "CodPersonalizado", "CantidadRestar", "Importe" }) productos.Columns.Add(c);
            productos.Rows.Add(1, Codigo, 2, 200);
            Devoluciones.HistorialDevolucionProductos(productos, devolucion);

            DataGridView lista = new ListarDevoluciones().dgvDevoluciones;
            Assert.Equal(1, lista.Rows.Count);
            // The amount is formatted as currency in the current culture, hence
            // 200m.ToString("C").
            Assert.Equal(new object[] { devolucion, "Matriz", 200m.ToString("C") }, new[] { lista.Rows[0].Cells["Id"].Value, lista.Rows[0].Cells["SucursalDestino"].Value, lista.Rows[0].Cells["Importe"].Value });
            DataGridViewRow linea = new DetalleDevoluciones(devolucion).dgvProductos.Rows[0];
            // Cells 1 and 2 of the detail row hold the code and the quantity.
            Assert.Equal(new object[] { Codigo, 2 }, new[] { linea.Cells[1].Value, linea.Cells[2].Value });
        }
    }
}
