/*
 * Tests of the customer forms, driven through their private members. Each test opens a session
 * with Sesion.Iniciar and creates customers by filling crear_clientes controls and invoking its
 * Guardar method. It then checks the saved row by SQL or HAgente lookups and by the grids of
 * listar_clientes and listar_clientes_vip. Forma does the reflection: Llamar and Miembro search
 * the runtime type and then each base type for a declared member of any visibility. Control finds
 * a child control by name at any depth, and Responder polls the open forms on a timer to answer
 * modal dialogs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hydra_API;
using Xunit;

namespace Hydra.Tests
{
    public class ClientesTests
    {
        internal static int CrearCliente(string nombre, string paterno, decimal saldo = 0)
        {
            var f = new crear_clientes(HAgente.LicenciaTitulo);
            Forma.Control<TextBox>(f, "Nombre").Text = nombre;
            Forma.Control<TextBox>(f, "ApellidoPaterno").Text = paterno;
            Forma.Control<TextBox>(f, "Email").Text = nombre.ToLower() + "@hydra.test";
            Forma.Control<NumericUpDown>(f, "Saldo").Value = saldo;
            // Guardar returns null when it saves and otherwise the validation message, as the
            // rejection tests below read it.
            Assert.Null(Forma.Llamar(f, "Guardar"));
            return HAgente.ObtenerClienteIdByNombre(nombre + " " + paterno + " ");
        }

        [Fact]
        public void CrearClienteDesdeLaFormaYElegirloEnElSelector()
        {
            Sesion.Iniciar();
            int id = CrearCliente("Luis", "Gómez");

            // Besides the typed fields, the save fills the licence, the creating branch and a
            // mobile user built as "c-" + licence title + "-" + id, so id 42 ends in "-42".
            DataTable fila = Sesion.Consultar("SELECT Email, LicenciaId, idsucursal_creada, UsuarioMovil FROM clientes WHERE Id = " + id);
            Assert.Equal("luis@hydra.test", fila.Rows[0]["Email"]);
            Assert.Equal(Sesion.IdLicencia, Convert.ToInt32(fila.Rows[0]["LicenciaId"]));
            Assert.Equal(Sesion.IdSucursal, Convert.ToInt32(fila.Rows[0]["idsucursal_creada"]));
            Assert.Equal("c-" + HAgente.LicenciaTitulo + "-" + id, fila.Rows[0]["UsuarioMovil"]);

            var selector = new listar_clientes(false);
            Forma.Campo<TextBox>(selector, "txtBuscar").Text = "Luis G";
            Assert.Equal(1, Forma.Campo<DataGridView>(selector, "dgvLista").Rows.Count);
            // A double-click on the first cell picks that row: the selector sets DialogResult to
            // OK and exposes the customer's id and its name with the trailing space.
            Forma.Llamar(selector, "dgvLista_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
            Assert.Equal(DialogResult.OK, selector.DialogResult);
            Assert.Equal(id, selector.idCliente);
            Assert.Equal("Luis Gómez ", selector.NombreCliente);
        }

        [Fact]
        public void ElAltaRechazaNombreRepetidoYCamposObligatoriosVacios()
        {
            Sesion.Iniciar();
            CrearCliente("Rosa", "Díaz");

            var repetido = new crear_clientes(HAgente.LicenciaTitulo);
            Forma.Control<TextBox>(repetido, "Nombre").Text = "Rosa";
            Forma.Control<TextBox>(repetido, "ApellidoPaterno").Text = "Díaz";
            Assert.Contains("Ya existe", (string)Forma.Llamar(repetido, "Guardar"));

            // A single space counts as an empty surname, so the same form now fails on required
            // fields rather than on the duplicate.
            Forma.Control<TextBox>(repetido, "ApellidoPaterno").Text = " ";
            Assert.Contains("obligatorios", (string)Forma.Llamar(repetido, "Guardar"));
            // COUNT(*) comes back as a long, hence 1L; neither refused save may have added a row.
            Assert.Equal(1L, Sesion.Consultar("SELECT COUNT(*) FROM clientes WHERE LicenciaId = " + Sesion.IdLicencia).Rows[0][0]);
        }

        [Fact]
        public void EditarUnClienteLoDejaInactivoYSoloLaListaDeEdicionLoMuestra()
        {
            Sesion.Iniciar();
            int id = CrearCliente("Juan", "Ruiz");
            CrearCliente("Rosa", "Ruiz");

            var edicion = new crear_clientes(id);
            Assert.Equal("juan@hydra.test", Forma.Control<TextBox>(edicion, "Email").Text);
            Forma.Control<TextBox>(edicion, "Celular").Text = "5512345678";
            Forma.Control<ComboBox>(edicion, "Status").Text = HAgente.INACTIVO;
            // Renaming to the other customer's full name is refused as a duplicate, while saving
            // under its own name succeeds, so the check leaves out the customer being edited.
            Forma.Control<TextBox>(edicion, "Nombre").Text = "Rosa";
            Assert.Contains("Ya existe", (string)Forma.Llamar(edicion, "Guardar"));
            Forma.Control<TextBox>(edicion, "Nombre").Text = "Juan";
            Assert.Null(Forma.Llamar(edicion, "Guardar"));

            var cliente = HAgente.ObtenerClienteById(id);
            Assert.Equal("5512345678", cliente["Celular"]);
            Assert.Equal(HAgente.INACTIVO, cliente["Status"]);
            Assert.Equal("juan@hydra.test", cliente["Email"]);
            // With true the list includes the now inactive Juan; with false only Rosa remains.
            Assert.Equal(2, Forma.Campo<DataGridView>(new listar_clientes(true), "dgvLista").Rows.Count);
            Assert.Equal(1, Forma.Campo<DataGridView>(new listar_clientes(false), "dgvLista").Rows.Count);
        }

        [Fact]
        public void ClientesVipSonLosDeMembresiaPorSaldo()
        {
            Sesion.Iniciar();
            CrearCliente("Ana", "Sin Saldo");
            CrearCliente("Eva", "Poco", 100);
            CrearCliente("Ema", "Mucho", 900);

            // Only customers with a balance appear, the larger one first: Ema (900) before Eva
            // (100), with Ana (0) left out.
            var vip = Forma.Campo<DataGridView>(new listar_clientes_vip(), "dgvClientes");
            Assert.Equal(2, vip.Rows.Count);
            Assert.Equal("Ema", vip.Rows[0].Cells["Nombre"].Value);
            Assert.Equal("Eva", vip.Rows[1].Cells["Nombre"].Value);
        }
    }

    internal static class Forma
    {
        /// <summary>
        /// NonPublic lookups never return private members declared on a base type, so Llamar and
        /// Miembro walk BaseType themselves and ask each type only for what it declares.
        /// </summary>
        private const BindingFlags Todos = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Invokes the nearest declared method of that name, so an override or hiding member wins
        /// over the base one; an exception thrown inside arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        public static object Llamar(object forma, string metodo, params object[] argumentos)
        {
            for (Type t = forma.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(metodo, Todos);
                if (m != null)
                    return m.Invoke(forma, argumentos);
            }
            throw new MissingMethodException(metodo);
        }

        public static void Clic(object forma, string manejador)
        {
            Llamar(forma, manejador, null, EventArgs.Empty);
        }

        private static FieldInfo Miembro(object forma, string campo)
        {
            for (Type t = forma.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(campo, Todos);
                if (f != null)
                    return f;
            }
            throw new MissingFieldException(campo);
        }

        public static T Campo<T>(object forma, string campo)
        {
            return (T)Miembro(forma, campo).GetValue(forma);
        }

        public static void Poner(object forma, string campo, object valor)
        {
            Miembro(forma, campo).SetValue(forma, valor);
        }

        /// <summary>
        /// A timer that answers, from inside the modal loop that waits for it, each open form of the given title (any, when null)
        /// </summary>
        public static Timer Responder(string titulo, Action<Form> respuesta)
        {
            // The Windows Forms timer ticks through the message loop, which a modal dialog keeps
            // pumping; the caller owns it and must dispose it to stop the answers. ToList copies
            // the open forms first, so the callback may close one while they are walked.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => titulo == null || f.Text == titulo).ToList().ForEach(respuesta);
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers the file dialog that opens next with the given path
        /// </summary>
        public static Timer ElegirArchivo(string ruta)
        {
            return Responder("Open", dialogo =>
            {
                IEnumerable<Control> controles = dialogo.Controls.Cast<Control>();
                // Single requires exactly one editable combo box and one "Open" button on the
                // dialog; the path goes into the combo box and the button is clicked.
                controles.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = ruta;
                controles.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            });
        }

        public static T Control<T>(Control forma, string nombre) where T : Control
        {
            // Searches nested containers too and takes the first match; a name that matches
            // nothing throws IndexOutOfRangeException.
            return (T)forma.Controls.Find(nombre, true)[0];
        }
    }
}
