/*
 * Declares the fields of a Windows Forms window. The fields are a public flag, one table and an
 * array of tables, three lookup tables, a few integers, and a legacy context menu with its items.
 * The rest are the grid with its columns and the text boxes, combo boxes, check boxes, date
 * pickers, buttons, labels, progress bar and drawn shapes on the form. Only declarations are
 * shown, so nothing here fixes an order of calls or the flow of data between them.
 */
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Hydra
{
    public partial class listar_pedidos1 : Form
    {
        /// <summary>
        /// Public and initialized to false, so any code holding the form instance can set it; it
        /// stays false until something assigns it.
        /// </summary>
        public bool listar_consigna = false;

        private DataTable dtPedidos;
        /// <summary>
        /// Being an array, this is null until an array is assigned, and each element stays null
        /// until a table is put in it.
        /// </summary>
        private DataTable[] dtFacturas;
        /// <summary>
        /// ContextMenu and MenuItem are the legacy menu classes; a MenuItem shows only after it is
        /// added to the menu's MenuItems collection.
        /// </summary>
        private ContextMenu cmTiposFac;
        private MenuItem miClienteFis;
        private MenuItem miPDF;
        private MenuItem miEfectivo;
        private MenuItem miTicket;
        private MenuItem cliente;
        private MenuItem miBorrar;
        private wait_window ww;
        private cydeVex.FacturaElectronica facturaE;
        /// <summary>
        /// Hashtable is non-generic, so keys and values are stored as object: value types are
        /// boxed, reads need a cast, and the indexer returns null for a missing key instead of
        /// throwing.
        /// </summary>
        private Hashtable htDF;
        private Hashtable htDFCliente;
        private Hashtable htCliente;
        /// <summary>
        /// With no access modifier these are private; ClienteId and clienteCambio start at 0 and
        /// Ids at null until assigned.
        /// </summary>
        int ClienteId;
        int[] Ids;
        int clienteCambio;

        /// <summary>
        /// Like btnVerCliente, txtCliente, lblStatus, cbStatus, txtVendedor, txtUsuario and
        /// txtCanal, this control is public, so code outside the form can read or change it
        /// directly.
        /// </summary>
        public DataGridView dgvPedidos;
        private Label label4;
        private GroupBox gbFiltros;
        private Panel panel1;
        public Button btnVerCliente;
        private Button btnFacPubG;
        private Label label1a;
        private CheckBox chTipoFac;
        private Label label2;
        private Button btnVerSucursal;
        private CheckBox chFechaLiq;
        private TextBox txtSucursal;
        private GroupBox gbFechaLiq;
        private Label label11;
        private Label label8;
        private DateTimePicker dtpHastaFac;
        private DateTimePicker dtpDesdeFac;
        private Label label1;
        private Button btnLimpiar;
        private GroupBox gbFechaReg;
        private Label label3;
        private DateTimePicker dtpDesde;
        private DateTimePicker dtpHasta;
        private Label label5;
        private TextBox txtAgente;
        private Button btnVerAgente;
        /// <summary>
        /// While nothing is chosen, SelectedIndex is -1 and SelectedItem is null, so reads have to
        /// allow for both.
        /// </summary>
        private ComboBox cbTipoFact;
        private CheckBox chRango;
        private GroupBox groupBox1;
        private Button btnRefresh;
        private GroupBox gbExportar;
        private Button btnExportExcel;
        private Button btnCorreo;
        private CheckBox txtAuditoria;
        private Label label7;
        private Label lblPedidos;
        public TextBox txtCliente;
        public Label lblStatus;
        public ComboBox cbStatus;
        private Label label6;
        private Label label9;
        private Button btnVerVendedor;
        private Label label10;
        public TextBox txtVendedor;
        private Button btnVerUsuario;
        private Label label12;
        public TextBox txtUsuario;
        private GroupBox gbTotales;
        private Label label14;
        private Label label15;
        private Label label13;
        private Label lblMetodo7;
        private Label lblMetodoPago7;
        private Label lblMetodo6;
        private Label lblMetodoPago6;
        private Label lblMetodo5;
        private Label lblMetodoPago5;
        private Label lblMetodo4;
        private Label lblMetodoPago4;
        private Label lblMetodo3;
        private Label lblMetodoPago3;
        private Label lblMetodoPago2;
        private Label lblMetodo1;
        private Label lblMetodoPago1;
        private Label lblVentaAbonada;
        /// <summary>
        /// A PowerPacks RectangleShape is drawn only when it belongs to a ShapeContainer such as
        /// shapeContainer2, which is itself the control placed on the form.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape1;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape2;
        private GroupBox groupBox2;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer2;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape3;
        private Label lblRestante;
        private Label label17;
        private Button btnCanal;
        private Label label16;
        public TextBox txtCanal;
        private Label label19;
        private Label label20;
        private Label lblIngreso;
        private Label label18;
        private Label lblServicio;
        private Label lblImporte;
        private CheckBox chFranquicia;
        private Label label21;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape4;
        private Label lblMetodo9;
        private Label lblMetodo8;
        private Label lblMetodoPago9;
        private Label lblMetodoPago8;
        private Label lblVentaNeta;
        private Label label23;
        private Label label22;
        private TextBox txtIdpedido;
        private Label lblMetodo10;
        private Label lblMetodoPago10;
        private Label lblMetodoPago20;
        private Label lblMetodo11;
        private Label lblMetodoPago11;
        /// <summary>
        /// Value must stay between Minimum and Maximum (0 and 100 by default), or setting it throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private ProgressBar Barra;
        /// <summary>
        /// Declaration order does not set column order in the grid; that comes from the order the
        /// columns are added and from DisplayIndex.
        /// </summary>
        private DataGridViewTextBoxColumn dgvcIdPedido;
        private DataGridViewTextBoxColumn dgvcIdPersonalizado;
        private DataGridViewTextBoxColumn dgvcIdPadre;
        private DataGridViewTextBoxColumn Coordenadas;
        private DataGridViewTextBoxColumn fecha;
        private DataGridViewTextBoxColumn TipoDeVenta;
        private DataGridViewTextBoxColumn sucursal;
        private DataGridViewTextBoxColumn nomCliente;
        private DataGridViewTextBoxColumn Vendedor;
        private DataGridViewTextBoxColumn Usuario;
        private DataGridViewTextBoxColumn dgvcImporte;
        private DataGridViewTextBoxColumn dgvcServicio;
        private DataGridViewTextBoxColumn dgvcPrecioTotal;
        private DataGridViewTextBoxColumn dgvcTipoPrecioPedido;
        private DataGridViewTextBoxColumn metodo;
        private DataGridViewTextBoxColumn dgvcEfectivo;
        private DataGridViewTextBoxColumn dgvcDebito;
        private DataGridViewTextBoxColumn dgvcCredito;
        private DataGridViewTextBoxColumn dgvcSaldoMembresia;
        private DataGridViewTextBoxColumn dgvcTransferencia;
        private DataGridViewTextBoxColumn dgvcCheque;
        private DataGridViewTextBoxColumn dgvcNotaDeCredito;
        private DataGridViewTextBoxColumn dgvcAMEX;
        private DataGridViewTextBoxColumn dgvcSaldoPromocion;
        private DataGridViewTextBoxColumn dgvcsaldodevolucion;
        private DataGridViewTextBoxColumn CCostoVenta;
        private DataGridViewTextBoxColumn PrecioRestante;
        private DataGridViewTextBoxColumn dgvcStatus;
        private DataGridViewTextBoxColumn Canal;
        /// <summary>
        /// Clicks on this column's buttons arrive through the grid's CellContentClick or CellClick
        /// events, with row and column indexes, not through a Click event per button.
        /// </summary>
        private DataGridViewButtonColumn Productos;
        private DataGridViewTextBoxColumn fechaLiquidacion;
        private DataGridViewTextBoxColumn tipoFacturacion;
        private DataGridViewTextBoxColumn folio;
        private DataGridViewTextBoxColumn idCliente;
        private DataGridViewTextBoxColumn dgcEmail;
        private DataGridViewTextBoxColumn dgcRFC;
        private DataGridViewTextBoxColumn dgcCalle;
        private DataGridViewTextBoxColumn dgcExterior;
        private DataGridViewTextBoxColumn dgcInterior;
        private DataGridViewTextBoxColumn dgcColonia; 
        private DataGridViewTextBoxColumn dgcMunicipio;
        private DataGridViewTextBoxColumn dgcEstado;
        private DataGridViewTextBoxColumn dgCP;
        private DataGridViewTextBoxColumn dgcRazonSoc;
        private DataGridViewTextBoxColumn dgcSucursalId;
        private DataGridViewTextBoxColumn dgvcTraspaso;
        private DataGridViewTextBoxColumn dgvcCostoPedido;
        private Button btnConsigna;
        private CheckBox chDevolucion;
        /// <summary>
        /// A Label shows only its Text string, so any amount meant for it has to be formatted to
        /// text before it is assigned.
        /// </summary>
        private Label lblMetodo2;
    }
}
