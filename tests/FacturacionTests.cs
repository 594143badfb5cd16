/*
 * Tests of electronic invoicing against the service that the static constructor starts from
 * stubs.exe. Each test gets a fresh session and its own fiscal series. The helpers build settled
 * orders, turn an order's lines into a CFDi with a reserved folio through CFDi.ObtenerPartidas,
 * and read back the stored folio and invoicing type. Tests stamp through CFDi.Timbrar or
 * FacturaElectronica.crearCFDI, re-send e-mail, drive listar_pedidos1 while Forma.Responder
 * answers its dialogs, and check the line and total arithmetic on a hand-built table.
 * HAgente.htDatosFiscales is static state that the tests read and, for the token, change and
 * restore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using cydeVex;
using efV3;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    // Invoicing as listar_pedidos1 does it ("Cliente Fiscal": efV3; global invoice and e-mail: cydeVex) against the service stand-in,
    // which runs once per test run in this process through its own entry (stubs.exe, as the README starts it) with the settings of
    // tests/App.config; so stubs.exe is the entry assembly, next to which FacturaElectronica finds requests/.
    public class FacturacionTests
    {
        /// <summary>
        /// Runs once, before the first test of the class. ExecuteAssembly blocks for as long as the
        /// entry point runs, so it gets its own background thread, which will not keep the test
        /// process alive; an HttpListenerException from it just ends that thread.
        /// </summary>
        static FacturacionTests()
        {
            new Thread(() =>
            {
                try { AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs.exe")); } catch (HttpListenerException) { }
            }) { IsBackground = true }.Start();
            int puerto = new Uri(ConfigurationManager.AppSettings["URL_EF_REST"]).Port;
            // Up to 100 connection attempts 50 ms apart, about five seconds. The first accepted
            // connection returns, and the sleep sits in the increment, after each failed try. If
            // none succeeds, the constructor still ends without error.
            for (int i = 0; i < 100; i++, Thread.Sleep(50))
                try { new TcpClient("127.0.0.1", puerto).Close(); return; } catch (SocketException) { }
        }

        /// <summary>
        /// xUnit builds a new instance for every test, so each test runs this and gets a new
        /// session.
        /// </summary>
        public FacturacionTests()
        {
            Sesion.Iniciar();
            // Every test licence has the same RFC and first folio; a series of its own keeps its folios apart in the service
            HAgente.htDatosFiscales["Serie"] = "T" + Sesion.IdLicencia;
        }

        // A settled cash order with one line per (quantity, unit price, gross price); the amount carries 16% VAT
        private static int Pedido(params decimal[][] lineas)
        {
            // Each line is {quantity, unit price, gross price}. A product is inserted at the unit
            // price, formatted invariantly so the SQL gets a decimal point, and its id is read
            // back as the largest product id. Importe is gross times 1.16 rounded to cents: 27.50
            // gives 31.90, and 24.50 gives 28.42.
            Hashtable[] productos = lineas.Select(l =>
            {
                Sesion.Ejecutar("INSERT INTO productos (Status, LicenciaId, CodPersonalizado, Nombre, PrecioUnico, ClaveSAT) VALUES ('Activo', " + Sesion.IdLicencia +
                    ", 'PL-1', 'Playera', " + l[1].ToString(CultureInfo.InvariantCulture) + ", '53101600')");
                return new Hashtable { { "IdProducto", Convert.ToInt32(Sesion.Consultar("SELECT MAX(Id) FROM productos").Rows[0][0]) }, { "CantidadProducto", (int)l[0] },
                    { "PrecioBruto", l[2] }, { "Importe", Math.Round(l[2] * 1.16m, 2) }, { "IDALMACENRUTA", 0 } };
            }).ToArray();
            return HAgente.CrearPedido("Liquidado", 0, 0, "", productos, Sesion.IdUsuario, -1, -1, 1, NoTarjeta: "");
        }

        // As thrFacClien builds it: folio reserved, lines and totals from CFDi.ObtenerPartidas
        private static CFDi FacturaCliente(int idPedido, out string folio)
        {
            // asignarFolio reserves this order's folio from the licence's first folio; the same
            // value becomes folioInterno and is what the order later stores as NoFolio.
            folio = HAgente.asignarFolio(new[] { idPedido }, HAgente.htDatosFiscales["FolioInicial"].ToString());
            Dictionary<string, object> values = CFDi.ObtenerPartidas(new[] { HAgente.ObtenerProductosPedidos(idPedido, -1) }, 0, 0);
            // Modo "1" selects debug, and a zero total discount is sent as null rather than 0.
            // Subtotal, total, transferred tax and lines all come from the same ObtenerPartidas
            // result.
            return new CFDi
            {
                modo = HAgente.htDatosFiscales["Modo"].ToString().Equals("1") ? "debug" : "produccion",
                folioInterno = folio,
                serie = HAgente.htDatosFiscales["Serie"].ToString(),
                subTotal = Convert.ToDecimal(values["subtotal"]),
                descuentos = Convert.ToDecimal(values["totalDescuento"]) == 0m ? (decimal?)null : (decimal?)values["totalDescuento"],
                total = Convert.ToDecimal(values["total"]),
                rfc = HAgente.htDatosFiscales["RFC"].ToString(),
                DatosDePago = new CFDi.SDatosPago { formaDePago = Catalogo.FormaDePago["Efectivo"], metodoDePago = Catalogo.MetodoDePago["PUE"] },
                Receptor = new Receptor
                {
                    rfc = "MOPJ800101AB1", nombre = "Juan Morales Pérez", usoCfdi = Catalogo.UsoCfdi["Gastos en general"],
                    DomicilioFiscal = new DomicilioFiscal { calle = "Juárez", noExterior = "10", colonia = "Centro", municipio = "Puebla", localidad = "Puebla", estado = "Puebla", cp = "72000" }
                },
                Partidas = (List<Partida>)values["Partidas"],
                Impuestos = new CFDi.SImpuestos
                {
                    Totales = new CFDi.STotales { traslados = Convert.ToDecimal(values["totalTraslado"]) },
                    Impuestos = (List<Impuestos>)values["totalesImpuesto"]
                },
                EnviarCFDI = new CFDi.SEnviar { Correos = new List<string> { "juan@cliente.test" }, mensajeCorreo = "Gracias por su preferencia!" }
            };
        }

        private static DataRow PedidoGuardado(int idPedido) => Sesion.Consultar("SELECT NoFolio, TipoFacturacion FROM pedidos1 WHERE Id = " + idPedido).Rows[0];

        [Fact]
        public void LaPruebaDeConexionAceptaSoloLaCuentaDeLaLicencia()
        {
            // The result is the form's last label, and the value swapped below sits in its last
            // text box, in Controls order.
            using (var form = new test_factura())
            {
                Label resultado = form.Controls.OfType<Label>().Last();
                Forma.Clic(form, "btnProbar_Click");
                Assert.Equal("Conexión correcta.", resultado.Text);

                form.Controls.OfType<TextBox>().Last().Text = "otro-token";
                Forma.Clic(form, "btnProbar_Click");
                Assert.StartsWith("El servicio rechazó", resultado.Text);
            }
        }

        [Fact]
        public void FacturaUnPedidoAlClienteFiscal()
        {
            // Two lines: 3 × 10 sold for 27.50, a 2.50 discount, and 2 × 12.25 sold for 24.50, at
            // list price.
            int idPedido = Pedido(new[] { 3m, 10m, 27.50m }, new[] { 2m, 12.25m, 24.50m });
            string folio;
            // Timbrar is asynchronous; Result blocks until the service answers.
            Response.ResponseEF ack = FacturaCliente(idPedido, out folio).Timbrar().Result.AckEnlaceFiscal;

            Assert.Equal("aceptado", ack.estatusDocumento);
            Assert.False(string.IsNullOrEmpty(ack.numeroReferencia));
            // The order is marked only after an accepted stamp, and the stored folio must be the
            // one reserved when the CFDi was built.
            Assert.True(HAgente.editarTipoFacturacion("Cliente Fiscal", idPedido));
            Assert.Equal(folio, PedidoGuardado(idPedido)["NoFolio"].ToString());
            Assert.Equal("Cliente Fiscal", PedidoGuardado(idPedido)["TipoFacturacion"]);
        }

        [Fact]
        public void FacturaGlobalAlPublicoEnGeneral()
        {
            int[] ids = { Pedido(new[] { 1m, 100m, 100m }), Pedido(new[] { 2m, 15.50m, 31m }, new[] { 1m, 8.75m, 8.75m }) };
            DataTable[] tablas = ids.Select(id => HAgente.ObtenerProductosPedidos(id, -1)).ToArray();
            // Subtotal sums the gross prices and total the VAT-inclusive amounts of every line of
            // both orders: 100 + 31 + 8.75 = 139.75 and 116 + 35.96 + 10.15 = 162.11, so the tax
            // passed below is 22.36.
            decimal sub = tablas.Sum(t => t.AsEnumerable().Sum(r => Convert.ToDecimal(r["PrecioBruto"])));
            decimal tot = tablas.Sum(t => t.AsEnumerable().Sum(r => Convert.ToDecimal(r["Importe"])));
            Hashtable htDF = HAgente.htDatosFiscales;
            string folio = HAgente.asignarFolio(ids, htDF["FolioInicial"].ToString());

            var facturaE = new FacturaElectronica(htDF["UsuarioFis"].ToString(), htDF["Token"].ToString());
            // crearCFDI shows a MessageBox on rejection: off the test thread, so that a rejection fails the test instead of blocking it
            var timbrado = Task.Run(() => facturaE.crearCFDI(folio, htDF["Serie"].ToString(), sub, tot, 0.00M, htDF["RFC"].ToString(), "Efectivo",
                "", "Pago en una sola exhibición", "", "", "", "", "", "", "", "", "", "",
                tot - sub, tot - sub, "", "", htDF["Email"].ToString(), "", "", "", "", tablas,
                Convert.ToInt32(htDF["Modo"]), true));
            // A timeout makes the assertion fail rather than hang the run, and crearCFDI must also
            // return true.
            Assert.True(timbrado.Wait(30000) && timbrado.Result);
            // The int[] overload marks every order of the global invoice at once.
            Assert.True(HAgente.editarTipoFacturacion("Publico General", ids));
            Assert.All(ids, id => Assert.Equal("Publico General", PedidoGuardado(id)["TipoFacturacion"]));
        }

        [Fact]
        public void ReenviaElCorreoDeUnaFacturaTimbrada()
        {
            string folio;
            Assert.Equal("aceptado", FacturaCliente(Pedido(new[] { 1m, 50.50m, 50.50m }), out folio).Timbrar().Result.AckEnlaceFiscal.estatusDocumento);
            var facturaE = new FacturaElectronica(HAgente.htDatosFiscales["UsuarioFis"].ToString(), HAgente.htDatosFiscales["Token"].ToString());

            // reenviarEmail returns the service's raw answer, checked by substring for the status
            // and the address.
            string respuesta = facturaE.reenviarEmail(folio, "juan@cliente.test");
            Assert.Contains("estatusDocumento=\"aceptado\"", respuesta);
            Assert.Contains("juan@cliente.test", respuesta);
            // The next folio was never stamped in this series, so re-sending it is rejected; the
            // folio must parse as an integer.
            Assert.Contains("estatusDocumento=\"rechazado\"", facturaE.reenviarEmail((int.Parse(folio) + 1).ToString(), "juan@cliente.test"));
        }

        // A customer with the fiscal data the list checks, under the given receiver RFC
        private static int ClienteFiscal(string rfc)
        {
            // Sesion.Unico gives a name not used before, so calling this twice does not trip the
            // duplicate-name check; the fiscal fields are then written straight to the row.
            int id = ClientesTests.CrearCliente(Sesion.Unico("Cliente"), "Morales");
            Sesion.Ejecutar("UPDATE clientes SET RazonSoc = 'Juan Morales Pérez', RFC = '" + rfc + "', Calle = 'Juárez', Exterior = '10', Colonia = 'Centro', " +
                "Municipio = 'Puebla', Estado = 'Puebla', CodigoPostal = '72000' WHERE Id = " + id);
            return id;
        }

        // Pedidos › Listar Pedidos as a user works it: "Cliente Fiscal" from the order's menu (rejected, then accepted), the e-mail
        // re-sent at once, the global invoice of what is left, each one's folio shown and its e-mail re-sent; the dialogs answered as a user would, each message kept
        [Fact]
        public void LaListaFacturaAlClienteYAlPublicoYReenviaElCorreo()
        {
            int publico = ListarPedidosTests.Pedido(1, 100, 1);
            int rechazado = ListarPedidosTests.Pedido(1, 100, 1, ClienteFiscal("PEGL-99"));
            int aceptado = ListarPedidosTests.Pedido(2, 200, 1, ClienteFiscal("MOPJ800101AB1"));
            // An unshown form reports its controls as not visible, so the button check below needs
            // Show first.
            var f = new listar_pedidos1(false);
            f.Show();
            Button global = Forma.Campo<Button>(f, "btnFacPubG"), correo = Forma.Campo<Button>(f, "btnCorreo");
            Assert.True(global.Visible && correo.Visible);
            var mensajes = new List<string>();
            var vistos = new HashSet<Form>();
            // Single makes a missing or repeated order row fail the test.
            Func<int, DataGridViewRow> fila = id => f.dgvPedidos.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["dgvcIdPedido"].Value.Equals(id));
            // Selects the order's row, sets the form's private ClienteId to that row's customer,
            // then invokes the context-menu handler with the "Cliente Fiscal" item as sender.
            Action<int> facturar = id =>
            {
                f.dgvPedidos.CurrentCell = fila(id).Cells[0];
                Forma.Poner(f, "ClienteId", Convert.ToInt32(fila(id).Cells["idCliente"].Value));
                Forma.Llamar(f, "contextMenuClickEvent", Forma.Campo<MenuItem>(f, "miClienteFis"), EventArgs.Empty);
            };
            // With no title, every open form is visited on each tick, and "Datos de la Factura" is
            // accepted with its default button. A form declaring a private msgbox_text field is
            // treated as a message box. One with a Yes button is confirmed. Any other is recorded
            // and closed the second time it is seen, since HashSet.Add returns false for a form
            // already in vistos.
            using (var t = Forma.Responder(null, d =>
            {
                if (d.Text == "Datos de la Factura") d.AcceptButton.PerformClick();
                FieldInfo texto = d.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (texto == null) return;
                Button si = d.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                if (si != null) si.PerformClick();
                else if (!vistos.Add(d)) { mensajes.Add((string)texto.GetValue(d)); d.Close(); }
            }))
            {
                // A message is closed on the tick after it is first seen, a second or more later, as a reader would: the wait
                // window's own timer runs beneath it meanwhile
                t.Interval = 1000;
                // The order whose customer carries the other RFC is refused: its error must be the
                // last message, and no processing window may remain.
                facturar(rechazado);
                Assert.StartsWith("Descripcion de error de Enlace Fiscal", mensajes.Last());
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), w => w.Text == "Procesando");
                // After a refresh the refused order still has no invoicing type.
                Forma.Campo<Button>(f, "btnRefresh").PerformClick();
                Assert.Equal("Sin Asignar", fila(rechazado).Cells["tipoFacturacion"].Value);

                Forma.Campo<CheckBox>(f, "chTipoFac").Checked = true;
                // The customer with the accepted RFC is stamped, and the grid then shows the
                // stored folio.
                facturar(aceptado);
                Assert.Equal("Tipo de Facturación asignado correctamente", mensajes.Last());
                Assert.Equal(PedidoGuardado(aceptado)["NoFolio"].ToString(), fila(aceptado).Cells["folio"].Value);
                Forma.Campo<ComboBox>(f, "cbTipoFact").Text = "Cliente Fiscal";
                // With the filter on Cliente Fiscal, the e-mail button re-sends the accepted
                // invoice, and its answer is the last message.
                correo.PerformClick();
                Assert.Contains("estatusDocumento=\"aceptado\"", mensajes.Last());

                Forma.Campo<ComboBox>(f, "cbTipoFact").Text = "Sin Especificación";
                Forma.Campo<ComboBox>(f, "cbTipoFact").Text = "TODOS";
                Assert.False(correo.Enabled);
                Forma.Campo<ComboBox>(f, "cbTipoFact").Text = "Sin Especificación";
                global.PerformClick();
                Assert.Equal("Tipo de Facturación asignado correctamente", mensajes.Last());
                // Each invoiced order shows its folio, and its e-mail is re-sent at once, the list filtered on the general
                // public as the user enables the button
                Forma.Campo<ComboBox>(f, "cbTipoFact").Text = "Público General";
                foreach (int id in new[] { publico, rechazado })
                    Assert.Equal(PedidoGuardado(id)["NoFolio"].ToString(), fila(id).Cells["folio"].Value);
                f.dgvPedidos.CurrentCell = fila(publico).Cells[0];
                Assert.True(correo.Enabled);
                correo.PerformClick();
                Assert.Contains("estatusDocumento=\"aceptado\"", mensajes.Last());
            }
            // Both unassigned orders, including the one first refused, end as Publico General,
            // while the accepted one keeps Cliente Fiscal.
            Assert.Equal(new object[] { "Publico General", "Publico General", "Cliente Fiscal" },
                new[] { publico, rechazado, aceptado }.Select(id => PedidoGuardado(id)["TipoFacturacion"]));
            // A quote typed in a filter box never reaches the listing's filter
            foreach (string caja in new[] { "txtCliente", "txtAgente", "txtSucursal", "txtVendedor", "txtUsuario", "txtCanal", "txtIdpedido" })
            {
                var tecla = new KeyPressEventArgs('\'');
                // OnKeyPress is protected, so it is invoked by reflection, which raises KeyPress
                // to the form's handlers; Handled must be set for every box, and the box name is
                // the failure message.
                Forma.Llamar(Forma.Campo<TextBox>(f, caja), "OnKeyPress", tecla);
                Assert.True(tecla.Handled, caja);
            }
            f.Close();
        }

        [Fact]
        public void ElServicioRechazaTotalesMalCalculadosCredencialesYFolioRepetido()
        {
            string folio;
            // 2 × 10.25 sold for 20.50, so no discount.
            CFDi cfdi = FacturaCliente(Pedido(new[] { 2m, 10.25m, 20.50m }), out folio);
            decimal total = cfdi.total;

            // A total off by one is rejected with code 102, and the description names the total.
            cfdi.total = total + 1;
            Response.ResponseEF ack = cfdi.Timbrar().Result.AckEnlaceFiscal;
            Assert.Equal("rechazado", ack.estatusDocumento);
            Assert.Equal(102, ack.mensajeError.codigoError);
            Assert.Contains("total", ack.mensajeError.descripcionError);

            cfdi.total = total;
            object token = HAgente.htDatosFiscales["Token"];
            // A wrong token gives 401. It is restored next because htDatosFiscales is static and
            // the steps after this one use it.
            HAgente.htDatosFiscales["Token"] = "otro-token";
            Assert.Equal(401, cfdi.Timbrar().Result.AckEnlaceFiscal.mensajeError.codigoError);

            HAgente.htDatosFiscales["Token"] = token;
            Assert.Equal("aceptado", cfdi.Timbrar().Result.AckEnlaceFiscal.estatusDocumento);
            // Stamping the same CFDi again, with the same series and folio, is rejected as already
            // stamped.
            ack = cfdi.Timbrar().Result.AckEnlaceFiscal;
            Assert.Equal("rechazado", ack.estatusDocumento);
            Assert.Contains("ya fue timbrado", ack.mensajeError.descripcionError);
        }

        [Fact]
        public void LasPartidasLlevanImporteDescuentoEIvaYElTotalLosSuma()
        {
            // A hand-built table with the columns ObtenerPartidas reads, so no order or database
            // is needed.
            var dt = new DataTable();
            foreach (string c in new[] { "CodPersonalizado", "Nombre", "ClaveSAT" }) dt.Columns.Add(c);
            dt.Columns.Add("CantidadProducto", typeof(int));
            foreach (string c in new[] { "PrecioUnicoProducto", "PrecioBruto", "Importe" }) dt.Columns.Add(c, typeof(decimal));
            dt.Rows.Add("PL-1", "Playera", "53101600", 3, 10m, 27.50m, 31.90m);
            dt.Rows.Add("PL-2", "Gorra", "53101600", 2, 12.50m, 25m, 29m);

            Dictionary<string, object> v = CFDi.ObtenerPartidas(new[] { dt }, 0, 0);
            List<Partida> partidas = (List<Partida>)v["Partidas"];
            // Importe is quantity times unit price: 3 × 10 = 30 and 2 × 12.50 = 25. The discount
            // is how far the gross price falls short of it, 30 − 27.50 = 2.50, and null when they
            // match.
            Assert.Equal(new[] { 30m, 25m }, partidas.Select(p => p.importe));
            Assert.Equal(2.50m, partidas[0].descuento);
            Assert.Null(partidas[1].descuento);
            // VAT is 16% of the gross price: 27.50 gives 4.40, and 25 gives 4.
            Assert.Equal(new[] { 4.40m, 4m }, partidas.Select(p => p.Impuestos[0].importe));
            // A whole-number base stays as it is.
            Assert.Equal(new[] { 27.50m, 25m }, partidas.Select(p => p.Impuestos[0].baseImpuesto));
            // Subtotal sums the importes (55), and total is 55 − 2.50 + 8.40 = 60.90.
            Assert.Equal(55m, v["subtotal"]);
            Assert.Equal(2.50m, v["totalDescuento"]);
            Assert.Equal(8.40m, v["totalTraslado"]);
            Assert.Equal(60.90m, v["total"]);
        }
    }
}
