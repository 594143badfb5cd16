using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Hydra_API;

using System.IO;
using System.Net;
using System.Collections;

namespace Hydra
{
    public class editar_productos : Form
    {
        public editar_productos(int IdProducto)
        {
            InitializeComponent();
            Size = new Size(575, 513);
            listarMarca();
            this.IdProducto = IdProducto;
            ltPrecios = new List<decimal>();
            // Handlers are detached while MostrarProducto fills the controls, so loading stored
            // tier values does not run the tier cascade. That cascade would overwrite minimums,
            // toggle checkboxes and recompute error labels halfway through loading. They are
            // reattached right after.
            numericUpDown1b.ValueChanged -= checkBox1_CheckedChanged;
            checkBox1.CheckedChanged -= checkBox1_CheckedChanged;
            numericUpDown2b.ValueChanged -= checkBox2_CheckedChanged;
            checkBox2.CheckedChanged -= checkBox2_CheckedChanged;
            checkBox3.CheckedChanged -= checkBox3_CheckedChanged;
            MostrarProducto();
            numericUpDown1b.ValueChanged += checkBox1_CheckedChanged;
            checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            numericUpDown2b.ValueChanged += checkBox2_CheckedChanged;
            checkBox2.CheckedChanged += checkBox2_CheckedChanged;
            checkBox3.CheckedChanged += checkBox3_CheckedChanged;


            // Everything starts read-only. btnEditar is the only way into edit mode, and role
            // checks below may disable even that.
            deshabilitar(this);
            btnDetalle.Enabled = true;
            rbPUnico.Enabled = false;
            rbPPreferente.Enabled = false;
            gbUnico.Enabled = false;
            gbPreferente.Enabled = false;
            checkBox1.Visible = true;
            btnGuardar.Enabled = false;
            EventoDeVisibilidad();
            btnDetalle.Enabled = HAgente.TipoAbastecimiento.Equals("Surtidora");
            // Roles outside this list cannot open the catalog detail. Among them, only TU_COMPRAS
            // keeps the edit button.
            if (HAgente.UsuarioTipoId != HAgente.TU_ADMIN_LICENCIAS &&
                HAgente.UsuarioTipoId != HAgente.TU_SUPERVISOR_LICENCIAS &&
                HAgente.UsuarioTipoId != HAgente.TU_ADMIN_SUPERIOR &&
                HAgente.UsuarioTipoId != HAgente.TU_DUENO &&
                HAgente.UsuarioTipoId != HAgente.TU_JEFE_ALMACEN &&
                HAgente.UsuarioTipoId != HAgente.TU_JEFE_TALLER) {
                if (HAgente.UsuarioTipoId != HAgente.TU_COMPRAS) {
                    btnEditar.Enabled = false;
                }
                btnDetalle.Enabled = false;
            }
            btnNuevaMarca.Visible = cbMarca.Enabled = HAgente.TipoAbastecimiento.Equals("Surtidora");
            // These two roles get a view-only dialog. The save, duplicate, brand and photo buttons
            // are hidden rather than disabled, so the enabled-state logic elsewhere cannot bring
            // them back.
            if (HAgente.UsuarioTipoId == HAgente.TU_JEFE_TALLER || HAgente.UsuarioTipoId == HAgente.TU_ALMACEN) {
                btnGuardar.Visible = false;
                btnDetalle.Visible = false;
                btnDuplicar.Visible = false;
                btnNuevaMarca.Visible = false;
                btnCargarFoto.Visible = false;
                label3.Text = "Visualizar";
                label18.Visible = false;
            }
            Text += " ---(" + HAgente.LicenciaTitulo + ")";

            // Holds photos picked for slots that had no stored image, as pairs of slot index and
            // local path. On save, each pair is uploaded and registered as a new image row.
            RutasArchivo = new DataTable();
            RutasArchivo.Columns.Add("Index");
            RutasArchivo.Columns.Add("RutaArchivo");

            label1a.Text = HAgente.ClasificacionProductos + ":";

            // Selecting index 0 fires cbPrecios_SelectedIndexChanged, which shows the first entry
            // of ltPrecios with tax added. ltPrecios must already be filled by MostrarProducto at
            // this point.
            cbPrecios.SelectedIndex = 0;

            // tool tips
            var tool = new ToolTip();
            tool.SetToolTip(btnEditar, "Desbloquea los campos para editarlos.");
            tool.SetToolTip(btnNuevaMarca, "Agrega una marca si no existe.");
            tool.SetToolTip(btnCargarFoto, "Busca y selecciona una imagen para cargarla.");
            tool.SetToolTip(btnGuardar, "Guarda los cambios realizados.");
        }

        /// <summary>
        /// New-product mode, used by crear_productos: empty fields, unlocked, with btnDuplicar
        /// creating the product from them. No photo slots besides the first.
        /// </summary>
        protected editar_productos()
        {
            InitializeComponent();
            listarMarca();
            ltPrecios = new List<decimal> { 0, 0, 0, 0 };
            Imagenes = new DataTable();
            Imagenes.Columns.Add("IndexImagen");
            Imagenes.Columns.Add("NombreFoto");
            Imagenes.Columns.Add("DireccionFoto");
            RutasArchivo = new DataTable();
            RutasArchivo.Columns.Add("Index");
            RutasArchivo.Columns.Add("RutaArchivo");
            EventoDeVisibilidad();
            habilitar(this);
            rbPPreferente_CheckedChanged(null, null);
            txtQr_TextChanged(null, null);
            txtPersonalizado_TextChanged(null, null);
            txtNombre_TextChanged(null, null);
            cbMarca_SelectedIndexChanged(null, null);
            btnEditar.Visible = btnGuardar.Visible = btnDetalle.Visible = btnIzq.Visible = btnDerecha.Visible = cbStatus.Visible = false;
            btnDuplicar.Text = "CREAR PRODUCTO";
            label3.Text = "Crear...";
            btnNuevaMarca.Visible = HAgente.TipoAbastecimiento.Equals("Surtidora");
            label1a.Text = HAgente.ClasificacionProductos + ":";
            cbPrecios.SelectedIndex = 0;
        }

        FTPManager.FTPManagerClass client = new FTPManager.FTPManagerClass(HAgente.USUARIO_FTP, HAgente.PASS_FTP, HAgente.SourceFTP + "/productos");
        FTPManager.FTPManagerClass client2 = new FTPManager.FTPManagerClass(HAgente.USUARIO_FTP, HAgente.PASS_FTP, HAgente.SourceFTP + "/productos/gif");

        private int SA, SB, SC;
        /// <summary>
        /// Unlocks input controls placed directly on the form; controls inside group boxes follow
        /// their group's Enabled. The tier minimum fields stay locked because each one is derived
        /// from the previous tier's upper bound. Save stays off until a handler revalidates.
        /// </summary>
        public void habilitar(Form lForm)
        {

            foreach (Control c in lForm.Controls)
            {
                if (c is TextBox) { c.Enabled = true; }

                if (c is NumericUpDown) { c.Enabled = true; }
                if (c is CheckBox) { c.Enabled = true; }
                if (c is RadioButton) { c.Enabled = true; }
                checkBox1.Enabled = true;
                if (c is ComboBox) { c.Enabled = true; }
                if (c is Button) { c.Enabled = true; }
                if (c is GroupBox) { c.Enabled = true; }
            }
            btnEditar.Enabled = numericUpDown2a.Enabled = numericUpDown3a.Enabled = numericUpDown1a.Enabled = false;
            btnGuardar.Enabled = false;

        }
        /// <summary>
        /// Locks direct form children except btnEditar, which must stay usable to leave this state.
        /// </summary>
        public void deshabilitar(Form lForm)
        {
            foreach (Control c in lForm.Controls)
            {
                if (c is TextBox) { c.Enabled = false; }
                if (c is NumericUpDown) { c.Enabled = false; }
                if (c is CheckBox) { c.Enabled = false; }
                if (c is ComboBox) { c.Enabled = false; }
                if (c is Button) { c.Enabled = false; }

            }
            btnEditar.Enabled = true;

        }

        private int IdProducto;
        private int tipoPrecio;
        private string direccionDeFoto;
        private string NombreFotoASubir;
        private string extensionFoto;
        private string LimiteDescuento; 
        private string nombreFotoAnterior;

