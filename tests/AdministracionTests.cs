/*
 * These xUnit tests drive the license, user, license assignment, profile, suggestion, general
 * settings, carousel image and about screens the way a user would: each starts a session, creates
 * the form, writes into its private fields and controls, and calls its private handlers and
 * Validar through the Forma reflection helpers. After each action the test reads the database with
 * SQL, or reloads the form's grid or the configuration file, to check what was stored. Validation
 * tests set one field at a time, so each assertion shows which rule the form checks next. The
 * helpers here reuse Sesion to create users and fetch single rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hydra_API;
using MySqlAdapterP;
using Xunit;
using static Hydra.Tests.Forma;

namespace Hydra.Tests
{
    // Configuración y Ayuda: licencias, usuarios, asignación, perfil, sugerencias, configuración general, imágenes, acerca de
    public class AdministracionTests
    {
        /// <summary>
        /// Invokes the form's private Validar by reflection; the tests read null as the form
        /// accepting its input and a string as the message for the first rule that failed.
        /// </summary>
        private static string Validar(object forma) => (string)Llamar(forma, "Validar");

        /// <summary>
        /// Single() throws when the query returns zero rows or more than one, so each use also
        /// asserts that exactly one row matched.
        /// </summary>
        private static DataRow Fila(string sql) => Sesion.Consultar(sql).Rows.Cast<DataRow>().Single();

        /// <summary>
        /// Creates a user with fixed personal data and a birth date 25 years back, then links it to
        /// the session's license, so the user starts with exactly one assigned license, which the
        /// assignment test checks.
        /// </summary>
        private static int NuevoUsuario(string usuario, string contrasena, int tipo)
        {
            int id = HAgente.CrearUsuario("", tipo, usuario, contrasena, "Luis", "Gómez", "Ruiz", "", "", "", "", "", "", "", "", DateTime.Today.AddYears(-25),
                "Masculino", "", "", "", "", "", "", "", "", "", -1);
            HAgente.AsignarLicenciaUsuario(id, Sesion.IdLicencia, false);
            return id;
        }

        [Fact]
        public void LicenciaSeCreaYSeEditaDesdeLaPantalla()
        {
            Sesion.Iniciar();
            using (var forma = new listar_licencias_ma())
            {
                // The form keeps its editable controls in a private dictionary keyed by the
                // database column name, so the test fills them by key instead of by control name.
                var campos = Campo<Dictionary<string, Control>>(forma, "campos");
                // A name from Sesion.Unico, so the later lookup by Nombre is expected to find this
                // license alone.
                string nombre = Sesion.Unico("Lic");
                campos["Nombre"].Text = nombre;
                campos["Tipo"].Text = "Multiple";
                campos["MaxAgentes"].Text = "3";
                ((CheckBox)campos["Catalogo"]).Checked = true;
                Clic(forma, "btnGuardar_Click");
                DataRow lic = Fila("SELECT Id, MaxAgentes, Catalogo, Status FROM licencias WHERE Nombre='" + nombre + "'");
                Assert.Equal(3, Convert.ToInt32(lic["MaxAgentes"]));
                Assert.Equal(1, Convert.ToInt32(lic["Catalogo"]));

                // Cargar with the new Id puts the form into edit mode for that license; the
                // MaxAgentes text coming back as "3" shows the fields were filled from the stored
                // row.
                Llamar(forma, "Cargar", Convert.ToInt32(lic["Id"]));
                Assert.Equal("3", campos["MaxAgentes"].Text);
                campos["MaxSucursales"].Text = "7";
                Campo<ComboBox>(forma, "cbStatus").Text = HAgente.INACTIVO;
                // The second save has to update the same row: the new MaxSucursales and status are
                // expected, and Catalogo, left untouched, must still be 1.
                Clic(forma, "btnGuardar_Click");
                lic = Fila("SELECT MaxSucursales, Status, Catalogo FROM licencias WHERE Id=" + lic["Id"]);
                Assert.Equal(7, Convert.ToInt32(lic["MaxSucursales"]));
                Assert.Equal(HAgente.INACTIVO, lic["Status"]);
                Assert.Equal(1, Convert.ToInt32(lic["Catalogo"]));
            }
        }

        [Fact]
        public void LicenciaSinNombreOConCupoNoNumericoSeRechaza()
        {
            Sesion.Iniciar();
            using (var forma = new listar_licencias_ma())
            {
                var campos = Campo<Dictionary<string, Control>>(forma, "campos");
                // Tipo is set but Nombre is empty, which the form reports with the message for a
                // missing name or type.
                campos["Tipo"].Text = "Multiple";
                Assert.Equal("Escriba el nombre y el tipo de la licencia", Validar(forma));
                campos["Nombre"].Text = "Otra";
                // Once the name is present, a non-numeric limit fails with a message that names
                // the field, so number checks run after the required-text check.
                campos["MaxSucursales"].Text = "diez";
                Assert.Equal("El campo MaxSucursales debe ser un número entero", Validar(forma));
            }
        }

        [Fact]
        public void UsuarioSeCreaEditaYDesactivaDesdeLaPantalla()
        {
            Sesion.Iniciar();
            using (var forma = new buscador_usuarios_ma())
            {
                // The user form also keeps its inputs in a dictionary keyed by column name, here
                // holding only text boxes.
                var campos = Campo<Dictionary<string, TextBox>>(forma, "campos");
                string usuario = Sesion.Unico("u");
                campos["Usuario"].Text = usuario;
                campos["Contrasena"].Text = "clave1";
                campos["Nombre"].Text = "Carla";
                var tipo = Campo<ComboBox>(forma, "cbTipo");
                // The type is chosen by its item text; the stored IdTipoUsuario is then expected
                // to equal HAgente.TU_VENTAS.
                tipo.SelectedIndex = tipo.Items.IndexOf("Ventas");
                Clic(forma, "btnGuardar_Click");
                DataRow u = Fila("SELECT Id, IdTipoUsuario, Status FROM usuarios WHERE Usuario='" + usuario + "'");
                Assert.Equal(HAgente.TU_VENTAS, Convert.ToInt32(u["IdTipoUsuario"]));
                // Saving a new user also links it to the session's license, with exactly one row
                // in licencias_usuarios.
                Assert.Single(Sesion.Consultar("SELECT Id FROM licencias_usuarios WHERE IdUsuario=" + u["Id"] + " AND IdLicencia=" + Sesion.IdLicencia).Rows);
                Assert.Contains(HAgente.BuscarUsuariosDeMasterAdmin(new[] { "Usuario" }).Rows.Cast<DataRow>(), r => r["Usuario"].Equals(usuario));

                // Cargar reloads the saved user, so the next save edits its row and changes only
                // Email.
                Llamar(forma, "Cargar", Convert.ToInt32(u["Id"]));
                campos["Email"].Text = "carla@hydra.test";
                Clic(forma, "btnGuardar_Click");
                Assert.Equal("carla@hydra.test", Fila("SELECT Email FROM usuarios WHERE Id=" + u["Id"])["Email"]);

                // The user is loaded again before btnEstado so the handler acts on it; since the
                // user was active, the click leaves it INACTIVO.
                Llamar(forma, "Cargar", Convert.ToInt32(u["Id"]));
                Clic(forma, "btnEstado_Click");
                Assert.Equal(HAgente.INACTIVO, Fila("SELECT Status FROM usuarios WHERE Id=" + u["Id"])["Status"]);
            }
        }

        [Fact]
        public void UsuarioConCampoVacioONombreExistenteSeRechaza()
        {
            Sesion.Iniciar();
            using (var forma = new buscador_usuarios_ma())
            {
                var campos = Campo<Dictionary<string, TextBox>>(forma, "campos");
                // The session's own user name is typed on purpose, so that the duplicate check can
                // fail once the other fields are valid.
                campos["Usuario"].Text = HAgente.Usuario;
                campos["Contrasena"].Text = "clave1";
                // The rules run in a fixed order: first empty user, password or name, then a
                // missing type, then an existing user name; each assertion fills just enough to
                // reach the next rule.
                Assert.Equal("Escriba el usuario, la contraseña y el nombre", Validar(forma));
                campos["Nombre"].Text = "Carla";
                Assert.Equal("Elija el tipo de usuario", Validar(forma));
                Campo<ComboBox>(forma, "cbTipo").SelectedIndex = 0;
                Assert.Equal("El nombre de usuario ya existe", Validar(forma));

                // After loading the session's own user, the same name passes, so the duplicate
                // check leaves out the user being edited.
                Llamar(forma, "Cargar", Sesion.IdUsuario);
                Assert.Null(Validar(forma));
            }
        }

        [Fact]
        public void LicenciaSeAsignaYSeQuitaAUnUsuario()
        {
            // Assignment is run under a TU_ADMIN_MASTER session; the new user is of type
            // TU_ADMIN_LICENCIAS.
            Sesion.Iniciar(HAgente.TU_ADMIN_MASTER);
            int usuario = NuevoUsuario(Sesion.Unico("a"), "clave", HAgente.TU_ADMIN_LICENCIAS);
            Sesion.Iniciar(HAgente.TU_ADMIN_MASTER);
            // Finds the one row whose Id cell matches and returns its Nombre cell; setting a
            // grid's CurrentCell to it selects that row, and Single throws if the Id is missing or
            // repeated.
            Func<DataGridView, int, DataGridViewCell> celda = (dgv, id) => dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Id"].Value.ToString() == id.ToString()).Cells["Nombre"];
            using (var forma = new Asignacion())
            {
                // The form is shown before its grids are read, as the assertions expect them to be
                // filled once it is displayed.
                forma.Show();
                var asignadas = Campo<DataGridView>(forma, "dgvAsignadas");
                // Selecting the user fills dgvAsignadas with its licenses; one row is expected.
                Campo<DataGridView>(forma, "dgvUsuarios").CurrentCell = celda(Campo<DataGridView>(forma, "dgvUsuarios"), usuario);
                Assert.Single(asignadas.Rows);

                Campo<DataGridView>(forma, "dgvLicencias").CurrentCell = celda(Campo<DataGridView>(forma, "dgvLicencias"), Sesion.IdLicencia);
                // Assigning Sesion.IdLicencia brings the grid to two rows and adds exactly one
                // link row for this user and license.
                Clic(forma, "btnAsignar_Click");
                Assert.Equal(2, asignadas.Rows.Count);
                Assert.Single(Sesion.Consultar("SELECT Id FROM licencias_usuarios WHERE IdUsuario=" + usuario + " AND IdLicencia=" + Sesion.IdLicencia).Rows);

                asignadas.CurrentCell = celda(asignadas, Sesion.IdLicencia);
                // Removing the selected license returns the grid to one row and deletes the link
                // row from the database.
                Clic(forma, "btnQuitar_Click");
                Assert.Single(asignadas.Rows);
                Assert.Empty(Sesion.Consultar("SELECT Id FROM licencias_usuarios WHERE IdUsuario=" + usuario + " AND IdLicencia=" + Sesion.IdLicencia).Rows);
            }
        }

        [Fact]
        public void PerfilCambiaDatosYContrasenaSoloConLaContrasenaActual()
        {
            Sesion.Iniciar();
            int usuario = NuevoUsuario(Sesion.Unico("p"), "vieja", HAgente.TU_VENTAS);
            using (var forma = new CambiarDatos(usuario))
            {
                Campo<Dictionary<string, TextBox>>(forma, "campos")["Nombre"].Text = "Luisa";
                // The chained assignment puts the same text in the new and confirm boxes.
                Campo<TextBox>(forma, "txtNueva").Text = Campo<TextBox>(forma, "txtConfirmar").Text = "nueva";
                Campo<TextBox>(forma, "txtActual").Text = "equivocada";
                // With a wrong current password the form reports that first, even though new and
                // confirm match, so the current password is checked before the confirmation.
                Assert.Equal("La contraseña actual no es correcta", Validar(forma));
                Campo<TextBox>(forma, "txtActual").Text = "vieja";
                Campo<TextBox>(forma, "txtConfirmar").Text = "otra";
                Assert.Equal("La contraseña nueva no coincide con la confirmación", Validar(forma));

                Campo<TextBox>(forma, "txtConfirmar").Text = "nueva";
                Clic(forma, "btnGuardar_Click");
                // The row must show the new name, the paternal surname NuevoUsuario gave, a
                // Contrasena column equal to the typed text and a status still ACTIVO.
                DataRow u = Fila("SELECT Nombre, ApellidoPaterno, Contrasena, Status FROM usuarios WHERE Id=" + usuario);
                Assert.Equal("Luisa", u["Nombre"]);
                Assert.Equal("Gómez", u["ApellidoPaterno"]);
                Assert.Equal("nueva", u["Contrasena"]);
                Assert.Equal(HAgente.ACTIVO, u["Status"]);
            }
        }

        [Fact]
        public void SugerenciaSeEnviaYSeVeEnLaLista()
        {
            Sesion.Iniciar();
            // The "N" format gives 32 hex digits with no hyphens, so the suggestion text can be
            // looked up by value; GetTempFileName creates an empty file and returns its path.
            string texto = "Agregar reporte " + Guid.NewGuid().ToString("N"), captura = Path.GetTempFileName();
            // Three bytes give the upload a known size, checked on the FTP server below.
            File.WriteAllBytes(captura, new byte[] { 1, 2, 3 });
            using (var forma = new crear_sugerencias())
            {
                // An empty form fails on the missing text first.
                Assert.Equal("Escriba su sugerencia", Validar(forma));
                Campo<TextBox>(forma, "txtSugerencia").Text = texto;
                // The private rutaImagen field is set directly, so no file dialog is opened.
                Poner(forma, "rutaImagen", captura);
                Clic(forma, "btnEnviar_Click");
                // A successful send clears the text box.
                Assert.Equal("", Campo<TextBox>(forma, "txtSugerencia").Text);
            }
            string foto = Fila("SELECT Foto FROM sugerencias WHERE Sugerencia='" + texto + "'")["Foto"].ToString();
            // The Foto column holds the name of the uploaded file, and its size in the suggestions
            // FTP folder must be the 3 bytes written above.
            Assert.Equal(3, new FTPManager.FTPManagerClass(HAgente.USUARIO_FTP, HAgente.PASS_FTP, HAgente.SourceFTP + "/sugerencias").getFileSize(foto));
            using (var lista = new ver_sugerencias())
            {
                lista.Show();
                var filas = Campo<DataGridView>(lista, "dgvSugerencias").Rows.Cast<DataGridViewRow>();
                // The list has to show the suggestion together with the name of the user who sent
                // it.
                Assert.Contains(filas, r => r.Cells["Sugerencia"].Value.Equals(texto) && r.Cells["Usuario"].Value.Equals(HAgente.Usuario));
            }
        }

        [Fact]
        public void ConfiguracionGeneralGuardaLosCambiosYConservaLoDemas()
        {
            Sesion.Iniciar();
            // Sets up an in-memory configuration whose login and password the form does not edit;
            // the last two assertions check that saving keeps them.
            ArchivoConfiguracion.config = new ArchivoConfiguracion(false, "caja2", ArchivoConfiguracion.IMPRESORA_EPSON, "127.0.0.1", "hydra", "hydradev",
                "secreto", "127.0.0.1", "");
            using (var forma = new configuracion_general())
            {
                Campo<TextBox>(forma, "txtImpresoraGenerica").Text = "Termica";
                Campo<ComboBox>(forma, "cbImpresora").SelectedIndex = 4;
                Campo<CheckBox>(forma, "chkTablet").Checked = true;
                Clic(forma, "btnGuardar_Click");
                // A successful save closes with DialogResult.OK.
                Assert.Equal(DialogResult.OK, forma.DialogResult);
            }
            // Clearing the static config before CargarArchivoConfig makes the assertions read what
            // the load produced, not the object built above.
            ArchivoConfiguracion.config = null;
            ArchivoConfiguracion.CargarArchivoConfig();
            Assert.Equal("Termica", ArchivoConfiguracion.config.ImpresoraGenerica);
            // The printer is read back as the same index that was chosen in the combo box.
            Assert.Equal(4, ArchivoConfiguracion.config.Impresora);
            Assert.True(ArchivoConfiguracion.config.ShouldUseTabletDesign);
            Assert.Equal("secreto", ArchivoConfiguracion.config.Pass);
            Assert.Equal("caja2", ArchivoConfiguracion.config.LoginUsuario);
        }

        [Fact]
        public void ImagenDelCarruselSeOcultaYSeElimina()
        {
            Sesion.Iniciar();
            // Imagenes is used outside any form here, so its connection string is set first.
            ConexionBD.CadenaConexion = HAgente.CONN_STRING;
            string nombre = "banner" + Guid.NewGuid().ToString("N") + ".png", ruta = Path.GetTempFileName();
            // A path to a file that does not exist makes Agregar return 0 and insert no row; the
            // next call uses the empty temp file and is expected to add the image.
            Assert.Equal(0, Imagenes.Agregar(nombre, "no-existe.png"));
            Assert.Equal(0, Sesion.Consultar("SELECT * FROM imagenes_carrousel WHERE nombre_imagen='" + nombre + "'").Rows.Count);
            Imagenes.Agregar(nombre, ruta);
            using (var forma = new Configuracion_imagenes())
            {
                forma.Show();
                var imagenes = Campo<DataGridView>(forma, "dgvImagenes");
                // The row is searched again on each call, since the grid may be refilled after
                // every click; column 1 holds the name and column 2 the visible flag, and
                // SingleOrDefault gives null once the row is gone.
                Func<DataGridViewRow> fila = () => imagenes.Rows.Cast<DataGridViewRow>().SingleOrDefault(r => r.Cells[1].Value.Equals(nombre));
                Assert.True((bool)fila().Cells[2].Value);
                imagenes.CurrentCell = fila().Cells[1];
                // Toggling the selected image changes its visible flag from true to false.
                Clic(forma, "btnVisible_Click");
                Assert.False((bool)fila().Cells[2].Value);
                imagenes.CurrentCell = fila().Cells[1];
                // After deleting, the row leaves the grid but stays in the table with eliminado
                // set to 1.
                Clic(forma, "btnEliminar_Click");
                Assert.Null(fila());
                Assert.Equal(1, Convert.ToInt32(Fila("SELECT eliminado FROM imagenes_carrousel WHERE nombre_imagen='" + nombre + "'")["eliminado"]));
            }
        }

        [Fact]
        public void AcercaDeMuestraLaLicencia()
        {
            Sesion.Iniciar();
            using (var forma = new Acerca_De())
            {
                forma.Show();
                // Only the form's direct controls are searched, so the license label has to be a
                // top-level control.
                Assert.Contains(forma.Controls.Cast<Control>(), c => c.Text.Contains("Licencia: " + HAgente.LicenciaTitulo));
            }
        }
    }
}
