/*
 * Declares the state that the Windows Forms class crear_pedidos1 keeps across its events:
 * in-memory DataTables and Hashtables, computed price figures, identifiers and counters, colour
 * values, and the controls it shows, including a product grid and its column objects. Every field
 * here is shared by all of the class's members. Fields with an inline initializer are created
 * before any constructor body runs, and the rest hold their type default until code assigns them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using Hydra_API;
using LibPrintTicket;
using FTPManager;
using PDFManager;


namespace Hydra
{
    public partial class crear_pedidos1 : Form
    {
        /// <summary>
        /// Created empty at construction, so columns or rows can be added to it without a null
        /// check.
        /// </summary>
        private DataTable ProductosCodigoQR = new System.Data.DataTable();

        /// <summary>
        /// Both printing helpers are built eagerly, one of each type, and live as long as the form
        /// does.
        /// </summary>
        private LibPrintTicket.Ticket ticket = new LibPrintTicket.Ticket();
        private Ticketmpop ticketmpop = new Ticketmpop();
        /// <summary>
        /// Int32 fields without an initializer start at 0, so a zero here cannot be told apart from
        /// a value that was never set; TipoPresupuesto is given 0 explicitly, which is the same as
        /// its default.
        /// </summary>
        private Int32 IdPropuesta;
        private Int32 TipoPresupuesto = 0;
        /// <summary>
        /// Public, so any code holding the form instance can read and set these values directly.
        /// </summary>
        public Int32 IdProducto = 0;
        public Int32 AlmacenCantidad1 = 0;
        public Int32 almacenCantidad = 0;
        public Int32 IdAlmacenDeRuta = 0;
        /// <summary>
        /// The three Hashtables start empty. Hashtable keys and values are untyped objects, so
        /// reads need casts, and reading an absent key returns null.
        /// </summary>
        private Hashtable htDatosProducto = new Hashtable();
        private Hashtable htCliente = new Hashtable();
        private Hashtable htDFCliente = new Hashtable();
        /// <summary>
        /// Unlike the Hashtables above, this one has no initializer and stays null until it is
        /// assigned.
        /// </summary>
        private Hashtable htClienteQR;
        /// <summary>
        /// These doubles start at 0.0. Binary floating point can leave small rounding differences
        /// in price arithmetic; for example, 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        private double PrecioUnitarioCalculado;
        private double BrutoCalculado;
        private double ImporteCalculado;
        /// <summary>
        /// These strings start as text ("1" for TipoPrecioCliente and empty for the names) rather
        /// than null, so string members can be called on them right away.
        /// </summary>
        private string NombreAgente = "";
        private string TipoPrecioCliente = "1";
        private string NombreCliente = "";
        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        private cydeVex.FacturaElectronica facturaE;
        /// <summary>
        /// One descuentos_pedidos form is constructed together with this form and held for the
        /// form's lifetime.
        /// </summary>
        private descuentos_pedidos frmDescuentos = new descuentos_pedidos();
        private DataTable DtAlmacenSucursal = new DataTable();
        private DataTable AgentesLista = new DataTable();
        /// <summary>
        /// These reference fields have no initializer and start null, so each needs a check or an
        /// assignment before its members are used.
        /// </summary>
        private DataRow drAlmacenProd;
        private Hashtable datosC;
        private Int32 PedidoId;
        public System.Data.DataRow htProductoSeleccionado;
        public int almacenProdSeleccionado = 0;
        public int almacenPermitido = 0;

        private listar_productos li;

        /// <summary>
        /// new Color() yields the default Color, which equals Color.Empty: it is not a named
        /// colour, and all of its components, alpha included, are zero.
        /// </summary>
        private Color colorFoto = new System.Drawing.Color();
        private Color colorActual = new System.Drawing.Color();
        /// <summary>
        /// These are two sets of three Int32 components, each starting at 0. Color.FromArgb accepts
        /// only 0 to 255 per component and throws ArgumentException for anything outside that
        /// range.
        /// </summary>
        private Int32 R;
        private Int32 G;
        private Int32 B;
        private Int32 _R;
        private Int32 _G;
        private Int32 _B;

        /// <summary>
        /// Control fields have no initializer. Each stays null until code creates and assigns it,
        /// so using one before then throws NullReferenceException.
        /// </summary>
        public System.Windows.Forms.Label lblCodigo;
        public System.Windows.Forms.Button btnVerProductos;
        public System.Windows.Forms.TextBox txtCodigo;
        public System.Windows.Forms.NumericUpDown UDCantidad;
        public System.Windows.Forms.Label lblAlmacenNoHay;
        public System.Windows.Forms.Label lblMetodoCobro;
        public System.Windows.Forms.Button btnAgregar;
        public System.Windows.Forms.Button btnCrear;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox txtComentarios;
        public System.Windows.Forms.Label lblSubtotal;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label Iva;
        public System.Windows.Forms.Label lblImpuestos;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.Label lblTotal;
        public System.Windows.Forms.Button btnVerCliente;
        public System.Windows.Forms.ComboBox cbSucursal;
        public System.Windows.Forms.GroupBox gbPersonas;
        public System.Windows.Forms.Label lblSucursal;
        public System.Windows.Forms.Label lblCodigoQr;
        public System.Windows.Forms.TextBox txtCodigoQr;
        public System.Windows.Forms.GroupBox gbProducto;
        public System.Windows.Forms.GroupBox gbPago;
        public System.Windows.Forms.CheckBox chPedidoSolicitado;
        public System.Windows.Forms.Label lblCambio;
        public System.Windows.Forms.Label lblCambio1;
        public System.Windows.Forms.Label lblRecibido;
        public System.Windows.Forms.TextBox txtRecibido;
        public System.Windows.Forms.CheckBox chFactura;
        public System.Windows.Forms.Button btnNuevoCliente;
        public System.Windows.Forms.RadioButton rbCodigoQR;
        public System.Windows.Forms.RadioButton rbCodigo;
        public System.Windows.Forms.Label lblApartado;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.Label lblRestanteD;
        public System.Windows.Forms.Label lblRestanteA;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.GroupBox gbTotal;
        public System.Windows.Forms.CheckBox cbVentaPublico;
        public System.Windows.Forms.Button btnBorrar;
        public System.Windows.Forms.Label lblSaldo;
        public System.Windows.Forms.Button btnAddSaldo;
        public System.Windows.Forms.Button btnNuevo;
        public System.Windows.Forms.Button btnRefresh;
        public System.Windows.Forms.ComboBox cbCliente;
        public System.Windows.Forms.Label label1a;
        public System.Windows.Forms.Panel pnlPersonas;
        public PictureBox pictureBox1;
        /// <summary>
        /// A Windows Forms Timer raises Tick on the UI thread, so its handler can update controls
        /// without marshalling.
        /// </summary>
        public System.Windows.Forms.Timer tmColor;
        public Label lblMostrados;
        public Label label6;
        public Label label1;
        public System.Windows.Forms.Button btnDescuentos;
        public GroupBox gbDetalles;
        public Button btnPresupuesto;
        public Button btnVerPresupuestos;
        public GroupBox gbImprimir;
        public RadioButton rbSaltar;
        public RadioButton rbPDFsinIVA;
        public RadioButton rbTicket;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ComboBox cbAgenteVenta;
        public Label label7;
        public RadioButton rbPDF;
        public ComboBox cbFormaPago;
        public GroupBox gbBusqueda;
        public TextBox txtBusquedaCodigo;
        public ProgressBar Barra;
        private TextBox txtDescuentos;
        private System.Windows.Forms.GroupBox gbAlmacen;
        public Label lblModelos;
        public NumericUpDown nudServicio;
        public Label label4;
        public Label label8;
        public Button btnPropuestaFranquicia;
        public GroupBox gbPrecioVenta;
        public RadioButton rbPrecioTemporal;
        public RadioButton rbPrecioUnico;
        public RadioButton rbPrecioDigital;
        public RadioButton rbPrecioExpo;
        private System.Windows.Forms.GroupBox gbFinalizar;
        private System.Windows.Forms.Label lblExplicacion;
        public Label lblSucursal1;
        /// <summary>
        /// The grid and the column objects below are separate fields, so code can reach a column
        /// through its field rather than by index or name.
        /// </summary>
        public DataGridView dgProductos;
        public Button btnCambioDevolucion;
        private Label lblEQR;
        private TextBox txtQRCliente;
        private DataGridView dgTopProductos;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn IDALMACENRUTA;
        private DataGridViewTextBoxColumn CANTIDADALMACENRUTA;
        private DataGridViewTextBoxColumn Numero;
        private DataGridViewTextBoxColumn dgcCodigo;
        private DataGridViewTextBoxColumn Marca;
        private DataGridViewTextBoxColumn Producto;
        private DataGridViewTextBoxColumn Descripción;
        private DataGridViewTextBoxColumn qrCode;
        private DataGridViewTextBoxColumn Cantidad;
        public DataGridViewTextBoxColumn dgvcPrecioUnitario;
        private DataGridViewTextBoxColumn PrecioBruto;
        private DataGridViewTextBoxColumn IVAIEPS;
        private DataGridViewTextBoxColumn Importe;
        private DataGridViewTextBoxColumn dgcTotalSinDescuentos;
        /// <summary>
        /// These three checkbox columns are public, so code outside the form can read or change
        /// their settings, such as visibility or read-only state.
        /// </summary>
        public DataGridViewCheckBoxColumn dgcDescuentoA;
        public DataGridViewCheckBoxColumn dgcDescuentoB;
        public DataGridViewCheckBoxColumn dgcDescuentoC;
        private DataGridViewTextBoxColumn dgvcOrigen;
        private DataGridViewCheckBoxColumn dgvcObligatorio;
        private DataGridViewTextBoxColumn dgvcLimiteDescuento;
        public Button btnRecuperar;
    }
}
