using System;
using System.Data;
using System.Drawing;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Every product line of the licence's orders created in a date range, with the pieces and
    /// the amount they add up to; the grid can be copied into a spreadsheet.
    /// </summary>
    public class productos_pedidos : ReporteRangoFechas
    {
        public productos_pedidos() : base("Productos Pedidos", new Size(884, 500)) { }

        protected override void Consultar()
        {
            DataTable dt = Reportes.ProductosPedidos(dtpDesde.Value, dtpHasta.Value) ?? new DataTable();
            dgvReporte.DataSource = dt;
            decimal piezas = 0, importe = 0;
            foreach (DataRow row in dt.Rows)
            {
                piezas += Convert.ToDecimal(row["CantidadProducto"]);
                importe += Convert.ToDecimal(row["Importe"]);
            }
            lblTotal.Text = "Líneas: " + dt.Rows.Count + "   Piezas: " + piezas + "   Importe: " + importe.ToString("C");
        }
    }
}
