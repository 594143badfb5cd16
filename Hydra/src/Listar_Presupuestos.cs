/*
 * Shows saved budgets and acts on the selected one. Listar fills the grid and keeps each source
 * DataRow in its row's Tag, so Recargar can read TipoPrecioPedido, which has no column. Discard
 * and reload are enabled only while the current row's Status equals Presupuesto.GUARDADO. Both
 * actions call Presupuestos.SumarAlmacen first. Discard then sets the status to DESCARTADO and
 * relists. Reload builds a new crear_pedidos1 filled from the budget, shows it and closes this
 * list.
 */
using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra
{
    /// <summary>
    /// Presupuestos guardados de la licencia. Solo uno Guardado (con su inventario apartado) se descarta, y el inventario
    /// regresa, o se recarga en una venta nueva, que lo marca Completado al cobrarse.
    /// </summary>
    public class Listar_Presupuestos : Form
    {
        public DataGridView dgvPresupuestos;
        private Button btnDescartar, btnRecargar;

        public Listar_Presupuestos(int licenciaId)
        {
            Text = "Presupuestos";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(900, 450);
            dgvPresupuestos = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (string columna in new[] { "Id", "Fecha", "Status", "Sucursal", "Cliente", "Vendedor", "Modelos", "Artículos", "Total", "Comentarios" })
                dgvPresupuestos.Columns.Add(columna, columna);
            // Header double-clicks are skipped; a row double-click acts like the Ver productos
            // button.
            dgvPresupuestos.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnVer_Click(s, e); };
            dgvPresupuestos.SelectionChanged += dgvPresupuestos_SelectionChanged;

            FlowLayoutPanel botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35 };
            Button btnVer = new Button { Text = "Ver productos", Width = 110 };
            btnDescartar = new Button { Text = "Descartar", Width = 110, Enabled = false };
            btnRecargar = new Button { Text = "Recargar en venta", Width = 130, Enabled = false };
            btnVer.Click += btnVer_Click;
            btnDescartar.Click += btnDescartar_Click;
            btnRecargar.Click += btnRecargar_Click;
            botones.Controls.AddRange(new Control[] { btnVer, btnDescartar, btnRecargar });
            Controls.Add(dgvPresupuestos);
            Controls.Add(botones);
            Listar();
        }

        private void Listar()
        {
            // Clearing first keeps repeated calls from duplicating rows after a discard.
            dgvPresupuestos.Rows.Clear();
            foreach (DataRow r in HAgente.ObtenerPresupuestos().Rows)
                dgvPresupuestos.Rows[dgvPresupuestos.Rows.Add(r["Id"], r["FechaCreacion"], r["Status"], r["SucursalNombre"], r["ClienteNombre"], r["AgenteNombre"],
                    r["Modelos"], r["Articulos"], r["TotalEstimado"].ToString().MoneyStringFormat(), r["Comentarios"])].Tag = r;
            // Re-evaluates the buttons after the reload, since the current row may have changed.
            dgvPresupuestos_SelectionChanged(null, null);
        }

        private void dgvPresupuestos_SelectionChanged(object sender, EventArgs e)
        {
            // Calling Equals on the constant means a null Status compares as false instead of
            // throwing, so the buttons stay off.
            btnDescartar.Enabled = btnRecargar.Enabled = dgvPresupuestos.CurrentRow != null && Presupuesto.GUARDADO.Equals(dgvPresupuestos.CurrentRow.Cells["Status"].Value);
        }

        private int IdSeleccionado()
        {
            // Requires a current row. Ver checks for one, and Descartar and Recargar are only
            // enabled when it exists.
            return Convert.ToInt32(dgvPresupuestos.CurrentRow.Cells["Id"].Value);
        }

        private void btnVer_Click(object sender, EventArgs e)
        {
            if (dgvPresupuestos.CurrentRow != null)
                new detalle_presupuesto(IdSeleccionado()).ShowDialog();
        }

        private void btnDescartar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("¿Descartar el presupuesto " + IdSeleccionado() + "? Su inventario regresa al almacén.", Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                Descartar();
        }

        private void Descartar()
        {
            int id = IdSeleccionado();
            // Short-circuit order: if the stock cannot be returned, the status is left unchanged.
            // Either failure shows Presupuestos.ErrorPresupuesto, and the list is reloaded in
            // every case.
            if (!Presupuestos.SumarAlmacen(id) || !HAgente.EditarPresupuesto(id, Presupuesto.DESCARTADO))
                MessageBox.Show("No se pudo descartar el presupuesto." + Environment.NewLine + Presupuestos.ErrorPresupuesto);
            Listar();
        }

        private void btnRecargar_Click(object sender, EventArgs e)
        {
            // Null means the stock could not be freed; the list stays open.
            crear_pedidos1 venta = Recargar();
            if (venta == null)
                return;
            venta.Show();
            Close();
        }

        /// <summary>
        /// El inventario apartado regresa (el presupuesto queda Recargado) y sus productos pasan al carrito de una venta
        /// nueva de la misma sucursal y cliente
        /// </summary>
        private crear_pedidos1 Recargar()
        {
            int id = IdSeleccionado();
            // The grid row is captured here because its Tag and cells are read throughout the rest
            // of the method.
            DataGridViewRow fila = dgvPresupuestos.CurrentRow;
            // If the stock cannot be freed, no sale form is created.
            if (!Presupuestos.SumarAlmacen(id))
            {
                MessageBox.Show("No se pudo liberar el inventario del presupuesto." + Environment.NewLine + Presupuestos.ErrorPresupuesto);
                return null;
            }
            crear_pedidos1 venta = new crear_pedidos1();
            // The budget's price list is chosen before its branch, whose stock is priced by it (a proposal's budget may have none, -1)
            int lista = Convert.ToInt32(((DataRow)fila.Tag)["TipoPrecioPedido"]);
            // List values 1 to 4 map to array positions 0 to 3, so a value of 2 checks
            // rbPrecioTemporal. Values of 0 or below leave the default.
            if (lista > 0) new[] { venta.rbPrecioUnico, venta.rbPrecioTemporal, venta.rbPrecioDigital, venta.rbPrecioExpo }[lista - 1].Checked = true;
            // Branch and client are chosen by their display text from the grid.
            venta.cbSucursal.Text = fila.Cells["Sucursal"].Value + "";
            venta.cbCliente.Text = fila.Cells["Cliente"].Value + "";
            // Each product replays a manual pick. The internal id and the branch stock are set,
            // htProductoSeleccionado is cleared, and agregarProductosAlCarrito runs. Only then is
            // the quantity set, and btnAgregar_Click is called as if clicked. The stock comes from
            // the first matching row of dtAlmacenSucursal.
            foreach (DataRow r in Presupuestos.ObtenerProductosPresupuestos(id).Rows)
            {
                venta.IdProducto = venta.obtenerIdProductoInterno(r["CodPersonalizado"].ToString());
                venta.htProductoSeleccionado = null;
                venta.almacenProdSeleccionado = Convert.ToInt32(venta.dtAlmacenSucursal.Select("IdProducto=" + venta.IdProducto)[0]["CantidadProductos"]);
                venta.agregarProductosAlCarrito();
                venta.UDCantidad.Value = Convert.ToDecimal(r["CantidadProducto"]);
                venta.btnAgregar_Click(null, null);
            }
            venta.txtComentarios.Text = fila.Cells["Comentarios"].Value + "";
            // Links the new sale to this budget's id.
            venta.PresupuestoInicial = id;
            return venta;
        }
    }
}
