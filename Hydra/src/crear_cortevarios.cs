/*
 * Reuses the daily cut form for a date range by showing the end date and overriding how payments
 * are fetched, how an existing cut is found and which date ends the cut.
 */
using Hydra_API;
using System;
using System.Collections;

namespace Hydra {
    /// <summary>
    /// Corte de varios días: el corte diario sobre un rango de fechas
    /// </summary>
    public class crear_cortevarios : crear_cortediario {
        public crear_cortevarios() {
            Text = "Corte de varios días";
            lblHasta.Visible = dtpHasta.Visible = true;
        }

        protected override Hashtable ObtenerAbonos() {
            // The times stretch the range from the start of the first day to the last second of
            // the last day.
            return Cortes.AbonosDeVariosDias(dtpDesde.Value.ToString("yyyy-MM-dd 00:00:00"), dtpHasta.Value.ToString("yyyy-MM-dd 23:59:59"));
        }

        protected override bool ExisteCorte() {
            return Cortes.VerificarCortePorRangoFechas(dtpDesde.Value, dtpHasta.Value);
        }

        protected override DateTime FechaFin {
            get { return dtpHasta.Value; }
        }
    }
}
