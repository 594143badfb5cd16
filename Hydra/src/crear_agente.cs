/*
 * Builds a capture grid through the Captura helpers, where each control is keyed by its column
 * name and read back with V. The parameterless constructor sets up creation. The int constructor
 * chains to it, adds the Status and mobile password fields, then loads the stored agent into every
 * field. Guardar checks the required fields and the full-name uniqueness. It then either creates
 * the agent after a licence capacity check or edits it. The click handler closes with OK only when
 * Guardar returns no message.
 */
using Hydra_API;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Alta de un agente; con el Id de un agente, su edición (listar_agentes)
    /// </summary>
    public class crear_agente : Form {
        /// <summary>
        /// -1 sends Guardar down the create path; a successful creation stores the new id here.
        /// </summary>
        private int IdAgente = -1;
        /// <summary>
        /// Loaded only in edit mode; its FotoBinary is passed back unchanged by EditarAgente.
        /// </summary>
        private Hashtable Agente;
        private TableLayoutPanel tlpCampos;

        /// <summary>
        /// Each row holds a column name and its caption; the column name is the key used by V and
        /// Captura.Cargar.
        /// </summary>
        private static readonly string[,] Textos = {
            { "Nombre", "Nombre:" }, { "ApellidoPaterno", "Apellido paterno:" }, { "ApellidoMaterno", "Apellido materno:" },
            { "Celular", "Celular:" }, { "TelefonoCasa", "Tel. casa:" }, { "TelefonoOficina", "Tel. oficina:" }, { "TelefonoOtro", "Tel. otro:" },
            { "ContactoEmergencia", "Contacto emergencia:" }, { "TelefonoContacto", "Tel. contacto:" }, { "Email", "Email:" }, { "TipoSangre", "Tipo de sangre:" },
            { "Calle", "Calle:" }, { "Interior", "No. interior:" }, { "Exterior", "No. exterior:" }, { "Colonia", "Colonia:" },
            { "Municipio", "Municipio:" }, { "Estado", "Estado:" }, { "CodigoPostal", "C.P.:" }, { "ComentariosAgente", "Comentarios:" } };

        public crear_agente() {
            Text = "Crear agente";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 420);
            tlpCampos = Captura.Rejilla(2);
            for (int i = 0; i < Textos.GetLength(0); i++)
                Captura.Campo(tlpCampos, Textos[i, 1], Textos[i, 0], new TextBox());
            Captura.Campo(tlpCampos, "Fecha nacimiento:", "FechaNacimiento", new DateTimePicker { Format = DateTimePickerFormat.Short });
            Captura.Campo(tlpCampos, "Sexo:", "Sexo", Captura.Lista("Femenino", "Masculino"));
            Captura.Campo(tlpCampos, "Estado civil:", "EstadoCivil", Captura.Lista("Soltero", "Casado", "Divorciado", "Viudo", "Unión libre"));

            Panel pnlBotones = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button btnGuardar = new Button { Text = "Guardar", Location = new Point(500, 8), Size = new Size(90, 25) };
            btnGuardar.Click += btnGuardar_Click;
            pnlBotones.Controls.Add(btnGuardar);
            Controls.Add(tlpCampos);
            Controls.Add(pnlBotones);
        }

        /// <summary>
        /// The two edit-only fields are added before Captura.Cargar so they are filled from the
        /// record too.
        /// </summary>
        public crear_agente(int IdAgente) : this() {
            this.IdAgente = IdAgente;
            Text = "Editar agente";
            Agente = HAgente.ObteneragentesById(IdAgente);
            Captura.Campo(tlpCampos, "Status:", "Status", Captura.Lista(HAgente.ACTIVO, HAgente.INACTIVO));
            Captura.Campo(tlpCampos, "Contraseña móvil:", "ContrasenaMovil", new TextBox());
            Captura.Cargar(tlpCampos, Agente);
        }

        private string V(string columna) {
            return Captura.Valor(tlpCampos, columna);
        }

        private string Guardar() {
            if (V("Nombre") == "" || V("ApellidoPaterno") == "")
                return "El nombre y el apellido paterno son obligatorios.";
            // The lookup name joins the three parts with spaces, so an empty second surname leaves
            // a trailing space: "A", "B" and "" give "A B ".
            string nombre = V("Nombre") + " " + V("ApellidoPaterno") + " " + V("ApellidoMaterno");
            int existente = HAgente.ObtenerAgenteIdByNombre(nombre);
            // A matching name is accepted only when it belongs to the agent being edited.
            if (existente != -1 && existente != IdAgente)
                return "Ya existe un agente con el nombre " + nombre + ".";
            DateTime nacimiento = ((DateTimePicker)tlpCampos.Controls["FechaNacimiento"]).Value;

            if (IdAgente == -1) {
                // Capacity is checked only when creating, so editing works even when the licence
                // is full.
                if (!HAgente.ExisteEspacioAgentesByLicenciaId())
                    return "La licencia llegó a su límite de agentes.";
                IdAgente = HAgente.CrearAgente("", V("Nombre"), V("ApellidoPaterno"), V("ApellidoMaterno"), V("Celular"), V("TelefonoCasa"), V("TelefonoOficina"), V("TelefonoOtro"),
                    V("ContactoEmergencia"), V("TelefonoContacto"), V("Email"), V("TipoSangre"), nacimiento, V("Sexo"), V("EstadoCivil"),
                    V("Calle"), V("Interior"), V("Exterior"), V("Colonia"), V("Municipio"), V("Estado"), V("CodigoPostal"), V("ComentariosAgente"));
                // An id below 1 from CrearAgente is reported as a failed creation.
                return IdAgente < 1 ? "No se pudo crear el agente." : null;
            }
            // The edit path turns EditarAgente's boolean into null or an error message, matching
            // the create path's convention.
            return HAgente.EditarAgente(IdAgente, V("Status"), Agente["FotoBinary"].ToString(), V("Nombre"), V("ApellidoPaterno"), V("ApellidoMaterno"), V("Celular"), V("TelefonoCasa"), V("TelefonoOficina"), V("TelefonoOtro"),
                V("ContactoEmergencia"), V("TelefonoContacto"), V("Email"), V("TipoSangre"), nacimiento, V("Sexo"), V("EstadoCivil"),
                V("Calle"), V("Interior"), V("Exterior"), V("Colonia"), V("Municipio"), V("Estado"), V("CodigoPostal"), V("ComentariosAgente"), V("ContrasenaMovil"))
                ? null : "No se pudo guardar el agente.";
        }

        private void btnGuardar_Click(object sender, EventArgs e) {
            string error = Guardar();
            // A non-null message keeps the form open so the user can correct the fields.
            if (error != null) {
                MessageBox.Show(error);
                return;
            }
            MessageBox.Show("Agente guardado correctamente.");
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
