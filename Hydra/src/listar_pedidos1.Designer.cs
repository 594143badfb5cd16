using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Hydra_API;
using Microsoft.VisualBasic.CompilerServices;
namespace Hydra
{
	public partial class listar_pedidos1 : global::System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			InitializeComponentTablet();
			// The desktop layout shows the global invoice and the e-mail re-send that the tablet layout hides
			this.btnFacPubG.Visible = this.btnCorreo.Visible = true;
		}

		private void InitializeComponentTablet()
		{
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Hydra.listar_pedidos1));
			this.dgvPedidos = new global::System.Windows.Forms.DataGridView();
			this.label4 = new global::System.Windows.Forms.Label();
			this.gbFiltros = new global::System.Windows.Forms.GroupBox();
			this.panel1 = new global::System.Windows.Forms.Panel();
			this.chFranquicia = new global::System.Windows.Forms.CheckBox();
			this.btnCanal = new global::System.Windows.Forms.Button();
			this.label16 = new global::System.Windows.Forms.Label();
			this.txtCanal = new global::System.Windows.Forms.TextBox();
			this.txtAuditoria = new global::System.Windows.Forms.CheckBox();
			this.btnFacPubG = new global::System.Windows.Forms.Button();
			this.txtUsuario = new global::System.Windows.Forms.TextBox();
			this.txtVendedor = new global::System.Windows.Forms.TextBox();
			this.txtCliente = new global::System.Windows.Forms.TextBox();
			this.txtSucursal = new global::System.Windows.Forms.TextBox();
			this.txtIdpedido = new global::System.Windows.Forms.TextBox();
			this.btnVerUsuario = new global::System.Windows.Forms.Button();
			this.btnVerVendedor = new global::System.Windows.Forms.Button();
			this.btnVerCliente = new global::System.Windows.Forms.Button();
			this.btnVerSucursal = new global::System.Windows.Forms.Button();
			this.btnVerAgente = new global::System.Windows.Forms.Button();
			this.btnExportExcel = new global::System.Windows.Forms.Button();
			this.label12 = new global::System.Windows.Forms.Label();
			this.label10 = new global::System.Windows.Forms.Label();
			this.label1a = new global::System.Windows.Forms.Label();
			this.label22 = new global::System.Windows.Forms.Label();
			this.label2 = new global::System.Windows.Forms.Label();
			this.txtAgente = new global::System.Windows.Forms.TextBox();
			this.lblStatus = new global::System.Windows.Forms.Label();
			this.chFechaLiq = new global::System.Windows.Forms.CheckBox();
			this.lblPedidos = new global::System.Windows.Forms.Label();
			this.label7 = new global::System.Windows.Forms.Label();
			this.btnCorreo = new global::System.Windows.Forms.Button();
			this.groupBox1 = new global::System.Windows.Forms.GroupBox();
			this.btnRefresh = new global::System.Windows.Forms.Button();
			this.btnLimpiar = new global::System.Windows.Forms.Button();
			this.gbExportar = new global::System.Windows.Forms.GroupBox();
			this.chTipoFac = new global::System.Windows.Forms.CheckBox();
			this.cbStatus = new global::System.Windows.Forms.ComboBox();
			this.gbFechaReg = new global::System.Windows.Forms.GroupBox();
			this.label3 = new global::System.Windows.Forms.Label();
			this.dtpDesde = new global::System.Windows.Forms.DateTimePicker();
			this.dtpHasta = new global::System.Windows.Forms.DateTimePicker();
			this.label5 = new global::System.Windows.Forms.Label();
			this.gbFechaLiq = new global::System.Windows.Forms.GroupBox();
			this.label11 = new global::System.Windows.Forms.Label();
			this.label8 = new global::System.Windows.Forms.Label();
			this.dtpHastaFac = new global::System.Windows.Forms.DateTimePicker();
			this.dtpDesdeFac = new global::System.Windows.Forms.DateTimePicker();
			this.label1 = new global::System.Windows.Forms.Label();
			this.chRango = new global::System.Windows.Forms.CheckBox();
			this.cbTipoFact = new global::System.Windows.Forms.ComboBox();
			this.Barra = new global::System.Windows.Forms.ProgressBar();
			this.label6 = new global::System.Windows.Forms.Label();
			this.label9 = new global::System.Windows.Forms.Label();
			this.gbTotales = new global::System.Windows.Forms.GroupBox();
			this.lblVentaNeta = new global::System.Windows.Forms.Label();
			this.label23 = new global::System.Windows.Forms.Label();
			this.CCostoVenta = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lblImporte = new global::System.Windows.Forms.Label();
			this.label19 = new global::System.Windows.Forms.Label();
			this.label20 = new global::System.Windows.Forms.Label();
			this.lblIngreso = new global::System.Windows.Forms.Label();
			this.label18 = new global::System.Windows.Forms.Label();
			this.lblServicio = new global::System.Windows.Forms.Label();
			this.lblRestante = new global::System.Windows.Forms.Label();
			this.label17 = new global::System.Windows.Forms.Label();
			this.label13 = new global::System.Windows.Forms.Label();
			this.lblMetodo10 = new global::System.Windows.Forms.Label();
			this.lblMetodoPago10 = new global::System.Windows.Forms.Label();
			this.lblMetodo9 = new global::System.Windows.Forms.Label();
			this.lblMetodo8 = new global::System.Windows.Forms.Label();
			this.lblMetodo7 = new global::System.Windows.Forms.Label();
			this.lblMetodoPago9 = new global::System.Windows.Forms.Label();
			this.lblMetodoPago8 = new global::System.Windows.Forms.Label();
			this.lblMetodoPago7 = new global::System.Windows.Forms.Label();
			this.lblMetodo6 = new global::System.Windows.Forms.Label();
			this.lblMetodoPago6 = new global::System.Windows.Forms.Label();
			this.lblMetodo5 = new global::System.Windows.Forms.Label();
			this.lblMetodoPago5 = new global::System.Windows.Forms.Label();
			this.lblMetodo4 = new global::System.Windows.Forms.Label();
			this.lblMetodoPago4 = new global::System.Windows.Forms.Label();
			this.lblMetodo3 = new global::System.Windows.Forms.Label();
			this.lblMetodoPago3 = new global::System.Windows.Forms.Label();
			this.lblMetodo2 = new global::System.Windows.Forms.Label();
			this.lblMetodoPago2 = new global::System.Windows.Forms.Label();
			this.lblMetodo1 = new global::System.Windows.Forms.Label();
			this.lblMetodoPago1 = new global::System.Windows.Forms.Label();
			this.lblMetodo11 = new global::System.Windows.Forms.Label();
			this.lblMetodoPago11 = new global::System.Windows.Forms.Label();
			this.lblVentaAbonada = new global::System.Windows.Forms.Label();
			this.label14 = new global::System.Windows.Forms.Label();
			this.label15 = new global::System.Windows.Forms.Label();
			this.rectangleShape1 = new global::Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.rectangleShape2 = new global::Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.groupBox2 = new global::System.Windows.Forms.GroupBox();
			this.label21 = new global::System.Windows.Forms.Label();
			this.shapeContainer2 = new global::Microsoft.VisualBasic.PowerPacks.ShapeContainer();
			this.rectangleShape4 = new global::Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.rectangleShape3 = new global::Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.dgvcIdPedido = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcIdPersonalizado = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcIdPadre = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Coordenadas = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.fecha = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TipoDeVenta = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sucursal = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.nomCliente = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Vendedor = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Usuario = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcImporte = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcServicio = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcPrecioTotal = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcTipoPrecioPedido = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.metodo = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcEfectivo = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcDebito = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcCredito = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.chDevolucion = new global::System.Windows.Forms.CheckBox();
			this.dgvcSaldoMembresia = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcTransferencia = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcCheque = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcNotaDeCredito = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcAMEX = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcSaldoPromocion = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcsaldodevolucion = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PrecioRestante = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcStatus = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Canal = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Productos = new global::System.Windows.Forms.DataGridViewButtonColumn();
			this.fechaLiquidacion = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tipoFacturacion = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.folio = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.idCliente = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgcEmail = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgcRFC = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgcCalle = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgcExterior = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgcInterior = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgcColonia = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgcMunicipio = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgcEstado = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgCP = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgcRazonSoc = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgcSucursalId = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcTraspaso = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcCostoPedido = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lblMetodo10 = new System.Windows.Forms.Label();
			this.btnConsigna = new global::System.Windows.Forms.Button();
			this.lblMetodoPago10 = new System.Windows.Forms.Label();
			((global::System.ComponentModel.ISupportInitialize)this.dgvPedidos).BeginInit();
			this.gbFiltros.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.gbFechaReg.SuspendLayout();
			this.gbFechaLiq.SuspendLayout();
			this.gbTotales.SuspendLayout();
			this.groupBox2.SuspendLayout();
			base.SuspendLayout();
			this.dgvPedidos.AllowUserToAddRows = false;
			this.dgvPedidos.AllowUserToDeleteRows = false;
			this.dgvPedidos.AllowUserToResizeRows = false;
			this.dgvPedidos.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dgvPedidos.BackgroundColor = Color.White;
			this.dgvPedidos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvPedidos.Columns.AddRange(new DataGridViewColumn[]
			{
				this.dgvcIdPedido, this.dgvcIdPersonalizado, this.dgvcIdPadre, this.Coordenadas, this.fecha, this.TipoDeVenta, this.sucursal, this.nomCliente, this.Vendedor, this.Usuario,
				this.dgvcImporte, this.dgvcServicio, this.dgvcPrecioTotal, this.dgvcTipoPrecioPedido, this.metodo, this.dgvcEfectivo, this.dgvcDebito, this.dgvcCredito, this.dgvcSaldoMembresia, this.dgvcTransferencia,
				this.dgvcCheque, this.dgvcNotaDeCredito, this.dgvcAMEX, this.dgvcSaldoPromocion, this.dgvcsaldodevolucion, this.CCostoVenta, this.PrecioRestante, this.dgvcStatus, this.Canal, this.Productos,
				this.fechaLiquidacion, this.tipoFacturacion, this.folio, this.idCliente, this.dgcEmail, this.dgcRFC, this.dgcCalle, this.dgcExterior, this.dgcInterior, this.dgcColonia,
				this.dgcMunicipio, this.dgcEstado, this.dgCP, this.dgcRazonSoc, this.dgcSucursalId, this.dgvcTraspaso, this.dgvcCostoPedido
			});
			this.dgvPedidos.Location = new global::System.Drawing.Point(283, 12);
			this.dgvPedidos.Name = "dgvPedidos";
			this.dgvPedidos.ReadOnly = true;
			this.dgvPedidos.RowHeadersVisible = false;
			this.dgvPedidos.RowTemplate.DefaultCellStyle.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10f);
			this.dgvPedidos.RowTemplate.Height = 40;
			this.dgvPedidos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvPedidos.Size = new global::System.Drawing.Size(573, 718);
			this.dgvPedidos.TabIndex = 10;
			this.dgvPedidos.CellClick += new DataGridViewCellEventHandler(this.dgvPedidos_CellClick);
			this.dgvPedidos.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvPedidos_CellMouseDoubleClick);
			this.dgvPedidos.MouseClick += new MouseEventHandler(this.dgvPedidos_MouseClick);
			this.label4.AutoSize = true;
			this.label4.Location = new global::System.Drawing.Point(64, 28);
			this.label4.Name = "label4";
			this.label4.Size = new global::System.Drawing.Size(135, 39);
			this.label4.TabIndex = 463;
			this.label4.Text = "Haga doble click sobre \r\nun pedido para visualizarlo \r\no editarlo.";
			this.gbFiltros.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			this.gbFiltros.Controls.Add(this.panel1);
			this.gbFiltros.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.gbFiltros.Location = new global::System.Drawing.Point(4, 12);
			this.gbFiltros.Name = "gbFiltros";
			this.gbFiltros.Size = new global::System.Drawing.Size(273, 718);
			this.gbFiltros.TabIndex = 670;
			this.gbFiltros.TabStop = false;
			this.gbFiltros.Text = "Filtros de Búsqueda:";
			this.panel1.AllowDrop = true;
			this.panel1.Controls.Add(this.chDevolucion);
			this.panel1.Controls.Add(this.btnConsigna);
			this.panel1.Controls.Add(this.chFranquicia);
			this.panel1.Controls.Add(this.btnCanal);
			this.panel1.Controls.Add(this.label16);
			this.panel1.Controls.Add(this.txtCanal);
			this.panel1.Controls.Add(this.btnExportExcel);
			this.panel1.Controls.Add(this.lblPedidos);
			this.panel1.Controls.Add(this.txtAuditoria);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.btnCorreo);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.gbExportar);
			this.panel1.Controls.Add(this.chFechaLiq);
			this.panel1.Controls.Add(this.chRango);
			this.panel1.Controls.Add(this.btnVerUsuario);
			this.panel1.Controls.Add(this.btnVerVendedor);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.btnVerCliente);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.btnFacPubG);
			this.panel1.Controls.Add(this.txtUsuario);
			this.panel1.Controls.Add(this.label1a);
			this.panel1.Controls.Add(this.txtVendedor);
			this.panel1.Controls.Add(this.chTipoFac);
			this.panel1.Controls.Add(this.txtCliente);
			this.panel1.Controls.Add(this.label22);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.btnVerSucursal);
			this.panel1.Controls.Add(this.txtIdpedido);
			this.panel1.Controls.Add(this.txtSucursal);
			this.panel1.Controls.Add(this.gbFechaLiq);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.gbFechaReg);
			this.panel1.Controls.Add(this.txtAgente);
			this.panel1.Controls.Add(this.btnVerAgente);
			this.panel1.Controls.Add(this.lblStatus);
			this.panel1.Controls.Add(this.cbStatus);
			this.panel1.Controls.Add(this.cbTipoFact);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel1.Location = new global::System.Drawing.Point(3, 17);
			this.panel1.Name = "panel1";
			this.panel1.Size = new global::System.Drawing.Size(267, 698);
			this.panel1.TabIndex = 1;

			// 
			// chFranquicia
			// 
			this.chFranquicia.AutoSize = true;
			this.chFranquicia.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.chFranquicia.Location = new global::System.Drawing.Point(7, 510);
			this.chFranquicia.Name = "chFranquicia";
			this.chFranquicia.Size = new global::System.Drawing.Size(134, 17);
			this.chFranquicia.TabIndex = 702;
			this.chFranquicia.Text = "Pedidos Franquicia";
			this.chFranquicia.UseVisualStyleBackColor = true;
			this.chFranquicia.Visible = false;
			this.chFranquicia.CheckedChanged += new EventHandler(this.ListarPedidos);

			// 
			// btnCanal
			// 
			this.btnCanal.BackgroundImage = global::Hydra.Properties.Resources.eye;
			this.btnCanal.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnCanal.Location = new global::System.Drawing.Point(239, 196);
			this.btnCanal.Name = "btnCanal";
			this.btnCanal.RightToLeft = RightToLeft.No;
			this.btnCanal.Size = new global::System.Drawing.Size(25, 25);
			this.btnCanal.TabIndex = 700;
			this.btnCanal.UseVisualStyleBackColor = true;
			this.btnCanal.Click += new EventHandler(this.btnCanal_Click);

			// 
			// label16
			// 
			this.label16.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label16.AutoSize = true;
			this.label16.Location = new global::System.Drawing.Point(2, 202);
			this.label16.Name = "label16";
			this.label16.Size = new global::System.Drawing.Size(37, 13);
			this.label16.TabIndex = 701;
			this.label16.Text = "Canal:";

			// 
			// txtCanal
			// 
			this.txtCanal.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtCanal.Location = new global::System.Drawing.Point(57, 197);
			this.txtCanal.Name = "txtCanal";
			this.txtCanal.Size = new global::System.Drawing.Size(175, 23);
			this.txtCanal.TabIndex = 699;
			this.txtCanal.TextChanged += new EventHandler(this.ListarPedidos);

			// 
			// btnExportExcel
			// 
			this.btnExportExcel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnExportExcel.BackgroundImage = global::Hydra.Properties.Resources.export_excel1;
			this.btnExportExcel.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnExportExcel.Location = new global::System.Drawing.Point(75, 603);
			this.btnExportExcel.Name = "btnExportExcel";
			this.btnExportExcel.Size = new global::System.Drawing.Size(47, 47);
			this.btnExportExcel.TabIndex = 667;
			this.btnExportExcel.UseVisualStyleBackColor = true;
			this.btnExportExcel.Click += new EventHandler(this.btnExportExcel_Click);

			// 
			// lblPedidos
			// 
			this.lblPedidos.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.lblPedidos.AutoSize = true;
			this.lblPedidos.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblPedidos.Location = new global::System.Drawing.Point(83, 664);
			this.lblPedidos.Name = "lblPedidos";
			this.lblPedidos.Size = new global::System.Drawing.Size(19, 20);
			this.lblPedidos.TabIndex = 698;
			this.lblPedidos.Text = "0";

			// 
			// txtAuditoria
			// 
			this.txtAuditoria.AutoSize = true;
			this.txtAuditoria.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtAuditoria.Location = new global::System.Drawing.Point(143, 509);
			this.txtAuditoria.Name = "txtAuditoria";
			this.txtAuditoria.Size = new global::System.Drawing.Size(78, 17);
			this.txtAuditoria.TabIndex = 693;
			this.txtAuditoria.Text = "Auditoría";
			this.txtAuditoria.UseVisualStyleBackColor = true;
			this.txtAuditoria.CheckedChanged += new EventHandler(this.ListarPedidos);

			// 
			// label7
			// 
			this.label7.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.label7.AutoSize = true;
			this.label7.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label7.Location = new global::System.Drawing.Point(4, 664);
			this.label7.Name = "label7";
			this.label7.Size = new global::System.Drawing.Size(73, 20);
			this.label7.TabIndex = 697;
			this.label7.Text = "Pedidos";

			// 
			// btnCorreo
			// 
			this.btnCorreo.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnCorreo.Enabled = false;
			this.btnCorreo.Location = new global::System.Drawing.Point(11, 601);
			this.btnCorreo.Name = "btnCorreo";
			this.btnCorreo.Size = new global::System.Drawing.Size(58, 49);
			this.btnCorreo.TabIndex = 692;
			this.btnCorreo.Text = "Reenviar Correo";
			this.btnCorreo.UseVisualStyleBackColor = true;
			this.btnCorreo.Visible = false;
			this.btnCorreo.Click += new EventHandler(this.btnCorreo_Click);

			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.groupBox1.Controls.Add(this.btnRefresh);
			this.groupBox1.Controls.Add(this.btnLimpiar);
			this.groupBox1.Location = new global::System.Drawing.Point(135, 590);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new global::System.Drawing.Size(123, 64);
			this.groupBox1.TabIndex = 691;
			this.groupBox1.TabStop = false;

			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnRefresh.BackgroundImage = global::Hydra.Properties.Resources.zoom_refresh;
			this.btnRefresh.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnRefresh.Location = new global::System.Drawing.Point(6, 16);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new global::System.Drawing.Size(47, 47);
			this.btnRefresh.TabIndex = 9;
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);

			// 
			// btnLimpiar
			// 
			this.btnLimpiar.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnLimpiar.Image = global::Hydra.Properties.Resources.draw_eraser;
			this.btnLimpiar.Location = new global::System.Drawing.Point(67, 17);
			this.btnLimpiar.Name = "btnLimpiar";
			this.btnLimpiar.Size = new global::System.Drawing.Size(47, 47);
			this.btnLimpiar.TabIndex = 11;
			this.btnLimpiar.UseVisualStyleBackColor = true;
			this.btnLimpiar.Click += new EventHandler(this.btnLimpiar_Click);

			// 
			// gbExportar
			// 
			this.gbExportar.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.gbExportar.Location = new global::System.Drawing.Point(8, 591);
			this.gbExportar.Name = "gbExportar";
			this.gbExportar.Size = new global::System.Drawing.Size(121, 63);
			this.gbExportar.TabIndex = 690;
			this.gbExportar.TabStop = false;

			// 
			// chFechaLiq
			// 
			this.chFechaLiq.AutoSize = true;
			this.chFechaLiq.Location = new global::System.Drawing.Point(5, 256);
			this.chFechaLiq.Name = "chFechaLiq";
			this.chFechaLiq.Size = new global::System.Drawing.Size(128, 17);
			this.chFechaLiq.TabIndex = 6;
			this.chFechaLiq.Text = "Fecha de Liquidación";
			this.chFechaLiq.UseVisualStyleBackColor = true;
			this.chFechaLiq.CheckedChanged += new EventHandler(this.chFechaLiq_CheckedChanged);

			// 
			// chRango
			// 
			this.chRango.AutoSize = true;
			this.chRango.Location = new global::System.Drawing.Point(6, 348);
			this.chRango.Name = "chRango";
			this.chRango.Size = new global::System.Drawing.Size(110, 17);
			this.chRango.TabIndex = 6;
			this.chRango.Text = "Fecha Registrada";
			this.chRango.UseVisualStyleBackColor = true;
			this.chRango.CheckedChanged += new EventHandler(this.cbRango_CheckedChanged);

			// 
			// btnVerUsuario
			// 
			this.btnVerUsuario.BackgroundImage = global::Hydra.Properties.Resources.eye;
			this.btnVerUsuario.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnVerUsuario.Location = new global::System.Drawing.Point(238, 167);
			this.btnVerUsuario.Name = "btnVerUsuario";
			this.btnVerUsuario.RightToLeft = RightToLeft.No;
			this.btnVerUsuario.Size = new global::System.Drawing.Size(25, 25);
			this.btnVerUsuario.TabIndex = 5;
			this.btnVerUsuario.UseVisualStyleBackColor = true;
			this.btnVerUsuario.Visible = false;

			// 
			// btnVerVendedor
			// 
			this.btnVerVendedor.BackgroundImage = global::Hydra.Properties.Resources.eye;
			this.btnVerVendedor.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnVerVendedor.Location = new global::System.Drawing.Point(239, 139);
			this.btnVerVendedor.Name = "btnVerVendedor";
			this.btnVerVendedor.RightToLeft = RightToLeft.No;
			this.btnVerVendedor.Size = new global::System.Drawing.Size(25, 25);
			this.btnVerVendedor.TabIndex = 5;
			this.btnVerVendedor.UseVisualStyleBackColor = true;
			this.btnVerVendedor.Click += new EventHandler(this.btnVerVendedor_Click);

			// 
			// label12
			// 
			this.label12.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label12.AutoSize = true;
			this.label12.Location = new global::System.Drawing.Point(1, 173);
			this.label12.Name = "label12";
			this.label12.Size = new global::System.Drawing.Size(46, 13);
			this.label12.TabIndex = 464;
			this.label12.Text = "Usuario:";

			// 
			// btnVerCliente
			// 
			this.btnVerCliente.BackgroundImage = global::Hydra.Properties.Resources.eye;
			this.btnVerCliente.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnVerCliente.Location = new global::System.Drawing.Point(238, 108);
			this.btnVerCliente.Name = "btnVerCliente";
			this.btnVerCliente.Size = new global::System.Drawing.Size(25, 25);
			this.btnVerCliente.TabIndex = 5;
			this.btnVerCliente.UseVisualStyleBackColor = true;
			this.btnVerCliente.Click += new EventHandler(this.btnVerCliente_Click);

			// 
			// label10
			// 
			this.label10.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label10.AutoSize = true;
			this.label10.Location = new global::System.Drawing.Point(1, 145);
			this.label10.Name = "label10";
			this.label10.Size = new global::System.Drawing.Size(56, 13);
			this.label10.TabIndex = 464;
			this.label10.Text = "Vendedor:";

			// 
			// btnFacPubG
			// 
			this.btnFacPubG.Enabled = false;
			this.btnFacPubG.Location = new global::System.Drawing.Point(135, 448);
			this.btnFacPubG.Name = "btnFacPubG";
			this.btnFacPubG.Size = new global::System.Drawing.Size(123, 57);
			this.btnFacPubG.TabIndex = 689;
			this.btnFacPubG.Visible = false;
			this.btnFacPubG.Text = "Generar Factura a Público General";
			this.btnFacPubG.UseVisualStyleBackColor = true;
			this.btnFacPubG.Click += new EventHandler(this.btnFacPubG_Click);

			// 
			// txtUsuario
			// 
			this.txtUsuario.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtUsuario.Location = new global::System.Drawing.Point(56, 168);
			this.txtUsuario.Name = "txtUsuario";
			this.txtUsuario.Size = new global::System.Drawing.Size(175, 23);
			this.txtUsuario.TabIndex = 4;
			this.txtUsuario.TextChanged += new EventHandler(this.ListarPedidos);

			// 
			// label1a
			// 
			this.label1a.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label1a.AutoSize = true;
			this.label1a.Location = new global::System.Drawing.Point(3, 114);
			this.label1a.Name = "label1a";
			this.label1a.Size = new global::System.Drawing.Size(42, 13);
			this.label1a.TabIndex = 464;
			this.label1a.Text = "Cliente:\r\n";

			// 
			// txtVendedor
			// 
			this.txtVendedor.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtVendedor.Location = new global::System.Drawing.Point(57, 140);
			this.txtVendedor.Name = "txtVendedor";
			this.txtVendedor.Size = new global::System.Drawing.Size(175, 23);
			this.txtVendedor.TabIndex = 4;
			this.txtVendedor.TextChanged += new EventHandler(this.ListarPedidos);

			// 
			// chTipoFac
			// 
			this.chTipoFac.AutoSize = true;
			this.chTipoFac.Location = new global::System.Drawing.Point(8, 451);
			this.chTipoFac.Name = "chTipoFac";
			this.chTipoFac.Size = new global::System.Drawing.Size(121, 17);
			this.chTipoFac.TabIndex = 688;
			this.chTipoFac.Text = "Tipo de Facturación";
			this.chTipoFac.UseVisualStyleBackColor = true;
			this.chTipoFac.CheckedChanged += new EventHandler(this.ListarPedidos);

			// 
			// txtCliente
			// 
			this.txtCliente.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtCliente.Location = new global::System.Drawing.Point(56, 109);
			this.txtCliente.Name = "txtCliente";
			this.txtCliente.Size = new global::System.Drawing.Size(175, 23);
			this.txtCliente.TabIndex = 4;
			this.txtCliente.TextChanged += new EventHandler(this.ListarPedidos);

			// 
			// label22
			// 
			this.label22.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label22.AutoSize = true;
			this.label22.ForeColor = Color.Black;
			this.label22.Location = new global::System.Drawing.Point(2, 25);
			this.label22.Name = "label22";
			this.label22.Size = new global::System.Drawing.Size(49, 13);
			this.label22.TabIndex = 469;
			this.label22.Text = "IdPedido";

			// 
			// label2
			// 
			this.label2.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label2.AutoSize = true;
			this.label2.ForeColor = Color.Black;
			this.label2.Location = new global::System.Drawing.Point(3, 51);
			this.label2.Name = "label2";
			this.label2.Size = new global::System.Drawing.Size(51, 13);
			this.label2.TabIndex = 469;
			this.label2.Text = "Sucursal:";

			// 
			// btnVerSucursal
			// 
			this.btnVerSucursal.BackgroundImage = global::Hydra.Properties.Resources.eye;
			this.btnVerSucursal.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnVerSucursal.Location = new global::System.Drawing.Point(238, 46);
			this.btnVerSucursal.Name = "btnVerSucursal";
			this.btnVerSucursal.Size = new global::System.Drawing.Size(25, 25);
			this.btnVerSucursal.TabIndex = 1;
			this.btnVerSucursal.UseVisualStyleBackColor = true;
			this.btnVerSucursal.Click += new EventHandler(this.btnVerSucursal_Click);

			// 
			// txtIdpedido
			// 
			this.txtIdpedido.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtIdpedido.Location = new global::System.Drawing.Point(56, 17);
			this.txtIdpedido.Name = "txtIdpedido";
			this.txtIdpedido.Size = new global::System.Drawing.Size(175, 23);
			this.txtIdpedido.TabIndex = 0;
			this.txtIdpedido.TextChanged += new EventHandler(this.ListarPedidos);

			// 
			// txtSucursal
			// 
			this.txtSucursal.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtSucursal.Location = new global::System.Drawing.Point(56, 46);
			this.txtSucursal.Name = "txtSucursal";
			this.txtSucursal.Size = new global::System.Drawing.Size(175, 23);
			this.txtSucursal.TabIndex = 0;
			this.txtSucursal.TextChanged += new EventHandler(this.ListarPedidos);

			// 
			// gbFechaLiq
			// 
			this.gbFechaLiq.Controls.Add(this.label11);
			this.gbFechaLiq.Controls.Add(this.label8);
			this.gbFechaLiq.Controls.Add(this.dtpHastaFac);
			this.gbFechaLiq.Controls.Add(this.dtpDesdeFac);
			this.gbFechaLiq.Location = new global::System.Drawing.Point(5, 266);
			this.gbFechaLiq.Name = "gbFechaLiq";
			this.gbFechaLiq.Size = new global::System.Drawing.Size(251, 76);
			this.gbFechaLiq.TabIndex = 686;
			this.gbFechaLiq.TabStop = false;

			// 
			// label11
			// 
			this.label11.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label11.AutoSize = true;
			this.label11.Location = new global::System.Drawing.Point(7, 45);
			this.label11.Name = "label11";
			this.label11.Size = new global::System.Drawing.Size(38, 13);
			this.label11.TabIndex = 611;
			this.label11.Text = "Hasta:\r\n";

			// 
			// label8
			// 
			this.label8.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label8.AutoSize = true;
			this.label8.Location = new global::System.Drawing.Point(6, 18);
			this.label8.Name = "label8";
			this.label8.Size = new global::System.Drawing.Size(41, 13);
			this.label8.TabIndex = 610;
			this.label8.Text = "Desde:\r\n";

			// 
			// dtpHastaFac
			// 
			this.dtpHastaFac.CustomFormat = "";
			this.dtpHastaFac.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dtpHastaFac.Location = new global::System.Drawing.Point(48, 43);
			this.dtpHastaFac.Name = "dtpHastaFac";
			this.dtpHastaFac.Size = new global::System.Drawing.Size(193, 26);
			this.dtpHastaFac.TabIndex = 8;
			this.dtpHastaFac.ValueChanged += new EventHandler(this.dtpHastaFac_ValueChanged);

			// 
			// dtpDesdeFac
			// 
			this.dtpDesdeFac.CustomFormat = "";
			this.dtpDesdeFac.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dtpDesdeFac.Location = new global::System.Drawing.Point(48, 14);
			this.dtpDesdeFac.Name = "dtpDesdeFac";
			this.dtpDesdeFac.Size = new global::System.Drawing.Size(193, 26);
			this.dtpDesdeFac.TabIndex = 7;
			this.dtpDesdeFac.ValueChanged += new EventHandler(this.dtpDesdeFac_ValueChanged);

			// 
			// label1
			// 
			this.label1.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label1.AutoSize = true;
			this.label1.ForeColor = Color.Black;
			this.label1.Location = new global::System.Drawing.Point(3, 74);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(55, 26);
			this.label1.TabIndex = 466;
			this.label1.Text = "Tipo\r\nDe Venta:";

			// 
			// gbFechaReg
			// 
			this.gbFechaReg.Controls.Add(this.label3);
			this.gbFechaReg.Controls.Add(this.dtpDesde);
			this.gbFechaReg.Controls.Add(this.dtpHasta);
			this.gbFechaReg.Controls.Add(this.label5);
			this.gbFechaReg.Location = new global::System.Drawing.Point(7, 362);
			this.gbFechaReg.Name = "gbFechaReg";
			this.gbFechaReg.Size = new global::System.Drawing.Size(252, 83);
			this.gbFechaReg.TabIndex = 685;
			this.gbFechaReg.TabStop = false;

			// 
			// label3
			// 
			this.label3.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label3.AutoSize = true;
			this.label3.Location = new global::System.Drawing.Point(4, 18);
			this.label3.Name = "label3";
			this.label3.Size = new global::System.Drawing.Size(41, 13);
			this.label3.TabIndex = 610;
			this.label3.Text = "Desde:\r\n";

			// 
			// dtpDesde
			// 
			this.dtpDesde.CalendarFont = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dtpDesde.Enabled = false;
			this.dtpDesde.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dtpDesde.Location = new global::System.Drawing.Point(49, 14);
			this.dtpDesde.Name = "dtpDesde";
			this.dtpDesde.Size = new global::System.Drawing.Size(193, 26);
			this.dtpDesde.TabIndex = 7;
			this.dtpDesde.ValueChanged += new EventHandler(this.ListarPedidos);

			// 
			// dtpHasta
			// 
			this.dtpHasta.CalendarFont = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dtpHasta.Enabled = false;
			this.dtpHasta.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dtpHasta.Location = new global::System.Drawing.Point(49, 43);
			this.dtpHasta.Name = "dtpHasta";
			this.dtpHasta.Size = new global::System.Drawing.Size(193, 26);
			this.dtpHasta.TabIndex = 8;
			this.dtpHasta.ValueChanged += new EventHandler(this.ListarPedidos);

			// 
			// label5
			// 
			this.label5.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label5.AutoSize = true;
			this.label5.Location = new global::System.Drawing.Point(5, 45);
			this.label5.Name = "label5";
			this.label5.Size = new global::System.Drawing.Size(38, 13);
			this.label5.TabIndex = 611;
			this.label5.Text = "Hasta:\r\n";

			// 
			// txtAgente
			// 
			this.txtAgente.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtAgente.Location = new global::System.Drawing.Point(56, 75);
			this.txtAgente.Name = "txtAgente";
			this.txtAgente.Size = new global::System.Drawing.Size(175, 23);
			this.txtAgente.TabIndex = 2;
			this.txtAgente.TextChanged += new EventHandler(this.ListarPedidos);

			// 
			// btnVerAgente
			// 
			this.btnVerAgente.BackgroundImage = global::Hydra.Properties.Resources.eye;
			this.btnVerAgente.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnVerAgente.Location = new global::System.Drawing.Point(238, 77);
			this.btnVerAgente.Name = "btnVerAgente";
			this.btnVerAgente.Size = new global::System.Drawing.Size(25, 25);
			this.btnVerAgente.TabIndex = 3;
			this.btnVerAgente.UseVisualStyleBackColor = true;
			this.btnVerAgente.Visible = false;
			this.btnVerAgente.Click += new EventHandler(this.btnVerAgente_Click);

			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblStatus.AutoSize = true;
			this.lblStatus.ForeColor = Color.Black;
			this.lblStatus.Location = new global::System.Drawing.Point(3, 235);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new global::System.Drawing.Size(40, 13);
			this.lblStatus.TabIndex = 683;
			this.lblStatus.Text = "Status:";

			// 
			// chDevolucion
			// 
			this.chDevolucion.AutoSize = true;
			this.chDevolucion.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.chDevolucion.Location = new global::System.Drawing.Point(7, 524);
			this.chDevolucion.Name = "chDevolucion";
			this.chDevolucion.Size = new global::System.Drawing.Size(90, 17);
			this.chDevolucion.TabIndex = 704;
			this.chDevolucion.Text = "Devolución";
			this.chDevolucion.UseVisualStyleBackColor = true;
			this.chDevolucion.CheckedChanged += new EventHandler(this.ListarPedidos);

			// 
			// btnConsigna
			// 
			this.btnConsigna.Location = new global::System.Drawing.Point(135, 484);
			this.btnConsigna.Name = "btnConsigna";
			this.btnConsigna.Size = new global::System.Drawing.Size(123, 57);
			this.btnConsigna.TabIndex = 703;
			this.btnConsigna.Text = "Generar Pedido Consigna";
			this.btnConsigna.UseVisualStyleBackColor = true;
			this.btnConsigna.Click += new EventHandler(this.btnConsigna_Click);

			// 
			// cbStatus
			// 
			this.cbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbStatus.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cbStatus.ForeColor = SystemColors.ControlText;
			this.cbStatus.FormattingEnabled = true;
			this.cbStatus.Items.AddRange(new object[]
			{
				"TODOS", "Activo", "Inactivo", "Borrado", "Solicitado"
			});
			this.cbStatus.Location = new global::System.Drawing.Point(55, 231);
			this.cbStatus.Name = "cbStatus";
			this.cbStatus.Size = new global::System.Drawing.Size(208, 21);
			this.cbStatus.TabIndex = 669;
			this.cbStatus.SelectedIndexChanged += new EventHandler(this.ListarPedidos);

			// 
			// cbTipoFact
			// 
			this.cbTipoFact.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbTipoFact.FormattingEnabled = true;
			this.cbTipoFact.Items.AddRange(new object[]
			{
				"TODOS", "Sin Especificación", "Público General", "Cliente Fiscal", "Efectivo", "Saldo Membresía"
			});
			this.cbTipoFact.Location = new global::System.Drawing.Point(7, 480);
			this.cbTipoFact.Name = "cbTipoFact";
			this.cbTipoFact.Size = new global::System.Drawing.Size(122, 21);
			this.cbTipoFact.TabIndex = 678;
			this.cbTipoFact.SelectedIndexChanged += new EventHandler(this.ListarPedidos);

			// 
			// Barra
			// 
			this.Barra.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.Barra.Location = new global::System.Drawing.Point(13, 193);
			this.Barra.Name = "Barra";
			this.Barra.Size = new global::System.Drawing.Size(267, 13);
			this.Barra.TabIndex = 696;

			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new global::System.Drawing.Point(180, 128);
			this.label6.Name = "label6";
			this.label6.Size = new global::System.Drawing.Size(100, 52);
			this.label6.TabIndex = 697;
			this.label6.Text = "Pedidos borrados \r\nque falta registrar\r\nla devolución de \r\ndinero a los clientes";

			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new global::System.Drawing.Point(40, 125);
			this.label9.Name = "label9";
			this.label9.Size = new global::System.Drawing.Size(100, 52);
			this.label9.TabIndex = 698;
			this.label9.Text = "Pedidos forzados \r\nque falta registrar \r\nla devolución de\r\ndinero a los clientes";

			// 
			// gbTotales
			// 
			this.gbTotales.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.gbTotales.Controls.Add(this.lblMetodoPago10);
			this.gbTotales.Controls.Add(this.lblMetodo10);
			this.gbTotales.Controls.Add(this.lblVentaNeta);
			this.gbTotales.Controls.Add(this.label23);
			this.gbTotales.Controls.Add(this.lblImporte);
			this.gbTotales.Controls.Add(this.label19);
			this.gbTotales.Controls.Add(this.label20);
			this.gbTotales.Controls.Add(this.lblIngreso);
			this.gbTotales.Controls.Add(this.label18);
			this.gbTotales.Controls.Add(this.lblServicio);
			this.gbTotales.Controls.Add(this.lblRestante);
			this.gbTotales.Controls.Add(this.label17);
			this.gbTotales.Controls.Add(this.label13);
			this.gbTotales.Controls.Add(this.lblMetodo9);
			this.gbTotales.Controls.Add(this.lblMetodo8);
			this.gbTotales.Controls.Add(this.lblMetodo7);
			this.gbTotales.Controls.Add(this.lblMetodoPago9);
			this.gbTotales.Controls.Add(this.lblMetodoPago8);
			this.gbTotales.Controls.Add(this.lblMetodoPago7);
			this.gbTotales.Controls.Add(this.lblMetodo6);
			this.gbTotales.Controls.Add(this.lblMetodo11);
			this.gbTotales.Controls.Add(this.lblMetodoPago11);
			this.gbTotales.Controls.Add(this.lblMetodoPago6);
			this.gbTotales.Controls.Add(this.lblMetodo5);
			this.gbTotales.Controls.Add(this.lblMetodoPago5);
			this.gbTotales.Controls.Add(this.lblMetodo4);
			this.gbTotales.Controls.Add(this.lblMetodoPago4);
			this.gbTotales.Controls.Add(this.lblMetodo3);
			this.gbTotales.Controls.Add(this.lblMetodoPago3);
			this.gbTotales.Controls.Add(this.lblMetodo2);
			this.gbTotales.Controls.Add(this.lblMetodoPago2);
			this.gbTotales.Controls.Add(this.lblMetodo1);
			this.gbTotales.Controls.Add(this.lblMetodoPago1);
			this.gbTotales.Controls.Add(this.lblVentaAbonada);
			this.gbTotales.Controls.Add(this.label14);
			this.gbTotales.Controls.Add(this.label15);
			this.gbTotales.Location = new global::System.Drawing.Point(875, 12);
			this.gbTotales.Name = "gbTotales";
			this.gbTotales.Size = new global::System.Drawing.Size(283, 503);
			this.gbTotales.TabIndex = 699;
			this.gbTotales.TabStop = false;
			this.gbTotales.Text = "Totales";

			// 
			// lblVentaNeta
			// 
			this.lblVentaNeta.AutoSize = true;
			this.lblVentaNeta.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblVentaNeta.ForeColor = Color.Green;
			this.lblVentaNeta.Location = new global::System.Drawing.Point(11, 338);
			this.lblVentaNeta.Name = "lblVentaNeta";
			this.lblVentaNeta.Size = new global::System.Drawing.Size(59, 20);
			this.lblVentaNeta.TabIndex = 691;
			this.lblVentaNeta.Text = "$ 0.00";

			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label23.ForeColor = Color.Green;
			this.label23.Location = new global::System.Drawing.Point(7, 314);
			this.label23.Name = "label23";
			this.label23.Size = new global::System.Drawing.Size(105, 20);
			this.label23.TabIndex = 690;
			this.label23.Text = "Venta Neta:";

			// 
			// CCostoVenta
			// 
			this.CCostoVenta.HeaderText = "Costo de Venta";
			this.CCostoVenta.Name = "CCostoVenta";
			this.CCostoVenta.ReadOnly = true;

			// 
			// lblImporte
			// 
			this.lblImporte.AutoSize = true;
			this.lblImporte.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblImporte.Location = new global::System.Drawing.Point(126, 16);
			this.lblImporte.Name = "lblImporte";
			this.lblImporte.Size = new global::System.Drawing.Size(59, 20);
			this.lblImporte.TabIndex = 689;
			this.lblImporte.Text = "$ 0.00";

			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label19.Location = new global::System.Drawing.Point(7, 59);
			this.label19.Name = "label19";
			this.label19.Size = new global::System.Drawing.Size(115, 20);
			this.label19.TabIndex = 688;
			this.label19.Text = "Total Ingreso";

			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label20.Location = new global::System.Drawing.Point(6, 58);
			this.label20.Name = "label20";
			this.label20.Size = new global::System.Drawing.Size(0, 20);
			this.label20.TabIndex = 687;

			// 
			// lblIngreso
			// 
			this.lblIngreso.AutoSize = true;
			this.lblIngreso.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblIngreso.Location = new global::System.Drawing.Point(124, 59);
			this.lblIngreso.Name = "lblIngreso";
			this.lblIngreso.Size = new global::System.Drawing.Size(59, 20);
			this.lblIngreso.TabIndex = 686;
			this.lblIngreso.Text = "$ 0.00";

			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label18.Location = new global::System.Drawing.Point(6, 37);
			this.label18.Name = "label18";
			this.label18.Size = new global::System.Drawing.Size(81, 20);
			this.label18.TabIndex = 685;
			this.label18.Text = "Servicios";

			// 
			// lblServicio
			// 
			this.lblServicio.AutoSize = true;
			this.lblServicio.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblServicio.Location = new global::System.Drawing.Point(124, 37);
			this.lblServicio.Name = "lblServicio";
			this.lblServicio.Size = new global::System.Drawing.Size(59, 20);
			this.lblServicio.TabIndex = 684;
			this.lblServicio.Text = "$ 0.00";

			// 
			// lblRestante
			// 
			this.lblRestante.AutoSize = true;
			this.lblRestante.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblRestante.ForeColor = Color.Brown;
			this.lblRestante.Location = new global::System.Drawing.Point(11, 480);
			this.lblRestante.Name = "lblRestante";
			this.lblRestante.Size = new global::System.Drawing.Size(59, 20);
			this.lblRestante.TabIndex = 683;
			this.lblRestante.Text = "$ 0.00";

			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label17.ForeColor = Color.Brown;
			this.label17.Location = new global::System.Drawing.Point(10, 453);
			this.label17.Name = "label17";
			this.label17.Size = new global::System.Drawing.Size(171, 20);
			this.label17.TabIndex = 682;
			this.label17.Text = "Cuentas por Cobrar:";

			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label13.Location = new global::System.Drawing.Point(7, 83);
			this.label13.Name = "label13";
			this.label13.Size = new global::System.Drawing.Size(178, 20);
			this.label13.TabIndex = 681;
			this.label13.Text = "Desglose de abonos:";

			// 
			// lblMetodo9
			// 
			this.lblMetodo9.AutoSize = true;
			this.lblMetodo9.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodo9.Location = new global::System.Drawing.Point(6, 365);
			this.lblMetodo9.Name = "lblMetodo9";
			this.lblMetodo9.Size = new global::System.Drawing.Size(55, 16);
			this.lblMetodo9.TabIndex = 680;
			this.lblMetodo9.Text = "Abonos";

			// 
			// lblMetodo8
			// 
			this.lblMetodo8.AutoSize = true;
			this.lblMetodo8.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodo8.Location = new global::System.Drawing.Point(8, 270);
			this.lblMetodo8.Name = "lblMetodo8";
			this.lblMetodo8.Size = new global::System.Drawing.Size(55, 16);
			this.lblMetodo8.TabIndex = 680;
			this.lblMetodo8.Text = "Abonos";

			// 
			// lblMetodo7
			// 
			this.lblMetodo7.AutoSize = true;
			this.lblMetodo7.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodo7.Location = new global::System.Drawing.Point(8, 248);
			this.lblMetodo7.Name = "lblMetodo7";
			this.lblMetodo7.Size = new global::System.Drawing.Size(55, 16);
			this.lblMetodo7.TabIndex = 680;
			this.lblMetodo7.Text = "Abonos";

			// 
			// lblMetodoPago9
			// 
			this.lblMetodoPago9.AutoSize = true;
			this.lblMetodoPago9.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodoPago9.Location = new global::System.Drawing.Point(127, 365);
			this.lblMetodoPago9.Name = "lblMetodoPago9";
			this.lblMetodoPago9.Size = new global::System.Drawing.Size(42, 16);
			this.lblMetodoPago9.TabIndex = 679;
			this.lblMetodoPago9.Text = "$ 0.00";

			// 
			// lblMetodoPago8
			// 
			this.lblMetodoPago8.AutoSize = true;
			this.lblMetodoPago8.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodoPago8.Location = new global::System.Drawing.Point(129, 270);
			this.lblMetodoPago8.Name = "lblMetodoPago8";
			this.lblMetodoPago8.Size = new global::System.Drawing.Size(42, 16);
			this.lblMetodoPago8.TabIndex = 679;
			this.lblMetodoPago8.Text = "$ 0.00";

			// 
			// lblMetodoPago7
			// 
			this.lblMetodoPago7.AutoSize = true;
			this.lblMetodoPago7.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodoPago7.Location = new global::System.Drawing.Point(129, 248);
			this.lblMetodoPago7.Name = "lblMetodoPago7";
			this.lblMetodoPago7.Size = new global::System.Drawing.Size(42, 16);
			this.lblMetodoPago7.TabIndex = 679;
			this.lblMetodoPago7.Text = "$ 0.00";

			// 
			// lblMetodo6
			// 
			this.lblMetodo6.AutoSize = true;
			this.lblMetodo6.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodo6.Location = new global::System.Drawing.Point(8, 226);
			this.lblMetodo6.Name = "lblMetodo6";
			this.lblMetodo6.Size = new global::System.Drawing.Size(55, 16);
			this.lblMetodo6.TabIndex = 678;
			this.lblMetodo6.Text = "Abonos";

			// 
			// lblMetodoPago6
			// 
			this.lblMetodoPago6.AutoSize = true;
			this.lblMetodoPago6.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodoPago6.Location = new global::System.Drawing.Point(129, 226);
			this.lblMetodoPago6.Name = "lblMetodoPago6";
			this.lblMetodoPago6.Size = new global::System.Drawing.Size(42, 16);
			this.lblMetodoPago6.TabIndex = 677;
			this.lblMetodoPago6.Text = "$ 0.00";

			// 
			// lblMetodo5
			// 
			this.lblMetodo5.AutoSize = true;
			this.lblMetodo5.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodo5.Location = new global::System.Drawing.Point(8, 204);
			this.lblMetodo5.Name = "lblMetodo5";
			this.lblMetodo5.Size = new global::System.Drawing.Size(55, 16);
			this.lblMetodo5.TabIndex = 676;
			this.lblMetodo5.Text = "Abonos";

			// 
			// lblMetodoPago5
			// 
			this.lblMetodoPago5.AutoSize = true;
			this.lblMetodoPago5.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodoPago5.Location = new global::System.Drawing.Point(129, 204);
			this.lblMetodoPago5.Name = "lblMetodoPago5";
			this.lblMetodoPago5.Size = new global::System.Drawing.Size(42, 16);
			this.lblMetodoPago5.TabIndex = 675;
			this.lblMetodoPago5.Text = "$ 0.00";

			// 
			// lblMetodo4
			// 
			this.lblMetodo4.AutoSize = true;
			this.lblMetodo4.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodo4.Location = new global::System.Drawing.Point(8, 182);
			this.lblMetodo4.Name = "lblMetodo4";
			this.lblMetodo4.Size = new global::System.Drawing.Size(55, 16);
			this.lblMetodo4.TabIndex = 674;
			this.lblMetodo4.Text = "Abonos";

			// 
			// lblMetodoPago4
			// 
			this.lblMetodoPago4.AutoSize = true;
			this.lblMetodoPago4.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodoPago4.Location = new global::System.Drawing.Point(129, 182);
			this.lblMetodoPago4.Name = "lblMetodoPago4";
			this.lblMetodoPago4.Size = new global::System.Drawing.Size(42, 16);
			this.lblMetodoPago4.TabIndex = 673;
			this.lblMetodoPago4.Text = "$ 0.00";

			// 
			// lblMetodo3
			// 
			this.lblMetodo3.AutoSize = true;
			this.lblMetodo3.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodo3.Location = new global::System.Drawing.Point(8, 160);
			this.lblMetodo3.Name = "lblMetodo3";
			this.lblMetodo3.Size = new global::System.Drawing.Size(55, 16);
			this.lblMetodo3.TabIndex = 672;
			this.lblMetodo3.Text = "Abonos";

			// 
			// lblMetodoPago3
			// 
			this.lblMetodoPago3.AutoSize = true;
			this.lblMetodoPago3.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodoPago3.Location = new global::System.Drawing.Point(129, 160);
			this.lblMetodoPago3.Name = "lblMetodoPago3";
			this.lblMetodoPago3.Size = new global::System.Drawing.Size(42, 16);
			this.lblMetodoPago3.TabIndex = 671;
			this.lblMetodoPago3.Text = "$ 0.00";

			// 
			// lblMetodo2
			// 
			this.lblMetodo2.AutoSize = true;
			this.lblMetodo2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodo2.Location = new global::System.Drawing.Point(8, 138);
			this.lblMetodo2.Name = "lblMetodo2";
			this.lblMetodo2.Size = new global::System.Drawing.Size(55, 16);
			this.lblMetodo2.TabIndex = 670;
			this.lblMetodo2.Text = "Abonos";

			// 
			// lblMetodoPago2
			// 
			this.lblMetodoPago2.AutoSize = true;
			this.lblMetodoPago2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodoPago2.Location = new global::System.Drawing.Point(129, 138);
			this.lblMetodoPago2.Name = "lblMetodoPago2";
			this.lblMetodoPago2.Size = new global::System.Drawing.Size(42, 16);
			this.lblMetodoPago2.TabIndex = 669;
			this.lblMetodoPago2.Text = "$ 0.00";

			// 
			// lblMetodo1
			// 
			this.lblMetodo1.AutoSize = true;
			this.lblMetodo1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodo1.Location = new global::System.Drawing.Point(8, 116);
			this.lblMetodo1.Name = "lblMetodo1";
			this.lblMetodo1.Size = new global::System.Drawing.Size(55, 16);
			this.lblMetodo1.TabIndex = 668;
			this.lblMetodo1.Text = "Abonos";

			// 
			// lblMetodoPago1
			// 
			this.lblMetodoPago1.AutoSize = true;
			this.lblMetodoPago1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodoPago1.Location = new global::System.Drawing.Point(129, 116);
			this.lblMetodoPago1.Name = "lblMetodoPago1";
			this.lblMetodoPago1.Size = new global::System.Drawing.Size(42, 16);
			this.lblMetodoPago1.TabIndex = 667;
			this.lblMetodoPago1.Text = "$ 0.00";

			// 
			// lblMetodo11
			// 
			this.lblMetodo11.AutoSize = true;
			this.lblMetodo11.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodo11.Location = new global::System.Drawing.Point(8, 295);
			this.lblMetodo11.Name = "lblMetodo11";
			this.lblMetodo11.Size = new global::System.Drawing.Size(55, 16);
			this.lblMetodo11.TabIndex = 680;
			this.lblMetodo11.Text = "Abonos";

			// 
			// lblMetodoPago11
			// 
			this.lblMetodoPago11.AutoSize = true;
			this.lblMetodoPago11.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodoPago11.Location = new global::System.Drawing.Point(129, 295);
			this.lblMetodoPago11.Name = "lblMetodoPago11";
			this.lblMetodoPago11.Size = new global::System.Drawing.Size(42, 16);
			this.lblMetodoPago11.TabIndex = 679;
			this.lblMetodoPago11.Text = "$ 0.00";

			// 
			// lblVentaAbonada
			// 
			this.lblVentaAbonada.AutoSize = true;
			this.lblVentaAbonada.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblVentaAbonada.ForeColor = SystemColors.HotTrack;
			this.lblVentaAbonada.Location = new global::System.Drawing.Point(11, 432);
			this.lblVentaAbonada.Name = "lblVentaAbonada";
			this.lblVentaAbonada.Size = new global::System.Drawing.Size(59, 20);
			this.lblVentaAbonada.TabIndex = 665;
			this.lblVentaAbonada.Text = "$ 0.00";

			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label14.Location = new global::System.Drawing.Point(6, 16);
			this.label14.Name = "label14";
			this.label14.Size = new global::System.Drawing.Size(57, 20);
			this.label14.TabIndex = 664;
			this.label14.Text = "Venta";

			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label15.ForeColor = SystemColors.HotTrack;
			this.label15.Location = new global::System.Drawing.Point(7, 412);
			this.label15.Name = "label15";
			this.label15.Size = new global::System.Drawing.Size(236, 20);
			this.label15.TabIndex = 662;
			this.label15.Text = "Venta con Saldo Promoción:";

			// 
			// rectangleShape1
			// 
			this.rectangleShape1.FillColor = Color.OrangeRed;
			this.rectangleShape1.FillStyle = global::Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
			this.rectangleShape1.Location = new global::System.Drawing.Point(6, 127);
			this.rectangleShape1.Name = "rectangleShape1";
			this.rectangleShape1.Size = new global::System.Drawing.Size(21, 19);

			// 
			// rectangleShape2
			// 
			this.rectangleShape2.FillColor = Color.Yellow;
			this.rectangleShape2.FillStyle = global::Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
			this.rectangleShape2.Location = new global::System.Drawing.Point(143, 118);
			this.rectangleShape2.Name = "rectangleShape2";
			this.rectangleShape2.Size = new global::System.Drawing.Size(22, 19);

			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.groupBox2.Controls.Add(this.label21);
			this.groupBox2.Controls.Add(this.Barra);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.shapeContainer2);
			this.groupBox2.Location = new global::System.Drawing.Point(872, 521);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new global::System.Drawing.Size(286, 214);
			this.groupBox2.TabIndex = 701;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Información";
			this.groupBox2.Visible = false;

			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new global::System.Drawing.Point(65, 79);
			this.label21.Name = "label21";
			this.label21.Size = new global::System.Drawing.Size(216, 39);
			this.label21.TabIndex = 699;
			this.label21.Text = "Los pedidos señalados \r\nen Gris Son pedidos con factura Cancelada \r\nse pueden refacturar.\r\n";

			// 
			// shapeContainer2
			// 
			this.shapeContainer2.Location = new global::System.Drawing.Point(3, 16);
			this.shapeContainer2.Margin = new global::System.Windows.Forms.Padding(0);
			this.shapeContainer2.Name = "shapeContainer2";
			this.shapeContainer2.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[]
			{
				this.rectangleShape4, this.rectangleShape3, this.rectangleShape2, this.rectangleShape1
			});
			this.shapeContainer2.Size = new global::System.Drawing.Size(280, 195);
			this.shapeContainer2.TabIndex = 464;
			this.shapeContainer2.TabStop = false;

			// 
			// rectangleShape4
			// 
			this.rectangleShape4.FillColor = Color.Gray;
			this.rectangleShape4.FillStyle = global::Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
			this.rectangleShape4.Location = new global::System.Drawing.Point(25, 69);
			this.rectangleShape4.Name = "rectangleShape4";
			this.rectangleShape4.Size = new global::System.Drawing.Size(21, 20);

			// 
			// rectangleShape3
			// 
			this.rectangleShape3.FillColor = SystemColors.MenuHighlight;
			this.rectangleShape3.FillStyle = global::Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
			this.rectangleShape3.Location = new global::System.Drawing.Point(21, 21);
			this.rectangleShape3.Name = "rectangleShape3";
			this.rectangleShape3.Size = new global::System.Drawing.Size(22, 19);

			// 
			// dgvcIdPedido
			// 
			this.dgvcIdPedido.HeaderText = "Id";
			this.dgvcIdPedido.Name = "dgvcIdPedido";
			this.dgvcIdPedido.ReadOnly = true;
			this.dgvcIdPedido.Visible = false;

			// 
			// dgvcIdPersonalizado
			// 
			this.dgvcIdPersonalizado.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvcIdPersonalizado.HeaderText = "ID";
			this.dgvcIdPersonalizado.Name = "dgvcIdPersonalizado";
			this.dgvcIdPersonalizado.ReadOnly = true;
			this.dgvcIdPersonalizado.Width = 43;

			// 
			// dgvcIdPadre
			// 
			this.dgvcIdPadre.HeaderText = "IdPadre";
			this.dgvcIdPadre.Name = "dgvcIdPadre";
			this.dgvcIdPadre.ReadOnly = true;
			this.dgvcIdPadre.Visible = false;

			// 
			// Coordenadas
			// 
			this.Coordenadas.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.Coordenadas.HeaderText = "Coordenadas";
			this.Coordenadas.Name = "Coordenadas";
			this.Coordenadas.ReadOnly = true;
			this.Coordenadas.Visible = false;
			this.Coordenadas.Width = 95;

			// 
			// fecha
			// 
			this.fecha.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.fecha.HeaderText = "Fecha Registrada";
			this.fecha.Name = "fecha";
			this.fecha.ReadOnly = true;
			this.fecha.ToolTipText = "Última Fecha Registrada.";
			this.fecha.Width = 106;

			// 
			// TipoDeVenta
			// 
			this.TipoDeVenta.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.TipoDeVenta.HeaderText = "Tipo De Venta";
			this.TipoDeVenta.Name = "TipoDeVenta";
			this.TipoDeVenta.ReadOnly = true;
			this.TipoDeVenta.Width = 93;

			// 
			// sucursal
			// 
			this.sucursal.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.sucursal.HeaderText = "Sucursal";
			this.sucursal.Name = "sucursal";
			this.sucursal.ReadOnly = true;
			this.sucursal.Width = 73;

			// 
			// nomCliente
			// 
			this.nomCliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.nomCliente.HeaderText = "Cliente";
			this.nomCliente.Name = "nomCliente";
			this.nomCliente.ReadOnly = true;
			this.nomCliente.Resizable = DataGridViewTriState.False;
			this.nomCliente.Width = 64;

			// 
			// Vendedor
			// 
			this.Vendedor.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.Vendedor.HeaderText = "Vendedor";
			this.Vendedor.Name = "Vendedor";
			this.Vendedor.ReadOnly = true;
			this.Vendedor.Width = 78;

			// 
			// Usuario
			// 
			this.Usuario.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.Usuario.HeaderText = "Usuario";
			this.Usuario.Name = "Usuario";
			this.Usuario.ReadOnly = true;
			this.Usuario.Width = 68;

			// 
			// dgvcImporte
			// 
			this.dgvcImporte.HeaderText = "Importe del Pedido";
			this.dgvcImporte.Name = "dgvcImporte";
			this.dgvcImporte.ReadOnly = true;

			// 
			// dgvcServicio
			// 
			this.dgvcServicio.HeaderText = "Cargo por Servicio";
			this.dgvcServicio.Name = "dgvcServicio";
			this.dgvcServicio.ReadOnly = true;

			// 
			// dgvcPrecioTotal
			// 
			this.dgvcPrecioTotal.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvcPrecioTotal.HeaderText = "Precio Total";
			this.dgvcPrecioTotal.Name = "dgvcPrecioTotal";
			this.dgvcPrecioTotal.ReadOnly = true;
			this.dgvcPrecioTotal.Width = 82;

			// 
			// dgvcTipoPrecioPedido
			// 
			this.dgvcTipoPrecioPedido.HeaderText = "Tipo De Precio";
			this.dgvcTipoPrecioPedido.Name = "dgvcTipoPrecioPedido";
			this.dgvcTipoPrecioPedido.ReadOnly = true;

			// 
			// metodo
			// 
			this.metodo.HeaderText = "Método de Pago";
			this.metodo.Name = "metodo";
			this.metodo.ReadOnly = true;

			// 
			// dgvcEfectivo
			// 
			this.dgvcEfectivo.HeaderText = "Efectivo";
			this.dgvcEfectivo.Name = "dgvcEfectivo";
			this.dgvcEfectivo.ReadOnly = true;

			// 
			// dgvcDebito
			// 
			this.dgvcDebito.HeaderText = "Tarjeta de Débito";
			this.dgvcDebito.Name = "dgvcDebito";
			this.dgvcDebito.ReadOnly = true;

			// 
			// dgvcCredito
			// 
			this.dgvcCredito.HeaderText = "Tarjeta de Crédito";
			this.dgvcCredito.Name = "dgvcCredito";
			this.dgvcCredito.ReadOnly = true;

			// 
			// dgvcSaldoMembresia
			// 
			this.dgvcSaldoMembresia.HeaderText = "Saldo Membresía";
			this.dgvcSaldoMembresia.Name = "dgvcSaldoMembresia";
			this.dgvcSaldoMembresia.ReadOnly = true;

			// 
			// dgvcTransferencia
			// 
			this.dgvcTransferencia.HeaderText = "Transferencia";
			this.dgvcTransferencia.Name = "dgvcTransferencia";
			this.dgvcTransferencia.ReadOnly = true;

			// 
			// dgvcCheque
			// 
			this.dgvcCheque.HeaderText = "Cheque";
			this.dgvcCheque.Name = "dgvcCheque";
			this.dgvcCheque.ReadOnly = true;

			// 
			// dgvcNotaDeCredito
			// 
			this.dgvcNotaDeCredito.HeaderText = "Nota de Crédito";
			this.dgvcNotaDeCredito.Name = "dgvcNotaDeCredito";
			this.dgvcNotaDeCredito.ReadOnly = true;

			// 
			// dgvcAMEX
			// 
			this.dgvcAMEX.HeaderText = "AMEX";
			this.dgvcAMEX.Name = "dgvcAMEX";
			this.dgvcAMEX.ReadOnly = true;

			// 
			// dgvcSaldoPromocion
			// 
			this.dgvcSaldoPromocion.HeaderText = "Saldo Promocion";
			this.dgvcSaldoPromocion.Name = "dgvcSaldoPromocion";
			this.dgvcSaldoPromocion.ReadOnly = true;

			// 
			// dgvcsaldodevolucion
			// 
			this.dgvcsaldodevolucion.HeaderText = "Saldo Devolución";
			this.dgvcsaldodevolucion.Name = "dgvcsaldodevolucion";
			this.dgvcsaldodevolucion.ReadOnly = true;

			// 
			// PrecioRestante
			// 
			this.PrecioRestante.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.PrecioRestante.HeaderText = "Restante";
			this.PrecioRestante.Name = "PrecioRestante";
			this.PrecioRestante.ReadOnly = true;
			this.PrecioRestante.Width = 75;

			// 
			// dgvcStatus
			// 
			this.dgvcStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvcStatus.HeaderText = "Estado";
			this.dgvcStatus.Name = "dgvcStatus";
			this.dgvcStatus.ReadOnly = true;
			this.dgvcStatus.Resizable = DataGridViewTriState.False;
			this.dgvcStatus.Width = 65;

			// 
			// Canal
			// 
			this.Canal.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.Canal.HeaderText = "Canal";
			this.Canal.Name = "Canal";
			this.Canal.ReadOnly = true;
			this.Canal.Resizable = DataGridViewTriState.False;
			this.Canal.Width = 59;

			// 
			// Productos
			// 
			this.Productos.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.Productos.HeaderText = "Productos";
			this.Productos.Name = "Productos";
			this.Productos.ReadOnly = true;
			this.Productos.Width = 61;

			// 
			// fechaLiquidacion
			// 
			this.fechaLiquidacion.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.fechaLiquidacion.HeaderText = "Fecha de Liquidación";
			this.fechaLiquidacion.Name = "fechaLiquidacion";
			this.fechaLiquidacion.ReadOnly = true;
			this.fechaLiquidacion.Width = 123;

			// 
			// tipoFacturacion
			// 
			this.tipoFacturacion.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.tipoFacturacion.HeaderText = "Tipo de Facturación";
			this.tipoFacturacion.Name = "tipoFacturacion";
			this.tipoFacturacion.ReadOnly = true;
			this.tipoFacturacion.Width = 116;

			// 
			// folio
			// 
			this.folio.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			dataGridViewCellStyle.Format = "N2";
			dataGridViewCellStyle.NullValue = null;
			this.folio.DefaultCellStyle = dataGridViewCellStyle;
			this.folio.HeaderText = "# Folio";
			this.folio.Name = "folio";
			this.folio.ReadOnly = true;
			this.folio.Width = 60;

			// 
			// idCliente
			// 
			this.idCliente.HeaderText = "idCliente";
			this.idCliente.Name = "idCliente";
			this.idCliente.ReadOnly = true;
			this.idCliente.Visible = false;

			// 
			// dgcEmail
			// 
			this.dgcEmail.HeaderText = "Email";
			this.dgcEmail.Name = "dgcEmail";
			this.dgcEmail.ReadOnly = true;
			this.dgcEmail.Visible = false;

			// 
			// dgcRFC
			// 
			this.dgcRFC.HeaderText = "RFC";
			this.dgcRFC.Name = "dgcRFC";
			this.dgcRFC.ReadOnly = true;
			this.dgcRFC.Visible = false;

			// 
			// dgcCalle
			// 
			this.dgcCalle.HeaderText = "Calle";
			this.dgcCalle.Name = "dgcCalle";
			this.dgcCalle.ReadOnly = true;
			this.dgcCalle.Visible = false;

			// 
			// dgcExterior
			// 
			this.dgcExterior.HeaderText = "Exterior";
			this.dgcExterior.Name = "dgcExterior";
			this.dgcExterior.ReadOnly = true;
			this.dgcExterior.Visible = false;

			// 
			// dgcInterior
			// 
			this.dgcInterior.HeaderText = "Interior";
			this.dgcInterior.Name = "dgcInterior";
			this.dgcInterior.ReadOnly = true;
			this.dgcInterior.Visible = false;

			// 
			// dgcColonia
			// 
			this.dgcColonia.HeaderText = "Colonia";
			this.dgcColonia.Name = "dgcColonia";
			this.dgcColonia.ReadOnly = true;
			this.dgcColonia.Visible = false;

			// 
			// dgcMunicipio
			// 
			this.dgcMunicipio.HeaderText = "Municipio";
			this.dgcMunicipio.Name = "dgcMunicipio";
			this.dgcMunicipio.ReadOnly = true;
			this.dgcMunicipio.Visible = false;

			// 
			// dgcEstado
			// 
			this.dgcEstado.HeaderText = "Estado";
			this.dgcEstado.Name = "dgcEstado";
			this.dgcEstado.ReadOnly = true;
			this.dgcEstado.Visible = false;

			// 
			// dgCP
			// 
			this.dgCP.HeaderText = "Código Postal";
			this.dgCP.Name = "dgCP";
			this.dgCP.ReadOnly = true;
			this.dgCP.Visible = false;

			// 
			// dgcRazonSoc
			// 
			this.dgcRazonSoc.HeaderText = "Razón Social";
			this.dgcRazonSoc.Name = "dgcRazonSoc";
			this.dgcRazonSoc.ReadOnly = true;
			this.dgcRazonSoc.Visible = false;

			// 
			// dgcSucursalId
			// 
			this.dgcSucursalId.HeaderText = "SucursalId";
			this.dgcSucursalId.Name = "dgcSucursalId";
			this.dgcSucursalId.ReadOnly = true;
			this.dgcSucursalId.Visible = false;

			// 
			// dgvcTraspaso
			// 
			this.dgvcTraspaso.HeaderText = "Traspaso al Almacén";
			this.dgvcTraspaso.Name = "dgvcTraspaso";
			this.dgvcTraspaso.ReadOnly = true;

			// 
			// dgvcCostoPedido
			// 
			this.dgvcCostoPedido.HeaderText = "CostoPedido";
			this.dgvcCostoPedido.Name = "dgvcCostoPedido";
			this.dgvcCostoPedido.ReadOnly = true;
			this.dgvcCostoPedido.Visible = false;

			// 
			// lblMetodo10
			// 
			this.lblMetodo10.AutoSize = true;
			this.lblMetodo10.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodo10.Location = new global::System.Drawing.Point(7, 390);
			this.lblMetodo10.Name = "lblMetodo10";
			this.lblMetodo10.Size = new global::System.Drawing.Size(55, 16);
			this.lblMetodo10.TabIndex = 694;
			this.lblMetodo10.Text = "Abonos";
			// 
			// lblMetodoPago10
			// 
			this.lblMetodoPago10.AutoSize = true;
			this.lblMetodoPago10.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMetodoPago10.Location = new global::System.Drawing.Point(128, 390);
			this.lblMetodoPago10.Name = "lblMetodoPago10";
			this.lblMetodoPago10.Size = new global::System.Drawing.Size(42, 16);
			this.lblMetodoPago10.TabIndex = 695;
			this.lblMetodoPago10.Text = "$ 0.00";

			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(1170, 742);
			base.Controls.Add(this.dgvPedidos);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.gbTotales);
			base.Controls.Add(this.gbFiltros);
			base.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.MinimumSize = new global::System.Drawing.Size(1186, 700);
			base.Name = "listar_pedidos1";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Búsqueda de Pedidos";
			((global::System.ComponentModel.ISupportInitialize)this.dgvPedidos).EndInit();
			this.gbFiltros.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.gbFechaReg.ResumeLayout(false);
			this.gbFechaReg.PerformLayout();
			this.gbFechaLiq.ResumeLayout(false);
			this.gbFechaLiq.PerformLayout();
			this.gbTotales.ResumeLayout(false);
			this.gbTotales.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
