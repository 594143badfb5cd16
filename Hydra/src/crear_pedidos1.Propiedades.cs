/*
 * Holds the order-creation form's state and property setters, sets up its controls, and produces
 * the printed outputs of an order. Setting dtAlmacenSucursal picks which price column becomes
 * PrecioUnico and fixes TipoPrecioPedido. Setting DatosProducto then looks up that product's stock
 * in the same table and feeds AlmacenCantidad, which caps the quantity spinner by what dgProductos
 * already holds. The constructor shows or hides controls by HAgente.UsuarioTipoId and
 * HAgente.TipoAbastecimiento and trims a copy of the payment methods. A top-products grid shows
 * two products per row from downloaded images, and CrearPDF and CrearTicketEpson read the finished
 * grid and labels to export or print the order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using cydeVex;
using LibPrintTicket;
using PDFManager;
using Hydra_API;

namespace Hydra
{
    public partial class crear_pedidos1 : Form
    {
        #region Variables Globales

        public int PresupuestoInicial = -1;

        private List<string> ProductosCodigo = new List<string>();

        /// <summary>
        /// -1 means no branch chosen; the DatosProducto setter only looks up stock when this is
        /// above 0.
        /// </summary>
        public int IdSucursal = -1;
        /// <summary>
        /// -1 is the "none" sentinel for both ids; their setters turn 0 into -1 so callers may pass
        /// either.
        /// </summary>
        private int idCliente = -1;
        private int idAgente = -1;
        private bool descPrimeraCompra = false;
        private string noTarjeta = string.Empty;
        /// <summary>
        /// Price list of the order: 1 unless the dtAlmacenSucursal setter switches it to 2, 3 or 4.
        /// It is printed as "TP" in the PDF comments and ticket header, and as "LP" plus the number
        /// in the PDF data.
        /// </summary>
        public int TipoPrecioPedido = 1;

        /// <summary>
        /// Prefix only; the DatosProducto setter appends the pricing-method wording before showing
        /// it in lblMetodoCobro.
        /// </summary>
        private string MetodoCobroMensaje = "El producto de este pedido" + Environment.NewLine +
                                            "se cobrará por el metodo de" + Environment.NewLine;

        private string PrecioCeroMensaje = "Existen productos" + Environment.NewLine +
                                           "con Precio de Venta " + Environment.NewLine + "en $0.00 ";

        private bool ProductoCargado = false;
        private int LimiteDescuento = -1;
        private int productospromo = 0;
        private string clienteAnterior = "";
        private DevolucionPedido devolucionCargada = null;

        #region Descuentos

        public bool descuentos = false;

        public bool desA = false;
        public bool desB = false;
        public bool desC = false;

        /// <summary>
        /// Set only in the constructor, for franchise licence 20, and true only while the current
        /// time lies strictly between two fixed instants.
        /// </summary>
        public bool proA = false;

        public decimal BDesA = 0;
        public decimal BDesB = 0;
        public decimal BDesC = 0;

        public decimal dProdA = 0;
        public decimal dProdB = 0;
        public decimal dProdC = 0;

        #endregion

        #region Propiedades

        public int AlmacenCantidad
        {
            get { return almacenCantidad; }
            set
            {
                // Start from the stock passed in and subtract what is
                // already in the order grid for the current product, so the spinner cannot exceed
                // what is left. For example, with 10 in stock and 3 already on a row, the maximum
                // becomes 7.
                int ACantidad = value;

                // Only the first row with the current IdProducto is subtracted, because of the
                // break; a second row for the same product would not reduce the figure further.
                foreach (DataGridViewRow Fila in dgProductos.Rows)
                    if (Convert.ToInt32(Fila.Cells[ID.Index].Value) == IdProducto)
                    {
                        ACantidad = value - Convert.ToInt32(Fila.Cells[Cantidad.Index].Value);
                        break;
                    }

                // The "none left" label shows only at exactly zero remaining.
                lblAlmacenNoHay.Visible = ACantidad.Equals(0);
                UDCantidad.Maximum = ACantidad;
                lblRestanteA.Text = ACantidad.ToString();
                // lblRestanteD is what would remain after the spinner's current value; with 7
                // remaining and 2 in the spinner it shows 5.
                lblRestanteD.Text = (ACantidad - UDCantidad.Value).ToString();

                // The reduced figure is written back to AlmacenCantidad1. Each set starts again
                // from the stock passed in.
                AlmacenCantidad1 = ACantidad;
                // The value passed in is stored as given. The labels and the spinner maximum come
                // from that value less the grid quantity.
                almacenCantidad = value;
            }
        }

        public int IdAgente
        {
            get { return idAgente; }
            // Example: setting 0 gives -1, so 0 and -1 both read back as "no agent".
            set { idAgente = value == 0 ? -1 : value; }
        }

        public int IdCliente
        {
            get { return idCliente; }
            set
            {
                // Besides storing the id, each set recomputes TipoPrecioCliente: "Venta al
                // Público" for no client, otherwise the client's TipoPrecio field from
                // HAgente.ObtenerClienteById.
                idCliente = value == 0 ? -1 : value;
                TipoPrecioCliente = idCliente == -1 ? "Venta al Público" : HAgente.ObtenerClienteById(idCliente, "TipoPrecio");
            }
        }

        public bool Descuentos
        {
            get { return descuentos; }
            set
            {
                // Each set makes all three discount columns editable, whatever value is assigned.
                dgcDescuentoA.ReadOnly = false;
                dgcDescuentoB.ReadOnly = false;
                dgcDescuentoC.ReadOnly = false;
                descuentos = value;
            }
        }

        public string NoTarjeta
        {
            get { return noTarjeta; }
            set { noTarjeta = value; }
        }

        private Hashtable DatosProducto
        {
            get { return htDatosProducto; }
            set
            {
                htDatosProducto = value;
                // Stock comes from dtAlmacenSucursal only when a branch, a product and product
                // data are all present; this needs a row for IdProducto in that table, since
                // Select(...)[0] takes the first match. Otherwise stock is set to 0, which still
                // runs the AlmacenCantidad setter and zeroes the spinner maximum.
                if (IdSucursal > 0 && IdProducto > 0 && htDatosProducto != null)
                {
                    DataRow dr = dtAlmacenSucursal.Select("IdProducto = " + IdProducto)[0];
                    AlmacenCantidad = Convert.ToInt32(dr["CantidadProductos"]);
                }
                else
                {
                    AlmacenCantidad = 0;
                }
                cbSucursal.Enabled = true;

                // A tipoPrecio of "1" means the client-type discount message; any other value
                // gives the price-range message.
                lblMetodoCobro.Text = htDatosProducto["tipoPrecio"].ToString().Equals("1")
                    ? MetodoCobroMensaje + "descuento por tipo de cliente"
                    : MetodoCobroMensaje + "rango de precios";
            }
        }

        public DataTable dtAlmacenSucursal
        {
            get { return DtAlmacenSucursal; }
            set
            {
                // The table passed in is changed in place: the checked price column is renamed to
                // PrecioUnico so later code can read one fixed column name. Any existing
                // PrecioUnico column is dropped first so the rename cannot collide. If none of the
                // three buttons is checked, the table keeps its own PrecioUnico and
                // TipoPrecioPedido keeps its previous value.
                if (rbPrecioTemporal.Checked)
                {
                    if (value.Columns.Contains("PrecioUnico"))
                        value.Columns.Remove("PrecioUnico");
                    value.Columns["PrecioTemporal"].ColumnName = "PrecioUnico";
                    TipoPrecioPedido = 2;
                }
                if (rbPrecioDigital.Checked)
                {
                    if (value.Columns.Contains("PrecioUnico"))
                        value.Columns.Remove("PrecioUnico");
                    value.Columns["PrecioDigital"].ColumnName = "PrecioUnico";
                    TipoPrecioPedido = 3;
                }
                if (rbPrecioExpo.Checked)
                {
                    if (value.Columns.Contains("PrecioUnico"))
                        value.Columns.Remove("PrecioUnico");
                    value.Columns["PrecioExpo"].ColumnName = "PrecioUnico";
                    TipoPrecioPedido = 4;
                }
                DtAlmacenSucursal = value;
                // The group box title is the name of the price type with Id equal to
                // TipoPrecioPedido, plus the number in brackets, e.g. "… (3)" for the digital
                // price.
                gbAlmacen.Text = HAgente.TiposPrecioPedidos.Select("Id=" + TipoPrecioPedido)[0]["Tipo"] + " (" + TipoPrecioPedido + ")";
            }
        }

        #endregion

        #endregion

        public crear_pedidos1()
        {
            // The tablet layout and the normal layout are both built by designer methods; the rest
            // of the constructor assumes the same control names in either one.
            if(HAgente.ShouldUseTabletDesign) InitializeComponentTablet(); else
            InitializeComponent();

            // Turns off the WinForms check that throws when a control is used from a thread other
            // than the one that created it.
            CheckForIllegalCrossThreadCalls = false;
            facturaE = new FacturaElectronica(HAgente.htDatosFiscales["UsuarioFis"].ToString(), HAgente.htDatosFiscales["Token"].ToString());
            ListarAgentes();

            // Runs the AlmacenCantidad setter against the still empty grid, so the spinner maximum
            // and remaining labels start at 0.
            AlmacenCantidad = 0;

            // Clicks on the spinner go through the same handler as value changes.
            UDCantidad.Click += UDCantidad_ValueChanged;

            Marca.HeaderText = HAgente.ClasificacionProductos;

            // Depends on IdAgente as it stands at this point, so the box stays hidden while
            // idAgente is still -1.
            chPedidoSolicitado.Visible = HAgente.PedidosSolicitados && IdAgente > 0;

            cbSucursal.Items.AddRange(HAgente.ObtenerNombreSucursales(-1).ToArray());

            // The radio-button handler is called directly to apply its starting state, before any
            // user action.
            rbSucursal_CheckedChanged(null, null);

            btnCrear.Enabled = false;
            // ValidarForma runs once with null arguments, so the starting state goes through the
            // same handler used for later edits.
            ValidarForma(null, null);

            cbFormaPago.Text = "Efectivo";

            ToolTip tp = new ToolTip();
            tp.SetToolTip(btnVerCliente, "Ver todos los clientes.");

            ToolTip tp1 = new ToolTip();
            tp1.SetToolTip(btnRefresh, "Refresca la lista de Clientes");

            ToolTip tp2 = new ToolTip();
            tp2.SetToolTip(btnVerProductos, "Ver todos los productos.");

            ToolTip tp3 = new ToolTip();
            tp3.SetToolTip(btnAgregar, "Agregar producto.");

            ToolTip tp4 = new ToolTip();
            tp4.SetToolTip(btnCrear, "Finalizar y crear el pedido.");

            ToolTip tp5 = new ToolTip();
            tp5.SetToolTip(btnNuevoCliente, "Agrega un nuevo cliente");

            ToolTip tp6 = new ToolTip();
            tp6.SetToolTip(chPedidoSolicitado, "Un Pedido Solicitado, o Pedido Pendiente, no afecta el almacen real si no hasta que se este a punto de entregar. Mientras solo se afecta como producto apartado.");

            //Cargar Foto de la Licencia
            pictureBox1.Image = HAgente.FotoLicencia;

            lblSucursal.Visible = true;

            // Distribuidor always sees the franchise-proposal button; Surtidora sees it only for
            // the five listed user types; any other supply mode hides it.
            btnPropuestaFranquicia.Visible = (
                 (
                    HAgente.UsuarioTipoId == HAgente.TU_ADMIN_SUPERIOR ||
                    HAgente.UsuarioTipoId == HAgente.TU_ADMIN_LICENCIAS ||
                    HAgente.UsuarioTipoId == HAgente.TU_SUPERVISOR_LICENCIAS ||
                    HAgente.UsuarioTipoId == HAgente.TU_ADMINISTRADOR_VENTAS ||
                   (HAgente.UsuarioTipoId == HAgente.TU_DUENO)
                 ) &&
                 HAgente.TipoAbastecimiento == "Surtidora"
              )
              || HAgente.TipoAbastecimiento == "Distribuidor";

            // The service field and its labels, and both PDF options, are hidden for Franquicia,
            // which also starts with ticket output checked.
            label4.Visible = nudServicio.Visible = label8.Visible = HAgente.TipoAbastecimiento != "Franquicia";

            rbPDF.Visible = rbPDFsinIVA.Visible = HAgente.TipoAbastecimiento != "Franquicia";
            rbTicket.Checked = HAgente.TipoAbastecimiento == "Franquicia";
            btnCrear.Visible = HAgente.TU_VENTAS != HAgente.UsuarioTipoId &&
                               HAgente.TU_SUPERVISOR_VENTAS != HAgente.UsuarioTipoId;

            // Reduced, this shows the price box when the user type is any of the eight listed or
            // TU_ADMIN_FRANQUICIA, and hides it for every other type.
            gbPrecioVenta.Visible = !(
                                        HAgente.UsuarioTipoId != HAgente.TU_ADMINISTRADOR_VENTAS
                                        &&
                                        HAgente.UsuarioTipoId != HAgente.TU_ADMIN_LICENCIAS
                                        &&
                                        HAgente.UsuarioTipoId != HAgente.TU_SUPERVISOR_LICENCIAS
                                        &&
                                        HAgente.UsuarioTipoId != HAgente.TU_ADMIN_SUPERIOR
                                        &&
                                        HAgente.UsuarioTipoId != HAgente.TU_SUPERVISOR_VENTAS
                                        &&
                                        HAgente.UsuarioTipoId != HAgente.TU_DUENO
                                        &&
                                        HAgente.UsuarioTipoId != HAgente.TU_VENTAS
                                        &&
                                        HAgente.UsuarioTipoId != HAgente.TU_VENTAS_FRANQUICIAS
                                        )
                                        || HAgente.UsuarioTipoId == HAgente.TU_ADMIN_FRANQUICIA;

            rbPrecioTemporal.Visible = (HAgente.UsuarioTipoId != HAgente.TU_VENTAS &&
                                         HAgente.UsuarioTipoId != HAgente.TU_SUPERVISOR_VENTAS &&
                                         HAgente.UsuarioTipoId != HAgente.TU_ADMIN_FRANQUICIA &&
                                         HAgente.UsuarioTipoId != HAgente.TU_VENTAS_FRANQUICIAS
                                         );

            rbPrecioDigital.Visible = (
                                         HAgente.UsuarioTipoId != HAgente.TU_ADMIN_FRANQUICIA &&
                                         HAgente.UsuarioTipoId != HAgente.TU_VENTAS_FRANQUICIAS
                                         );
            // Works on a copy so the removals below leave the shared HAgente.MetodosDePago table
            // unchanged for other forms.
            DataTable MetodosPago = HAgente.MetodosDePago.Copy();

            if (HAgente.TipoAbastecimiento.Equals("Franquicia"))
            {
                // Each removal needs a matching row, because Select(...)[0] takes the first
                // result.
                MetodosPago.Rows.Remove(MetodosPago.Select("Nombre='Cheque'")[0]);
                MetodosPago.Rows.Remove(MetodosPago.Select("Nombre='Transferencia E.'")[0]);

                if (HAgente.LicenciaId.Equals(20))
                {
                    DateTime Hoy = Convert.ToDateTime(HAgente.DateTimeNow().ToString());
                    DateTime HoyFin = Convert.ToDateTime("2017-01-15 11:00PM");
                    DateTime HoyIni = Convert.ToDateTime("2016-12-25 01:00AM");

                    this.proA = (DateTime.Compare(Hoy, HoyIni) > 0 && DateTime.Compare(Hoy, HoyFin) < 0) ? true : false;
                }

                lblEQR.Visible = txtQRCliente.Visible = true; 
            }
            if (cbVentaPublico.Checked)
                MetodosPago.Rows.Remove(MetodosPago.Select("Nombre='Saldo Membresía'")[0]);

            // "Costo de Venta" stays only for TU_DUENO, TU_ADMIN_SUPERIOR and TU_ADMIN_LICENCIAS.
            if (!(HAgente.UsuarioTipoId).IsAnyOf<int>(HAgente.TU_DUENO, HAgente.TU_ADMIN_SUPERIOR, HAgente.TU_ADMIN_LICENCIAS))
                MetodosPago.Rows.Remove(MetodosPago.Select("Nombre='Costo de Venta'")[0]);

            cbFormaPago.DataSource = MetodosPago;

            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Returns at most ten rows of QR and photo name for the top-products grid.
        /// </summary>
        private DataTable ObtenerTopProductos()
        {
            DataTable dt = new DataTable();
            // Groups product images by product and orders by how many images each has, so the
            // first photo name of the products with most images comes back, up to ten.
            const string SqlCommand = "SELECT p.QR QR, ip.NombreFoto Foto\r\n" +
                                      "            FROM productos p\r\n" +
                                      "            INNER JOIN imagenes_producto ip ON p.Id = ip.IdProducto\r\n" +
                                      "            GROUP BY IdProducto\r\n" +
                                      "            HAVING COUNT( * ) >0\r\n" +
                                      "            ORDER BY  COUNT( * ) DESC \r\n" +
                                      "            LIMIT 0 , 10";
            dt = HAgente.conn.GetTable(SqlCommand);

            // Fallback when no product has images: up to ten products of the current licence whose
            // own Foto is set and is not the default picture.
            if (dt.Rows.Count == 0)
            {
                string SqlCommand2 = "SELECT p.QR QR, p.Foto Foto\r\n" +
                                     "                FROM productos p\r\n" +
                                     "                WHERE p.Foto <> 'predeterminada.jpg' AND p.Foto <> '' AND p.LicenciaId =" + HAgente.LicenciaId + "\r\n" +
                                     "                GROUP BY Id\r\n" +
                                     "                LIMIT 0 , 10";
                dt = HAgente.conn.GetTable(SqlCommand2);
            }

            return dt;
        }

        /// <summary>
        /// Column order matters: hidden id, image, hidden id, image, so that each grid row shows
        /// two products and the click handler can find each QR in cell 0 or cell 2.
        /// </summary>
        private void PreapararelDataGrid()
        {
            DataGridViewImageColumn ImgCol1 = new DataGridViewImageColumn();
            ImgCol1.HeaderText = "Imagen1";
            ImgCol1.ImageLayout = DataGridViewImageCellLayout.Stretch;

            DataGridViewImageColumn ImgCol2 = new DataGridViewImageColumn();
            ImgCol2.HeaderText = "Imagen2";
            ImgCol2.ImageLayout = DataGridViewImageCellLayout.Stretch;

            DataGridViewTextBoxColumn TextCol1 = new DataGridViewTextBoxColumn();
            TextCol1.HeaderText = "Id1";
            TextCol1.Visible = false;

            DataGridViewTextBoxColumn TextCol2 = new DataGridViewTextBoxColumn();
            TextCol2.HeaderText = "Id2";
            TextCol2.Visible = false;

            // Clearing first keeps repeated calls from adding a second set of columns.
            dgTopProductos.Columns.Clear();
            dgTopProductos.Columns.Add(TextCol1);
            dgTopProductos.Columns.Add(ImgCol1);
            dgTopProductos.Columns.Add(TextCol2);
            dgTopProductos.Columns.Add(ImgCol2);

            dgTopProductos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgTopProductos.RowTemplate.Height = 100;
        }

        /// <summary>
        /// Fills dgTopProductos two source rows at a time, downloading each photo from the products
        /// folder under HAgente.SourceURL.
        /// </summary>
        private void CargarImagenesTop(DataTable NombresImagenes)
        {
            dgTopProductos.Rows.Clear();
            PictureBox pb = new PictureBox();
            PictureBox pb2 = new PictureBox();

            var UrlDirectory = HAgente.SourceURL + "productos/";

            // Steps by pairs of rows: with 10 rows i runs 0, 2, …, 8 and gives 5 grid rows; with 7
            // rows i runs 0, 2, 4, so 3 grid rows and row 6 is not shown.
            for (int i = 0; i < NombresImagenes.Rows.Count - 1; i = i + 2)
                try
                {
                    int i2 = i + 1;

                    string Url1 = UrlDirectory;
                    string Url2 = UrlDirectory;

                    Url1 = Url1 + NombresImagenes.Rows[i]["Foto"];
                    Url2 = Url2 + NombresImagenes.Rows[i2]["Foto"];

                    var Request = WebRequest.Create(Url1);
                    using (var Response = Request.GetResponse())
                    using (var Stream = Response.GetResponseStream())
                        pb.Image = Image.FromStream(Stream);

                    var Request2 = WebRequest.Create(Url2);
                    using (var Response = Request2.GetResponse())
                    using (var Stream = Response.GetResponseStream())
                        pb2.Image = Image.FromStream(Stream);

                    // The downloaded images are saved back to bytes in their own format because
                    // the image cells are filled with byte arrays.
                    MemoryStream ms = new MemoryStream();
                    pb.Image.Save(ms, pb.Image.RawFormat);
                    byte[] bl = ms.ToArray();

                    ms = new MemoryStream();
                    pb2.Image.Save(ms, pb2.Image.RawFormat);
                    byte[] bl1 = ms.ToArray();

                    dgTopProductos.Rows.Add(new object[] { NombresImagenes.Rows[i]["QR"], bl, NombresImagenes.Rows[i2]["QR"], bl1});
                }
                catch (Exception)
                {
                }
        }

        private void dgTopProductos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header and row-header clicks have index -1 and are ignored.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
            int index = e.RowIndex;
            int columna = e.ColumnIndex;

            // Column 1 is the left image, so it loads the QR in cell 0; any other column, hidden
            // ones included, loads the right product's QR from cell 2.
            if (columna == 1)
            {
                txtCodigoQr.Text = dgTopProductos.Rows[index].Cells[0].Value.ToString();

                // The QR is sent through CheckEnter as if it had been typed and confirmed.
                CheckEnter(null, null);
            }
            else
            {
                txtCodigoQr.Text = dgTopProductos.Rows[index].Cells[2].Value.ToString();

                CheckEnter(null, null);

            }
        }

        public void CrearPDF(int IdPedido, String IdPersonalizado)
            {
                #region Obtener Datos
                Barra.Minimum = Barra.Value = 0;
                // Progress range is one step per product row plus 100; the two +25 steps below
                // cover the branch and client lookups, and PDFExport.Exportar gets the bar by ref.
                Barra.Maximum = dgProductos.Rows.Count + 100;

                Hashtable datosSucursal = HAgente.ObtenerSucursalById(IdSucursal);
                Barra.Value += 25;

                // Without a client, an empty table is used, so no "Cliente…" keys are added.
                Hashtable datosCliente = IdCliente < 1 ? new Hashtable() : HAgente.ObtenerClienteById(IdCliente);

                Barra.Value += 25;

                Hashtable datosExtras = new Hashtable();

                // Every branch field is copied under a "Sucursal" prefix so it cannot clash with
                // client keys on Hashtable.Add; PaginaWeb is also stored a second time with a
                // trailing "1".
                foreach (string key in datosSucursal.Keys)
                {
                    if (key.Equals("PaginaWeb"))
                        datosExtras.Add("Sucursal" + key + "1", datosSucursal[key]);
                    datosExtras.Add("Sucursal" + key, datosSucursal[key]);
                }

                foreach (string key in datosCliente.Keys)
                    datosExtras.Add("Cliente" + key, datosCliente[key]);

                // The price-list number is written ahead of the user's comments.
                datosExtras.Add("Comentarios", " TP: " + TipoPrecioPedido + Environment.NewLine + txtComentarios.Text);
                datosExtras.Add("Vendedor", cbAgenteVenta.Text == "" ? "Vendedor no asignado" : cbAgenteVenta.Text);
                datosExtras.Add("Subtotal", lblSubtotal.Text);
                datosExtras.Add("Impuestos", lblImpuestos.Text);
                datosExtras.Add("Servicio", nudServicio.Value.ToString("C"));
                datosExtras.Add("Total", lblTotal.Text);
                // The exported document shows IdPersonalizado, while IdPedido is used only to
                // fetch the payments.
                datosExtras.Add("IdPedido", IdPersonalizado);
                datosExtras.Add("TipoPrecioPedido", "LP" + TipoPrecioPedido);
                datosExtras.Add("FechaCreacion", DateTime.Now.ToString());
                datosExtras.Add("FechaImpresion", DateTime.Now.ToString());
                datosExtras.Add("TotalPiezas", lblModelos.Text);

                DataTable dtAbonos = HAgente.ObtenerAbonos(IdPedido);
                // Substring(1) drops the first character of the total label before parsing. Each
                // payment is then subtracted, so a total of 1500 with payments of 500 and 300
                // leaves 700.
                double Remanente = Convert.ToDouble(lblTotal.Text.Substring(1));

                // The payment-method id is swapped for its name in a temporary column T. The
                // original column is then removed and T renamed, so the export still finds a
                // "MetodoPago" column but now holding names. Each id needs a match in
                // HAgente.MetodosDePago because of the [0].
                dtAbonos.Columns.Add("T");

                foreach (DataRow dtAbono in dtAbonos.Rows)
                {
                    double abonado = Convert.ToDouble(dtAbono["CantidadDinero"]);
                    Remanente -= abonado;
                    dtAbonos.Rows[dtAbonos.Rows.IndexOf(dtAbono)]["T"] =
                        HAgente.MetodosDePago.Select("Id LIKE '" + dtAbono["MetodoPago"] + "'")[0]["Nombre"];
                }
                dtAbonos.Columns.Remove("MetodoPago");
                dtAbonos.Columns["T"].ColumnName = "MetodoPago";

                datosExtras.Add("Remanente", Remanente.ToString("C"));

                DataTable dt = dgProductos.DataGridViewToDataTable("Pedidos", true);
                #endregion

                // rbPDF.Checked is passed to the exporter as its first flag.
                PDFExport.Exportar(dt, ref Barra, rbPDF.Checked, true, datosExtras, dtAbonos);
            }

        /// <summary>
        /// Builds and prints a receipt for the current branch and order, reading totals, payment
        /// and client from the form's labels.
        /// </summary>
        public void CrearTicketEpson()
        {
            Hashtable datosSucursal = HAgente.ObtenerSucursalById(IdSucursal);

            ticket = new Ticket();

            PictureBox pb = new PictureBox();

            // The branch picture is scaled to 180x153 for the header; if loading fails, the ticket
            // is printed without an image.
            try
            {
                pb.Load(HAgente.SourceURL + "sucursales/" + datosSucursal["FotoLicencia"].ToString());
                Bitmap bit = new Bitmap(pb.Image, 180, 153);
                ticket.HeaderImage = bit;
            }
            catch
            {
            }
            
            // Franquicia receipts start with the branch's legal name, RFC and fiscal address
            // before the normal branch header.
            if(HAgente.TipoAbastecimiento == "Franquicia")
            {
                ticket.AddHeaderLine(datosSucursal["RazonSocial"].ToString()); 
                ticket.AddHeaderLine("RFC: " + datosSucursal["RFC"].ToString());
                ticket.AddHeaderLine("Direccion Fiscal:");
                ticket.AddHeaderLine(datosSucursal["FiscalCalle"].ToString() + datosSucursal["FiscalExterior"].ToString() + datosSucursal["FiscalInterior"].ToString());
                ticket.AddHeaderLine(datosSucursal["FiscalColonia"].ToString());
                ticket.AddHeaderLine(datosSucursal["FiscalEstado"].ToString() + datosSucursal["FiscalCodigoPostal"].ToString() + datosSucursal["FiscalMunicipio"].ToString());
            }
            

            ticket.AddHeaderLine(" ");
            ticket.AddHeaderLine(datosSucursal["Nombre"].ToString());

            ticket.AddHeaderLine(datosSucursal["Calle"].ToString() + " " + datosSucursal["Exterior"].ToString() + " " + datosSucursal["Interior"].ToString()); 
            ticket.AddHeaderLine(datosSucursal["Colonia"].ToString() + " " + datosSucursal["Municipio"].ToString()); 
            ticket.AddHeaderLine(datosSucursal["Estado"].ToString() + " " + datosSucursal["CodigoPostal"].ToString()); 
            ticket.AddHeaderLine(datosSucursal["TelefonoLocal1"].ToString()); 
            ticket.AddHeaderLine(datosSucursal["PaginaWeb"].ToString());

            // Reference line: branch id, order PedidoId and price list number, followed by the
            // print time and user id.
            ticket.AddHeaderLine("S:" + datosSucursal["Id"].ToString() + " P:" + PedidoId + " TP: " + TipoPrecioPedido);
            ticket.AddSubHeaderLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " U:" + HAgente.UsuarioId);
            
            string PrecioBruto = "0.00";
            // Zero with a scale of two decimal places.
            decimal PrecioSub = new decimal(0, 0, 0, false, 2);
            foreach (DataGridViewRow DGR in dgProductos.Rows)
            {
                PrecioBruto = DGR.Cells["PrecioBruto"].Value.ToString();
                // decimal.Round without a mode rounds half to even, so 12.345 prints as 12.34 and
                // 12.355 as 12.36.
                PrecioSub = decimal.Round(Convert.ToDecimal(PrecioBruto), 2);
                ticket.AddItem(DGR.Cells["Cantidad"].Value.ToString(), DGR.Cells["dgcCodigo"].Value.ToString(), PrecioSub.ToString());
            }

            ticket.AddTotal("SUBTOTAL", lblSubtotal.Text); 
            ticket.AddTotal("IVA", lblImpuestos.Text);
            ticket.AddTotal("TOTAL", lblTotal.Text);
            ticket.AddTotal("", "");
            ticket.AddTotal("RECIBIDO", "$" + txtRecibido.Text);
            ticket.AddTotal("CAMBIO", lblCambio1.Text);

            ticket.AddFooterLine(" - - - - - - - - - - - - - - - - -");
            ticket.AddFooterLine("Cantidad de Modelos: " + lblMostrados.Text);
            ticket.AddFooterLine("Cantidad de Articulos: " + lblModelos.Text);
            // Client balance lines appear only when the sale is not a public sale.
            if (!cbVentaPublico.Checked)
            {
                ticket.AddFooterLine(" - - - - - - - - - - - - - - - - -");
                ticket.AddFooterLine("Cliente: " + cbCliente.Text);
                // When paying from the membership balance, the old balance is read from lblSaldo
                // after its first 18 characters and the order total is subtracted; e.g. 1000 and a
                // total of 250 print 1000 then 750.
                if (cbFormaPago.Text.Equals("Saldo Membresía"))
                {
                    ticket.AddFooterLine("Saldo Anterior: $" + Convert.ToDouble(lblSaldo.Text.Substring(18)));
                    ticket.AddFooterLine("Saldo Actual: $" + (Convert.ToDouble(lblSaldo.Text.Substring(18)) - Convert.ToDouble(lblTotal.Text.Substring(1))).ToString());
                }
                else
                {
                    // For other payment methods, the current balance line is left out if the label
                    // does not parse.
                    try
                    {
                        ticket.AddFooterLine("Saldo Actual: $" + Convert.ToDouble(lblSaldo.Text.Substring(18)));
                    }
                    catch
                    { }
                }
            }
            ticket.AddFooterLine(" - - - - - - - - - - - - - - - - -");
            ticket.AddFooterLine("No aplica devoluciones en Efectivo ni en Tarjetas");
            ticket.AddFooterLine(" ");
            ticket.AddFooterLine("Gracias por su compra");
            ticket.AddFooterLine(" ");
            ticket.AddFooterLine("Garantías");
            ticket.AddFooterLine("Para hacer valida su garantía");
            ticket.AddFooterLine("deberá presentar forzosamente");
            ticket.AddFooterLine("el ticket de compra en la Boutique.");
            ticket.AddFooterLine("La garantía sólo cubre los daños,");
            ticket.AddFooterLine("que NO hayan sido causados por");
            ticket.AddFooterLine("accidentes, uso inadecuado");
            ticket.AddFooterLine(" o desgaste Común. ");
            ticket.AddFooterLine("*Los cambios y / o devoluciones ");
            ticket.AddFooterLine("aplican únicamente en un período");
            ticket.AddFooterLine("de 30 días a partir de la ");
            ticket.AddFooterLine("fecha de compra. Aplica Siempre y");
            ticket.AddFooterLine("cuando la mercancía se presente");
            ticket.AddFooterLine("en excelentes condiciones y sin");
            ticket.AddFooterLine("ninguna alteración de su formato");
            ticket.AddFooterLine("original y debe presentarse en su");
            ticket.AddFooterLine("empaque original.(caja, cojín,");
            ticket.AddFooterLine("cubre caja, etc)");
            ticket.AddFooterLine("*La Garantía para cambio");
            ticket.AddFooterLine("o devolución sólo aplica por algún");
            ticket.AddFooterLine("Defecto de material o de ");
            ticket.AddFooterLine("Fabricación (despegado, decolorado).");
            ticket.AddFooterLine("*No aplica Garantía en cristales");
            ticket.AddFooterLine("rotos o despostillados");

            // Printing goes to a fixed printer name; any error is shown in a message box instead
            // of being thrown to the caller.
            try
            {
                ticket.PrintTicket("EPSON TM-T20II Receipt5");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }            
        }
    }
}
