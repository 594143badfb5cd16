using System;
using System.Data;
using System.Drawing;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// The payments on the licence's active orders created in a date range, each with the name of
    /// its payment method, and their total.
    /// </summary>
    public class abonos_detalle : ReporteRangoFechas
    {
        public abonos_detalle() : base("Abonos a Detalle", new Size(884, 500)) { }

        protected override void Consultar()
        {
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
            dgvReporte.DataSource = dt;
            lblTotal.Text = "Total abonado: " + total.ToString("C");
        }
    }
}