        private string nombreGifAnterior;
        private string extensionGif;
        private string direccionDeGif;
        private string NombreGifASubir;
        Hashtable htProducto;
        DataTable Imagenes;
        List<decimal> ltPrecios;
        /// <summary>
        /// Loads the product into the controls. It appends the four stored prices to ltPrecios in
        /// the same order as the cbPrecios items: Menudeo, Mayoreo, Distribuidor, Digital. An index
        /// in cbPrecios is therefore an index into ltPrecios.
        /// </summary>
        public void MostrarProducto()
        {

            htProducto = HAgente.ObtenerProductoById(IdProducto);


            // A tipoPrecio of "1" means a single price per client type; any other value selects
            // volume pricing.
            rbPPreferente.Checked = htProducto["tipoPrecio"].ToString() == "1" ? false : true;
            rbPUnico.Checked = htProducto["tipoPrecio"].ToString() == "1" ? true : false;

            string limiteDescuento = htProducto["LimiteDescuento"].ToString();

            txtNombre.Text = htProducto["Nombre"].ToString();
            txtPersonalizado.Text = htProducto["CodPersonalizado"].ToString();
            txtDescripcion.Text = htProducto["Descripcion"].ToString();
            txtCodigoSat.Text= htProducto["ClaveSAT"].ToString();
            txtQr.Text = htProducto["QR"].ToString();
            // LimiteDescuento is a flag string with one character per price list, where "1" means
            // enabled. For example, "1010" enables LP1 and LP3. It needs at least four characters,
            // or Substring throws.
            cbListaPrecio1.Checked = limiteDescuento.Substring(0, 1).Equals("1");
            cbListaPrecio2.Checked = limiteDescuento.Substring(1, 1).Equals("1");
            cbListaPrecio3.Checked = limiteDescuento.Substring(2, 1).Equals("1");
            cbListaPrecio4.Checked = limiteDescuento.Substring(3, 1).Equals("1");


            ltPrecios.Add(Convert.ToDecimal(htProducto["PrecioUnico"]));
            ltPrecios.Add(Convert.ToDecimal(htProducto["PrecioTemporal"]));
            ltPrecios.Add(Convert.ToDecimal(htProducto["PrecioExpo"]));
            ltPrecios.Add(Convert.ToDecimal(htProducto["PrecioDigital"]));


            cbStatus.SelectedIndex = cbStatus.Items.IndexOf(htProducto["Status"].ToString() );
            


            cbMarca.SelectedIndexChanged -= cbMarca_SelectedIndexChanged;
            cbMarca.SelectedIndex = cbMarca.Items.IndexOf(htProducto["MARCA"].ToString());
            cbMarca.SelectedIndexChanged += cbMarca_SelectedIndexChanged;
            cbIEPS.Checked = htProducto["IEPS"].Equals("1");
            cbIVA.Checked = htProducto["IVA"].Equals("1");

            SA = Convert.ToBoolean(htProducto["SA"]) ? 1 : 0;
            SB = Convert.ToBoolean(htProducto["SB"]) ? 1 : 0;
            SC = Convert.ToBoolean(htProducto["SC"]) ? 1 : 0;

            // Tier bounds are not stored; each upper bound is the next tier's minimum minus one.
            // For example, RangoMinA=1 and RangoMinB=11 show as 1 to 10, and tier B starts at 11.
            if (SA == 1)
            {
                checkBox1.Checked = true;
                try
                {
                    numericUpDown1a.Value = Convert.ToDecimal(htProducto["RangoMinA"]);//RangoMinA
                    numericUpDown1b.Value = Convert.ToDecimal(htProducto["RangoMinB"]) - 1;//RangoMinB
                    numericUpDown1c.Value = Convert.ToDecimal(htProducto["PrecioA"]);//PrecioA
                }
                catch { }
            }
            else
            {
                checkBox1.Checked = false;
                numericUpDown1a.Value = 1;
                numericUpDown1b.Value = 0;
                numericUpDown1c.Value = 1;
            }
            if (SB == 1)
            {
                checkBox2.Checked = true;
                try
                {
                    numericUpDown2a.Value = Convert.ToDecimal(htProducto["RangoMinB"]);//RangoMinB
                    numericUpDown2b.Value = Convert.ToDecimal(htProducto["RangoMinC"]) - 1;//RangoMinC
                    numericUpDown2c.Value = Convert.ToDecimal(htProducto["PrecioB"]);//PrecioB
                }
                catch { }
            }
            else
            {
                checkBox2.Checked = false;
                numericUpDown2a.Value = 0;
                numericUpDown2b.Value = 0;
                numericUpDown2c.Value = 1;
            }
            // The last tier has no upper bound; the form shows "en adelante" instead.
            if (SC == 1)
            {
                checkBox3.Checked = true;
                numericUpDown3a.Value = Convert.ToDecimal(htProducto["RangoMinC"]);//RangoMinC
                numericUpDown3c.Value = Convert.ToDecimal(htProducto["PrecioC"]); //PrecioC
            }
            else
            {
                checkBox3.Checked = false;
                numericUpDown3a.Value = 0;
                numericUpDown3c.Value = 1;
            }
            // If the product has no image rows, Rows[0] throws. The exception is caught and the
            // default picture stays.
            try
            {
                Imagenes = Hydra_API.Productos.obtenerNombresImagenes(IdProducto);
                Imagenes.Columns.Add("DireccionFoto");

                nombreFotoAnterior = Imagenes.Rows[0]["NombreFoto"].ToString();
                CargarImagene(nombreFotoAnterior);
            }
            catch (Exception r) {
                string s = r.ToString();

            }
               
            cargarImagenDesdeURL(nombreFotoAnterior,"");
            btnIzq.Visible = false;

        }
     

        /// <summary>
        /// Downloads one image by name from the products URL into pic. Any network or decode
        /// failure leaves the current picture unchanged.
        /// </summary>
        private void CargarImagene(string Nombre)
        {
            PictureBox pictureImage = new PictureBox();
            string Source = HAgente.SourceURL + "productos/";
            string sUrlToReadFileFrom = Source;
            sUrlToReadFileFrom = sUrlToReadFileFrom + Nombre;
            {
                try
                {
                      WebRequest request = WebRequest.Create(sUrlToReadFileFrom);
                    using (WebResponse response = request.GetResponse())
                    {
                        using (Stream webStream = response.GetResponseStream())
                        {
                            pictureImage.Image = System.Drawing.Image.FromStream(webStream);
                        }
                    }

                    // Write to your image Stream
                    MemoryStream ms2 = new MemoryStream();
                    pictureImage.Image.Save(ms2, pictureImage.Image.RawFormat);

                    // Get a byte array processable for an output stream.
                    byte[] buffer2 = ms2.ToArray();



                    pic.Image = pictureImage.Image;



                }
                catch (Exception)
                {
                }
            }
        }

        public void listarMarca()
        {

            List<string> marcas = HAgente.ObtenerMarcasNombres();

            cbMarca.Items.Clear();
            cbMarca.Items.AddRange(marcas.ToArray());
        }

        /// <summary>
        /// Hooks every red "x" marker label on the form and in its group boxes, so that any change
        /// in its visibility re-evaluates whether saving is allowed.
        /// </summary>
        public void EventoDeVisibilidad(Control padre = null)
        {
            foreach (Control control in (padre ?? this).Controls)
            {
                if (control is GroupBox) EventoDeVisibilidad(control);
                if (control is Label)
                {

                    if (control.Text == "x" &&
                        control.ForeColor.Equals(Color.Red)) control.VisibleChanged += new EventHandler(lbl_VisibleChanged);
                }
            }


        }
        /// <summary>
        /// Saving is allowed only while no red "x" marker is visible, on the form or in its group
        /// boxes.
        /// </summary>
        public bool ValidarBoton(Control padre = null)
        {
            foreach (Control control in (padre ?? this).Controls)
            {
                if (control is GroupBox && !ValidarBoton(control)) return false;
                if (control is Label)
                {

                    if (control.Text == "x" &&
                        control.ForeColor.Equals(Color.Red))
                        if (control.Visible) return false;
                }
            }
            return true;
        }
        /// <summary>
        /// getFileSize works as an existence probe. If it throws, ImageLocation is not set and the
        /// current picture stays.
        /// </summary>
        private void cargarImagenDesdeURL(string nombreFoto,string nombreGif)
        {

            try
            {
                //---checo que exista en el servidor
                    client.getFileSize(nombreFoto);

                pic.ImageLocation = Hydra_API.HAgente.SourceURL + "productos/" +
                     nombreFoto;
            }
            catch (Exception)
            {
			}
        }
        private void lbl_VisibleChanged(object sender, EventArgs e)
        {
            btnGuardar.Enabled = ValidarBoton();
        }

        private void btnEditar_Click(object sender, EventArgs e)
        {
            habilitar(this);
            btnGuardar.Enabled = true;
            btnNuevaMarca.Enabled = true;
            nudPrecio.Enabled = true;

        }

        /// <summary>
        /// After a successful creation, the brand list is reloaded so the new name can be selected;
        /// the fields being edited keep their values.
        /// </summary>
        private void btnNuevaMarca_Click(object sender, EventArgs e)
        {
            crear_marca frm = new crear_marca();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                listarMarca();
                cbMarca.Text = frm.MarcaCreada;
            }
        }

