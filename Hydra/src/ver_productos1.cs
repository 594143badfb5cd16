/*
 * Shows a read-only grid of an order's products, using the table passed in or, when that is null,
 * the order's products read through HAgente.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Productos de un pedido (la tabla dada o, si es null, la leída del pedido).
    /// </summary>
    public class ver_productos1 : Form
    {
        public DataGridView dgProductos;

        public ver_productos1(int IdPedido, DataTable Productos)
        {
            Text = "Productos del Pedido " + IdPedido;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(760, 400);
            if (Productos == null)
                Productos = HAgente.ObtenerProductosPedidos(IdPedido, -1);

            dgProductos = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            // ToTable(false, …) copies only the six listed columns, so the source table must
            // contain every one of them or the call throws.
            dgProductos.DataSource = Productos.DefaultView.ToTable(false, "CodPersonalizado", "Marca", "Nombre", "CantidadProducto", "PrecioBruto", "Importe");
            Controls.Add(dgProductos);
        }
    }
}
