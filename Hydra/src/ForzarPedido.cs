/*
 * Shows an order's current sale price read-only beside an editable copy. The button, also
 * triggered by Enter through AcceptButton, passes the order id and edited price to
 * Pedidos.CuadrarPedido. A true result closes the dialog with DialogResult OK; false leaves it
 * open for another try.
 */
using Hydra_API;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    public class ForzarPedido : Form {
        private int IdPedido;
        private IContainer components = null;
        private Label label2;
        private NumericUpDown UDPrecioVentaNuevo;
        private Label label4;
        private NumericUpDown UDPrecioVentaActual;
        private Label label1;
        private Button btnForzar;

        public ForzarPedido(int IdPedido, double ImporteRecursivo) {
            this.IdPedido = IdPedido;
            InitializeComponent();
            // Set after InitializeComponent so Maximum is already in place; a negative amount is
            // below the default Minimum of zero and throws.
            this.UDPrecioVentaActual.Value = this.UDPrecioVentaNuevo.Value = Convert.ToDecimal(ImporteRecursivo);
        }

        private void btnForzar_Click(object sender, EventArgs e) {
            // The edited decimal is converted back to double for CuadrarPedido.
            bool Forzado = Pedidos.CuadrarPedido(IdPedido, Convert.ToDouble(UDPrecioVentaNuevo.Value));

            if (Forzado) {
                MessageBox.Show("El pedido fue forzado en su precio de venta de manera exitosa.");
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            } else {
                MessageBox.Show("El pedido no pudo ser forzado.");
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.label2 = new Label();
            this.UDPrecioVentaNuevo = new NumericUpDown();
            this.label4 = new Label();
            this.UDPrecioVentaActual = new NumericUpDown();
            this.label1 = new Label();
            this.btnForzar = new Button();
            ((ISupportInitialize)(this.UDPrecioVentaNuevo)).BeginInit();
            ((ISupportInitialize)(this.UDPrecioVentaActual)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new Size(64, 13);
            this.label2.TabIndex = 565;
            this.label2.Text = "Se requiere:";
            // 
            // UDPrecioVentaNuevo
            // 
            this.UDPrecioVentaNuevo.DecimalPlaces = 2;
            this.UDPrecioVentaNuevo.Location = new Point(86, 38);
            this.UDPrecioVentaNuevo.Maximum = new decimal(new int[] {
                -727379969,
                232,
                0,
                0});
            this.UDPrecioVentaNuevo.Name = "UDPrecioVentaNuevo";
            this.UDPrecioVentaNuevo.Size = new Size(120, 20);
            this.UDPrecioVentaNuevo.TabIndex = 564;
            this.UDPrecioVentaNuevo.TextAlign = HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 14);
            this.label4.Name = "label4";
            this.label4.Size = new Size(40, 13);
            this.label4.TabIndex = 563;
            this.label4.Text = "Actual:";
            // 
            // UDPrecioVentaActual
            // 
            this.UDPrecioVentaActual.DecimalPlaces = 2;
            this.UDPrecioVentaActual.Enabled = false;
            this.UDPrecioVentaActual.Location = new Point(86, 12);
            this.UDPrecioVentaActual.Maximum = new decimal(new int[] {
                -727379969,
                232,
                0,
                0});
            this.UDPrecioVentaActual.Name = "UDPrecioVentaActual";
            this.UDPrecioVentaActual.Size = new Size(120, 20);
            this.UDPrecioVentaActual.TabIndex = 562;
            this.UDPrecioVentaActual.TextAlign = HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 72);
            this.label1.Name = "label1";
            this.label1.Size = new Size(386, 13);
            this.label1.TabIndex = 566;
            this.label1.Text = "Los abonos realizados NO se modifican al forzar el precio de venta de un pedido";
            // 
            // btnForzar
            // 
            this.btnForzar.Location = new Point(239, 12);
            this.btnForzar.Name = "btnForzar";
            this.btnForzar.Size = new Size(153, 46);
            this.btnForzar.TabIndex = 567;
            this.btnForzar.Text = "¡Forzar!";
            this.btnForzar.UseVisualStyleBackColor = true;
            this.btnForzar.Click += new EventHandler(this.btnForzar_Click);
            // 
            // ForzarPedido
            // 
            this.AcceptButton = this.btnForzar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(408, 99);
            this.Controls.Add(this.btnForzar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.UDPrecioVentaNuevo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.UDPrecioVentaActual);
            this.Name = "ForzarPedido";
            this.Text = "Forzar Pedido Precio de Venta";
            ((ISupportInitialize)(this.UDPrecioVentaNuevo)).EndInit();
            ((ISupportInitialize)(this.UDPrecioVentaActual)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