        private void cbMarca_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cbMarca.Text))
                txtNombre.Enabled = false;
            else txtNombre.Enabled = true;
            lblMarca.Visible = cbMarca.Text == "";

        }

        private void cbMarca_Click(object sender, EventArgs e)
        {
            listarMarca();
        }

        private void txtNombre_TextChanged(object sender, EventArgs e)
        {
            lblProducto.Visible = txtNombre.Text == "" || !HAgente.EsTextoValido(txtNombre.Text);

            if (string.IsNullOrWhiteSpace(txtNombre.Text))
                lblProducto.Visible = true;
            else lblProducto.Visible = false;
            btnGuardar.Enabled = ValidarBoton();
        }

        bool calculo = false;
        int indeximagen = 0;
        bool CambiaCodPersonalizado = false;
        /// <summary>
        /// CambiaCodPersonalizado records whether the code differs from the loaded one; it is
        /// passed to EditarProducto with the original code. The null check covers TextChanged
        /// firing before the product is loaded.
        /// </summary>
        private void txtPersonalizado_TextChanged(object sender, EventArgs e)
        {
            lblCodigoPer.Visible = txtPersonalizado.Text == "" || !HAgente.EsTextoValido(txtPersonalizado.Text);
            if (string.IsNullOrWhiteSpace(txtPersonalizado.Text))
                lblCodigoPer.Visible = true;
            else lblCodigoPer.Visible = false;
            btnGuardar.Enabled = ValidarBoton();

            if (htProducto != null)
                CambiaCodPersonalizado = txtPersonalizado.Text != htProducto["CodPersonalizado"].ToString();
        }

        /// <summary>
        /// The tier minimum fields are forced back to disabled whenever something enables them,
        /// because their values are always derived from the previous tier.
        /// </summary>
        private void numericUpDown1a_EnabledChanged(object sender, EventArgs e)
        {
            numericUpDown1a.Enabled = numericUpDown2a.Enabled = numericUpDown3a.Enabled = false;
        }

        /// <summary>
        /// Edit mode. Core fields in gbNucleo stay editable only for the superior admin, or for
        /// license admins and supervisors when the supply type is "Surtidora". The two view-only
        /// roles instead get every nested field set to read-only.
        /// </summary>
        private void btnEditar_Click_1(object sender, EventArgs e)
        {
            habilitar(this);
            lblCodigoPer.Visible = lblMarca.Visible = lblProducto.Visible = false;
            rbPPreferente_CheckedChanged(null, null);
            rbPPreferente.Enabled = rbPUnico.Enabled = true;
            if (gbNucleo.Enabled)
                if (HAgente.UsuarioTipoId == HAgente.TU_JEFE_TALLER || HAgente.UsuarioTipoId == HAgente.TU_ALMACEN) {
                    gbNucleo.Enabled = true;
                    foreach (Control ct in Controls)
                    {
                        Deshabilitarbyprivilegio(ct);
                    }
                }
                else
                    gbNucleo.Enabled = HAgente.UsuarioTipoId == HAgente.TU_ADMIN_SUPERIOR ||
                                       HAgente.UsuarioTipoId == HAgente.TU_ADMIN_LICENCIAS &&
                                            HAgente.TipoAbastecimiento.Equals("Surtidora") ||
                                       HAgente.UsuarioTipoId == HAgente.TU_SUPERVISOR_LICENCIAS &&
                                            HAgente.TipoAbastecimiento.Equals("Surtidora");
            btnDetalle.Enabled = false;
            txtDescripcion.Enabled = txtNombre.Enabled = true;
        }

        /// <summary>
        /// Makes a control and, through group boxes, its children read-only while still visible.
        /// For a NumericUpDown it removes child 0, its up/down button part, so the arrows cannot
        /// change the value.
        /// </summary>
        private void Deshabilitarbyprivilegio(Control c) {
            if (c is TextBox) {
                TextBox txt = (TextBox) c;
                txt.ReadOnly = true;
            }
            if(c is RichTextBox)
            {
                RichTextBox txt = (RichTextBox)c;
                txt.ReadOnly = true;
            }
            if(c is ComboBox)
            {
                ComboBox ctrl = (ComboBox)c;
                ctrl.Enabled = false;
            }
            if(c is NumericUpDown)
            {
                NumericUpDown nud = (NumericUpDown)c;
                nud.ReadOnly = true;
                nud.Controls.RemoveAt(0);
            }
            if(c is GroupBox) {
                foreach (Control ch in c.Controls) {
                    Deshabilitarbyprivilegio(ch);
                }
            }
        }
        /// <summary>
        /// Saves the edit. Only tier minimums and prices are sent; upper bounds are implied by the
        /// next tier's minimum. lista holds the affected product ids, and Min() on an empty list
        /// throws.
        /// </summary>
        private void btnGuardar_Click_1(object sender, EventArgs e)
        {
            if (rbPUnico.Checked)
                tipoPrecio = 1;
            else
                tipoPrecio = 2;

            if (rbPUnico.Checked)
                tipoPrecio = 1;
            else
                tipoPrecio = 2;

            SA = !checkBox1.Checked ? 0 : 1;
            SB = !checkBox2.Checked ? 0 : 1;
            SC = !checkBox3.Checked ? 0 : 1;

            LimiteDescuento = cbListaPrecio1.Checked ? "1" : "0";
            LimiteDescuento += cbListaPrecio2.Checked ? "1" : "0";
            LimiteDescuento += cbListaPrecio3.Checked ? "1" : "0";
            LimiteDescuento += cbListaPrecio4.Checked ? "1" : "0";
            // Single quotes in the QR text are backslash-escaped before it is sent.
            string qr = txtQr.Text.Replace("'", "\\'").Trim();

            List<int> lista = Hydra_API.HAgente.EditarProducto(NombreFotoASubir, IdProducto, txtPersonalizado.Text, txtNombre.Text, txtDescripcion.Text, cbMarca.Text, tipoPrecio, LimiteDescuento,
            SA, numericUpDown1a.Value, numericUpDown1c.Value, SB, numericUpDown2a.Value, numericUpDown2c.Value, SC, numericUpDown3a.Value, numericUpDown3c.Value, ltPrecios,
            0, 0, 0, 0, cbStatus.Text, true, cbIEPS.Checked, "", "", Color.White, qr,"","",NombreGifASubir,CambiaQR,CambiaCodPersonalizado,htProducto["CodPersonalizado"].ToString(),txtCodigoSat.Text);



            // The save counts as successful only when every returned id is positive. Images are
            // uploaded only after that.
            if (lista.Min() > 0)
            {
                // Replaced photos on existing slots are uploaded under each row's own "code_index"
                // name, then the image rows are updated.
                if (Imagenes.Rows.Count != 0) {
                    foreach (DataRow rw in Imagenes.Rows) {
                        if (rw["DireccionFoto"].ToString()!= "")
                            SubirFotoFTP(rw["DireccionFoto"].ToString(),txtPersonalizado.Text,Path.GetExtension(rw["NombreFoto"].ToString()),Convert.ToInt32(rw["IndexImagen"]));
                    }
                    Hydra_API.Productos.editarImagenes(Imagenes);
                }

                // Photos for new slots are uploaded, and one image row set is created for each
                // returned product id. Note that a single extensionFoto, from the last pick, names
                // all files.
                if (RutasArchivo.Rows.Count != 0) {
                    DataTable dt = new DataTable();
                    dt.Columns.Add("NombreFoto");
                    dt.Columns.Add("IndexImagen");
                    foreach (DataRow r in RutasArchivo.Rows) {
                        SubirFotoFTP(r["RutaArchivo"].ToString(), txtPersonalizado.Text, extensionFoto,Convert.ToInt32(r["Index"]));
                        dt.Rows.Add(new object[] { txtPersonalizado.Text + "_" + r["Index"].ToString() + extensionFoto, Convert.ToInt32(r["Index"]) });
                    }
                    foreach (int i in lista) {
                        if (extensionFoto != null) {
                            Hydra_API.Productos.CrearImagenes(i, dt);
                        }
                    }
                      
                }

                MessageBox.Show("Datos actualizados correctamente" + Environment.NewLine + string.Join(", ", lista.ToArray()));
                DialogResult = DialogResult.OK;
                pic.Image = null;
                Close();
            }
            else
            {
                MessageBox.Show("Hubo un error al actualizar la base de datos" + Environment.NewLine + string.Join(", ", lista.ToArray()));
                Close();
            }
        }
        /// <summary>
        /// Builds the remote name as the code, optionally "_" plus the slot, plus the extension.
        /// For example, code ABC, slot 2 and ".png" give "ABC_2.png". The deletes stop at the first
        /// one that succeeds; the upload runs either way.
        /// </summary>
        public void SubirFotoFTP(string RutaFoto,string NombreFotoRenombrada, string Extencion="",int numero=-1)
        {
            string index=NombreFotoRenombrada;
            if (numero != -1)
                index = NombreFotoRenombrada + "_" + numero;
            // checo y borro la imagen con todas la s extenciones posibles
            if (client.Delete(index + ".jpg") || client.Delete(index + ".jpeg") || client.Delete(index + ".png"))
              client.UploadFile(RutaFoto, index + Extencion);
            else  client.UploadFile(RutaFoto, index + Extencion);
        }
        /// <summary>
        /// Draws the source onto a fixed 400x400 canvas, so aspect ratio is not kept. For example,
        /// 800x400 becomes 400x400.
        /// </summary>
        Bitmap editarTamano(Bitmap srcImage)
        {
            {
                Bitmap cropped = new Bitmap(400,
                                                    400);

                using (Graphics g = Graphics.FromImage(cropped))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    g.DrawImage(srcImage, new Rectangle(0, 0, 400, 400));
                }



                return cropped;
            }
        }
                /// <summary>
                /// Picks a photo for the slot currently shown. If that slot already has a stored
                /// row, the row gets the local path and new name; otherwise the pick is queued in
                /// RutasArchivo.
                /// </summary>
                private void btnCargarFoto_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image Files(*.jpg; *.jpeg; *.png)|*.jpg; *.jpeg;*.png";



            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                extensionFoto = Path.GetExtension(openFileDialog.FileName);
                if (extensionFoto != ".jpg" && extensionFoto != ".png" && extensionFoto != ".jpeg")
                {
                    MessageBox.Show("La imagen seleccionada no es permitida", "Formato de Imagen no Permitida",
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // img is resized but never used afterwards. The preview and the upload both use
                // the original file.
                Image img = new Bitmap(openFileDialog.FileName);
                if (img.Height > 400 || img.Width > 400)
                    img = editarTamano(img as Bitmap);

                string saveFileName = openFileDialog.SafeFileName;
                direccionDeFoto = openFileDialog.FileName;
                nombrefoto = txtPersonalizado.Text + "_" + indeximagen + extensionFoto;

                DataRow[] rows = Imagenes.Select("IndexImagen =" + indeximagen);
                if (rows.Length!=0&&Imagenes.Rows.Count!=0)
                {
                    rows[0]["DireccionFoto"] = direccionDeFoto;
                    rows[0]["NombreFoto"] = nombrefoto;
                }
                else
                    RutasArchivo.Rows.Add(new object[] { indeximagen, direccionDeFoto.ToString() });
                
                 // The file is copied into memory before decoding so the preview does not keep the
                 // file locked once fs is closed.
                 FileStream fs = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read);
               MemoryStream ms = new MemoryStream();
               fs.CopyTo(ms);
               ms.Position = 0;
              

                if (pic.Image != null)
                    pic.Image.Dispose();
                pic.Image = Image.FromStream(ms);

                openFileDialog.RestoreDirectory = true;

                fs.Dispose();
                fs.Close();
            }
        }

        private void btnCargarGif_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image Files(*.gif; )|*.gif;";



            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                extensionGif = Path.GetExtension(openFileDialog.FileName);
                if (extensionGif != ".gif" )
                {
                    MessageBox.Show("La imagen seleccionada no es permitida", "Formato de Imagen no Permitida",
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Image img = new Bitmap(openFileDialog.FileName);
                if (img.Height > 400 || img.Width > 400)
                    img = editarTamano(img as Bitmap);

                direccionDeGif = openFileDialog.FileName;
                string saveFileName = openFileDialog.SafeFileName;

                FileStream fs = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read);
                MemoryStream ms = new MemoryStream();
                fs.CopyTo(ms);
                ms.Position = 0;

                openFileDialog.RestoreDirectory = true;

                fs.Dispose();
                fs.Close();
            }
        }

        private void rbPUnico_CheckedChanged(object sender, EventArgs e)
        {
            btnGuardar.Enabled = ValidarBoton();
            gbUnico.Enabled = rbPUnico.Checked;
            gbPreferente.Enabled = rbPPreferente.Checked;
            rbPPreferente.Enabled = rbPUnico.Enabled = true;
            if (nudPrecio.Value == 0)
                lblPrecioUnico.Visible = true;
            else
                lblPrecioUnico.Visible = false;
        }

        /// <summary>
        /// Choosing volume pricing always turns on tier A, which is the minimum for a valid tier
        /// set.
        /// </summary>
        private void rbPPreferente_CheckedChanged(object sender, EventArgs e)
        {
            btnGuardar.Enabled = ValidarBoton();
            gbUnico.Enabled = rbPUnico.Checked;
            gbPreferente.Enabled = rbPPreferente.Checked;
            rbPPreferente.Enabled = rbPUnico.Enabled = true;
            lblPrecioUnico.Visible = false;
            checkBox1.Checked = true;
        }

        private void NUDPrecioUnico_ValueChanged(object sender, EventArgs e)
        {
            btnGuardar.Enabled = ValidarBoton();
            if (nudPrecio.Value > 0)
                lblPrecioUnico.Visible = false;
            else
                lblPrecioUnico.Visible = true;
            btnGuardar.Enabled = ValidarBoton();
        }

        private void NUDA_ValueChanged(object sender, EventArgs e)
        {
            btnGuardar.Enabled = ValidarBoton();
        }

        /// <summary>
        /// Tier cascade: B can only be on while A is, and C only while B is. It also runs when
        /// numericUpDown1b changes, so B's minimum follows A's upper bound plus one. A always ends
        /// up checked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            checkBox2.Enabled = checkBox1.Checked;
            checkBox2.Checked = !checkBox1.Checked.Equals(false) && checkBox2.Checked;
            checkBox2_CheckedChanged(null, null);
            if (!checkBox1.Checked)
            {
                numericUpDown1a.Value = 1;
                numericUpDown1b.Value = 1;
            }
            labels();
            checkBox1.Checked = true;
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {

            checkBox3.Enabled = checkBox2.Checked;
            checkBox3.Checked = !checkBox2.Checked.Equals(false) && checkBox3.Checked;
            checkBox3_CheckedChanged(null, null);
            if (!checkBox2.Checked)
            {
                numericUpDown2a.Value = 1;
                numericUpDown2b.Value = 1;
            }
            else numericUpDown2a.Value = (numericUpDown1b.Value + 1);
            labels();
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            btnGuardar.Enabled = ValidarBoton();
            // C starts one past B's upper bound, or 1 when C is off.
            numericUpDown3a.Value = checkBox3.Checked ? (numericUpDown2b.Value + 1) : 1;
            labels();
        }

        /// <summary>
        /// When the next tier is off, the upper-bound field is hidden and replaced by "en
        /// adelante". The red error appears only when a tier's minimum exceeds its visible upper
        /// bound.
        /// </summary>
        private void labels()
        {
            lblEnAdelanteA.Visible = !(numericUpDown1b.Visible = checkBox2.Checked);
            lblEnAdelanteB.Visible = !(numericUpDown2b.Visible = checkBox3.Checked);
            lblErrorB.Visible = numericUpDown2a.Value > numericUpDown2b.Value && checkBox2.Checked && !lblEnAdelanteB.Visible;
            lblErrorA.Visible = numericUpDown1a.Value > numericUpDown1b.Value && checkBox1.Checked && !lblEnAdelanteA.Visible;
            btnGuardar.Enabled = ValidarBoton();
        }

      
       
        
        string nombrefoto;
        DataTable RutasArchivo;
        #region PRUEBADEIMAGENESEXTRAS
        /// <summary>
        /// Image slots run from 0 to 4. The right arrow hides at 4 and the left arrow at 0, so
        /// indeximagen stays in that range.
        /// </summary>
        private void btnDerecha_Click(object sender, EventArgs e)
        {
            bool EntreLocal = false;
            indeximagen++;
           btnIzq.Visible = true;
            if (indeximagen == 4)
                btnDerecha.Visible = false;
                
            else
                btnDerecha.Visible = true;


            DataRow[] rowslocal = RutasArchivo.Select("Index =" + indeximagen);
            DataRow[] rows = Imagenes.Select("IndexImagen=" + indeximagen);
            
            

            // Slot lookup order: a stored image fetched by URL, then a local pick queued in
            // RutasArchivo, then the placeholder box image.
            if (rows.Length!=0&&Imagenes.Rows.Count!=0)
            {
                EntreLocal=CargarImagenURL(rows[0]["NombreFoto"].ToString());
            }
            else if(rows.Length!=0&& rows[0]["DireccionFoto"].ToString()!=""&&Imagenes.Rows.Count!=0)
            {
                CargarImagenLocal(rows[0]["DireccionFoto"].ToString());
            }
            else if(RutasArchivo.Rows.Count!=0&& rowslocal.Length!=0)
            {
                CargarImagenLocal(rowslocal[0]["RutaArchivo"].ToString());
            }
            else
            if (!EntreLocal)
                    pic.Image = Hydra.Properties.Resources.caja1;
                
                        
                    
        }

        private void btnIzq_Click(object sender, EventArgs e)
        {
            bool EntreLocal = false;
            indeximagen--;
            btnDerecha.Visible = true;

            if (indeximagen == 0)
                btnIzq.Visible = false;
            else
                btnIzq.Visible = true;

            DataRow[] rowslocal = RutasArchivo.Select("Index =" + indeximagen);
            DataRow[] rows = Imagenes.Select("IndexImagen=" + indeximagen);



            if (rows.Length != 0 && Imagenes.Rows.Count != 0)
            {
                EntreLocal = CargarImagenURL(rows[0]["NombreFoto"].ToString());
            }
            else if (rows.Length != 0 && rows[0]["DireccionFoto"].ToString() != "" && Imagenes.Rows.Count != 0)
            {
                CargarImagenLocal(rows[0]["DireccionFoto"].ToString());
            }
            else if (RutasArchivo.Rows.Count != 0 && rowslocal.Length != 0)
            {
                CargarImagenLocal(rowslocal[0]["RutaArchivo"].ToString());
            }
            else
              if (!EntreLocal)
                pic.Image = Hydra.Properties.Resources.caja1;
        }

        private void CargarImagenLocal(string DireccionDeFoto)
        {
            FileStream fs = new FileStream(DireccionDeFoto, FileMode.Open, FileAccess.Read);
            MemoryStream ms = new MemoryStream();
            fs.CopyTo(ms);
            ms.Position = 0;



            if (pic.Image != null)
                pic.Image.Dispose();
            pic.Image = Image.FromStream(ms);
            fs.Close();
        }
        /// <summary>
        /// Same as CargarImagene, but it reports success, so callers know whether pic was replaced.
        /// </summary>
        private bool CargarImagenURL(string Nombre)
        {
            PictureBox pictureImage = new PictureBox();
            string Source = HAgente.SourceURL + "productos/";
            string sUrlToReadFileFrom = Source;
            sUrlToReadFileFrom = sUrlToReadFileFrom + Nombre;
            {
                try
                {
                    WebRequest request = WebRequest.Create(sUrlToReadFileFrom);
                    using (WebResponse response = request.GetResponse())
                    {
                        using (Stream webStream = response.GetResponseStream())
                        {
                            pictureImage.Image = Image.FromStream(webStream);
                        }
                    }

                    MemoryStream ms2 = new MemoryStream();
                    pictureImage.Image.Save(ms2, pictureImage.Image.RawFormat);


                    byte[] buffer2 = ms2.ToArray();

                    pic.Image = pictureImage.Image;
                    return true;

                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Prices are entered with tax but stored without it, using a factor of 1.16. For example,
        /// entering 116.00 stores 100.00.
        /// </summary>
        private void nudPrecio_ValueChanged(object sender, EventArgs e)
        {
            lblPrecioUnico.Visible = nudPrecio.Value <= 0;
            if (ltPrecios.Count > cbPrecios.SelectedIndex)
                ltPrecios[cbPrecios.SelectedIndex] = nudPrecio.Value / 1.16m;
            btnGuardar.Enabled = ValidarBoton();
        }

        /// <summary>
        /// Shows the selected list's price with the 1.16 factor applied, for example 100 shows as
        /// 116.00. If ltPrecios has no entry for that index, a zero entry is appended so indices
        /// keep matching cbPrecios.
        /// </summary>
        private void cbPrecios_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(ltPrecios.Count > cbPrecios.SelectedIndex)) {
                nudPrecio.Value = 0;
                ltPrecios.Add(nudPrecio.Value);
            }
            else
                nudPrecio.Value = (ltPrecios[cbPrecios.SelectedIndex] * 1.16m);
        }

        /// <summary>
        /// Creates a new product from the current fields. Tier settings are not sent. Each returned
        /// id gets its own copy of the picked photo, named "licence_id_producto" plus the
        /// extension, before the id is updated.
        /// </summary>
        private void btnDuplicar_Click(object sender, EventArgs e)
        {
            if (rbPUnico.Checked)
                tipoPrecio = 1;
            else
                tipoPrecio = 2;

            if (rbPUnico.Checked)
                tipoPrecio = 1;
            else
                tipoPrecio = 2;

            SA = !checkBox1.Checked ? 0 : 1;
            SB = !checkBox2.Checked ? 0 : 1;
            SC = !checkBox3.Checked ? 0 : 1;

            LimiteDescuento = cbListaPrecio1.Checked ? "1" : "0";
            LimiteDescuento += cbListaPrecio2.Checked ? "1" : "0";
            LimiteDescuento += cbListaPrecio3.Checked ? "1" : "0";
            LimiteDescuento += cbListaPrecio4.Checked ? "1" : "0";
            string qr = txtQr.Text.Replace("'", "\\'").Trim();

            List<int> lista = Hydra_API.HAgente.CrearProducto("", txtPersonalizado.Text, txtNombre.Text, txtDescripcion.Text, cbMarca.Text, tipoPrecio, LimiteDescuento,
            ltPrecios, txtQr.Text, txtCodigoSat.Text);



            if (lista.Min() > 0)
            {
                HAgente.ActualizarAlmacenDeSucursales(txtPersonalizado.Text, 0);
                foreach (int i in lista)
                {
                    if (extensionFoto != null)
                    {
                        string nombreFoto = HAgente.LicenciaId.ToString() +"_"+ i + "_producto" + extensionFoto;

                        if (client.UploadFile(direccionDeFoto, nombreFoto))
                            HAgente.EditarProducto(i, nombreFoto, false);

                    }
                }
                MessageBox.Show("Producto registrado correctamente" + Environment.NewLine + string.Join(", ", lista.ToArray()));
                Close();
            }
            else
                MessageBox.Show("Hubo un error al agregar los datos" + Environment.NewLine + string.Join(", ", lista.ToArray()));

        }

        /// <summary>
        /// Duplicating follows the same validity rule as saving.
        /// </summary>
        private void btnGuardar_EnabledChanged(object sender, EventArgs e)
        {
            btnDuplicar.Enabled = btnGuardar.Enabled;
        }

        bool CambiaQR = false;
        private void txtQr_TextChanged(object sender, EventArgs e)
        {
            lblQr.Visible = txtQr.Text == "" || !HAgente.EsTextoValido(txtQr.Text);
            if (string.IsNullOrWhiteSpace(txtQr.Text))
                lblQr.Visible = true;
            else lblQr.Visible = false;
            btnGuardar.Enabled = ValidarBoton();

            if (htProducto != null)
                CambiaQR = txtQr.Text != htProducto["QR"].ToString();
        }

        /// <summary>
        /// On Enter, a scanned value is reduced to its second dash segment plus the first
        /// space-separated token of the third. For example, "X-AB-12 34" becomes "AB-12". Input
        /// with fewer parts is left unchanged.
        /// </summary>
        private void txtQr_KeyPress(object sender, KeyPressEventArgs e)
        {

            string[] QR = new string[50];
            string a;

            if (e.KeyChar.Equals((char)13))
            {
                try
                {
                    QR = txtQr.Text.Split('-');
                    a = QR[1];
                    QR = QR[2].Split(' ');
                    a = a + "-" + QR[0];

                    txtQr.Text = a;
                }
                catch
                {

                }
            }
        }

        private void btnDetalle_Click(object sender, EventArgs e)
        {
            detalle_productos frm = new detalle_productos(IdProducto,txtPersonalizado.Text);
            frm.ShowDialog();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(editar_productos));
            lblMarca = new Label();
            lblProducto = new Label();
            txtDescripcion = new TextBox();
            label4 = new Label();
            txtNombre = new TextBox();
            label1c = new Label();
            cbMarca = new ComboBox();
            label1a = new Label();
            lblCodigoPer = new Label();
            txtPersonalizado = new TextBox();
            label2 = new Label();
            rbPPreferente = new RadioButton();
            gbPreferente = new GroupBox();
            lblEnAdelanteB = new Label();
            label9 = new Label();
            lblEnAdelanteA = new Label();
            label22 = new Label();
            label21 = new Label();
            label17 = new Label();
            lblErrorB = new Label();
            lblErrorA = new Label();
            numericUpDown3c = new NumericUpDown();
            label3i = new Label();
            numericUpDown3a = new NumericUpDown();
            label3g = new Label();
            numericUpDown2c = new NumericUpDown();
            label3f = new Label();
            numericUpDown2b = new NumericUpDown();
            label3e = new Label();
            numericUpDown2a = new NumericUpDown();
            label3d = new Label();
            numericUpDown1c = new NumericUpDown();
            label3c = new Label();
            numericUpDown1b = new NumericUpDown();
            label3b = new Label();
            numericUpDown1a = new NumericUpDown();
            label3a = new Label();
            checkBox3 = new CheckBox();
            checkBox2 = new CheckBox();
            checkBox1 = new CheckBox();
            cbIEPS = new CheckBox();
            cbIVA = new CheckBox();
            label3 = new Label();
            shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            btnColor = new Button();
            cdColor = new ColorDialog();
            lblQr = new Label();
            txtQr = new TextBox();
            label32 = new Label();
            label18 = new Label();
            btnDetalle = new Button();
            btnCargarFoto = new Button();
            btnDuplicar = new Button();
            btnEditar = new Button();
            btnGuardar = new Button();
            pic = new PictureBox();
            btnNuevaMarca = new Button();
            gbNucleo = new GroupBox();
            cbListaPrecio4 = new CheckBox();
            cbListaPrecio3 = new CheckBox();
            cbListaPrecio2 = new CheckBox();
            cbListaPrecio1 = new CheckBox();
            btnIzq = new Button();
            btnDerecha = new Button();
            rbPUnico = new RadioButton();
            gbUnico = new GroupBox();
            cbPrecios = new ComboBox();
            label16 = new Label();
            nudPrecio = new NumericUpDown();
            lblPrecioUnico = new Label();
            cbStatus = new ComboBox();
            txtCodigoSat = new TextBox();
            lblCodigoSat = new Label();
            gbPreferente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown3c).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown3a).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown2c).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown2b).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown2a).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1c).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1b).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1a).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pic).BeginInit();
            gbNucleo.SuspendLayout();
            gbUnico.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudPrecio).BeginInit();
            SuspendLayout();
            // 
            // lblMarca
            // 
            lblMarca.AutoSize = true;
            lblMarca.ForeColor = Color.Red;
            lblMarca.Location = new Point(463, 39);
            lblMarca.Margin = new Padding(4, 0, 4, 0);
            lblMarca.Name = "lblMarca";
            lblMarca.Size = new Size(14, 17);
            lblMarca.TabIndex = 715;
            lblMarca.Text = "x";
            lblMarca.Visible = false;
            // 
            // lblProducto
            // 
            lblProducto.AutoSize = true;
            lblProducto.ForeColor = Color.Red;
            lblProducto.Location = new Point(463, 78);
            lblProducto.Margin = new Padding(4, 0, 4, 0);
            lblProducto.Name = "lblProducto";
            lblProducto.Size = new Size(14, 17);
            lblProducto.TabIndex = 716;
            lblProducto.Text = "x";
            // 
            // txtDescripcion
            // 
            txtDescripcion.Enabled = false;
            txtDescripcion.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtDescripcion.Location = new Point(115, 149);
            txtDescripcion.Margin = new Padding(4, 4, 4, 4);
            txtDescripcion.Multiline = true;
            txtDescripcion.Name = "txtDescripcion";
            txtDescripcion.Size = new Size(339, 39);
            txtDescripcion.TabIndex = 5;
            txtDescripcion.TextChanged += new EventHandler(txtNombre_TextChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.Location = new Point(19, 149);
            label4.Margin = new Padding(4, 0, 4, 0);
            label4.Name = "label4";
            label4.Size = new Size(86, 17);
            label4.TabIndex = 701;
            label4.Text = "Descripción:";
            // 
            // txtNombre
            // 
            txtNombre.Enabled = false;
            txtNombre.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtNombre.Location = new Point(115, 71);
            txtNombre.Margin = new Padding(4, 4, 4, 4);
            txtNombre.Name = "txtNombre";
            txtNombre.Size = new Size(339, 26);
            txtNombre.TabIndex = 3;
            txtNombre.Click += new EventHandler(txtNombre_TextChanged);
            txtNombre.TextChanged += new EventHandler(txtNombre_TextChanged);
            // 
            // label1c
            // 
            label1c.AutoSize = true;
            label1c.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1c.Location = new Point(13, 78);
            label1c.Margin = new Padding(4, 0, 4, 0);
            label1c.Name = "label1c";
            label1c.Size = new Size(78, 17);
            label1c.TabIndex = 699;
            label1c.Text = "* Producto:";
            // 
            // cbMarca
            // 
            cbMarca.DropDownStyle = ComboBoxStyle.DropDownList;
            cbMarca.FormattingEnabled = true;
            cbMarca.Location = new Point(112, 33);
            cbMarca.Margin = new Padding(4, 4, 4, 4);
            cbMarca.Name = "cbMarca";
            cbMarca.Size = new Size(292, 24);
            cbMarca.TabIndex = 1;
            cbMarca.SelectedIndexChanged += new EventHandler(cbMarca_SelectedIndexChanged);
            // 
            // label1a
            // 
            label1a.AutoSize = true;
            label1a.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1a.Location = new Point(13, 37);
            label1a.Margin = new Padding(4, 0, 4, 0);
            label1a.Name = "label1a";
            label1a.Size = new Size(60, 17);
            label1a.TabIndex = 697;
            label1a.Text = "* Marca:";
            // 
            // lblCodigoPer
            // 
            lblCodigoPer.AutoSize = true;
            lblCodigoPer.ForeColor = Color.Red;
            lblCodigoPer.Location = new Point(463, 113);
            lblCodigoPer.Margin = new Padding(4, 0, 4, 0);
            lblCodigoPer.Name = "lblCodigoPer";
            lblCodigoPer.Size = new Size(14, 17);
            lblCodigoPer.TabIndex = 767;
            lblCodigoPer.Text = "x";
            lblCodigoPer.Visible = false;
            // 
            // txtPersonalizado
            // 
            txtPersonalizado.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtPersonalizado.Location = new Point(115, 107);
            txtPersonalizado.Margin = new Padding(4, 4, 4, 4);
            txtPersonalizado.Name = "txtPersonalizado";
            txtPersonalizado.Size = new Size(339, 26);
            txtPersonalizado.TabIndex = 4;
            txtPersonalizado.TextChanged += new EventHandler(txtPersonalizado_TextChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(15, 101);
            label2.Margin = new Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new Size(102, 34);
            label2.TabIndex = 766;
            label2.Text = "* Código\r\nPersonalizado:";
            // 
            // rbPPreferente
            // 
            rbPPreferente.AutoSize = true;
            rbPPreferente.Location = new Point(25, 461);
            rbPPreferente.Margin = new Padding(4, 4, 4, 4);
            rbPPreferente.Name = "rbPPreferente";
            rbPPreferente.Size = new Size(153, 21);
            rbPPreferente.TabIndex = 773;
            rbPPreferente.Text = "Precio por Volumen";
            rbPPreferente.UseVisualStyleBackColor = true;
            rbPPreferente.CheckedChanged += new EventHandler(rbPPreferente_CheckedChanged);
            // 
            // gbPreferente
            // 
            gbPreferente.Controls.Add(lblEnAdelanteB);
            gbPreferente.Controls.Add(label9);
            gbPreferente.Controls.Add(lblEnAdelanteA);
            gbPreferente.Controls.Add(label22);
            gbPreferente.Controls.Add(label21);
            gbPreferente.Controls.Add(label17);
            gbPreferente.Controls.Add(lblErrorB);
            gbPreferente.Controls.Add(lblErrorA);
            gbPreferente.Controls.Add(numericUpDown3c);
            gbPreferente.Controls.Add(label3i);
            gbPreferente.Controls.Add(numericUpDown3a);
            gbPreferente.Controls.Add(label3g);
            gbPreferente.Controls.Add(numericUpDown2c);
            Controls.Add(rbPPreferente);
            gbPreferente.Controls.Add(label3f);
            gbPreferente.Controls.Add(numericUpDown2b);
            gbPreferente.Controls.Add(label3e);
            gbPreferente.Controls.Add(numericUpDown2a);
            gbPreferente.Controls.Add(label3d);
            gbPreferente.Controls.Add(numericUpDown1c);
            gbPreferente.Controls.Add(label3c);
            gbPreferente.Controls.Add(numericUpDown1b);
            gbPreferente.Controls.Add(label3b);
            gbPreferente.Controls.Add(numericUpDown1a);
            gbPreferente.Controls.Add(label3a);
            gbPreferente.Controls.Add(checkBox3);
            gbPreferente.Controls.Add(checkBox2);
            gbPreferente.Controls.Add(checkBox1);
            gbPreferente.Location = new Point(12, 465);
            gbPreferente.Margin = new Padding(4, 4, 4, 4);
            gbPreferente.Name = "gbPreferente";
            gbPreferente.Padding = new Padding(4, 4, 4, 4);
            gbPreferente.Size = new Size(541, 132);
            gbPreferente.TabIndex = 9;
            gbPreferente.TabStop = false;
            // 
            // lblEnAdelanteB
            // 
            lblEnAdelanteB.AutoSize = true;
            lblEnAdelanteB.Location = new Point(157, 64);
            lblEnAdelanteB.Margin = new Padding(4, 0, 4, 0);
            lblEnAdelanteB.Name = "lblEnAdelanteB";
            lblEnAdelanteB.Size = new Size(83, 17);
            lblEnAdelanteB.TabIndex = 685;
            lblEnAdelanteB.Text = "en adelante";
            lblEnAdelanteB.Visible = false;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(160, 96);
            label9.Margin = new Padding(4, 0, 4, 0);
            label9.Name = "label9";
            label9.Size = new Size(83, 17);
            label9.TabIndex = 684;
            label9.Text = "en adelante";
            // 
            // lblEnAdelanteA
            // 
            lblEnAdelanteA.AutoSize = true;
            lblEnAdelanteA.Location = new Point(160, 32);
            lblEnAdelanteA.Margin = new Padding(4, 0, 4, 0);
            lblEnAdelanteA.Name = "lblEnAdelanteA";
            lblEnAdelanteA.Size = new Size(83, 17);
            lblEnAdelanteA.TabIndex = 2;
            lblEnAdelanteA.Text = "en adelante";
            lblEnAdelanteA.Visible = false;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.BackColor = Color.White;
            label22.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label22.Location = new Point(301, 96);
            label22.Margin = new Padding(4, 0, 4, 0);
            label22.Name = "label22";
            label22.Size = new Size(16, 17);
            label22.TabIndex = 684;
            label22.Text = "$";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.BackColor = Color.White;
            label21.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label21.Location = new Point(301, 64);
            label21.Margin = new Padding(4, 0, 4, 0);
            label21.Name = "label21";
            label21.Size = new Size(16, 17);
            label21.TabIndex = 683;
            label21.Text = "$";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.BackColor = Color.White;
            label17.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label17.Location = new Point(301, 31);
            label17.Margin = new Padding(4, 0, 4, 0);
            label17.Name = "label17";
            label17.Size = new Size(16, 17);
            label17.TabIndex = 668;
            label17.Text = "$";
            // 
            // lblErrorB
            // 
            lblErrorB.AutoSize = true;
            lblErrorB.ForeColor = Color.Red;
            lblErrorB.Location = new Point(451, 64);
            lblErrorB.Margin = new Padding(4, 0, 4, 0);
            lblErrorB.Name = "lblErrorB";
            lblErrorB.Size = new Size(14, 17);
            lblErrorB.TabIndex = 668;
            lblErrorB.Text = "x";
            lblErrorB.Visible = false;
            // 
            // lblErrorA
            // 
            lblErrorA.AutoSize = true;
            lblErrorA.ForeColor = Color.Red;
            lblErrorA.Location = new Point(451, 31);
            lblErrorA.Margin = new Padding(4, 0, 4, 0);
            lblErrorA.Name = "lblErrorA";
            lblErrorA.Size = new Size(14, 17);
            lblErrorA.TabIndex = 667;
            lblErrorA.Text = "x";
            lblErrorA.Visible = false;
            // 
            // numericUpDown3c
            // 
            numericUpDown3c.DecimalPlaces = 2;
            numericUpDown3c.Location = new Point(300, 92);
            numericUpDown3c.Margin = new Padding(4, 4, 4, 4);
            numericUpDown3c.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDown3c.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown3c.Name = "numericUpDown3c";
            numericUpDown3c.Size = new Size(140, 22);
            numericUpDown3c.TabIndex = 10;
            numericUpDown3c.TextAlign = HorizontalAlignment.Center;
            numericUpDown3c.ThousandsSeparator = true;
            numericUpDown3c.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label3i
            // 
            label3i.AutoSize = true;
            label3i.Location = new Point(276, 96);
            label3i.Margin = new Padding(4, 0, 4, 0);
            label3i.Name = "label3i";
            label3i.Size = new Size(16, 17);
            label3i.TabIndex = 649;
            label3i.Text = "=";
            // 
            // numericUpDown3a
            // 
            numericUpDown3a.Enabled = false;
            numericUpDown3a.Location = new Point(65, 92);
            numericUpDown3a.Margin = new Padding(4, 4, 4, 4);
            numericUpDown3a.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDown3a.Name = "numericUpDown3a";
            numericUpDown3a.Size = new Size(87, 22);
            numericUpDown3a.TabIndex = 9;
            numericUpDown3a.TextAlign = HorizontalAlignment.Center;
            numericUpDown3a.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label3g
            // 
            label3g.AutoSize = true;
            label3g.Location = new Point(35, 95);
            label3g.Margin = new Padding(4, 0, 4, 0);
            label3g.Name = "label3g";
            label3g.Size = new Size(26, 17);
            label3g.TabIndex = 647;
            label3g.Text = "De";
            // 
            // numericUpDown2c
            // 
            numericUpDown2c.DecimalPlaces = 2;
            numericUpDown2c.Location = new Point(300, 60);
            numericUpDown2c.Margin = new Padding(4, 4, 4, 4);
            numericUpDown2c.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDown2c.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown2c.Name = "numericUpDown2c";
            numericUpDown2c.Size = new Size(140, 22);
            numericUpDown2c.TabIndex = 7;
            numericUpDown2c.TextAlign = HorizontalAlignment.Center;
            numericUpDown2c.ThousandsSeparator = true;
            numericUpDown2c.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label3f
            // 
            label3f.AutoSize = true;
            label3f.Location = new Point(276, 64);
            label3f.Margin = new Padding(4, 0, 4, 0);
            label3f.Name = "label3f";
            label3f.Size = new Size(16, 17);
            label3f.TabIndex = 646;
            label3f.Text = "=";
            // 
            // numericUpDown2b
            // 
            numericUpDown2b.Location = new Point(177, 60);
            numericUpDown2b.Margin = new Padding(4, 4, 4, 4);
            numericUpDown2b.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDown2b.Name = "numericUpDown2b";
            numericUpDown2b.Size = new Size(87, 22);
            numericUpDown2b.TabIndex = 6;
            numericUpDown2b.TextAlign = HorizontalAlignment.Center;
            numericUpDown2b.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown2b.ValueChanged += new EventHandler(checkBox2_CheckedChanged);
            // 
            // label3e
            // 
            label3e.AutoSize = true;
            label3e.Location = new Point(157, 64);
            label3e.Margin = new Padding(4, 0, 4, 0);
            label3e.Name = "label3e";
            label3e.Size = new Size(16, 17);
            label3e.TabIndex = 645;
            label3e.Text = "a";
            // 
            // numericUpDown2a
            // 
            numericUpDown2a.Enabled = false;
            numericUpDown2a.Location = new Point(65, 60);
            numericUpDown2a.Margin = new Padding(4, 4, 4, 4);
            numericUpDown2a.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDown2a.Name = "numericUpDown2a";
            numericUpDown2a.Size = new Size(87, 22);
            numericUpDown2a.TabIndex = 5;
            numericUpDown2a.TextAlign = HorizontalAlignment.Center;
            numericUpDown2a.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label3d
            // 
            label3d.AutoSize = true;
            label3d.Location = new Point(35, 63);
            label3d.Margin = new Padding(4, 0, 4, 0);
            label3d.Name = "label3d";
            label3d.Size = new Size(26, 17);
            label3d.TabIndex = 644;
            label3d.Text = "De";
            // 
            // numericUpDown1c
            // 
            numericUpDown1c.DecimalPlaces = 2;
            numericUpDown1c.Location = new Point(300, 28);
            numericUpDown1c.Margin = new Padding(4, 4, 4, 4);
            numericUpDown1c.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDown1c.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1c.Name = "numericUpDown1c";
            numericUpDown1c.Size = new Size(140, 22);
            numericUpDown1c.TabIndex = 3;
            numericUpDown1c.TextAlign = HorizontalAlignment.Center;
            numericUpDown1c.ThousandsSeparator = true;
            numericUpDown1c.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label3c
            // 
            label3c.AutoSize = true;
            label3c.Location = new Point(276, 32);
            label3c.Margin = new Padding(4, 0, 4, 0);
            label3c.Name = "label3c";
            label3c.Size = new Size(16, 17);
            label3c.TabIndex = 643;
            label3c.Text = "=";
            // 
            // numericUpDown1b
            // 
            numericUpDown1b.Location = new Point(177, 28);
            numericUpDown1b.Margin = new Padding(4, 4, 4, 4);
            numericUpDown1b.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDown1b.Name = "numericUpDown1b";
            numericUpDown1b.Size = new Size(87, 22);
            numericUpDown1b.TabIndex = 2;
            numericUpDown1b.TextAlign = HorizontalAlignment.Center;
            numericUpDown1b.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1b.ValueChanged += new EventHandler(checkBox1_CheckedChanged);
            // 
            // label3b
            // 
            label3b.AutoSize = true;
            label3b.Location = new Point(157, 32);
            label3b.Margin = new Padding(4, 0, 4, 0);
            label3b.Name = "label3b";
            label3b.Size = new Size(16, 17);
            label3b.TabIndex = 642;
            label3b.Text = "a";
            // 
            // numericUpDown1a
            // 
            numericUpDown1a.Enabled = false;
            numericUpDown1a.Location = new Point(65, 28);
            numericUpDown1a.Margin = new Padding(4, 4, 4, 4);
            numericUpDown1a.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDown1a.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1a.Name = "numericUpDown1a";
            numericUpDown1a.Size = new Size(87, 22);
            numericUpDown1a.TabIndex = 1;
            numericUpDown1a.TextAlign = HorizontalAlignment.Center;
            numericUpDown1a.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label3a
            // 
            label3a.AutoSize = true;
            label3a.Location = new Point(35, 31);
            label3a.Margin = new Padding(4, 0, 4, 0);
            label3a.Name = "label3a";
            label3a.Size = new Size(26, 17);
            label3a.TabIndex = 640;
            label3a.Text = "De";
            // 
            // checkBox3
            // 
            checkBox3.AutoSize = true;
            checkBox3.Enabled = false;
            checkBox3.Location = new Point(7, 95);
            checkBox3.Margin = new Padding(4, 4, 4, 4);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new Size(18, 17);
            checkBox3.TabIndex = 8;
            checkBox3.UseVisualStyleBackColor = true;
            checkBox3.CheckedChanged += new EventHandler(checkBox3_CheckedChanged);
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.Enabled = false;
            checkBox2.Location = new Point(7, 63);
            checkBox2.Margin = new Padding(4, 4, 4, 4);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new Size(18, 17);
            checkBox2.TabIndex = 4;
            checkBox2.UseVisualStyleBackColor = true;
            checkBox2.CheckedChanged += new EventHandler(checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(7, 31);
            checkBox1.Margin = new Padding(4, 4, 4, 4);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(18, 17);
            checkBox1.TabIndex = 0;
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
            // 
            // cbIEPS
            // 
            cbIEPS.AutoSize = true;
            cbIEPS.ForeColor = Color.MediumPurple;
            cbIEPS.Location = new Point(337, 228);
            cbIEPS.Margin = new Padding(4, 4, 4, 4);
            cbIEPS.Name = "cbIEPS";
            cbIEPS.Size = new Size(107, 21);
            cbIEPS.TabIndex = 7;
            cbIEPS.Text = "Aplicar IEPS";
            cbIEPS.UseVisualStyleBackColor = true;
            cbIEPS.Visible = false;
            // 
            // cbIVA
            // 
            cbIVA.AutoSize = true;
            cbIVA.Location = new Point(219, 228);
            cbIVA.Margin = new Padding(4, 4, 4, 4);
            cbIVA.Name = "cbIVA";
            cbIVA.Size = new Size(98, 21);
            cbIVA.TabIndex = 6;
            cbIVA.Text = "Aplicar IVA";
            cbIVA.UseVisualStyleBackColor = true;
            cbIVA.Visible = false;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(653, 60);
            label3.Margin = new Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new Size(57, 17);
            label3.TabIndex = 774;
            label3.Text = "Editar...";
            // 
            // shapeContainer1
            // 
            shapeContainer1.Location = new Point(3, 16);
            shapeContainer1.Margin = new Padding(0);
            shapeContainer1.Name = "shapeContainer1";
            shapeContainer1.Size = new Size(371, 132);
            shapeContainer1.TabIndex = 7;
            shapeContainer1.TabStop = false;
            // 
            // btnColor
            // 
            btnColor.Image = Hydra.Properties.Resources.color_management;
            btnColor.Location = new Point(605, 332);
            btnColor.Margin = new Padding(4, 4, 4, 4);
            btnColor.Name = "btnColor";
            btnColor.Size = new Size(100, 46);
            btnColor.TabIndex = 6;
            btnColor.Text = "Color";
            btnColor.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnColor.UseVisualStyleBackColor = true;
            // 
            // lblQr
            // 
            lblQr.AutoSize = true;
            lblQr.ForeColor = Color.Red;
            lblQr.Location = new Point(481, 335);
            lblQr.Margin = new Padding(4, 0, 4, 0);
            lblQr.Name = "lblQr";
            lblQr.Size = new Size(14, 17);
            lblQr.TabIndex = 780;
            lblQr.Text = "x";
            // 
            // txtQr
            // 
            txtQr.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtQr.Location = new Point(112, 329);
            txtQr.Margin = new Padding(4, 4, 4, 4);
            txtQr.Name = "txtQr";
            txtQr.Size = new Size(365, 26);
            txtQr.TabIndex = 778;
            txtQr.TextChanged += new EventHandler(txtQr_TextChanged);
            txtQr.KeyPress += new KeyPressEventHandler(txtQr_KeyPress);
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label32.Location = new Point(12, 329);
            label32.Margin = new Padding(4, 0, 4, 0);
            label32.Name = "label32";
            label32.Size = new Size(79, 34);
            label32.TabIndex = 779;
            label32.Text = "* Código \r\nQR/Barras:";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(996, 80);
            label18.Margin = new Padding(4, 0, 4, 0);
            label18.Name = "label18";
            label18.Size = new Size(66, 17);
            label18.TabIndex = 784;
            label18.Text = "Imagen...";
            // 
            // btnDetalle
            // 
            btnDetalle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDetalle.Image = Hydra.Properties.Resources.application_view_detail;
            btnDetalle.Location = new Point(525, 123);
            btnDetalle.Margin = new Padding(4, 4, 4, 4);
            btnDetalle.Name = "btnDetalle";
            btnDetalle.Size = new Size(180, 63);
            btnDetalle.TabIndex = 785;
            btnDetalle.Text = "DETALLE CATALOGO";
            btnDetalle.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnDetalle.UseVisualStyleBackColor = true;
            btnDetalle.Click += new EventHandler(btnDetalle_Click);
            // 
            // btnCargarFoto
            // 
            btnCargarFoto.Enabled = false;
            btnCargarFoto.Image = Hydra.Properties.Resources.image_add;
            btnCargarFoto.Location = new Point(1000, 15);
            btnCargarFoto.Margin = new Padding(4, 4, 4, 4);
            btnCargarFoto.Name = "btnCargarFoto";
            btnCargarFoto.Size = new Size(65, 62);
            btnCargarFoto.TabIndex = 782;
            btnCargarFoto.UseVisualStyleBackColor = true;
            btnCargarFoto.Click += new EventHandler(btnCargarFoto_Click);
            // 
            // btnDuplicar
            // 
            btnDuplicar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDuplicar.Image = Hydra.Properties.Resources.production_copyleft;
            btnDuplicar.Location = new Point(525, 187);
            btnDuplicar.Margin = new Padding(4, 4, 4, 4);
            btnDuplicar.Name = "btnDuplicar";
            btnDuplicar.Size = new Size(180, 63);
            btnDuplicar.TabIndex = 777;
            btnDuplicar.Text = "DUPLICAR PRODUCTO\r\n";
            btnDuplicar.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnDuplicar.UseVisualStyleBackColor = true;
            btnDuplicar.Click += new EventHandler(btnDuplicar_Click);
            // 
            // btnEditar
            // 
            btnEditar.Image = Hydra.Properties.Resources.book_edit;
            btnEditar.Location = new Point(656, 7);
            btnEditar.Margin = new Padding(4, 4, 4, 4);
            btnEditar.Name = "btnEditar";
            btnEditar.Size = new Size(53, 49);
            btnEditar.TabIndex = 0;
            btnEditar.UseVisualStyleBackColor = true;
            btnEditar.Click += new EventHandler(btnEditar_Click_1);
            // 
            // btnGuardar
            // 
            btnGuardar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnGuardar.Image = Hydra.Properties.Resources.accept;
            btnGuardar.Location = new Point(525, 257);
            btnGuardar.Margin = new Padding(4, 4, 4, 4);
            btnGuardar.Name = "btnGuardar";
            btnGuardar.Size = new Size(180, 68);
            btnGuardar.TabIndex = 12;
            btnGuardar.Text = "GUARDAR CAMBIOS";
            btnGuardar.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.EnabledChanged += new EventHandler(btnGuardar_EnabledChanged);
            btnGuardar.Click += new EventHandler(btnGuardar_Click_1);
            // 
            // pic
            // 
            pic.Image = Hydra.Properties.Resources.caja1;
            pic.Location = new Point(731, 15);
            pic.Margin = new Padding(4, 4, 4, 4);
            pic.Name = "pic";
            pic.Size = new Size(240, 222);
            pic.SizeMode = PictureBoxSizeMode.StretchImage;
            pic.TabIndex = 714;
            pic.TabStop = false;
            // 
            // btnNuevaMarca
            // 
            btnNuevaMarca.Image = Hydra.Properties.Resources.bullet_add;
            btnNuevaMarca.Location = new Point(413, 27);
            btnNuevaMarca.Margin = new Padding(4, 4, 4, 4);
            btnNuevaMarca.Name = "btnNuevaMarca";
            btnNuevaMarca.Size = new Size(40, 37);
            btnNuevaMarca.TabIndex = 2;
            btnNuevaMarca.UseVisualStyleBackColor = true;
            btnNuevaMarca.Click += new EventHandler(btnNuevaMarca_Click);
            // 
            // gbNucleo
            // 
            gbNucleo.Controls.Add(txtCodigoSat);
            gbNucleo.Controls.Add(lblCodigoSat);
            gbNucleo.Controls.Add(cbIEPS);
            gbNucleo.Controls.Add(cbIVA);
            gbNucleo.Controls.Add(lblCodigoPer);
            gbNucleo.Controls.Add(txtPersonalizado);
            gbNucleo.Controls.Add(label2);
            gbNucleo.Controls.Add(lblMarca);
            gbNucleo.Controls.Add(lblProducto);
            gbNucleo.Controls.Add(txtDescripcion);
            gbNucleo.Controls.Add(label4);
            gbNucleo.Controls.Add(txtNombre);
            gbNucleo.Controls.Add(label1c);
            gbNucleo.Controls.Add(btnNuevaMarca);
            gbNucleo.Controls.Add(cbMarca);
            gbNucleo.Controls.Add(label1a);
            gbNucleo.Enabled = false;
            gbNucleo.Location = new Point(12, 15);
            gbNucleo.Margin = new Padding(4, 4, 4, 4);
            gbNucleo.Name = "gbNucleo";
            gbNucleo.Padding = new Padding(4, 4, 4, 4);
            gbNucleo.Size = new Size(485, 263);
            gbNucleo.TabIndex = 786;
            gbNucleo.TabStop = false;
            gbNucleo.Text = "Información básica del nucleo:";
            // 
            // cbListaPrecio4
            // 
            cbListaPrecio4.AutoSize = true;
            cbListaPrecio4.Location = new Point(244, 284);
            cbListaPrecio4.Margin = new Padding(4, 4, 4, 4);
            cbListaPrecio4.Name = "cbListaPrecio4";
            cbListaPrecio4.Size = new Size(55, 21);
            cbListaPrecio4.TabIndex = 789;
            cbListaPrecio4.Text = "LP4";
            cbListaPrecio4.UseVisualStyleBackColor = true;
            // 
            // cbListaPrecio3
            // 
            cbListaPrecio3.AutoSize = true;
            cbListaPrecio3.Location = new Point(172, 286);
            cbListaPrecio3.Margin = new Padding(4, 4, 4, 4);
            cbListaPrecio3.Name = "cbListaPrecio3";
            cbListaPrecio3.Size = new Size(55, 21);
            cbListaPrecio3.TabIndex = 790;
            cbListaPrecio3.Text = "LP3";
            cbListaPrecio3.UseVisualStyleBackColor = true;
            // 
            // cbListaPrecio2
            // 
            cbListaPrecio2.AutoSize = true;
            cbListaPrecio2.Location = new Point(93, 286);
            cbListaPrecio2.Margin = new Padding(4, 4, 4, 4);
            cbListaPrecio2.Name = "cbListaPrecio2";
            cbListaPrecio2.Size = new Size(55, 21);
            cbListaPrecio2.TabIndex = 787;
            cbListaPrecio2.Text = "LP2";
            cbListaPrecio2.UseVisualStyleBackColor = true;
            // 
            // cbListaPrecio1
            // 
            cbListaPrecio1.AutoSize = true;
            cbListaPrecio1.Location = new Point(11, 286);
            cbListaPrecio1.Margin = new Padding(4, 4, 4, 4);
            cbListaPrecio1.Name = "cbListaPrecio1";
            cbListaPrecio1.Size = new Size(55, 21);
            cbListaPrecio1.TabIndex = 788;
            cbListaPrecio1.Text = "LP1";
            cbListaPrecio1.UseVisualStyleBackColor = true;
            // 
            // btnIzq
            // 
            btnIzq.BackColor = SystemColors.Window;
            btnIzq.Image = Hydra.Properties.Resources.arrow_left1;
            btnIzq.Location = new Point(735, 244);
            btnIzq.Margin = new Padding(4, 4, 4, 4);
            btnIzq.Name = "btnIzq";
            btnIzq.Size = new Size(48, 41);
            btnIzq.TabIndex = 791;
            btnIzq.UseVisualStyleBackColor = false;
            btnIzq.Click += new EventHandler(btnIzq_Click);
            // 
            // btnDerecha
            // 
            btnDerecha.BackColor = SystemColors.Window;
            btnDerecha.Image = Hydra.Properties.Resources.arrow_right1;
            btnDerecha.Location = new Point(916, 244);
            btnDerecha.Margin = new Padding(4, 4, 4, 4);
            btnDerecha.Name = "btnDerecha";
            btnDerecha.Size = new Size(48, 41);
            btnDerecha.TabIndex = 792;
            btnDerecha.UseVisualStyleBackColor = false;
            btnDerecha.Click += new EventHandler(btnDerecha_Click);
            // 
            // rbPUnico
            // 
            rbPUnico.AutoSize = true;
            rbPUnico.Checked = true;
            rbPUnico.Location = new Point(19, 384);
            rbPUnico.Margin = new Padding(4, 4, 4, 4);
            rbPUnico.Name = "rbPUnico";
            rbPUnico.Size = new Size(128, 21);
            rbPUnico.TabIndex = 682;
            rbPUnico.TabStop = true;
            rbPUnico.Text = "Tipo de Cliente:";
            rbPUnico.UseVisualStyleBackColor = true;
            // 
            // gbUnico
            // 
            gbUnico.Controls.Add(cbPrecios);
            gbUnico.Controls.Add(label16);
            gbUnico.Controls.Add(nudPrecio);
            gbUnico.Controls.Add(lblPrecioUnico);
            Controls.Add(rbPUnico);
            gbUnico.Location = new Point(11, 384);
            gbUnico.Margin = new Padding(4, 4, 4, 4);
            gbUnico.Name = "gbUnico";
            gbUnico.Padding = new Padding(4, 4, 4, 4);
            gbUnico.Size = new Size(515, 70);
            gbUnico.TabIndex = 793;
            gbUnico.TabStop = false;
            // 
            // cbPrecios
            // 
            cbPrecios.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPrecios.FormattingEnabled = true;
            cbPrecios.Items.AddRange(new object[] {
            "Precio Menudeo",
            "Precio Mayoreo",
            "Precio Distribuidor",
            "Precio Digital"});
            cbPrecios.Location = new Point(8, 25);
            cbPrecios.Margin = new Padding(4, 4, 4, 4);
            cbPrecios.Name = "cbPrecios";
            cbPrecios.Size = new Size(129, 24);
            cbPrecios.TabIndex = 694;
            cbPrecios.SelectedIndexChanged += new EventHandler(cbPrecios_SelectedIndexChanged);
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.BackColor = Color.White;
            label16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label16.Location = new Point(143, 27);
            label16.Margin = new Padding(4, 0, 4, 0);
            label16.Name = "label16";
            label16.Size = new Size(16, 17);
            label16.TabIndex = 663;
            label16.Text = "$";
            // 
            // nudPrecio
            // 
            nudPrecio.DecimalPlaces = 2;
            nudPrecio.Location = new Point(164, 25);
            nudPrecio.Margin = new Padding(4, 4, 4, 4);
            nudPrecio.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudPrecio.Name = "nudPrecio";
            nudPrecio.Size = new Size(131, 22);
            nudPrecio.TabIndex = 0;
            nudPrecio.TextAlign = HorizontalAlignment.Center;
            nudPrecio.ThousandsSeparator = true;
            nudPrecio.ValueChanged += new EventHandler(nudPrecio_ValueChanged);
            // 
            // lblPrecioUnico
            // 
            lblPrecioUnico.AutoSize = true;
            lblPrecioUnico.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPrecioUnico.ForeColor = Color.Red;
            lblPrecioUnico.Location = new Point(308, 27);
            lblPrecioUnico.Margin = new Padding(4, 0, 4, 0);
            lblPrecioUnico.Name = "lblPrecioUnico";
            lblPrecioUnico.Size = new Size(14, 17);
            lblPrecioUnico.TabIndex = 664;
            lblPrecioUnico.Text = "x";
            // 
            // cbStatus
            // 
            cbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cbStatus.Enabled = false;
            cbStatus.Font = new Font("Microsoft Sans Serif", 13F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cbStatus.ForeColor = Color.FromArgb(0, 192, 0);
            cbStatus.FormattingEnabled = true;
            cbStatus.Items.AddRange(new object[] {
            "Activo",
            "Inactivo",
            "Borrado"});
            cbStatus.Location = new Point(525, 80);
            cbStatus.Margin = new Padding(4, 4, 4, 4);
            cbStatus.Name = "cbStatus";
            cbStatus.Size = new Size(179, 34);
            cbStatus.TabIndex = 794;
            // 
            // txtCodigoSat
            // 
            txtCodigoSat.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtCodigoSat.Location = new Point(115, 196);
            txtCodigoSat.Margin = new Padding(4);
            txtCodigoSat.Name = "txtCodigoSat";
            txtCodigoSat.Size = new Size(339, 26);
            txtCodigoSat.TabIndex = 768;
            // 
            // lblCodigoSat
            // 
            lblCodigoSat.AutoSize = true;
            lblCodigoSat.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCodigoSat.Location = new Point(15, 190);
            lblCodigoSat.Margin = new Padding(4, 0, 4, 0);
            lblCodigoSat.Name = "lblCodigoSat";
            lblCodigoSat.Size = new Size(61, 34);
            lblCodigoSat.TabIndex = 769;
            lblCodigoSat.Text = "* Código\r\n SAT:";
            // 
            // editar_productos
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1068, 683);
            Controls.Add(cbStatus);
            Controls.Add(gbUnico);
            Controls.Add(btnIzq);
            Controls.Add(btnDerecha);
            Controls.Add(cbListaPrecio4);
            Controls.Add(cbListaPrecio3);
            Controls.Add(cbListaPrecio2);
            Controls.Add(cbListaPrecio1);
            Controls.Add(lblQr);
            Controls.Add(gbNucleo);
            Controls.Add(txtQr);
            Controls.Add(label32);
            Controls.Add(btnDetalle);
            Controls.Add(label18);
            Controls.Add(btnColor);
            Controls.Add(btnCargarFoto);
            Controls.Add(btnDuplicar);
            Controls.Add(label3);
            Controls.Add(gbPreferente);
            Controls.Add(btnEditar);
            Controls.Add(btnGuardar);
            Controls.Add(pic);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 4, 4, 4);
            MaximumSize = new Size(1086, 730);
            MinimumSize = new Size(1082, 698);
            Name = "editar_productos";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Editar un Producto";
            gbPreferente.ResumeLayout(false);
            gbPreferente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown3c).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown3a).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown2c).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown2b).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown2a).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1c).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1b).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1a).EndInit();
            ((System.ComponentModel.ISupportInitialize)pic).EndInit();
            gbNucleo.ResumeLayout(false);
            gbNucleo.PerformLayout();
            gbUnico.ResumeLayout(false);
            gbUnico.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudPrecio).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Label lblMarca;
        private Label lblProducto;
        private PictureBox pic;
        private TextBox txtDescripcion;
        private Label label4;
        private TextBox txtNombre;
        private Label label1c;
        private Button btnNuevaMarca;
        private ComboBox cbMarca;
        private Label label1a;
        private Button btnEditar;
        private Button btnGuardar;
        private Label lblCodigoPer;
        private TextBox txtPersonalizado;
        private Label label2;
        private RadioButton rbPPreferente;
        private GroupBox gbPreferente;
        private Label lblEnAdelanteB;
        private Label label9;
        private Label lblEnAdelanteA;
        private Label label22;
        private Label label21;
        private Label label17;
        private Label lblErrorB;
        private Label lblErrorA;
        private NumericUpDown numericUpDown3c;
        private Label label3i;
        private NumericUpDown numericUpDown3a;
        private Label label3g;
        private NumericUpDown numericUpDown2c;
        private Label label3f;
        private NumericUpDown numericUpDown2b;
        private Label label3e;
        private NumericUpDown numericUpDown2a;
        private Label label3d;
        private NumericUpDown numericUpDown1c;
        private Label label3c;
        private NumericUpDown numericUpDown1b;
        private Label label3b;
        private NumericUpDown numericUpDown1a;
        private Label label3a;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private CheckBox cbIEPS;
        private CheckBox cbIVA;
        private Label label3;
        private Button btnColor;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private ColorDialog cdColor;
        private Button btnDuplicar;
        private Label lblQr;
        private TextBox txtQr;
        private Label label32;
        private Label label18;
        private Button btnCargarFoto;
        private Button btnDetalle;
        private GroupBox gbNucleo;
        private CheckBox cbListaPrecio4;
        private CheckBox cbListaPrecio3;
        private CheckBox cbListaPrecio2;
        private CheckBox cbListaPrecio1;
        private Button btnIzq;
        private Button btnDerecha;
        private RadioButton rbPUnico;
        private GroupBox gbUnico;
        private ComboBox cbPrecios;
        private Label label16;
        private NumericUpDown nudPrecio;
        private Label lblPrecioUnico;
        private ComboBox cbStatus;
        private TextBox txtCodigoSat;
        private Label lblCodigoSat;
    }
}
