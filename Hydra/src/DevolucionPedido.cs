/*
 * Lets the user pick pieces to return from an earlier order and prepares the counter-order for a
 * new sale made by the agent and branch given to the constructor. Buscar resolves the typed code
 * to an order id (-1 when not found). It loads the order header and products, then works out how
 * much of each product can still be returned. Confirmar validates the quantities entered, prorates
 * amounts on a copy and calls PrepararContraPedido. It stores the resulting balance and closes
 * with OK. TicketDevolucion relies on both infoPedido and contraPedido, so it only works after a
 * confirmed dialog.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Carga una devolución contra un pedido anterior: se buscan sus productos por IdPersonalizado,
    /// se indican las piezas devueltas y se prepara el contrapedido cuyo importe queda como saldo
    /// para la venta en curso (la pantalla de venta lo realiza al cobrar).
    /// </summary>
    public class DevolucionPedido : Form
    {
        /// <summary>
        /// Becomes true only in Confirmar, together with DialogResult OK.
        /// </summary>
        public bool Confirmado = false;
        /// <summary>
        /// Null until Confirmar succeeds; TicketDevolucion reads productosPedidoViejo from it.
        /// </summary>
        public Devoluciones.ContraPedido contraPedido;
        public decimal SaldoDevolucion { get; private set; }
        /// <summary>
        /// Only IdPedido gets the -1 initial value, the same value Buscar treats as an unknown
        /// order.
        /// </summary>
        private int IdAgenteNueva, IdSucursalNueva, IdPedido = -1;
        private Hashtable infoPedido;
        private DataTable Productos;
        public TextBox txtPedido;
        public DataGridView dgProductos;

        public DevolucionPedido(int IdAgenteNueva, int IdSucursalNueva)
        {
            this.IdAgenteNueva = IdAgenteNueva;
            this.IdSucursalNueva = IdSucursalNueva;
            Text = "Devolución de Pedido";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(700, 400);

            Controls.Add(new Label { Text = "Pedido:", Location = new Point(12, 15), AutoSize = true });
            txtPedido = new TextBox { Location = new Point(70, 12), Width = 150 };
            Button btnBuscar = new Button { Text = "Buscar", Location = new Point(230, 10), Width = 80 };
            dgProductos = new DataGridView
            {
                Location = new Point(12, 45), Size = new Size(676, 305), AllowUserToAddRows = false,
                RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            Button btnConfirmar = new Button { Text = "Confirmar Devolución", Location = new Point(538, 360), Width = 150 };
            btnBuscar.Click += btnBuscar_Click;
            btnConfirmar.Click += btnConfirmar_Click;
            Controls.AddRange(new Control[] { txtPedido, btnBuscar, dgProductos, btnConfirmar });
            // Enter in the order box runs the search.
            AcceptButton = btnBuscar;
        }

        public void btnBuscar_Click(object sender, EventArgs e)
        {
            IdPedido = HAgente.ObtenerPedidoIdByCodPersonalizado(txtPedido.Text.Trim());
            if (IdPedido == -1)
            {
                MessageBox.Show("No existe el pedido " + txtPedido.Text);
                return;
            }
            infoPedido = HAgente.ObtenerPedido(IdPedido);
            Productos = HAgente.ObtenerProductosPedidos(IdPedido, -1);
            DataTable devueltos = Devoluciones.ObtenerDevolucionesPedido(IdPedido);
            // Both columns are added only in memory. Devolvible is what is left to return, and
            // CantidadRestar is the one value the user edits.
            Productos.Columns.Add("Devolvible", typeof(int));
            Productos.Columns.Add("CantidadRestar", typeof(int));
            foreach (DataRow R in Productos.Rows)
            {
                // Las devoluciones anteriores están en contrapedidos con cantidades negativas.
                R["Devolvible"] = Convert.ToInt32(R["CantidadProducto"]) + devueltos.Select("IdProducto = " + R["IdProducto"]).Sum(d => Convert.ToInt32(d["CantidadProducto"]));
                R["CantidadRestar"] = 0;
            }
            dgProductos.DataSource = Productos;
            string[] visibles = { "CodPersonalizado", "Nombre", "CantidadProducto", "Importe", "Devolvible", "CantidadRestar" };
            foreach (DataGridViewColumn c in dgProductos.Columns)
            {
                // Only the listed columns are shown, and only CantidadRestar accepts input.
                c.Visible = visibles.Contains(c.Name);
                c.ReadOnly = c.Name != "CantidadRestar";
            }
        }

        public void btnConfirmar_Click(object sender, EventArgs e)
        {
            // Nothing happens before a successful search has loaded Productos.
            if (Productos == null)
                return;
            // Commits the cell still being edited so its value reaches Productos before the Select
            // filters run.
            dgProductos.EndEdit();
            // Rejects the entry if any row is negative or above its Devolvible, or if no row is
            // above zero. With Devolvible 2, entering 3 is refused.
            if (Productos.Select("CantidadRestar < 0 OR CantidadRestar > Devolvible").Length > 0 || Productos.Select("CantidadRestar > 0").Length == 0)
            {
                MessageBox.Show("Indique piezas a devolver, sin pasar de las que quedan en el pedido.");
                return;
            }
            // Prorating happens on a copy, so the grid keeps the original amounts and a retry
            // after an error starts from the same data.
            DataTable devolver = Productos.Copy();
            foreach (DataRow R in devolver.Rows)
            {
                // Fraction of the line being returned: 2 of 4 pieces gives 0.5, so an Importe of
                // 400 becomes 200 and PrecioBruto is halved. Rows left at 0 stay in the copy with
                // an Importe of 0.
                decimal parte = Convert.ToDecimal(R["CantidadRestar"]) / Convert.ToDecimal(R["CantidadProducto"]);
                R["Importe"] = Convert.ToDecimal(R["Importe"]) * parte;
                R["PrecioBruto"] = Convert.ToDecimal(R["PrecioBruto"]) * parte;
            }
            try
            {
                contraPedido = HAgente.PrepararContraPedido(IdAgenteNueva, IdSucursalNueva, IdPedido, infoPedido, devolver);
            }
            catch (IndexOutOfRangeException)
            {
                MessageBox.Show("Algún producto devuelto no tiene almacén en esta sucursal.");
                return;
            }
            // The counter-order's ImporteTotal becomes the balance the sale screen reads after the
            // dialog closes with OK.
            SaldoDevolucion = Convert.ToDecimal(contraPedido.ImporteTotal);
            Confirmado = true;
            DialogResult = DialogResult.OK;
        }

        public void TicketDevolucion()
        {
            // Only rows with pieces returned are printed, which requires the CantidadRestar column
            // to travel with the prepared counter-order.
            DataRow[] devueltos = contraPedido.productosPedidoViejo.Select("CantidadRestar > 0");
            string encabezado = "DEVOLUCION DEL PEDIDO " + infoPedido["IdPersonalizado"];
            string fecha = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " U:" + HAgente.UsuarioId;
            // Configured printer values 1 and 2 print through Ticketmpop and return. Every other
            // value goes on to LibPrintTicket.
            if (HAgente.ImpresoraConfigurada.IsAnyOf((short)1, (short)2))
            {
                Ticketmpop t = new Ticketmpop();
                t.addheader(encabezado);
                t.addheader(fecha);
                foreach (DataRow R in devueltos)
                    t.additem(R["CantidadRestar"].ToString(), R["CodPersonalizado"].ToString(), "", "");
                t.addsubtotal("Saldo Devolucion: ", SaldoDevolucion.ToString("C"));
                t.imprimir();
                return;
            }
            LibPrintTicket.Ticket ticket = new LibPrintTicket.Ticket();
            ticket.AddHeaderLine(encabezado);
            ticket.AddSubHeaderLine(fecha);
            foreach (DataRow R in devueltos)
                ticket.AddItem(R["CantidadRestar"].ToString(), R["CodPersonalizado"].ToString(), "");
            ticket.AddTotal("SALDO DEVOLUCION", SaldoDevolucion.ToString("C"));
            try
            {
                // Values 0 and 3 select fixed printer names; any other value uses
                // HAgente.NombreImpresoraGenerica. Only failures while printing are caught and
                // shown.
                ticket.PrintTicket(HAgente.ImpresoraConfigurada == 0 ? "EPSON TM-T20II Receipt5" : HAgente.ImpresoraConfigurada == 3 ? "EC Printer EC-PM-80320" : HAgente.NombreImpresoraGenerica);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
