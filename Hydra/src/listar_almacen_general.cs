/*
 * Shows and changes the stock of one branch. ListarAlmacen fills the upper grid with all stock
 * rows, or with those matching the brand and product text, and reselects the previous row by its
 * AlmG id. ListarHistorial then fills the min/max boxes and the lower grid from that row. Mover
 * and btnMinMax_Click both save through EditarProductoAlmacen. Each reads the current stored row
 * first, so the values it does not change are sent back as they are, and reloads the list
 * afterwards.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Stock of one branch: filter by brand and product, stock entries and exits (optionally
    /// against a purchase order), min/max limits and the history of the selected product.
    /// </summary>
    public class listar_almacen_general : Form
    {
        private int IdSucursal;
        /// <summary>
        /// -1 means no purchase order is linked to the next movement; btnOrden_Click sets it and
        /// Mover clears it after a successful save.
        /// </summary>
        private int IdOrdenCompra = -1;
        private TextBox txtMarca = new TextBox { Width = 150 }, txtProducto = new TextBox { Width = 150 }, txtComentarios = new TextBox { Width = 250 };
        private NumericUpDown nudCantidad = new NumericUpDown { Minimum = 1, Maximum = 1000000, Width = 80 };
        private NumericUpDown nudMin = new NumericUpDown { Maximum = 1000000, Width = 80 }, nudMax = new NumericUpDown { Maximum = 1000000, Width = 80 };
        private Label lblOrden = new Label { Text = "Sin orden de compra", AutoSize = true };
        private DataGridView dgvAlmacen = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
        private DataGridView dgvHistorial = new DataGridView { Dock = DockStyle.Bottom, Height = 180, ReadOnly = true, AllowUserToAddRows = false,
            RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };

        public listar_almacen_general(int IdSucursal, string NombreSucursal)
        {
            this.IdSucursal = IdSucursal;
            Text = "Almacén de la sucursal " + NombreSucursal;
            Width = 1000;
            Height = 650;
            StartPosition = FormStartPosition.CenterParent;
            Button btnBuscar = new Button { Text = "Buscar", AutoSize = true }, btnOrden = new Button { Text = "Orden de compra...", AutoSize = true },
                btnEntrada = new Button { Text = "Entrada", AutoSize = true }, btnSalida = new Button { Text = "Salida", AutoSize = true },
                btnMinMax = new Button { Text = "Guardar mín./máx.", AutoSize = true };
            btnBuscar.Click += (s, e) => ListarAlmacen();
            btnOrden.Click += btnOrden_Click;
            btnEntrada.Click += (s, e) => Mover(true);
            btnSalida.Click += (s, e) => Mover(false);
            btnMinMax.Click += btnMinMax_Click;
            dgvAlmacen.SelectionChanged += (s, e) => ListarHistorial();
            FlowLayoutPanel filtros = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            filtros.Controls.AddRange(new Control[] { new Label { Text = "Marca:", AutoSize = true }, txtMarca, new Label { Text = "Producto:", AutoSize = true }, txtProducto, btnBuscar });
            FlowLayoutPanel movimientos = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            movimientos.Controls.AddRange(new Control[] { new Label { Text = "Cantidad:", AutoSize = true }, nudCantidad, new Label { Text = "Comentarios:", AutoSize = true },
                txtComentarios, btnOrden, lblOrden, btnEntrada, btnSalida, new Label { Text = "Mín.:", AutoSize = true }, nudMin,
                new Label { Text = "Máx.:", AutoSize = true }, nudMax, btnMinMax });
            // The fill grid is added first and the history grid last. So the history docks at the
            // very bottom, the movement bar above it and the filters at the top, and the stock
            // grid fills the rest.
            Controls.Add(dgvAlmacen);
            Controls.Add(filtros);
            Controls.Add(movimientos);
            Controls.Add(dgvHistorial);
            ListarAlmacen();
        }

        private void ListarAlmacen()
        {
            // Read before the grid is rebound, because the new data source replaces the current
            // row.
            int? almG = AlmacenSeleccionado();
            if (txtMarca.Text.Trim() == "" && txtProducto.Text.Trim() == "")
                dgvAlmacen.DataSource = HAgente.listarProductosAlmacen(IdSucursal);
            else
                dgvAlmacen.DataSource = HAgente.listarProductosLike(txtMarca.Text.Trim(), txtProducto.Text.Trim(), IdSucursal);
            foreach (DataGridViewRow r in dgvAlmacen.Rows)
                if (Convert.ToInt32(r.Cells["AlmG"].Value) == almG) dgvAlmacen.CurrentCell = r.Cells["AlmG"];
            ListarHistorial();
        }

        private int? AlmacenSeleccionado()
        {
            if (dgvAlmacen.CurrentRow == null) return null;
            return Convert.ToInt32(dgvAlmacen.CurrentRow.Cells["AlmG"].Value);
        }

        /// <summary>
        /// The selected stock row as stored, or null when none is selected.
        /// </summary>
        private Hashtable AlmacenGeneral()
        {
            int? almG = AlmacenSeleccionado();
            // Fetched fresh from HAgente instead of read from the grid, so stock and limits are
            // the stored values.
            return almG == null ? null : HAgente.ObtenerAlmacenGeneralById(almG.Value);
        }

        private void ListarHistorial()
        {
            Hashtable ag = AlmacenGeneral();
            if (ag == null) { dgvHistorial.DataSource = null; return; }
            // NumericUpDown throws outside its range, so stored limits are clamped: -5 shows as 0
            // and 2,000,000 as 1,000,000.
            nudMin.Value = Math.Min(nudMin.Maximum, Math.Max(0, Decimal(ag["Min"])));
            nudMax.Value = Math.Min(nudMax.Maximum, Math.Max(0, Decimal(ag["Max"])));
            // The whole branch history is loaded, then filtered to this product and sorted newest
            // first.
            DataView historial = HAgente.ObtenerHistorialGeneral(IdSucursal).DefaultView;
            historial.RowFilter = "IdProducto = " + ag["IdProducto"];
            historial.Sort = "FechaActualizacion DESC";
            dgvHistorial.DataSource = historial;
        }

        private static decimal Decimal(object valor)
        {
            decimal d;
            // Null, empty or non-numeric values count as 0.
            return decimal.TryParse(valor + "", out d) ? d : 0;
        }

        private void btnOrden_Click(object sender, EventArgs e)
        {
            listar_ordenes ordenes = new listar_ordenes(false);
            if (ordenes.ShowDialog() != DialogResult.OK) return;
            IdOrdenCompra = ordenes.IdOrdenCompra;
            lblOrden.Text = "Orden " + ordenes.IdOrdenCompra + " " + ordenes.SerieOrdenCompra;
        }

        /// <summary>
        /// Adds (entrada) or takes out the quantity from the selected product's stock; its
        /// limits are kept.
        /// </summary>
        private void Mover(bool entrada)
        {
            Hashtable ag = AlmacenGeneral();
            if (ag == null) { MessageBox.Show("Seleccione un producto."); return; }
            int almG = Convert.ToInt32(ag["Id"]);
            // Example: stock 10 and Salida with quantity 3 send a new total of 7 and a movement of
            // -3.
            decimal cantidad = entrada ? nudCantidad.Value : -nudCantidad.Value;
            // A negative result is taken as failure; the stored Max and Min are passed back
            // unchanged.
            if (HAgente.EditarProductoAlmacen(almG, Decimal(ag["TotalSucursal"]) + cantidad, cantidad, txtComentarios.Text.Trim(), IdOrdenCompra,
                    entrada ? "ENTRADA" : "SALIDA", Decimal(ag["Max"]), Decimal(ag["Min"])) < 0)
            {
                MessageBox.Show("No se pudo registrar el movimiento.");
                return;
            }
            txtComentarios.Clear();
            // The order link applies to one movement only; on failure it stays set for a retry.
            IdOrdenCompra = -1;
            lblOrden.Text = "Sin orden de compra";
            ListarAlmacen();
        }

        private void btnMinMax_Click(object sender, EventArgs e)
        {
            Hashtable ag = AlmacenGeneral();
            if (ag == null) { MessageBox.Show("Seleccione un producto."); return; }
            int almG = Convert.ToInt32(ag["Id"]);
            // Sends the stock total unchanged, a movement of 0, type MINMAX and no order, together
            // with the limits from the two boxes.
            if (HAgente.EditarProductoAlmacen(almG, Decimal(ag["TotalSucursal"]), 0, "Mínimo y máximo", -1, "MINMAX", nudMax.Value, nudMin.Value) < 0)
                MessageBox.Show("No se pudo guardar el mínimo y máximo.");
            // Reloads even after a failed save, so the boxes show the stored limits again.
            ListarAlmacen();
        }
    }
}
