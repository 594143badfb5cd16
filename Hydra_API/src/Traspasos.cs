/*
 * Moves stock quantities of products between two branches by updating their rows in
 * almacen_general, and resolves product and order ids by code and licence. Traspasar handles the
 * list one row at a time. It looks up the product id and checks source stock with
 * VerificarTotalSucursal, then subtracts from the source, adds to the destination, and puts the
 * amount back on the source if the second update fails. Every query runs on the shared
 * HAgente.conn adapter and uses HAgente.UsuarioId or HAgente.LicenciaId. Outcomes per row go into
 * a ResultadoTraspaso rather than stopping the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace Hydra_API
{
    public class Traspasos
    {
        /***************************************************************************************************/
        //
        // CLASE PARA ADMINISTRAR LAS PRODUCTOS EN EL SISTEMA
        //
        /**************************************************************************************************/

        public static int ProductosExitosos = 0;
        /// <summary>
        /// Processes ListaProductos in order; each Hashtable must supply CodPersonalizado, Cantidad
        /// and Nombre. A failing row is recorded by its list position and the loop moves on, so one
        /// call can leave some rows moved and others not.
        /// </summary>
        public static ResultadoTraspaso Traspasar(List<Hashtable> ListaProductos, ref ProgressBar Barra, int IdSucursalA, int IdSucursalB, ref Label Datos, ref ComboBox SucursalA, ref ComboBox SucursalB,string comentario)
        {
            ResultadoTraspaso resultado = new ResultadoTraspaso();

           
            resultado.comentario = comentario;
            MySqlAdapterP.MySqlAdapter db = HAgente.conn;

            int RegTotal = ListaProductos.Count;
            if (Barra != null)
            {
                // Sets the bar range to the row count. With 5 rows the maximum is 5, and after the
                // third row the label reads "Datos Traspasados 3 de 5".
                Barra.Value = Barra.Minimum = 0;
                Barra.Maximum = RegTotal;
            }

            foreach (Hashtable Fila in ListaProductos)
            {
                // Datos is only touched together with Barra, so a caller passing no bar gets no
                // label update either.
                if (Barra !=  null){
                    Barra.Value = Barra.Value + 1;
                    Datos.Text = "Datos Traspasados " + Barra.Value + " de " + Barra.Maximum;
                }
                RegTotal--;
                

                try
                {
                    // Toma el id del producto que queremos traspasar
                    int IdProducto = GetIdproducto(Fila["CodPersonalizado"].ToString());
                    // Stays false unless the destination update succeeds; the check after the
                    // if/else uses it to decide between success and failure for this row.
                    bool BanderaSalida = false;
                    // Resta la cantidad traspasada en la sucursal de origen
                    String query1 = @"UPDATE 
                                    almacen_general ag1 
                        LEFT JOIN sucursales s1 ON s1.Id = "+IdSucursalA +@"
                        SET ag1.TotalSucursal=ag1.TotalSucursal-"+Convert.ToInt32(Fila["Cantidad"])+@",ag1.EntradaSalida=-" + Convert.ToDouble(Fila["Cantidad"]) + @",ag1.Evento='ALMACEN_TRASPASO_SALIDA',ag1.IdUsuarioActualizo="+HAgente.UsuarioId+
                        @", ag1.FechaActualizacion=NOW(),ag1.Comentarios = CONCAT('transf "+EscaparSql(SucursalA.Text.ToString())+"','->','"+EscaparSql(SucursalB.Text.ToString())+"','"+ Fila["Cantidad"] + @"','" + EscaparSql(comentario) +@"')
                             WHERE ag1.IdProducto = "+IdProducto+" AND ag1.IdSucursal = "+IdSucursalA+";";
                    
                    // Suma la cantidad traspasada en la sucursal de destino
                    String query2 = @" UPDATE 
                                    almacen_general ag2 
                        LEFT JOIN sucursales s2 ON s2.Id = "+IdSucursalB+@" 
                        SET ag2.TotalSucursal = ag2.TotalSucursal+" + Convert.ToInt32(Fila["Cantidad"]) + @",ag2.EntradaSalida=+" + Convert.ToDouble(Fila["Cantidad"]) + @",ag2.Evento='ALMACEN_TRASPASO_ENTRADA',ag2.IdUsuarioActualizo=" + HAgente.UsuarioId +
                        @", ag2.FechaActualizacion=NOW(),ag2.Comentarios = CONCAT('transf " + EscaparSql(SucursalA.Text.ToString()) + "','->','" + EscaparSql(SucursalB.Text.ToString()) + "','" + Fila["Cantidad"] + @"','" + EscaparSql(comentario) + @"')
                            WHERE ag2.IdProducto = " + IdProducto + " AND ag2.IdSucursal = " + IdSucursalB + ";";
                    // Rejects the row when stock is short or Cantidad is 0. For example, stock 4
                    // with Cantidad 5 fails, while Cantidad 4 passes. A rejected row keeps
                    // BanderaSalida false, so it also gets the "No se traspaso completamente"
                    // message below.
                    if (!VerificarTotalSucursal(IdProducto, IdSucursalA, Convert.ToInt32(Fila["Cantidad"])) || Convert.ToInt32(Fila["Cantidad"]) == 0)
                    {
                        resultado.Errores.Add("No hay suficientes productos en el almacen" + SucursalA.Text.ToString() + " Del producto "+Fila["Nombre"]+" Codigo personalizado: "+Fila["CodPersonalizado"]+ System.Environment.NewLine);
                        // IndexOf matches the same Hashtable instance, and the Contains check
                        // keeps each failing position in ErrorIndices once even when several
                        // messages are added for it.
                        if (!resultado.ErrorIndices.Contains(ListaProductos.IndexOf(Fila)))
                            resultado.ErrorIndices.Add(ListaProductos.IndexOf(Fila));
                    }
                    else
                    {
                        // The destination update runs only after the source subtraction succeeded,
                        // so stock is never added without first being taken.
                        if (db.ExecuteQuery(query1))
                        {
                            BanderaSalida = db.ExecuteQuery(query2);
                            // Si no se pudo sumar en el destino, devuelve la cantidad a la sucursal de origen
                            if (!BanderaSalida)
                            {
                                // Only TotalSucursal is restored; the EntradaSalida, Evento and
                                // Comentarios values written by the source update stay as they
                                // are. The result of this restore is not checked.
                                MySqlCommand devolucion = new MySqlCommand("UPDATE almacen_general SET TotalSucursal=TotalSucursal+?cantidad WHERE IdProducto=?producto AND IdSucursal=?sucursal;");
                                devolucion.Parameters.AddWithValue("?cantidad", Convert.ToInt32(Fila["Cantidad"]));
                                devolucion.Parameters.AddWithValue("?producto", IdProducto);
                                devolucion.Parameters.AddWithValue("?sucursal", IdSucursalA);
                                db.ExecuteQuery(devolucion);
                            }
                        }
                    }

                    // Only a row whose destination update returned true counts toward
                    // ProductosExitosos.
                    if (!BanderaSalida)// Si el traspaso no se realizo con exito
                    {
                        resultado.Errores.Add("El producto " + Fila["CodPersonalizado"] + " No se traspaso completamente");
                        if (!resultado.ErrorIndices.Contains(ListaProductos.IndexOf(Fila)))
                            resultado.ErrorIndices.Add(ListaProductos.IndexOf(Fila));
                    }
                    else
                        resultado.ProductosExitosos++;
                     
                }
                catch
                {
                    
                        // Any exception in the row, whether from the id lookup, number conversion
                        // or a query, records the adapter's last error text and the row position,
                        // then continues with the next row.
                        resultado.Errores.Add(HAgente.conn.Error + System.Environment.NewLine);
                        if(!resultado.ErrorIndices.Contains(ListaProductos.IndexOf(Fila)))
                            resultado.ErrorIndices.Add(ListaProductos.IndexOf(Fila));
                }

            }

            return resultado;
        }

        /// <summary>
        /// Returns the id of the product with this custom code inside the current licence; the code
        /// is escaped before it is placed in the quoted literal.
        /// </summary>
        public static int GetIdproducto(string Codpersonalizado)
        {
            MySqlAdapterP.MySqlAdapter db = HAgente.conn;
            String Query = "SELECT Id FROM productos WHERE CodPersonalizado='" + EscaparSql(Codpersonalizado) + "' AND LicenciaId=" + HAgente.LicenciaId;
            Hashtable reader = db.GetHashTable(Query);
            int res = Convert.ToInt32(reader["Id"]);
            return res;
        }
        /// <summary>
        /// Lists ids of pedidos1 rows linked to the given traspaso record in the current licence,
        /// newest first. Each value goes through int.Parse, so a non-numeric value throws.
        /// </summary>
        public static List<int> GetIdsPedido(int Idalmacendtrapaso)
        {
            List<int> Ids;
            MySqlAdapterP.MySqlAdapter db = HAgente.conn;
            String Query = "SELECT Id FROM pedidos1 WHERE LicenciaId=" + HAgente.LicenciaId + " AND IdAlmacenGeneralTraspaso=" + Idalmacendtrapaso + "  GROUP BY Id ORDER BY FechaCreacion DESC";
            Ids = db.GetList(Query).Select(int.Parse).ToList();
            
                     return Ids;
        }
        /// <summary>
        /// Same lookup as GetIdproducto but for an explicit licence, reading the first column of
        /// the returned row.
        /// </summary>
        public static int GetIdproductoAlmacenTraspaso(int LicenciaTraspaso,string Codpersonalizado)
        {
            MySqlAdapterP.MySqlAdapter db = HAgente.conn;
            int IdProductoGetde;
            string QueryGetProducto = "SELECT Id  FROM  productos WHERE  CodPersonalizado = '" + EscaparSql(Codpersonalizado) + "' AND  LicenciaId ="+LicenciaTraspaso;
            IdProductoGetde = Convert.ToInt32(db.GetRowArray(QueryGetProducto)[0]);

            return IdProductoGetde;
        }

        /// <summary>
        /// Returns true only when the source row holds a positive total and Cantidad does not
        /// exceed it. With a stock of 10, Cantidad 10 passes and 11 fails. A conversion error, such
        /// as a missing TotalSucursal value, returns false, while an error from the query itself is
        /// outside the try and propagates.
        /// </summary>
        public static bool VerificarTotalSucursal(int IdProducto, int idSucursalA, int Cantidad,bool devoluciontraspaso = false)
        {

            Hashtable reader;
            MySqlAdapterP.MySqlAdapter db = HAgente.conn;
            String Query = "SELECT TotalSucursal FROM almacen_general WHERE IdProducto=" + IdProducto + " AND IdSucursal=" + idSucursalA;
           reader = db.GetHashTable(Query);
            try
            {
                if (Convert.ToInt32(reader["TotalSucursal"]) > 0 && Cantidad <= Convert.ToInt32(reader["TotalSucursal"]))
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Null passes through unchanged; any other value is escaped with MySqlHelper.EscapeString
        /// for use inside a single-quoted SQL literal.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            if (valor == null)
                return null;
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(valor);
        }
       
    }

    /// <summary>
    /// Collects the outcome of one Traspasar call. ErrorIndices holds distinct positions in the
    /// input list, while Errores can hold more than one message for the same row.
    /// </summary>
    public class ResultadoTraspaso
    {
        public string comentario;
        public int ProductosExitosos = 0;
        public List<int> ErrorIndices = new List<int>();
        public List<String> Errores = new List<string>();
    }
}
