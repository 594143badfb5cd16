/*
 * Lists the license's returns in a read-only grid, filled once in the constructor from
 * Devoluciones.ObtenerDevoluciones. Double-clicking a row opens DetalleDevoluciones for that
 * return's Id as a modal dialog.
 */
using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra
{
    /// <summary>
    /// Devoluciones de la licencia; doble click abre sus productos
    /// </summary>
    public class ListarDevoluciones : Form
    {
        public DataGridView dgvDevoluciones;

        public ListarDevoluciones()
        {
            Text = "Devoluciones";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 450);
            dgvDevoluciones = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (string columna in new[] { "Id", "Pedido", "Fecha", "Sucursal Origen", "Sucursal Destino", "Cliente", "Vendedor", "Importe" })
                dgvDevoluciones.Columns.Add(columna.Replace(" ", ""), columna);
            dgvDevoluciones.CellDoubleClick += dgvDevoluciones_CellDoubleClick;
            Controls.Add(dgvDevoluciones);
            Controls.Add(new Label { Text = "Haga doble click sobre una devolución para ver sus productos.", Dock = DockStyle.Bottom });

            // Client and agent name parts are joined and trimmed so missing parts leave no spaces
            // at the ends. The amount goes through MoneyStringFormat.
            foreach (DataRow r in Devoluciones.ObtenerDevoluciones().Rows)
                dgvDevoluciones.Rows.Add(r["id"], r["IdPedido"], r["Fechacreacion"], r["SucursalOrigen"], r["SucursalDestino"],
                    (r["ncliente"] + " " + r["pcliente"] + " " + r["mcliente"]).Trim(), (r["nagente"] + " " + r["pagente"] + " " + r["magente"]).Trim(),
                    r["ImporteTotal"].ToString().MoneyStringFormat());
        }

        private void dgvDevoluciones_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header row come with index -1 and are ignored.
            if (e.RowIndex < 0)
                return;
            new DetalleDevoluciones(Convert.ToInt32(dgvDevoluciones.Rows[e.RowIndex].Cells["Id"].Value)).ShowDialog();
        }
    }
}
