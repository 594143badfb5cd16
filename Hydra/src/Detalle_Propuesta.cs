/*
 * Shows the products of a proposal so the requested quantities can be edited, next to the supplier
 * branch's stock. The constructor reads the proposal lines and takes the origin branch, licence
 * and price type from the first line. It then loads that branch's warehouse and builds the grid.
 * Accepting commits any open edit and hands this form to Presupuesto to save a quote. Only when
 * that succeeds does it send each row's code and requested quantity to FinalizarPropuesta.
 */
using Hydra_API;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra
{
    /// <summary>
    /// Productos de una propuesta con la cantidad que la franquicia pide; al aceptar, Presupuesto guarda un presupuesto
    /// en la licencia surtidora (aparta su inventario) y la propuesta se cierra con las cantidades pedidas
    /// </summary>
    public class Detalle_Propuesta : Form
    {
        public int IdSucursalOrigen, IdPropuesta;
        public DataTable dtProductosPropuesta, dtAlmacenSucursal;
        public DataGridView dgProductos;
        public DataGridViewColumn dgvcCodPersonalizado, dgvcCantidadRequerida;
        private int TipoPrecioPedido;

        public Detalle_Propuesta(int IdPropuesta)
        {
            this.IdPropuesta = IdPropuesta;
            dtProductosPropuesta = Propuesta.Obtenerproductos_propuesta(IdPropuesta);
            // The origin branch, licence and price type are read only from the first product line.
            DataRow propuesta = dtProductosPropuesta.Rows[0];
            IdSucursalOrigen = Convert.ToInt32(propuesta["IdSucursalOrigen"]);
            // A value that is not a boxed int, such as DBNull, makes the price type -1.
            TipoPrecioPedido = propuesta["TipoPrecioPedido"] as int? ?? -1;
            dtAlmacenSucursal = HAgente.ObtenerAlmacenPorSucursalId(IdSucursalOrigen, Convert.ToInt32(propuesta["LicenciaIdOrigen"]));

            Text = "Propuesta " + IdPropuesta;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 450);
            dgProductos = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgvcCodPersonalizado = new DataGridViewTextBoxColumn { Name = "Codigo", HeaderText = "Código", ReadOnly = true };
            // This is the only editable column; with ValueType int, the grid parses typed text as
            // an integer.
            dgvcCantidadRequerida = new DataGridViewTextBoxColumn { Name = "CantidadRequerida", HeaderText = "Cantidad Requerida", ValueType = typeof(int) };
            dgProductos.Columns.Add(dgvcCodPersonalizado);
            dgProductos.Columns.Add(new DataGridViewTextBoxColumn { Name = "Producto", HeaderText = "Producto", ReadOnly = true });
            dgProductos.Columns.Add(new DataGridViewTextBoxColumn { Name = "Descripcion", HeaderText = "Descripción", ReadOnly = true });
            dgProductos.Columns.Add(new DataGridViewTextBoxColumn { Name = "Sugerida", HeaderText = "Cantidad Sugerida", ReadOnly = true });
            dgProductos.Columns.Add(dgvcCantidadRequerida);
            dgProductos.Columns.Add(new DataGridViewTextBoxColumn { Name = "Existencia", HeaderText = "Existencia Surtidora", ReadOnly = true });
            foreach (DataRow r in dtProductosPropuesta.Rows)
            {
                // Looks up the line's origin product in the branch warehouse; a product with no
                // warehouse row shows 0 in stock.
                DataRow[] almacen = dtAlmacenSucursal.Select("IdProducto=" + r["IdProductoOrigen"]);
                // The proposal's current quantity seeds the editable column, while the suggested
                // quantity stays read-only beside it.
                dgProductos.Rows.Add(r["CodPersonalizado"], r["Nombre"], r["Descripcion"], r["CantidadSugerida"], r["Cantidad"],
                    almacen.Length > 0 ? almacen[0]["CantidadProductos"] : 0);
            }

            Button btnAceptar = new Button { Text = "Aceptar propuesta", Dock = DockStyle.Bottom, Height = 30 };
            btnAceptar.Click += btnAceptar_Click;
            Controls.Add(dgProductos);
            Controls.Add(btnAceptar);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited, so the last typed quantity reaches both
            // the quote and the final quantities.
            dgProductos.EndEdit();
            int idPresupuesto = new Presupuesto(this).GuardarPresupuesto(TipoPrecioPedido);
            // A result below 1 means no quote was saved, so the proposal is left open and
            // ErrorPresupuesto supplies the detail.
            if (idPresupuesto < 1)
            {
                MessageBox.Show("No se pudo guardar el presupuesto de la propuesta." + Environment.NewLine + Presupuestos.ErrorPresupuesto);
                return;
            }
            List<Hashtable> productos = new List<Hashtable>();
            // Quantities are read from the grid rows, not from the DataTable, so the proposal
            // closes with the edited values.
            foreach (DataGridViewRow r in dgProductos.Rows)
                productos.Add(new Hashtable { { "CodPersonalizado", r.Cells[dgvcCodPersonalizado.Index].Value }, { "Cantidad", r.Cells[dgvcCantidadRequerida.Index].Value } });
            Propuesta.FinalizarPropuesta(IdPropuesta, productos);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
