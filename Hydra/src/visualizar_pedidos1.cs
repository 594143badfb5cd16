/*
 * Shows an order's header, products and payments, and lets the user add a payment, save comments
 * or force the price through ForzarPedido. Cargar rereads everything through HAgente and
 * recomputes Total and Restante, and each action that changes the order calls it again. The
 * Cambios flag records any successful change and becomes an OK DialogResult when the form closes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Detalle de un pedido: datos, productos y abonos; registra abonos (liquida al cubrir el total),
    /// guarda comentarios y fuerza el precio de venta. Devuelve OK si algo cambió.
    /// </summary>
    public class visualizar_pedidos1 : Form
    {
        private int IdPedido;
        /// <summary>
        /// Set by a successful payment, comment save or forced price, and read only in
        /// OnFormClosing.
        /// </summary>
        private bool Cambios = false;
        /// <summary>
        /// Total is ImporteTotal plus Servicio. Restante is Total minus the amount already paid,
        /// rounded to cents, and it is negative when the order is overpaid.
        /// </summary>
        public double Total, Restante;
        public Label lblDatos;
        public DataGridView dgProductos, dgAbonos;
        public NumericUpDown nudAbono;
        public ComboBox cbMetodoPago;
        public TextBox txtComentarios;

        public visualizar_pedidos1(int IdPedido)
        {
            this.IdPedido = IdPedido;
            Text = "Pedido";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(780, 560);

            lblDatos = new Label { Location = new Point(12, 9), Size = new Size(756, 70) };
            dgProductos = Tabla(85, 220);
            dgAbonos = Tabla(315, 130);
            Controls.Add(new Label { Text = "Abono:", Location = new Point(12, 458), AutoSize = true });
            nudAbono = new NumericUpDown { Location = new Point(70, 455), Width = 110, DecimalPlaces = 2, Maximum = 100000000 };
            cbMetodoPago = new ComboBox { Location = new Point(190, 455), Width = 160, DropDownStyle = ComboBoxStyle.DropDownList, DataSource = HAgente.MetodosDePago.Copy(), DisplayMember = "Nombre", ValueMember = "ID" };
            Button btnAbonar = new Button { Text = "Abonar", Location = new Point(360, 453), Width = 90 };
            Button btnForzar = new Button { Text = "Forzar Precio", Location = new Point(660, 453), Width = 108 };
            Controls.Add(new Label { Text = "Comentarios:", Location = new Point(12, 493), AutoSize = true });
            txtComentarios = new TextBox { Location = new Point(100, 490), Size = new Size(550, 60), Multiline = true };
            Button btnGuardar = new Button { Text = "Guardar", Location = new Point(660, 490), Width = 108 };
            btnAbonar.Click += btnAbonar_Click;
            btnForzar.Click += btnForzar_Click;
            btnGuardar.Click += btnGuardar_Click;
            Controls.AddRange(new Control[] { lblDatos, nudAbono, cbMetodoPago, btnAbonar, btnForzar, txtComentarios, btnGuardar });
            Cargar();
        }

        /// <summary>
        /// Creates a read-only grid at the given vertical position and height and adds it to the
        /// form.
        /// </summary>
        private DataGridView Tabla(int y, int alto)
        {
            DataGridView dg = new DataGridView
            {
                Location = new Point(12, y), Size = new Size(756, alto), ReadOnly = true, AllowUserToAddRows = false,
                RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            Controls.Add(dg);
            return dg;
        }

        private void Cargar()
        {
            Hashtable p = HAgente.ObtenerPedido(IdPedido);
            // For example, ImporteTotal 1000 and Servicio 50 with 300 paid give Total 1050 and
            // Restante 750.
            Total = Convert.ToDouble(p["ImporteTotal"]) + Convert.ToDouble(p["Servicio"]);
            Restante = Math.Round(Total - Convert.ToDouble(p["CantidadDineroAbonado"]), 2);
            Text = "Pedido " + p["IdPersonalizado"];
            // A DBNull client is shown as a sale to the public.
            lblDatos.Text = "Cliente: " + (p["Cliente"] is DBNull ? "Venta al Público" : p["Cliente"]) + "    Vendedor: " + p["Vendedor"] + Environment.NewLine +
                            "Fecha: " + p["FechaCreacion"] + "    Status: " + p["Status"] + Environment.NewLine +
                            "Total: " + Total.ToString("C") + "    Abonado: " + Convert.ToDouble(p["CantidadDineroAbonado"]).ToString("C") + "    Restante: " + Restante.ToString("C");
            txtComentarios.Text = p["Comentarios"].ToString();
            // The payment box is preset to the amount still owed, clamped at zero, because a
            // negative value would be below the NumericUpDown minimum and throw.
            nudAbono.Value = (decimal)Math.Max(Restante, 0);

            dgProductos.DataSource = HAgente.ObtenerProductosPedidos(IdPedido, -1).DefaultView.ToTable(false, "CodPersonalizado", "Nombre", "CantidadProducto", "PrecioBruto", "Importe");
            // Only the listed columns are copied, so the payment method is still an ID at this
            // point.
            DataTable abonos = HAgente.ObtenerAbonos(IdPedido).DefaultView.ToTable(false, "FechaCreacion", "CantidadDinero", "MetodoPago", "Comentarios", "Usuario");
            abonos.Columns.Add("Metodo");
            foreach (DataRow R in abonos.Rows)
                R["Metodo"] = HAgente.MetodosDePago.Select("ID = '" + R["MetodoPago"] + "'")[0]["Nombre"];
            // The ID column is dropped once the name has been filled in.
            abonos.Columns.Remove("MetodoPago");
            dgAbonos.DataSource = abonos;
        }

        public void btnAbonar_Click(object sender, EventArgs e)
        {
            // A zero amount or a missing payment method is ignored without any message.
            if (nudAbono.Value <= 0 || cbMetodoPago.SelectedIndex == -1)
                return;
            // The comment box text is stored with the payment and also serves as the order's
            // comments.
            if (!HAgente.CrearAbono(IdPedido, (double)nudAbono.Value, Convert.ToInt32(cbMetodoPago.SelectedValue), txtComentarios.Text))
            {
                MessageBox.Show("No se pudo registrar el abono.");
                return;
            }
            // Restante still holds the balance from before this payment, so a payment that covers
            // it, for example 750 on 750 owed, passes NOW() to EditarPedido to settle the order.
            if (Restante - (double)nudAbono.Value <= 0)
                HAgente.EditarPedido(IdPedido, null, null, "NOW()");
            Cambios = true;
            // Reloading refreshes Total, Restante, both grids and the suggested next amount.
            Cargar();
        }

        public void btnGuardar_Click(object sender, EventArgs e)
        {
            // The |= keeps Cambios true once it is set, even if this save reports false.
            Cambios |= HAgente.EditarPedido(IdPedido, txtComentarios.Text);
        }

        private void btnForzar_Click(object sender, EventArgs e)
        {
            // The current Total is handed to ForzarPedido, and only an OK result counts as a
            // change.
            if (new ForzarPedido(IdPedido, Total).ShowDialog() != DialogResult.OK)
                return;
            Cambios = true;
            Cargar();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // DialogResult is set here so that closing with the window's X still reports OK after
            // changes.
            if (Cambios) DialogResult = DialogResult.OK;
            base.OnFormClosing(e);
        }
    }
}
