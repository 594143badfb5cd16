/*
 * Tests for suppliers and purchase orders, each driven through its forms. `CrearProveedor` and
 * `CrearOrden` fill and save a form, then find the new id through `HAgente` by the supplier's name
 * or the order's notes. Those values come from `Sesion.Unico`, because the lookups expect a single
 * match. `Validar` returns the message the form would show, which the tests compare directly.
 * `Forma.Responder` handles a window that opens during a click, for as long as its `using` block
 * lasts. Later tests build on the helpers: lists of suppliers and orders return the chosen row,
 * and editing an order saves a new revision while the old one keeps its items.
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
    public class ProveedoresTests
    {
        /// <summary>
        /// Fills the form's field-name-to-TextBox dictionary, saves it, and returns the id found
        /// for that name.
        /// </summary>
        private static int CrearProveedor(string nombre)
        {
            crear_proveedores f = new crear_proveedores();
            Dictionary<string, TextBox> txt = Forma.Campo<Dictionary<string, TextBox>>(f, "txt");
            txt["Nombre"].Text = nombre;
            txt["RazonSocial"].Text = nombre + " SA de CV";
            txt["EmailGerente"].Text = "ventas@proveedor.example";
            Forma.Clic(f, "btnGuardar_Click");
            Assert.Equal(DialogResult.OK, f.DialogResult);
            return HAgente.ObtenerProveedorIdByNombre(nombre);
        }

        /// <summary>
        /// An order of two items through crear_orden; returns its id.
        /// </summary>
        private static int CrearOrden(int idProveedor, string notas)
        {
            crear_orden f = new crear_orden();
            f.Show();
            // `Validar` asks for the supplier first and for products only once a supplier is
            // loaded.
            Assert.Equal("Elija el proveedor.", Forma.Llamar(f, "Validar"));
            Forma.Llamar(f, "CargarProveedor", idProveedor);
            DataTable productos = Forma.Campo<DataTable>(f, "dtProductos");
            Assert.Equal("Agregue al menos un producto.", Forma.Llamar(f, "Validar"));
            // The two items are added straight to the form's `dtProductos` table rather than typed
            // into the grid.
            productos.Rows.Add("Tornillo", "Acero 1/4", 100m, "QR-T");
            productos.Rows.Add("Tuerca", "", 50m, "");
            Forma.Campo<TextBox>(f, "txtNotas").Text = notas;
            // The grid's cursor left on its new row, untouched; a refusal is closed so that it fails the test
            DataGridView grid = Forma.Campo<DataGridView>(f, "dgvProductos");
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];

            // The `using` block keeps the responder active only for this one click.
            using (Forma.Responder("", negativa => negativa.Close()))
                Forma.Clic(f, "btnGuardar_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            // The order is found by its notes, and `Single` fails if more than one order has them.
            return Convert.ToInt32(HAgente.ObtenerOrdenesCompra().Select("NotasGenerales = '" + notas + "'").Single()["Id"]);
        }

        [Fact]
        public void CrearProveedorLoGuardaYRechazaNombreVacioOExistente()
        {
            Sesion.Iniciar();
            string nombre = Sesion.Unico("Proveedor ");
            int id = CrearProveedor(nombre);

            // The e-mail typed into the form is what the database returns for the new id.
            Assert.Equal("ventas@proveedor.example", HAgente.ObtenerProveedorById(id)["EmailGerente"]);
            crear_proveedores f = new crear_proveedores();
            // A blank new form is refused for its empty name.
            Assert.Equal("Escriba el nombre del proveedor.", Forma.Llamar(f, "Validar"));
            Forma.Campo<Dictionary<string, TextBox>>(f, "txt")["Nombre"].Text = nombre;
            // The same name again is refused as a duplicate.
            Assert.Equal("Ya existe un proveedor con ese nombre.", Forma.Llamar(f, "Validar"));
        }

        [Fact]
        public void EditarProveedorYElegirloDeLaLista()
        {
            Sesion.Iniciar();
            int id = CrearProveedor(Sesion.Unico("Proveedor "));
            int activo = CrearProveedor(Sesion.Unico("Proveedor "));
            // Given an id, the form edits that supplier instead of creating one.
            crear_proveedores f = new crear_proveedores(id);
            Forma.Campo<Dictionary<string, TextBox>>(f, "txt")["TelefonoLocal1"].Text = "3312345678";
            // The supplier is made inactive, which hides it from the picker below.
            Forma.Campo<ComboBox>(f, "cbStatus").Text = HAgente.INACTIVO;
            Forma.Clic(f, "btnGuardar_Click");
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal("3312345678", HAgente.ObtenerProveedorById(id)["TelefonoLocal1"]);

            // This list shows all suppliers, including the inactive one.
            DataGridView todos = Forma.Campo<DataGridView>(new listar_proveedores(true, false), "dgvProveedores");
            Assert.Contains(todos.Rows.Cast<DataGridViewRow>(), r => Convert.ToInt32(r.Cells["Id"].Value) == id);
            // This picker lists only active suppliers and returns the one picked.
            listar_proveedores picker = new listar_proveedores(false, true);
            DataGridView activos = Forma.Campo<DataGridView>(picker, "dgvProveedores");
            Assert.DoesNotContain(activos.Rows.Cast<DataGridViewRow>(), r => Convert.ToInt32(r.Cells["Id"].Value) == id);
            int fila = activos.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["Id"].Value) == activo).Index;
            // A double click on the active supplier's row closes the picker with OK and sets
            // `IdProveedor`.
            Forma.Llamar(picker, "dgvProveedores_CellDoubleClick", null, new DataGridViewCellEventArgs(0, fila));
            Assert.Equal(DialogResult.OK, picker.DialogResult);
            Assert.Equal(activo, picker.IdProveedor);
        }

        [Fact]
        public void CrearOrdenConProductosYElegirlaDeLaLista()
        {
            Sesion.Iniciar();
            int idProveedor = CrearProveedor(Sesion.Unico("Proveedor "));
            string notas = Sesion.Unico("Orden ");
            int idOrden = CrearOrden(idProveedor, notas);

            // The second argument is the revision, and the new order has revision 1.
            DataTable items = HAgente.ObtenerProductosOrdenadosPorIdOrden(idOrden, 1);
            Assert.Equal(new[] { "Tornillo", "Tuerca" }, items.Rows.Cast<DataRow>().Select(r => r["NomProducto"].ToString()).OrderBy(n => n));
            // The order keeps its supplier id, which is compared as text.
            Assert.Equal(idProveedor.ToString(), HAgente.ObtenerOrdenDeCompraPorId(idOrden, 1)["IdProveedor"]);

            listar_ordenes lista = new listar_ordenes(false);
            DataGridView dgv = Forma.Campo<DataGridView>(lista, "dgvPedidos");
            // Column 0 of the order list holds the order id.
            DataGridViewRow fila = dgv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells[0].Value) == idOrden);
            fila.Selected = true;
            Forma.Llamar(lista, "dgvPedidos_CellMouseDoubleClick", null, new DataGridViewCellMouseEventArgs(0, fila.Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
            Assert.Equal(DialogResult.OK, lista.DialogResult);
            Assert.Equal(idOrden, lista.IdOrdenCompra);
            // The list returns the notes as `SerieOrdenCompra` along with the id.
            Assert.Equal(notas, lista.SerieOrdenCompra);
        }

        [Fact]
        public void EditarOrdenGuardaUnaNuevaRevision()
        {
            Sesion.Iniciar();
            int idOrden = CrearOrden(CrearProveedor(Sesion.Unico("Proveedor ")), Sesion.Unico("Orden "));
            // Revision 1 with an empty status makes `Validar` ask for the status first.
            Hashtable datos = new Hashtable { { "IdProveedor", HAgente.ObtenerOrdenDeCompraPorId(idOrden, 1)["IdProveedor"] }, { "Rev", 1 }, { "Status", "" } };
            editar_orden f = new editar_orden(idOrden, datos);
            Assert.Equal("Elija el status de la orden.", Forma.Llamar(f, "Validar"));
            Forma.Campo<ComboBox>(f, "cbStatus").Text = "2_Solicitado";
            Forma.Campo<Dictionary<string, TextBox>>(f, "txt")["IdInvoice"].Text = "F-100";
            DataTable articulos = Forma.Campo<DataTable>(f, "dtArticulos");
            // One of the two items is deleted and an item with only a name is added.
            articulos.Rows[0].Delete();
            DataRow nuevo = articulos.NewRow();
            nuevo["Nombre"] = "Arandela";
            articulos.Rows.Add(nuevo);

            Forma.Clic(f, "btnGuardar_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            DataRow ultima = HAgente.ObtenerOrdenesCompra().Select("Id = " + idOrden).Single();
            // Saving raises the order's revision from 1 to 2, with the new status and invoice.
            Assert.Equal(2, Convert.ToInt32(ultima["Rev"]));
            Assert.Equal("2_Solicitado", ultima["Status"]);
            Assert.Equal("F-100", ultima["IdInvoice"]);
            DataTable items = HAgente.ObtenerProductosOrdenadosPorIdOrden(idOrden, 2);
            Assert.Equal(2, items.Rows.Count);
            // The one item left plus Arandela make two, and Arandela's empty quantity is saved as
            // 1.
            Assert.Contains(items.Rows.Cast<DataRow>(), r => r["NomProducto"].ToString() == "Arandela" && Convert.ToDecimal(r["Cantidad"]) == 1);
            // Revision 1 still has its own two items, so a new revision does not overwrite the old
            // one.
            Assert.Equal(2, HAgente.ObtenerProductosOrdenadosPorIdOrden(idOrden, 1).Rows.Count);
            var listar = new listar_ordenes(true);
            DataGridView lista = Forma.Campo<DataGridView>(listar, "dgvPedidos");
            // The row is looked up again each time, because saving reloads the list.
            Func<DataGridViewRow> fila = () => lista.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells[0].Value) == idOrden);
            Assert.Equal("2", fila().Cells["dgcRevision"].Value.ToString());
            // Saved from the list's own editor, the new revision shows in the list at once.
            fila().Selected = true;
            // The editor that opens from the list, titled with the order and revision 2, is saved
            // at once, so the order reaches revision 3.
            using (Forma.Responder("Orden de compra " + idOrden + " - revisión 2", e => Forma.Clic(e, "btnGuardar_Click")))
                Forma.Llamar(listar, "dgvPedidos_CellMouseDoubleClick", null, new DataGridViewCellMouseEventArgs(0, fila().Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
            Assert.Equal("3", fila().Cells["dgcRevision"].Value.ToString());
        }
    }
}
