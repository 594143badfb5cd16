/*
 * A Windows Forms window for reviewing orders. It shows a read-only, full-row-select grid with a
 * hidden coordinates column, plus filter inputs: branch and agent text boxes, a status drop-down,
 * and a date range whose pickers start disabled. Every control is built and placed by
 * InitializeComponent, which the constructor runs once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra.Pedidos1
{
    public class pedidos_negados : Form
    {
        public pedidos_negados()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loops over the form's direct child controls only, so just txtSucursal and txtAgente are
        /// emptied. The status combo box, range check box and date pickers keep their values.
        /// </summary>
        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            foreach (Control t in Controls)
                if (t is TextBox)
                    t.Text = "";
        }

        #region Administración designer

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container can be null, so it is disposed only when present. Base
            // disposal always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (pedidos_negados));
            dgvPedidos = new DataGridView();
            ID = new DataGridViewTextBoxColumn();
            Coordenadas = new DataGridViewTextBoxColumn();
            fecha = new DataGridViewTextBoxColumn();
            nomAgente = new DataGridViewTextBoxColumn();
            Status = new DataGridViewTextBoxColumn();
            Marca = new DataGridViewTextBoxColumn();
            Producto = new DataGridViewButtonColumn();
            btnVerAgente = new Button();
            cbStatus = new ComboBox();
            btnExportExcel = new Button();
            cbRango = new CheckBox();
            label5 = new Label();
            label3 = new Label();
            dtpHasta = new DateTimePicker();
            dtpDesde = new DateTimePicker();
            btnVerSucursal = new Button();
            label2 = new Label();
            txtSucursal = new TextBox();
            btnRefresh = new Button();
            label1 = new Label();
            txtAgente = new TextBox();
            btnLimpiar = new Button();
            ((ISupportInitialize) (dgvPedidos)).BeginInit();
            SuspendLayout();
            // 
            // dgvPedidos
            // 
            dgvPedidos.AllowUserToAddRows = false;
            dgvPedidos.AllowUserToDeleteRows = false;
            dgvPedidos.AllowUserToResizeRows = false;
            dgvPedidos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvPedidos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPedidos.Columns.AddRange(new DataGridViewColumn[]
            {ID, Coordenadas, fecha, nomAgente, Status, Marca, Producto});
            dgvPedidos.Location = new Point(12, 118);
            dgvPedidos.Name = "dgvPedidos";
            dgvPedidos.ReadOnly = true;
            dgvPedidos.RowHeadersVisible = false;
            dgvPedidos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPedidos.Size = new Size(625, 337);
            dgvPedidos.TabIndex = 667;
            // 
            // ID
            // 
            ID.HeaderText = "ID";
            ID.Name = "ID";
            ID.ReadOnly = true;
            ID.Width = 40;
            // 
            // Coordenadas
            // 
            Coordenadas.HeaderText = "Coordenadas";
            Coordenadas.Name = "Coordenadas";
            Coordenadas.ReadOnly = true;
            Coordenadas.Visible = false;
            // 
            // fecha
            // 
            fecha.HeaderText = "Fecha Registrada";
            fecha.Name = "fecha";
            fecha.ReadOnly = true;
            fecha.ToolTipText = "Última Fecha Registrada.";
            // 
            // nomAgente
            // 
            nomAgente.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            nomAgente.HeaderText = "Agente";
            nomAgente.Name = "nomAgente";
            nomAgente.ReadOnly = true;
            // 
            // Status
            // 
            Status.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Status.HeaderText = "Estado";
            Status.Name = "Status";
            Status.ReadOnly = true;
            Status.Resizable = DataGridViewTriState.False;
            Status.Width = 65;
            // 
            // Marca
            // 
            Marca.HeaderText = "Marca";
            Marca.Name = "Marca";
            Marca.ReadOnly = true;
            // 
            // Producto
            // 
            Producto.HeaderText = "Producto";
            Producto.Name = "Producto";
            Producto.ReadOnly = true;
            Producto.Width = 60;
            // 
            // btnVerAgente
            // 
            btnVerAgente.BackgroundImage = global::Hydra.Properties.Resources.eye;
            btnVerAgente.BackgroundImageLayout = ImageLayout.Stretch;
            btnVerAgente.Location = new Point(277, 38);
            btnVerAgente.Name = "btnVerAgente";
            btnVerAgente.Size = new Size(25, 25);
            btnVerAgente.TabIndex = 674;
            btnVerAgente.UseVisualStyleBackColor = true;
            // 
            // cbStatus
            // 
            cbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cbStatus.Font = new Font("Microsoft Sans Serif", 13F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cbStatus.ForeColor = SystemColors.ControlText;
            cbStatus.FormattingEnabled = true;
            cbStatus.Items.AddRange(new object[] {"TODOS", "Activo", "Inactivo", "Borrado", "Solicitado"});
            cbStatus.Location = new Point(166, 74);
            cbStatus.Name = "cbStatus";
            cbStatus.Size = new Size(136, 28);
            cbStatus.TabIndex = 686;
            // 
            // btnExportExcel
            // 
            btnExportExcel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnExportExcel.BackgroundImage = global::Hydra.Properties.Resources.export_excel1;
            btnExportExcel.BackgroundImageLayout = ImageLayout.Stretch;
            btnExportExcel.Location = new Point(526, 65);
            btnExportExcel.Name = "btnExportExcel";
            btnExportExcel.Size = new Size(47, 47);
            btnExportExcel.TabIndex = 684;
            btnExportExcel.UseVisualStyleBackColor = true;
            // 
            // cbRango
            // 
            cbRango.AutoSize = true;
            cbRango.Location = new Point(305, 24);
            cbRango.Name = "cbRango";
            cbRango.Size = new Size(15, 14);
            cbRango.TabIndex = 675;
            cbRango.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            label5.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            label5.AutoSize = true;
            label5.Location = new Point(326, 35);
            label5.Name = "label5";
            label5.Size = new Size(38, 13);
            label5.TabIndex = 683;
            label5.Text = "Hasta:\r\n";
            // 
            // label3
            // 
            label3.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            label3.AutoSize = true;
            label3.Location = new Point(320, 11);
            label3.Name = "label3";
            label3.Size = new Size(41, 13);
            label3.TabIndex = 682;
            label3.Text = "Desde:\r\n";
            // 
            // dtpHasta
            // 
            dtpHasta.Enabled = false;
            dtpHasta.Location = new Point(365, 33);
            dtpHasta.Name = "dtpHasta";
            dtpHasta.Size = new Size(200, 20);
            dtpHasta.TabIndex = 677;
            // 
            // dtpDesde
            // 
            dtpDesde.Enabled = false;
            dtpDesde.Location = new Point(365, 7);
            dtpDesde.Name = "dtpDesde";
            dtpDesde.Size = new Size(200, 20);
            dtpDesde.TabIndex = 676;
            // 
            // btnVerSucursal
            // 
            btnVerSucursal.BackgroundImage = global::Hydra.Properties.Resources.eye;
            btnVerSucursal.BackgroundImageLayout = ImageLayout.Stretch;
            btnVerSucursal.Location = new Point(277, 9);
            btnVerSucursal.Name = "btnVerSucursal";
            btnVerSucursal.Size = new Size(25, 25);
            btnVerSucursal.TabIndex = 672;
            btnVerSucursal.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            label2.AutoSize = true;
            label2.ForeColor = Color.Black;
            label2.Location = new Point(16, 14);
            label2.Name = "label2";
            label2.Size = new Size(51, 13);
            label2.TabIndex = 681;
            label2.Text = "Sucursal:";
            // 
            // txtSucursal
            // 
            txtSucursal.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtSucursal.Location = new Point(69, 9);
            txtSucursal.Name = "txtSucursal";
            txtSucursal.Size = new Size(202, 23);
            txtSucursal.TabIndex = 671;
            // 
            // btnRefresh
            // 
            btnRefresh.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnRefresh.BackgroundImage = global::Hydra.Properties.Resources.zoom_refresh;
            btnRefresh.BackgroundImageLayout = ImageLayout.Stretch;
            btnRefresh.Location = new Point(579, 65);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(47, 47);
            btnRefresh.TabIndex = 678;
            btnRefresh.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            label1.AutoSize = true;
            label1.ForeColor = Color.Black;
            label1.Location = new Point(16, 43);
            label1.Name = "label1";
            label1.Size = new Size(44, 13);
            label1.TabIndex = 680;
            label1.Text = "Agente:";
            // 
            // txtAgente
            // 
            txtAgente.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtAgente.Location = new Point(69, 38);
            txtAgente.Name = "txtAgente";
            txtAgente.Size = new Size(202, 23);
            txtAgente.TabIndex = 673;
            // 
            // btnLimpiar
            // 
            btnLimpiar.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnLimpiar.Image = global::Hydra.Properties.Resources.draw_eraser;
            btnLimpiar.Location = new Point(576, 7);
            btnLimpiar.Name = "btnLimpiar";
            btnLimpiar.Size = new Size(50, 47);
            btnLimpiar.TabIndex = 679;
            btnLimpiar.UseVisualStyleBackColor = true;
            btnLimpiar.Click += new EventHandler(btnLimpiar_Click);
            // 
            // pedidos_negados
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(649, 467);
            Controls.Add(btnVerAgente);
            Controls.Add(cbStatus);
            Controls.Add(btnExportExcel);
            Controls.Add(cbRango);
            Controls.Add(label5);
            Controls.Add(label3);
            Controls.Add(dtpHasta);
            Controls.Add(dtpDesde);
            Controls.Add(btnVerSucursal);
            Controls.Add(label2);
            Controls.Add(txtSucursal);
            Controls.Add(btnRefresh);
            Controls.Add(label1);
            Controls.Add(txtAgente);
            Controls.Add(btnLimpiar);
            Controls.Add(dgvPedidos);
            Icon = ((Icon) (resources.GetObject("$this.Icon")));
            MinimumSize = new Size(665, 505);
            Name = "pedidos_negados";
            Text = "Pedidos Negados";
            ((ISupportInitialize) (dgvPedidos)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// These fields stay null until InitializeComponent assigns them.
        /// </summary>
        private DataGridView dgvPedidos;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn Coordenadas;
        private DataGridViewTextBoxColumn fecha;
        private DataGridViewTextBoxColumn nomAgente;
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn Marca;
        private DataGridViewButtonColumn Producto;
        private Button btnVerAgente;
        private ComboBox cbStatus;
        private Button btnExportExcel;
        private CheckBox cbRango;
        private Label label5;
        private Label label3;
        private DateTimePicker dtpHasta;
        private DateTimePicker dtpDesde;
        private Button btnVerSucursal;
        private Label label2;
        private TextBox txtSucursal;
        private Button btnRefresh;
        private Label label1;
        private TextBox txtAgente;
        private Button btnLimpiar;
    }
}
