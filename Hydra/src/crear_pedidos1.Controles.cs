/*
 * Lays out the sale screen in code and wires its events, then holds the handlers for adding
 * products to the cart, choosing payment, discounts and returns, and the actions that turn the
 * cart into a budget or a franchise proposal. A product goes from the code or QR box, or the
 * Agregar button, into a grid row and then through CalcularPreciosPorCliente, which prices the
 * cart again; payment changes go through ValidarForma. Budget and proposal keep the chosen branch
 * across RestaurarForma by saving and restoring its text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Layout of the sale screen, the handlers its controls need and the methods the other parts
    /// of the class call.
    /// </summary>
    public partial class crear_pedidos1 : Form
    {
        /// <summary>
        /// The tablet layout is the same as the desktop one.
        /// </summary>
        private void InitializeComponentTablet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every control is created and placed before any handler is attached. The code and QR
        /// boxes share one spot and rbCodigos_CheckedChanged shows one at a time; the payment box,
        /// Recuperar and Presupuesto start disabled, and the grid columns created hidden carry each
        /// row's ids, stock, description, QR and discount limit.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Crear Pedido";
            ClientSize = new Size(1280, 700);

            pictureBox1 = Poner(new PictureBox { SizeMode = PictureBoxSizeMode.Zoom }, this, null, 10, 8, 120, 80);
            gbPrecioVenta = Poner(new GroupBox(), this, "Lista de precios", 140, 5, 300, 85);
            rbPrecioUnico = Poner(new RadioButton { Checked = true }, gbPrecioVenta, "Precio Único", 10, 20, 130);
            rbPrecioTemporal = Poner(new RadioButton(), gbPrecioVenta, "Precio Temporal", 150, 20, 140);
            rbPrecioDigital = Poner(new RadioButton(), gbPrecioVenta, "Precio Digital", 10, 50, 130);
            rbPrecioExpo = Poner(new RadioButton(), gbPrecioVenta, "Precio Expo", 150, 50, 140);

            gbPersonas = Poner(new GroupBox(), this, "Venta", 10, 95, 430, 200);
            pnlPersonas = new Panel { Dock = DockStyle.Fill };
            gbPersonas.Controls.Add(pnlPersonas);
            lblSucursal1 = Poner(new Label(), pnlPersonas, "Sucursal:", 5, 8);
            cbSucursal = Poner(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, pnlPersonas, null, 80, 5, 300);
            lblSucursal = Poner(new Label { ForeColor = Color.Red }, pnlPersonas, "x", 385, 8);
            label1a = Poner(new Label(), pnlPersonas, "Cliente:", 5, 36);
            cbCliente = Poner(new ComboBox { AutoCompleteMode = AutoCompleteMode.SuggestAppend, AutoCompleteSource = AutoCompleteSource.ListItems }, pnlPersonas, null, 80, 33, 180);
            btnVerCliente = Poner(new Button(), pnlPersonas, "Ver", 265, 32, 45);
            btnNuevoCliente = Poner(new Button(), pnlPersonas, "Nuevo", 313, 32, 50);
            btnRefresh = Poner(new Button(), pnlPersonas, "Act.", 366, 32, 45);
            cbVentaPublico = Poner(new CheckBox { Checked = true, Enabled = false }, pnlPersonas, "Venta al público", 80, 60, 130);
            lblSaldo = Poner(new Label(), pnlPersonas, "", 215, 64);
            label7 = Poner(new Label(), pnlPersonas, "Vendedor:", 5, 92);
            cbAgenteVenta = Poner(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, pnlPersonas, null, 80, 89, 300);
            lblEQR = Poner(new Label { Visible = false }, pnlPersonas, "QR Cliente:", 5, 120);
            txtQRCliente = Poner(new TextBox { Visible = false }, pnlPersonas, null, 80, 117, 180);
            chFactura = Poner(new CheckBox(), pnlPersonas, "Requiere factura", 80, 145, 130);
            chPedidoSolicitado = Poner(new CheckBox(), pnlPersonas, "Pedido solicitado", 215, 145, 150);

            gbProducto = Poner(new GroupBox(), this, "Producto", 10, 300, 430, 250);
            rbCodigoQR = Poner(new RadioButton { Checked = true }, gbProducto, "QR", 10, 20, 50);
            rbCodigo = Poner(new RadioButton(), gbProducto, "Código", 65, 20, 70);
            lblCodigo = Poner(new Label { ForeColor = Color.Green, Visible = false }, gbProducto, "Código válido", 150, 24);
            lblAlmacenNoHay = Poner(new Label { ForeColor = Color.Red, Visible = false }, gbProducto, "Sin existencia", 270, 24);
            txtCodigoQr = Poner(new TextBox(), gbProducto, null, 10, 48, 250);
            txtCodigo = Poner(new TextBox { Visible = false }, gbProducto, null, 10, 48, 250);
            btnVerProductos = Poner(new Button(), gbProducto, "Catálogo", 270, 46, 100);
            Poner(new Label(), gbProducto, "Cantidad:", 10, 82);
            UDCantidad = Poner(new NumericUpDown(), gbProducto, null, 80, 78, 80);
            btnAgregar = Poner(new Button(), gbProducto, "Agregar", 170, 76, 90);
            gbAlmacen = Poner(new GroupBox(), gbProducto, "", 10, 108, 410, 55);
            label2 = Poner(new Label(), gbAlmacen, "Disponible:", 10, 25);
            lblRestanteA = Poner(new Label(), gbAlmacen, "0", 80, 25);
            label3 = Poner(new Label(), gbAlmacen, "Restante:", 200, 25);
            lblRestanteD = Poner(new Label(), gbAlmacen, "0", 270, 25);
            lblMetodoCobro = Poner(new Label(), gbProducto, "", 10, 170, 410, 70);

            Barra = Poner(new ProgressBar(), this, null, 450, 10, 560, 20);
            dgProductos = Poner(new DataGridView { AllowUserToAddRows = false, RowHeadersVisible = false }, this, null, 450, 40, 560, 330);
            ID = Columna(new DataGridViewTextBoxColumn(), "ID", "ID", false);
            IDALMACENRUTA = Columna(new DataGridViewTextBoxColumn(), "IDALMACENRUTA", "IDALMACENRUTA", false);
            CANTIDADALMACENRUTA = Columna(new DataGridViewTextBoxColumn(), "CANTIDADALMACENRUTA", "CANTIDADALMACENRUTA", false);
            dgcCodigo = Columna(new DataGridViewTextBoxColumn(), "dgcCodigo", "Código");
            Marca = Columna(new DataGridViewTextBoxColumn(), "Marca", "Marca");
            Producto = Columna(new DataGridViewTextBoxColumn(), "Producto", "Producto");
            Descripción = Columna(new DataGridViewTextBoxColumn(), "Descripción", "Descripción", false);
            qrCode = Columna(new DataGridViewTextBoxColumn(), "qrCode", "QR", false);
            Cantidad = Columna(new DataGridViewTextBoxColumn(), "Cantidad", "Cantidad");
            dgvcPrecioUnitario = Columna(new DataGridViewTextBoxColumn(), "dgvcPrecioUnitario", "Precio Unitario");
            PrecioBruto = Columna(new DataGridViewTextBoxColumn(), "PrecioBruto", "Precio Bruto");
            IVAIEPS = Columna(new DataGridViewTextBoxColumn(), "IVAIEPS", "IVA/IEPS");
            Importe = Columna(new DataGridViewTextBoxColumn(), "Importe", "Importe Total");
            dgcDescuentoA = Columna(new DataGridViewCheckBoxColumn(), "dgcDescuentoA", "Desc. A");
            dgcDescuentoB = Columna(new DataGridViewCheckBoxColumn(), "dgcDescuentoB", "Desc. B");
            dgcDescuentoC = Columna(new DataGridViewCheckBoxColumn(), "dgcDescuentoC", "Desc. C");
            dgvcLimiteDescuento = Columna(new DataGridViewTextBoxColumn(), "dgvcLimiteDescuento", "LimiteDescuento", false);
            dgTopProductos = Poner(new DataGridView { AllowUserToAddRows = false, RowHeadersVisible = false, ColumnHeadersVisible = false, ReadOnly = true }, this, null, 1020, 40, 250, 630);

            gbDetalles = Poner(new GroupBox(), this, "Detalles", 450, 375, 560, 105);
            label6 = Poner(new Label(), gbDetalles, "Modelos:", 10, 22);
            lblMostrados = Poner(new Label(), gbDetalles, "0", 75, 22);
            label1 = Poner(new Label(), gbDetalles, "Artículos:", 120, 22);
            lblModelos = Poner(new Label(), gbDetalles, "0", 185, 22);
            label4 = Poner(new Label(), gbDetalles, "Servicio:", 240, 22);
            label8 = Poner(new Label(), gbDetalles, "$", 300, 22);
            nudServicio = Poner(new NumericUpDown { DecimalPlaces = 2, Maximum = 1000000 }, gbDetalles, null, 315, 19, 90);
            btnDescuentos = Poner(new Button(), gbDetalles, "Descuentos", 10, 45, 100);
            btnCambioDevolucion = Poner(new Button(), gbDetalles, "Devolución", 115, 45, 100);
            btnRecuperar = Poner(new Button { Enabled = false }, gbDetalles, "Recuperar", 220, 45, 100);
            btnVerPresupuestos = Poner(new Button(), gbDetalles, "Presupuestos", 10, 75, 100);
            txtDescuentos = Poner(new TextBox { Multiline = true, ReadOnly = true }, gbDetalles, null, 330, 45, 220, 50);
            label9 = Poner(new Label(), this, "Comentarios:", 450, 488);
            txtComentarios = Poner(new TextBox { Multiline = true }, this, null, 530, 485, 480, 40);

            gbPago = Poner(new GroupBox { Enabled = false }, this, "Pago", 450, 530, 330, 140);
            cbFormaPago = Poner(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Nombre", ValueMember = "ID" }, gbPago, null, 10, 20, 150);
            lblRecibido = Poner(new Label(), gbPago, "Recibido:", 10, 55);
            txtRecibido = Poner(new TextBox(), gbPago, "0", 75, 52, 85);
            lblCambio = Poner(new Label(), gbPago, "Cambio:", 10, 85);
            lblCambio1 = Poner(new Label(), gbPago, "$0.00", 75, 85);
            label5 = Poner(new Label(), gbPago, "Subtotal:", 180, 25);
            lblSubtotal = Poner(new Label(), gbPago, "$0.00", 240, 25);
            Iva = Poner(new Label(), gbPago, "IVA:", 180, 50);
            lblImpuestos = Poner(new Label(), gbPago, "$0.00", 240, 50);
            label10 = Poner(new Label(), gbPago, "Total:", 180, 75);
            lblTotal = Poner(new Label { Font = new Font(Font, FontStyle.Bold) }, gbPago, "$0.00", 240, 75);

            lblExplicacion = Poner(new Label { ForeColor = Color.Red }, this, "", 790, 530, 220, 45);
            gbFinalizar = Poner(new GroupBox(), this, "Finalizar", 790, 575, 220, 120);
            gbImprimir = Poner(new GroupBox(), gbFinalizar, "Imprimir", 5, 15, 210, 45);
            rbTicket = Poner(new RadioButton(), gbImprimir, "Ticket", 5, 18, 55);
            rbPDF = Poner(new RadioButton { Checked = true }, gbImprimir, "PDF", 60, 18, 45);
            rbPDFsinIVA = Poner(new RadioButton(), gbImprimir, "Sin IVA", 103, 18, 70);
            rbSaltar = Poner(new RadioButton(), gbImprimir, "No", 173, 18, 35);
            btnCrear = Poner(new Button(), gbFinalizar, "Cobrar", 5, 62, 210, 25);
            btnPresupuesto = Poner(new Button { Enabled = false }, gbFinalizar, "Presupuesto", 5, 90, 100);
            btnPropuestaFranquicia = Poner(new Button(), gbFinalizar, "Propuesta", 115, 90, 100);

            cbSucursal.SelectedIndexChanged += cbSucursal_SelectedIndexChanged;
            cbCliente.SelectedIndexChanged += cbCliente_SelectedIndexChanged;
            cbVentaPublico.CheckedChanged += ValidarForma;
            btnVerCliente.Click += btnVerCliente_Click;
            btnNuevoCliente.Click += btnNuevoCliente_Click;
            btnRefresh.Click += (s, e) => ListarClientes();
            rbCodigo.CheckedChanged += rbCodigos_CheckedChanged;
            rbCodigoQR.CheckedChanged += rbCodigos_CheckedChanged;
            txtCodigo.TextChanged += txtCodigo_TextChanged;
            txtCodigo.EnabledChanged += txtCodigo_EnabledChanged;
            txtCodigo.KeyDown += CheckEnter;
            txtCodigoQr.KeyDown += CheckEnter;
            btnVerProductos.Click += btnVerProductos_Click;
            UDCantidad.ValueChanged += UDCantidad_ValueChanged;
            btnAgregar.Click += btnAgregar_Click;
            dgTopProductos.CellClick += dgTopProductos_CellClick;
            dgProductos.CellContentClick += dgProductos_CellContentClick;
            nudServicio.ValueChanged += (s, e) => ActualizarCifrasDelTotal();
            btnDescuentos.Click += btnDescuentos_Click;
            btnCambioDevolucion.Click += btnCambioDevolucion_Click;
            btnVerPresupuestos.Click += (s, e) => new Listar_Presupuestos(HAgente.LicenciaId).ShowDialog();
            cbFormaPago.SelectedIndexChanged += cbFormaPago_SelectedIndexChanged;
            txtRecibido.TextChanged += txtRecibido_TextChanged;
            lblSubtotal.TextChanged += lblSubtotal_TextChanged;
            btnCrear.Click += btnCrear_Click;
            btnPresupuesto.Click += btnPresupuesto_Click;
            btnPropuestaFranquicia.Click += btnPropuestaFranquicia_Click;
            ResumeLayout(false);
        }

        /// <summary>
        /// Sets the text only when one is given and width or height only when above 0, lets a label
        /// with no width size itself, then adds the control to its parent and returns it with its
        /// own type so the call can assign it.
        /// </summary>
        private T Poner<T>(T control, Control padre, string texto, int x, int y, int ancho = 0, int alto = 0) where T : Control
        {
            if (texto != null) control.Text = texto;
            control.Location = new Point(x, y);
            if (ancho > 0) control.Width = ancho; else if (control is Label) control.AutoSize = true;
            if (alto > 0) control.Height = alto;
            padre.Controls.Add(control);
            return control;
        }

        private T Columna<T>(T columna, string nombre, string titulo, bool visible = true) where T : DataGridViewColumn
        {
            columna.Name = nombre;
            columna.HeaderText = titulo;
            columna.Visible = visible;
            // Every grid column is made read-only here, the discount checkboxes included.
            columna.ReadOnly = true;
            dgProductos.Columns.Add(columna);
            return columna;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// There is no branch radio button left; this puts the branch choice in its starting state.
        /// </summary>
        private void rbSucursal_CheckedChanged(object sender, EventArgs e)
        {
            cbSucursal.Enabled = true;
            cbSucursal.SelectedIndex = -1;
        }

        /// <summary>
        /// Loads the product typed or scanned (Enter in the code or QR box) or picked in the picture
        /// grid (called with nulls, QR box), the same way the catalogue picker does.
        /// </summary>
        private void CheckEnter(object sender, KeyEventArgs e)
        {
            // Keys other than Enter are ignored, and Enter itself is suppressed so the text box
            // does not handle it.
            if (e != null && e.KeyCode != Keys.Enter)
                return;
            if (e != null)
                e.SuppressKeyPress = true;
            // Only txtCodigo searches by code; any other sender, null included, searches by the QR
            // box text.
            int id = sender == txtCodigo ? obtenerIdProductoInterno(txtCodigo.Text) : obtenerIdProductoInterno(string.Empty, txtCodigoQr.Text);
            if (id == -1)
            {
                MessageBox.Show("El producto no está en el almacén de la sucursal.");
                return;
            }
            IdProducto = id;
            htProductoSeleccionado = null;
            almacenProdSeleccionado = Convert.ToInt32(drAlmacenProd["CantidadProductos"]);
            agregarProductosAlCarrito();
            txtCodigo.Text = drAlmacenProd["CodPersonalizado"].ToString();
        }

        private void rbCodigos_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so it runs for the one unchecked and for the
            // one checked; taking visibility from rbCodigo alone gives the same result each time.
            txtCodigo.Visible = rbCodigo.Checked;
            txtCodigoQr.Visible = !rbCodigo.Checked;
        }

        /// <summary>
        /// Runs before and after the subtotal changes; it must not call ActualizarCifrasDelTotal,
        /// which sets the subtotal.
        /// </summary>
        private void lblSubtotal_TextChanged(object sender, EventArgs e)
        {
            btnPresupuesto.Enabled = dgProductos.Rows.Count > 0;
        }

        public void ContarModelos()
        {
            // The row count goes beside "Modelos:" and the sum of quantities beside "Artículos:",
            // e.g. rows with quantities 2 and 3 show 2 and 5.
            lblMostrados.Text = dgProductos.Rows.Count.ToString();
            lblModelos.Text = dgProductos.Rows.Cast<DataGridViewRow>().Sum(r => Convert.ToInt32(r.Cells[Cantidad.Index].Value)).ToString();
        }

        /// <summary>
        /// Membership balance pays up to the order total and fixes the amount received.
        /// </summary>
        private void cbFormaPago_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The balance is read from lblSaldo after its first 18 characters and the total from
            // lblTotal after its "$"; with a balance of 500 and a total of 320, the amount
            // received becomes 320.
            bool membresia = cbFormaPago.Text == "Saldo Membresía" && lblSaldo.Text.Length > 18;
            if (membresia)
                txtRecibido.Text = Math.Min(Convert.ToDecimal(lblSaldo.Text.Substring(18)), Convert.ToDecimal(lblTotal.Text.Substring(1))).ToString();
            txtRecibido.Enabled = !membresia;
            ValidarForma(null, null);
        }

        private void txtRecibido_TextChanged(object sender, EventArgs e)
        {
            decimal recibido;
            ActualizarCifrasDelTotal();
            // Totals are refreshed on every change, but the form is validated again only for blank
            // text or a valid decimal, so input such as "12a" is skipped.
            if (string.IsNullOrWhiteSpace(txtRecibido.Text) || decimal.TryParse(txtRecibido.Text, out recibido))
                ValidarForma(null, null);
        }

        /// <summary>
        /// Adds the loaded product with the quantity chosen (to its row when it is already in the
        /// cart) and prices the cart again.
        /// </summary>
        public void btnAgregar_Click(object sender, EventArgs e)
        {
            if (UDCantidad.Value <= 0 || IdProducto < 1)
                return;
            // A product already in the cart is found by its hidden ID cell, and only its quantity
            // grows.
            DataGridViewRow fila = dgProductos.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToInt32(r.Cells[ID.Index].Value) == IdProducto);
            if (fila == null)
            {
                DataRow dr = dtAlmacenSucursal.Select("IdProducto = " + IdProducto)[0];
                fila = dgProductos.Rows[dgProductos.Rows.Add()];
                fila.Cells[ID.Index].Value = IdProducto;
                fila.Cells[IDALMACENRUTA.Index].Value = dr["AlmacenId"];
                fila.Cells[CANTIDADALMACENRUTA.Index].Value = dr["CantidadProductos"];
                fila.Cells[dgcCodigo.Index].Value = dr["CodPersonalizado"];
                fila.Cells[Marca.Index].Value = dr["MARCA"];
                fila.Cells[Producto.Index].Value = dr["Nombre"];
                fila.Cells[Descripción.Index].Value = dr["Descripcion"];
                fila.Cells[qrCode.Index].Value = dr["QR1"];
                // A new row starts at quantity 0 so the addition below serves both new and
                // existing rows; its tax is the total minus the gross price, e.g. 116 - 100 = 16.
                fila.Cells[Cantidad.Index].Value = 0;
                fila.Cells[dgvcPrecioUnitario.Index].Value = PrecioUnitarioCalculado;
                fila.Cells[PrecioBruto.Index].Value = BrutoCalculado;
                fila.Cells[Importe.Index].Value = ImporteCalculado;
                fila.Cells[IVAIEPS.Index].Value = ImporteCalculado - BrutoCalculado;
            }
            fila.Cells[Cantidad.Index].Value = Convert.ToInt32(fila.Cells[Cantidad.Index].Value) + (int)UDCantidad.Value;
            CalcularPreciosPorCliente();
            txtCodigo.Clear();
            txtCodigoQr.Clear();
            // Resetting the quantity to 0 makes the next Agregar do nothing until a quantity is
            // chosen.
            UDCantidad.Value = 0;
            ValidarForma(null, null);
        }

        private void dgProductos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Because Columna makes every column read-only, clicks on the discount columns only
            // act once their ReadOnly has been cleared.
            if (e.RowIndex < 0 || !e.ColumnIndex.IsAnyOf(dgcDescuentoA.Index, dgcDescuentoB.Index, dgcDescuentoC.Index) || dgProductos.Columns[e.ColumnIndex].ReadOnly)
                return;
            // A checkbox click reaches this event before its new value is committed, so it is
            // committed first for the repricing to see it.
            dgProductos.CommitEdit(DataGridViewDataErrorContexts.Commit);
            CalcularPreciosPorCliente();
        }

        private void btnDescuentos_Click(object sender, EventArgs e)
        {
            frmDescuentos.frmTrigger = this;
            if (frmDescuentos.ShowDialog() == DialogResult.OK)
                CalcularPreciosPorCliente();
        }

        /// <summary>
        /// A confirmed return pays this sale with its balance; btnCrear turns it into the
        /// counter-order (AbonosDevolucion).
        /// </summary>
        private void btnCambioDevolucion_Click(object sender, EventArgs e)
        {
            DevolucionPedido devolucion = new DevolucionPedido(IdAgente, IdSucursal);
            if (devolucion.ShowDialog() != DialogResult.OK)
                return;
            devolucionCargada = devolucion;
            cbFormaPago.Text = "Saldo Devolución";
            txtRecibido.Text = devolucion.SaldoDevolucion.ToString();
            // Payment method and amount stay locked to the return's balance.
            cbFormaPago.Enabled = txtRecibido.Enabled = false;
        }

        public void btnPresupuesto_Click(object sender, EventArgs e)
        {
            int IdPresupuesto = new Presupuesto(this).GuardarPresupuesto();
            if (IdPresupuesto < 1)
            {
                MessageBox.Show("No se pudo guardar el presupuesto." + Environment.NewLine + Presupuestos.ErrorPresupuesto);
                return;
            }
            MessageBox.Show("Se guardó el presupuesto " + IdPresupuesto + ".");
            // Saving and setting the text again keeps the same branch chosen after RestaurarForma.
            var sucursalTemporal = cbSucursal.Text;
            RestaurarForma();
            cbSucursal.Text = sucursalTemporal;
        }

        /// <summary>
        /// Propone el carrito como reabastecimiento a la sucursal de franquicia elegida; la franquicia lo ve en
        /// Listar_Propuesta
        /// </summary>
        private void btnPropuestaFranquicia_Click(object sender, EventArgs e)
        {
            if (dgProductos.Rows.Count == 0)
                return;
            buscador_sucursal destino = new buscador_sucursal(false, true, true, -1, false, true);
            if (destino.ShowDialog() != DialogResult.OK)
                return;
            int IdPropuesta = EnviarPropuesta(destino.IdSucursal);
            if (IdPropuesta < 1)
            {
                MessageBox.Show("No se pudo enviar la propuesta.");
                return;
            }
            MessageBox.Show("Se envió la propuesta " + IdPropuesta + " a " + destino.NombreSucursal + ".");
            var sucursalTemporal = cbSucursal.Text;
            RestaurarForma();
            cbSucursal.Text = sucursalTemporal;
        }

        private int EnviarPropuesta(int IdSucursalDestino)
        {
            // The destination licence comes from the chosen branch's record and goes both in the
            // header and in every item.
            int LicenciaDestino = Convert.ToInt32(HAgente.ObtenerSucursalById(IdSucursalDestino)["LicenciaId"]);
            List<Hashtable> productos = new List<Hashtable>();
            // Each cart row becomes one item with its code, its quantity as both the requested and
            // the suggested amount, and its product Id as the origin.
            foreach (DataGridViewRow fila in dgProductos.Rows)
                productos.Add(new Hashtable { { "CodPersonalizado", fila.Cells[dgcCodigo.Index].Value }, { "LicenciaId", LicenciaDestino },
                    { "Cantidad", fila.Cells[Cantidad.Index].Value }, { "CantidadSugerida", fila.Cells[Cantidad.Index].Value }, { "IdProductoOrigen", fila.Cells[ID.Index].Value } });
            return Propuesta.CrearPropuesta(new Hashtable { { "IdSucursalDestino", IdSucursalDestino }, { "LicenciaIdOrigen", HAgente.LicenciaId },
                { "IdSucursalOrigen", IdSucursal }, { "LicenciaId", LicenciaDestino }, { "TipoPrecioPedido", TipoPrecioPedido }, { "Status", "Activo" },
                { "CreadoPor", HAgente.UsuarioId } }, productos);
        }

        private void btnVerCliente_Click(object sender, EventArgs e)
        {
            listar_clientes clientes = new listar_clientes(false);
            if (clientes.ShowDialog() == DialogResult.OK)
                cbCliente.Text = clientes.NombreCliente;
        }

        private void btnNuevoCliente_Click(object sender, EventArgs e)
        {
            // The client list is reloaded after the dialog closes, whatever its result, so a
            // client just saved can be chosen.
            new crear_clientes(HAgente.LicenciaTitulo).ShowDialog();
            ListarClientes();
        }
    }
}
