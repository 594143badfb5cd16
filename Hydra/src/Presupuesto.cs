/*
 * Builds a saved budget from one of two order-entry forms and sends it to HAgente.CrearPresupuesto
 * as a header Hashtable plus a detail DataTable. The constructor you call picks the source. A
 * crear_pedidos1 form yields a point-of-sale budget with prices, totals and discount flags. A
 * Detalle_Propuesta form yields a proposal-based budget with only product, quantity and warehouse.
 * GuardarPresupuesto is the public entry point: it chooses the path by which form field is
 * non-null and returns the id from the API, or -1 when no form is held. Both paths read the forms'
 * grids and tables when called, so these must be filled before saving.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    class Presupuesto 
    {
        //Puntos de Venta
        public const string GUARDADO = "Guardado";
        public const string RECARGADO = "Recargado";
        public const string COMPLETADO = "Completado";
        public const string DESCARTADO = "Descartado";

        //De Propuestas
        public const string EspecialG = "Sugerencia Guardada";
        public const string EspecialR = "Sugerencia Recargada";
        public const string EspecialA = "Sugerencia Aceptada";
        public const string EspecialE = "Sugerencia Completada";


        private string Status;

        //Para los Pedidos de Punto de Venta
        crear_pedidos1 P;

        //Para los Pedidos de Propuestas
        Detalle_Propuesta D;

        /// <summary>
        /// Each constructor sets only one of P and D, which is how GuardarPresupuesto tells the two
        /// sources apart.
        /// </summary>
        public Presupuesto(crear_pedidos1 FormaActualDePedidosAGuardar)
        {
            P = FormaActualDePedidosAGuardar;
        }

        public Presupuesto(Detalle_Propuesta FormaActualDePedidosAGuardar)
        {
            D = FormaActualDePedidosAGuardar;
        }

        private Int32 GuardarPorPuntoDeVenta()
        {
            

            //Datos del Pedido
            Hashtable Encabezado = new Hashtable();
            Encabezado.Add("Status", GUARDADO);
            Encabezado.Add("IdCliente", P.IdCliente);
            Encabezado.Add("IdAgente", P.IdAgente);
            Encabezado.Add("IdSucursal", P.IdSucursal);
            Encabezado.Add("Comentarios", P.txtComentarios.Text);
            Encabezado.Add("AbonoInicial", P.txtRecibido.Text);
            Encabezado.Add("TipoPrecioPedido", P.TipoPrecioPedido);
            // Drops the first character of the total label before parsing, so a text such as
            // "$1250.50" becomes 1250.5; the parse follows the current culture.
            Encabezado.Add("TotalEstimado", Convert.ToDouble(P.lblTotal.Text.Substring(1)));
            Encabezado.Add("AplicarTotalA", P.desA ? "1" : "0");//Se convirtió el check -desA- en Bool y cuando recibía Falso asignaba '-1'. así que ya se cambió a '0'
            Encabezado.Add("AplicarTotalB", P.desB ? "1" : "0");
            Encabezado.Add("AplicarTotalC", P.desC ? "1" : "0");
            Encabezado.Add("DescuentoTotalA", P.BDesA);
            Encabezado.Add("DescuentoTotalB", P.BDesB);
            Encabezado.Add("DescuentoTotalC", P.BDesC);
            Encabezado.Add("DescuentoA", P.dProdA);
            Encabezado.Add("DescuentoB", P.dProdB);
            Encabezado.Add("DescuentoC", P.dProdC);
            Encabezado.Add("LicenciaId", HAgente.LicenciaId);

            //Datos del Detalle del Pedido
            System.Data.DataTable Detalles = new System.Data.DataTable();
            Detalles.Columns.Add("IdProducto");
            Detalles.Columns.Add("CantidadProducto");
            Detalles.Columns.Add("IdAlmacenGeneral");
            Detalles.Columns.Add("AplicarA");
            Detalles.Columns.Add("AplicarB");
            Detalles.Columns.Add("AplicarC");
            Detalles.Columns.Add("PrecioBrutoProducto");
            Detalles.Columns.Add("ImporteProducto");

            foreach (DataGridViewRow PR in P.dgProductos.Rows)
            {
                // Checkbox cells are read through the form's column indexes. Convert.ToBoolean
                // turns a null cell into false, and each flag is stored as "1" or "0", like the
                // header flags.
                Boolean ApDescA = Convert.ToBoolean(PR.Cells[P.dgcDescuentoA.Index].Value);
                Boolean ApDescB = Convert.ToBoolean(PR.Cells[P.dgcDescuentoB.Index].Value);
                Boolean ApDescC = Convert.ToBoolean(PR.Cells[P.dgcDescuentoC.Index].Value);

                //Detalle - Productos
                Detalles.Rows.Add(
                    PR.Cells["ID"].Value,
                    PR.Cells["Cantidad"].Value,
                    PR.Cells["IDALMACENRUTA"].Value,
                    ApDescA ? "1" : "0",
                    ApDescB ? "1" : "0",
                    ApDescC ? "1" : "0",
                    PR.Cells["PrecioBruto"].Value,
                    PR.Cells["Importe"].Value
                    );
            }

            var potentialid = HAgente.CrearPresupuesto(Encabezado, Detalles);

            return potentialid;
        }

        private Int32 GuardarPorPropuesta(int TipoPrecioPedido)
        {
            //Datos del Pedido
            Hashtable Encabezado = new Hashtable();
            Encabezado.Add("Status", GUARDADO);
            // A proposal budget carries no client or agent, so -1 is sent for both.
            Encabezado.Add("IdCliente", -1);
            Encabezado.Add("IdAgente", -1);
            Encabezado.Add("IdSucursal", D.IdSucursalOrigen);
            Encabezado.Add("TipoPrecioPedido", TipoPrecioPedido);
            Encabezado.Add("Comentarios", "A partir de la propuesta: " + D.IdPropuesta);
            Encabezado.Add("AbonoInicial", "0");
            Encabezado.Add("TipoPresupuesto", "2");//Desde Propuesta
            Encabezado.Add("IdPropuesta", D.IdPropuesta);
            // The license comes from the first proposal product row, so dtProductosPropuesta needs
            // at least one row or this line throws.
            Encabezado.Add("LicenciaId", D.dtProductosPropuesta.Rows[0]["LicenciaIdOrigen"]);

            //Datos del Detalle del Pedido
            System.Data.DataTable Detalles = new System.Data.DataTable();
            Detalles.Columns.Add("IdProducto");
            Detalles.Columns.Add("CantidadProducto");
            Detalles.Columns.Add("IdAlmacenGeneral");

            foreach (DataGridViewRow PR in D.dgProductos.Rows)
            {
                //Detalle - Productos
                string IpD = D.dtProductosPropuesta.Select("CodPersonalizado='%'".Replace("%", (PR.Cells[D.dgvcCodPersonalizado.Index].Value + "").Replace("'", "''")))[0]["IdProductoOrigen"].ToString();
                Detalles.Rows.Add(
                    IpD,
                    PR.Cells[D.dgvcCantidadRequerida.Index].Value,
                    D.dtAlmacenSucursal.Select("IdProducto=" + IpD)[0]["AlmacenId"]
                    );

            }

            var potentialid = HAgente.CrearPresupuesto(Encabezado, Detalles);

            return potentialid;
        }

        /// <summary>
        /// TipoPrecioPedido is used only on the proposal path; the point-of-sale path reads it from
        /// the form. D is checked first, and -1 comes back when the constructor received null.
        /// </summary>
        public Int32 GuardarPresupuesto(int TipoPrecioPedido = -1)
        {
            if (D != null) return GuardarPorPropuesta(TipoPrecioPedido);
            if (P != null) return GuardarPorPuntoDeVenta();

            return -1;
        }

    }
}
