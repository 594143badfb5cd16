/*
 * Lists open replenishment proposals in a read-only grid. Listar reloads from
 * Propuesta.ObtenerPropuesta and skips those whose Status is Inactivo. Double-clicking opens
 * Detalle_Propuesta, and the list is reloaded only when that dialog returns OK. An empty list is
 * reported through DialogResult before the form is ever shown.
 */
using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra
{
    /// <summary>
    /// Propuestas de reabastecimiento que la surtidora envió a la franquicia y que siguen abiertas; sin ninguna, el
    /// constructor deja DialogResult en Abort y no se muestra
    /// </summary>
    public class Listar_Propuesta : Form
    {
        public DataGridView dgvPropuestas;

        public Listar_Propuesta()
        {
            Text = "Propuestas de Reabastecimiento";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 400);
            dgvPropuestas = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (string columna in new[] { "Id", "Fecha", "Propuesto Por", "Sucursal Destino", "Modelos", "Sugeridos", "Artículos" })
                dgvPropuestas.Columns.Add(columna.Replace(" ", ""), columna);
            dgvPropuestas.CellDoubleClick += dgvPropuestas_CellDoubleClick;
            Controls.Add(dgvPropuestas);
            Controls.Add(new Label { Text = "Haga doble click sobre una propuesta para revisarla y aceptarla.", Dock = DockStyle.Bottom });

            Listar();
            // Also true when ObtenerPropuesta returned null, because Listar clears the grid before
            // returning.
            if (dgvPropuestas.Rows.Count == 0)
                DialogResult = DialogResult.Abort;
        }

        private void Listar()
        {
            dgvPropuestas.Rows.Clear();
            DataTable propuestas = Propuesta.ObtenerPropuesta();
            if (propuestas == null)
                return;
            // ISNULL turns a missing Status into an empty string, so rows without a status still
            // count as open.
            foreach (DataRow r in propuestas.Select("ISNULL(Status, '') <> 'Inactivo'"))
                dgvPropuestas.Rows.Add(r["Id"], r["FechaCreacion"], r["PropuestoPor"], r["Nombresucursaldestino"], r["Modelos"], r["ArticulosSugeridos"], r["Articulos"]);
        }

        private void dgvPropuestas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            Detalle_Propuesta detalle = new Detalle_Propuesta(Convert.ToInt32(dgvPropuestas.Rows[e.RowIndex].Cells["Id"].Value));
            // A proposal accepted in the detail dialog drops out on the reload.
            if (detalle.ShowDialog() == DialogResult.OK)
                Listar();
        }
    }
}
