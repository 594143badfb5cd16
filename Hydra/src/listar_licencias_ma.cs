/*
 * Edits licences through a grid of existing licences, a form built from the Textos and Opciones
 * name lists, and buttons for new, save and logo. campos maps each field name to its control;
 * Nueva clears it, Cargar fills it from HAgente.ObtenerLicenciaById, and btnGuardar_Click reads
 * it. IdLicencia picks the save path: -1 creates through CrearLicencia, and a loaded id edits
 * through EditarLicencia, which alone receives the status. After a successful save the grid
 * reloads and the form resets to a blank new licence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class listar_licencias_ma : Form
    {
        /// <summary>
        /// Each name is the campos key, the label text and the hashtable key Cargar reads. A rename
        /// must match all three and the t("...") calls in btnGuardar_Click. "Tipo" gets a combo box
        /// and every other name gets a text box.
        /// </summary>
        private static readonly string[] Textos = { "Nombre", "Tipo", "MaxAgentes", "MaxSucursales", "PrecioNegociado", "ClasificacionProductos",
            "NotasVendedor", "NotasCliente", "RazonSocial", "RFC", "CalleFisc", "NoExterior", "NoInterior", "CP", "Colonia", "Municipio",
            "Estado", "Pais", "FolioInicial", "Serie", "UsuarioFis", "Token", "Email", "EnlaceFiscal" };
        /// <summary>
        /// These become check boxes; Cargar ticks one when its value reads "1" or "True".
        /// </summary>
        private static readonly string[] Opciones = { "PedidosSolicitud", "ClientesMobile", "ClientesComunes", "VentasEnSucursal", "Catalogo", "EsquemaMembresia" };

        private Dictionary<string, Control> campos = new Dictionary<string, Control>();
        private DataGridView dgvLicencias;
        private ComboBox cbStatus;
        private DateTimePicker dtpContratacion, dtpExpiracion;
        private Button btnNueva, btnGuardar, btnLogo;
        /// <summary>
        /// -1 means no licence is loaded, so Guardar creates one and the logo button stays
        /// disabled, since a logo is stored against an existing id.
        /// </summary>
        private int IdLicencia = -1;

        public listar_licencias_ma()
        {
            InitializeComponent();
            Listar();
            Nueva();
        }

        private void Listar()
        {
            dgvLicencias.DataSource = HAgente.BuscarLicencias(new[] { "Nombre", "Tipo", "Status", "Fecha Expiracion", "Dias a Expirar" });
        }

        private void Nueva()
        {
            IdLicencia = -1;
            foreach (Control c in campos.Values)
                if (c is CheckBox) ((CheckBox)c).Checked = false; else c.Text = "";
            // These numeric defaults let a fresh form pass Validar without any typing.
            campos["MaxAgentes"].Text = campos["MaxSucursales"].Text = campos["EnlaceFiscal"].Text = "1";
            campos["PrecioNegociado"].Text = campos["FolioInicial"].Text = "0";
            // On a DropDownList combo, setting Text selects the matching item.
            cbStatus.Text = HAgente.ACTIVO;
            dtpContratacion.Value = DateTime.Today;
            dtpExpiracion.Value = DateTime.Today.AddYears(1);
            btnLogo.Enabled = false;
        }

        private void Cargar(int id)
        {
            Hashtable ht = HAgente.ObtenerLicenciaById(id);
            // When no licence is found, the form keeps its previous contents and IdLicencia.
            if (ht == null) return;
            IdLicencia = id;
            foreach (KeyValuePair<string, Control> c in campos)
            {
                // A missing key yields null, and concatenating it with "" turns it into an empty
                // string.
                string valor = ht[c.Key] + "";
                if (c.Value is CheckBox) ((CheckBox)c.Value).Checked = valor == "1" || valor == "True";
                else c.Value.Text = valor;
            }
            cbStatus.Text = ht["Status"] + "";
            DateTime fecha;
            // A date that does not parse leaves the picker showing its previous value.
            if (DateTime.TryParse(ht["FechaContratacion"] + "", out fecha)) dtpContratacion.Value = fecha;
            if (DateTime.TryParse(ht["FechaExpiracion"] + "", out fecha)) dtpExpiracion.Value = fecha;
            btnLogo.Enabled = true;
        }

        private string Validar()
        {
            if (campos["Nombre"].Text.Trim() == "" || campos["Tipo"].Text.Trim() == "")
                return "Escriba el nombre y el tipo de la licencia";
            // Checks the same fields that btnGuardar_Click later converts with int.Parse and
            // double.Parse, so those conversions do not throw once Validar returns null.
            int n; double d;
            foreach (string campo in new[] { "MaxAgentes", "MaxSucursales", "FolioInicial", "EnlaceFiscal" })
                if (!int.TryParse(campos[campo].Text, out n)) return "El campo " + campo + " debe ser un número entero";
            if (!double.TryParse(campos["PrecioNegociado"].Text, out d)) return "El precio negociado debe ser un número";
            return null;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            string error = Validar();
            if (error != null)
            {
                MessageBox.Show(error);
                return;
            }
            // t trims a field's text. o casts to CheckBox, so it may only be given Opciones names.
            Func<string, string> t = campo => campos[campo].Text.Trim();
            Func<string, bool> o = campo => ((CheckBox)campos[campo]).Checked;
            // The two calls share their parameter order from Nombre onward, with Estado before
            // Municipio and Pais near the end. EsquemaMembresia is sent as 1 or 0, while the other
            // options are sent as bools.
            bool guardado = IdLicencia == -1
                ? HAgente.CrearLicencia(t("Nombre"), t("Tipo"), int.Parse(t("MaxAgentes")), int.Parse(t("MaxSucursales")), dtpContratacion.Value, dtpExpiracion.Value,
                    double.Parse(t("PrecioNegociado")), t("NotasVendedor"), t("NotasCliente"), o("PedidosSolicitud"), o("ClientesMobile"), o("ClientesComunes"),
                    o("VentasEnSucursal"), o("Catalogo"), t("ClasificacionProductos"), t("RazonSocial"), t("RFC"), t("CalleFisc"), t("NoExterior"), t("NoInterior"),
                    t("CP"), t("Colonia"), t("Estado"), t("Municipio"), int.Parse(t("FolioInicial")), t("Serie"), t("UsuarioFis"), t("Token"), t("Pais"), t("Email"),
                    o("EsquemaMembresia") ? 1 : 0, int.Parse(t("EnlaceFiscal")))
                : HAgente.EditarLicencia(IdLicencia, cbStatus.Text, t("Nombre"), t("Tipo"), int.Parse(t("MaxAgentes")), int.Parse(t("MaxSucursales")), dtpContratacion.Value,
                    dtpExpiracion.Value, double.Parse(t("PrecioNegociado")), t("NotasVendedor"), t("NotasCliente"), o("PedidosSolicitud"), o("ClientesMobile"),
                    o("ClientesComunes"), o("VentasEnSucursal"), o("Catalogo"), t("ClasificacionProductos"), t("RazonSocial"), t("RFC"), t("CalleFisc"), t("NoExterior"),
                    t("NoInterior"), t("CP"), t("Colonia"), t("Estado"), t("Municipio"), int.Parse(t("FolioInicial")), t("Serie"), t("UsuarioFis"), t("Token"), t("Pais"),
                    t("Email"), o("EsquemaMembresia") ? 1 : 0, int.Parse(t("EnlaceFiscal")));
            if (!guardado)
            {
                MessageBox.Show("No se pudo guardar la licencia");
                return;
            }
            Listar();
            Nueva();
        }

        private void btnLogo_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog { Filter = "Imágenes|*.jpg;*.jpeg;*.png;*.bmp" };
            if (ofd.ShowDialog() != DialogResult.OK) return;
            // Disposing the image releases the file that Image.FromFile holds open, after it has
            // been converted to binary for the upload.
            using (Image logo = Image.FromFile(ofd.FileName))
                MessageBox.Show(HAgente.EditarLicenciaFoto(IdLicencia, HAgente.BinaryFromImage(logo)) ? "Logo actualizado" : "No se pudo guardar el logo");
        }

        private void dgvLicencias_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks (row -1) are ignored; the id comes from the Id column returned
            // by BuscarLicencias.
            if (e.RowIndex >= 0) Cargar(Convert.ToInt32(dgvLicencias.Rows[e.RowIndex].Cells["Id"].Value));
        }

        /// <summary>
        /// The grid is added last, so it docks first and sits above the field table. The empty
        /// Label after each check box fills the cell beside it, keeping the label and input pairs
        /// in the six-column layout aligned.
        /// </summary>
        private void InitializeComponent()
        {
            dgvLicencias = new DataGridView { Dock = DockStyle.Top, Height = 200, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White };
            dgvLicencias.CellDoubleClick += dgvLicencias_CellDoubleClick;

            TableLayoutPanel tabla = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 6, Padding = new Padding(6) };
            cbStatus = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cbStatus.Items.AddRange(new object[] { HAgente.ACTIVO, HAgente.INACTIVO, "Eliminado" });
            dtpContratacion = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
            dtpExpiracion = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
            foreach (string campo in Textos)
                campos[campo] = Captura.Par(tabla, campo, campo == "Tipo" ? (Control)new ComboBox { Items = { "Individual", "Multiple" } } : new TextBox());
            foreach (string opcion in Opciones)
            {
                campos[opcion] = new CheckBox { Text = opcion, AutoSize = true };
                tabla.Controls.Add(campos[opcion]);
                tabla.Controls.Add(new Label());
            }
            Captura.Par(tabla, "Status", cbStatus);
            Captura.Par(tabla, "Contratación", dtpContratacion);
            Captura.Par(tabla, "Expiración", dtpExpiracion);

            btnNueva = new Button { Text = "Nueva", AutoSize = true };
            btnGuardar = new Button { Text = "Guardar", AutoSize = true };
            btnLogo = new Button { Text = "Logo...", AutoSize = true };
            btnNueva.Click += (s, e) => Nueva();
            btnGuardar.Click += btnGuardar_Click;
            btnLogo.Click += btnLogo_Click;
            FlowLayoutPanel botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            botones.Controls.AddRange(new Control[] { btnGuardar, btnNueva, btnLogo });

            Controls.Add(tabla);
            Controls.Add(botones);
            Controls.Add(dgvLicencias);
            ClientSize = new Size(900, 620);
            Text = "Licencias";
        }
    }
}
