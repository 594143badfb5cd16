/*
 * Records product returns against orders and puts the returned pieces back into branch stock,
 * using SQL built by string concatenation and run on the shared HAgente.conn connection.
 * DevolucionTraspaso walks the orders of a transfer branch and matches each listed product by
 * CodPersonalizado. For each match it moves stock between the two branches and logs the rows under
 * one devolucion header. It then hands each order to DevolucionSumaralmacen, which shrinks the
 * order's lines and recomputes its total. A second path builds a ContraPedido with negative
 * amounts in PrepararContraPedido, and RealizarDevolucion then inserts it and adjusts stock line
 * by line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Hydra_API
{
    public class Devoluciones
    {
        /// <summary>
        /// Count of products whose stock move succeeded in the current DevolucionTraspaso run. It
        /// is static, so it persists between calls until that method resets it, and it is mirrored
        /// into Traspasos.ProductosExitosos.
        /// </summary>
        public static int prodDevueltos = 0;

        /// <summary>
        /// Takes the lines of a single order and appends one UPDATE for each row whose
        /// CantidadRestar is not zero. Each UPDATE scales Importe and PrecioBruto by unit price and
        /// lowers CantidadProducto. Without devolucionmasiva, the same statement also adds the
        /// pieces back to the joined almacen_general row. Returns a message describing the outcome,
        /// or an empty string when no row had anything to return.
        /// </summary>
        public static string DevolucionSumaralmacen(DataTable productos, bool devolucionmasiva = false)
        {
            string resultado = "";
            string query = "";
            MySqlAdapterP.MySqlAdapter conn = HAgente.conn;
            // Reading row 0 throws on an empty table, and the order id taken from it is the one
            // used in every message and in the total recalculation below.
            int idPedido = Convert.ToInt32(productos.Rows[0]["IdPedido"]);
            string tipoFacturacion = productos.Rows[0]["TipoFacturacion"].ToString();
            int totalProductos = 0;
            foreach (DataRow row in productos.Rows)
            {
                int cantidadRestar = Convert.ToInt32(row["CantidadRestar"].ToString());
                totalProductos += Convert.ToInt32(row["CantidadProducto"].ToString());
                if (row["CantidadRestar"].ToString() != "0")
                {
                    int idProductoPedido = Convert.ToInt32(row["IdProductoPedido"]);
                    if (devolucionmasiva)
                    {
                        // Worked example: a line with Importe 300 and CantidadProducto 3 that
                        // returns 1 becomes Importe (300/3)*(3-1)=200 and CantidadProducto 2.
                        // CantidadProducto is assigned last because MySQL evaluates single-table
                        // SET assignments left to right, so Importe and PrecioBruto still see the
                        // old quantity. This path leaves almacen_general alone because
                        // DevolucionTraspaso has already moved the stock.
                        query += @"UPDATE productos_pedidos pp SET 
                    pp.Importe = (pp.Importe/pp.CantidadProducto)*(pp.CantidadProducto -" + cantidadRestar + @"), 
                    pp.PrecioBruto = (pp.PrecioBruto/pp.CantidadProducto)*(pp.CantidadProducto -" + cantidadRestar + @"), 
                    pp.CantidadProducto =(pp.CantidadProducto -" + cantidadRestar + ") WHERE pp.Id=" + idProductoPedido + ";";
                    }
                    else
                    {
                        // Also returns the pieces to the stock row linked through
                        // IdAlmacenGeneral, adding them to TotalSucursal and recording the
                        // movement, user and time on that row.
                        query += @"UPDATE productos_pedidos pp JOIN almacen_general ag ON ag.Id=pp.IdAlmacenGeneral SET 
                    pp.Importe = (pp.Importe/pp.CantidadProducto)*(pp.CantidadProducto -" + cantidadRestar + @"), 
                    pp.PrecioBruto = (pp.PrecioBruto/pp.CantidadProducto)*(pp.CantidadProducto -" + cantidadRestar + @"), 
                    pp.CantidadProducto =(pp.CantidadProducto -" + cantidadRestar + "),ag.IdUsuarioActualizo=" + HAgente.UsuarioId + @", 
                                ag.FechaActualizacion=NOW(), ag.Evento='DEVOLUCION_POR_CANTIDA1D', ag.Comentarios='Devolución de " + cantidadRestar + " piezas del pedido " + idPedido + @"',
                                ag.TotalSucursal=ag.TotalSucursal+" + cantidadRestar + ", ag.EntradaSalida=+" + cantidadRestar + " WHERE pp.Id=" + idProductoPedido + ";";
                    }
                }
            }

            // Stops only when the order's lines sum to zero pieces (counted before any update) and
            // the billing type is not "Sin Asignar". Inside this block both conditions are true,
            // so both messages are appended.
            if (totalProductos == 0 && tipoFacturacion != "Sin Asignar")
            {
                resultado += totalProductos.Equals(0) ? "El pedido " + idPedido + " no tiene productos" : "";
                resultado += !tipoFacturacion.Equals("Sin Asignar") ? "El pedido " + idPedido + " tiene una factura asignada no se puede devolver los productos" : "";
                return resultado;
            }

            // No row had a nonzero CantidadRestar, so nothing is executed and the empty message is
            // returned.
            if (query.Equals(string.Empty))
                return resultado;

            // All line updates go out as one multi-statement batch; if it fails, the order total
            // is not recomputed.
            if (!conn.ExecuteQuery(query))
            {
                resultado += "No se han editado los Productos del Pedido " + idPedido;
                return resultado;
            }

            // ImporteTotal is set from the sum of Importe over this order's updated lines rather
            // than adjusted by a difference.
            query = @"UPDATE pedidos1 p SET p.ImporteTotal =
                (SELECT SUM(pp.Importe) FROM productos_pedidos pp WHERE pp.IdPedido=" + idPedido + ")";
            if (!conn.ExecuteQuery(query))
            {
                resultado += "No se ha editado la cantidad de Importe del Pedido " + idPedido;
                return resultado;
            }
            resultado += "La devolución de productos del pedido " + idPedido + " fue exitosa";
            return resultado;
        }

        /// <summary>
        /// Returns the products in ListaProductos from the transfer branch to that branch's orders,
        /// using columns CodPersonalizado, Cantidad and Nombre. It takes the order ids from
        /// Traspasos.GetIdsPedido in turn and consumes the listed quantities until all reach zero.
        /// Cantidad is rewritten in the caller's table as it goes. The progress bar and label are
        /// updated inline, and the returned list gathers shortages, database errors and one result
        /// per processed order.
        /// </summary>
        public static List<string> DevolucionTraspaso(DataTable ListaProductos, ref ProgressBar Barra, int IdSucursaldTrapaso, int IdlicenciadTraspaso, ref Label Datos, ref ComboBox SucursalTraspaso)
        {
            prodDevueltos = 0;
            MySqlAdapterP.MySqlAdapter conn = HAgente.conn;
            DataTable productosPedido;
            DataTable productosDevueltos = null;
            List<string> mensajes = new List<string>();
            List<int> pedidosProcesados = new List<int>();
            List<int> idsPedidos;
            int totalProductos = ListaProductos.Rows.Count;
            int idProductoTraspaso = 0;
            int idDevolucion = -1;
            if (Barra != null)
            {
                Barra.Minimum = 0;
                Barra.Maximum = totalProductos;
            }
            idsPedidos = Traspasos.GetIdsPedido(IdSucursaldTrapaso);

            // One devolucion header is inserted up front, and its id links every product row that
            // HistorialDevolucionProductos logs for the whole run.
            Hashtable htDevolucion = new Hashtable();
            htDevolucion.Add("IdsucursalDestino", IdSucursaldTrapaso);
            htDevolucion.Add("IdLicencia", HAgente.LicenciaId);
            htDevolucion.Add("Tipo", 1);
            htDevolucion.Add("Fechacreacion", "NOW()");
            idDevolucion = HistorialDevolucion(htDevolucion);

            // The first order's lines are fetched only for their column layout: the copy is
            // emptied and given CantidadRestar so rows from any order fit. idsPedidos[0] requires
            // at least one order id.
            productosPedido = HAgente.ObtenerProductosPedidos(idsPedidos[0], -1);
            productosDevueltos = productosPedido.Copy();
            productosDevueltos.Rows.Clear();
            productosDevueltos.Columns.Add("CantidadRestar");

            foreach (int idPedido in idsPedidos)
            {
                // Guards against the same order id appearing twice in idsPedidos.
                if (pedidosProcesados.Contains(idPedido))
                    continue;

                productosPedido = HAgente.ObtenerProductosPedidos(idPedido, -1);
                int fila = 0;
                // CantidadRestar starts at 0 on every line, so DevolucionSumaralmacen leaves the
                // unmatched lines untouched.
                productosPedido.Columns.Add("CantidadRestar");
                foreach (DataRow row in productosPedido.Rows)
                {
                    row["CantidadRestar"] = 0;
                }

                // fila mirrors the index of producto in ListaProductos, so its Cantidad can be
                // written back at the end of the iteration.
                foreach (DataRow producto in ListaProductos.Rows)
                {
                    string filtro = "CodPersonalizado = '" + producto["CodPersonalizado"] + "' ";
                    DataRow productoPedido = null;
                    // A product with no matching line in this order makes Select(...)[0] throw.
                    // The empty catch then leaves productoPedido null, and the product is skipped
                    // for this order.
                    try
                    {
                        productoPedido = productosPedido.Select(filtro)[0];
                        idProductoTraspaso = Traspasos.GetIdproductoAlmacenTraspaso(IdlicenciadTraspaso, producto["CodPersonalizado"].ToString());
                    }
                    catch
                    {
                    }

                    if (productoPedido == null || Convert.ToInt32(producto["Cantidad"]) == 0)
                    {
                        fila++;
                        continue;
                    }

                    int cantidadPedido = Convert.ToInt32(productoPedido["CantidadProducto"]);
                    int cantidadLista = Convert.ToInt32(producto["Cantidad"]);
                    int cantidad = 0;
                    // The amount moved is the smaller of ordered and listed quantities: ordered 5
                    // and listed 3 moves 3, while ordered 2 and listed 3 moves 2.
                    if (cantidadPedido > cantidadLista)
                        cantidad = cantidadLista;
                    else
                        cantidad = cantidadPedido;
                    productoPedido["CantidadRestar"] = cantidad;

                    try
                    {
                        bool devuelto = false;
                        int idSucursalPedido = Convert.ToInt32(productoPedido["IdSucursal"]);
                        int idProductoPedido = Convert.ToInt32(productoPedido["IdProducto"]);
                        // Two statements in one batch. The first adds cantidad to the order
                        // branch's stock of the ordered product. The second subtracts it from the
                        // transfer branch's stock of the product found by CodPersonalizado under
                        // IdlicenciadTraspaso.
                        string query = "UPDATE almacen_general ag1 LEFT JOIN sucursales s1 ON s1.Id =" + idSucursalPedido + " SET ag1.TotalSucursal= ag1.TotalSucursal + " + cantidad + ", ag1.EntradaSalida = " + cantidad + ", ag1.Evento='TRASPASO_DEVOLUCION_ENTRADA', ag1.IdUsuarioActualizo = " + HAgente.UsuarioId + ", ag1.FechaActualizacion=NOW(),ag1.Comentarios = '' WHERE ag1.IdProducto=" + idProductoPedido + " AND ag1.IdSucursal=" + idSucursalPedido
                            + "; UPDATE almacen_general ag2 LEFT JOIN sucursales s2 ON s2.Id =" + IdSucursaldTrapaso + " SET ag2.TotalSucursal= ag2.TotalSucursal - " + cantidad + ",ag2.EntradaSalida= -" + cantidad + ",ag2.Evento='TRASPASO_DEVOLUCION_SALIDA',ag2.IdUsuarioActualizo=" + HAgente.UsuarioId + ", ag2.FechaActualizacion=NOW(),ag2.Comentarios = '' WHERE ag2.IdProducto=" + idProductoTraspaso + " AND ag2.IdSucursal=" + IdSucursaldTrapaso;
                        // The batch runs only when VerificarTotalSucursal accepts the transfer
                        // branch's quantity; otherwise a shortage message is added and the counter
                        // does not advance.
                        if (!Traspasos.VerificarTotalSucursal(idProductoTraspaso, IdSucursaldTrapaso, cantidad, false))
                            mensajes.Add("No hay suficientes productos en el almacen" + SucursalTraspaso.Text + " Del producto " + producto["Nombre"] + " Codigo personalizado: " + producto["CodPersonalizado"] + Environment.NewLine);
                        else
                            devuelto = conn.ExecuteQuery(query);
                        if (devuelto)
                            prodDevueltos++;
                        Barra.Value = prodDevueltos;
                        Traspasos.ProductosExitosos = prodDevueltos;
                        Datos.Text = "Datos Traspasados " + prodDevueltos + " de " + Barra.Maximum;
                    }
                    catch
                    {
                        // Any exception in this block, including from the progress controls,
                        // records the connection's last error and skips the logging and Cantidad
                        // write-back for this product.
                        mensajes.Add(HAgente.conn.Error + Environment.NewLine);
                        continue;
                    }

                    cantidadPedido = Convert.ToInt32(productoPedido["CantidadProducto"]);
                    cantidadLista = Convert.ToInt32(producto["Cantidad"]);
                    // Leftover listed quantity: listed 3 against ordered 5 gives -2, stored as 0,
                    // while listed 7 against ordered 5 leaves 2 for the next order.
                    int restante = cantidadLista - cantidadPedido;
                    ListaProductos.Rows[fila]["Cantidad"] = restante < 0 ? "0" : restante.ToString();
                    fila++;
                    // ItemArray copies values by position; the layouts match because both tables
                    // come from order lines with CantidadRestar appended last.
                    productosDevueltos.Rows.Add(productoPedido.ItemArray);
                }

                // Logs this order's returned lines under the shared header, then clears them so
                // the next order starts empty.
                HistorialDevolucionProductos(productosDevueltos, idDevolucion);
                productosDevueltos.Rows.Clear();
                // Massive mode applies CantidadRestar to this order's lines without touching stock
                // again.
                mensajes.Add(DevolucionSumaralmacen(productosPedido, true));
                // Stops once every listed Cantidad has been consumed.
                if (BanderaDevolucion(ListaProductos))
                    break;
                pedidosProcesados.Add(idPedido);
            }
            return mensajes;
        }

        /// <summary>
        /// True when the Cantidad column sums to zero or less, which an empty table also yields.
        /// </summary>
        public static Boolean BanderaDevolucion(DataTable ListaProductos)
        {
            int suma = 0;
            for (int i = 0; i < ListaProductos.Rows.Count; i++)
            {
                suma += Convert.ToInt32(ListaProductos.Rows[i]["Cantidad"]);
            }
            return suma <= 0;
        }

        /// <summary>
        /// Lists the product rows logged under one devolucion header by
        /// HistorialDevolucionProductos.
        /// </summary>
        public static DataTable ObtenerProductosDevolucion(int IdDevolucion = -1)
        {
            MySqlAdapterP.MySqlAdapter conn = HAgente.conn;
            string query = @"SELECT * FROM producto_devolucion WHERE IdDevolucion=" + IdDevolucion;
            return conn.GetTable(query);
        }

        /// <summary>
        /// Lists the current license's devolucion headers together with order, client, agent and
        /// both branch names. LEFT JOIN keeps headers that lack any of these, filling the gaps with
        /// nulls. Franquicia adds a branch filter.
        /// </summary>
        public static DataTable ObtenerDevoluciones(bool Franquicia = false, int Idsucursal = -1)
        {
            MySqlAdapterP.MySqlAdapter conn = HAgente.conn;
            string query = @"SELECT d.id,p.IdPersonalizado IdPedido,d.Fechacreacion,so.Nombre SucursalOrigen,
            sd.Nombre SucursalDestino,d.ImporteTotal ,c.Nombre ncliente,c.ApellidoPaterno pcliente,
            c.ApellidoMaterno mcliente,a.Nombre nagente,a.ApellidoPaterno pagente,a.ApellidoMaterno magente FROM devolucion d
            LEFT JOIN pedidos1 p ON p.Id=d.Idpedido
            LEFT JOIN clientes c ON c.Id=d.Idcliente
            LEFT JOIN agentes a ON a.Id=d.Idvendedor
            LEFT JOIN sucursales so ON so.Id=d.IdsucursalOrigen
            LEFT JOIN sucursales sd ON sd.Id=d.IdSucursalDestino
            WHERE d.IdLicencia=" + HAgente.LicenciaId;
            if (Franquicia)
                query += " AND Idsucursal=" + Idsucursal;
            return conn.GetTable(query);
        }

        /// <summary>
        /// Inserts one devolucion header and returns its id. HistorialDevolucionProductos refuses
        /// to log anything under -1.
        /// </summary>
        public static int HistorialDevolucion(Hashtable htDevolucion)
        {
            MySqlAdapterP.MySqlAdapter conn = HAgente.conn;
            int id = conn.InsertRecordId(htDevolucion, "devolucion", false);
            return id;
        }

        /// <summary>
        /// Copies each line's product, code, CantidadRestar and Importe into producto_devolucion
        /// under idDevolucion, then sets the header's Importetotal to the summed Importe. Returns
        /// false for id -1, an empty table or a failed insert.
        /// </summary>
        public static Boolean HistorialDevolucionProductos(DataTable dtProductos, int idDevolucion)
        {
            if (idDevolucion == -1 || dtProductos.Rows.Count == 0)
                return false;

            MySqlAdapterP.MySqlAdapter conn = HAgente.conn;
            DataTable productos = new DataTable();
            int importeTotal = 0;
            productos.Columns.Add("IdDevolucion");
            productos.Columns.Add("IdProducto");
            productos.Columns.Add("CodPersonalizado");
            productos.Columns.Add("Cantidad");
            productos.Columns.Add("Importe");
            foreach (DataRow row in dtProductos.Rows)
            {
                productos.Rows.Add(new object[] { idDevolucion, row["IdProducto"], row["CodPersonalizado"], row["CantidadRestar"], row["Importe"] });
                // If Importe holds a decimal or double, Convert.ToInt32 rounds it to the nearest
                // whole number, with halves going to even.
                importeTotal += Convert.ToInt32(row["Importe"]);
            }
            string query = "UPDATE devolucion SET Importetotal=" + importeTotal.ToString() + " WHERE Id=" + idDevolucion;
            if (conn.InsertRecords(productos, "producto_devolucion", false))
                return conn.ExecuteQuery(query);
            return false;
        }

        /// <summary>
        /// Prefixes the id with "D-": 15 gives "D-15".
        /// </summary>
        public static string GenerarIdPersonalizado(int Id, int Idsucursal)
        {
            return "D-" + Id;
        }

        /// <summary>
        /// Builds a counter-order in memory, without writing anything, for the lines of
        /// productosPedidoViejo whose CantidadRestar is above zero. Each line keeps PrecioBruto and
        /// negates Importe and quantity. It also carries the stock row id and current TotalSucursal
        /// in branch IdSucursalNueva under IDALMACENRUTA and CANTIDADALMACENRUTA, for
        /// RealizarDevolucion. The header copies most fields of the old order, points IdPedidoPadre
        /// at it and takes the new agent and branch.
        /// </summary>
        public static ContraPedido PrepararContraPedido(MySqlAdapterP.MySqlAdapter sqlDBSucursal, int IdAgenteNueva, int IdSucursalNueva, int idPedidoViejo, Hashtable infoPedidoViejo, DataTable productosPedidoViejo)
        {
            // Stock is read through sqlDBSucursal; each returned product needs a stock row in
            // IdSucursalNueva, or Select(...)[0] below throws.
            DataTable almacen = sqlDBSucursal.GetTable(@"SELECT ag.Id IdAlmacen, pp.IdProducto, ag.TotalSucursal FROM pedidos1 p 
                                        LEFT JOIN productos_pedidos pp ON pp.IdPedido = p.Id
                                        LEFT JOIN almacen_general ag ON ag.IdProducto = pp.IdProducto
                                        WHERE p.Id = " + idPedidoViejo + " AND ag.IdSucursal = " + IdSucursalNueva);
            ContraPedido contrapedido = new ContraPedido();
            contrapedido.idPedidoViejo = idPedidoViejo;
            contrapedido.productosPedidoViejo = productosPedidoViejo;
            foreach (DataRow row in productosPedidoViejo.Select("CantidadRestar > 0"))
            {
                Hashtable producto = new Hashtable();
                // Importe is the full line amount negated, independent of CantidadRestar: 300
                // becomes -300.
                producto.Add("Importe", -Convert.ToInt32(row["Importe"]));
                producto.Add("IdProducto", row["IdProducto"]);
                producto.Add("CantidadProducto", -Convert.ToInt32(row["CantidadRestar"]));
                producto.Add("PrecioBruto", row["PrecioBruto"]);
                producto.Add("IDALMACENRUTA", almacen.Select("IdProducto =" + row["IdProducto"])[0]["IdAlmacen"]);
                producto.Add("CANTIDADALMACENRUTA", almacen.Select("IdProducto =" + row["IdProducto"])[0]["TotalSucursal"]);
                producto.Add("DescuentoA", "0");
                producto.Add("DescuentoB", "0");
                producto.Add("DescuentoC", "0");
                producto.Add("LimiteDescuento", "0");
                contrapedido.productosPedido.Add(producto);
                // Accumulates positive amounts, which are negated when stored in the header.
                contrapedido.ImporteTotal += Convert.ToDouble(row["Importe"]);
                contrapedido.CantidadArticulos += Convert.ToInt32(row["CantidadRestar"]);
            }

            contrapedido.infoContraPedido = new Hashtable();
            // The new order's IdPersonalizado is the old one with "D" appended.
            contrapedido.infoContraPedido.Add("IdPersonalizado", infoPedidoViejo["IdPersonalizado"] + "D");
            contrapedido.infoContraPedido.Add("IdPedidoPadre", idPedidoViejo);
            contrapedido.infoContraPedido.Add("Status", infoPedidoViejo["Status"]);
            contrapedido.infoContraPedido.Add("FechaCreacion", infoPedidoViejo["FechaCreacion"]);
            contrapedido.infoContraPedido.Add("FechaLiquidacion", infoPedidoViejo["FechaLiquidacion"]);
            contrapedido.infoContraPedido.Add("IdCliente", infoPedidoViejo["IdCliente"]);
            contrapedido.infoContraPedido.Add("IdVendedor", IdAgenteNueva);
            contrapedido.infoContraPedido.Add("IdSucursal", IdSucursalNueva);
            contrapedido.infoContraPedido.Add("CreadoPor", infoPedidoViejo["CreadoPor"]);
            contrapedido.infoContraPedido.Add("Comentarios", "Devolucion de Producto del Pedido " + infoPedidoViejo["IdPersonalizado"]);
            contrapedido.infoContraPedido.Add("ImporteTotal", -contrapedido.ImporteTotal);
            contrapedido.infoContraPedido.Add("LicenciaId", HAgente.LicenciaId);
            contrapedido.infoContraPedido.Add("UltimaActualizacion", HAgente.Usuario);
            // "0" when HAgente.EstoyEnLocalHost is true, "1" otherwise.
            contrapedido.infoContraPedido.Add("Online", HAgente.EstoyEnLocalHost ? "0" : "1");
            contrapedido.infoContraPedido.Add("Servicio", 0);
            contrapedido.infoContraPedido.Add("MetodoPago", infoPedidoViejo["MetodoPago"]);
            contrapedido.infoContraPedido.Add("DescuentoTotalA", infoPedidoViejo["DescuentoTotalA"]);
            contrapedido.infoContraPedido.Add("DescuentoTotalB", infoPedidoViejo["DescuentoTotalB"]);
            contrapedido.infoContraPedido.Add("DescuentoTotalC", infoPedidoViejo["DescuentoTotalC"]);
            contrapedido.infoContraPedido.Add("TipoPrecioPedido", infoPedidoViejo["TipoPrecioPedido"]);
            contrapedido.infoContraPedido.Add("NoTarjeta", infoPedidoViejo["NoTarjeta"]);
            return contrapedido;
        }

        /// <summary>
        /// Inserts the counter-order header into pedidos1, then each prepared line into
        /// productos_pedidos. Returns the new order id, or -1 if any insert or stock update failed.
        /// Lines are still attempted after a failure, so a -1 result can leave part of the
        /// counter-order written.
        /// </summary>
        public static int RealizarDevolucion(MySqlAdapterP.MySqlAdapter sqlDBSucursal, ContraPedido contrapedido)
        {
            bool exito = true;
            int idPedido = sqlDBSucursal.InsertRecordId(contrapedido.infoContraPedido, "pedidos1", true);
            if (idPedido < 1)
                exito = false;
            foreach (Hashtable producto in contrapedido.productosPedido)
            {
                // Each line is cloned so the ContraPedido keeps its IDALMACENRUTA and
                // CANTIDADALMACENRUTA keys, which are read again below after being removed from
                // the copy.
                Hashtable registro = (Hashtable)producto.Clone();
                registro.Add("IdPedido", idPedido);
                registro.Add("LicenciaId", HAgente.LicenciaId);
                registro.Add("Online", HAgente.EstoyEnLocalHost ? "0" : "1");
                registro.Add("IdAlmacenGeneral", registro["IDALMACENRUTA"]);
                registro.Remove("IDALMACENRUTA");
                registro.Remove("CANTIDADALMACENRUTA");
                int idProductoPedido = sqlDBSucursal.InsertRecordId(registro, "productos_pedidos", false);
                if (idProductoPedido < 1)
                {
                    exito = false;
                }
                else if ((int)contrapedido.infoContraPedido["IdSucursal"] == -1)
                {
                    // With IdSucursal -1, stock changes only for "Activo" orders and is set to the
                    // stored count plus the negative quantity: stock 10 with CantidadProducto -3
                    // becomes 7.
                    if (contrapedido.infoContraPedido["Status"].Equals("Activo"))
                        HAgente.EditarAlmacenRutaCantidad(Convert.ToInt32(producto["IDALMACENRUTA"]), Convert.ToInt32(producto["CANTIDADALMACENRUTA"]) + Convert.ToInt32(producto["CantidadProducto"]));
                }
                else
                {
                    // The line holds the returned pieces as a negative quantity, so the stock
                    // takes them back with the opposite sign.
                    int resultado = HAgente.EditarAlmacenGeneralCantidad(Convert.ToInt32(producto["IDALMACENRUTA"]), -Convert.ToInt32(producto["CantidadProducto"]), (decimal)(Convert.ToInt32(producto["CANTIDADALMACENRUTA"]) - Convert.ToInt32(producto["CantidadProducto"])), "DEVOLUCION_POR_CANTIDA1D", "Devolucion del pedido " + contrapedido.idPedidoViejo + " producto " + idProductoPedido);
                    // Example: stock 10 with CantidadProducto -3 passes a change of +3 and a new
                    // total of 13. A result below 1 shows a message box and makes the whole call
                    // return -1.
                    if (resultado < 1)
                    {
                        MessageBox.Show("Error en el almacén " + Convert.ToInt32(producto["IDALMACENRUTA"]) + " -" + HAgente.conn.Error + " - " + Environment.NewLine);
                        exito = false;
                    }
                }
            }
            return exito ? idPedido : -1;
        }

        /// <summary>
        /// Lines of every order whose IdPedidoPadre is IdPedido, such as counter-orders from
        /// RealizarDevolucion, with their negative quantities.
        /// </summary>
        public static DataTable ObtenerDevolucionesPedido(int IdPedido)
        {
            MySqlAdapterP.MySqlAdapter conn = HAgente.conn;
            string query = @"SELECT IdProducto, CantidadProducto
                            FROM `pedidos1` p1
                            JOIN productos_pedidos pp ON p1.Id = pp.IdPedido
                            WHERE IdPedidoPadre = " + IdPedido;
            return conn.GetTable(query);
        }

        /// <summary>
        /// Carries a counter-order from PrepararContraPedido to RealizarDevolucion: header fields,
        /// prepared line hashtables, and the running positive ImporteTotal and piece count.
        /// </summary>
        public class ContraPedido
        {
            public int idPedidoViejo;
            public Hashtable infoContraPedido;
            public DataTable productosPedidoViejo;
            public List<Hashtable> productosPedido = new List<Hashtable>();
            public double ImporteTotal = 0d;
            public int CantidadArticulos = 0;
        }
    }
}
