/*
 * Exercises the order list form listar_pedidos1 on orders created directly through HAgente. It
 * covers the normal and consignment views, refreshing, the text, date and billing filters, the
 * totals labels, reprinting, deletion, consignment creation and Excel export. Pedido builds each
 * order on one shared product and records a payment. The tests then set filter controls or call
 * the form's handlers by name through Forma, and read the grid's order Ids and the totals labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    // Lista de pedidos (listar_pedidos1) sobre pedidos hechos como los hace el punto de venta (crear_pedidos1.btnCrear_Click)
    public class ListarPedidosTests
    {
        /// <summary>
        /// Id of the product every order uses; it is 0 until the first Pedido call creates it, and
        /// it is replaced whenever the branch's stock no longer lists it.
        /// </summary>
        private static int producto;

        // Pedido de 'piezas' a $100 (IVA incluido) cobrado con 'pagado' por el método 'metodo'; liquidado si se cubre el total
        internal static int Pedido(int piezas, double pagado, int metodo, int cliente = -1)
        {
            DataRow[] almacen = HAgente.ObtenerAlmacenPorSucursalId(Sesion.IdSucursal).Select("ID = " + producto);
            // No match means the product isn't in this branch's stock, as on the first call or on
            // a new database, so a fresh product with 50 units is created.
            if (almacen.Length == 0)
            {
                // A random suffix of six hex digits keeps product codes apart across calls.
                string codigo = "LP-" + Guid.NewGuid().ToString("N").Substring(0, 6);
                HAgente.AgregarMarca("Marca", "");
                HAgente.CrearProducto("", codigo, "Perfume " + codigo, "", "Marca", 1, "0", new List<decimal> { 100, 0, 0, 0 }, "-1", "");
                HAgente.ActualizarAlmacenDeSucursales(codigo, 50);
                producto = HAgente.ObtenerProductoIdByCodPersonalizado(codigo);
                almacen = HAgente.ObtenerAlmacenPorSucursalId(Sesion.IdSucursal).Select("ID = " + producto);
            }
            // Example: 2 pieces give an importe of 200 and a PrecioBruto of round(200 / 1.16, 2) =
            // 172.41.
            double importe = 100 * piezas;
            Hashtable linea = new Hashtable
            {
                { "Importe", importe }, { "IdProducto", producto }, { "CantidadProducto", piezas }, { "PrecioBruto", Math.Round(importe / 1.16, 2) },
                { "IDALMACENRUTA", almacen[0]["AlmacenId"] }, { "CANTIDADALMACENRUTA", almacen[0]["CantidadProductos"] },
                { "DescuentoA", "0" }, { "DescuentoB", "0" }, { "DescuentoC", "0" }, { "LimiteDescuento", "0" }, { "PrecioVendidoPromocion", importe }
            };
            int id = HAgente.CrearPedido("Activo", cliente, importe, "", new[] { linea }, HAgente.IdAgenteAsignado, Sesion.IdSucursal, -1, metodo, 1, 0, 0, 0, "", "Sin Asignar", false, false, 0, 0);
            Assert.True(id > 0);
            Assert.True(HAgente.CrearAbono(id, pagado, metodo, ""));
            // Only a payment that covers the total also passes NOW(), which is what the chFechaLiq
            // filter later tells apart.
            Assert.True(pagado >= importe ? HAgente.EditarPedido(id, null, "Activo", "NOW()") : HAgente.EditarPedido(id, null, "Activo"));
            return id;
        }

        /// <summary>
        /// Ids are sorted ascending, so the grid's row order doesn't matter, and expected arrays
        /// list orders in creation order.
        /// </summary>
        private static int[] Ids(listar_pedidos1 f) =>
            f.dgvPedidos.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["dgvcIdPedido"].Value)).OrderBy(i => i).ToArray();

        private static string Texto(listar_pedidos1 f, string etiqueta) => Forma.Campo<Label>(f, etiqueta).Text;

        [Fact]
        public void AbrirLaListaNormalYLaDeConsignaYRefrescarlas()
        {
            Sesion.Iniciar();
            int normal = Pedido(2, 200, 1);
            int consigna = Pedido(1, 100, 1);
            // Setting IdAlmacenGeneralTraspaso is what moves this order from the normal list into
            // the consignment list.
            Sesion.Ejecutar("UPDATE pedidos1 SET IdAlmacenGeneralTraspaso = 71 WHERE Id = " + consigna);

            var lista = new listar_pedidos1(false);
            var listaConsigna = new listar_pedidos1(true);
            Assert.Equal(new[] { normal }, Ids(lista));
            Assert.Equal(new[] { consigna }, Ids(listaConsigna));
            Assert.Equal("Listar Consigna", listaConsigna.Text);

            int nuevo = Pedido(1, 100, 2);
            // The order added after both forms were built is checked only after refreshing, and it
            // appears in the normal list alone.
            Forma.Llamar(lista, "btnRefresh_Click", null, EventArgs.Empty);
            Forma.Llamar(listaConsigna, "btnRefresh_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { normal, nuevo }, Ids(lista));
            Assert.Equal(new[] { consigna }, Ids(listaConsigna));
        }

        [Fact]
        public void AbrirUnPedidoYSusProductosDesdeLaLista()
        {
            Sesion.Iniciar();
            Pedido(2, 150, 1);
            var f = new listar_pedidos1(false);
            // El Id que dgvPedidos_CellMouseDoubleClick y dgvPedidos_CellClick (columna Productos) pasan a los diálogos
            int id = (int)f.dgvPedidos.Rows[0].Cells["dgvcIdPedido"].Value;

            var vista = new visualizar_pedidos1(id);
            // 200 ordered, 150 paid: 50 remains.
            Assert.Equal(50, vista.Restante);
            vista.btnAbonar_Click(null, null);
            // After the payment and a refresh, the grid shows nothing remaining and the method 1
            // total is 150 + 50 = 200.
            Forma.Llamar(f, "btnRefresh_Click", null, EventArgs.Empty);
            Assert.Equal(0.0, f.dgvPedidos.Rows[0].Cells["PrecioRestante"].Value);
            Assert.Equal(200.0.ToString("C"), Texto(f, "lblMetodoPago1"));

            var productos = new ver_productos1(id, null);
            productos.Show();
            // A single line holding the order's 2 pieces.
            Assert.Equal(2, Convert.ToInt32(productos.dgProductos.Rows.Cast<DataGridViewRow>().Single().Cells["CantidadProducto"].Value));
            productos.Close();
        }

        [Fact]
        public void FiltrarPorCadaCajaYFechasConLosTotalesPorMetodoDePago()
        {
            Sesion.Iniciar();
            int luis = ClientesTests.CrearCliente("Luis", "Gómez");
            // The paid order has 2 pieces and 200 paid by method 1 for the new client; the partial
            // one has 1 piece and 60 of 100 paid by method 2.
            int pagado = Pedido(2, 200, 1, luis);
            int parcial = Pedido(1, 60, 2);
            // Backdating the partial order by ten days gives the date filters below something to
            // exclude.
            Sesion.Ejecutar("UPDATE pedidos1 SET FechaCreacion = NOW() - INTERVAL 10 DAY WHERE Id = " + parcial);
            string idParcial = Sesion.Consultar("SELECT IdPersonalizado FROM pedidos1 WHERE Id = " + parcial).Rows[0][0].ToString();

            var f = new listar_pedidos1(false);
            f.Show();
            Assert.Equal(new[] { pagado, parcial }, Ids(f));
            DataGridViewRow fila = f.dgvPedidos.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["dgvcIdPedido"].Value.Equals(parcial));
            Assert.Equal("Multipago", fila.Cells["metodo"].Value);
            Assert.Equal(40.0, fila.Cells["PrecioRestante"].Value);
            // Totals: method 1 is 200, method 2 is 60, paid is 260 of the 300 in importe, with 40
            // outstanding across the 2 orders.
            Assert.Equal(200.0.ToString("C"), Texto(f, "lblMetodoPago1"));
            Assert.Equal(60.0.ToString("C"), Texto(f, "lblMetodoPago2"));
            Assert.Equal(260.0.ToString("C"), Texto(f, "lblVentaAbonada"));
            Assert.Equal(300.0.ToString("C"), Texto(f, "lblImporte"));
            Assert.Equal(40.0.ToString("C"), Texto(f, "lblRestante"));
            Assert.Equal("2", Texto(f, "lblPedidos"));

            // Item3 is the single order the value should match, or 0 when it matches both orders.
            foreach (var filtro in new[] { Tuple.Create("txtCliente", "Luis", pagado), Tuple.Create("txtIdpedido", idParcial, parcial),
                Tuple.Create("txtVendedor", "Ana Pérez", 0), Tuple.Create("txtSucursal", "Matriz", 0), Tuple.Create("txtUsuario", "Ana", 0),
                Tuple.Create("txtCanal", "no asignado", 0), Tuple.Create("txtAgente", "Venta en Sucursal", 0) })
            {
                TextBox caja = Forma.Campo<TextBox>(f, filtro.Item1);
                caja.Text = filtro.Item2;
                Assert.Equal(filtro.Item3 == 0 ? new[] { pagado, parcial } : new[] { filtro.Item3 }, Ids(f));
                // A leading "x" must empty the list, so the filter fails on text it doesn't
                // contain; clearing the box restores both orders before the next filter.
                caja.Text = "x" + filtro.Item2;
                Assert.Empty(Ids(f));
                caja.Text = "";
            }

            // With chRango on and the start one day back, the ten-day-old partial order and its
            // method 2 total drop out.
            Forma.Campo<DateTimePicker>(f, "dtpDesde").Value = DateTime.Today.AddDays(-1);
            Forma.Campo<CheckBox>(f, "chRango").Checked = true;
            Assert.Equal(new[] { pagado }, Ids(f));
            Assert.Equal(0.0.ToString("C"), Texto(f, "lblMetodoPago2"));
            // Today minus ten days is midnight, which is earlier than NOW() minus ten days, so the
            // partial order is back in range.
            Forma.Campo<DateTimePicker>(f, "dtpDesde").Value = DateTime.Today.AddDays(-10);
            Assert.Equal(new[] { pagado, parcial }, Ids(f));
            // chFechaLiq filters on the liquidation date, which only the fully paid order
            // received.
            Forma.Campo<CheckBox>(f, "chFechaLiq").Checked = true;
            Assert.Equal(new[] { pagado }, Ids(f));

            Forma.Llamar(f, "btnLimpiar_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { pagado, parcial }, Ids(f));
            Forma.Campo<CheckBox>(f, "chTipoFac").Checked = true;
            Forma.Campo<ComboBox>(f, "cbTipoFact").Text = "Sin Especificación";
            Assert.Equal(new[] { pagado }, Ids(f));

            Assert.True(HAgente.editarTipoFacturacion("Efectivo", pagado));
            // Refresh reloads the data, so the grid sees the new billing type before the combo
            // filters by it.
            Forma.Llamar(f, "btnRefresh_Click", null, EventArgs.Empty);
            Forma.Campo<ComboBox>(f, "cbTipoFact").Text = "Efectivo";
            Assert.Equal(new[] { pagado }, Ids(f));
            Forma.Campo<CheckBox>(f, "txtAuditoria").Checked = true;
            Assert.Equal(new[] { parcial }, Ids(f));
            f.Close();
        }

        /// <summary>
        /// Calls the context-menu handler with the named menu item as sender, as a click on that
        /// item would.
        /// </summary>
        private static void Menu(listar_pedidos1 f, string item) => Forma.Llamar(f, "contextMenuClickEvent", Forma.Campo<MenuItem>(f, item), EventArgs.Empty);

        // Reimprime el ticket del pedido seleccionado con la impresora configurada y devuelve lo que recibió su cola, sin espacios repetidos
        private static string[] Reimprimir(listar_pedidos1 f, OptionsManager.PosPrinters impresora, string cola)
        {
            long antes = ImpresorasTests.Tamano(cola);
            short configurada = HAgente._impresora;
            // The chosen printer is swapped in only for this call and restored in finally, so a
            // failed print leaves the shared HAgente._impresora as it was for later tests.
            HAgente._impresora = (short)impresora;
            try { Menu(f, "miTicket"); }
            finally { HAgente._impresora = configurada; }
            // Runs of spaces collapse to one, so a label and its amount compare regardless of
            // column padding.
            return ImpresorasTests.TextoImpreso(ImpresorasTests.Recibido(cola, antes)).Select(l => string.Join(" ", l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))).ToArray();
        }

        [Fact]
        public void ReimprimirElTicketDelPedido()
        {
            Sesion.Iniciar();
            int id = Pedido(2, 150, 1, ClientesTests.CrearCliente("Luis", "Gómez"));
            var f = new listar_pedidos1(false);
            f.Show();

            string[] ticket = Reimprimir(f, OptionsManager.PosPrinters.EC_Line, "EC_Printer_EC-PM-80320");
            // The header line carries the branch and the order Id.
            Assert.Contains("S:" + Sesion.IdSucursal + " P:" + id, ticket);
            Assert.Contains("TOTAL $200.00", ticket);
            // 200 total, 150 paid, 50 pending.
            Assert.Contains("ABONADO $150.00", ticket);
            Assert.Contains("SALDO PENDIENTE $50.00", ticket);
            Assert.Contains("Cliente: Luis Gómez", ticket);
            ticket = Reimprimir(f, OptionsManager.PosPrinters.Epson, "EPSON_TM-T20II_Receipt5");
            Assert.Contains("TOTAL $200.00", ticket);
            Assert.Contains("SALDO PENDIENTE $50.00", ticket);
            f.Close();
        }

        /// <summary>
        /// Current stock of the shared product in the session's branch.
        /// </summary>
        private static decimal Existencia() => Convert.ToDecimal(HAgente.ObtenerAlmacenPorSucursalId(Sesion.IdSucursal).Select("ID = " + producto)[0]["CantidadProductos"]);

        [Fact]
        public void CambiarElClienteYBorrarElPedidoDejanFueraSuImportePeroNoSusAbonos()
        {
            Sesion.Iniciar();
            int borrado = Pedido(3, 300, 1);
            int otro = Pedido(1, 100, 2);
            int rosa = ClientesTests.CrearCliente("Rosa", "Díaz");
            var f = new listar_pedidos1(false);
            decimal existencia = Existencia();

            // Lo que hacen "Cambiar Cliente" (tras el selector de clientes) y "Borrar Pedido" (tras confirmar)
            Assert.True(HAgente.EditarPedido(borrado, null, null, null, rosa, -1, -1));
            Assert.True(HAgente.EditarPedido(borrado, null, "Borrado"));
            Forma.Llamar(f, "btnRefresh_Click", null, EventArgs.Empty);

            // Deleting the order returns its 3 pieces to stock.
            Assert.Equal(existencia + 3, Existencia());
            Assert.Equal(new[] { otro }, Ids(f));
            Forma.Campo<ComboBox>(f, "cbStatus").Text = "Borrado";
            Assert.Equal(new[] { borrado }, Ids(f));
            Assert.Equal("Rosa Díaz ", f.dgvPedidos.Rows[0].Cells["nomCliente"].Value);
            Forma.Campo<ComboBox>(f, "cbStatus").Text = "TODOS";
            Assert.Equal(new[] { borrado, otro }, Ids(f));
            Assert.Equal(100.0.ToString("C"), Texto(f, "lblImporte"));
            Assert.Equal(400.0.ToString("C"), Texto(f, "lblVentaAbonada"));
            Assert.Equal((-300.0).ToString("C"), Texto(f, "lblRestante"));
        }

        [Fact]
        public void PedidoConsignaConLosProductosDeLosPedidosListados()
        {
            Sesion.Iniciar();
            Pedido(2, 200, 1);
            Pedido(1, 100, 2);
            var f = new listar_pedidos1(false);

            // btnConsigna_Click antes de su mensaje
            DataTable productos = (DataTable)Forma.Llamar(f, "productospedidos", Ids(f));
            // The assertions below read 1031 back as IdCliente, 70 as IdSucursal and 17 as the
            // lines' LicenciaId.
            int consigna = Pedidos.CrearPedidoConsigna("Activo", 1031, -1, "", 0, productos, 70, -1, 17);
            Assert.True(consigna > 0);
            Assert.True(HAgente.CrearAbono(consigna, 300, 5, ""));

            DataRow lineas = Sesion.Consultar("SELECT COUNT(*) Lineas, SUM(CantidadProducto) Piezas, SUM(Importe) Importe, MIN(LicenciaId) Licencia FROM productos_pedidos WHERE IdPedido = " + consigna).Rows[0];
            // The two orders' lines stay separate: 2 lines, 2 + 1 = 3 pieces and 200 + 100 = 300.
            // MySQL returns COUNT as BIGINT and SUM as DECIMAL, hence 2L and 3m.
            Assert.Equal(new object[] { 2L, 3m, 300m, 17 }, lineas.ItemArray);
            DataRow pedido = Sesion.Consultar("SELECT p.IdCliente, p.IdSucursal, a.CantidadDinero, a.MetodoPago FROM pedidos1 p JOIN abonos a ON a.IdPedido = p.Id WHERE p.Id = " + consigna).Rows[0];
            Assert.Equal(new object[] { 1031, 70, 300m, 5 }, pedido.ItemArray);
        }

        [Fact]
        public void ExportarLaListaAExcel()
        {
            Sesion.Iniciar();
            int id = Pedido(2, 200, 1, ClientesTests.CrearCliente("Luis", "Gómez"));
            var f = new listar_pedidos1(false);
            string ruta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Pedidos" + System.IO.Path.GetRandomFileName() + ".xlsx");

            // btnExportExcel_Click sin el diálogo de guardar
            DataTable tabla = (DataTable)Forma.Llamar(f, "DataGridViewToDataTable", f.dgvPedidos, "Pedidos", true, 0);
            ExcelManager.EMExport.ExportarAExcel(tabla, new List<Hashtable>(), "Pedidos", ruta);

            var hoja = new ExcelManager.EMImportar().ImportarDesdeExcel(ruta);
            // The exported table keeps every grid column.
            Assert.Equal(f.dgvPedidos.Columns.Count, hoja.Columns.Count);
            // Cells read back from the sheet are strings, so the Id and the 200 total are compared
            // as text.
            Assert.Equal(id.ToString(), hoja.Rows.Cast<DataRow>().Single()["Id"]);
            Assert.Equal("Luis Gómez ", hoja.Rows[0]["Cliente"]);
            Assert.Equal("200", hoja.Rows[0]["Precio Total"]);
        }
    }
}
