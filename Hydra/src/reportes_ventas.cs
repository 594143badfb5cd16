/*
 * Builds a hierarchical sales report. Reportes.ReporteVentas returns a flat table, and Consultar
 * walks it from each 'Superior' row while Agregar adds a row and then recurses into its children.
 * The brand and supplier checkboxes are passed through to the query. The grid columns are created
 * once in the constructor and filled row by row rather than bound.
 */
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
    public class reportes_ventas : ReporteRangoFechas
    {
        private DataTable Ventas;

        private CheckBox chkMarca;
        private CheckBox chkProveedor;

        public reportes_ventas() : base("Reporte de Ventas", new Size(784, 477))
        {
            chkMarca = new CheckBox { Text = "Por marca", AutoSize = true, Location = new Point(335, 14) };
            chkProveedor = new CheckBox { Text = "Por proveedor", AutoSize = true, Location = new Point(420, 14) };
            btnRefresh.Left = 530;
            dgvReporte.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string titulo in new[] { "Nombre", "Tipo", "Pedidos", "Piezas", "Ventas", "Costo" })
                dgvReporte.Columns.Add(titulo, titulo);
            Controls.AddRange(new Control[] { chkMarca, chkProveedor });
        }

        protected override void Consultar()
        {
            // The grid is cleared first because rows are appended, not bound.
            dgvReporte.Rows.Clear();
            Ventas = Reportes.ReporteVentas(dtpDesde.Value, dtpHasta.Value, "", chkMarca.Checked, chkProveedor.Checked) ?? new DataTable();
            // An empty result table has no Tipo column, so Select would throw without this check.
            if (Ventas.Columns.Contains("Tipo"))
                foreach (DataRow row in Ventas.Select("Tipo = 'Superior'"))
                    Agregar(row);
        }

        private void Agregar(DataRow row)
        {
            // Nivel drives both the indentation, four spaces per level so level 2 gets eight, and
            // the child lookup.
            int nivel = Convert.ToInt32(row["Nivel"]);
            dgvReporte.Rows.Add(new string(' ', 4 * nivel) + row["Nombre"], row["Tipo"], row["PedidosTotales"], row["PiezasVendidas"],
                Convert.ToDecimal(row["VentasTotales"]).ToString("C"), Convert.ToDecimal(row["CostoTotal"]).ToString("C"));
            // Children are rows whose IdAnidado is this row's Id and whose Nivel is one deeper;
            // each child is added right after its parent, giving depth-first order.
            foreach (DataRow hijo in Ventas.Select("IdAnidado = '" + row["Id"] + "' AND Nivel = '" + (nivel + 1) + "'"))
                Agregar(hijo);
        }
    }
}
