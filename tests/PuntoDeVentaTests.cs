/*
 * Drives the point-of-sale window crear_pedidos1 and the windows around it (discounts, card
 * number, returns, payments, invoice data, budgets). It checks what a sale writes to the database
 * and sends to printers. Products and clients are inserted with raw SQL through Sesion, so each
 * test sets prices, taxes, tiers and stock exactly. Venta opens a sale ready to charge, and
 * Agregar adds a line by code. Handlers are called directly or by reflection. Results are read
 * from labels, grid cells and the pedidos1, productos_pedidos, abonos and almacen_general tables,
 * or from printer spool files, the Star port capture and a PDF in the temp folder.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    public class PuntoDeVentaTests
    {
        /// <summary>
        /// Invariant culture keeps "." as the decimal separator in the SQL text whatever the
        /// machine's culture, so 90.5 never becomes 90,5.
        /// </summary>
        private static string Num(decimal d) => d.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Inserts an active product with the same price in all four price columns, IVA 1, IEPS 0,
        /// QR "QR" plus the code, and volume percentages prefA to prefD of 10, 20, 30 and 40.
        /// ajustes is a raw SET clause applied afterwards, for example "IVA = 0" or a full set of
        /// tiers.
        /// </summary>
        internal static int Producto(string codigo, decimal precio, int existencia, string ajustes = null)
        {
            Sesion.Ejecutar("INSERT INTO productos (Status, LicenciaId, CodPersonalizado, Nombre, Descripcion, tipoPrecio, LimiteDescuento, PrecioUnico, " +
                "PrecioTemporal, PrecioDigital, PrecioExpo, SA, SB, SC, prefA, prefB, prefC, prefD, IVA, IEPS, QR, IdMarca) VALUES ('Activo', " +
                Sesion.IdLicencia + ", '" + codigo + "', 'Producto " + codigo + "', '', 1, '0000', " + Num(precio) + ", " + Num(precio) + ", " + Num(precio) +
                ", " + Num(precio) + ", 0, 0, 0, 10, 20, 30, 40, 1, 0, 'QR" + codigo + "', 0)");
            // The new id is taken as the highest id, which holds only while nothing else inserts
            // products at the same time.
            int id = Convert.ToInt32(Sesion.Consultar("SELECT MAX(Id) FROM productos").Rows[0][0]);
            if (ajustes != null)
                Sesion.Ejecutar("UPDATE productos SET " + ajustes + " WHERE Id = " + id);
            // The stock row is created for the session's branch only.
            Sesion.Ejecutar("INSERT INTO almacen_general (TotalSucursal, IdSucursal, IdProducto, LicenciaId) VALUES (" + existencia + ", " + Sesion.IdSucursal +
                ", " + id + ", " + Sesion.IdLicencia + ")");
            return id;
        }

        private static int Cliente(string nombre, string tipoPrecio, decimal saldo = 0, bool primeraCompra = false)
        {
            // primeraCompra is stored in the descuento column as 1 or 0. The fixed surnames make
            // the window list a client as, for example, "Berta Ruiz Vega".
            Sesion.Ejecutar("INSERT INTO clientes (Status, Nombre, ApellidoPaterno, ApellidoMaterno, LicenciaId, TipoPrecio, Saldo, descuento) VALUES ('Activo', '" +
                nombre + "', 'Ruiz', 'Vega', " + Sesion.IdLicencia + ", '" + tipoPrecio + "', " + Num(saldo) + ", " + (primeraCompra ? 1 : 0) + ")");
            // The new client id is taken as the highest id, the same way as for products.
            return Convert.ToInt32(Sesion.Consultar("SELECT MAX(Id) FROM clientes").Rows[0][0]);
        }

        /// <summary>
        /// Invokes an instance method of any visibility by name and returns its result, which the
        /// budget test casts to int.
        /// </summary>
        private static object Llamar(object forma, string metodo, params object[] argumentos) =>
            forma.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(forma, argumentos);

        /// <summary>
        /// A sale for the "Matriz" branch with the first agent and rbSaltar ticked is the state the
        /// sale tests start from.
        /// </summary>
        internal static crear_pedidos1 Venta()
        {
            var venta = new crear_pedidos1();
            venta.cbSucursal.Text = "Matriz";
            venta.cbAgenteVenta.SelectedIndex = 0;
            venta.rbSaltar.Checked = true;
            return venta;
        }

        /// <summary>
        /// Adds a line the way a user does: code mode, code typed, Enter to look it up, then
        /// quantity and Add. Enter comes first because the lookup sets UDCantidad.Maximum to the
        /// product's stock, as the first sale test shows.
        /// </summary>
        internal static void Agregar(crear_pedidos1 venta, string codigo, int cantidad)
        {
            venta.rbCodigo.Checked = true;
            venta.txtCodigo.Text = codigo;
            Llamar(venta, "CheckEnter", venta.txtCodigo, new KeyEventArgs(Keys.Enter));
            venta.UDCantidad.Value = cantidad;
            venta.btnAgregar_Click(null, null);
        }

        /// <summary>
        /// Reads a grid cell as a decimal rounded to cents, so a tier total such as 6 × 90.50
        /// compares as exactly 543.
        /// </summary>
        private static decimal Celda(crear_pedidos1 venta, int fila, string columna) =>
            Math.Round(Convert.ToDecimal(venta.dgProductos.Rows[fila].Cells[columna].Value), 2);

        [Fact]
        public void CobrarUnaVentaCreaElPedidoDescuentaElAlmacenYRegistraElPago()
        {
            Sesion.Iniciar();
            // Price 100 and stock 5. Two pieces cost 200 plus 16 % tax, which is 232.
            int producto = Producto("V1", 100m, 5);
            var venta = Venta();
            venta.rbCodigoQR.Checked = true;
            venta.txtCodigoQr.Text = "QRV1";
            Llamar(venta, "CheckEnter", venta.txtCodigoQr, new KeyEventArgs(Keys.Enter));
            // The QR lookup caps the quantity at the stock of 5.
            Assert.Equal(5, venta.UDCantidad.Maximum);
            venta.UDCantidad.Value = 2;
            venta.btnAgregar_Click(null, null);
            venta.txtRecibido.Text = "200";
            // Receiving 200 against 232 leaves -32 in change and keeps charging disabled.
            // Receiving 250 gives 18 and enables it.
            Assert.Equal("-$32.00", venta.lblCambio1.Text);
            Assert.False(venta.btnCrear.Enabled);
            venta.txtRecibido.Text = "250";
            Assert.Equal("$232.00", venta.lblTotal.Text);
            Assert.Equal("$18.00", venta.lblCambio1.Text);
            // lblModelos shows the 2 pieces of the single product.
            Assert.Equal("2", venta.lblModelos.Text);
            Assert.True(venta.btnCrear.Enabled);

            venta.btnCrear_Click(null, null);

            // The session's license holds exactly this one order.
            DataRow pedido = Sesion.Consultar("SELECT * FROM pedidos1 WHERE LicenciaId = " + Sesion.IdLicencia).Rows.Cast<DataRow>().Single();
            Assert.Equal("Activo", pedido["Status"]);
            Assert.Equal(232m, pedido["ImporteTotal"]);
            Assert.NotEqual(DBNull.Value, pedido["FechaLiquidacion"]);
            DataRow linea = Sesion.Consultar("SELECT * FROM productos_pedidos WHERE IdPedido = " + pedido["Id"]).Rows.Cast<DataRow>().Single();
            Assert.Equal(producto, linea["IdProducto"]);
            Assert.Equal(2, linea["CantidadProducto"]);
            Assert.Equal(200m, linea["PrecioBruto"]);
            // Stock 5 minus the 2 sold leaves 3.
            Assert.Equal(3, Sesion.Consultar("SELECT TotalSucursal FROM almacen_general WHERE IdProducto = " + producto).Rows[0][0]);
            // The whole total is recorded as a single payment on the order.
            Assert.Equal(232m, Sesion.Consultar("SELECT CantidadDinero FROM abonos WHERE IdPedido = " + pedido["Id"]).Rows[0][0]);
            // After charging, the grid is emptied but the branch is kept for the next sale.
            Assert.Equal(0, venta.dgProductos.Rows.Count);
            Assert.Equal("Matriz", venta.cbSucursal.Text);
        }

        [Fact]
        public void LaSucursalCargaSuAlmacenYLasFotosDelServidorDeImagenesQueAgreganElProducto()
        {
            Sesion.Iniciar();
            int a = Producto("F1", 50m, 4), b = Producto("F2", 60m, 0);
            // F1 has three image rows and F2 has two, each repeating one name. F2 has no stock.
            Sesion.Ejecutar("INSERT INTO imagenes_producto (IdProducto, NombreFoto) VALUES (" + a + ", 'f1.png'), (" + a + ", 'f1.png'), (" + a + ", 'f1.png'), (" + b + ", 'f2.png'), (" + b + ", 'f2.png')");
            var pedidas = new System.Collections.Concurrent.ConcurrentBag<string>();
            // A local HTTP listener answers every request with the same 4×4 PNG and records the
            // requested paths.
            var servidor = new System.Net.HttpListener();
            servidor.Prefixes.Add("http://127.0.0.1:8931/");
            servidor.Start();
            var png = new System.IO.MemoryStream();
            new System.Drawing.Bitmap(4, 4).Save(png, System.Drawing.Imaging.ImageFormat.Png);
            new Thread(() =>
            {
                // GetContext throws once the listener is stopped. The catch drops that request,
                // and the loop ends because IsListening turns false. As a background thread it
                // does not keep the process alive.
                while (servidor.IsListening)
                    try
                    {
                        var c = servidor.GetContext();
                        pedidas.Add(c.Request.Url.AbsolutePath);
                        c.Response.OutputStream.Write(png.ToArray(), 0, (int)png.Length);
                        c.Response.Close();
                    }
                    catch { }
            }) { IsBackground = true }.Start();
            // The window builds image URLs from Subdominio, so pointing it at the listener makes
            // the requests land there. The finally block resets it.
            ArchivoConfiguracion.config.Subdominio = "127.0.0.1:8931";
            try
            {
                var venta = Venta();

                Assert.Equal(Sesion.IdSucursal, venta.IdSucursal);
                // Both products are loaded into the branch store table, including F2 with no
                // stock.
                Assert.Equal(2, venta.dtAlmacenSucursal.Rows.Count);
                Assert.Contains("/frontend/web/img/productos/f1.png", pedidas);
                var grid = (DataGridView)typeof(crear_pedidos1).GetField("dgTopProductos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(venta);
                // Cell 0 of the first top-product row holds F1's QR.
                Assert.Equal("QRF1", grid.Rows[0].Cells[0].Value);
                // Clicking that row's second cell loads F1 as the code and its stock of 4 as the
                // quantity limit.
                Llamar(venta, "dgTopProductos_CellClick", grid, new DataGridViewCellEventArgs(1, 0));
                Assert.Equal("F1", venta.txtCodigo.Text);
                Assert.Equal(4, venta.UDCantidad.Maximum);
            }
            finally
            {
                servidor.Stop();
                ArchivoConfiguracion.config.Subdominio = "127.0.0.1";
            }
        }

        [Fact]
        public void ElTipoDePrecioDelClienteDescuentaSuPorcentajeSalvoConLimiteDeDescuento()
        {
            Sesion.Iniciar();
            Producto("T1", 100m, 10);
            // T2's LimiteDescuento of "1000" keeps it out of the client discount, as the price of
            // 100 below shows.
            Producto("T2", 100m, 10, "LimiteDescuento = '1000'");
            Cliente("Berta", "B");
            var venta = Venta();
            Agregar(venta, "T1", 1);
            Agregar(venta, "T2", 1);

            // Choosing the client reprices the lines. Type B takes prefB, 20 %, so T1 drops to 80
            // while T2 stays at 100: (80 + 100) × 1.16 = 208.80.
            venta.cbCliente.Text = "Berta Ruiz Vega";

            Assert.Equal(80m, Celda(venta, 0, "PrecioBruto"));
            Assert.Equal(100m, Celda(venta, 1, "PrecioBruto"));
            Assert.Equal("$208.80", venta.lblTotal.Text);
        }

        [Fact]
        public void ElPrecioPorRangoEsElDelMayorRangoQueAlcanzaLaCantidad()
        {
            Sesion.Iniciar();
            // R1 tiers start at 1 for 100, at 5 for 90.50 and at 10 for 80. R2 has one tier,
            // starting at 5 for 50.
            Producto("R1", 0m, 20, "tipoPrecio = 2, SA = 1, RangoMinA = 1, PrecioA = 100, SB = 1, RangoMinB = 5, PrecioB = 90.50, SC = 1, RangoMinC = 10, PrecioC = 80");
            Producto("R2", 0m, 20, "tipoPrecio = 2, SA = 1, RangoMinA = 5, PrecioA = 50");
            var venta = Venta();

            // A tier price keeps its cents.
            Agregar(venta, "R1", 6);
            // Six pieces reach the tier starting at 5: 6 × 90.50 = 543.
            Assert.Equal(543m, Celda(venta, 0, "PrecioBruto"));
            // Adding the same code again merges into the existing row. Ten pieces reach the tier
            // starting at 10: 10 × 80 = 800.
            Agregar(venta, "R1", 4);
            Assert.Equal(10, venta.dgProductos.Rows[0].Cells["Cantidad"].Value);
            Assert.Equal(800m, Celda(venta, 0, "PrecioBruto"));

            // A quantity below every minimum gets no price, not the row above's.
            Agregar(venta, "R2", 1);
            // One piece is below R2's only minimum of 5, so the line gets a price of 0.
            Assert.Equal(0m, Celda(venta, 1, "PrecioBruto"));
        }

        [Fact]
        public void LaPromocionRegalaUnaPiezaDeCadaTresEmpezandoPorLaMasBarata()
        {
            Sesion.Iniciar();
            Producto("P1", 100m, 10);
            Producto("P2", 50m, 10);
            var venta = Venta();
            // With proA true, one piece in three is free, the cheapest first. Pieces of 100, 100
            // and 50 make P2 free, and the total is 200 × 1.16 = 232.
            venta.proA = true;

            Agregar(venta, "P1", 2);
            Agregar(venta, "P2", 1);

            DataGridViewRow barata = venta.dgProductos.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["dgcCodigo"].Value.ToString() == "P2");
            Assert.Equal(0m, Math.Round(Convert.ToDecimal(barata.Cells["PrecioBruto"].Value), 2));
            Assert.Equal("$232.00", venta.lblTotal.Text);
        }

        [Fact]
        public void ElIvaYElIepsSeCalculanSobreElPrecioBruto()
        {
            Sesion.Iniciar();
            // I1 also carries IEPS, and I2 carries no IVA.
            Producto("I1", 100m, 5, "IEPS = 1");
            Producto("I2", 100m, 5, "IVA = 0");
            var venta = Venta();

            Agregar(venta, "I1", 1);
            Agregar(venta, "I2", 1);

            // I1's line is 100 plus 96 in taxes. I2 stays at 100, so taxes total 96 and the sale
            // total is 196 + 100 = 296.
            Assert.Equal(196m, Celda(venta, 0, "Importe"));
            Assert.Equal(96m, Celda(venta, 0, "IVAIEPS"));
            Assert.Equal(100m, Celda(venta, 1, "Importe"));
            Assert.Equal("$96.00", venta.lblImpuestos.Text);
            Assert.Equal("$296.00", venta.lblTotal.Text);
        }

        [Fact]
        public void LosDescuentosDelPedidoSeEncadenanYLosDeProductoVanALasFilasMarcadas()
        {
            Sesion.Iniciar();
            Producto("D1", 100m, 5);
            Producto("D2", 100m, 5);
            var venta = Venta();
            Agregar(venta, "D1", 1);
            Agregar(venta, "D2", 1);
            // The discount window acts on the sale through frmTrigger. Its private arrays of boxes
            // are read by reflection.
            var descuentos = new descuentos_pedidos { frmTrigger = venta };
            var marcas = (CheckBox[])typeof(descuentos_pedidos).GetField("chPedido", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(descuentos);
            var alPedido = (NumericUpDown[])typeof(descuentos_pedidos).GetField("nudPedido", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(descuentos);
            var aProductos = (NumericUpDown[])typeof(descuentos_pedidos).GetField("nudProducto", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(descuentos);
            // Two order discounts, 10 % and 5 %, are chained: 100 × 0.90 × 0.95 = 85.50. Product
            // discounts of 20 % at index 0 and 50 % at index 2 are typed as well.
            marcas[0].Checked = marcas[1].Checked = true;
            alPedido[0].Value = 10;
            alPedido[1].Value = 5;
            aProductos[0].Value = 20;
            aProductos[2].Value = 50;

            descuentos.btnAceptar_Click(null, null);
            // CalcularPreciosPorCliente applies the accepted discounts to the lines.
            venta.CalcularPreciosPorCliente();
            // Row 1 is ticked for discount C, the 50 %: 85.50 × 0.5 = 42.75. Row 0 has no product
            // discount ticked, so it stays at 85.50.
            venta.dgProductos.Rows[1].Cells["dgcDescuentoC"].Value = true;
            Llamar(venta, "dgProductos_CellContentClick", venta.dgProductos, new DataGridViewCellEventArgs(venta.dgcDescuentoC.Index, 1));

            Assert.False(venta.dgcDescuentoC.ReadOnly);
            Assert.Equal(85.5m, Celda(venta, 0, "PrecioBruto"));
            Assert.Equal(42.75m, Celda(venta, 1, "PrecioBruto"));

            // Each product row keeps only the discounts ticked on it, also after a box is unticked.
            venta.dgProductos.Rows[0].Cells["dgcDescuentoC"].Value = false;
            venta.txtRecibido.Text = "200";
            venta.btnCrear_Click(null, null);
            // Rows come back in insert order. Row 0, unticked before saving, stores no discount,
            // and row 1 stores 50 on DescuentoC.
            var guardados = Sesion.Consultar("SELECT DescuentoA, DescuentoC FROM productos_pedidos WHERE IdPedido = (SELECT MAX(Id) FROM pedidos1) ORDER BY Id").Rows;
            Assert.Equal(new[] { 0m, 0m, 0m, 50m }, new[] { guardados[0][0], guardados[0][1], guardados[1][0], guardados[1][1] }.Select(Convert.ToDecimal));
        }

        [Fact]
        public void ElClienteConSaldoDeMembresiaPagaConElYSuSaldoBaja()
        {
            Sesion.Iniciar();
            // Membership mode is switched on before the window opens.
            HAgente.EsquemaMembresia = true;
            Producto("M1", 100m, 5);
            int cliente = Cliente("Marta", "Sin Tipo", 500m);
            var venta = Venta();
            // Unticking the public sale lets a client be chosen.
            venta.cbVentaPublico.Checked = false;
            venta.cbCliente.Text = "Marta Ruiz Vega";
            Agregar(venta, "M1", 1);

            venta.cbFormaPago.Text = "Saldo Membresía";
            Assert.Equal("Saldo Membresía: $500.00", venta.lblSaldo.Text);
            // Choosing the balance as payment shows it and fills the amount received with the
            // total of 116.
            Assert.Equal("116.00", venta.txtRecibido.Text);
            venta.btnCrear_Click(null, null);

            // The balance drops by the sale: 500 - 116 = 384.
            Assert.Equal(384m, Sesion.Consultar("SELECT Saldo FROM clientes WHERE Id = " + cliente).Rows[0][0]);
            DataRow abono = Sesion.Consultar("SELECT a.* FROM abonos a JOIN pedidos1 p ON p.Id = a.IdPedido WHERE p.IdCliente = " + cliente).Rows.Cast<DataRow>().Single();
            Assert.Equal(4, abono["MetodoPago"]);
            Assert.Equal(116m, abono["CantidadDinero"]);
        }

        [Fact]
        public void LaVentaSeNiegaSinExistenciaYUnaVentaIgualSeReconoceDuplicada()
        {
            Sesion.Iniciar();
            int producto = Producto("N1", 100m, 3);
            var venta = Venta();
            Agregar(venta, "N1", 2);
            // Stock is cut to 0 in the database only, so the window's check before charging fails.
            Sesion.Ejecutar("UPDATE almacen_general SET TotalSucursal = 0 WHERE IdProducto = " + producto);
            Assert.False(venta.verificarExistenciaProductos());

            Sesion.Ejecutar("UPDATE almacen_general SET TotalSucursal = 3 WHERE IdProducto = " + producto);
            venta.txtRecibido.Text = "232";
            venta.btnCrear_Click(null, null);
            // The same call with 3 instead of 2 finds nothing, so the match depends on that value.
            Assert.NotNull(Pedidos.BuscarDuplicado(-1, HAgente.IdAgenteAsignado, 2));
            Assert.Null(Pedidos.BuscarDuplicado(-1, HAgente.IdAgenteAsignado, 3));
        }

        [Fact]
        public void UnaDevolucionCargadaHaceElContrapedidoYPagaLaVentaConSuSaldo()
        {
            Sesion.Iniciar();
            int devuelto = Producto("X1", 100m, 5);
            int nuevo = Producto("X2", 50m, 5);
            var venta = Venta();
            Agregar(venta, "X1", 2);
            venta.txtRecibido.Text = "232";
            venta.btnCrear_Click(null, null);
            int anterior = Convert.ToInt32(Sesion.Consultar("SELECT MAX(Id) FROM pedidos1 WHERE LicenciaId = " + Sesion.IdLicencia).Rows[0][0]);
            // The first order gets its custom id so the return window can find it by that id.
            Sesion.Ejecutar("UPDATE pedidos1 SET IdPersonalizado = '" + Pedidos.GenerarIdPersonalizado(anterior, Sesion.IdSucursal, -1) + "' WHERE Id = " + anterior);

            var devolucion = new DevolucionPedido(-1, Sesion.IdSucursal);
            devolucion.txtPedido.Text = Pedidos.GenerarIdPersonalizado(anterior, Sesion.IdSucursal, -1);
            devolucion.btnBuscar_Click(null, null);
            ((DataTable)devolucion.dgProductos.DataSource).Rows[0]["CantidadRestar"] = 1;
            devolucion.btnConfirmar_Click(null, null);
            Assert.Equal(116m, devolucion.SaldoDevolucion);

            // The loaded return is written into the sale's private devolucionCargada field.
            typeof(crear_pedidos1).GetField("devolucionCargada", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(venta, devolucion);
            Agregar(venta, "X2", 1);
            venta.cbAgenteVenta.SelectedIndex = 0;
            venta.cbFormaPago.Text = "Saldo Devolución";
            venta.txtRecibido.Text = "116";
            venta.btnCrear_Click(null, null);

            // The return creates a counter-order linked to the first order, with a total of -116
            // and a payment of 116.
            DataRow contrapedido = Sesion.Consultar("SELECT Id, ImporteTotal FROM pedidos1 WHERE IdPedidoPadre = " + anterior).Rows.Cast<DataRow>().Single();
            Assert.Equal(-116m, contrapedido["ImporteTotal"]);
            Assert.Equal(116m, Sesion.Consultar("SELECT CantidadDinero FROM abonos WHERE MetodoPago = 10 AND IdPedido = " + contrapedido["Id"]).Rows[0][0]);
            // X1 goes 5 - 2 sold + 1 returned = 4. X2 goes 5 - 1 = 4.
            Assert.Equal(4, Sesion.Consultar("SELECT TotalSucursal FROM almacen_general WHERE IdProducto = " + devuelto).Rows[0][0]);
            Assert.Equal(4, Sesion.Consultar("SELECT TotalSucursal FROM almacen_general WHERE IdProducto = " + nuevo).Rows[0][0]);
            // The new sale, 50 × 1.16 = 58, is paid from the return balance.
            Assert.Equal(58m, Sesion.Consultar("SELECT CantidadDinero FROM abonos a JOIN pedidos1 p ON p.Id = a.IdPedido WHERE a.MetodoPago = 10 AND p.ImporteTotal > 0 AND p.LicenciaId = " + Sesion.IdLicencia).Rows[0][0]);
        }

        [Fact]
        public void ElAbonoQueCubreLoQueFaltaLiquidaElPedido()
        {
            Sesion.Iniciar();
            int producto = Producto("A1", 100m, 5);
            DataRow almacen = Sesion.Consultar("SELECT Id, TotalSucursal FROM almacen_general WHERE IdProducto = " + producto).Rows[0];
            // A line of one piece at 100, or 116 with tax, pointing at the product's store row and
            // its current stock.
            var linea = new System.Collections.Hashtable { { "Importe", 116 }, { "IdProducto", producto }, { "CantidadProducto", 1 }, { "PrecioBruto", 100 },
                { "IDALMACENRUTA", almacen["Id"] }, { "CANTIDADALMACENRUTA", almacen["TotalSucursal"] } };
            int pedido = HAgente.CrearPedido("Activo", -1, 116, "", new[] { linea }, HAgente.IdAgenteAsignado, Sesion.IdSucursal, -1, 1, NoTarjeta: "");
            // 50 paid up front leaves 116 - 50 = 66 outstanding.
            HAgente.CrearAbono(pedido, 50, 1);

            var vista = new visualizar_pedidos1(pedido);
            Assert.Equal(66, vista.Restante);
            // btnAbonar_Click pays what is left, so the order gets a second payment and a
            // settlement date.
            vista.btnAbonar_Click(null, null);

            Assert.Equal(0, vista.Restante);
            Assert.Equal(2, vista.dgAbonos.Rows.Count);
            Assert.NotEqual(DBNull.Value, Sesion.Consultar("SELECT FechaLiquidacion FROM pedidos1 WHERE Id = " + pedido).Rows[0][0]);
        }

        /// <summary>
        /// Size of a printer queue's spool file, taken before the sale so only new output is read.
        /// </summary>
        private static long Largo(string cola) => new System.IO.FileInfo("/var/spool/hydra-impresoras/" + cola).Length;

        private static string Impreso(string cola, long desde, string esperado)
        {
            string texto = "";
            // Polls up to 300 times, 100 ms apart (about 30 s), until the new bytes hold both the
            // expected sequence and the PostScript header. ISO-8859-1 maps each byte to one char,
            // so control bytes survive. The file is opened shared so it can be read while still
            // open for writing.
            for (int i = 0; i < 300 && !(texto.Contains(esperado) && texto.Contains("%!PS")); i++, Thread.Sleep(100))
                using (var archivo = new System.IO.FileStream("/var/spool/hydra-impresoras/" + cola, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    archivo.Position = desde;
                    texto = new System.IO.StreamReader(archivo, System.Text.Encoding.GetEncoding(28591)).ReadToEnd();
                }
            return texto;
        }

        [Theory]
        [InlineData(0, "EPSON_TM-T20II_Receipt5", "\u001bp07y")]
        [InlineData(3, "EC_Printer_EC-PM-80320", "\u001bp\0(?")]
        [InlineData(4, "EC_Printer_EC-PM-80320", "\u001bp\0(?")]
        public void ElTicketSaleEnLaImpresoraConfiguradaYAbreElCajon(short impresora, string cola, string cajon)
        {
            Sesion.Iniciar();
            Producto("K" + impresora, 100m, 5);
            // Each case sets a printer type and expects its drawer sequence in the queue named by
            // cola.
            HAgente.ImpresoraConfigurada = impresora;
            // The generic printer name matches the EC queue used by cases 3 and 4.
            HAgente.NombreImpresoraGenerica = "EC Printer EC-PM-80320";
            var venta = Venta();
            venta.rbTicket.Checked = true;
            Agregar(venta, "K" + impresora, 1);
            venta.txtRecibido.Text = "116";
            long antes = Largo(cola);

            venta.btnCrear_Click(null, null);

            string impreso = Impreso(cola, antes, cajon);
            Assert.Contains(cajon, impreso);
            Assert.Contains("%!PS", impreso);
        }

        [Fact]
        public void ElTicketDeLaMpopSaleEnSuPuertoConElCajon()
        {
            Sesion.Iniciar();
            Producto("S1", 100m, 5);
            HAgente.ImpresoraConfigurada = ArchivoConfiguracion.IMPRESORA_EMPOP_USB;
            // The capture is cleared so only this sale's bytes are read.
            StarMicronics.StarIO.Factory.Escrito.Clear();
            var venta = Venta();
            venta.rbTicket.Checked = true;
            Agregar(venta, "S1", 1);
            venta.txtRecibido.Text = "116";

            venta.btnCrear_Click(null, null);

            string enviado = System.Text.Encoding.UTF8.GetString(StarMicronics.StarIO.Factory.Escrito["usbprn:Star POP10"].ToArray());
            // The ticket lists quantity and code, and ends with the cut followed by the drawer
            // opening.
            Assert.Contains("1  S1", enviado);
            Assert.EndsWith(Ticketmpop.Cortar + Ticketmpop.AbrirCaja, enviado);
        }

        [Fact]
        public void SinTicketLaNotaDeVentaSeGuardaEnPdf()
        {
            Sesion.Iniciar();
            Producto("NV1", 100m, 5);
            var venta = Venta();
            venta.rbPDF.Checked = true;
            Agregar(venta, "NV1", 1);
            venta.txtRecibido.Text = "116";

            venta.btnCrear_Click(null, null);

            int pedido = Convert.ToInt32(Sesion.Consultar("SELECT MAX(Id) FROM pedidos1 WHERE LicenciaId = " + Sesion.IdLicencia).Rows[0][0]);
            // The PDF is saved in the temp folder under "Factura" plus the order's custom id.
            string archivo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Factura" + Pedidos.GenerarIdPersonalizado(pedido, Sesion.IdSucursal, -1) + ".pdf");
            var lector = new iTextSharp.text.pdf.PdfReader(archivo);
            // Page content is decoded with code page 1252 to find plain text. The file is deleted
            // before the asserts, so a failure leaves nothing behind.
            string texto = System.Text.Encoding.GetEncoding(1252).GetString(lector.GetPageContent(1));
            lector.Close();
            System.IO.File.Delete(archivo);
            Assert.Contains("NV1", texto);
            Assert.Contains("$116.00", texto);
        }

        [Fact]
        public void LosDigitosDeLaTarjetaYElClienteLleganAlPedidoYNoALaVentaSiguiente()
        {
            Sesion.Iniciar();
            Producto("C1", 100m, 5);
            int cliente = Cliente("Laura", "Sin Tipo");
            var venta = Venta();
            venta.cbVentaPublico.Checked = false;
            venta.cbCliente.Text = "Laura Ruiz Vega";
            Agregar(venta, "C1", 1);
            // Card digits are entered through numero_tarjeta, which passes them to the sale
            // through frmTrigger.
            var tarjeta = new numero_tarjeta { frmTrigger = venta };
            ((TextBox)typeof(numero_tarjeta).GetField("txtTarjeta", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tarjeta)).Text = "4321";

            tarjeta.btnAceptar_Click(null, null);
            venta.txtRecibido.Text = "116";
            venta.btnCrear_Click(null, null);
            // The window's next sale starts as a public one; its agent is chosen again
            venta.cbAgenteVenta.SelectedIndex = 0;
            Agregar(venta, "C1", 2);
            venta.txtRecibido.Text = "232";
            venta.btnCrear_Click(null, null);

            Assert.Equal(DialogResult.OK, tarjeta.DialogResult);
            DataTable pedidos = Sesion.Consultar("SELECT IdCliente, NoTarjeta FROM pedidos1 WHERE LicenciaId = " + Sesion.IdLicencia + " ORDER BY Id");
            // Flattened rows: the first order has the client and 4321, the second has -1 and an
            // empty card, so neither carried over to the next sale.
            Assert.Equal(new object[] { cliente, "4321", -1, "" }, pedidos.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
        }

        [Fact]
        public void LosDatosDeFacturaElegidosCambianElDiccionarioRecibido()
        {
            var datos = new System.Collections.Generic.Dictionary<string, string> { { "FormaDePago", "01" }, { "MetodoDePago", "PUE" }, { "UsoCfdi", "gastos" } };
            // The dictionary is passed by ref, and the form writes the chosen values back into it
            // on accept.
            var forma = new frmDatosFactura("Efectivo", ref datos);
            var combos = new[] { "cbFormaDePago", "cbMetodoDePago", "cbUsoCfdi" }.Select(c => (ComboBox)typeof(frmDatosFactura).GetField(c, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(forma)).ToArray();
            // The payment form passed in preselects its entry.
            Assert.Equal("Efectivo", combos[0].Text);
            combos[0].Text = "Tarjeta de Débito";
            combos[1].Text = "PPD";
            combos[2].Text = "Por definir";

            forma.btnAceptar_Click(null, null);

            // The form stores codes, not labels: "Tarjeta de Débito" becomes "28" and "Por
            // definir" becomes "por_definir".
            Assert.Equal("28", datos["FormaDePago"]);
            Assert.Equal("PPD", datos["MetodoDePago"]);
            Assert.Equal("por_definir", datos["UsoCfdi"]);
        }

        [Fact]
        public void ElCarritoGuardadoComoPresupuestoApartaSuInventario()
        {
            Sesion.Iniciar();
            int producto = Producto("B1", 100m, 5);
            var venta = Venta();
            Agregar(venta, "B1", 2);
            Assert.True(venta.btnPresupuesto.Enabled);
            // Presupuesto is found by name in the window's assembly and built with the sale as its
            // argument.
            Type presupuesto = typeof(crear_pedidos1).Assembly.GetType("Hydra.Presupuesto");

            // GuardarPresupuesto is called with -1 and returns the id of the stored budget row.
            int id = (int)Llamar(Activator.CreateInstance(presupuesto, venta), "GuardarPresupuesto", -1);

            // The budget is stored as saved, with the cart's 2 × 100 × 1.16 = 232 as its estimated
            // total.
            Assert.Equal(new object[] { "Guardado", 232m }, Sesion.Consultar("SELECT Status, TotalEstimado FROM presupuesto1 WHERE Id = " + id).Rows[0].ItemArray);
            // Saving sets aside the stock: 5 - 2 = 3.
            Assert.Equal(3, Sesion.Consultar("SELECT TotalSucursal FROM almacen_general WHERE IdProducto = " + producto).Rows[0][0]);
        }
    }
}
