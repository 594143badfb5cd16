/*
 * Builds a branch form that shares its address boxes with the supplier form through the static
 * helpers CrearCampos, CrearDomicilio and Fiscal. With an Id greater than zero it loads the branch
 * and adds status, channel, supplying branch, the on-line flag and a maintenance period section.
 * The channel and supplying-branch lists keep parallel id lists whose slot 0 is paired with the
 * none item. Saving validates the name and, for a new branch, the licence's room, then calls
 * EditarSucursal or CrearSucursal. Maintenance periods are saved at once by their own button,
 * apart from Guardar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Creates a branch; with an Id (from buscador_sucursal) edits it, with status, channel,
    /// supplying branch, on-line flag and maintenance periods.
    /// </summary>
    public class crear_sucursal : Form
    {
        /// <summary>
        /// Column names of sucursales and proveedores (both share the address and contact
        /// fields) with their captions.
        /// </summary>
        internal static readonly string[,] CamposDomicilio = {
            { "Nombre", "Nombre" }, { "RazonSocial", "Razón social" }, { "RFC", "RFC" }, { "Calle", "Calle" },
            { "Exterior", "No. exterior" }, { "Interior", "No. interior" }, { "Colonia", "Colonia" }, { "Municipio", "Municipio" },
            { "Estado", "Estado" }, { "CodigoPostal", "C.P." }, { "FiscalCalle", "Calle fiscal" }, { "FiscalExterior", "No. ext. fiscal" },
            { "FiscalInterior", "No. int. fiscal" }, { "FiscalColonia", "Colonia fiscal" }, { "FiscalMunicipio", "Municipio fiscal" },
            { "FiscalEstado", "Estado fiscal" }, { "FiscalCodigoPostal", "C.P. fiscal" }, { "TelefonoLocal1", "Teléfono 1" },
            { "TelefonoLocal2", "Teléfono 2" }, { "TelefonoLocal3", "Teléfono 3" }, { "CelularGerente", "Celular" },
            { "EmailGerente", "Email" }, { "PaginaWeb", "Página web" }, { "Comentarios", "Comentarios" } };

        private int IdSucursal;
        private Hashtable htSucursal;
        private Dictionary<string, TextBox> txt;
        private CheckBox chkFiscalIgual = new CheckBox { Text = "Domicilio fiscal igual al físico", AutoSize = true };
        private ComboBox cbStatus = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private ComboBox cbCanal = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private ComboBox cbSurtidora = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private CheckBox chkEnLinea = new CheckBox { Text = "En línea", AutoSize = true };
        private DateTimePicker dtpInicio = new DateTimePicker { Width = 200 }, dtpFinal = new DateTimePicker { Width = 200 };
        private TextBox txtJustificacion = new TextBox { Width = 200 };
        /// <summary>
        /// Both lists start with id 0 so that their indexes match the combo items, whose first
        /// entry is the none item; for example, the third channel read becomes item 3 and
        /// idsCanal[3].
        /// </summary>
        private List<int> idsCanal = new List<int> { 0 }, idsSurtidora = new List<int> { 0 };

        public crear_sucursal(string licenciaTitulo, int IdSucursal = -1)
        {
            this.IdSucursal = IdSucursal;
            Text = (IdSucursal > 0 ? "Editar sucursal" : "Crear sucursal") + " --" + licenciaTitulo;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            TableLayoutPanel tabla = new TableLayoutPanel { ColumnCount = 4, AutoSize = true };
            txt = CrearDomicilio(tabla, chkFiscalIgual);
            panel.Controls.AddRange(new Control[] { tabla, chkFiscalIgual });

            if (IdSucursal > 0)
            {
                cbStatus.Items.AddRange(new object[] { HAgente.ACTIVO, HAgente.INACTIVO });
                cbCanal.Items.Add("(Ninguno)");
                foreach (DataRow r in Canales.Obtener().Rows) { cbCanal.Items.Add(r["Nombre"]); idsCanal.Add(Convert.ToInt32(r["Id"])); }
                cbSurtidora.Items.Add("(Ninguna)");
                // Only the rows this search returns for the quoted ACTIVO value are offered, and
                // the branch being edited is skipped so it cannot be chosen as its own supplier.
                foreach (DataRow r in HAgente.BuscarSucursales(new[] { "Nombre" }, false, "'" + HAgente.ACTIVO + "'", true).Rows)
                    if (Convert.ToInt32(r["Id"]) != IdSucursal) { cbSurtidora.Items.Add(r["Nombre"]); idsSurtidora.Add(Convert.ToInt32(r["Id"])); }

                htSucursal = HAgente.ObtenerSucursalById(IdSucursal);
                foreach (string k in txt.Keys) txt[k].Text = htSucursal[k] + "";
                // CrearDomicilio has already wired its handler, so turning Checked true here
                // disables the fiscal boxes. Both flags accept "1" or "True" as the stored value.
                chkFiscalIgual.Checked = htSucursal["FiscalIgualFisico"] + "" is "1" or "True";
                chkEnLinea.Checked = htSucursal["Online"] + "" is "1" or "True";
                cbStatus.Text = htSucursal["Status"] + "";
                // Prefixing "0" turns a null or empty IdCanal into 0 and a value such as 12 into
                // "012", which converts to 12. An id that is not in idsCanal gives an IndexOf of
                // -1, and Math.Max turns that into the none item.
                cbCanal.SelectedIndex = Math.Max(0, idsCanal.IndexOf(Convert.ToInt32("0" + htSucursal["IdCanal"])));
                cbSurtidora.SelectedIndex = Math.Max(0, idsSurtidora.IndexOf(Convert.ToInt32("0" + htSucursal["IdSucursalSurtidora"])));

                Button btnMantenimiento = new Button { Text = "Agregar mantenimiento", AutoSize = true };
                btnMantenimiento.Click += btnMantenimiento_Click;
                TableLayoutPanel extra = new TableLayoutPanel { ColumnCount = 4, AutoSize = true };
                // With four columns the controls fill the rows in order. The blank Label sits
                // beside chkEnLinea so that the supplying-branch caption and its list take the
                // third and fourth cells of that row as a pair.
                extra.Controls.AddRange(new Control[] { new Label { Text = "Status", AutoSize = true }, cbStatus, new Label { Text = "Canal", AutoSize = true }, cbCanal,
                    chkEnLinea, new Label(), new Label { Text = "Sucursal surtidora", AutoSize = true }, cbSurtidora,
                    new Label { Text = "Mantenimiento desde", AutoSize = true }, dtpInicio, new Label { Text = "hasta", AutoSize = true }, dtpFinal,
                    new Label { Text = "Justificación", AutoSize = true }, txtJustificacion, btnMantenimiento });
                panel.Controls.Add(extra);
            }

            Button btnGuardar = new Button { Text = "Guardar", AutoSize = true };
            btnGuardar.Click += btnGuardar_Click;
            panel.Controls.Add(btnGuardar);
            Controls.Add(panel);
            AcceptButton = btnGuardar;
        }

        /// <summary>
        /// Adds a caption and a box for each column to a four-column table; the boxes are
        /// returned by column name.
        /// </summary>
        internal static Dictionary<string, TextBox> CrearCampos(TableLayoutPanel tabla, string[,] campos)
        {
            Dictionary<string, TextBox> cajas = new Dictionary<string, TextBox>();
            // Column 1 is passed as the caption, and the box that Captura.Par returns is stored
            // under the column name from column 0.
            for (int i = 0; i < campos.GetLength(0); i++)
                cajas[campos[i, 0]] = Captura.Par(tabla, campos[i, 1], new TextBox { Width = 200 });
            return cajas;
        }

        /// <summary>
        /// The address fields of CamposDomicilio; the fiscal ones are disabled while the fiscal
        /// address is the physical one.
        /// </summary>
        internal static Dictionary<string, TextBox> CrearDomicilio(TableLayoutPanel tabla, CheckBox chkFiscalIgual)
        {
            Dictionary<string, TextBox> txt = CrearCampos(tabla, CamposDomicilio);
            // The handler reads Checked at the moment of the change and toggles only the keys that
            // start with Fiscal. It captures this txt and this CheckBox, so each form that calls
            // CrearDomicilio gets its own handler.
            chkFiscalIgual.CheckedChanged += (s, e) => { foreach (string k in txt.Keys) if (k.StartsWith("Fiscal")) txt[k].Enabled = !chkFiscalIgual.Checked; };
            return txt;
        }

        /// <summary>
        /// The value of a fiscal field; with the fiscal address equal to the physical one, the
        /// physical field is sent as fiscal.
        /// </summary>
        internal static Func<string, string> Fiscal(Dictionary<string, TextBox> txt, CheckBox chkFiscalIgual)
        {
            // Substring(6) removes the six-letter prefix Fiscal, so with the box checked
            // F("FiscalCalle") returns the trimmed Calle text; every key passed here must
            // therefore start with Fiscal. Checked is read on each call, not when Fiscal is built.
            return k => txt[chkFiscalIgual.Checked ? k.Substring(6) : k].Text.Trim();
        }

        /// <summary>
        /// The refusal to show, or null when the branch can be saved.
        /// </summary>
        private string Validar()
        {
            string nombre = txt["Nombre"].Text.Trim();
            if (nombre == "") return "Escriba el nombre de la sucursal.";
            // A name that already exists is refused unless it is this branch's own; in creation
            // mode IdSucursal is -1, so every existing name is refused.
            if (HAgente.ExisteSucursal(nombre) && HAgente.ObtenerSucursalIdByNombre(nombre) != IdSucursal) return "Ya existe una sucursal con ese nombre.";
            // The licence's room is checked only when creating, since editing uses no new slot.
            if (IdSucursal <= 0 && !HAgente.ExisteEspacioSucursalByLicenciaId()) return "La licencia ya no tiene espacio para más sucursales.";
            return null;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            string error = Validar();
            if (error != null) { MessageBox.Show(error); return; }
            Func<string, string> T = k => txt[k].Text.Trim();
            Func<string, string> F = Fiscal(txt, chkFiscalIgual);
            bool guardado;
            // Editing also sends the on-line flag and the selected channel and supplying-branch
            // ids, with the stored Foto passed back unchanged. A SelectedIndex of -1 is clamped to
            // 0, so an empty selection sends id 0.
            if (IdSucursal > 0)
                guardado = HAgente.EditarSucursal(IdSucursal, cbStatus.Text, htSucursal["Foto"] + "", T("Nombre"), T("Calle"), T("Interior"), T("Exterior"), T("Colonia"),
                    T("Municipio"), T("Estado"), T("CodigoPostal"), T("RazonSocial"), T("RFC"), chkFiscalIgual.Checked, F("FiscalCalle"), F("FiscalInterior"),
                    F("FiscalExterior"), F("FiscalColonia"), F("FiscalMunicipio"), F("FiscalEstado"), F("FiscalCodigoPostal"), T("TelefonoLocal1"),
                    T("TelefonoLocal2"), T("TelefonoLocal3"), T("CelularGerente"), T("EmailGerente"), T("PaginaWeb"), T("Comentarios"),
                    chkEnLinea.Checked, idsCanal[Math.Max(0, cbCanal.SelectedIndex)], idsSurtidora[Math.Max(0, cbSurtidora.SelectedIndex)]);
            else
            {
                int id = HAgente.CrearSucursal(null, T("Nombre"), T("Calle"), T("Interior"), T("Exterior"), T("Colonia"), T("Municipio"), T("Estado"),
                    T("CodigoPostal"), T("RazonSocial"), T("RFC"), chkFiscalIgual.Checked, F("FiscalCalle"), F("FiscalInterior"), F("FiscalExterior"),
                    F("FiscalColonia"), F("FiscalMunicipio"), F("FiscalEstado"), F("FiscalCodigoPostal"), T("TelefonoLocal1"), T("TelefonoLocal2"),
                    T("TelefonoLocal3"), T("CelularGerente"), T("EmailGerente"), T("PaginaWeb"), T("Comentarios"));
                // CrearSucursal returns the new id; any value of zero or less counts as a failure
                // and skips the stock rows.
                guardado = id > 0;
                // The new branch gets one stock row, at zero, for every product of the licence.
                if (guardado) HAgente.ActualizarAlmacenDeSucursales(id, 0);
            }
            if (!guardado) { MessageBox.Show("No se pudo guardar la sucursal."); return; }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The button is only built in edit mode, so IdSucursal here is the loaded branch. .Date
        /// drops the time the pickers carry. On success only the justification is cleared, and the
        /// dates stay in place for entering another period.
        /// </summary>
        private void btnMantenimiento_Click(object sender, EventArgs e)
        {
            if (HAgente.AgregarMantenimientoBySucursalId(IdSucursal, dtpInicio.Value.Date, dtpFinal.Value.Date, txtJustificacion.Text.Trim()))
            {
                MessageBox.Show("Periodo de mantenimiento agregado.");
                txtJustificacion.Clear();
            }
            else MessageBox.Show("No se pudo agregar el periodo de mantenimiento.");
        }
    }
}
