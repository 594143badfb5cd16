/*
 * Builds a client capture form from a key/caption table, three repeated address blocks and fixed
 * choice lists, and either creates a new client or, through the Id constructor, loads and edits an
 * existing one. Every keyed field is read back through V, and Guardar runs the checks, picks the
 * create or edit call by whether IdCliente is still -1, then uploads a chosen photo. The photo
 * path is only recorded by btnFoto_Click and is sent after the record is saved, so the client Id
 * is known when the file is named.
 */
using Hydra_API;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Alta de un cliente; con el Id de un cliente, su edición (listar_clientes)
    /// </summary>
    public class crear_clientes : Form {
        /// <summary>
        /// -1 marks a client not yet saved; Guardar switches between the create and edit calls on
        /// this value and replaces it with the new Id after a create.
        /// </summary>
        private int IdCliente = -1;
        /// <summary>
        /// Loaded only in the edit constructor; the edit call copies AgenteId, ContrasenaMovil,
        /// Foto and Online from it instead of from the form.
        /// </summary>
        private Hashtable Cliente;
        /// <summary>
        /// Local path of the photo picked in btnFoto_Click; null means nothing is uploaded on save.
        /// </summary>
        private string RutaFoto;
        private TableLayoutPanel tlpCampos;
        private ComboBox cbSucursal, cbAgente;
        private Label lblFoto;

        /// <summary>
        /// Each row pairs the field key (column 0) with its caption (column 1); the constructor
        /// creates one text box per row in this order.
        /// </summary>
        private static readonly string[,] Textos = {
            { "Nombre", "Nombre:" }, { "ApellidoPaterno", "Apellido paterno:" }, { "ApellidoMaterno", "Apellido materno:" },
            { "Celular", "Celular:" }, { "TelefonoCasa", "Tel. casa:" }, { "TelefonoOficina", "Tel. oficina:" }, { "TelefonoOtro", "Tel. otro:" },
            { "Email", "Email:" }, { "Email2", "Email 2:" }, { "Estilo", "Estilo:" }, { "RFC", "RFC:" }, { "RazonSoc", "Razón social:" },
            { "ComentariosCliente", "Comentarios cliente:" }, { "ComentariosAgente", "Comentarios agente:" } };
        /// <summary>
        /// Key/caption pairs for one address; the constructor repeats them three times, first with
        /// no suffix, then with "2" and "3".
        /// </summary>
        private static readonly string[,] Direccion = {
            { "Calle", "Calle" }, { "Interior", "No. interior" }, { "Exterior", "No. exterior" }, { "Colonia", "Colonia" },
            { "Municipio", "Municipio" }, { "Estado", "Estado" }, { "CodigoPostal", "C.P." } };

        public crear_clientes(string licenciaTitulo) {
            Text = "Crear cliente - " + licenciaTitulo;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(940, 500);
            tlpCampos = Captura.Rejilla(3);
            for (int i = 0; i < Textos.GetLength(0); i++)
                Captura.Campo(tlpCampos, Textos[i, 1], Textos[i, 0], new TextBox());
            Captura.Campo(tlpCampos, "Fecha nacimiento:", "FechaNacimiento", new DateTimePicker { Format = DateTimePickerFormat.Short });
            Captura.Campo(tlpCampos, "Sexo:", "Sexo", Captura.Lista("Femenino", "Masculino"));
            Captura.Campo(tlpCampos, "Origen:", "Origen", Captura.Lista("Tienda", "Pagina", "Twitter", "Facebook", "NoIdentificado"));
            Captura.Campo(tlpCampos, "Tipo cliente:", "TipoCliente", Captura.Lista("Efectivo", "Crédito", "Empresa", "Diseñadora"));
            Captura.Campo(tlpCampos, "Tipo precio:", "TipoPrecio", Captura.Lista("Sin Tipo", HAgente.PRECIO_NORMAL, HAgente.PRECIO_PREFERENCIAL, HAgente.PRECIO_SUJETO_CAMBIOS));
            Captura.Campo(tlpCampos, "Forma de pago:", "ModalidadPago", Captura.Lista("Efectivo", "Transferencia", "Depósito", "Cheque", "TarjetaCrédito", "TarjetaDébito", "AbonoMonedero"));
            Captura.Campo(tlpCampos, "Rango membresía:", "RangoMembresia", Captura.Numero());
            Captura.Campo(tlpCampos, "Saldo:", "Saldo", Captura.Numero());
            Captura.Campo(tlpCampos, "Notificaciones:", "Notificacion", new CheckBox());
            // For n = "2" and the Calle row this makes the caption "Calle 2:" and the key
            // "Calle2"; the first block keeps the bare caption and key.
            foreach (string n in new[] { "", "2", "3" })
                for (int i = 0; i < Direccion.GetLength(0); i++)
                    Captura.Campo(tlpCampos, Direccion[i, 1] + (n == "" ? "" : " " + n) + ":", Direccion[i, 0] + n, new TextBox());
            // Branch and agent get no key, so they are read through cbSucursal and cbAgente rather
            // than V.
            cbSucursal = Captura.Campo(tlpCampos, "Sucursal:", "", Captura.Lista(HAgente.ObtenerNombreSucursales().ToArray()));
            // "Sin agente" always sits at index 0, before the active agents, and a null agent list
            // leaves it as the only entry.
            cbAgente = Captura.Campo(tlpCampos, "Agente:", "", Captura.Lista(new[] { "Sin agente" }.Concat(HAgente.ObteneragentesNombresActivos() ?? new System.Collections.Generic.List<string>()).ToArray()));

            Panel pnlBotones = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button btnFoto = new Button { Text = "Foto...", Location = new Point(12, 8), Size = new Size(90, 25) };
            lblFoto = new Label { Location = new Point(110, 13), AutoSize = true };
            Button btnGuardar = new Button { Text = "Guardar", Location = new Point(840, 8), Size = new Size(90, 25) };
            btnFoto.Click += btnFoto_Click;
            btnGuardar.Click += btnGuardar_Click;
            pnlBotones.Controls.AddRange(new Control[] { btnFoto, lblFoto, btnGuardar });
            Controls.Add(tlpCampos);
            Controls.Add(pnlBotones);
        }

        /// <summary>
        /// Builds the whole layout through the title constructor first, then adds the two status
        /// fields, and only after that fills every field from the stored client, so the status
        /// lists are filled too. Branch and agent stay disabled because the edit call does not read
        /// them.
        /// </summary>
        public crear_clientes(int IdCliente) : this(HAgente.LicenciaTitulo) {
            this.IdCliente = IdCliente;
            Text = "Editar cliente";
            Cliente = HAgente.ObtenerClienteById(IdCliente);
            cbSucursal.Enabled = cbAgente.Enabled = false;
            Captura.Campo(tlpCampos, "Status:", "Status", Captura.Lista(HAgente.ACTIVO, HAgente.INACTIVO));
            Captura.Campo(tlpCampos, "Status en licencia:", "StatusEnLicencia", Captura.Lista(HAgente.CLIENTE_STATUS_LICENCIA));
            Captura.Cargar(tlpCampos, Cliente);
            lblFoto.Text = Cliente["Foto"].ToString();
        }

        private string V(string columna) {
            return Captura.Valor(tlpCampos, columna);
        }

        /// <summary>
        /// Returns the message to show, or null when the client and any photo were saved. The name
        /// check joins the three name parts with spaces, e.g. "Ana", "López", "Ruiz" gives "Ana
        /// López Ruiz"; a match is refused unless it is this same client, so editing without
        /// renaming passes.
        /// </summary>
        private string Guardar() {
            if (V("Nombre") == "" || V("ApellidoPaterno") == "")
                return "El nombre y el apellido paterno son obligatorios.";
            string nombre = V("Nombre") + " " + V("ApellidoPaterno") + " " + V("ApellidoMaterno");
            int existente = HAgente.ObtenerClienteIdByNombre(nombre);
            if (existente != -1 && existente != IdCliente)
                return "Ya existe un cliente con el nombre " + nombre + ".";

            // These controls are looked up in tlpCampos by the keys they were added with and cast
            // back to the type each was created as.
            DateTime nacimiento = ((DateTimePicker)tlpCampos.Controls["FechaNacimiento"]).Value;
            double rango = (double)((NumericUpDown)tlpCampos.Controls["RangoMembresia"]).Value;
            double saldo = (double)((NumericUpDown)tlpCampos.Controls["Saldo"]).Value;
            bool notificacion = ((CheckBox)tlpCampos.Controls["Notificacion"]).Checked;
            if (IdCliente == -1) {
                int idSucursal = cbSucursal.SelectedIndex < 0 ? -1 : HAgente.ObtenerSucursalIdByNombre(cbSucursal.Text);
                // Index 0 is "Sin agente" and -1 means nothing is selected, so both are passed as
                // -1.
                int idAgente = cbAgente.SelectedIndex < 1 ? -1 : HAgente.ObtenerAgenteIdByNombre(cbAgente.Text);
                int id = HAgente.CrearCliente(V("Nombre"), V("ApellidoPaterno"), V("ApellidoMaterno"), V("Celular"), V("TelefonoCasa"), V("TelefonoOficina"), V("TelefonoOtro"),
                    V("Email"), V("Email2"), V("Origen"), V("Estilo"), V("ComentariosCliente"), V("ComentariosAgente"), nacimiento, V("Sexo"), V("RFC"),
                    V("Calle"), V("Interior"), V("Exterior"), V("Colonia"), V("Municipio"), V("Estado"), V("CodigoPostal"),
                    V("Calle2"), V("Interior2"), V("Exterior2"), V("Colonia2"), V("Municipio2"), V("Estado2"), V("CodigoPostal2"),
                    V("Calle3"), V("Interior3"), V("Exterior3"), V("Colonia3"), V("Municipio3"), V("Estado3"), V("CodigoPostal3"),
                    V("TipoCliente"), V("TipoPrecio"), V("ModalidadPago"), "", V("RazonSoc"), rango, saldo, notificacion, idSucursal, idAgente);
                // An Id below 1 is taken as a failed create.
                if (id < 1)
                    return "No se pudo crear el cliente.";
                IdCliente = id;
            } else if (!HAgente.EditarCliente(IdCliente, V("Status"), V("Nombre"), V("ApellidoPaterno"), V("ApellidoMaterno"), V("Celular"), V("TelefonoCasa"), V("TelefonoOficina"), V("TelefonoOtro"),
                    V("Email"), V("Email2"), V("Origen"), V("Estilo"), V("ComentariosCliente"), V("ComentariosAgente"), nacimiento, V("Sexo"), V("RFC"),
                    V("Calle"), V("Interior"), V("Exterior"), V("Colonia"), V("Municipio"), V("Estado"), V("CodigoPostal"),
                    V("Calle2"), V("Interior2"), V("Exterior2"), V("Colonia2"), V("Municipio2"), V("Estado2"), V("CodigoPostal2"),
                    V("Calle3"), V("Interior3"), V("Exterior3"), V("Colonia3"), V("Municipio3"), V("Estado3"), V("CodigoPostal3"),
                    V("TipoCliente"), Convert.ToInt32(Cliente["AgenteId"]), V("TipoPrecio"), V("ModalidadPago"), Cliente["ContrasenaMovil"].ToString(), Cliente["Foto"].ToString(),
                    rango, saldo, V("RazonSoc"), V("StatusEnLicencia"), notificacion ? 1 : 0, Cliente["Online"].ToString() != "0"))
                return "No se pudo guardar el cliente.";

            // The photo step runs after the record is saved, so its failure message reports the
            // client as already saved. The file is named from the client Id and the picked
            // extension, e.g. Id 57 with "foto.png" gives "57.png"; it is uploaded into the
            // clientes folder and then stored on the client with the second EditarCliente call.
            if (RutaFoto != null) {
                string foto = IdCliente + Path.GetExtension(RutaFoto);
                FTPManager.FTPManagerClass ftp = new FTPManager.FTPManagerClass(HAgente.USUARIO_FTP, HAgente.PASS_FTP, HAgente.SourceFTP + "/clientes");
                if (!ftp.UploadFile(RutaFoto, foto) || !HAgente.EditarCliente(IdCliente, foto))
                    return "El cliente se guardó, pero no se pudo subir su foto.";
            }
            return null;
        }

        private void btnGuardar_Click(object sender, EventArgs e) {
            string error = Guardar();
            if (error != null) {
                MessageBox.Show(error);
                return;
            }
            MessageBox.Show("Cliente guardado correctamente.");
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Only records the chosen path and shows its file name; nothing is uploaded until Guardar.
        /// </summary>
        private void btnFoto_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog { Filter = "Imágenes|*.jpg;*.jpeg;*.png" };
            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            RutaFoto = ofd.FileName;
            lblFoto.Text = Path.GetFileName(RutaFoto);
        }
    }
}
