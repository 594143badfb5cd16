/*
 * These xUnit tests cover agents: creating and editing them through crear_agente, picking them in
 * listar_agentes, assigning clients, showing a day's route and giving them stock to carry. Forms
 * are driven through the Forma helpers, whose Guardar, Asignar and Editar calls return null on
 * success and a message otherwise. The tests rely on Sesion.Iniciar providing an agent,
 * HAgente.IdAgenteAsignado, whose full name is the one typed into the agent combo boxes. Results
 * are checked through HAgente queries and the forms' grids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    public class AgentesTests
    {
        /// <summary>
        /// Fills the required name fields and an email made from the lowercased name, then returns
        /// the unsaved form so the caller decides when to call Guardar. Controls are found by name,
        /// including nested ones.
        /// </summary>
        private static crear_agente NuevoAgente(string nombre, string paterno)
        {
            var f = new crear_agente();
            Forma.Control<TextBox>(f, "Nombre").Text = nombre;
            Forma.Control<TextBox>(f, "ApellidoPaterno").Text = paterno;
            Forma.Control<TextBox>(f, "Email").Text = nombre.ToLower() + "@hydra.test";
            return f;
        }

        [Fact]
        public void CrearAgenteDesdeLaFormaYElegirloEnElSelector()
        {
            Sesion.Iniciar();
            Assert.Null(Forma.Llamar(NuevoAgente("Raúl", "Vega"), "Guardar"));
            // The full name used for the lookup ends in a space, the same format the selector
            // returns below.
            int id = HAgente.ObtenerAgenteIdByNombre("Raúl Vega ");
            // A new agent's USUARIO is the license title, a hyphen and the agent's id.
            Assert.Equal(HAgente.LicenciaTitulo + "-" + id, HAgente.ObteneragentesById(id)["USUARIO"]);

            var selector = new listar_agentes(false);
            Forma.Campo<TextBox>(selector, "txtBuscar").Text = "Vega";
            // A double click on row 0 with a null sender picks the first row that the search text
            // left in the grid; the selector then closes with OK and exposes that agent's name and
            // email.
            Forma.Llamar(selector, "dgvLista_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
            Assert.Equal(DialogResult.OK, selector.DialogResult);
            Assert.Equal("Raúl Vega ", selector.NombreAgente);
            Assert.Equal("raúl@hydra.test", selector.EmailAgente);
        }

        [Fact]
        public void ElAltaRechazaNombreRepetidoCampoVacioYCupoLleno()
        {
            Sesion.Iniciar();
            // The agent provided by Sesion.Iniciar already has this name, so saving it is refused.
            Assert.Contains("Ya existe", (string)Forma.Llamar(NuevoAgente("Ana", "Pérez López"), "Guardar"));
            // An empty paternal surname is reported as a missing required field.
            Assert.Contains("obligatorios", (string)Forma.Llamar(NuevoAgente("Ana", ""), "Guardar"));
            // With MaxAgentes at 2 and one agent already there, one more save fits, the next hits
            // the limit message, and COUNT(*) ends at 2, which MySQL returns as a long.
            Sesion.Ejecutar("UPDATE licencias SET MaxAgentes = 2 WHERE Id = " + Sesion.IdLicencia);
            Assert.Null(Forma.Llamar(NuevoAgente("Raúl", "Vega"), "Guardar"));
            Assert.Contains("límite", (string)Forma.Llamar(NuevoAgente("Iván", "Mora"), "Guardar"));
            Assert.Equal(2L, Sesion.Consultar("SELECT COUNT(*) FROM agentes WHERE LicenciaId = " + Sesion.IdLicencia).Rows[0][0]);
        }

        [Fact]
        public void EditarUnAgenteLoDejaInactivoYFueraDelSelector()
        {
            Sesion.Iniciar();
            // The constructor that takes an id opens the existing agent for editing with its
            // fields filled.
            var edicion = new crear_agente(HAgente.IdAgenteAsignado);
            Assert.Equal("Pérez", Forma.Control<TextBox>(edicion, "ApellidoPaterno").Text);
            Forma.Control<TextBox>(edicion, "Celular").Text = "5599887766";
            Forma.Control<ComboBox>(edicion, "Status").Text = HAgente.INACTIVO;
            Assert.Null(Forma.Llamar(edicion, "Guardar"));

            var agente = HAgente.ObteneragentesById(HAgente.IdAgenteAsignado);
            Assert.Equal("5599887766", agente["Celular"]);
            Assert.Equal(HAgente.INACTIVO, agente["Status"]);
            // CONTRASENA, not shown on the form, still equals the license title after the edit.
            Assert.Equal(HAgente.LicenciaTitulo, agente["CONTRASENA"]);
            // After the edit listar_agentes(true) still lists the inactive agent and
            // listar_agentes(false) lists nothing, so false leaves inactive agents out.
            Assert.Equal(1, Forma.Campo<DataGridView>(new listar_agentes(true), "dgvLista").Rows.Count);
            Assert.Equal(0, Forma.Campo<DataGridView>(new listar_agentes(false), "dgvLista").Rows.Count);
        }

        [Fact]
        public void AsignarClientesAUnAgenteYQuitarselos()
        {
            Sesion.Iniciar();
            int luis = ClientesTests.CrearCliente("Luis", "Gómez");
            ClientesTests.CrearCliente("Rosa", "Díaz");
            var f = new asignacion_clientes(HAgente.IdAgenteAsignado);
            var sinAsignar = Forma.Campo<DataGridView>(f, "dgvSinAsignar");
            var asignados = Forma.Campo<DataGridView>(f, "dgvAsignados");
            // Both new clients start with no agent.
            Assert.Equal(2, sinAsignar.Rows.Count);

            Forma.Campo<TextBox>(f, "txtSinAsignar").Text = "Luis";
            // The filter leaves the matching client as the first row, which is then selected for
            // assignment.
            sinAsignar.Rows[0].Selected = true;
            Forma.Clic(f, "btnAsignar_Click");
            Assert.Equal(1, sinAsignar.Rows.Count);
            Assert.Equal(luis, Convert.ToInt32(asignados.Rows[0].Cells["Id"].Value));
            // After assignment the client search reports the agent's full name in AgenteAsignado.
            Assert.Equal("Ana Pérez López", HAgente.BuscarClientes(new[] { "Nombre" }).Select("Id = " + luis)[0]["AgenteAsignado"]);

            asignados.Rows[0].Selected = true;
            Forma.Clic(f, "btnDesasignar_Click");
            Assert.Equal(0, asignados.Rows.Count);
            // Unassigning sends the client back, so both clients are again without an agent.
            Assert.Equal(2, sinAsignar.Rows.Count);
        }

        [Fact]
        public void LaRutaDelAgenteMuestraSusPedidosDelDia()
        {
            Sesion.Iniciar();
            int luis = ClientesTests.CrearCliente("Luis", "Gómez");
            int pedido = HAgente.CrearPedido(HAgente.ACTIVO, luis, 100, "", new Hashtable[0], HAgente.IdAgenteAsignado, -1, HAgente.IdAgenteAsignado, 1, NoTarjeta: "");
            // The order is given coordinates, which the route grid then shows.
            Sesion.Ejecutar("UPDATE pedidos1 SET CoordenadaX = '19.43', CoordenadaY = '-99.13' WHERE Id = " + pedido);
            var f = new ruta_del_agente();
            Forma.Campo<ComboBox>(f, "cbAgente").Text = "Ana Pérez López";

            Forma.Clic(f, "btnBuscar_Click");
            var ruta = Forma.Campo<DataGridView>(f, "dgvRuta");
            Assert.Equal(1, ruta.Rows.Count);
            Assert.Equal("Luis Gómez ", ruta.Rows[0].Cells["Cliente"].Value);
            Assert.Equal(19.43m, Convert.ToDecimal(ruta.Rows[0].Cells["CoordenadaX"].Value));

            // Searching the day before returns no rows, so the route only lists orders from the
            // chosen day.
            Forma.Campo<DateTimePicker>(f, "dtpDia").Value = DateTime.Today.AddDays(-1);
            Forma.Clic(f, "btnBuscar_Click");
            Assert.Equal(0, ruta.Rows.Count);
        }

        [Fact]
        public void DarAlAgenteProductoEnRutaYCambiarLaCantidad()
        {
            Sesion.Iniciar();
            // The brand is created first because the product below names it.
            HAgente.AgregarMarca("Marca", "");
            // CrearProducto returns a list of ids; the first is the product created here.
            int producto = HAgente.CrearProducto("", "P-001", "Playera", "", "Marca", 1, "0", new List<decimal> { 100, 0, 0, 0 }, "-1", "")[0];
            var f = new listar_almacen_ruta();
            Forma.Campo<ComboBox>(f, "cbAgente").Text = "Ana Pérez López";
            Forma.Campo<ComboBox>(f, "cbProducto").SelectedIndex = 0;
            Forma.Campo<NumericUpDown>(f, "nudCantidad").Value = 12;
            Assert.Null(Forma.Llamar(f, "Asignar"));
            // A second assignment of the same product to the same agent is refused, and the
            // quantity stays 12.
            Assert.Contains("ya lleva", (string)Forma.Llamar(f, "Asignar"));
            Assert.Equal(12, HAgente.ObtenerCantidadAlmacenDeAgente(HAgente.IdAgenteAsignado, producto));

            // Clicking the first route row loads it, so Editar changes that entry to 5 both in the
            // database and in the grid.
            Forma.Llamar(f, "dgvRutas_CellClick", null, new DataGridViewCellEventArgs(0, 0));
            Forma.Campo<NumericUpDown>(f, "nudCantidad").Value = 5;
            Assert.Null(Forma.Llamar(f, "Editar"));
            Assert.Equal(5, HAgente.ObtenerCantidadAlmacenDeAgente(HAgente.IdAgenteAsignado, producto));
            Assert.Equal("5", Forma.Campo<DataGridView>(f, "dgvRutas").Rows[0].Cells["CantidadProductos"].Value.ToString());
        }
    }
}
