/*
 * Counts a branch's physical stock against the system figures. Picking a branch rebuilds
 * dtInventario from listarProductosAlmacen with every count at zero. Each Enter in the code box
 * adds the chosen quantity to the first matching row, and the computed Diferencia column shows how
 * far the count is from the system. Totals are refreshed after each load or count, and printing
 * sends only the rows that differ plus the full totals.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Physical inventory of a branch: each scanned or typed code (custom code or QR) adds the
    /// quantity to the count, which is compared with the system stock and printed with
    /// ReportePDF.ReporteInventario. Only one window exists; a closed one is replaced.
    /// </summary>
    public class frmVerificarInventario : Form
    {
        private static frmVerificarInventario instancia;

        public static frmVerificarInventario Instancia
        {
            get
            {
                // A closed window is disposed, so a new one is built instead of reusing it.
                if (instancia == null || instancia.IsDisposed) instancia = new frmVerificarInventario();
                return instancia;
            }
        }

        private DataTable dtInventario;
        private ComboBox cbSucursal = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private TextBox txtCodigo = new TextBox { Width = 200 };
        private NumericUpDown nudCantidad = new NumericUpDown { Minimum = 1, Maximum = 100000, Value = 1, Width = 70 };
        private Label lblTotales = new Label { AutoSize = true }, lblMensaje = new Label { AutoSize = true };
        private DataGridView dgvInventario = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };

        private frmVerificarInventario()
        {
            Text = "Verificar inventario --" + HAgente.LicenciaTitulo;
            Width = 800;
            Height = 600;
            // Combo items follow the row order of IdsSucursalesAsignadas, which CargarInventario
            // relies on to map SelectedIndex back to a branch Id.
            if (HAgente.IdsSucursalesAsignadas != null)
                foreach (DataRow r in HAgente.IdsSucursalesAsignadas.Rows) cbSucursal.Items.Add(r["Nombre"]);
            cbSucursal.SelectedIndexChanged += (s, e) => CargarInventario();
            txtCodigo.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Enter) return;
                // Keeps the Enter press from going on to the text box as a key press.
                e.SuppressKeyPress = true;
                Contar(txtCodigo.Text.Trim());
                txtCodigo.Clear();
            };
            Button btnImprimir = new Button { Text = "Imprimir reporte", AutoSize = true }, btnReiniciar = new Button { Text = "Reiniciar conteo", AutoSize = true };
            btnImprimir.Click += btnImprimir_Click;
            // Reloading discards all counts, since the rebuilt table starts every Real at zero.
            btnReiniciar.Click += (s, e) => CargarInventario();
            FlowLayoutPanel barra = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            barra.Controls.AddRange(new Control[] { new Label { Text = "Sucursal:", AutoSize = true }, cbSucursal, new Label { Text = "Código:", AutoSize = true },
                txtCodigo, new Label { Text = "Cantidad:", AutoSize = true }, nudCantidad, btnImprimir, btnReiniciar, lblTotales, lblMensaje });
            // The fill grid is added before the top bar so the bar docks first and the grid takes
            // only the space left.
            Controls.Add(dgvInventario);
            Controls.Add(barra);
            // Selecting the first branch raises SelectedIndexChanged and loads its inventory; with
            // no branches, dtInventario stays null.
            if (cbSucursal.Items.Count > 0) cbSucursal.SelectedIndex = 0;
        }

        private void CargarInventario()
        {
            int IdSucursal = Convert.ToInt32(HAgente.IdsSucursalesAsignadas.Rows[cbSucursal.SelectedIndex]["Id"]);
            dtInventario = new DataTable();
            dtInventario.Columns.Add("Código");
            dtInventario.Columns.Add("QR");
            dtInventario.Columns.Add("Producto");
            dtInventario.Columns.Add("Sistema", typeof(int));
            dtInventario.Columns.Add("Real", typeof(int)).DefaultValue = 0;
            // An expression column, recomputed on each change: Sistema 10 and Real 7 give -3.
            dtInventario.Columns.Add("Diferencia", typeof(int), "Real - Sistema");
            foreach (DataRow r in HAgente.listarProductosAlmacen(IdSucursal).Rows)
                dtInventario.Rows.Add(r["Codigo"], r["QR"], r["Producto"], Convert.ToInt32(r["TotalSucursal"]));
            dgvInventario.DataSource = dtInventario;
            lblMensaje.Text = "";
            MostrarTotales();
        }

        /// <summary>
        /// Adds the quantity to the product with this custom code or QR; false when no product of
        /// the branch has it.
        /// </summary>
        private bool Contar(string codigo)
        {
            if (dtInventario == null) return false;
            foreach (DataRow r in dtInventario.Rows)
                if (r["Código"].ToString() == codigo || r["QR"].ToString() == codigo)
                {
                    // Only the first row whose Código or QR matches is counted. Example: Real 3
                    // with quantity 2 becomes 5.
                    r["Real"] = (int)r["Real"] + (int)nudCantidad.Value;
                    lblMensaje.Text = r["Producto"] + ": " + r["Real"];
                    MostrarTotales();
                    return true;
                }
            lblMensaje.Text = "Código no encontrado: " + codigo;
            return false;
        }

        private void MostrarTotales()
        {
            lblTotales.Text = "Sistema: " + Suma("Sistema") + "  Real: " + Suma("Real");
        }

        private int Suma(string columna)
        {
            // SUM over a table with no rows gives DBNull, which is read as 0.
            object suma = dtInventario.Compute("SUM(" + columna + ")", "");
            return suma == DBNull.Value ? 0 : Convert.ToInt32(suma);
        }

        /// <summary>
        /// The products whose count differs from the system, as the text columns the report
        /// prints.
        /// </summary>
        private DataTable TablaReporte()
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "Código", "Producto", "Sistema", "Real", "Diferencia" }) dt.Columns.Add(c);
            // Rows whose count equals the system figure are left out of the report.
            foreach (DataRow r in dtInventario.Select("Diferencia <> 0"))
                dt.Rows.Add(r["Código"] + "", r["Producto"] + "", r["Sistema"] + "", r["Real"] + "", r["Diferencia"] + "");
            return dt;
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (dtInventario == null) return;
            // The totals cover every row, not only the differing rows listed in the table.
            new ReportePDF().ReporteInventario(TablaReporte(), cbSucursal.Text, Suma("Sistema"), Suma("Real"));
        }
    }
}
