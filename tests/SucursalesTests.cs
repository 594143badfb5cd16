/*
 * Tests the branch forms: creating and editing branches, channels, the branch picker, branch stock
 * moves, the inventory count, agent assignment and transfers loaded from a spreadsheet. Each test
 * starts a session, fills controls found through Forma.Campo, runs private handlers with
 * Forma.Clic or Forma.Llamar, and checks the result with HAgente queries or direct SQL through
 * Sesion. Producto makes a product through the program's own call and refreshes the branch's stock
 * rows, so the stock tests find a row for it. One test swaps the global HAgente.LicenciaId and
 * puts it back in a finally block so later tests keep the session's licence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ExcelManager;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    public class SucursalesTests
    {
        /// <summary>
        /// A product of the session's licence, created through the program's own call, with its
        /// stock row in the session's branch.
        /// </summary>
        private static int Producto(out string codigo)
        {
            // Spaces are taken out so the code is one word; the same code prefixed with "QR" is
            // stored as the product's second code.
            codigo = Sesion.Unico("P ").Replace(" ", "");
            HAgente.CrearProducto("", codigo, "Producto " + codigo, "", "Marca prueba", 1, "0", new List<decimal> { 100m, 100m, 100m, 100m }, "QR" + codigo, "");
            // Without this the new product has no stock row in the session's branch and cannot be
            // found by the stock lookups below.
            HAgente.ActualizarAlmacenDeSucursales(Sesion.IdSucursal, 0);
            return HAgente.ObtenerProductoIdByCodPersonalizado(codigo);
        }

        [Fact]
        public void CrearSucursalGuardaLaSucursalYSusFilasDeAlmacen()
        {
            Sesion.Iniciar();
            string codigo;
            Producto(out codigo);
            // Built with only the licence title, the form creates a new branch; with an id, as in
            // the edit test, it loads that branch.
            crear_sucursal f = new crear_sucursal(HAgente.LicenciaTitulo);
            // The form keeps its text boxes in a dictionary keyed by field name.
            Dictionary<string, TextBox> txt = Forma.Campo<Dictionary<string, TextBox>>(f, "txt");
            string nombre = Sesion.Unico("Sucursal ");
            txt["Nombre"].Text = nombre;
            txt["Calle"].Text = "Juárez";
            // With this box checked, the fiscal address is copied from the street address, which
            // is why FiscalCalle comes back as the street that was typed.
            Forma.Campo<CheckBox>(f, "chkFiscalIgual").Checked = true;

            Forma.Clic(f, "btnGuardar_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            int id = HAgente.ObtenerSucursalIdByNombre(nombre);
            Assert.Equal("Juárez", HAgente.ObtenerSucursalById(id)["FiscalCalle"]);
            object productos = Sesion.Consultar("SELECT COUNT(*) FROM productos WHERE LicenciaId = " + HAgente.LicenciaId).Rows[0][0];
            // A new branch gets one stock row for each product of the licence, so the two counts
            // must match.
            Assert.Equal(Convert.ToInt32(productos), HAgente.listarProductosAlmacen(id).Rows.Count);
        }

        [Fact]
        public void CrearSucursalRechazaNombreVacioNombreExistenteYCupoLleno()
        {
            Sesion.Iniciar();
            crear_sucursal f = new crear_sucursal(HAgente.LicenciaTitulo);
            TextBox nombre = Forma.Campo<Dictionary<string, TextBox>>(f, "txt")["Nombre"];
            // Validar returns the first message that applies, or null when the data can be saved;
            // the checks run in the order empty name, existing name, quota.
            Assert.Equal("Escriba el nombre de la sucursal.", Forma.Llamar(f, "Validar"));
            // The session's own branch name counts as an existing name.
            nombre.Text = HAgente.ObtenerSucursalById(Sesion.IdSucursal)["Nombre"].ToString();
            Assert.Equal("Ya existe una sucursal con ese nombre.", Forma.Llamar(f, "Validar"));

            nombre.Text = Sesion.Unico("Sucursal ");
            Assert.Null(Forma.Llamar(f, "Validar"));
            // A licence whose quota is zero branches, made through the licence administration.
            string licencia = Sesion.Unico("Cupo ");
            Assert.True(HAgente.CrearLicencia(licencia, "Empresarial", 1, 0, DateTime.Today, DateTime.Today.AddYears(1), 0, "", "", false, false, false,
                false, false, "", "", "", "", "", "", "", "", "", "", 1, "A", "", "", "", "", 0));
            int licenciaId = HAgente.LicenciaId;
            // The global licence id is switched to the new licence so Validar checks that
            // licence's quota.
            HAgente.LicenciaId = Convert.ToInt32(Sesion.Consultar("SELECT Id FROM licencias WHERE Nombre = '" + licencia + "'").Rows[0]["Id"]);
            try { Assert.Equal("La licencia ya no tiene espacio para más sucursales.", Forma.Llamar(f, "Validar")); }
            finally { HAgente.LicenciaId = licenciaId; }
        }

        [Fact]
        public void BuscadorSucursalEligeLaSucursal()
        {
            Sesion.Iniciar();
            buscador_sucursal f = new buscador_sucursal(false, true, false);
            DataGridView dgv = Forma.Campo<DataGridView>(f, "dgvSucursales");
            // The row is found by the Id column and the current cell is put in the Nombre column
            // before choosing.
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells["Id"].Value) == Sesion.IdSucursal).Cells["Nombre"];

            // Elegir closes with OK and exposes the chosen branch's id and name.
            Forma.Llamar(f, "Elegir");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal(Sesion.IdSucursal, f.IdSucursal);
            Assert.Equal(HAgente.ObtenerSucursalById(Sesion.IdSucursal)["Nombre"], f.NombreSucursal);
        }

        [Fact]
        public void EditarSucursalGuardaDatosYCanal()
        {
            Sesion.Iniciar();
            // The session user is the channel's supervisor.
            Hashtable canal = new Hashtable { { "Nombre", Sesion.Unico("Canal ") }, { "LicenciaId", HAgente.LicenciaId }, { "IdUsuarioSuperior", HAgente.UsuarioId } };
            int idCanal = Canales.Crear(canal);
            crear_sucursal f = new crear_sucursal(HAgente.LicenciaTitulo, Sesion.IdSucursal);
            Dictionary<string, TextBox> txt = Forma.Campo<Dictionary<string, TextBox>>(f, "txt");
            Assert.Equal(HAgente.ObtenerSucursalById(Sesion.IdSucursal)["Nombre"], txt["Nombre"].Text);
            txt["TelefonoLocal1"].Text = "5512345678";
            // The combo lists channel names, so the name selects the channel and the save stores
            // its id.
            Forma.Campo<ComboBox>(f, "cbCanal").SelectedItem = canal["Nombre"];

            Forma.Clic(f, "btnGuardar_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            Hashtable sucursal = HAgente.ObtenerSucursalById(Sesion.IdSucursal);
            Assert.Equal("5512345678", sucursal["TelefonoLocal1"]);
            // The branch values come back as strings, so the id is compared as text; the status
            // stays active after the edit.
            Assert.Equal(idCanal.ToString(), sucursal["IdCanal"]);
            Assert.Equal(HAgente.ACTIVO, sucursal["Status"]);
        }

        [Fact]
        public void CrearCanalYElegirloDeLaLista()
        {
            Sesion.Iniciar();
            string supervisor = Sesion.Unico("Supervisor ");
            // The combo shows each supervisor as first name followed by both surnames, which is
            // the text selected below.
            HAgente.CrearUsuario("", HAgente.TU_SUPERVISOR_VENTAS, supervisor, "clave", supervisor, "Ruiz", "Mora", "", "", "", "", "", "", "", "",
                DateTime.Today.AddYears(-40), "Masculino", "", "", "", "", "", "", "", "", "", 0);
            crear_canal f = new crear_canal();
            Assert.Equal("Escriba el nombre del canal.", Forma.Llamar(f, "Validar"));
            string nombre = Sesion.Unico("Canal ");
            Forma.Campo<TextBox>(f, "txtNombre").Text = nombre;
            Forma.Campo<ComboBox>(f, "cbSupervisor").SelectedItem = supervisor + " Ruiz Mora";

            Forma.Clic(f, "btnGuardar_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            listar_canales lista = new listar_canales(false);
            DataGridView dgv = Forma.Campo<DataGridView>(lista, "dgvCanales");
            int fila = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Canal"].Value.Equals(nombre)).Index;
            // A double click on column 0 of the channel's row chooses it, closes the list with OK
            // and exposes the name.
            Forma.Llamar(lista, "dgvCanales_CellDoubleClick", null, new DataGridViewCellEventArgs(0, fila));
            Assert.Equal(DialogResult.OK, lista.DialogResult);
            Assert.Equal(nombre, lista.NombreCanal);
            // The supervisor shows up by full name in the channel list.
            Assert.Equal(supervisor + " Ruiz Mora", Canales.Obtener().Select("Nombre = '" + nombre + "'")[0]["NombreUsuarioSuperior"]);
        }

        [Fact]
        public void AlmacenDeSucursalEntradaSalidaMinimoMaximoEHistorial()
        {
            Sesion.Iniciar();
            string codigo;
            int idProducto = Producto(out codigo);
            listar_almacen_general f = new listar_almacen_general(Sesion.IdSucursal, "Sucursal");
            // Filtering by the product name leaves exactly one row.
            Forma.Campo<TextBox>(f, "txtProducto").Text = "Producto " + codigo;
            Forma.Llamar(f, "ListarAlmacen");
            DataGridView dgv = Forma.Campo<DataGridView>(f, "dgvAlmacen");
            Assert.Equal(1, dgv.Rows.Count);
            // AlmG holds the id of the stock row that the later checks read.
            int almG = Convert.ToInt32(dgv.Rows[0].Cells["AlmG"].Value);
            NumericUpDown cantidad = Forma.Campo<NumericUpDown>(f, "nudCantidad");

            cantidad.Value = 5;
            // Mover(true) adds the quantity and Mover(false) takes it away: 5 in and 2 out leave 3
            // from a starting stock of zero.
            Forma.Llamar(f, "Mover", true);
            cantidad.Value = 2;
            Forma.Llamar(f, "Mover", false);
            Forma.Campo<NumericUpDown>(f, "nudMin").Value = 1;
            Forma.Campo<NumericUpDown>(f, "nudMax").Value = 9;
            Forma.Clic(f, "btnMinMax_Click");

            Hashtable ag = HAgente.ObtenerAlmacenGeneralById(almG);
            Assert.Equal(3m, Convert.ToDecimal(ag["TotalSucursal"]));
            Assert.Equal(1m, Convert.ToDecimal(ag["Min"]));
            Assert.Equal(9m, Convert.ToDecimal(ag["Max"]));
            DataView historial = (DataView)Forma.Campo<DataGridView>(f, "dgvHistorial").DataSource;
            // The history shows the entry of 5 as an ENTRADA event.
            Assert.Contains(historial.Cast<DataRowView>(), r => r["Evento"].ToString() == "ENTRADA" && Convert.ToDecimal(r["EntradaSalida"]) == 5);
        }

        [Fact]
        public void VerificarInventarioCuentaPorCodigoYReportaDiferencias()
        {
            Sesion.Iniciar();
            string codigo;
            Producto(out codigo);
            frmVerificarInventario f = frmVerificarInventario.Instancia;
            // Instancia returns the same form while it is open.
            Assert.Same(f, frmVerificarInventario.Instancia);
            // The inventory has to be loaded before Contar can match codes.
            Forma.Llamar(f, "CargarInventario");

            Assert.True((bool)Forma.Llamar(f, "Contar", codigo));
            // Counting by the code and by the second code adds to the same product, so Real
            // becomes 2.
            Assert.True((bool)Forma.Llamar(f, "Contar", "QR" + codigo));
            // An unknown code is refused and counts nothing.
            Assert.False((bool)Forma.Llamar(f, "Contar", "no-existe"));

            DataRow fila = ((DataTable)Forma.Llamar(f, "TablaReporte")).Select("Código = '" + codigo + "'").Single();
            Assert.Equal("2", fila["Real"]);
            // Diferencia is Real minus Sistema, kept as text.
            Assert.Equal((2 - Convert.ToInt32(fila["Sistema"])).ToString(), fila["Diferencia"]);
            f.Close();
            // After Close, Instancia gives a new form that has not been disposed.
            Assert.NotSame(f, frmVerificarInventario.Instancia);
            Assert.False(frmVerificarInventario.Instancia.IsDisposed);
        }
        private static string[] Nombres(DataGridView dgv)
        {
            // Cell values are read with ToString, so an empty first cell would throw.
            return dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray();
        }

        [Fact]
        public void AsignarAgentesALaSucursalYQuitarselos()
        {
            Sesion.Iniciar();
            HAgente.CrearAgente("", "Luis", "Gómez", "Ruiz", "", "", "", "", "", "", "", "", DateTime.Today.AddYears(-25), "Masculino", "",
                "", "", "", "", "", "", "", "");
            // A second branch is made here so the end of the test can move to a branch that has no
            // agents.
            HAgente.CrearSucursal(null, "Norte", "Reforma", "", "1", "Centro", "Cuauhtémoc", "CDMX", "06000", "Hydra SA de CV", "XAXX010101000",
                true, "", "", "", "", "", "", "", "5555555555", "", "", "", "", "", "");
            asignacion_agentes f = new asignacion_agentes();
            DataGridView sinAsignar = Forma.Campo<DataGridView>(f, "dgvAgentesSinAsignar"), asignados = Forma.Campo<DataGridView>(f, "dgvAgentesAsignados");
            // At first the session's branch has only its default agent.
            Assert.Equal(new[] { "Ana Pérez López" }, Nombres(asignados));

            // Filtering by name makes the new agent the first row of the unassigned grid.
            Forma.Campo<TextBox>(f, "txtNombreSinAsignar").Text = "Luis";
            sinAsignar.Rows[0].Selected = true;
            Forma.Clic(f, "btnAsignar_Click");
            // The names are sorted so the check does not depend on grid order.
            Assert.Equal(new[] { "Ana Pérez López", "Luis Gómez Ruiz" }, Nombres(asignados).OrderBy(n => n));

            asignados.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.Equals("Luis Gómez Ruiz")).Selected = true;
            Forma.Clic(f, "btnDesasignar_Click");
            Assert.Equal(new[] { "Ana Pérez López" }, Nombres(asignados));
            // The removal is saved, not only shown in the grid.
            Assert.Equal(new[] { "Ana Pérez López" }, HAgente.ObtenerAgentesNombresBySucursalId(Sesion.IdSucursal));

            // Moving to another branch without the mouse shows that branch's agents.
            DataGridView sucursales = Forma.Campo<DataGridView>(f, "dgvSucursal");
            sucursales.CurrentCell = sucursales.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.Equals("Norte")).Cells[0];
            Assert.Empty(Nombres(asignados));
        }

        [Fact]
        public void TraspasarDesdeLaHojaMueveLoQueAlcanzaYRechazaLoQueFalta()
        {
            Sesion.Iniciar();
            // The sheet asks for 5 of ABC-001 and 12 of XYZ-002; the origin has 20 and 10.
            foreach (string codigo in new[] { "ABC-001", "XYZ-002" })
                HAgente.CrearProducto("", codigo, "Producto " + codigo, "", "Marca prueba", 1, "0", new List<decimal> { 1m, 1m, 1m, 1m }, "QR" + codigo, "");
            int destino = HAgente.CrearSucursal(null, "Destino", "", "", "", "", "", "", "", "", "", true, "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            // Both branches need stock rows for the new products before stock can be moved between
            // them.
            HAgente.ActualizarAlmacenDeSucursales(Sesion.IdSucursal, 0);
            HAgente.ActualizarAlmacenDeSucursales(destino, 0);
            Func<int, string, int> existencia = (sucursal, codigo) =>
                HAgente.ObtenerCantidadAlmacenGeneral(sucursal, HAgente.ObtenerProductoIdByCodPersonalizado(codigo));
            // Loads 20 of the first product and 10 of the second into the origin branch as ENTRADA
            // moves.
            HAgente.EditarProductoAlmacen(HAgente.ObtenerIdAlmacenGeneral(Sesion.IdSucursal, HAgente.ObtenerProductoIdByCodPersonalizado("ABC-001")), 0, 20, "", -1, "ENTRADA");
            HAgente.EditarProductoAlmacen(HAgente.ObtenerIdAlmacenGeneral(Sesion.IdSucursal, HAgente.ObtenerProductoIdByCodPersonalizado("XYZ-002")), 0, 10, "", -1, "ENTRADA");

            TraspasosAlmacen f = new TraspasosAlmacen();
            f.Show();
            ComboBox origen = Forma.Campo<ComboBox>(f, "cbOrigen"), hacia = Forma.Campo<ComboBox>(f, "cbDestino");
            // Choosing the origin fills the destination with the other branch.
            origen.SelectedItem = "Matriz";
            Assert.Equal("Destino", hacia.Text);
            // The sheet is picked in the file dialog of the button
            using (Forma.ElegirArchivo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Datos", "traspaso.xlsx")))
                Forma.Clic(f, "btnArchivo_Click");
            Label datos = Forma.Campo<Label>(f, "lblDatos");
            Assert.True(Forma.Campo<Button>(f, "btnSubir").Enabled);
            // Once the sheet is loaded, upload is enabled and the counter shows 0 of its 2 rows.
            Assert.Equal("Datos Traspasados 0 de 2", datos.Text);
            EMImportar excel = Forma.Campo<EMImportar>(f, "Excel");
            ProgressBar barra = Forma.Campo<ProgressBar>(f, "Barra");

            // The form's controls are passed by ref so Traspasar can update the bar and the
            // counter as the form's own upload would.
            ResultadoTraspaso resultado = Traspasos.Traspasar(excel.DatosExcelHash, ref barra, Sesion.IdSucursal, destino, ref datos, ref origen, ref hacia, " prueba ");

            Assert.Equal(1, resultado.ProductosExitosos);
            Assert.Equal(new List<int> { 1 }, resultado.ErrorIndices);
            // Only the 5 that fit are moved: 20 becomes 15 at the origin and 0 becomes 5 at the
            // destination. The 12 asked for exceed the 10 on hand, so sheet row index 1 is refused
            // and neither branch's stock of that product changes.
            Assert.Equal(15, existencia(Sesion.IdSucursal, "ABC-001"));
            Assert.Equal(5, existencia(destino, "ABC-001"));
            Assert.Equal(10, existencia(Sesion.IdSucursal, "XYZ-002"));
            Assert.Equal(0, existencia(destino, "XYZ-002"));
            f.Close();
        }
    }
}
