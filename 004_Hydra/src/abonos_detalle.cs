using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// The payments on the licence's active orders created in a date range, each with the name of
    /// its payment method, and their total.
    /// </summary>
    public class abonos_detalle : Form
    {
        private DateTimePicker dtpDesde;
        private DateTimePicker dtpHasta;
        private Button btnRefresh;
        private DataGridView dgvAbonos;
        private Label lblTotal;

        public abonos_detalle()
        {
            InitializeComponent();
            Text += " ---(" + HAgente.LicenciaTitulo + ")";
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            DataTable dt = Reportes.AbonosDetalle(dtpDesde.Value, dtpHasta.Value) ?? new DataTable();
            dt.Columns.Add("MetodoDePago").SetOrdinal(0);
            decimal total = 0;
            foreach (DataRow row in dt.Rows)
            {
                DataRow[] metodo = HAgente.MetodosDePago.Select("ID = '" + row["MetodoPagoAbono"] + "'");
                row["MetodoDePago"] = metodo.Length > 0 ? metodo[0]["Nombre"] : "Sin abono";
                if (row["CantidadDinero"] != DBNull.Value)
                    total += Convert.ToDecimal(row["CantidadDinero"]);
            }
            dgvAbonos.DataSource = dt;
            lblTotal.Text = "Total abonado: " + total.ToString("C");
            Cursor.Current = Cursors.Default;
        }

        private void InitializeComponent()
        {
            ClientSize = new Size(884, 500);
            Label label1 = new Label { Text = "Desde:", AutoSize = true, Location = new Point(12, 16) };
            dtpDesde = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(60, 12), Size = new Size(100, 20), Value = DateTime.Today.AddDays(1 - DateTime.Today.Day) };
            Label label2 = new Label { Text = "Hasta:", AutoSize = true, Location = new Point(175, 16) };
            dtpHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(220, 12), Size = new Size(100, 20) };
            btnRefresh = new Button { Text = "Consultar", Location = new Point(335, 10), Size = new Size(80, 25) };
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            dgvAbonos = new DataGridView
            {
                Location = new Point(12, 45), Size = new Size(860, 420), ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            lblTotal = new Label { AutoSize = true, Location = new Point(12, 475), Font = new Font(Font, FontStyle.Bold), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            Controls.AddRange(new Control[] { label1, dtpDesde, label2, dtpHasta, btnRefresh, dgvAbonos, lblTotal });
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Abonos a Detalle";
        }
    }
}
