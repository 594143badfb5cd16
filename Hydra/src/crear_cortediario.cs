/*
 * Shows the day's payments of the user's branch for each payment method, takes the counted cash
 * and card vouchers, shows the cash difference, and saves the cut. Calcular reloads the totals
 * from ObtenerAbonos whenever a date changes and then refreshes the difference, which also follows
 * the counted bills and coins. The virtual ObtenerAbonos, ExisteCorte and FechaFin let
 * crear_cortevarios reuse the same form for a date range.
 */
using Hydra_API;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Corte del día de la sucursal del usuario: abonos del día por forma de pago contra lo contado en caja
    /// </summary>
    public class crear_cortediario : Form {
        protected DateTimePicker dtpDesde, dtpHasta;
        protected Label lblHasta;
        private TableLayoutPanel tlpTotales;
        private NumericUpDown nudBilletes, nudMonedas, nudDebito, nudCredito;
        private TextBox txtDiferencia;
        private Hashtable Abonos;

        /// <summary>
        /// Key/caption rows; the key names both the read-only box in tlpTotales and the entry
        /// looked up in Abonos.
        /// </summary>
        private static readonly string[,] Metodos = {
            { "AbonosEfectivo", "Efectivo:" }, { "AbonosDebito", "Tarjeta de débito:" }, { "AbonosCredito", "Tarjeta de crédito:" },
            { "AbonosAmerican", "American Express:" }, { "AbonosNotaCredito", "Nota de crédito:" }, { "AbonosSaldo", "Saldo promoción:" },
            { "AbonosSaldoM", "Saldo membresía:" }, { "TotalAbonos", "Total de ventas:" } };

        protected int IdSucursal {
            // Uses only the first assigned branch row.
            get { return Convert.ToInt32(HAgente.IdsSucursalesAsignadas.Rows[0]["Id"]); }
        }

        public crear_cortediario() {
            Text = "Corte del día";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 470);
            dtpDesde = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(60, 12), Size = new Size(110, 20) };
            lblHasta = new Label { Text = "al", Location = new Point(185, 15), AutoSize = true, Visible = false };
            dtpHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(210, 12), Size = new Size(110, 20), Visible = false };
            tlpTotales = Captura.Rejilla(1);
            tlpTotales.Dock = DockStyle.None;
            tlpTotales.Location = new Point(0, 40);
            for (int i = 0; i < Metodos.GetLength(0); i++)
                Captura.Campo(tlpTotales, Metodos[i, 1], Metodos[i, 0], new TextBox { ReadOnly = true });
            nudBilletes = Captura.Campo(tlpTotales, "Efectivo contado, billetes:", "TotalEfectivoBilletes", Captura.Numero());
            nudMonedas = Captura.Campo(tlpTotales, "Efectivo contado, monedas:", "TotalEfectivoMonedas", Captura.Numero());
            nudDebito = Captura.Campo(tlpTotales, "Vouchers de débito:", "TotalDebito", Captura.Numero());
            nudCredito = Captura.Campo(tlpTotales, "Vouchers de crédito:", "TotalCredito", Captura.Numero());
            txtDiferencia = Captura.Campo(tlpTotales, "Diferencia en efectivo:", "Diferencia", new TextBox { ReadOnly = true });
            Button btnCrear = new Button { Text = "Crear corte", Location = new Point(300, 432), Size = new Size(100, 25) };
            btnCrear.Click += btnCrear_Click;
            dtpDesde.ValueChanged += (s, e) => Calcular();
            dtpHasta.ValueChanged += (s, e) => Calcular();
            nudBilletes.ValueChanged += (s, e) => Diferencia();
            nudMonedas.ValueChanged += (s, e) => Diferencia();
            Controls.AddRange(new Control[] { new Label { Text = "Fecha:", Location = new Point(12, 15), AutoSize = true }, dtpDesde, lblHasta, dtpHasta, tlpTotales, btnCrear });
            // This first Calcular runs inside the base constructor, so in a derived form its
            // overrides already run here, before the derived constructor body, and they can only
            // use controls created above.
            Calcular();
        }

        protected virtual Hashtable ObtenerAbonos() {
            return Cortes.AbonosDelDia(dtpDesde.Value.ToString("yyyy-MM-dd"));
        }

        protected virtual bool ExisteCorte() {
            return Cortes.VerificarCortePorFecha(dtpDesde.Value, IdSucursal);
        }

        /// <summary>
        /// Both dates saved with the cut come from here; in the daily form the end date equals the
        /// start date.
        /// </summary>
        protected virtual DateTime FechaFin {
            get { return dtpDesde.Value; }
        }

        /// <summary>
        /// A missing Abonos table or key counts as 0, so a day without payments shows 0.00 in every
        /// box.
        /// </summary>
        private decimal Total(string metodo) {
            return Abonos != null && Abonos.ContainsKey(metodo) ? Convert.ToDecimal(Abonos[metodo]) : 0;
        }

        private void Calcular() {
            Abonos = ObtenerAbonos();
            for (int i = 0; i < Metodos.GetLength(0); i++)
                tlpTotales.Controls[Metodos[i, 0]].Text = Total(Metodos[i, 0]).ToString("N2");
            Diferencia();
        }

        /// <summary>
        /// Counted bills plus coins minus cash payments, e.g. 1,000.00 + 50.50 - 1,020.00 shows
        /// 30.50; the card vouchers take no part and are only saved.
        /// </summary>
        private void Diferencia() {
            txtDiferencia.Text = (nudBilletes.Value + nudMonedas.Value - Total("AbonosEfectivo")).ToString("N2");
        }

        private string Crear() {
            // The duplicate check comes first, and Calcular runs again so the saved sales total
            // matches the dates currently chosen.
            if (ExisteCorte())
                return "Ya existe un corte de esas fechas en la sucursal.";
            Calcular();
            Hashtable corte = new Hashtable {
                { "IdSucursal", IdSucursal }, { "FechaCorte", HAgente.conn.Date(dtpDesde.Value.Date) }, { "FechaFinCorte", HAgente.conn.Date(FechaFin.Date) },
                { "FechaCreacion", HAgente.conn.DateNow() }, { "TotalVentas", Total("TotalAbonos") },
                { "TotalEfectivoBilletes", nudBilletes.Value }, { "TotalEfectivoMonedas", nudMonedas.Value },
                { "TotalDebito", nudDebito.Value }, { "TotalCredito", nudCredito.Value },
                { "Status", HAgente.ACTIVO }, { "CreadoPor", HAgente.UsuarioId }, { "LicenciaId", HAgente.LicenciaId } };
            return Cortes.Crear(corte) ? null : "No se pudo crear el corte.";
        }

        /// <summary>
        /// The form closes only when the cut was created; otherwise the error is shown and the form
        /// stays open.
        /// </summary>
        private void btnCrear_Click(object sender, EventArgs e) {
            string error = Crear();
            MessageBox.Show(error ?? "Corte creado correctamente.");
            if (error == null)
                Close();
        }
    }
}
