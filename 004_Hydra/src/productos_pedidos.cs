using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Every product line of the licence's orders created in a date range, with the pieces and
    /// the amount they add up to; the grid can be copied into a spreadsheet.
    /// </summary>
    public class productos_pedidos : Form
    {
        private DateTimePicker dtpDesde;
        private DateTimePicker dtpHasta;
        private Button btnRefresh;
        private DataGridView dgvProductos;
        private Label lblTotales;

        public productos_pedidos()
        {
            InitializeComponent();
            Text += " ---(" + HAgente.LicenciaTitulo + ")";
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            DataTable dt = Reportes.ProductosPedidos(dtpDesde.Value, dtpHasta.Value) ?? new DataTable();
            dgvProductos.DataSource = dt;
            decimal piezas = 0, importe = 0;
            foreach (DataRow row in dt.Rows)
            {
                piezas += Convert.ToDecimal(row["CantidadProducto"]);
                importe += Convert.ToDecimal(row["Importe"]);
            }
            lblTotales.Text = "Líneas: " + dt.Rows.Count + "   Piezas: " + piezas + "   Importe: " + importe.ToString("C");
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
            dgvProductos = new DataGridView
            {
                Location = new Point(12, 45), Size = new Size(860, 420), ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            lblTotales = new Label { AutoSize = true, Location = new Point(12, 475), Font = new Font(Font, FontStyle.Bold), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            Controls.AddRange(new Control[] { label1, dtpDesde, label2, dtpHasta, btnRefresh, dgvProductos, lblTotales });
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Productos Pedidos";
        }
    }
}
