using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Sales of a date range as a tree: superior administrator, licence, channel, branch, then
    /// seller or brand. Each row follows its parent, indented by its level.
    /// </summary>
    public class reportes_ventas : Form
    {
        private DataTable Ventas;

        private DateTimePicker dtpDesde;
        private DateTimePicker dtpHasta;
        private CheckBox chkMarca;
        private CheckBox chkProveedor;
        private Button btnRefresh;
        private DataGridView dgvVentas;

        public reportes_ventas()
        {
            InitializeComponent();
            Text += " ---(" + HAgente.LicenciaTitulo + ")";
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            dgvVentas.Rows.Clear();
            Ventas = Reportes.ReporteVentas(dtpDesde.Value, dtpHasta.Value, "", chkMarca.Checked, chkProveedor.Checked) ?? new DataTable();
            if (Ventas.Columns.Contains("Tipo"))
                foreach (DataRow row in Ventas.Select("Tipo = 'Superior'"))
                    Agregar(row);
            Cursor.Current = Cursors.Default;
        }

        private void Agregar(DataRow row)
        {
            int nivel = Convert.ToInt32(row["Nivel"]);
            dgvVentas.Rows.Add(new string(' ', 4 * nivel) + row["Nombre"], row["Tipo"], row["PedidosTotales"], row["PiezasVendidas"],
                Convert.ToDecimal(row["VentasTotales"]).ToString("C"), Convert.ToDecimal(row["CostoTotal"]).ToString("C"));
            foreach (DataRow hijo in Ventas.Select("IdAnidado = '" + row["Id"] + "' AND Nivel = '" + (nivel + 1) + "'"))
                Agregar(hijo);
        }

        private void InitializeComponent()
        {
            ClientSize = new Size(784, 477);
            Label label1 = new Label { Text = "Desde:", AutoSize = true, Location = new Point(12, 16) };
            dtpDesde = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(60, 12), Size = new Size(100, 20), Value = DateTime.Today.AddDays(1 - DateTime.Today.Day) };
            Label label2 = new Label { Text = "Hasta:", AutoSize = true, Location = new Point(175, 16) };
            dtpHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(220, 12), Size = new Size(100, 20) };
            chkMarca = new CheckBox { Text = "Por marca", AutoSize = true, Location = new Point(335, 14) };
            chkProveedor = new CheckBox { Text = "Por proveedor", AutoSize = true, Location = new Point(420, 14) };
            btnRefresh = new Button { Text = "Consultar", Location = new Point(530, 10), Size = new Size(80, 25) };
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            dgvVentas = new DataGridView
            {
                Location = new Point(12, 45), Size = new Size(760, 420), ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            foreach (string titulo in new[] { "Nombre", "Tipo", "Pedidos", "Piezas", "Ventas", "Costo" })
                dgvVentas.Columns.Add(titulo, titulo);
            Controls.AddRange(new Control[] { label1, dtpDesde, label2, dtpHasta, chkMarca, chkProveedor, btnRefresh, dgvVentas });
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Reporte de Ventas";
        }
    }
}
