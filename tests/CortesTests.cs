/*
 * Drives the cash-cut forms end to end against the database. Each test starts a session, records
 * sales through HAgente with abonos per payment method, opens crear_cortediario, crear_cortevarios
 * or a listing form, and reads its controls by name through Forma. Whether an order is settled,
 * deleted or left open decides which abonos a daily cut counts, and the Venta helper seeds every
 * such case. Crear returns null when a cut is saved and a message string otherwise, so the tests
 * use it both to save a cut and to check that an overlapping one is refused.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    public class CortesTests
    {
        /// <summary>
        /// Creates an order for importe whose payment method is that of the first abono, then
        /// records every abono against it. At least one abono is required, since abonos[0] is read
        /// before the loop. Settling sets FechaLiquidacion to the text NOW(), and the daily cut
        /// uses that to tell settled sales from open ones.
        /// </summary>
        private static int Venta(double importe, bool liquidada, params (int metodo, double monto)[] abonos)
        {
            int id = HAgente.CrearPedido(HAgente.ACTIVO, -1, importe, "", new Hashtable[0], HAgente.IdAgenteAsignado, Sesion.IdSucursal, -1, abonos[0].metodo, NoTarjeta: "");
            foreach (var (metodo, monto) in abonos)
                Assert.True(HAgente.CrearAbono(id, monto, metodo));
            if (liquidada)
                HAgente.EditarPedido(id, FechaLiquidacion: "NOW()");
            return id;
        }

        /// <summary>
        /// Reads a total as the text of the form's TextBox with that name, so expected values are
        /// strings with two decimals.
        /// </summary>
        private static string Total(Form f, string metodo) => Forma.Control<TextBox>(f, metodo).Text;

        [Fact]
        public void ElCorteDelDiaSumaLosAbonosLiquidadosPorFormaDePago()
        {
            Sesion.Iniciar();
            Venta(300, true, (1, 200), (2, 100));
            Venta(150, true, (3, 100), (8, 50));
            Venta(80, true, (4, 30), (9, 20), (7, 30));
            // This order is settled and then marked BORRADO, and the next one is never settled.
            // Both pay with method 1, yet AbonosEfectivo below stays at the first sale's 200, so
            // neither counts.
            HAgente.EditarPedido(Venta(500, true, (1, 500)), status: HAgente.BORRADO);
            Venta(900, false, (1, 900));

            var f = new crear_cortediario();
            Assert.Equal("200.00", Total(f, "AbonosEfectivo"));
            Assert.Equal("100.00", Total(f, "AbonosDebito"));
            Assert.Equal("100.00", Total(f, "AbonosCredito"));
            Assert.Equal("50.00", Total(f, "AbonosAmerican"));
            Assert.Equal("30.00", Total(f, "AbonosNotaCredito"));
            Assert.Equal("20.00", Total(f, "AbonosSaldo"));
            Assert.Equal("30.00", Total(f, "AbonosSaldoM"));
            // 530 is the sum of the seven per-method totals: 200 + 100 + 100 + 50 + 30 + 20 + 30.
            Assert.Equal("530.00", Total(f, "TotalAbonos"));
            Forma.Control<NumericUpDown>(f, "TotalEfectivoBilletes").Value = 150;
            Forma.Control<NumericUpDown>(f, "TotalEfectivoMonedas").Value = 40;
            // Counted cash is 150 in notes plus 40 in coins, 190 against the 200 expected in cash,
            // so the difference is -10. Setting the NumericUpDown values is enough for the form to
            // recompute it.
            Assert.Equal("-10.00", Total(f, "Diferencia"));
        }

        [Fact]
        public void CrearElCorteDelDiaYRechazarUnSegundo()
        {
            Sesion.Iniciar();
            PuntoDeVentaTests.Producto("C1", 100m, 5);
            var venta = PuntoDeVentaTests.Venta();
            PuntoDeVentaTests.Agregar(venta, "C1", 1);
            venta.txtRecibido.Text = "116";
            venta.btnCrear_Click(null, null);
            // The point-of-sale sale charges 116 for one item priced 100, and this settled sale
            // adds 84 in cash. Cash therefore totals 116 + 84 = 200, and sales total 116 + 184 =
            // 300, the TotalVentas checked after saving.
            Venta(184, true, (2, 100), (1, 84));
            var f = new crear_cortediario();
            Assert.Equal("200.00", Total(f, "AbonosEfectivo"));
            Forma.Control<NumericUpDown>(f, "TotalEfectivoBilletes").Value = 180;
            Forma.Control<NumericUpDown>(f, "TotalEfectivoMonedas").Value = 20;
            Forma.Control<NumericUpDown>(f, "TotalDebito").Value = 100;
            // Null from Crear means the cut was saved; the counted 180 + 20 matches the 200
            // expected in cash.
            Assert.Null(Forma.Llamar(f, "Crear"));

            // Rows[0] assumes the licence holds exactly this one cut. The stored row keeps the
            // counted amounts, the branch, today's date and an active status.
            DataRow corte = Sesion.Consultar("SELECT * FROM cortes_diarios WHERE LicenciaId = " + Sesion.IdLicencia).Rows[0];
            Assert.Equal(300m, corte["TotalVentas"]);
            Assert.Equal(180m, corte["TotalEfectivoBilletes"]);
            Assert.Equal(100m, corte["TotalDebito"]);
            Assert.Equal(Sesion.IdSucursal, Convert.ToInt32(corte["IdSucursal"]));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(corte["FechaCorte"]));
            Assert.Equal(HAgente.ACTIVO, corte["Status"]);
            // A second daily cut for the same day is refused with a message containing Ya existe.
            Assert.Contains("Ya existe", (string)Forma.Llamar(new crear_cortediario(), "Crear"));
        }

        [Fact]
        public void CorteDeVariosDiasSumaLosAbonosDelRangoYNoSeEncima()
        {
            Sesion.Iniciar();
            Venta(300, true, (1, 200), (3, 100));
            // This sale is never settled, yet its 50 shows in AbonosDebito below. Unlike the daily
            // cut, the multi-day cut sums the abonos of its range whether or not the order is
            // settled.
            Venta(50, false, (2, 50));
            var f = new crear_cortevarios();
            // Moving the start two days back recalculates the totals: 350 is 200 in cash, 100 from
            // method 3 and 50 in debit.
            Forma.Campo<DateTimePicker>(f, "dtpDesde").Value = DateTime.Today.AddDays(-2);
            Assert.Equal("200.00", Total(f, "AbonosEfectivo"));
            Assert.Equal("50.00", Total(f, "AbonosDebito"));
            Assert.Equal("350.00", Total(f, "TotalAbonos"));
            Assert.Null(Forma.Llamar(f, "Crear"));
            // The saved range runs from the chosen start, in FechaCorte, to today, in
            // FechaFinCorte.
            DataRow corte = Sesion.Consultar("SELECT FechaCorte, FechaFinCorte FROM cortes_diarios WHERE LicenciaId = " + Sesion.IdLicencia).Rows[0];
            Assert.Equal(DateTime.Today.AddDays(-2), Convert.ToDateTime(corte["FechaCorte"]));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(corte["FechaFinCorte"]));

            var encimado = new crear_cortevarios();
            // A new form left at its default start, with an end three days ahead, overlaps the
            // saved range, so Crear refuses it.
            Forma.Campo<DateTimePicker>(encimado, "dtpHasta").Value = DateTime.Today.AddDays(3);
            Assert.Contains("Ya existe", (string)Forma.Llamar(encimado, "Crear"));
        }

        [Fact]
        public void ListarYCancelarCortes()
        {
            Sesion.Iniciar();
            Venta(100, true, (1, 100));
            Assert.Null(Forma.Llamar(new crear_cortediario(), "Crear"));
            // The listing loads active cuts when it is built; its only row holds the single 100
            // sale.
            var lista = new listar_cortediario();
            var cortes = Forma.Campo<DataGridView>(lista, "dgvCortes");
            Assert.Equal(1, cortes.Rows.Count);
            Assert.Equal(100m, cortes.Rows[0].Cells["TotalVentas"].Value);

            // Cancelling takes the cut's Id as text. After Listar the active view is empty, and
            // setting the status combo to Cancelado reloads the grid without an explicit Listar.
            Assert.True(Cortes.CancelarCortes(cortes.Rows[0].Cells["Id"].Value.ToString()));
            Forma.Llamar(lista, "Listar");
            Assert.Equal(0, cortes.Rows.Count);
            Forma.Campo<ComboBox>(lista, "cbStatus").Text = "Cancelado";
            Assert.Equal(1, cortes.Rows.Count);
            // A cancelled cut does not block a new daily cut for the same day.
            Assert.Null(Forma.Llamar(new crear_cortediario(), "Crear"));
        }

        [Fact]
        public void ListarGastosPorConceptoYEliminarUno()
        {
            Sesion.Iniciar();
            string concepto = "Luz " + Sesion.IdLicencia;
            // Both concept names end in a space and the licence id. The LIKE in the next insert
            // therefore gives each one a 250 expense, and the insert after it adds 120 to the Luz
            // concept only, so filtering on Luz shows two rows.
            Sesion.Ejecutar("INSERT INTO concepto (Nombreconcepto) VALUES ('" + concepto + "'), ('Renta " + Sesion.IdLicencia + "')");
            Sesion.Ejecutar("INSERT INTO gasto (Idconcepto, Importe, status) SELECT Id, 250, 1 FROM concepto WHERE Nombreconcepto LIKE '% " + Sesion.IdLicencia + "'");
            Sesion.Ejecutar("INSERT INTO gasto (Idconcepto, Importe, status) SELECT Id, 120, 1 FROM concepto WHERE Nombreconcepto = '" + concepto + "'");
            var f = new listar_gastos();
            var gastos = Forma.Campo<DataGridView>(f, "dgvGastos");
            Forma.Campo<ComboBox>(f, "cbConcepto").Text = concepto;
            Assert.Equal(2, gastos.Rows.Count);

            int id = Convert.ToInt32(gastos.Rows[0].Cells["Id"].Value);
            // Deleting sets the expense's status to 0 instead of removing the row, as the final
            // query shows; after Listar only the other expense remains.
            Assert.True(Gastos.EliminarGasto(id));
            Forma.Llamar(f, "Listar");
            Assert.Equal(1, gastos.Rows.Count);
            Assert.Equal(0, Convert.ToInt32(Sesion.Consultar("SELECT status FROM gasto WHERE Id = " + id).Rows[0][0]));
        }
    }
}
