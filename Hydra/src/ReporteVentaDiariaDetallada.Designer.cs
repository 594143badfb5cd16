namespace Hydra
{
    partial class ReporteVentaDiariaDetallada
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbEmail = new System.Windows.Forms.GroupBox();
            this.btnEnviarEmail = new System.Windows.Forms.Button();
            this.btnVerAgentes = new System.Windows.Forms.Button();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.dgvPedidos = new System.Windows.Forms.DataGridView();
            this.dgvcConcepto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcCantidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbFiltros = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbEspecifico = new System.Windows.Forms.GroupBox();
            this.btnVerSucursal = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSucursal = new System.Windows.Forms.TextBox();
            this.gbControl = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnLimpiar = new System.Windows.Forms.Button();
            this.gbEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).BeginInit();
            this.gbFiltros.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbEspecifico.SuspendLayout();
            this.gbControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEmail
            // 
            this.gbEmail.Controls.Add(this.btnEnviarEmail);
            this.gbEmail.Controls.Add(this.btnVerAgentes);
            this.gbEmail.Controls.Add(this.txtEmail);
            this.gbEmail.Location = new System.Drawing.Point(20, 134);
            this.gbEmail.Name = "gbEmail";
            this.gbEmail.Size = new System.Drawing.Size(301, 116);
            this.gbEmail.TabIndex = 709;
            this.gbEmail.TabStop = false;
            this.gbEmail.Text = "Enviar al Email";
            // 
            // btnEnviarEmail
            // 
            this.btnEnviarEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnviarEmail.BackgroundImage = global::Hydra.Properties.Resources.email_to_friend;
            this.btnEnviarEmail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEnviarEmail.Location = new System.Drawing.Point(143, 66);
            this.btnEnviarEmail.Name = "btnEnviarEmail";
            this.btnEnviarEmail.Size = new System.Drawing.Size(48, 44);
            this.btnEnviarEmail.TabIndex = 700;
            this.btnEnviarEmail.UseVisualStyleBackColor = true;
            this.btnEnviarEmail.Click += new System.EventHandler(this.btnEnviarEmail_Click);
            // 
            // btnVerAgentes
            // 
            this.btnVerAgentes.BackgroundImage = global::Hydra.Properties.Resources.eye;
            this.btnVerAgentes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVerAgentes.Location = new System.Drawing.Point(264, 27);
            this.btnVerAgentes.Name = "btnVerAgentes";
            this.btnVerAgentes.Size = new System.Drawing.Size(25, 25);
            this.btnVerAgentes.TabIndex = 698;
            this.btnVerAgentes.UseVisualStyleBackColor = true;
            this.btnVerAgentes.Visible = false;
            // 
            // txtEmail
            // 
            this.txtEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEmail.Location = new System.Drawing.Point(9, 28);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(249, 23);
            this.txtEmail.TabIndex = 697;
            this.txtEmail.Text = "usuario@cliente.example";
            // 
            // dgvPedidos
            // 
            this.dgvPedidos.AllowUserToAddRows = false;
            this.dgvPedidos.AllowUserToDeleteRows = false;
            this.dgvPedidos.AllowUserToResizeRows = false;
            this.dgvPedidos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPedidos.BackgroundColor = System.Drawing.Color.White;
            this.dgvPedidos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPedidos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcConcepto,
            this.dgvcCantidad});
            this.dgvPedidos.Location = new System.Drawing.Point(337, 12);
            this.dgvPedidos.Name = "dgvPedidos";
            this.dgvPedidos.ReadOnly = true;
            this.dgvPedidos.RowHeadersVisible = false;
            this.dgvPedidos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPedidos.Size = new System.Drawing.Size(728, 612);
            this.dgvPedidos.TabIndex = 706;
            // 
            // dgvcConcepto
            // 
            this.dgvcConcepto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvcConcepto.HeaderText = "";
            this.dgvcConcepto.Name = "dgvcConcepto";
            this.dgvcConcepto.ReadOnly = true;
            this.dgvcConcepto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvcConcepto.Width = 5;
            // 
            // dgvcCantidad
            // 
            this.dgvcCantidad.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvcCantidad.HeaderText = "";
            this.dgvcCantidad.Name = "dgvcCantidad";
            this.dgvcCantidad.ReadOnly = true;
            this.dgvcCantidad.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvcCantidad.Width = 5;
            // 
            // gbFiltros
            // 
            this.gbFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gbFiltros.Controls.Add(this.panel1);
            this.gbFiltros.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFiltros.Location = new System.Drawing.Point(12, 12);
            this.gbFiltros.Name = "gbFiltros";
            this.gbFiltros.Size = new System.Drawing.Size(319, 116);
            this.gbFiltros.TabIndex = 707;
            this.gbFiltros.TabStop = false;
            this.gbFiltros.Text = "Filtros de Búsqueda:";
            this.gbFiltros.Visible = false;
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.Controls.Add(this.gbEspecifico);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(313, 96);
            this.panel1.TabIndex = 1;
            // 
            // gbEspecifico
            // 
            this.gbEspecifico.Controls.Add(this.btnVerSucursal);
            this.gbEspecifico.Controls.Add(this.label7);
            this.gbEspecifico.Controls.Add(this.txtSucursal);
            this.gbEspecifico.Location = new System.Drawing.Point(5, 16);
            this.gbEspecifico.Name = "gbEspecifico";
            this.gbEspecifico.Size = new System.Drawing.Size(301, 65);
            this.gbEspecifico.TabIndex = 700;
            this.gbEspecifico.TabStop = false;
            this.gbEspecifico.Text = "Sucursal";
            // 
            // btnVerSucursal
            // 
            this.btnVerSucursal.BackgroundImage = global::Hydra.Properties.Resources.eye;
            this.btnVerSucursal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVerSucursal.Location = new System.Drawing.Point(264, 27);
            this.btnVerSucursal.Name = "btnVerSucursal";
            this.btnVerSucursal.Size = new System.Drawing.Size(25, 25);
            this.btnVerSucursal.TabIndex = 698;
            this.btnVerSucursal.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 33);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 13);
            this.label7.TabIndex = 699;
            this.label7.Text = "Sucursal:\r\n";
            // 
            // txtSucursal
            // 
            this.txtSucursal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSucursal.Location = new System.Drawing.Point(63, 28);
            this.txtSucursal.Name = "txtSucursal";
            this.txtSucursal.Size = new System.Drawing.Size(195, 23);
            this.txtSucursal.TabIndex = 697;
            // 
            // gbControl
            // 
            this.gbControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbControl.Controls.Add(this.label9);
            this.gbControl.Controls.Add(this.btnExportExcel);
            this.gbControl.Controls.Add(this.btnRefresh);
            this.gbControl.Controls.Add(this.btnLimpiar);
            this.gbControl.Location = new System.Drawing.Point(108, 256);
            this.gbControl.Name = "gbControl";
            this.gbControl.Size = new System.Drawing.Size(170, 97);
            this.gbControl.TabIndex = 708;
            this.gbControl.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(32, 61);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 26);
            this.label9.TabIndex = 692;
            this.label9.Text = "Presionar botón de \r\nrefrescar para buscar.";
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportExcel.BackgroundImage = global::Hydra.Properties.Resources.export_excel1;
            this.btnExportExcel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnExportExcel.Location = new System.Drawing.Point(11, 11);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(47, 47);
            this.btnExportExcel.TabIndex = 667;
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Visible = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.BackgroundImage = global::Hydra.Properties.Resources.zoom_refresh;
            this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRefresh.Location = new System.Drawing.Point(118, 10);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(47, 47);
            this.btnRefresh.TabIndex = 9;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLimpiar.Image = global::Hydra.Properties.Resources.draw_eraser;
            this.btnLimpiar.Location = new System.Drawing.Point(65, 11);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new System.Drawing.Size(47, 47);
            this.btnLimpiar.TabIndex = 11;
            this.btnLimpiar.UseVisualStyleBackColor = true;
            this.btnLimpiar.Click += new System.EventHandler(this.btnLimpiar_Click);
            // 
            // ReporteVentaDiariaDetallada
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1095, 643);
            this.Controls.Add(this.dgvPedidos);
            this.Controls.Add(this.gbEmail);
            this.Controls.Add(this.gbFiltros);
            this.Controls.Add(this.gbControl);
            this.Name = "ReporteVentaDiariaDetallada";
            this.Text = "ReporteVentaDiariaDetallada";
            this.gbEmail.ResumeLayout(false);
            this.gbEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).EndInit();
            this.gbFiltros.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbEspecifico.ResumeLayout(false);
            this.gbEspecifico.PerformLayout();
            this.gbControl.ResumeLayout(false);
            this.gbControl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbEmail;
        private System.Windows.Forms.Button btnEnviarEmail;
        private System.Windows.Forms.Button btnVerAgentes;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.DataGridView dgvPedidos;
        private System.Windows.Forms.GroupBox gbFiltros;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gbEspecifico;
        private System.Windows.Forms.Button btnVerSucursal;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSucursal;
        private System.Windows.Forms.GroupBox gbControl;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnExportExcel;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnLimpiar;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcConcepto;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcCantidad;
    }
}
