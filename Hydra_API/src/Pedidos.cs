/*
 * Creates, edits and queries sales orders: header rows in pedidos1 and line rows in
 * productos_pedidos, read and written through a MySqlAdapter together with shared state on HAgente
 * (license, user, connection, localhost flag). Crear inserts the header first, stores an
 * IdPersonalizado built from the new id, and then inserts each line and moves its stock. Editar
 * checks the requested status against the stored one before it writes, so that Borrado returns
 * stock and a move from Solicitado to Activo first checks availability and then subtracts stock.
 * The rest of the class builds SQL text for listings, duplicate searches, invoice type changes and
 * manual folio numbering.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Collections;
using MySqlAdapterP;

namespace Hydra_API
{
    /// <summary>
    /// Instance members receive the adapter as a parameter, while the static members that query the
    /// database, apart from ObtenerId, use HAgente.conn.
    /// </summary>
    public class Pedidos
    {
        /// <summary>
        /// Each Productos entry must hold IDALMACENRUTA, CANTIDADALMACENRUTA and CantidadProducto,
        /// and its other keys become productos_pedidos columns. Stock is adjusted line by line as
        /// each line is inserted, not after all lines succeed.
        /// </summary>
        public int Crear(MySqlAdapter sqlDBSucursal, string Status, int IdCliente, int IdAgente, string Comentarios, double ImporteTotal, Hashtable[] Productos, int IdSucursal,
            int MetodoPago, int TipoPrecioPedido, decimal Descuentoa, decimal Descuentob, decimal Descuentoc, string NoTarjeta, string Factura,
            bool individual,int VendedorId,bool EsDuplicado, double Servicio, int IdPropuesta)
        {
            // Column-to-value map for the header row; InsertRecordId receives it together with the
            // table name.
            Hashtable h = new Hashtable();
            h.Add("Status", Status);
            h.Add("FechaCreacion", "NOW()");
            h.Add("IdCliente", IdCliente);
            h.Add("IdAgente", IdAgente);
            h.Add("IdVendedor", VendedorId);
            h.Add("IdSucursal", IdSucursal);
            h.Add("CreadoPor", HAgente.UsuarioId);
            h.Add("Comentarios", Comentarios);
            h.Add("ImporteTotal", ImporteTotal);
            h.Add("LicenciaId", HAgente.LicenciaId);
            h.Add("UltimaActualizacion", HAgente.Usuario);
            // Online is "0" when HAgente.EstoyEnLocalHost is true and "1" otherwise; the same
            // value is written on every line row below.
            h.Add("Online", HAgente.EstoyEnLocalHost ? "0" : "1");
            h.Add("Servicio", Servicio);
            h.Add("IdPropuesta",IdPropuesta);
            h.Add("ConfirmacionDuplicado", EsDuplicado ? "1":"0");
            // A MetodoPago of 0 is stored as null rather than 0, so 0 means "no method"; for
            // example 3 is stored as 3 but 0 becomes null.
            if (MetodoPago == 0) h.Add("MetodoPago", null); else h.Add("MetodoPago", MetodoPago);
            h.Add("DescuentoTotalA", Descuentoa);
            h.Add("DescuentoTotalB", Descuentob);
            h.Add("DescuentoTotalC", Descuentoc);
            h.Add("TipoPrecioPedido", TipoPrecioPedido);
            h.Add("NoTarjeta", NoTarjeta);
            h.Add("TipoFacturacion", Factura);
            // InsertRecordId returns the new header id; anything below 1 ends the call with -1
            // before any line is written.
            int iid = sqlDBSucursal.InsertRecordId(h, "pedidos1", false);
            if (iid < 1)
                return -1;
            else
            {
                // The custom id depends on the id just generated, so the header has to be inserted
                // first and then updated; for example id 120 in sucursal 3 gives "3S-120". If that
                // update fails the header row stays in the table without lines.
                string IdPersonalizado = GenerarIdPersonalizado(iid, IdSucursal, IdAgente);
                if (!sqlDBSucursal.UpdateRecord(new Hashtable { { "IdPersonalizado", IdPersonalizado } }, "pedidos1", iid, false))
                    return -2;
                // A failed line only clears this flag and the loop continues, so later lines are
                // still inserted and their stock is still moved.
                bool Finalizado = true;
                foreach (Hashtable h1 in Productos)
                {
                    // The clone keeps the caller's hashtable unchanged, and h1 still carries the
                    // two route keys that the stock code reads below.
                    Hashtable h2 = (Hashtable)h1.Clone();
                    h2.Add("IdPedido", iid);
                    h2.Add("LicenciaId", HAgente.LicenciaId);
                    h2.Add("Online", HAgente.EstoyEnLocalHost ? "0" : "1");
                    // The store id travels to productos_pedidos under IdAlmacenGeneral, and both
                    // route keys are removed before the insert.
                    h2.Add("IdAlmacenGeneral", h2["IDALMACENRUTA"]);
                    h2.Remove("IDALMACENRUTA");
                    h2.Remove("CANTIDADALMACENRUTA");
                    int iid1 = sqlDBSucursal.InsertRecordId(h2, "productos_pedidos", false);
                    if (iid1 < 1) //Error insertar en Productos_Pedidos
                    {
                        // When a line insert fails, no stock is moved for that line.
                        Finalizado = false;
                    }
                    else
                    {
                        // With IdSucursal -1 the route store is set to an absolute quantity,
                        // CANTIDADALMACENRUTA minus CantidadProducto, and only for Activo orders;
                        // for example stock 10 and quantity 3 sets 7. Any other sucursal goes to
                        // the general store regardless of Status.
                        if (IdSucursal == -1)
                        {
                            if (Status.Equals("Activo"))
                                HAgente.EditarAlmacenRutaCantidad(Convert.ToInt32(h1["IDALMACENRUTA"]), Convert.ToInt32(h1["CANTIDADALMACENRUTA"]) - Convert.ToInt32(h1["CantidadProducto"]));
                        }
                        else
                        {
                            // The general store call receives the signed change (-3), the
                            // resulting total (10 - 3 = 7), the event "VENTA" and a text naming
                            // the custom order id and the new line id. A result below 1 counts as
                            // failure.
                            int al = HAgente.EditarAlmacenGeneralCantidad(Convert.ToInt32(h1["IDALMACENRUTA"]), -Convert.ToInt32(h1["CantidadProducto"]), Convert.ToInt32(h1["CANTIDADALMACENRUTA"]) - Convert.ToInt32(h1["CantidadProducto"]), "VENTA", "Venta del pedido " + IdPersonalizado + " producto " + iid1);
                            if (al < 1)
                            {
                                // The message carries the store id and HAgente.conn.Error.
                                // MessageBox.Show blocks until the user closes it, and the same
                                // text is then passed to ArchivoTexto together with the user and
                                // HAgente.SourceFTP.
                                string errorMessage = "Error en el almacén " + Convert.ToInt32(h1["IDALMACENRUTA"]) + " -" + HAgente.conn.Error + " - " + Environment.NewLine;
                                MessageBox.Show(errorMessage);
                                ArchivoTexto at = new ArchivoTexto(errorMessage, HAgente.Usuario, HAgente.SourceFTP,true);
                                Finalizado = false;
                            }
                        }
                    }
                }
                // Return codes: -1 means the header insert failed, -2 means the IdPersonalizado
                // could not be stored, -4 means at least one line or stock update failed, and any
                // other value is the new order id.
                if (Finalizado)
                    return Convert.ToInt32(iid);
                else return -4;
            }
        }
     
        /// <summary>
        /// Builds a header with fixed values (MetodoPago 5, TipoPrecioPedido 2, zero discounts,
        /// IdPropuesta -1, TipoFacturacion "Sin Asignar") under the given IdLicencia. IdAgente is
        /// stored as IdVendedor and IdSucursalOrigen as idsucursalpadre. The lines are inserted in
        /// one bulk call, no stock is moved, and -1 covers both a header failure and a line
        /// failure, in the second case after the header already exists.
        /// </summary>
        public static int CrearPedidoConsigna(string Status, int IdCliente, int IdAgente, string Comentarios, double ImporteTotal, DataTable Productos, int IdSucursal, int IdSucursalOrigen,int IdLicencia)
        {
            MySqlAdapter con = HAgente.conn;
            Hashtable h = new Hashtable();
            h.Add("Status", Status);
            h.Add("FechaCreacion", "NOW()");
            h.Add("FechaLiquidacion", "NOW()");
            h.Add("FechaModificacion", "NOW()");
            h.Add("TipoFacturacion", "Sin Asignar");
            h.Add("IdCliente", IdCliente);
            h.Add("idsucursalpadre", IdSucursalOrigen);
            h.Add("IdVendedor", IdAgente);
            h.Add("MetodoPago", 5);
            h.Add("IdSucursal", IdSucursal);
            h.Add("CreadoPor", HAgente.UsuarioId);
            h.Add("Comentarios", Comentarios);
            h.Add("ImporteTotal", ImporteTotal);
            h.Add("LicenciaId", IdLicencia);
            h.Add("UltimaActualizacion", HAgente.Usuario);
            h.Add("Online", HAgente.EstoyEnLocalHost ? "0" : "1");
            h.Add("Servicio", 0);
            h.Add("IdPropuesta", -1);
            h.Add("ConfirmacionDuplicado", "0");
            h.Add("DescuentoTotalA", 0);
            h.Add("DescuentoTotalB", 0);
            h.Add("DescuentoTotalC", 0);
            h.Add("TipoPrecioPedido", 2);
            h.Add("NoTarjeta", 0);
            int iid = con.InsertRecordId(h, "pedidos1", false);
            if (iid < 1)
                return -1;
            else
            {
                // Drops the first column of the caller's DataTable in place, so the table stays
                // changed after the call. Each row must then have IdPedido and LicenciaId columns,
                // or the assignments below throw.
                Productos.Columns.RemoveAt(0);
                foreach(DataRow dr in Productos.Rows)
                {
                    dr["IdPedido"] = iid;
                    dr["LicenciaId"] = IdLicencia;
                }
                if (!con.InsertRecords(Productos, "productos_pedidos", false))
                    return -1;
                else
                    return iid;
            }
        }
        /// <summary>
        /// A positive IdSucursal gives "&lt;sucursal&gt;S-&lt;pedido&gt;", otherwise
        /// "&lt;agente&gt;A-&lt;pedido&gt;". For example (120, 3, 7) gives "3S-120", while (120, 0,
        /// 7) and (120, -1, 7) both give "7A-120".
        /// </summary>
        public static string GenerarIdPersonalizado(int IdPedido, int IdSucursal, int IdAgente)
        {
            string sid = IdSucursal > 0 ? IdSucursal + "S" : IdAgente + "A";
            return sid + "-" + IdPedido;

        }
        /// <summary>
        /// Rescales every line of the order so that the Importe values add up to CantidadNueva,
        /// then writes CantidadNueva as the header's ImporteTotal. Returns false as soon as either
        /// statement fails.
        /// </summary>
        public static bool CuadrarPedido(int IdPedido, double CantidadNueva)
        {
            MySqlAdapter con = HAgente.conn;
            bool Finalizado;
            // Each line is scaled by CantidadNueva divided by the current sum of Importe from the
            // subquery. For example, lines of 60 and 40 (sum 100) with CantidadNueva 150 become 90
            // and 60, and PrecioBruto becomes Importe / 1.16, about 77.59 for 90.
            string Importe = "pp.Importe*(" + CantidadNueva + "/ppr.ImporteTotalRecursivo)";
            string q = @"UPDATE productos_pedidos pp 
                            LEFT JOIN (SELECT SUM(CantidadProducto) TotalArticulos, SUM(Importe) ImporteTotalRecursivo FROM productos_pedidos WHERE IdPedido=" + IdPedido + @" GROUP BY IdPedido ) ppr ON 1 
                            SET pp.Importe=(" + Importe + "), pp.PrecioBruto=(" + Importe + ")/1.16 WHERE pp.IdPedido=" + IdPedido + " AND pp.LicenciaId = " + HAgente.LicenciaId+ ";";
            Finalizado = con.ExecuteQuery(q);
            if (!Finalizado)
                return false;
            else
            {
                q = "UPDATE pedidos1 SET ImporteTotal=(" + CantidadNueva + ") WHERE Id=" + IdPedido + ";";
                // The header update runs only after the line update succeeds. If it fails, the
                // lines stay rescaled while ImporteTotal keeps its old value.
                Finalizado = Finalizado && con.ExecuteQuery(q);
                return Finalizado;
            }
        }
        /// <summary>
        /// Null strings and -1 ints mean "leave unchanged". The current row is read first, and the
        /// status rules are checked before anything is written. If ObtenerPedido yields null, the
        /// status comparisons throw.
        /// </summary>
        public bool Editar(MySqlAdapter sqlDBSucursal,int IdPedido, string Status = null, string Comentarios = null,string FechaLiquidacion=null
            ,int IdCliente=-1,int IdVendedor = -1, int InventarioIncialFranquicia=-1)
        {
            Hashtable anterior = ObtenerPedido(sqlDBSucursal,HAgente.LicenciaId,IdPedido);
            if (Status != null)
            {
                // Solicitado can only be kept, never entered: a request for Solicitado on an order
                // in any other status returns false without writing.
                if (Status.Equals("Solicitado")&&!anterior["Status"].Equals("Solicitado"))
                    return false;
                // Deleting an Activo or Inactivo order puts its quantities back into stock before
                // the status is written. Other previous statuses skip the stock step.
                if (Status.Equals("Borrado"))
                {
                    if (anterior["Status"].Equals("Activo") || anterior["Status"].Equals("Inactivo"))
                        LiberarDeAlmacenProductosPedidos(sqlDBSucursal,IdPedido);
                }
                // Solicitado to Activo requires every line to be in stock; if so, stock is
                // subtracted before the status changes, and otherwise the call returns false with
                // nothing written.
                if (Status.Equals("Activo"))
                {
                    if (anterior["Status"].Equals("Solicitado"))
                    {
                        if (ObtenerDisponibilidadProductosPedido(sqlDBSucursal, IdPedido))
                            RestarDeAlmacenProductosPedidos(sqlDBSucursal, IdPedido);
                        else
                            return false;
                    }
                }
            }
            string DateNow = sqlDBSucursal.DateNow();
            Hashtable Params = new Hashtable();
            if (Status != null) Params.Add("Status", Status);
            if (Comentarios != null) Params.Add("Comentarios", Comentarios);
            if (InventarioIncialFranquicia != -1) Params.Add("InvetarioIncialFranquicia", InventarioIncialFranquicia);
            // UltimaActualizacion is always added, so even a call with no optional arguments
            // performs an update that stamps the current user.
            Params.Add("UltimaActualizacion", HAgente.Usuario);
            if (IdCliente != -1) Params.Add("IdCliente", IdCliente);
            if (IdVendedor != -1) Params.Add("IdVendedor", IdVendedor);
            if (FechaLiquidacion != null) Params.Add("FechaLiquidacion", FechaLiquidacion);
            return sqlDBSucursal.UpdateRecord(Params, "pedidos1", IdPedido, false);
        }
        /// <summary>
        /// Returns true only when the order is Solicitado and each line's CantidadProducto is at
        /// most the CantidadProductos of its store. Any other status gives false, and an order
        /// without lines gives true. With IdAgente -1 the store comes from ObtenerIdAlmacenGeneral
        /// for the order's sucursal, otherwise from ObtenerIdAlmacenRutaByAgente. For example,
        /// stock 5 against quantity 6 returns false at that line.
        /// </summary>
        public bool ObtenerDisponibilidadProductosPedido(MySqlAdapter db, int IdPedido)
        {
            DataTable dt = ObtenerProductosPedidos(db,IdPedido,-1,HAgente.LicenciaId);
            Hashtable pedido = ObtenerPedido(db, HAgente.LicenciaId, IdPedido);
            int idAgente = Convert.ToInt32(pedido["IdAgente"]);
            int IdSucursal = Convert.ToInt32(pedido["Idsucursal"]);
            if (idAgente==-1)
            {
                if (pedido["Status"].Equals("Solicitado"))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        int idproducto = Convert.ToInt32(dr["IdProducto"]);
                        int idalmacenverdadero = HAgente.ObtenerIdAlmacenGeneral(IdSucursal, idproducto);
                        Hashtable h = HAgente.ObtenerAlmacenRutaById(idalmacenverdadero);
                        if (Convert.ToInt32(h["CantidadProductos"]) < Convert.ToInt32(dr["CantidadProducto"]))
                            return false;
                    }
                    return true;
                }
            }
            else
            {
                if (pedido["Status"].Equals("Solicitado"))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        int idproducto = Convert.ToInt32(dr["IdProducto"]);
                        int idalmacenverdadero = HAgente.ObtenerIdAlmacenRutaByAgente(idproducto,idAgente);
                        Hashtable h = HAgente.ObtenerAlmacenRutaById(idalmacenverdadero);
                        if (Convert.ToInt32(h["CantidadProductos"]) < Convert.ToInt32(dr["CantidadProducto"]))
                            return false;
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the order's quantities to stock. With IdAgente -1 a single UPDATE does this;
        /// otherwise each route store is set line by line.
        /// </summary>
        public bool LiberarDeAlmacenProductosPedidos(MySqlAdapter db,int IdPedido)
        {
            bool exito = true;
            DataTable dt = ObtenerProductosPedidos(db,IdPedido,-1,HAgente.LicenciaId);
            Hashtable pedido = ObtenerPedido(db, HAgente.LicenciaId, IdPedido);
            int idAgente = Convert.ToInt32(pedido["IdAgente"]);
            int IdSucursal = Convert.ToInt32(pedido["IdSucursal"]);
            if (idAgente==-1)
            {
                // Joins each line of this order to its general-store row through IdAlmacenGeneral
                // and adds the line quantity to TotalSucursal (4 on 10 gives 14). The row is
                // tagged as a DEVOLUCION with the custom order id in Comentarios, and
                // EntradaSalida holds the quantity.
                string q = @"UPDATE productos_pedidos pp
                                JOIN almacen_general ag  ON pp.IdAlmacenGeneral=ag.Id AND pp.IdPedido="+IdPedido+@"
                                LEFT JOIN productos p ON p.Id=ag.IdProducto 
                                SET ag.IdUsuarioActualizo="+HAgente.UsuarioId+@", 
                                ag.FechaActualizacion=NOW(), ag.Evento='DEVOLUCION', ag.Comentarios='Devolución del pedido "+ pedido["IdPersonalizado"] + @"',
                                ag.TotalSucursal=ag.TotalSucursal+pp.CantidadProducto, ag.EntradaSalida=pp.CantidadProducto";
                exito = db.ExecuteQuery(q);
            }
            else
            {
                // Each route store is set to current stock plus the line quantity. The loop stops
                // at the first failure, and lines already returned stay returned.
                foreach (DataRow dr in dt.Rows)
                {
                    int idproducto = Convert.ToInt32(dr["IdProducto"]);
                    int idalmacenverdadero = HAgente.ObtenerIdAlmacenRutaByAgente(idproducto, idAgente);
                    Hashtable h = HAgente.ObtenerAlmacenRutaById(idalmacenverdadero);
                    if (!HAgente.EditarAlmacenRutaCantidad(idalmacenverdadero, Convert.ToInt32(h["CantidadProductos"]) + Convert.ToInt32(dr["CantidadProducto"])))
                        return false;
                }
            }
            return exito;
        }
        /// <summary>
        /// Without HAgente.PedidosSolicitados enabled, returns false without touching stock.
        /// </summary>
        public bool RestarDeAlmacenProductosPedidos(MySqlAdapter sqlDBSucursal, int IdPedido)
        {
            if (!HAgente.PedidosSolicitados)
                return false;
            DataTable dt = ObtenerProductosPedidos(sqlDBSucursal, IdPedido,-1, HAgente.LicenciaId);
            int idAgente = Convert.ToInt32(ObtenerPedido(sqlDBSucursal, HAgente.LicenciaId, IdPedido)["IdAgente"]);
            int IdSucursal = Convert.ToInt32(ObtenerPedido(sqlDBSucursal, HAgente.LicenciaId, IdPedido)["IdSucursal"]);
            // With IdAgente -1 each line's general store gets the negative quantity and the new
            // total; otherwise the route store is set to stock minus the quantity. Both loops stop
            // at the first failure, leaving earlier lines subtracted.
            if (idAgente == -1)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    int idproducto = Convert.ToInt32(dr["IdProducto"]);
                    int idalmacenverdadero = HAgente.ObtenerIdAlmacenGeneral(IdSucursal, idproducto);
                    Hashtable h = HAgente.ObtenerAlmacenGeneralById(idalmacenverdadero);
                    // A result below 0 counts as failure here, so 0 is accepted, while Crear
                    // treats any value below 1 as failure.
                    if (HAgente.EditarAlmacenGeneralCantidad(idalmacenverdadero, -Convert.ToInt32(dr["CantidadProducto"]),Convert.ToInt32(h["CantidadProductos"]) - Convert.ToInt32(dr["CantidadProducto"]),"VENTA","") < 0)
                        return false;
                }
            }
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    int idproducto = Convert.ToInt32(dr["IdProducto"]);
                    int idalmacenverdadero = HAgente.ObtenerIdAlmacenRutaByAgente(idproducto, idAgente);
                    Hashtable h = HAgente.ObtenerAlmacenRutaById(idalmacenverdadero);
                    if (!HAgente.EditarAlmacenRutaCantidad(idalmacenverdadero, Convert.ToInt32(h["CantidadProductos"]) - Convert.ToInt32(dr["CantidadProducto"])))
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Matches orders of the same client and vendor whose line quantities add up to
        /// CantidadProductos. No license or status filter is applied, so orders of any license or
        /// status can match, and the adapter's GetHashTable decides which row is returned.
        /// </summary>
        public static Hashtable BuscarDuplicado(int IdCliente, int IdVendedor, int CantidadProductos)
        {
            MySqlAdapter con = HAgente.conn;
            string q = @"SELECT p.*,
                                    CONCAT(v.Nombre, ' ', v.ApellidoPaterno, ' ', v.ApellidoMaterno) Vendedor, 
                                    IFNULL(CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno),'Venta al público') Cliente  
                                    FROM pedidos1 p 
                                    LEFT JOIN agentes v ON v.Id = p.IdVendedor
                                    LEFT JOIN clientes c ON c.Id = p.IdCliente LEFT JOIN (SELECT IdPedido,SUM(CantidadProducto) CantidadProductos FROM productos_pedidos GROUP BY IdPedido) pp ON pp.IdPedido = p.Id WHERE p.IdCliente =" + IdCliente + " AND p.IdVendedor =" + IdVendedor + " AND pp.CantidadProductos='"+CantidadProductos+"'";
            Hashtable h = con.GetHashTable(q);
            return h;
        }
        /// <summary>
        /// Same search over presupuesto, but it matches IdAgente and the budget's own
        /// CantidadProducto column instead of a sum of lines.
        /// </summary>
        public static Hashtable BuscarDuplicadoPresupuesto(int IdCliente, int IdVendedor, int CantidadProductos)
        {
            MySqlAdapter con = HAgente.conn;
            string q = @"SELECT p.*,
                                    CONCAT(v.Nombre, ' ', v.ApellidoPaterno, ' ', v.ApellidoMaterno) Vendedor, 
                                    IFNULL(CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno),'Venta al público') Cliente  
                                    FROM presupuesto p 
                                    LEFT JOIN agentes v ON v.Id = p.IdAgente
                                    LEFT JOIN clientes c ON c.Id = p.IdCliente WHERE p.IdCliente =" + IdCliente + " AND p.IdAgente =" + IdVendedor + " AND p.CantidadProducto=" + CantidadProductos;
            Hashtable h = con.GetHashTable(q);
            return h;
        }


        /// <summary>
        /// Returns the header with agent, vendor and client names, the date and sum of payments,
        /// the line sums (Subtotal from PrecioBruto, ImporteTotalSuma from Importe) and the email
        /// of the logged-in user, joined by HAgente.UsuarioId rather than by the order. Any
        /// exception gives null.
        /// </summary>
        public Hashtable ObtenerPedido(MySqlAdapter conexion, int LicenciaId, int IdPedido)
        {
            string q = @"SELECT p.*, b.Fecha FECHA_ULTIMO_PAGO, 
                                    CONCAT(a.Nombre, ' ', a.ApellidoPaterno, ' ', a.ApellidoMaterno) Agente,
                                    CONCAT(v.Nombre, ' ', v.ApellidoPaterno, ' ', v.ApellidoMaterno) Vendedor, 
                                    CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno) Cliente, 
                                    ImporteTotal ImporteTotalSnapshotPedido,IFNULL(c.Saldo,0) SaldoCliente, IFNULL(b.CantidadDinero,0) CantidadDineroAbonado,
                                    IFNULL(pp.CantidadDinero,0) Subtotal,IFNULL(pp.CantidadDineroImporte,0) ImporteTotalSuma, c.Email EmailCliente, u.Email EmailUsuario
                                    FROM pedidos1 p 
                                    LEFT JOIN agentes a ON a.Id = p.IdAgente
                                    LEFT JOIN agentes v ON v.Id = p.IdVendedor
                                    LEFT JOIN clientes c ON c.Id = p.IdCliente
                                    LEFT JOIN usuarios u ON u.Id=" + HAgente.UsuarioId + @"
                                    LEFT JOIN (SELECT SUM(CantidadDinero) CantidadDinero, IdPedido, MAX(FechaCreacion) Fecha FROM abonos GROUP BY IdPedido) b ON b.IdPedido = p.Id LEFT JOIN (SELECT SUM(PrecioBruto) CantidadDinero, SUM(Importe) CantidadDineroImporte, IdPedido  FROM productos_pedidos GROUP BY IdPedido) pp ON pp.IdPedido = p.Id WHERE p.Id =" + IdPedido;
            try
            {
                return conexion.GetHashTable(q);
            }catch { return null; }
        }
        /// <summary>
        /// By default the rows come from the current license. With IdLicenciaSurtidora the sibling
        /// of type Surtidora is used, and when the current license is 22 the Distribuidor sibling
        /// replaces it.
        /// </summary>
        public DataTable ObtenerPedidos(MySqlAdapter conexion, bool IdLicenciaSurtidora, int Consigna=0)
        {
            int LicId = HAgente.LicenciaId;
            try
            {
                // If a sibling-license lookup fails because no row has that type, the exception is
                // swallowed and the license chosen so far is kept.
                string LicSurt = HAgente.LicenciasHermanas.Select("TipoAbastecimiento = 'Surtidora'")[0]["Id"].ToString();

                if (IdLicenciaSurtidora)
                    LicId = Convert.ToInt32(LicSurt);
                // The Distribuidor lookup runs even when IdLicenciaSurtidora is false, so a
                // missing row there only ends the try block.
                string LicDist = HAgente.LicenciasHermanas.Select("TipoAbastecimiento = 'Distribuidor'")[0]["Id"].ToString();
                if (HAgente.LicenciaId == 22 & IdLicenciaSurtidora)
                    LicId = Convert.ToInt32(LicDist);
            }
            catch { }
            // Consigna 1 excludes orders whose IdAlmacenGeneralTraspaso is in the fixed list and 2
            // keeps only those; any other value adds no filter. Under SQL NULL rules, NOT IN also
            // drops orders whose IdAlmacenGeneralTraspaso is NULL.
            string ConsignWhere = "";
            if (Consigna == 1) ConsignWhere = " AND IdAlmacenGeneralTraspaso NOT IN (71, 72, 67, 56)";
            else if (Consigna == 2) ConsignWhere = " AND IdAlmacenGeneralTraspaso IN (71, 72, 67, 56)";
            // Payments are pre-grouped by order and method, so each CantidadDineroAbonadoN sums
            // method N (1 to 11) and CantidadDineroAbonado sums all methods. GROUP BY p.Id keeps
            // one row per order, and the pp subquery supplies the line totals, counts and cost.
            string q = @"SELECT p.Id,p.IdPersonalizado,p.IdPedidoPadre,p.Comentarios,p.IdAlmacenGeneralTraspaso, p.IdPropuesta,p.IdSucursal,p.IdCliente,c.Id ClienteId, c.Email EMAIL,c.RFC _RFC, s.Id SucursalId, c.Calle CALLE, c.Exterior EXTERIOR, c.Interior INTERIOR, c.Colonia COLONIA,p.Servicio,
                                    c.Municipio MUNICIPIO, c.Estado ESTADO, c.CodigoPostal CP,ppa.IdSucursalDestino,s2.Nombre NombreSucursalDestino,li.Nombre NombreLicenciaOrigen, c.RazonSoc RAZON, NoFolio,p.TipoPrecioPedido, p.FechaCreacion, p.Status, p.CoordenadaX as X, p.CoordenadaY as Y,ppa.IdSucursalDestino,
                                    IFNULL(b.Nombre,'Venta en Sucursal') Agente, 
                                    IFNULL(CONCAT(v.Nombre, ' ', v.ApellidoPaterno, ' ', v.ApellidoMaterno),'Vendedor no asignado') Vendedor, 
                                    IFNULL(CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno), 'Venta al Público') Cliente, 
                                    IFNULL(CONCAT(f.Nombre, ' ', f.ApellidoPaterno, ' ', f.ApellidoMaterno),'No Hay Registro') Usuario,
                                    IFNULL(ca.Nombre, 'Canal no asignado') Canal ,
                                    IFNULL(pp.CantidadDineroImporte,0) ImporteTotal, 
                                    IFNULL(SUM(a.CantidadDinero),0) CantidadDineroAbonado, 
                                    IFNULL(SUM(IF(a.MetodoPago=1, a.CantidadDinero, 0)),0) CantidadDineroAbonado1,
                                    IFNULL(SUM(IF(a.MetodoPago=2, a.CantidadDinero, 0)),0) CantidadDineroAbonado2,
                                    IFNULL(SUM(IF(a.MetodoPago=3, a.CantidadDinero, 0)),0) CantidadDineroAbonado3,
                                    IFNULL(SUM(IF(a.MetodoPago=4, a.CantidadDinero, 0)),0) CantidadDineroAbonado4,  
                                    IFNULL(SUM(IF(a.MetodoPago=5, a.CantidadDinero, 0)),0) CantidadDineroAbonado5, 
                                    IFNULL(SUM(IF(a.MetodoPago=6, a.CantidadDinero, 0)),0) CantidadDineroAbonado6, 
                                    IFNULL(SUM(IF(a.MetodoPago=7, a.CantidadDinero, 0)),0) CantidadDineroAbonado7, 
                                    IFNULL(SUM(IF(a.MetodoPago=8, a.CantidadDinero, 0)),0) CantidadDineroAbonado8, 
                                    IFNULL(SUM(IF(a.MetodoPago=9, a.CantidadDinero, 0)),0) CantidadDineroAbonado9,
                                    IFNULL(SUM(IF(a.MetodoPago=10, a.CantidadDinero, 0)),0) CantidadDineroAbonado10,
                                    IFNULL(SUM(IF(a.MetodoPago=11, a.CantidadDinero, 0)),0) CantidadDineroAbonado11,
                                    IFNULL(pp.CantidadDinero,0) Subtotal,IFNULL(sal.Nombre,'No se ha vendido el inventario') SucursalTraspaso,pp.CostoTotal,
                                    s.Nombre Sucursal,if(p.IdSucursal = s.id,s.Nombre,'Venta de Agente') VentaSuc, pp.Articulos,pp.Modelos, if(pro.QR = -1, 'No Disponible',pro.QR) QR,  
                                    if(ISNULL(TipoFacturacion)|| TipoFacturacion = '','Sin Asignar',TipoFacturacion) TipoFacturacion, if(FechaLiquidacion = '',NULL,FechaLiquidacion) FechaLiquidacion,p.MetodoPago,ppa.*
                                    FROM pedidos1 p  
                                    LEFT JOIN sucursales sal ON sal.Id=p.IdAlmacenGeneralTraspaso 
                                    LEFT JOIN sucursales b ON b.Id = p.idsucursalpadre 
                                    LEFT JOIN usuarios f ON f.Id = p.CreadoPor 
                                    LEFT JOIN agentes v ON v.Id = p.IdVendedor 
                                    LEFT JOIN propuesta ppa ON ppa.Id=p.IdPropuesta
                                    LEFT JOIN agentes_sucursales a_s ON a_s.AgenteId = b.Id 
                                    LEFT JOIN sucursales s ON (p.IdSucursal = s.id OR a_s.SucursalId=s.Id) 
                                    LEFT JOIN licencias li ON li.Id=p.LicenciaId
                                    LEFT JOIN sucursales s2 ON s2.Id = ppa.IdSucursalDestino
                                    LEFT JOIN canales ca ON ca.Id = s.IdCanal 
                                    LEFT JOIN (SELECT Id, MetodoPago, IdPedido, SUM(CantidadDinero) CantidadDinero,  MAX(FechaCreacion) FROM abonos GROUP BY IdPedido,MetodoPago) a ON a.IdPedido = p.Id 
                                    LEFT JOIN (SELECT SUM(PrecioBruto) CantidadDinero, SUM(Importe) CantidadDineroImporte, SUM(CantidadProducto) Articulos,COUNT(Id) Modelos, SUM(Costo*CantidadProducto) CostoTotal, IdPedido,IdProducto  FROM productos_pedidos GROUP BY IdPedido) pp ON pp.IdPedido = p.Id LEFT JOIN clientes c ON c.Id = p.IdCliente 
                                    LEFT JOIN productos pro ON pp.IdProducto= pro.Id  WHERE p.LicenciaId =" + LicId + ConsignWhere + " GROUP BY p.Id; ";
            return conexion.GetTable(q);
        }
        /// <summary>
        /// Lines joined to their product, brand, order, proposal and destination branch, plus the
        /// product with the same CodPersonalizado in the proposal's origin license for QRSurtidora.
        /// A QR of -1 is shown as "No Disponible". An IdPedido of 0 or less adds no WHERE, so every
        /// line in the table is returned.
        /// </summary>
        public DataTable ObtenerProductosPedidos(MySqlAdapter conexion, int IdPedido,int IdCliente, int LicenciaId)
        {
            string iid = IdPedido > 0 ? " WHERE pp.IdPedido = " + IdPedido + " " : "";
            string q = @"SELECT  p1.*, prop.*, s2.Nombre NombreSucursalDestino,Importe,pp.*,pp.id IdProductoPedido,
                                    PrecioBruto, MetodoPago, IdProducto, CantidadProducto,pp.IdAlmacenGeneral,pp.IdPedido IDPedido,
                                    m.Nombre Marca,if(pr.QR=-1,'No Disponible',pr.QR)QR,if(pr1.QR=-1,'No Disponible',pr1.QR)QRSurtidora, pr.* 
                                    FROM productos_pedidos pp 
                                    LEFT JOIN productos pr ON pr.Id = pp.IdProducto
                                    LEFT JOIN marcas m ON m.Id = pr.IdMarca
                                    INNER JOIN pedidos1  p1 ON p1.Id = pp.IdPedido 
                                    LEFT JOIN propuesta prop ON prop.Id = p1.IdPropuesta
                                    LEFT JOIN sucursales s2 ON s2.Id = prop.IdSucursalDestino
                                    LEFT JOIN productos pr1 ON pr1.CodPersonalizado = pr.CodPersonalizado AND pr1.LicenciaId=prop.LicenciaIdOrigen"+iid;
            return conexion.GetTable(q);
        }
        /// <summary>
        /// Plain productos_pedidos rows for one order, or for all orders when IdPedido is 0 or
        /// less.
        /// </summary>
        public static DataTable ObtenerProductosPedidosTabla(int IdPedido)
        {
            MySqlAdapter conexion = HAgente.conn;
            string iid = IdPedido > 0 ? " WHERE pp.IdPedido = " + IdPedido + " " : "";
            string q = @"SELECT pp.*
                                    FROM productos_pedidos pp" + iid;
            return conexion.GetTable(q);
        }
        /// <summary>
        /// Orders the agent created on the calendar day of Dia, compared with DATE(FechaCreacion)
        /// as a yyyy-MM-dd string, with their coordinates and client name.
        /// </summary>
        public DataTable ObtenerLocalizaciones(MySqlAdapter sqlDBSucursal, int AgenteId,DateTime Dia)
        {
            string r = @"SELECT p.Id Id, p.CoordenadaX, p.CoordenadaY, p.FechaCreacion Fecha, CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno) Cliente FROM pedidos1  p
                            LEFT JOIN clientes c ON c.Id=p.IdCliente
                            WHERE p.IdAgente="+AgenteId+" AND DATE(p.FechaCreacion) = '"+Dia.ToString("yyyy-MM-dd")+"'" ;
            DataTable dt = sqlDBSucursal.GetTable(r);
            return dt;
        }
        /// <summary>
        /// Builds one IN list, so [5, 8, 9] gives "IN ( 5,8,9)". The array needs at least one
        /// element, because idPedido[0] is read before the loop. A null tipo is written as an empty
        /// string, and no license filter is applied.
        /// </summary>
        public bool editarTipoFacturacion(MySqlAdapter sqlDBSucursal,string tipo, int[] idPedido)
        {
            string Query = "UPDATE pedidos1 SET TipoFacturacion = '" + MySqlHelper.EscapeString(tipo ?? "") + "' WHERE Id IN ( " + idPedido[0];
            for (int i = 1; i < idPedido.Length; i++)
                Query += "," + idPedido[i];
            Query += ")";
            return sqlDBSucursal.ExecuteQuery(Query);
        }
        public bool editarTipoFacturacion(MySqlAdapter sqlDBSucursal, string tipo, int idPedido)
        {
            string Query = "UPDATE pedidos1 SET TipoFacturacion = '" + MySqlHelper.EscapeString(tipo ?? "") + "' WHERE Id = " + idPedido;
            return sqlDBSucursal.ExecuteQuery(Query);
        }
        /// <summary>
        /// A Folio that does not parse as a long returns false without a query. Every order of the
        /// current license with that folio is updated.
        /// </summary>
        public static bool editarTipoFacturacionByFolio(string tipo, string Folio)
        {
            MySqlAdapter sqlDBConexion = HAgente.conn;
            long numeroFolio;
            if (!long.TryParse(Folio, out numeroFolio))
                return false;
            string Query = "UPDATE pedidos1 SET TipoFacturacion = '" + MySqlHelper.EscapeString(tipo ?? "") + "' WHERE NoFolio = " + numeroFolio+" AND LicenciaId= "+HAgente.LicenciaId;
            return sqlDBConexion.ExecuteQuery(Query);
        }
        /// <summary>
        /// Reads the TipoFacturacion column of the order's row and returns it as text.
        /// </summary>
        public string obtenerTipoFacturacionPorIdPedido(MySqlAdapter sqlDBSucursal, int idPedido)
        {
            return sqlDBSucursal.GetHashTable("SELECT TipoFacturacion FROM pedidos1 WHERE Id = " + idPedido)["TipoFacturacion"].ToString();
        }

        #region Facturación Manual
        /// <summary>
        /// Every id in Ids gets the same folio: the license's highest NoFolio plus one, or
        /// folioInicial when the license has none. For example, a maximum of 41 gives 42 to all and
        /// returns "42", and no folio with folioInicial "100" gives 99 + 1 = 100. Returns null if
        /// the update fails.
        /// </summary>
        public string asignarFolio(MySqlAdapter sqlDBSucursal, int LicenciaId, int[] Ids, String folioInicial)
        {
            string Query = string.Empty;
            string q = "SELECT IFNULL(MAX(NoFolio),0) FOLIO FROM pedidos1 WHERE LicenciaId = " + LicenciaId + " GROUP BY LicenciaId";
            // When the license has no orders the grouped query yields no row; an absent FOLIO key
            // is null, which concatenation turns into "" and then into 0.
            string sfolio = sqlDBSucursal.GetHashTable(q)["FOLIO"] + "";
            int iresult = Convert.ToInt32((sfolio == "" ? "0" : sfolio).ToString());
            if (iresult == 0)
            {
                // A folioInicial that is not a number makes Convert.ToInt32 throw here.
                iresult = Convert.ToInt32(folioInicial) - 1;
                for (int i = 0; i < Ids.Length; i++)
                    Query += "UPDATE pedidos1 SET NoFolio = '" + (iresult + 1) + "' WHERE Id = " + Ids[i] + ";"+Environment.NewLine;
            }
            else
            {
                for (int i = 0; i < Ids.Length; i++)
                    Query += "UPDATE pedidos1 SET NoFolio = '" + (iresult + 1) + "' WHERE Id = " + Ids[i] + ";"+ Environment.NewLine;
            }
            if (sqlDBSucursal.ExecuteQuery(Query)) return (iresult+1).ToString(); else return null;
        }

        public string obtenerFolioPorIdPedido(MySqlAdapter sqlDBConexion, int IdPedido)
        {
            string Query = "SELECT NoFolio FROM pedidos1 WHERE Id = " + IdPedido;
            string folio = sqlDBConexion.GetHashTable(Query)["NoFolio"].ToString();
            return folio;
        }

        /// <summary>
        /// Clears NoFolio on every order of the current license that shares the folio, which
        /// matches asignarFolio giving one folio to several orders. A non-numeric folio returns
        /// false.
        /// </summary>
        public bool restaurarFolio(MySqlAdapter sqlDBSucursal, String folio)
        {
            long numeroFolio;
            if (!long.TryParse(folio, out numeroFolio))
                return false;
            string Query = "UPDATE pedidos1 SET NoFolio = NULL WHERE NoFolio = " + numeroFolio + " AND LicenciaId=" + HAgente.LicenciaId;
            return sqlDBSucursal.ExecuteQuery(Query);
        }
        #endregion
        /// <summary>
        /// Active products with general-store rows in the origin branch and license, with
        /// TotalSucursal exposed as CantidadProductos. Also includes the QR of the product with the
        /// same CodPersonalizado in the current license.
        /// </summary>
        public DataTable ObtenerAlmacenPorSucursalId(MySqlAdapter con, int SucursalIdOrigen, int LicenciaIdOrigen)
        {
            string q = @"SELECT p.Id ID, ag.Id AlmacenId ,ag.TotalSucursal CantidadProductos, if(p.QR = -1, 'No disonible', p.QR) QR1 ,
                             if(pr1.QR = -1, 'No disonible', pr1.QR) QRSurtidora, ag.*, p.*, IFNULL(m.Nombre,'N/A') MARCA 
                             FROM productos p INNER JOIN almacen_general ag ON ag.IdProducto = p.Id
                             LEFT JOIN productos pr1 ON pr1.CodPersonalizado=p.CodPersonalizado AND pr1.LicenciaId =" + HAgente.LicenciaId + " LEFT JOIN marcas m ON p.IdMarca = m.Id WHERE IdSucursal = " + SucursalIdOrigen + " AND ag.LicenciaId  = " + LicenciaIdOrigen+" AND p.Status = 'Activo'"; 
            return con.GetTable(q);
        }
        internal static int ObtenerId(MySqlAdapter conexion, string Columna1, string Valor1)
        {
            // Columna1 is placed in the SQL as a column name, while Valor1 is escaped. IFNULL
            // turns a missing order into -1, and MySQL rejects the scalar subquery when more than
            // one order of the license matches.
            string q = "Select ifnull((Select id from pedidos1 where " + Columna1 + " = '" + MySqlHelper.EscapeString(Valor1 ?? "") + "'  AND LicenciaId = " + HAgente.LicenciaId + "),-1)";
            List<string> lst = new List<string>();
            lst = conexion.GetList(q);
            int r = -1;
            // r stays -1 when GetList returns null; otherwise the first list element is converted.
            if (lst != null)
                r = Convert.ToInt32(lst[0]);
            return r;
        }

        public DataTable ObtenerPedidosBorrados(MySqlAdapter conexion, int idLicencia)
        {
            try
            {
                DataTable dt;
                // Each total is a correlated subquery per order. NombreCliente is only the
                // clients.Nombre column, and an order without lines gets NULL for ImporteTotal and
                // Cantidad, because SUM over no rows is NULL.
                string q = "SELECT " +
                            "p.Id," +
                            "p.IdPersonalizado," +
                            "p.FechaCreacion," +
                            "(SELECT Nombre FROM clientes WHERE Id=p.IdCliente) NombreCliente," +
                            "(SELECT SUM(Importe) FROM productos_pedidos pp WHERE pp.IdPedido = p.Id) ImporteTotal," +
                            "(SELECT SUM(CantidadProducto) FROM productos_pedidos pp WHERE pp.IdPedido = p.Id) Cantidad," +
                            "NoFolio" +
                        " FROM" +
                            " pedidos1 p" +
                        " WHERE" +
                            " p.Status = 'Borrado'" +
                        " AND p.LicenciaId = " + idLicencia;
                dt = conexion.GetTable(q);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
