/*
 * Builds SQL reports over orders, order lines, payments, branches, channels, agents and clients,
 * and reads and writes a per-branch daily sales target. Every method takes the shared adapter
 * HAgente.conn, writes the SQL as text, and returns what GetTable, InsertRecord or UpdateRecord
 * gives back. Most queries are limited to the current HAgente.LicenciaId. Methods that take
 * DateTime values format them through q.Date. Methods that take date strings first pass them
 * through Escapar, then match them with LIKE or with BETWEEN after appending a time of day.
 * ObtenerMetaVentaDiaria returns the Id that ConfiguracionMetaVentaDiaria accepts as IdConfig.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using MySqlAdapterP;

namespace Hydra_API
{
    public class Reportes
    {
        /// <summary>
        /// Returns one row per order line for orders of the current license whose FechaCreacion
        /// falls in the range. Each row carries its order's discounts, the product's cost in both
        /// currencies, and display names, with fallbacks such as 'Vendedor no asignado' when a LEFT
        /// JOIN finds nothing. The range is widened to whole days: from D at 14:30 to E becomes D
        /// 00:00 through E+1 00:00, and BETWEEN includes both ends.
        /// </summary>
        public static DataTable ProductosPedidos(DateTime dtDesde, DateTime dtHasta)/*Todos Productos ventas*/
        {
            MySqlAdapter q = HAgente.conn;
            // The pp subquery groups productos_pedidos by IdPedido, so CantidadDineroImporte is
            // the order-wide sum of Importe, repeated on every line of that order. Because the
            // first join to productos_pedidos is an inner JOIN, orders with no lines do not
            // appear.
            String SQL=@"SELECT p.Id IdPedido,p.IdPersonalizado, pr.Id IdProducto,p.DescuentoTotalA DescuentoTotalA,p.DescuentoTotalB DescuentoTotalB,p.DescuentoTotalC DescuentoTotalC, c.Id ClienteId, pr_p.*,
                                    s.Id SucursalId, p.FechaCreacion, p.Status,
                                    pr_p.ClaveProveedorDetalle Proveedor, pr_p.ClaveSegmentoDetalle Segmento, pr_p.EstiloDeProductoDetalle Estilo,
                                    pr_p.EstacionalidadDetalle Estacionalidad, pr_p.ColeccionDetalle Coleccion, IFNULL(pr_p.Costo,0) CostoMX, IFNULL(pr_p.CostoUSDDetalle,0) CostoUSD,
                                    IFNULL(CONCAT(v.Nombre, ' ', v.ApellidoPaterno, ' ', v.ApellidoMaterno),'Vendedor no asignado') Vendedor, 
                                    IFNULL(CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno), 'Venta al P" + @"úblico') Cliente, 
                                    IFNULL(CONCAT(s.Nombre), 'Venta Genérica') Sucursal,
                                    IFNULL(CONCAT(e.Nombre),'Canal no asignado') Canal,
                                    IFNULL(CONCAT(f.Nombre),'Marca no asignada') Marca,
                                    pr.CodPersonalizado,pr_p.PrecioUnicoProducto PrecioUnico,pr_p.PrecioVendidoPromocion, p.Comentarios,pp.CantidadDineroImporte
                                    FROM pedidos1 p 
                                    JOIN productos_pedidos pr_p ON pr_p.IdPedido=p.Id
                                    LEFT JOIN (SELECT SUM(PrecioBruto) CantidadDinero, SUM(Importe) CantidadDineroImporte, SUM(CantidadProducto) Articulos, IdPedido,IdProducto  FROM productos_pedidos GROUP BY IdPedido) pp ON pp.IdPedido = p.Id
                                    LEFT JOIN productos pr ON pr.Id=pr_p.IdProducto
                                    LEFT JOIN agentes v ON v.Id = p.IdVendedor
                                    LEFT JOIN sucursales s ON p.IdSucursal = s.id
                                    LEFT JOIN canales e ON s.IdCanal = e.id
                                    LEFT JOIN marcas f ON pr.IdMarca = f.Id
                                    LEFT JOIN clientes c ON c.Id = p.IdCliente " +
                                    "WHERE (p.FechaCreacion BETWEEN '" + q.Date(dtDesde.Date) + "' AND '" + q.Date(dtHasta.Date.AddDays(1)) + "' ) " +
                                    " AND p.LicenciaId =" + HAgente.LicenciaId;
            return q.GetTable(SQL);
        }

        /// <summary>
        /// Returns one row per payment of each active order created in the range, with the same
        /// whole-day widening as ProductosPedidos. An order with no payments still gives one row:
        /// its ab columns are null and MetodoPagoAbono becomes -1. Pagado is the sum of all of that
        /// order's payments and repeats on each of its rows, so a row's own amount can be set
        /// against the order total.
        /// </summary>
        public static DataTable AbonosDetalle(DateTime dtDesde, DateTime dtHasta) /*Abonos detallados*/
        {
            MySqlAdapter q = HAgente.conn;
            String SQL = @"SELECT p.Id IdPedido, ab.Id IdAbono,s.Nombre NombreSucursal,
                                    IFNULL(CONCAT(v.Nombre, ' ', v.ApellidoPaterno, ' ', v.ApellidoMaterno),'Vendedor no asignado') Vendedor, 
                                    IFNULL(CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno), 'Venta al Público') Cliente,
                                    IFNULL(ca.Nombre, 'Canal no asignado') Canal, 
                                    p.*,ab.*,ab.FechaCreacion FechaAbono,IFNULL(ab.MetodoPago,-1) MetodoPagoAbono, abo.Pagado, us.Usuario NombreUsuario
                                    FROM pedidos1 p
                                    LEFT JOIN abonos ab ON ab.IdPedido=p.Id
                                    LEFT JOIN (SELECT SUM(CantidadDinero) Pagado, IdPedido FROM abonos GROUP BY IdPedido) abo ON abo.IdPedido=p.Id  
                                    LEFT JOIN clientes c ON c.Id=p.IdCliente
                                    LEFT JOIN sucursales s ON s.Id=p.IdSucursal
                                    LEFT JOIN canales ca ON ca.Id=s.IdCanal
                                    LEFT JOIN usuarios us ON us.Id=ab.IdUsuarioActualizo 
                                    LEFT JOIN agentes v ON v.Id=p.IdVendedor " +
                                    "WHERE (p.FechaCreacion BETWEEN '" + q.Date(dtDesde.Date) + "' AND '" + q.Date(dtHasta.Date.AddDays(1)) + "' ) " +
                                    " AND p.Status='Activo' AND p.LicenciaId =" + HAgente.LicenciaId;
            return q.GetTable(SQL);
        }

        /// <summary>
        /// Returns order lines in the same shape as ProductosPedidos, but takes cost and
        /// classification from productos_detalle instead of the line. The only row condition is the
        /// branch id, so orders of every date and status for that branch come back. pp.* adds the
        /// order-wide totals CantidadDinero, CantidadDineroImporte and Articulos to each line.
        /// </summary>
        public static DataTable VentaDiaria(int IdSucursal)
        {
            MySqlAdapter q = HAgente.conn;
            String SQL = @"SELECT p.Id IdPedido,p.IdPersonalizado, pr.Id IdProducto, c.Id ClienteId, s.Id SucursalId, p.FechaCreacion, p.Status,pd.ClaveProveedor Proveedor, pd.ClaveSegmento Segmento, pd.EstiloDeProducto Estilo,
                                    pd.Estacionalidad, pd.Coleccion,
                                    IFNULL(CONCAT(v.Nombre, ' ', v.ApellidoPaterno, ' ', v.ApellidoMaterno),'Vendedor no asignado') Vendedor, 
                                    IFNULL(CONCAT(c.Nombre, ' ', c.ApellidoPaterno, ' ', c.ApellidoMaterno), 'Venta al Público') Cliente, 
                                    IFNULL(CONCAT(s.Nombre), 'Venta Genérica') Sucursal,
                                    IFNULL(CONCAT(e.Nombre),'Canal no asignado') Canal,
                                    IFNULL(CONCAT(f.Nombre),'Marca no asignada') Marca,
                                    pr_p.*, IFNULL(pd.CostoMX,0) CostoMX, IFNULL(pd.CostoUSD,0) CostoUSD,pr.CodPersonalizado,pr.PrecioUnico,p.Comentarios,
                                    pp.*
                                    FROM pedidos1 p 
                                    JOIN productos_pedidos pr_p ON pr_p.IdPedido=p.Id
                                    LEFT JOIN (SELECT SUM(PrecioBruto) CantidadDinero, SUM(Importe) CantidadDineroImporte, SUM(CantidadProducto) Articulos, IdPedido,IdProducto  FROM productos_pedidos GROUP BY IdPedido) pp ON pp.IdPedido = p.Id
                                    LEFT JOIN productos pr ON pr.Id=pr_p.IdProducto
                                    LEFT JOIN productos_detalle pd ON pr.Id=pd.IdProducto
                                    LEFT JOIN agentes v ON v.Id = p.IdVendedor
                                    LEFT JOIN sucursales s ON p.IdSucursal = s.id
                                    LEFT JOIN canales e ON s.IdCanal = e.id
                                    LEFT JOIN marcas f ON pr.IdMarca = f.Id
                                    LEFT JOIN clientes c ON c.Id = p.IdCliente " +
                                    "WHERE p.IdSucursal="+IdSucursal;
            return q.GetTable(SQL);
        }

        /// <summary>
        /// Builds a tree of sales totals in one result set. The levels are the top administrator
        /// user, then licenses, channels and branches, then either brands (when Marca is true) or
        /// sellers. IdAnidado on each row holds the Id of its parent row one level up; the top row
        /// uses -1. Filtro is inserted as raw SQL right after the status test in every part, so it
        /// must be empty or start with a connector such as AND. The Proveedor parameter is not
        /// read.
        /// </summary>
        public static DataTable ReporteVentas(DateTime dtDesde, DateTime dtHasta,String Filtro,Boolean Marca=false,Boolean Proveedor = false)
        {
            MySqlAdapter q = HAgente.conn;
            // The four parts share one FROM chain and differ only in GROUP BY and in which columns
            // fill Tipo, Id and IdAnidado. The LEFT JOIN to pedidos1 keeps entities with no
            // orders, and IFNULL turns their sums into 0. 'WHERE 1' and '@AdminSuperior@' are
            // placeholders that are replaced below.
            String SQL = @"
    SELECT  'Superior' Tipo, u.Id Id, '-1' IdAnidado, '0' Nivel, CONCAT(u.Nombre,' ',u.ApellidoPaterno,' ',u.ApellidoMaterno) Nombre, IFNULL(COUNT( p.Id ),0) PedidosTotales, IFNULL(SUM( p_p1.Productos),0) PiezasVendidas, IFNULL(SUM(p_p.Importe),0) VentasTotales, IFNULL(SUM( p_p.Costo * p_p.CantidadProducto ),0) CostoTotal
        FROM usuarios u 
        JOIN licencias_usuarios lu ON u.Id=lu.IdUsuario AND u.Id=@AdminSuperior@
        JOIN licencias l ON l.Id=lu.IdLicencia
        JOIN canales c ON c.LicenciaId=l.Id
        JOIN sucursales s ON c.Id=s.IdCanal
        LEFT JOIN pedidos1 p ON p.IdSucursal = s.Id AND p.Status='Activo'
        LEFT JOIN productos_pedidos p_p ON p_p.IdPedido = p.Id
        LEFT JOIN (SELECT IdPedido,IFNULL(SUM(CantidadProducto),0)Productos FROM productos_pedidos GROUP BY IdPedido) p_p1 ON p_p1.IdPedido = p.Id
        LEFT JOIN productos_detalle pd ON pd.IdProducto=p_p.IdProducto
        WHERE 1
        GROUP BY u.Id
    UNION
    SELECT  'Licencia' Tipo, l.Id Id, u.Id IdAnidado, '1' Nivel, l.Nombre Nombre,  IFNULL(COUNT( p.Id ),0) PedidosTotales, IFNULL(SUM( p_p1.Productos),0) PiezasVendidas, IFNULL(SUM(p_p.Importe),0) VentasTotales, IFNULL(SUM( p_p.Costo * p_p.CantidadProducto ),0) CostoTotal
        FROM usuarios u 
        JOIN licencias_usuarios lu ON u.Id=lu.IdUsuario AND u.Id=@AdminSuperior@
        JOIN licencias l ON l.Id=lu.IdLicencia
        JOIN canales c ON c.LicenciaId=l.Id
        JOIN sucursales s ON c.Id=s.IdCanal
        LEFT JOIN pedidos1 p ON p.IdSucursal = s.Id AND p.Status='Activo'
        LEFT JOIN productos_pedidos p_p ON p_p.IdPedido = p.Id
        LEFT JOIN (SELECT IdPedido,IFNULL(SUM(CantidadProducto),0)Productos FROM productos_pedidos GROUP BY IdPedido) p_p1 ON p_p1.IdPedido = p.Id
        LEFT JOIN productos_detalle pd ON pd.IdProducto=p_p.IdProducto
        WHERE 1
        GROUP BY l.Id
    UNION
    SELECT  'Canal' Tipo, c.Id Id, l.Id IdAnidado,'2' Nivel, c.Nombre Nombre,  IFNULL(COUNT( p.Id ),0) PedidosTotales, IFNULL(SUM( p_p1.Productos),0) PiezasVendidas, IFNULL(SUM(p_p.Importe),0) VentasTotales, IFNULL(SUM( p_p.Costo * p_p.CantidadProducto ),0) CostoTotal
        FROM usuarios u 
        JOIN licencias_usuarios lu ON u.Id=lu.IdUsuario AND u.Id=@AdminSuperior@
        JOIN licencias l ON l.Id=lu.IdLicencia
        JOIN canales c ON c.LicenciaId=l.Id
        JOIN sucursales s ON c.Id=s.IdCanal
        LEFT JOIN pedidos1 p ON p.IdSucursal = s.Id AND p.Status='Activo'
        LEFT JOIN productos_pedidos p_p ON p_p.IdPedido = p.Id
        LEFT JOIN (SELECT IdPedido,IFNULL(SUM(CantidadProducto),0)Productos FROM productos_pedidos GROUP BY IdPedido) p_p1 ON p_p1.IdPedido = p.Id
        LEFT JOIN productos_detalle pd ON pd.IdProducto=p_p.IdProducto
        WHERE 1
        GROUP BY c.Id
    UNION
    SELECT  'Sucursal' Tipo, s.Id Id, c.Id IdAnidado,'3' Nivel, s.Nombre Nombre,  IFNULL(COUNT( p.Id ),0) PedidosTotales, IFNULL(SUM( p_p1.Productos),0) PiezasVendidas, IFNULL(SUM(p_p.Importe),0) VentasTotales, IFNULL(SUM( p_p.Costo * p_p.CantidadProducto ),0) CostoTotal
        FROM usuarios u 
        JOIN licencias_usuarios lu ON u.Id=lu.IdUsuario AND u.Id=@AdminSuperior@
        JOIN licencias l ON l.Id=lu.IdLicencia
        JOIN canales c ON c.LicenciaId=l.Id
        JOIN sucursales s ON c.Id=s.IdCanal
        LEFT JOIN pedidos1 p ON p.IdSucursal = s.Id AND p.Status='Activo'
        LEFT JOIN productos_pedidos p_p ON p_p.IdPedido = p.Id
        LEFT JOIN (SELECT IdPedido,IFNULL(SUM(CantidadProducto),0)Productos FROM productos_pedidos GROUP BY IdPedido) p_p1 ON p_p1.IdPedido = p.Id
        LEFT JOIN productos_detalle pd ON pd.IdProducto=p_p.IdProducto
        WHERE 1
        GROUP BY s.Id";
            // Only one fifth level is added. Its filter already reads 'WHERE ... AND 1', so it
            // receives the date and status filter through the 'AND 1' replacement rather than the
            // 'WHERE 1' one.
            if (Marca)
            {
                // Groups by brand and branch and keeps only lines whose IdMarcaProducto is
                // nonzero.
                SQL += @" UNION
    SELECT  'Marca' Tipo, IFNULL(p_p.IdMarcaProducto,0)Id, s.Id IdAnidado,'4' Nivel, IFNULL(p_p.MarcaNombreProducto,'Sin Marca') Nombre,  IFNULL(COUNT( p.Id ),0) PedidosTotales, IFNULL(SUM( p_p1.Productos),0) PiezasVendidas, IFNULL(SUM(p_p.Importe),0) VentasTotales, IFNULL(SUM( p_p.Costo * p_p.CantidadProducto ),0) CostoTotal
        FROM usuarios u
        JOIN licencias_usuarios lu ON u.Id=lu.IdUsuario AND u.Id=@AdminSuperior@
        JOIN licencias l ON l.Id=lu.IdLicencia
        JOIN canales c ON c.LicenciaId=l.Id
        JOIN sucursales s ON c.Id=s.IdCanal
        LEFT JOIN pedidos1 p ON p.IdSucursal = s.Id AND p.Status='Activo'
        LEFT JOIN productos_pedidos p_p ON p_p.IdPedido = p.Id
        LEFT JOIN (SELECT IdPedido,IFNULL(SUM(CantidadProducto),0)Productos FROM productos_pedidos GROUP BY IdPedido) p_p1 ON p_p1.IdPedido = p.Id
        LEFT JOIN productos_detalle pd ON pd.IdProducto=p_p.IdProducto
        WHERE p_p.IdMarcaProducto <>0 AND 1
        GROUP BY p_p.IdMarcaProducto,s.Id";
            }
            else
            {
                // Groups by branch and seller and keeps only orders whose IdVendedor is nonzero.
                // Seller names come from agentes, with a fallback text when no agent matches.
                SQL += @" UNION
    SELECT  'Vendedor' Tipo,  IFNULL(p.IdVendedor,0) Id, s.Id IdAnidado,'4' Nivel, IFNULL(CONCAT(v.Nombre,' ',v.ApellidoPaterno,' ',v.ApellidoMaterno),'Sin Vendedor Asignado') Nombre,  IFNULL(COUNT( p.Id ),0) PedidosTotales, IFNULL(SUM( p_p1.Productos),0) PiezasVendidas, IFNULL(SUM(p_p.Importe),0) VentasTotales, IFNULL(SUM( p_p.Costo * p_p.CantidadProducto ),0) CostoTotal
        FROM usuarios u 
        JOIN licencias_usuarios lu ON u.Id=lu.IdUsuario AND u.Id=@AdminSuperior@
        JOIN licencias l ON l.Id=lu.IdLicencia
        JOIN canales c ON c.LicenciaId=l.Id
        JOIN sucursales s ON c.Id=s.IdCanal
        LEFT JOIN pedidos1 p ON p.IdSucursal = s.Id AND p.Status='Activo'
        LEFT JOIN productos_pedidos p_p ON p_p.IdPedido = p.Id
        LEFT JOIN (SELECT IdPedido,IFNULL(SUM(CantidadProducto),0)Productos FROM productos_pedidos GROUP BY IdPedido) p_p1 ON p_p1.IdPedido = p.Id
        LEFT JOIN productos_detalle pd ON pd.IdProducto=p_p.IdProducto
        LEFT JOIN agentes v ON v.Id=p.IdVendedor
        WHERE p.IdVendedor <> 0 AND 1
        GROUP BY s.Id, p.IdVendedor";
            }
            // This replacement limits every part to the license links of the single user
            // HAgente.IdUsuarioAdministradorSuperior.
            SQL = SQL.Replace("@AdminSuperior@", HAgente.IdUsuarioAdministradorSuperior.ToString());
            // The whole-day range, the active-status test and Filtro go into the four base parts
            // here and into the fifth part on the next line. Both use the same text, so every
            // level covers the same orders.
            SQL = SQL.Replace("WHERE 1", @" WHERE (p.FechaCreacion BETWEEN '" + q.Date(dtDesde.Date) + "' AND '" + q.Date(dtHasta.Date.AddDays(1)) + "' ) AND p.Status='Activo' " + Filtro);
            SQL = SQL.Replace("AND 1", @" AND (p.FechaCreacion BETWEEN '" + q.Date(dtDesde.Date) + "' AND '" + q.Date(dtHasta.Date.AddDays(1)) + "' ) AND p.Status='Activo' " + Filtro);
            // Raises every Nivel by one. The loop runs from high to low so that no value is
            // shifted twice: '4' becomes '5' before '3' becomes '4', and so on. Run in ascending
            // order, '0' would become '1', then '2', and end at the top level. The result is
            // Superior 1, Licencia 2, Canal 3, Sucursal 4, and Marca or Vendedor 5. The '-1' next
            // to IdAnidado is not followed by "Nivel", so it is left as it is.
            for (int i = 7; i >= 0; i--) SQL = SQL.Replace("'" + (i - 1) + @"' Nivel", "'" + i + "' Nivel");
            return q.GetTable(SQL);
        }

        /// <summary>
        /// Totals the payments of one branch for one day, grouped by MetodoPago. Fecha is matched
        /// with LIKE '%Fecha%' against the timestamps, so it should be a date text as those
        /// timestamps print it. An order counts only if it was both created and settled on that
        /// day, and the payment must also be dated that day.
        /// </summary>
        public static DataTable ReporteVentaDiaria(String Fecha,int Idsucursal)
        {
            MySqlAdapter q = HAgente.conn;
            DataTable consulta;
            Fecha = Escapar(Fecha);
            // The af subquery returns one row, TotalPedido, and is joined ON 1, so that same
            // figure appears on every payment-method row. The outer WHERE tests ab.LicenciaId,
            // which drops orders that have no matching payment even though the join is a LEFT
            // JOIN.
            String SQL = @"SELECT ab.MetodoPago,SUM(CantidadDinero)Dinero,af.TotalPedido  FROM pedidos1 p
            LEFT JOIN(SELECT SUM(ab.CantidadDinero)TotalPedido FROM pedidos1 p
            LEFT JOIN abonos ab ON ab.IdPedido=p.Id  AND p.FechaCreacion LIKE '%" + Fecha + @"%' AND p.FechaLiquidacion LIKE '%" + Fecha + @"%'
            WHERE  p.LicenciaId=" + HAgente.LicenciaId.ToString() + " AND p.IdSucursal=" + Idsucursal + @" ) af ON 1
            LEFT JOIN abonos ab ON ab.IdPedido=p.Id AND ab.FechaCreacion LIKE  '%" + Fecha + @"%'
            WHERE ab.LicenciaId=" + HAgente.LicenciaId.ToString() + " AND IdPedido >0 AND p.IdSucursal=" + Idsucursal + " AND p.FechaCreacion LIKE  '%" + Fecha + @"%'
            AND p.FechaLiquidacion LIKE  '%" + Fecha + @"%' GROUP BY ab.MetodoPago ";
            return consulta = q.GetTable(SQL);
        }



        /// <summary>
        /// Returns one aggregate row for a branch over a range of days. The start string gets
        /// 00:00:00 and the end string gets 23:59:59, so both must be bare date texts. TotalVentas
        /// sums all payments. TotalSaldoPromocion and TotalNotaCredito sum only the payments whose
        /// Metodopago is 9 and 7.
        /// </summary>
        public static DataTable ReporteVentaHistoria(String FechaDiaPrimero, String FechaDiaHoy,int Idsucursal)
        {
            MySqlAdapter q = HAgente.conn;
            DataTable consulta;
            FechaDiaPrimero = Escapar(FechaDiaPrimero);
            FechaDiaHoy = Escapar(FechaDiaHoy);
            // The payment subqueries are grouped per order so that each joins one row per order.
            // The tp and tpp subqueries are joined ON 1 and supply constant counts.
            // COUNT(CantidadProducto) counts line rows, not units: three lines of two pieces each
            // count as 3.
            String SQL = @"SELECT SUM(vs.TotalSaldo)TotalSaldoPromocion,SUM(vn.TotalNotaCredito)TotalNotaCredito,SUM(vt.TotalPedido)TotalVentas,tp.NumeroProductosPedidos,tpp.NumeroPedidos,p.Id FROM pedidos1 p 
            LEFT JOIN (SELECT Idpedido,SUM(CantidadDinero)TotalPedido FROM abonos WHERE 1 GROUP BY IdPedido) vt ON vt.Idpedido=p.Id
            LEFT JOIN (SELECT Metodopago,Idpedido,SUM(CantidadDinero)TotalSaldo FROM abonos WHERE Metodopago=9 GROUP BY IdPedido)vs ON vs.Idpedido=p.Id
            LEFT JOIN (SELECT Idpedido,SUM(CantidadDinero)TotalNotaCredito FROM abonos WHERE Metodopago=7 GROUP BY IdPedido)vn ON vn.Idpedido=p.Id
            LEFT JOIN (SELECT COUNT(CantidadProducto)NumeroProductosPedidos FROM pedidos1 p 
                        LEFT JOIN productos_pedidos pp ON pp.IdPedido=p.Id
                        WHERE p.LicenciaId=" + HAgente.LicenciaId.ToString() + " AND p.IdSucursal=" + Idsucursal + " AND p.Status ='Activo' AND p.FechaCreacion BETWEEN '" + FechaDiaPrimero + " 00:00:00 ' AND '" + FechaDiaHoy + @" 23:59:59 ' ) tp ON 1
            LEFT JOIN (SELECT COUNT(p1.Id)NumeroPedidos FROM pedidos1 p1 
                        WHERE p1.LicenciaId=" + HAgente.LicenciaId.ToString() + " AND p1.IdSucursal=" + Idsucursal + " AND p1.Status ='Activo' AND p1.FechaCreacion BETWEEN '" + FechaDiaPrimero + " 00:00:00 ' AND '" + FechaDiaHoy + @" 23:59:59 ' ) tpp ON 1
            WHERE p.LicenciaId=" + HAgente.LicenciaId.ToString() + " AND p.IdSucursal=" + Idsucursal + " AND  p.Id >0 AND p.Status ='Activo' AND p.FechaCreacion BETWEEN '" + FechaDiaPrimero + " 00:00:00 ' AND '" + FechaDiaHoy + " 23:59:59 ' ";
            return consulta = q.GetTable(SQL);
        }

        /// <summary>
        /// Sums line Importe per channel for orders whose FechaCreacion starts with Fecha, as a
        /// prefix LIKE. Because the WHERE tests p, branches with no order on that day drop out
        /// instead of showing 0.
        /// </summary>
        public static DataTable ReporteVentaDiariaDetalladaSucursal(String Fecha)
        {
            MySqlAdapter q = HAgente.conn;
            DataTable consulta;
            Fecha = Escapar(Fecha);
            String SQL = @"
            SELECT ca.Nombre Canal, IFNULL(SUM(pp.Importe),0)CantidadDinero
            FROM sucursales s
            LEFT JOIN pedidos1 p ON p.IdSucursal = s.Id
            LEFT JOIN productos_pedidos pp ON pp.Idpedido=p.Id
            LEFT JOIN canales ca ON ca.Id=s.IdCanal
            WHERE p.FechaCreacion LIKE   '" + Fecha + @"%'
            AND s.LicenciaId =" + HAgente.LicenciaId + @" GROUP BY ca.Id";
            return consulta = q.GetTable(SQL);
        }

        /// <summary>
        /// Returns one row with the total line Importe for orders created on the given day prefix.
        /// The license is checked on the line rows, not on the order.
        /// </summary>
        public static DataTable ReporteVentaDiariaDelDia(String Fecha)
        {
            MySqlAdapter q = HAgente.conn;
            DataTable consulta;
            Fecha = Escapar(Fecha);
            String SQL = @"
            SELECT IFNULL(SUM( pp.Importe),0)VentaAcomulada
            FROM pedidos1 p
            LEFT JOIN productos_pedidos pp ON pp.Idpedido=p.Id
            WHERE p.FechaCreacion LIKE   '" + Fecha + @"%'
            AND pp.LicenciaId =" + HAgente.LicenciaId;
            return consulta = q.GetTable(SQL);
        }

        /// <summary>
        /// Sums line Importe per agent for orders whose FechaCreacion starts with Fecha. Agents
        /// with no orders that day drop out because the WHERE tests the order date.
        /// </summary>
        public static DataTable ReporteVentaDiariaDetalladaAgente(String Fecha)
        {
            MySqlAdapter q = HAgente.conn;
            DataTable consulta;
            Fecha = Escapar(Fecha);
            String SQL = @"
            SELECT  IFNULL(CONCAT(s.Nombre,' ',s.ApellidoPaterno,' ', s.ApellidoMaterno),' ') Agente, IFNULL(SUM( pp.Importe ),0) CantidadDinero
            FROM agentes s
            LEFT JOIN pedidos1 p ON p.IdVendedor = s.Id
            LEFT JOIN productos_pedidos pp ON pp.Idpedido=p.Id
            WHERE p.FechaCreacion LIKE   '" + Fecha + @"%'
            AND s.LicenciaId =" + HAgente.LicenciaId + @" GROUP BY s.Id";
            return consulta = q.GetTable(SQL);
        }

        /// <summary>
        /// Same per-day total as the agent version, but grouped per client of the license, matched
        /// by the order's IdCliente.
        /// </summary>
        public static DataTable ReporteVentaDiariaDetalladaCliente(String Fecha)
        {
            MySqlAdapter q = HAgente.conn;
            DataTable consulta;
            Fecha = Escapar(Fecha);
            String SQL = @"
            SELECT  IFNULL(CONCAT(s.Nombre,s.ApellidoPaterno,s.ApellidoMaterno),' ') Cliente,  IFNULL(SUM(pp.Importe),0) CantidadDinero
            FROM clientes s
            LEFT JOIN pedidos1 p ON p.IdCliente = s.Id
            LEFT JOIN productos_pedidos pp ON pp.Idpedido=p.Id
            WHERE p.FechaCreacion LIKE   '" + Fecha + @"%'
            AND s.LicenciaId =" + HAgente.LicenciaId + @" GROUP BY s.Id";
            return consulta = q.GetTable(SQL);
        }

        /// <summary>
        /// Returns one row with totals for the license's active orders in a day range: line
        /// Importe, Servicio, and payments. Lines and payments are each pre-summed per order, so
        /// joining both to an order cannot multiply one by the other's row count.
        /// </summary>
        public static DataTable ReporteVentaDiariaDetalladahistorial(String FechaDiaPrimero, String FechaDiaHoy)
        {
            MySqlAdapter q = HAgente.conn;
            DataTable consulta;
            FechaDiaPrimero = Escapar(FechaDiaPrimero);
            FechaDiaHoy = Escapar(FechaDiaHoy);
            String SQL = @"SELECT IFNULL(SUM(pp.ImporteTotal),0)ImporteTotal,IFNULL(SUM(p.Servicio),0)TotalServicio,IFNULL(SUM(ab.CantidadDinero),0)TotalAbonos
            FROM pedidos1 p
            LEFT JOIN (SELECT SUM(Importe)ImporteTotal,IdPedido FROM productos_pedidos GROUP BY IdPedido) pp ON pp.IdPedido=p.Id
            LEFT JOIN(SELECT SUM(CantidadDinero)CantidadDinero,IdPedido FROM abonos GROUP BY IdPedido) ab ON ab.IdPedido=p.Id
                      WHERE p.LicenciaId=" + HAgente.LicenciaId.ToString() + " AND p.Status ='Activo' AND p.FechaCreacion BETWEEN '" + FechaDiaPrimero + " 00:00:00' AND '" + FechaDiaHoy + " 23:59:59'";
            return consulta = q.GetTable(SQL);

        }

        /// <summary>
        /// Two sets of per-channel totals over a day range. Orders with IdAlmacenGeneralTraspaso =
        /// -1 are grouped by their channel. Orders that point to a sucursal of tipo 1 through that
        /// column are grouped separately and labeled with the channel name plus ' Consignación'.
        /// UNION removes a row only if both its label and its amount match another row.
        /// </summary>
        public static DataTable ReporteVentaDiariaDetalladaSucursalAcomulado(String FechaDiaPrimero, String FechaDiaHoy)
        {
            MySqlAdapter q = HAgente.conn;
            DataTable consulta;
            FechaDiaPrimero = Escapar(FechaDiaPrimero);
            FechaDiaHoy = Escapar(FechaDiaHoy);
            String SQL = @"SELECT ca.Nombre Canal, IFNULL(SUM(pp.Importe),0)CantidadDinero FROM sucursales s
            LEFT JOIN canales ca ON ca.Id=s.IdCanal
            LEFT JOIN pedidos1 p ON p.IdSucursal = s.Id
            LEFT JOIN productos_pedidos pp ON pp.Idpedido=p.Id
            WHERE p.LicenciaId=" + HAgente.LicenciaId.ToString() + " AND p.Status ='Activo'  AND p.IdAlmacenGeneralTraspaso = -1 AND p.FechaCreacion BETWEEN '" + FechaDiaPrimero + " 00:00:00' AND '" + FechaDiaHoy + " 23:59:59' GROUP BY ca.Id" +
            @"
            UNION
            SELECT CONCAT(ca.Nombre,' Consignación')Canal, IFNULL(SUM(pp.Importe),0)CantidadDinero FROM sucursales s
            LEFT JOIN canales ca ON ca.Id=s.IdCanal
            LEFT JOIN pedidos1 p ON p.IdSucursal = s.Id
            LEFT JOIN productos_pedidos pp ON pp.Idpedido=p.Id
            LEFT JOIN  sucursales  sf ON sf.Id=p.IdAlmacenGeneralTraspaso 
            WHERE p.LicenciaId=" + HAgente.LicenciaId.ToString() + " AND p.Status ='Activo' AND sf.tipo = 1  AND p.IdAlmacenGeneralTraspaso != -1 AND p.FechaCreacion BETWEEN '" + FechaDiaPrimero + " 00:00:00' AND '" + FechaDiaHoy + " 23:59:59' GROUP BY ca.Id";
            return consulta = q.GetTable(SQL);
        }

        /// <summary>
        /// An IdConfig of -1 inserts a new target row for IdSucursal, stamped with the current
        /// user. Any other IdConfig updates that row's Meta and FechaActualizacion, and IdSucursal
        /// is then ignored. The returned flag is the adapter's result.
        /// </summary>
        public static Boolean ConfiguracionMetaVentaDiaria(int Meta, int IdConfig = -1,int IdSucursal=-1)
        {
            MySqlAdapter q = HAgente.conn;
            Hashtable HCampos = new Hashtable();
            if (IdConfig != -1)
            {
                HCampos.Add("Meta", Meta);
                HCampos.Add("FechaActualizacion", "NOW()");
                return q.UpdateRecord(HCampos, "configuracion_reportes", IdConfig, false);
            }
            else
            {
                HCampos.Add("Meta", Meta);
                HCampos.Add("IdSucursal", IdSucursal);
                HCampos.Add("FechaCreacion", "NOW()");
                HCampos.Add("FechaActualizacion", "NOW()");
                HCampos.Add("ActualizoIdUsuario", HAgente.UsuarioId);
                return q.InsertRecord(HCampos, "configuracion_reportes");
            }
        }

        /// <summary>
        /// Returns Id and Meta of every target row for the branch. The Id is the value to pass as
        /// IdConfig so that a later save updates that row instead of inserting another. No rows
        /// means no target has been saved yet.
        /// </summary>
        public static DataTable ObtenerMetaVentaDiaria(int IdSucursal)
        {
            MySqlAdapter q = HAgente.conn;
            DataTable Result;
            String SQL = @"SELECT Id,Meta FROM configuracion_reportes WHERE IdSucursal=" + IdSucursal;
            return Result = q.GetTable(SQL);
        }

        /// <summary>
        /// Passes null through and otherwise escapes the value with MySqlHelper.EscapeString before
        /// it is placed inside quoted SQL. LIKE wildcards such as % and _ are left as they are, so
        /// a Fecha that contains them widens the match.
        /// </summary>
        private static String Escapar(String valor)
        {
            return valor == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(valor);
        }
    }
}
