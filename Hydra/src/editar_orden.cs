/*
 * Loads one revision of a purchase order into editable fields, a status list, a date picker, notes
 * and a product grid, then saves the edited data as a new revision through
 * HAgente.GenerarHistorialOrdenCompra. The constructor reads the revision number from the datos
 * row and fetches the stored order and its products for that id and revision. btnGuardar_Click
 * commits pending grid edits and validates. It then rebuilds a Hashtable keyed like the loaded
 * fields and passes it with the product table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Edits a purchase order (the revision chosen in listar_ordenes) and saves it as a new
    /// revision with its items.
    /// </summary>
    public class editar_orden : Form
    {
        private int IdOrden;
        /// <summary>
        /// The row picked in the order list; only Rev and IdProveedor are read from it.
        /// </summary>
        private Hashtable datos;
        private Dictionary<string, TextBox> txt;
        private ComboBox cbStatus = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private DateTimePicker dtpFechaEstimada = new DateTimePicker { Width = 200 };
        private TextBox txtNotas = new TextBox { Multiline = true, Width = 640, Height = 50 };
        private DataTable dtArticulos;
        private DataGridView dgvArticulos = new DataGridView { Width = 640, Height = 220, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public editar_orden(int IdOrden, Hashtable datos)
        {
            this.IdOrden = IdOrden;
            this.datos = datos;
            int rev = Convert.ToInt32(datos["Rev"]);
            Text = "Orden de compra " + IdOrden + " - revisión " + rev;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            TableLayoutPanel tabla = new TableLayoutPanel { ColumnCount = 4, AutoSize = true };
            txt = crear_sucursal.CrearCampos(tabla, crear_orden.CamposOrden);
            // Dictionary.Add throws on a duplicate key, so IdInvoice and PDF must not also appear
            // in CamposOrden.
            foreach (KeyValuePair<string, TextBox> c in crear_sucursal.CrearCampos(tabla, new[,] { { "IdInvoice", "Id factura" }, { "PDF", "PDF" } })) txt.Add(c.Key, c.Value);
            txt["NomProveedor"].ReadOnly = true;
            cbStatus.Items.AddRange(new object[] { "1_Borrador", "2_Solicitado", "3_En Tránsito", "4_Completado", "Cancelado" });
            tabla.Controls.AddRange(new Control[] { new Label { Text = "Fecha estimada", AutoSize = true }, dtpFechaEstimada, new Label { Text = "Status", AutoSize = true }, cbStatus });

            Hashtable orden = HAgente.ObtenerOrdenDeCompraPorId(IdOrden, rev);
            // Concatenating with an empty string turns a missing key or null value into empty text
            // instead of throwing.
            foreach (string k in txt.Keys) txt[k].Text = orden[k] + "";
            txtNotas.Text = orden["NotasGenerales"] + "";
            // If the stored status matches none of the five items, the list stays unselected and
            // Validar rejects the save until one is picked.
            cbStatus.Text = orden["Status"] + "";
            DateTime fecha;
            // The picker throws on a value below its MinDate, so an unparsable or too-early date
            // leaves the picker at its default value.
            if (DateTime.TryParse(orden["FechaEstimada"] + "", out fecha) && fecha > dtpFechaEstimada.MinDate) dtpFechaEstimada.Value = fecha;

            // GenerarHistorialOrdenCompra reads the product name from the column Nombre.
            dtArticulos = HAgente.ObtenerProductosOrdenadosPorIdOrden(IdOrden, rev);
            dtArticulos.Columns["NomProducto"].ColumnName = "Nombre";
            // Rows added in the grid start with quantity 1.
            dtArticulos.Columns["Cantidad"].DefaultValue = 1m;
            // Attached before DataSource is set so the key columns are already hidden on the first
            // binding.
            dgvArticulos.DataBindingComplete += (s, e) => { foreach (string c in new[] { "Id", "IdOrden", "Rev" }) dgvArticulos.Columns[c].Visible = false; };
            dgvArticulos.DataSource = dtArticulos;

            Button btnGuardar = new Button { Text = "Guardar como nueva revisión", AutoSize = true };
            btnGuardar.Click += btnGuardar_Click;
            panel.Controls.AddRange(new Control[] { tabla, new Label { Text = "Notas generales", AutoSize = true }, txtNotas,
                new Label { Text = "Productos", AutoSize = true }, dgvArticulos, btnGuardar });
            Controls.Add(panel);
        }

        private string Validar()
        {
            return cbStatus.SelectedIndex < 0 ? "Elija el status de la orden." : crear_orden.ValidarProductos(dtArticulos, "Nombre");
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            dgvArticulos.EndEdit();
            // EndEdit commits the cell being typed into, and EndCurrentEdit pushes the pending row
            // into dtArticulos, so the saved table includes the last edit.
            BindingContext[dtArticulos].EndCurrentEdit();
            // Rows removed in the grid are only marked deleted until the changes are accepted.
            dtArticulos.AcceptChanges();
            string error = Validar();
            if (error != null) { MessageBox.Show(error); return; }
            Hashtable ht = new Hashtable();
            foreach (string k in txt.Keys) ht[k] = txt[k].Text.Trim();
            // The supplier id comes from the listed order, not from a text field.
            ht["IdProveedor"] = datos["IdProveedor"];
            ht["Status"] = cbStatus.Text;
            ht["FechaEstimada"] = dtpFechaEstimada.Value;
            ht["NotasGenerales"] = txtNotas.Text.Trim();
            if (!HAgente.GenerarHistorialOrdenCompra(IdOrden, ht, dtArticulos)) { MessageBox.Show("No se pudo guardar la orden de compra."); return; }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
