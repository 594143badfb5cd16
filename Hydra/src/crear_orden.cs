/*
 * Builds a purchase order form whose header boxes come from CamposOrden, fills the supplier data
 * from a supplier picked in a dialog, and takes the items in a grid bound to a DataTable. On save
 * it commits any pending grid edit, checks that a supplier was chosen and that the items are
 * valid, then sends the header as a Hashtable with the item table to HAgente.CrearOrden. The form
 * closes with OK only when that call succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// A purchase order: supplier (picked with listar_proveedores) and its contact data,
    /// estimated date, notes and the ordered items.
    /// </summary>
    public class crear_orden : Form
    {
        /// <summary>
        /// Keys of the order header, shared with editar_orden, with their captions.
        /// </summary>
        internal static readonly string[,] CamposOrden = {
            { "NomProveedor", "Proveedor" }, { "RazonSocial", "Razón social" }, { "TelefonoLocal1", "Teléfono 1" }, { "TelefonoLocal2", "Teléfono 2" },
            { "TelefonoLocal3", "Teléfono 3" }, { "CelularContacto", "Celular" }, { "Email", "Email" } };

        /// <summary>
        /// Stays -1 until a supplier is loaded; Validar refuses any value below 1.
        /// </summary>
        private int IdProveedor = -1;
        private Dictionary<string, TextBox> txt;
        private DateTimePicker dtpFechaEstimada = new DateTimePicker { Width = 200 };
        private TextBox txtNotas = new TextBox { Multiline = true, Width = 640, Height = 50 };
        private DataTable dtProductos = new DataTable();
        private DataGridView dgvProductos = new DataGridView { Width = 640, Height = 220, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public crear_orden()
        {
            Text = "Crear orden de compra --" + HAgente.LicenciaTitulo;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            TableLayoutPanel tabla = new TableLayoutPanel { ColumnCount = 4, AutoSize = true };
            txt = crear_sucursal.CrearCampos(tabla, CamposOrden);
            // The supplier name is read-only, so it can only come from CargarProveedor.
            txt["NomProveedor"].ReadOnly = true;
            Button btnProveedor = new Button { Text = "Elegir proveedor...", AutoSize = true };
            btnProveedor.Click += btnProveedor_Click;
            tabla.Controls.AddRange(new Control[] { new Label { Text = "Fecha estimada", AutoSize = true }, dtpFechaEstimada, new Label(), btnProveedor });

            dtProductos.Columns.Add("NomProducto");
            dtProductos.Columns.Add("Descripcion");
            // Cantidad defaults to 1, which ValidarProductos relies on to recognise a row left
            // untouched.
            dtProductos.Columns.Add("Cantidad", typeof(decimal)).DefaultValue = 1m;
            dtProductos.Columns.Add("QRProducto");
            // Headers are renamed after each binding, since the column names come from the table.
            dgvProductos.DataBindingComplete += (s, e) => { dgvProductos.Columns["NomProducto"].HeaderText = "Producto"; dgvProductos.Columns["QRProducto"].HeaderText = "Código QR"; };
            dgvProductos.DataSource = dtProductos;

            Button btnGuardar = new Button { Text = "Guardar", AutoSize = true };
            btnGuardar.Click += btnGuardar_Click;
            panel.Controls.AddRange(new Control[] { tabla, new Label { Text = "Notas generales", AutoSize = true }, txtNotas,
                new Label { Text = "Productos", AutoSize = true }, dgvProductos, btnGuardar });
            Controls.Add(panel);
        }

        private void btnProveedor_Click(object sender, EventArgs e)
        {
            listar_proveedores proveedores = new listar_proveedores(false, true);
            if (proveedores.ShowDialog() == DialogResult.OK) CargarProveedor(proveedores.IdProveedor);
        }

        private void CargarProveedor(int IdProveedor)
        {
            Hashtable ht = HAgente.ObtenerProveedorById(IdProveedor);
            this.IdProveedor = IdProveedor;
            // Supplier fields map to order keys, with different names for name, mobile and email;
            // appending "" turns a null or DBNull value into empty text.
            txt["NomProveedor"].Text = ht["Nombre"] + "";
            foreach (string k in new[] { "RazonSocial", "TelefonoLocal1", "TelefonoLocal2", "TelefonoLocal3" }) txt[k].Text = ht[k] + "";
            txt["CelularContacto"].Text = ht["CelularGerente"] + "";
            txt["Email"].Text = ht["EmailGerente"] + "";
        }

        /// <summary>
        /// The refusal to show, or null when the order can be saved; shared with editar_orden,
        /// whose item rows name the product in the given column. Rows left untouched (every column
        /// at its default, as the grid's new row commits them) are dropped first.
        /// </summary>
        internal static string ValidarProductos(DataTable productos, string columnaNombre)
        {
            // Select() returns a copy of the rows, so rows can be removed inside the loop. A row
            // with no product, description or code and quantity 1 matches every default and is
            // dropped; a row with quantity 2 and no name stays and fails the next check.
            foreach (DataRow r in productos.Select())
                if (productos.Columns.Cast<DataColumn>().All(c => r[c].Equals(c.DefaultValue))) productos.Rows.Remove(r);
            if (productos.Rows.Count == 0) return "Agregue al menos un producto.";
            foreach (DataRow r in productos.Rows)
                if (r[columnaNombre].ToString().Trim() == "" || r["Cantidad"] == DBNull.Value || Convert.ToDecimal(r["Cantidad"]) <= 0)
                    return "Cada producto necesita nombre y una cantidad mayor que cero.";
            return null;
        }

        private string Validar()
        {
            return IdProveedor < 1 ? "Elija el proveedor." : ValidarProductos(dtProductos, "NomProducto");
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // Both calls push a cell still being edited and the grid's pending row into
            // dtProductos, so the last typed value is part of what is checked and saved.
            dgvProductos.EndEdit();
            BindingContext[dtProductos].EndCurrentEdit();
            string error = Validar();
            if (error != null) { MessageBox.Show(error); return; }
            Hashtable ht = new Hashtable();
            // The header keys are the CamposOrden keys with trimmed text, plus the supplier Id,
            // the estimated date and the notes.
            foreach (string k in txt.Keys) ht[k] = txt[k].Text.Trim();
            ht["IdProveedor"] = IdProveedor;
            ht["FechaEstimada"] = dtpFechaEstimada.Value;
            ht["NotasGenerales"] = txtNotas.Text.Trim();
            if (!HAgente.CrearOrden(ht, dtProductos)) { MessageBox.Show("No se pudo crear la orden de compra."); return; }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
