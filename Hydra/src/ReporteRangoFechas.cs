/*
 * Base form for reports over a date range. The constructor lays out the shared controls, and each
 * subclass fills the grid and totals in Consultar. Nothing is queried on construction; the grid
 * stays empty until Consultar is clicked. The click shows a wait cursor around the subclass's
 * query.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Reporte de un rango de fechas (abonos_detalle, productos_pedidos, reportes_ventas): Desde (el primero del
    /// mes), Hasta (hoy), Consultar, la tabla y una línea de totales debajo.
    /// </summary>
    public abstract class ReporteRangoFechas : Form
    {
        /// <summary>
        /// Protected so subclasses can read the range and write results into the grid and total
        /// label.
        /// </summary>
        protected DateTimePicker dtpDesde;
        protected DateTimePicker dtpHasta;
        protected Button btnRefresh;
        protected DataGridView dgvReporte;
        protected Label lblTotal;

        protected ReporteRangoFechas(string titulo, Size tamaño)
        {
            ClientSize = tamaño;
            Label label1 = new Label { Text = "Desde:", AutoSize = true, Location = new Point(12, 16) };
            // Subtracting Day - 1 days gives the first of the month: on the 17th, AddDays(-16)
            // lands on the 1st.
            dtpDesde = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(60, 12), Size = new Size(100, 20), Value = DateTime.Today.AddDays(1 - DateTime.Today.Day) };
            Label label2 = new Label { Text = "Hasta:", AutoSize = true, Location = new Point(175, 16) };
            // With no Value set, the picker starts at the current date.
            dtpHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(220, 12), Size = new Size(100, 20) };
            btnRefresh = new Button { Text = "Consultar", Location = new Point(335, 10), Size = new Size(80, 25) };
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            dgvReporte = new DataGridView
            {
                Location = new Point(12, 45), Size = new Size(tamaño.Width - 24, 420), ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            // Bold and anchored to the bottom so it stays under the grid when the form is resized;
            // subclasses set its text.
            lblTotal = new Label { AutoSize = true, Location = new Point(12, 475), Font = new Font(Font, FontStyle.Bold), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            Controls.AddRange(new Control[] { label1, dtpDesde, label2, dtpHasta, btnRefresh, dgvReporte, lblTotal });
            StartPosition = FormStartPosition.CenterScreen;
            Text = titulo + " ---(" + HAgente.LicenciaTitulo + ")";
        }

        /// <summary>Llena la tabla y los totales con el rango elegido</summary>
        protected abstract void Consultar();

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Consultar();
            // Restores the normal cursor once Consultar returns.
            Cursor.Current = Cursors.Default;
        }
    }
}
