/*
 * Shows the lines of a replenishment document and offers only the actions that fit the caller's
 * role. For "Franquicia", every row of the given table is shown with its stored amount and only
 * receiving is offered. Any other role filters the table to one quote's lines, prices them at unit
 * price times quantity plus 16%, and offers sending or discarding. A footer sums models, pieces
 * and total over the same lines the actions later use.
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
    /// Surtidora y Distribuidor: revisan el presupuesto que dejó una propuesta aceptada y lo envían como pedido (o lo
    /// descartan y el inventario apartado regresa). Franquicia: revisa el pedido que le llega y lo recibe en su sucursal.
    /// </summary>
    public class Detalle_Reabastecimiento : Form
    {
        /// <summary>
        /// A quote id for the sending roles and an order id for the franchise, depending on how the
        /// form was opened.
        /// </summary>
        private int IdPedido;
        /// <summary>
        /// The rows shown in the grid, kept so that every action works on exactly the lines that
        /// were displayed.
        /// </summary>
        private DataRow[] Lineas;
        public DataGridView dgvProductos;

        public Detalle_Reabastecimiento(int IdPedido, DataTable Tabla, string TipoAbastecimiento)
        {
            this.IdPedido = IdPedido;
            bool franquicia = TipoAbastecimiento == "Franquicia";
            // The franchise table is used whole. The other roles filter by IdPresupuesto, so their
            // table can mix several quotes.
            Lineas = franquicia ? Tabla.Select() : Tabla.Select("IdPresupuesto=" + IdPedido);

            Text = (franquicia ? "Recepción del pedido " : "Envío del presupuesto ") + IdPedido;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 450);
            dgvProductos = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (string columna in new[] { "Código", "Producto", "Descripción", "Cantidad", "Importe" })
                dgvProductos.Columns.Add(columna, columna);
            int piezas = 0;
            double total = 0;
            foreach (DataRow r in Lineas)
            {
                // Example: PrecioUnitario 50 and CantidadProducto 3 give 150 gross and 174 after
                // the 1.16 factor.
                double importe = franquicia ? Convert.ToDouble(r["Importe"]) : Bruto(r) * 1.16;
                dgvProductos.Rows.Add(r["CodPersonalizado"], r["Nombre"], r["Descripcion"], r["CantidadProducto"], importe.ToString("C"));
                piezas += Convert.ToInt32(r["CantidadProducto"]);
                total += importe;
            }

            FlowLayoutPanel botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35 };
            // The destination name comes from the first line; with no lines it is blank and the
            // counts and total are zero.
            botones.Controls.Add(new Label { AutoSize = true, Margin = new Padding(3, 8, 20, 0),
                Text = "Destino: " + (Lineas.Length > 0 ? Lineas[0]["NombreSucursalDestino"] : "") + "   Modelos: " + Lineas.Length + "   Piezas: " + piezas + "   Total: " + total.ToString("C") });
            if (franquicia)
                Boton(botones, "Recibir", btnRecibir_Click);
            else
            {
                Boton(botones, "Enviar", btnEnviar_Click);
                Boton(botones, "Descartar", btnDescartar_Click);
            }
            Controls.Add(dgvProductos);
            Controls.Add(botones);
        }

        private static void Boton(Control padre, string texto, EventHandler clic)
        {
            Button boton = new Button { Text = texto, Width = 100 };
            boton.Click += clic;
            padre.Controls.Add(boton);
        }

        /// <summary>
        /// Precio de lista por cantidad; el importe le suma IVA, como el PDF de Listar_Reabastecimiento
        /// </summary>
        private static double Bruto(DataRow r)
        {
            return Convert.ToDouble(r["PrecioUnitario"]) * Convert.ToDouble(r["CantidadProducto"]);
        }

        /// <summary>
        /// El inventario apartado por el presupuesto regresa y el pedido lo descuenta de nuevo; el presupuesto queda
        /// completado y sale de la lista de envíos
        /// </summary>
        private void btnEnviar_Click(object sender, EventArgs e)
        {
            // The order of steps matters. The reserved stock is returned first, and if that fails
            // nothing else happens; the order is created only afterwards.
            if (!Presupuestos.SumarAlmacen(IdPedido))
            {
                MessageBox.Show("No se pudo liberar el inventario del presupuesto." + Environment.NewLine + Presupuestos.ErrorPresupuesto);
                return;
            }
            List<Hashtable> productos = new List<Hashtable>();
            double total = 0;
            // Each line becomes an order product with the same gross amount and 16% amount as the
            // grid. The product also carries the line's general warehouse id and current total.
            foreach (DataRow r in Lineas)
            {
                double bruto = Bruto(r);
                total += bruto * 1.16;
                productos.Add(new Hashtable {
                    { "IdProducto", r["IdProducto"] }, { "CantidadProducto", r["CantidadProducto"] },
                    { "PrecioBruto", bruto }, { "Importe", bruto * 1.16 },
                    { "IDALMACENRUTA", r["IdAlmacenGeneral"] }, { "CANTIDADALMACENRUTA", r["TotalActual"] } });
            }
            DataRow presupuesto = Lineas[0];
            // The destination branch, price type and proposal come from the first line; the other
            // fixed arguments, including -1 and 5, are passed as they stand.
            int idPedido = HAgente.CrearPedido("Activo", -1, total, "Reabastecimiento del presupuesto " + IdPedido, productos.ToArray(), -1,
                Convert.ToInt32(presupuesto["IdSucursal"]), -1, 5, Convert.ToInt32(presupuesto["TipoPrecioPedido"]), NoTarjeta: "", IdPropuesta: Convert.ToInt32(presupuesto["IdPropuesta"]));
            // A result below 1 stops here, after the stock has already been returned, and the
            // quote is not marked completed.
            if (idPedido < 1)
            {
                MessageBox.Show("No se pudo crear el pedido de reabastecimiento.");
                return;
            }
            // These two updates run only once the order exists.
            HAgente.EditarPresupuesto(IdPedido, "Completado");
            Propuesta.EditarPresupuesto2(IdPedido);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnDescartar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("¿Descartar el presupuesto? Su inventario regresa al almacén.", Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Because of short-circuit evaluation, the status changes to Descartado only after the
            // stock has been returned.
            if (!Presupuestos.SumarAlmacen(IdPedido) || !HAgente.EditarPresupuesto(IdPedido, "Descartado"))
            {
                MessageBox.Show("No se pudo descartar el presupuesto.");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Suma el pedido al almacén de la sucursal destino de la propuesta y lo marca como recibido
        /// </summary>
        private void btnRecibir_Click(object sender, EventArgs e)
        {
            // The destination branch comes from the first line; on failure the form stays open.
            if (!Almacenes.TraspasarAlmacen(IdPedido, Convert.ToInt32(Lineas[0]["IdSucursalDestino"])))
            {
                MessageBox.Show("No se pudo recibir el inventario.");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
