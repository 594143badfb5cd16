/*
 * Stores and reads products, brands, product images and characteristic catalogs in a MySQL
 * database through MySqlAdapter, with many queries filtered by the license id held in the static
 * HAgente state. The create and bulk-import paths build a Hashtable of column values. For a child
 * license they repeat the write once per sibling license, switching HAgente.LicenciaId and
 * HAgente.TipoAbastecimiento for the duration and restoring them afterwards, so HAgente lookups
 * and brand queries resolve against the license being written. The bulk edit runs in two passes:
 * per-row non-core columns in the current license, then core columns across sibling licenses for
 * permitted user types. Each characteristic catalog is a table of its own, and its ids are kept in
 * an Id<Name> column of productos_detalle; the import and edit paths translate catalog names into
 * those ids.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using MySqlAdapterP;

#endregion

namespace Hydra_API
{
    /// <summary>
    /// Holds only static members; many of them read HAgente.LicenciaId, HAgente.conn and the user
    /// type instead of taking parameters, so that state must be set before calling.
    /// </summary>
    public class Productos
    {
        /// <summary>
        /// Backing field for NumeroDeProductos. The bulk methods set it to the number of rows they
        /// will process (rows times licenses when several licenses are written) and decrement it
        /// once per row, so it reads as the rows still pending.
        /// </summary>
        private static int numeroDeProductos;

        /// <summary>
        /// Creates one product in the current license, or for a child license one copy in each
        /// sibling license. Returns one entry per license attempted: the new Id, or -1 when the
        /// code or QR already exists or the Id read-back fails. A license whose InsertRecord
        /// returns false adds no entry, so the list can be shorter than the license count. Precios
        /// must hold at least four values, read by position into PrecioUnico, PrecioTemporal,
        /// PrecioExpo and PrecioDigital.
        /// </summary>
        public static List<int> Crear(MySqlAdapter conexion, string Foto, string CodPersonalizado, string Nombre,
            string Descripcion, string Marca, int tipoPrecio, string LimiteDescuento, List<decimal> Precios,
            int UsuarioId, string QR, string CodigoSat)
        {

            List<int> ProductosIds = new List<int>();

            // Column-to-value map for the productos row. The tier fields (SA to PrecioC) and the
            // pref fields start at zero, and the size, color and finish fields start empty, so
            // only the arguments' fields carry data.
            var ht = new Hashtable();
            ht.Add("CodPersonalizado", CodPersonalizado);
            ht.Add("Status", "Activo");
            ht.Add("Nombre", Nombre);
            ht.Add("Descripcion", Descripcion);
            ht.Add("FechaCreacion", "NOW()");
            ht.Add("SA", 0);
            ht.Add("RangoMinA", 0);
            ht.Add("PrecioA", 0);
            ht.Add("SB", 0);
            ht.Add("RangoMinB", 0);
            ht.Add("PrecioB", 0);
            ht.Add("SC", 0);
            ht.Add("RangoMinC", 0);
            ht.Add("PrecioC", 0);
            ht.Add("tipoPrecio", Convert.ToInt32(tipoPrecio));
            ht.Add("LimiteDescuento", LimiteDescuento);
            ht.Add("PrecioUnico", Precios[0]);
            ht.Add("PrecioTemporal", Precios[1]);
            ht.Add("PrecioExpo", Precios[2]);
            ht.Add("PrecioDigital", Precios[3]);
            ht.Add("prefA", 0);
            ht.Add("prefB", 0);
            ht.Add("prefC", 0);
            ht.Add("prefD", 0);
            ht.Add("IVA", 1);
            ht.Add("IEPS", 0);
            ht.Add("FechaActualizacion", conexion.DateNow());
            ht.Add("idUsuarioActualizo", UsuarioId);
            // Computed once, before the license loop, from the license active at call time.
            // BuscarUltimoId returns the highest IdProductoPorLicencia there (0 when none), so
            // with a maximum of 41 every copy gets 42. If the lookup returns no row it yields -1
            // and the value becomes 0.
            ht.Add("IdProductoPorLicencia", BuscarUltimoId(conexion) + 1);
            ht.Add("TallaMX", "");
            ht.Add("TallaUSA", "");
            ht.Add("Color", "");
            ht.Add("QR", QR);
            ht.Add("Acabado", "");
            ht.Add("ColorStr", "");
            ht.Add("ClaveSAT",CodigoSat);

            var idsPrueba = new List<int>();
            //Al guardar un producto de la licencia franquicia solo se guardara en la licenciaha pero 
            //si esta licencia tiene hijos se les guardara el mismo producto
            if (HAgente.LicenciaHija)
                foreach (DataRow row in HAgente.LicenciasHermanas.Rows)
                    idsPrueba.Add(Convert.ToInt32(row["id"]));
            else
                idsPrueba.Add(HAgente.LicenciaId);

            // The loop below overwrites the static HAgente license and supply type so that the
            // duplicate checks and brand lookups run against each target license; these saved
            // values are put back after the loop.
            int licenciaActualId = HAgente.LicenciaId;
            string tipoAbastActual = HAgente.TipoAbastecimiento;

            foreach (int id in idsPrueba)
            {
                HAgente.LicenciaId = id;
                // Requires a LicenciasHermanas row with this Id even when only the current license
                // is written; indexing [0] on an empty Select result throws.
                HAgente.TipoAbastecimiento =
                    HAgente.LicenciasHermanas.Select("Id=" + id)[0]["TipoAbastecimiento"] + "";

                // Duplicates are checked per target license through HAgente, which reads the
                // LicenciaId just set. A match on either the trimmed code or the QR shows a
                // message, records -1 and skips only this license.
                if (
                    (HAgente.ObtenerProductoIdByCodPersonalizado(CodPersonalizado.Trim()) > 0) || 
                    (HAgente.ObtenerProductoIdByCodQR(QR) > 0))
                {
                    MessageBox.Show("Ya existe un producto con el mismo Código Personalizado ó Código QR/Barras" + Environment.NewLine + CodPersonalizado + Environment.NewLine + QR);
                    ProductosIds.Add(-1);
                    continue;
                }

                // In a franchise-supplied license the unit price is kept only when
                // PrecioHeredadoByIdLicencia reports true, and is otherwise stored as "0". The QR
                // is replaced by the personal code.
                if (HAgente.TipoAbastecimiento == "Franquicia")
                {
                    ht["PrecioUnico"] = HAgente.PrecioHeredadoByIdLicencia(HAgente.LicenciaId).Equals(true)
                        ? ht["PrecioUnico"]
                        : "0";
                    ht["QR"] = ht["CodPersonalizado"];
                }

                // LicenciaId and IdMarca are added in each iteration and removed at its end,
                // because Hashtable.Add throws on a key that is already present.
                ht.Add("LicenciaId", id);
                int MarcaId = -1;
                // ObtenerMarcaByNombre filters by HAgente.LicenciaId, so the brand is looked up in
                // the target license. When it is absent, it is created there and read back to get
                // its Id.
                var tablaMarcas = ObtenerMarcaByNombre(conexion, Marca);
                if (tablaMarcas == null)
                {
                    AgregarMarca(conexion, Marca, id, "");
                    MarcaId = Convert.ToInt32(ObtenerMarcaByNombre(conexion, Marca)["Id"]);
                }
                else
                {
                    MarcaId = Convert.ToInt32(tablaMarcas["Id"]);
                }
                ht.Add("IdMarca", MarcaId);
                if (conexion.InsertRecord(ht, "productos"))
                {
                    try
                    {
                        // The new Id is read back as the largest Id with this license and personal
                        // code. Any failure here, including an empty result, lands in the catch
                        // and records -1.
                        var lastInsertId = conexion.GetList("SELECT MAX(Id) FROM productos WHERE LicenciaId=" +
                                                            HAgente.LicenciaId +
                                                            " AND CodPersonalizado='" + MySqlHelper.EscapeString(CodPersonalizado + "") + "' ")[
                            0];

                        ProductosIds.Add(Convert.ToInt32(lastInsertId));
                    }
                    catch
                    {
                        ProductosIds.Add(-1);
                    }
                }
                ht.Remove("LicenciaId");
                ht.Remove("IdMarca");

            }
            HAgente.LicenciaId = licenciaActualId;
            HAgente.TipoAbastecimiento = tipoAbastActual;

            return ProductosIds;
        }

        /// <summary>
        /// Static, so the count is shared by all callers and is overwritten by whichever bulk
        /// method starts next.
        /// </summary>
        public static int NumeroDeProductos
        {
            get { return numeroDeProductos; }
            set { numeroDeProductos = value; }
        }

        /// <summary>
        /// Bulk import: each Hashtable maps column headers to cell values. Rows are validated and
        /// inserted into every target license. The method returns a log with one message per
        /// skipped or failed row, plus detail errors, so an empty log means no problem was
        /// recorded. When Barra is null, Datos is never touched.
        /// </summary>
        public static List<string> Crear(MySqlAdapter conexion, List<Hashtable> ListaProductos, ref ProgressBar Barra,
            ref Label Datos)
        {

            var log = new List<string>();
            List<String> preciosvarios = new List<String> { "PrecioMenudeo", "PrecioMayoreo", "PrecioDigital", "PrecioDistribuidor" };

            var idsPrueba = new List<int>();
            //Al guardar un producto de la licencia franquicia solo se guardara en la licenciaha pero 
            //si esta licencia tiene hijos se les guardara el mismo producto
            if (HAgente.LicenciaHija)
                foreach (DataRow row in HAgente.LicenciasHermanas.Rows)
                    idsPrueba.Add(Convert.ToInt32(row["id"]));
            else
                idsPrueba.Add(HAgente.LicenciaId);
            int licenciaActualId = HAgente.LicenciaId;
            string tipoAbastActual = HAgente.TipoAbastecimiento;

            // Progress spans rows times licenses; for example, 50 rows written to 3 sibling
            // licenses set the maximum to 150.
            NumeroDeProductos = ListaProductos.Count * idsPrueba.Count;
            if (Barra != null)
            {
                Barra.Minimum = 0;
                Barra.Maximum = NumeroDeProductos;
            }
            try
            {
                foreach (int id in idsPrueba)
                {
                    HAgente.LicenciaId = id;
                    // Product and brand tables are loaded once per license and used as in-memory
                    // caches for the duplicate and brand checks below. Rows inserted in this run
                    // are appended to the product cache, so a later row with the same code or QR
                    // is caught too.
                    var productos = HAgente.ObtenerProductos(-1);
                    HAgente.TipoAbastecimiento =
                        HAgente.LicenciasHermanas.Select("Id=" + id)[0]["TipoAbastecimiento"] + "";

                    var marcas = HAgente.ObtenerMarcas();
                    foreach (var ht in ListaProductos)
                    {
                        // Renames the price headers to the productos columns in place on the
                        // caller's Hashtables. Since the old keys are removed, the Contains test
                        // fails on later license iterations and the rename runs once per row. A
                        // header that is missing yields a null value under its new name.
                        if (ht.Contains("PrecioMenudeo") || ht.Contains("PrecioMayoreo") || ht.Contains("PrecioDistribuidor"))
                        {
                            ht.Add("PrecioUnico", ht["PrecioMenudeo"]);
                            ht.Add("PrecioTemporal", ht["PrecioMayoreo"]);
                            ht.Add("PrecioExpo", ht["PrecioDistribuidor"]);
                            ht.Remove("PrecioMenudeo");
                            ht.Remove("PrecioMayoreo");
                            ht.Remove("PrecioDistribuidor");
                        }
                    }

                    foreach (var h in ListaProductos)
                    {
                        // Works on a shallow copy, so the defaults, removals and franchise
                        // overrides added for one license do not leak into the caller's row or
                        // into the next license.
                        var ht = (Hashtable)h.Clone();
                        if (Barra != null)
                        {
                            // The bar advances before any validation, so skipped rows still count
                            // as processed.
                            Barra.Value++;
                            Datos.Text = "Datos Subidos " + Barra.Value + " de " + Barra.Maximum;
                        }
                        NumeroDeProductos--;
                        // Prefixes each single quote in the QR with a backslash; this altered
                        // value is what is compared and stored.
                        ht["QR"] = ht["QR"].ToString().Replace("'", "\\'");
                        // Fixed defaults for imported products: tier ranges and prices start at 1,
                        // tipoPrecio is 1, IVA 1 and IEPS 0. IdProductoPorLicencia is always 1,
                        // not the next per-license number that the single-product Crear computes.
                        ht.Add("Status", "Activo");
                        ht.Add("FechaCreacion", conexion.DateNow());
                        ht.Add("SA", 0);
                        ht.Add("RangoMinA", 1);
                        ht.Add("PrecioA", 1);
                        ht.Add("SB", 0);
                        ht.Add("RangoMinB", 1);
                        ht.Add("PrecioB", 1);
                        ht.Add("SC", 0);
                        ht.Add("RangoMinC", 1);
                        ht.Add("PrecioC", 1);
                        ht.Add("tipoPrecio", Convert.ToInt32(1));
                        ht.Add("prefA", 0);
                        ht.Add("prefB", 0);
                        ht.Add("prefC", 0);
                        ht.Add("prefD", 0);
                        ht.Add("IVA", 1);
                        ht.Add("IEPS", 0);
                        ht.Add("FechaActualizacion", conexion.DateNow());
                        ht.Add("idUsuarioActualizo", HAgente.UsuarioId);
                        ht.Add("IdProductoPorLicencia", 1);


                        if (HAgente.TipoAbastecimiento == "Franquicia")
                        {
                            ht["PrecioUnico"] = HAgente.PrecioHeredadoByIdLicencia(HAgente.LicenciaId).Equals(true)
                                ? ht["PrecioUnico"]
                                : "0";
                            ht["QR"] = ht["CodPersonalizado"];
                        }

                        // The F10 and Cantidad headers are dropped so they are not sent as
                        // productos columns.
                        ht.Remove("F10");
                        ht.Remove("Cantidad");


                        var property = new Hashtable();
                        var headerNames = new Hashtable();
                        var colecciones = new List<string>();
                        // Values containing the sequence Ã‘ (an Ñ read with the wrong text
                        // encoding) are corrected. Corrections are gathered in property and
                        // applied after the loop, because assigning to a Hashtable while
                        // enumerating it makes the enumerator throw. headerNames keeps a copy of
                        // every entry so that detail columns can be removed from ht in the loop
                        // below.
                        foreach (DictionaryEntry cabecera in ht)
                        {
                            headerNames.Add(cabecera.Key, cabecera.Value);
                            if (cabecera.Value.ToString().Contains("Ã‘"))
                                property.Add(cabecera.Key, cabecera.Value.ToString().Replace("Ã‘", "Ñ"));
                        }
                        foreach (DictionaryEntry n in property)
                            ht[n.Key] = n.Value;


                            //Columnas que son entidades puede ser marca , talla USA - MEX, Color, etc
                            colecciones = ObtenerColumnasDetalle(conexion, false);
                        // colecciones holds the productos_detalle column names outside the
                        // excluded core list. Every header found there is moved out of ht into
                        // entidadesValores, because those values go to productos_detalle and not
                        // to productos.
                        var entidadesValores = new Hashtable();

                        foreach (DictionaryEntry cabecera in headerNames)
                        {
                            if (colecciones.Contains(cabecera.Key))
                            {
                                if (!cabecera.Key.ToString().Contains("CodPersonalizado"))
                                    ht.Remove(cabecera.Key);
                                entidadesValores.Add(cabecera.Key, cabecera.Value);
                            }
                        }
                        // Any LicenciaId from the row is replaced by the license being written.
                        ht.Remove("LicenciaId");
                        ht.Add("LicenciaId", HAgente.LicenciaId);


                        int ProductoId = -1;

                        // Duplicate check against the cached products of this license. A
                        // personal-code match skips the row unless that product has Status
                        // Borrado, in which case the row may be imported again.
                        var rows = productos.Select("CodPersonalizado='" + ht["CodPersonalizado"] + "'");
                        if (rows.Length > 0)
                            ProductoId = Convert.ToInt32(rows[0]["Id"]);

                        //Si el producto existe con el mismo codigo personalizado o qr y si esta sin borrar  no la subire a la licencia
                        if (ProductoId != -1)
                        {
                            string ss2 = productos.Select("CodPersonalizado='" + ht["CodPersonalizado"] + "'")[0]["Status"].ToString();
                            if (ss2 != "Borrado")
                            {
                                log.Add(ht["CodPersonalizado"] + " -Ya existe un producto con este código en la licencia " + HAgente.LicenciasHermanas.Select("Id=" + id)[0]["Nombre"]);
                                continue;
                            }
                        }

                        // A cached product with the same QR also causes the row to be logged and
                        // skipped.
                        rows = productos.Select("QR='" + ht["QR"] + "'");
                        if (rows.Length > 0)
                            ProductoId = Convert.ToInt32(rows[0]["Id"]);

                        if (ProductoId != -1)
                        {
                            log.Add(ht["QR"] + " -Ya existe un producto con este código QR en la licencia " + HAgente.LicenciasHermanas.Select("Id=" + id)[0]["Nombre"]);
                            continue;
                        }


                        // Unlike the single-product Crear, the import never creates brands: the
                        // name must be non-empty and match a row of the license's brand table,
                        // otherwise the row is logged and skipped. A Select with no match throws
                        // on [0], and the empty catch leaves IdMarca at -1.
                        string nombremarca = ht["MarcaNombre"].ToString();
                        if (nombremarca.ToString().Equals(string.Empty))
                        {
                            log.Add(ht["QR"] + " -No se ha especificado una marca");
                            continue;
                        }

                        int IdMarca = -1;
                        try
                        {
                            IdMarca = Convert.ToInt32(marcas.Select("Nombre='" + nombremarca + "'")[0]["Id"]);
                        }
                        catch { }

                        if (IdMarca < 0)
                        {
                            log.Add(ht["QR"] + " -No se ha especificado una marca existente en el catálogo.");
                            continue;
                        }

                        ht.Remove("IdMarca");
                        ht.Add("IdMarca", IdMarca);

                        // For each catalog defined in entidades (column 1 holds its name) that the
                        // row has a value for, the text value is replaced by that catalog's Id,
                        // found by Nombre in the catalog's own table. Example: a Color header with
                        // value Rojo becomes the Id of the Rojo row in the Color table. A blank or
                        // unknown value is logged and only that catalog is skipped; the product is
                        // still inserted.
                        var entidades = ObtenerEntidades();
                        foreach (DataRow item in entidades.Rows)
                        {
                            string nombreEntidad = item[1].ToString();

                            if (!entidadesValores.Contains(nombreEntidad))
                                continue;

                            var valorEntidad = entidadesValores[nombreEntidad].ToString();


                            if (valorEntidad.Equals(string.Empty))
                            {
                                log.Add(ht["QR"] + " -No se ha especificado una propiedad");
                                continue;
                            }

                            var caracteristicasTa = ObtenerCaracteristicas(nombreEntidad);

                            int IdSucursales = -1;
                            try
                            {
                                IdSucursales = Convert.ToInt32(caracteristicasTa.Select("Nombre='" + valorEntidad + "'")[0]["Id"]);
                            }
                            catch { }

                            if (IdSucursales < 0)
                            {
                                log.Add(ht["QR"] + " -No se ha especificado " + nombreEntidad + " " + valorEntidad + " existente en el catálogo.");
                                continue;
                            }
                            // Remove followed by Add replaces the value under the same key, since
                            // Add alone would throw on the existing key.
                            entidadesValores.Remove(nombreEntidad);
                            entidadesValores.Add(nombreEntidad, IdSucursales);

                        }


                        try
                        {

                            // MarcaNombre and Canal are not productos columns, so they are dropped
                            // before the insert.
                            ht.Remove("MarcaNombre");
                            ht.Remove("Canal");
                            // InsertRecordId returns the new Id or -1. On -1 the row is logged
                            // with conexion.Error and nothing else is written for it.
                            var ProductoActualId = conexion.InsertRecordId(ht, "productos", false);
                            if (ProductoActualId != -1)
                            {
                                var nuevoProducto = productos.NewRow();

                                nuevoProducto["QR"] = ht["QR"];
                                nuevoProducto["CodPersonalizado"] = ht["CodPersonalizado"];
                                nuevoProducto["Id"] = ProductoActualId;

                                productos.Rows.Add(nuevoProducto);
                                // The resolved catalog ids in entidadesValores are written to the
                                // product's productos_detalle row. A failure here is only logged,
                                // and the productos row stays inserted.
                                bool PasoDetalle = EditarProductoDetalle(conexion, entidadesValores, ProductoActualId);
                                if (!PasoDetalle)
                                {
                                    log.Add(ht["CodPersonalizado"] + " -No tiene los datos del detalle correctos " + conexion.Error);
                                }

                                int Cantidad = 0;
                                try
                                {
                                    Cantidad = Convert.ToInt32(ht["Cantidad"]);
                                }
                                catch
                                {
                                    Cantidad = 0;
                                }
                                // Branch stock for the new product is set through HAgente, using
                                // its personal code and a quantity of 0.
                                HAgente.ActualizarAlmacenDeSucursales(ht["CodPersonalizado"].ToString(), 0);
                            }
                            else
                            {
                                log.Add(ht["CodPersonalizado"] + " -No tiene los datos correctos " + conexion.Error);
                                continue;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from one row are logged and the loop moves on. An
                            // exception outside the row loop, such as a missing LicenciasHermanas
                            // row, lands in the outer catch and ends the import.
                            log.Add("*ERROR-GENERAL*" + ex.Message);
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(ex.Message);
            }

            HAgente.LicenciaId = licenciaActualId;
            HAgente.TipoAbastecimiento = tipoAbastActual;
            return log;
        }

        /// <summary>
        /// Bulk edit of existing products, returning a log of failed statements and errors. Each
        /// row needs a header "Donde: &lt;column&gt;" whose value selects the products to update
        /// within the license; the first key containing Donde is used. Pass one updates non-core
        /// columns in the current license only. Pass two runs when core columns are present and the
        /// user type allows it, and updates those core columns in every target license.
        /// </summary>
        internal static List<string> Editar(MySqlAdapter conexion, List<Hashtable> ListaProductos, ref ProgressBar Barra,
            ref Label Datos)
        {
            var log = new List<string>();

            //Las unicas columnas que no puede editar son las que denotan a la licencia
            var ExcluyenteMasterKey = new List<String> { "IdProducto", "LicenciaId", "IdUsuarioSuperior", "IdMarca" };

            List<String> preciosvarios = new List<String> { "PrecioMenudeo", "PrecioMayoreo", "PrecioDigital", "PrecioDistribuidor" };

            bool ExcluyenteUserLicKeyExist = false;

            // Only the first row's headers are checked. Any of these columns present aborts the
            // whole edit before anything is written.
            foreach (var ColumnaExcluida in ExcluyenteMasterKey)
                if (ListaProductos[0].ContainsKey(ColumnaExcluida))
                    ExcluyenteUserLicKeyExist = true;

            //Si recibe un catalogo con alguna Columna repetida que no se Debe Editar termina y no edita NADA del catalogo enviado
            if (ExcluyenteUserLicKeyExist)
            {
                log.Add("Existen Columnas que no se deben modificar, por favor contacte al Administrador de Sistemas para informarse que columnas se pueden modificar en este importador");
                return log;
            }

            //List de colecciones que si puede editar algo el usaurio superior

            List<String> ColeccionSuperiorKey = new List<String> {
                "Id" , "CodPersonalizado" , "Status" , "Nombre" , "Descripcion" , "FechaCreacion" };

            // ColeccionSuperiorExist decides whether pass two runs; like the check above, it looks
            // only at the first row.
            bool ColeccionSuperiorExist = false;

            foreach (var ColumnaAmarilla in ColeccionSuperiorKey)
                if (ListaProductos[0].ContainsKey(ColumnaAmarilla))
                    ColeccionSuperiorExist = true;

            //Si es precio varios redefinimos  el header del excel a los nombres que existen en bd

            foreach (var ht in ListaProductos)
            {
                if (ht.Contains("PrecioMenudeo") || ht.Contains("PrecioMayoreo") || ht.Contains("PrecioDistribuidor"))
                {
                    ht.Add("PrecioUnico", ht["PrecioMenudeo"]);
                    ht.Add("PrecioTemporal", ht["PrecioMayoreo"]);
                    ht.Add("PrecioExpo", ht["PrecioDistribuidor"]);
                    ht.Remove("PrecioMenudeo");
                    ht.Remove("PrecioMayoreo");
                    ht.Remove("PrecioDistribuidor");
                }
            }

            //Recibimos la lista de productos y la barra de progreso
            NumeroDeProductos = ListaProductos.Count;
            if (Barra != null)
            {
                Barra.Minimum = 0;
                Barra.Maximum = NumeroDeProductos;
            }

            //Recorremos todos los productos  para editarlos en la licencia origen
            foreach (var h in ListaProductos)
            {
                //Mostramos el progreso de la carga de los productos
                if (Barra != null)
                {
                    Barra.Value++;
                    Datos.Text = "Datos Subidos " + Barra.Value + " de " + Barra.Maximum;
                }

                NumeroDeProductos--;

                //Se procesan los datos del catalogo para que salgan correctamente
                var overrideHash = new Hashtable();
                var htclonado = new Hashtable();
                // The same Ã‘ correction as in the import. It is applied to the caller's row h
                // after enumeration ends, so the corrected values also reach pass two.
                foreach (DictionaryEntry data in h)
                {
                    htclonado.Add(data.Key, data.Value);
                    if (data.Value.ToString().Contains("Ã‘"))
                        overrideHash.Add(data.Key, data.Value.ToString().Replace("Ã‘", "Ñ"));
                }
                //Se sobreescriben las llaves para que salgan correctamente
                foreach (DictionaryEntry item in overrideHash)
                    h[item.Key] = item.Value;

                //Buscamo el valor declarado en el Donde e identificamos el query que haremos
                string Donde = "";
                string valorDonde = "";
                try
                {

                    //Soluion! buscamos dentro de la table 
                    var keysKey = new string[h.Keys.Count];
                    var whereQuery = "";
                    h.Keys.CopyTo(keysKey, 0);
                    // Worked example: keys {"Donde: CodPersonalizado", "Nombre", "Color"} give
                    // Donde = "CodPersonalizado", valorDonde from that cell and keysKey =
                    // {"Nombre", "Color"}. A row with no key containing Donde makes the [0] index
                    // throw, which is logged as a general error for that row only.
                    Donde = Array.FindAll(keysKey, s => s.Contains("Donde"))[0];
                    keysKey = Array.FindAll(keysKey, a => a != Donde);
                    Donde = Donde.Replace("Donde: ", "");
                    valorDonde = h["Donde: " + Donde].ToString();
                    // CodPersonalizado is qualified with the productos alias p so the WHERE names
                    // the productos column in the joined UPDATE; other match columns are quoted
                    // unqualified. Example: p.CodPersonalizado becomes p.`CodPersonalizado`.
                    if (Donde == "CodPersonalizado")
                        Donde = "p." + Donde;
                    var columnaDonde = Donde.StartsWith("p.")
                        ? "p." + CitarIdentificador(Donde.Substring(2))
                        : CitarIdentificador(Donde);

                    // Each update also stamps FechaActualizacion and the acting user. The LEFT
                    // JOIN lets one statement set both productos and productos_detalle columns.
                    whereQuery = "UPDATE productos p LEFT JOIN productos_detalle pd ON pd.IdProducto=p.Id SET p.FechaActualizacion=NOW(), p.IdUsuarioActualizo=" + HAgente.UsuarioId + ", ";

                    // Catalog definitions are loaded once per row and decide, header by header,
                    // whether a value is stored as text or as a catalog Id. A MarcaNombre header
                    // sets IdMarca to the brand of that name in HAgente.LicenciaId, or to -1 when
                    // the license has no such brand.
                    var catalogosProducto = ObtenerEntidades();
                    foreach (var cabecera in keysKey)
                    {
                        //Si la cabecera es del nucleo la saltamos ya que se actualiza despues
                        if (ColeccionSuperiorKey.Contains(cabecera))
                        {
                            continue;
                        }

                        //Si es MarcaNombre, traeme la marca por medio de su nombre de la sucursal en pedido
                        if (cabecera == "MarcaNombre")
                        {
                            //Le indicamos a la consulta la licencia a la cual pertenece la marca
                            whereQuery += ("IdMarca=IFNULL((SELECT Id FROM marcas WHERE LicenciaId='%1' AND Nombre='%2'),-1),".Replace("%1", HAgente.LicenciaId + "")).Replace("%2", MySqlHelper.EscapeString(h[cabecera] + ""));
                        }

                        //Traeme la columna convirtiendola a id con el valor en texto del catalogo
                        DataRow[] entidadExist = catalogosProducto.Select("NombreEntidad = '" + cabecera.Replace("'", "''") + "'");

                        // A header that names a catalog is stored as the catalog Id in the
                        // Id<header> column, the column CrearEntidades adds to productos_detalle.
                        // Example: Color=Rojo appends `IdColor`=IFNULL((SELECT Id FROM `Color`
                        // WHERE Nombre='Rojo'),-1), so an unknown name stores -1 instead of
                        // failing. Other headers are written as escaped text to the column of the
                        // same name.
                        if (entidadExist.Length != 0)
                        {
                            whereQuery += CitarIdentificador("Id" + cabecera) + "=IFNULL((SELECT Id FROM " + CitarIdentificador(cabecera) + " WHERE Nombre='" + MySqlHelper.EscapeString(h[cabecera] + "") + "'),-1),";
                        }
                        else
                            whereQuery += CitarIdentificador(cabecera) + "='" + MySqlHelper.EscapeString(h[cabecera] + "") + "',";
                    }

                    // TrimEnd drops the trailing comma of the last assignment, or the ", " after
                    // the user stamp when no header was appended, which leaves a valid SET list.
                    // The WHERE always adds p.LicenciaId, so only products of the current license
                    // match.
                    var query = whereQuery.TrimEnd(' ', ',');
                    query += " WHERE " + columnaDonde + "='" + MySqlHelper.EscapeString(valorDonde) + "' AND p.LicenciaId=" + HAgente.LicenciaId;

                    var execute = conexion.ExecuteQuery(query);
                    if (!execute)
                    {
                        log.Add(query + Environment.NewLine + conexion.Error + " DONDE " + Donde + "=" + valorDonde + Environment.NewLine);
                    }

                }
                catch (Exception ex)
                {
                    log.Add("*ERROR-GENERAL*" + Environment.NewLine + ex.Message + " DONDE " + Donde + "=" + valorDonde);
                }
            }

            //Si no recibe el Nucleo es decir Nombre Status Precios etc se termina la actualizacion
            if (!ColeccionSuperiorExist) return log;

            // Pass two is allowed for TU_ADMIN_SUPERIOR, for TU_SUPERVISOR_LICENCIAS, and for
            // TU_ADMIN_LICENCIAS only when the current supply type is Surtidora. Other users get
            // one log message, and the changes from pass one remain.
            if (HAgente.UsuarioTipoId != HAgente.TU_ADMIN_SUPERIOR)
            {
                if (HAgente.UsuarioTipoId != HAgente.TU_SUPERVISOR_LICENCIAS)
                {
                    if (!(HAgente.UsuarioTipoId == HAgente.TU_ADMIN_LICENCIAS && (HAgente.TipoAbastecimiento.Equals("Surtidora"))) )
                    {
                        log.Add("No puede editar el nucleo de un producto si no es el administrador de la Licencia Surtidora.");
                        return log;
                    }
                }
            }


            var idsPrueba = new List<int>();
            //Al guardar un producto de la licencia franquicia solo se guardara en la licenciaha pero 
            //si esta licencia tiene hijos se les guardara el mismo producto
            if (HAgente.LicenciaHija)
                foreach (DataRow row in HAgente.LicenciasHermanas.Rows)
                    idsPrueba.Add(Convert.ToInt32(row["id"]));
            else
                idsPrueba.Add(HAgente.LicenciaId);

            // The bar is reset and rescaled to rows times licenses for pass two; for example, 20
            // rows over 2 licenses give a maximum of 40.
            NumeroDeProductos = ListaProductos.Count * idsPrueba.Count;
            if (Barra != null)
            {
                Barra.Minimum = 0;
                Barra.Value = 0;
                Barra.Maximum = NumeroDeProductos;
            }
            //Se define la licencia actual para ser cambiada despues
            var licenciaActual = HAgente.LicenciaId;
            foreach (int id in idsPrueba)
            {
                // Unlike Crear, only LicenciaId is switched here; TipoAbastecimiento keeps the
                // caller's value throughout the loop.
                HAgente.LicenciaId = id;

                //Recorremos todos los productos y verificamos su existencia en la licencia destino y editamos o agregamos
                foreach (var h in ListaProductos)
                {
                    //Mostramos el progreso de la carga de los productos
                    if (Barra != null)
                    {
                        Barra.Value++;
                        Datos.Text = HAgente.LicenciaId + "Datos Actualizados del NUCLEO " + Barra.Value + " de " + Barra.Maximum;
                    }
                    NumeroDeProductos--;

                    var overrideHash = new Hashtable();
                    var htclonado = new Hashtable();
                    foreach (DictionaryEntry data in h)
                    {
                        htclonado.Add(data.Key, data.Value);
                        if (data.Value.ToString().Contains("Ã‘"))
                            overrideHash.Add(data.Key, data.Value.ToString().Replace("Ã‘", "Ñ"));
                    }
                    //Se sobreescriben las llaves
                    foreach (DictionaryEntry item in overrideHash)
                        h[item.Key] = item.Value;
                    try
                    {

                        //Soluion! buscamos dentro de la table 
                        var keysKey = new string[h.Keys.Count];
                        var whereQuery = "";
                        h.Keys.CopyTo(keysKey, 0);
                        var Donde = Array.FindAll(keysKey, s => s.Contains("Donde"))[0];
                        keysKey = Array.FindAll(keysKey, a => a != Donde);
                        Donde = Donde.Replace("Donde: ", "");
                        var valorDonde = h["Donde: " + Donde].ToString();
                        if (Donde == "CodPersonalizado")
                            Donde = "p." + Donde;
                        var columnaDonde = Donde.StartsWith("p.")
                            ? "p." + CitarIdentificador(Donde.Substring(2))
                            : CitarIdentificador(Donde);

                        whereQuery = "UPDATE productos p SET p.FechaActualizacion=NOW(), p.IdUsuarioActualizo=" + HAgente.UsuarioId + ", ";
                        // Only the core columns are written in this pass, all as escaped text on
                        // productos alone. They are matched by the same Donde column within each
                        // target license.
                        foreach (var cabecera in keysKey)
                        {
                            //Solo se actualizaran las que esten en su colecciones
                            if (!ColeccionSuperiorKey.Contains(cabecera))
                            {
                                continue;
                            }

                            whereQuery += CitarIdentificador(cabecera) + "='" + MySqlHelper.EscapeString(h[cabecera] + "") + "',";
                        }

                        var query = whereQuery.TrimEnd(' ', ',');
                        query += " WHERE " + columnaDonde + "='" + MySqlHelper.EscapeString(valorDonde) + "' AND p.LicenciaId=" + HAgente.LicenciaId;

                        var execute = conexion.ExecuteQuery(query);
                        if (!execute)
                        {
                            log.Add(query + Environment.NewLine + conexion.Error + Environment.NewLine);
                        }

                    }
                    catch
                    {
                        log.Add("*ERROR-GENERAL*");
                    }


                }
            }
            //Se cambia la licencia al usuario actual
            HAgente.LicenciaId = licenciaActual;

            return log;
        }


        /// <summary>
        /// Quotes a MySQL identifier with backticks, doubling any backtick inside; null is treated
        /// as empty. Example: Talla`MX becomes `Talla``MX`.
        /// </summary>
        private static string CitarIdentificador(string nombre)
        {
            return "`" + (nombre ?? "").Replace("`", "``") + "`";
        }

        /// <summary>
        /// Lists the column names of productos_detalle other than the core names in the NOT IN
        /// list. With YProductos, the final ");" is rewritten so the list also includes productos,
        /// giving IN ('productos_detalle','productos');.
        /// </summary>
        private static List<string> ObtenerColumnasDetalle(MySqlAdapter sql, bool YProductos=false)
        {
            var QueryTxt = @"SELECT COLUMN_NAME 
                                 FROM INFORMATION_SCHEMA.COLUMNS
                                 WHERE COLUMN_NAME NOT IN ('Id','LicenciaId','IdUsuarioSuperior','CodPersonalizado','Status','Nombre','QR','IdMarca','Descripcion') AND TABLE_NAME IN ('productos_detalle');";

            if(YProductos)
                QueryTxt = QueryTxt.Replace(");",",'productos');");

            return sql.GetList(QueryTxt);
        }

        /// <summary>
        /// Stores a renamed image file name on one product: in the GIF column when tipo is true, in
        /// Foto otherwise. The update is by product Id only.
        /// </summary>
        public static bool Editar(MySqlAdapter sqlDBSucursal, int IdProducto, string fotoRenombrada, bool tipo = false)
        {
            var Id = new List<int>();
            var ht = new Hashtable();
            if (tipo)
            {
                ht.Add("GIF", fotoRenombrada);
            }
            else
                ht.Add("Foto", fotoRenombrada);

            return sqlDBSucursal.UpdateRecord(ht, "productos", IdProducto, false);
        }

        /// <summary>
        /// Copies the image rows (NombreFoto, IndexImagen) under the given product Id into a
        /// three-column table and inserts them all in one InsertRecords call on HAgente.conn. The
        /// column names must match imagenes_producto.
        /// </summary>
        public static bool CrearImagenes(int IdProducto, DataTable nombresImagenes)
        {

            var conexion = HAgente.conn;

            var tablaNueva = new DataTable();
            tablaNueva.Columns.Add("IdProducto");
            tablaNueva.Columns.Add("NombreFoto");
            tablaNueva.Columns.Add("IndexImagen");

            foreach (DataRow item in nombresImagenes.Rows)
            {
                tablaNueva.Rows.Add(new object[] { IdProducto, item["NombreFoto"], item["IndexImagen"] });
            }

            return conexion.InsertRecords(tablaNueva, "imagenes_producto", false);
        }
        /// <summary>
        /// Concatenates one UPDATE per row, each keyed by that row's Id, and sends them as a single
        /// multi-statement ExecuteQuery, so the result covers the whole batch.
        /// </summary>
        public static bool editarImagenes(DataTable Imagenes)
        {
            var conexion = HAgente.conn;
            var query = "";
            foreach (DataRow item in Imagenes.Rows)
            {
                query += "UPDATE `imagenes_producto` SET `NombreFoto`='" + MySqlHelper.EscapeString(item["NombreFoto"] + "") + "' WHERE Id=" + item["Id"] + ";";
            }

            return conexion.ExecuteQuery(query);
        }

        /// <summary>
        /// Returns the image rows of a product, read through HAgente.conn.
        /// </summary>
        public static DataTable obtenerNombresImagenes(int IdProducto)
        {
            var conexion = HAgente.conn;
            var Existe = new List<string>();
            DataTable nombresImagenes = new DataTable();

            var QuerySelect = "SELECT Id,IndexImagen,NombreFoto FROM `imagenes_producto` WHERE IdProducto=" + IdProducto;

            nombresImagenes = conexion.GetTable(QuerySelect);
            return nombresImagenes;
        }
        /// <summary>
        /// Renumbers a product's Id. Outside a localhost connection it returns false without
        /// touching the database.
        /// </summary>
        internal static bool Editar(MySqlAdapter conn, int IdActual, int IdNuevo)
        {
            if (!HAgente.EstoyEnLocalHost) return false;
            return conn.ExecuteQuery("UPDATE productos SET Id=" + IdNuevo + " WHERE Id=" + IdActual);
        }

        /// <summary>
        /// Edits a product in two steps. First the prices, presentation fields, brand and, when
        /// CambiaQR is set, the QR are written to the row with Id IdProducto. Then the code, name,
        /// description, status and tax flags are written to the product found by
        /// CodigoPersonalizadoOriginal. The returned list holds updated Ids, a negated Id for a
        /// failed update, -1 for a duplicate code or QR, and stays empty when the first update
        /// fails. Precios needs at least four values.
        /// </summary>
        public static List<int> Editar(MySqlAdapter conexion, int IdProducto, string Foto, string CodPersonalizado,
            string Nombre, string Descripcion, string Marca, int tipoPrecio, string LimiteDescuento, int SA,
            decimal MinA, decimal PrecioA, int SB, decimal MinB, decimal PrecioB, int SC, decimal MinC, decimal PrecioC,
            List<decimal> Precios, decimal PrefA, decimal PrefB, decimal PrefC, decimal PrefD, int UsuarioId,
            string Status, bool IVA, bool IEPS, string TallaMX, string TallaUSA, Color ColorProducto, string QR, string Acabado, string ColorStr, string Gif, bool CambiaQR, bool CambiaCodBarras, string CodigoPersonalizadoOriginal,string codigoSat)
        {
            var Id = new List<int>();

            #region // Actualizar DB principal

            var ht = new Hashtable();
            ht.Add("Foto", Foto);
            ht.Add("SA", SA);
            ht.Add("RangoMinA", MinA);
            ht.Add("PrecioA", PrecioA);
            ht.Add("SB", SB);
            ht.Add("RangoMinB", MinB);
            ht.Add("PrecioB", PrecioB);
            ht.Add("SC", SC);
            ht.Add("RangoMinC", MinC);
            ht.Add("PrecioC", PrecioC);

            ht.Add("tipoPrecio", Convert.ToInt32(tipoPrecio));
            ht.Add("LimiteDescuento", LimiteDescuento);
            ht.Add("PrecioUnico", Precios[0]);
            ht.Add("PrecioTemporal", Precios[1]);
            ht.Add("PrecioExpo", Precios[2]);
            ht.Add("PrecioDigital", Precios[3]);
            ht.Add("prefA", PrefA);
            ht.Add("prefB", PrefB);
            ht.Add("prefC", PrefC);
            ht.Add("prefD", PrefD);
            ht.Add("FechaActualizacion", conexion.DateNow());
            ht.Add("idUsuarioActualizo", UsuarioId);
            ht.Add("TallaMX", TallaMX);
            ht.Add("TallaUSA", TallaUSA);
            ht.Add("Color", HAgente.ColorToHexString(ColorProducto));
            ht.Add("Acabado", Acabado);
            ht.Add("ColorStr", ColorStr);
            ht.Add("GIF", Gif);
            ht.Add("ClaveSAT", codigoSat);
            var MarcaId = -1;
            // A missing brand is created in the current license, and the Id returned by
            // AgregarMarca is used directly.
            var tablaMarcas = ObtenerMarcaByNombre(conexion, Marca);
            if (tablaMarcas == null)
            {
                MarcaId = AgregarMarca(conexion, Marca, HAgente.LicenciaId, "");
            }
            else
            {
                MarcaId = Convert.ToInt32(tablaMarcas["Id"]);
            }
            ht.Add("IdMarca", MarcaId);

            // When the QR changes, an existing product with that QR aborts the edit before
            // anything is written, returning a list that holds -1.
            if (CambiaQR)
            {
                if (!(HAgente.ObtenerProductoIdByCodQR(QR) == -1))
                {
                    MessageBox.Show("Ya existe un producto con el mismo Código QR/Barras" + Environment.NewLine + CodPersonalizado + Environment.NewLine + QR);
                    Id.Add(-1);
                    return Id;
                }
                ht.Add("QR", QR);              
            }

            var response = conexion.UpdateRecord(ht, "productos", IdProducto, false);
            // ht is cleared and reused for the core fields, which go to a separate update keyed
            // through the personal code rather than by the IdProducto argument.
            ht.Clear();
            if (!response)
            {
                return Id;
            }
            else
            {
                ht.Add("CodPersonalizado", CodPersonalizado);
                ht.Add("FechaActualizacion", conexion.DateNow());
                ht.Add("IdUsuarioActualizo", UsuarioId);
                ht.Add("IVA", IVA ? 1 : 0);
                ht.Add("IEPS", IEPS ? 1 : 0);
                ht.Add("Descripcion", Descripcion);
                ht.Add("Nombre", Nombre);
                ht.Add("Status", Status);
            }

            var IdClones = new List<int>();
            if (HAgente.LicenciaHija)
            {
                foreach (DataRow row in HAgente.LicenciasHermanas.Rows)
                    IdClones.Add(Convert.ToInt32(row["id"]));

            }
            // IdProducto is looked up again by the original code, so the update still finds the
            // product when CodPersonalizado itself is being changed. When CambiaCodBarras is set,
            // an existing product with the new trimmed code aborts with -1.
            if (!HAgente.LicenciaHija)
            {
                //Mejora para poder editar productos despues de haber editado el codigo personalizado pasado
                IdProducto = HAgente.ObtenerProductoIdByCodPersonalizado(CodigoPersonalizadoOriginal);
                if (CambiaCodBarras)
                    if (!(HAgente.ObtenerProductoIdByCodPersonalizado(CodPersonalizado.Trim()) == -1))
                    {
                        MessageBox.Show("Ya existe un producto con el mismo Código Personalizado" + Environment.NewLine + CodPersonalizado + Environment.NewLine + QR);
                        Id.Add(-1);
                        return Id;
                    }

                ht.Add("LicenciaId", HAgente.LicenciaId);
                // Success adds the Id and failure adds its negation; for example, product 57
                // yields -57.
                if (conexion.UpdateRecord(ht, "productos", IdProducto, false)) Id.Add(IdProducto);
                else Id.Add(-IdProducto);
            }
            // A user type other than TU_ADMIN_SUPERIOR returns here, so only a TU_ADMIN_SUPERIOR
            // user can reach the sibling updates below. For a child license, nothing has been
            // added to Id at this point.
            if (HAgente.UsuarioTipoId != HAgente.TU_ADMIN_SUPERIOR || HAgente.UsuarioTipoId == HAgente.TU_SUPERVISOR_LICENCIAS && HAgente.TipoAbastecimiento.Equals("Surtidora") || HAgente.UsuarioTipoId == HAgente.TU_ADMIN_LICENCIAS && HAgente.TipoAbastecimiento.Equals("Surtidora")) return Id;

            if (HAgente.LicenciaHija)
            {
                var licenciaActual = HAgente.LicenciaId;
                // Each sibling is resolved by the original code within that license, and a
                // duplicate new code records -1 and skips only that sibling. LicenciaId is added
                // for each sibling and removed afterwards, so the next Add does not meet an
                // existing key.
                foreach (int id in IdClones)
                {
                    
                    HAgente.LicenciaId = id;

                    //Mejora para poder editar productos
                    IdProducto = HAgente.ObtenerProductoIdByCodPersonalizado(CodigoPersonalizadoOriginal);
                    if (CambiaCodBarras)
                        if (!(HAgente.ObtenerProductoIdByCodPersonalizado(CodPersonalizado.Trim()) == -1))
                        {
                            MessageBox.Show("Ya existe un producto con el mismo Código Personalizado" + Environment.NewLine + CodPersonalizado + Environment.NewLine + QR);
                            Id.Add(-1);
                            continue;
                        }

                    ht.Add("LicenciaId", id);
                    if (conexion.UpdateRecord(ht, "productos", IdProducto, false)) Id.Add(IdProducto);
                    else Id.Add(-IdProducto);
                    ht.Remove("LicenciaId");
                    ht.Remove("IdMarca");
                }
                HAgente.LicenciaId = licenciaActual;
            }


            #endregion

            return Id;
        }

        /// <summary>
        /// Highest IdProductoPorLicencia in HAgente.LicenciaId, with IFNULL giving 0 for a license
        /// without products; -1 when GetHashTable returns no row.
        /// </summary>
        private static int BuscarUltimoId(MySqlAdapter conexion)
        {
            var query =
                @" Select ifnull(MAX(IdProductoPorLicencia),0) as Maximo from productos where LicenciaId = " +
                HAgente.LicenciaId + @"  ";
            var sr = conexion.GetHashTable(query);
            if (sr != null)
                return Convert.ToInt32(sr["Maximo"]);
            return -1;
        }

        /// <summary>
        /// Products of a license that are not Borrado, with their brand name and stock.
        /// CantidadProductos is almacen_general.TotalSucursal, or -1 when no stock row joins;
        /// SucursalId -1 drops the branch filter. The INNER JOIN leaves out products whose IdMarca
        /// matches no brand, GROUP BY p.Id keeps one row per product, and a QR of -1 is shown as
        /// 'No disponible' in QR1.
        /// </summary>
        public static DataTable ObtenerProductosBySucursal(MySqlAdapter conexion, int LicenciaId, int SucursalId = -1)
        {
            var ConditionAgenteId = SucursalId.Equals(-1) ? string.Empty : " AND a_r.IdSucursal = " + SucursalId;
            var queryString = @"SELECT  IFNULL(a_r.TotalSucursal, -1) CantidadProductos, m.nombre AS MARCA, p . *, p.Id ID, if(p.QR = -1, 'No disponible', p.QR) QR1
                                FROM productos p
                                INNER JOIN marcas m ON IdMarca = m.id
                                LEFT JOIN almacen_general a_r ON (
                                a_r.IdProducto = p.Id " + ConditionAgenteId +
                              ") WHERE p.LicenciaId =" + LicenciaId + " AND p.Status!='Borrado' GROUP BY p.Id";

            return conexion.GetTable(queryString);
        }
        /// <summary>
        /// Like ObtenerProductosBySucursal, but with route stock. AgenteId -1 skips the
        /// almacen_ruta join and returns the constant '-1' as CantidadProductos; otherwise the
        /// column holds the agent's quantity, or -1 when the agent has none. The LEFT JOIN keeps
        /// products without a matching brand.
        /// </summary>
        public static DataTable ObtenerProductos(MySqlAdapter conexion, int LicenciaId, int AgenteId = -1)
        {
            
            var ConditionAgenteId = AgenteId.Equals(-1) ? string.Empty : 
                @"LEFT JOIN almacen_ruta a_r ON (
                                a_r.IdProducto = p.Id AND a_r.IdAgente = " + AgenteId + ")";
            var ConditionAgenteId2 = AgenteId.Equals(-1) ? "'-1'" : "IFNULL(a_r.CantidadProductos, -1) "; 
            var queryString = @"SELECT  " + ConditionAgenteId2 + @" CantidadProductos, m.nombre AS MARCA, p . *, p.Id ID, if(p.QR = -1, 'No disonible', p.QR) QR1
                                FROM productos p
                                LEFT JOIN marcas m ON IdMarca = m.id
                                " + ConditionAgenteId + "WHERE p.LicenciaId =" + LicenciaId + " AND p.Status !='Borrado'";

            return conexion.GetTable(queryString);
        }

        /// <summary>
        /// Names of the current license's products, limited to one brand unless IdMarca is -1; no
        /// Status filter is applied.
        /// </summary>
        public static List<string> ObtenerNombreProductosByMarca(MySqlAdapter conexion, int IdMarca)
        {
            var Existe = IdMarca.Equals(-1) ? string.Empty : " AND IdMarca=" + IdMarca;
            var queryString = @"SELECT Nombre FROM productos WHERE LicenciaId=" +
                              HAgente.LicenciaId + @Existe;
            return conexion.GetList(queryString);
        }

        /// <summary>
        /// Same filter as ObtenerNombreProductosByMarca, returning Ids as strings.
        /// </summary>
        public static List<string> ObtenerIdProductosByMarca(MySqlAdapter conexion, int IdMarca)
        {
            var Existe = IdMarca.Equals(-1) ? string.Empty : " AND IdMarca=" + IdMarca;
            var queryString = @"SELECT Id FROM productos WHERE LicenciaId=" + HAgente.LicenciaId +
                              @Existe;
            return conexion.GetList(queryString);
        }

        /// <summary>
        /// Inserts a brand and returns the Id from InsertRecordId, which other callers here compare
        /// with -1 to detect failure.
        /// </summary>
        public static int AgregarMarca(MySqlAdapter conexion, string marca, int LicenciaId, string nombreFoto)
        {
            var ht = new Hashtable();
            ht.Add("Nombre", marca);
            ht.Add("LicenciaId", LicenciaId);
            ht.Add("Foto", nombreFoto);

            return conexion.InsertRecordId(ht, "marcas", false);
        }


        /// <summary>
        /// Updates a brand's name, license and photo by its Id.
        /// </summary>
        public static bool EditarMarca(MySqlAdapter sqlDBSucursal, int IdMarca, string Nombre, int LicenciaId,
            string nombreFoto)
        {
            var ht = new Hashtable();
            ht.Add("Nombre", Nombre);
            ht.Add("LicenciaId", LicenciaId);
            ht.Add("Foto", nombreFoto);

            return sqlDBSucursal.UpdateRecord(ht, "marcas", IdMarca, false);
        }
        /// <summary>
        /// One product with its brand name, matched on both Id and license, so an Id from another
        /// license yields no row.
        /// </summary>
        public static Hashtable ObtenerProductoById(MySqlAdapter sqlDBSucursal, int IdProducto, int LicenciaId)
        {
            var Query = @"SELECT p.*, Gif, m.Nombre as MARCA 
                                    FROM productos p LEFT JOIN marcas m ON p.IdMarca =  m.Id
                                    WHERE p.Id ={0} AND p.LicenciaId = {1}";
            return sqlDBSucursal.GetHashTable(string.Format(Query, IdProducto, LicenciaId));
        }
        /// <summary>
        /// Brand names of the license passed in, which need not be HAgente.LicenciaId.
        /// </summary>
        public static List<string> ObtenerMarcasNombres(MySqlAdapter conexion, int LicenciaId)
        {
            var queryString = @"SELECT Nombre FROM marcas WHERE LicenciaId = " + LicenciaId;
            return conexion.GetList(queryString);
        }

        //Se podria reutilizar, busca entre todos los productos
        public static int ObtenerId(MySqlAdapter conexion, string Columna1, string Valor1, string Columna2 = "",
            string Valor2 = "")
        {
            // Returns the Id of the product in HAgente.LicenciaId whose Columna1 (and Columna2,
            // when given) equals the escaped values, or -1 through IFNULL when none matches. The
            // two-condition query is built first and replaced by the single-condition one when
            // Columna2 is empty. Column names are inserted as given, so they must be real
            // productos columns.
            var queryString = "Select ifnull((Select id from productos where " + Columna1 + " = '" + MySqlHelper.EscapeString(Valor1 + "") + "' AND " +
                              Columna2 + " = '" + MySqlHelper.EscapeString(Valor2 + "") + "' AND LicenciaId = " + HAgente.LicenciaId +
                              "),-1)";
            if (Columna2.Equals(""))
                queryString = "Select ifnull((Select id from productos where " + Columna1 + " = '" + MySqlHelper.EscapeString(Valor1 + "") +
                              "'" + "  AND LicenciaId = " + HAgente.LicenciaId + "),-1)";
            var strings = new List<string>();
            strings = conexion.GetList(queryString);
            var id = -1;
            if (strings != null)
                id = Convert.ToInt32(strings[0]);
            return id;
        }

        /// <summary>
        /// Brand row of that name in HAgente.LicenciaId; the same name in another license is not
        /// found. Callers in this class treat null as "no such brand" and then create it.
        /// </summary>
        public static Hashtable ObtenerMarcaByNombre(MySqlAdapter conexion, string NombreMarca)
        {
            return
                conexion.GetHashTable("SELECT * FROM marcas WHERE Nombre='" + MySqlHelper.EscapeString(NombreMarca + "") + "'"  + "  AND LicenciaId = " + HAgente.LicenciaId);
        }

        /// <summary>
        /// Brands of the current license with a product count; the LEFT JOIN keeps brands without
        /// products, counted as 0.
        /// </summary>
        public static DataTable ObtenerMarcas(MySqlAdapter co)
        {
            var queryString =
                @"SELECT m.*, COUNT(p.Id) as Productos FROM marcas m LEFT JOIN productos p ON p.IdMarca = m.Id WHERE m.LicenciaId=" +
                HAgente.LicenciaId + " GROUP BY m.Id";
            return co.GetTable(queryString);
        }
        /// <summary>
        /// Stock rows of the listed products in one branch of the current license. The IN list is
        /// closed with the last id, so the list needs at least one entry; for [3, 7, 9] it reads IN
        /// (3, 7, 9).
        /// </summary>
        public static DataTable ObtenerProductosEnLista(MySqlAdapter con, List<int> ProductosId, int IdSucursal)
        {
            var queryString = @" SELECT * FROM almacen_general WHERE LicenciaId = " + HAgente.LicenciaId +
                              " AND IdProducto IN (";
            for (var i = 0; i < ProductosId.Count; i++)
            {
                if (i != ProductosId.Count - 1)
                    queryString = queryString + ProductosId[i] + ", ";
                else
                    queryString = queryString + ProductosId[i] + ")";
            }
            queryString += " AND IdSucursal="+IdSucursal;
            return con.GetTable(queryString);
        }

        /// <summary>
        /// One brand of the current license with its product count; there is no row when the Id
        /// belongs to another license.
        /// </summary>
        internal static Hashtable ObtenerMarca(MySqlAdapter sqlDBSucursal, int IdMarca)
        {
            var queryString = @"SELECT m.*, COUNT(p.Id) as Productos FROM marcas m LEFT JOIN productos p ON p.IdMarca = m.Id WHERE m.LicenciaId=" + HAgente.LicenciaId + " AND m.Id = " + IdMarca + " GROUP BY m.Id";
            return sqlDBSucursal.GetHashTable(queryString);
        }

        /// <summary>
        /// Returns the productos_detalle row of a product. When none exists, it builds a
        /// placeholder from the table's columns with every value empty except Id -1, LicenciaId set
        /// to HAgente.LicenciaId, and IdProducto, so callers still get every column.
        /// </summary>
        internal static Hashtable ObtenerProductoDetalleById(MySqlAdapter conn, int ProductoId)
        {
            Hashtable tableRow;
            var queryString = @"SELECT * FROM productos_detalle pd WHERE IdProducto = " + ProductoId;
            tableRow = conn.GetHashTable(queryString);
            if (tableRow == null)
            {
                tableRow = new Hashtable();
                var tabla = conn.GetTable(queryString);
                foreach (DataColumn column in tabla.Columns)
                {
                    string valor = "";
                    if (column.ColumnName == "Id")
                        valor = "-1";
                    if (column.ColumnName == "LicenciaId")
                        valor = HAgente.LicenciaId + "";
                    if (column.ColumnName == "IdProducto")
                        valor = ProductoId + "";
                    tableRow.Add(column.ColumnName, valor);
                }
            }
            return tableRow;
        }

        /// <summary>
        /// Updates the productos_detalle row of a product with the values in ht, finding the row Id
        /// through HAgente.ObtenerProductoDetalleById; returns false when the update fails.
        /// </summary>
        internal static bool EditarProductoDetalle(MySqlAdapter conn, Hashtable ht, int IdProducto)
        {
            bool Resultado = true;

            var hashTableDetalle = HAgente.ObtenerProductoDetalleById(IdProducto);
            var ProductoDetalleId = Convert.ToInt32(hashTableDetalle["Id"]);
            if (!conn.UpdateRecord(ht, "productos_detalle", ProductoDetalleId, false))
            {
                Resultado = false;
            }

            return Resultado;

        }

        /// <summary>
        /// Builds one wide table of the current license's products with brand, detail columns,
        /// quantity in saved budgets, and one stock column per active branch. The placeholders #1
        /// and #2 are expanded once per branch, and each replacement puts the placeholder back
        /// after the inserted text so the next branch follows it. Example with branches Centro (Id
        /// 4) and Norte (Id 9): columns IFNULL(S0.TotalSucursal,0) 'Centro' and
        /// IFNULL(S1.TotalSucursal,0) 'Norte', with joins on almacen_general aliases S0 and S1
        /// filtered by IdSucursal 4 and 9.
        /// </summary>
        public static DataTable ObtenerADetalle()
        {
            var conexion = HAgente.conn;

            var sucursales = conexion.GetTable("SELECT Id, Nombre FROM sucursales WHERE LicenciaId=" + HAgente.LicenciaId + @" AND Status LIKE '%Activo%'");

            // Sums CantidadProducto per product over budgets with Status Guardado and
            // TipoPresupuesto 1 or 3 in the current license; the result is joined below as the 'En
            // Presupuestos' column.
            var preCantidad = @"SELECT pp.IdProducto, SUM( CantidadProducto ) AS EnPres
                                        FROM productos_presupuesto pp
                                        LEFT JOIN presupuesto1 pr ON pp.IdPresupuesto = pr.Id
                                        WHERE pr.Status = 'Guardado'
                                        AND pr.TipoPresupuesto IN ( 1, 3 )
                                        AND pp.LicenciaId = "+HAgente.LicenciaId+ " GROUP BY pp.IdProducto";


            var queryMEgaProductos = @"SELECT p.*,m.Nombre MARCA, #1 pres.EnPres AS 'En Presupuestos', pd.*
                                FROM productos p
                                LEFT JOIN marcas m ON m.Id=p.IdMarca
                                LEFT JOIN productos_detalle pd ON pd.IdProducto = p.Id 
                                #2
                                LEFT JOIN (" + preCantidad + ")AS pres ON pres.IdProducto = p.Id WHERE p.LicenciaId =" + HAgente.LicenciaId;


            int count = 0;

            foreach (DataRow item in sucursales.Rows)
            {
                queryMEgaProductos = queryMEgaProductos.Replace("#1", "IFNULL(S" + count + ".TotalSucursal,0) '" + item["Nombre"] + "', #1");
                var joinsucursal = @"LEFT JOIN almacen_general % ON %.IdProducto=p.Id AND %.IdSucursal=" + item["Id"];
                joinsucursal = joinsucursal.Replace("%", "S" + count);
                queryMEgaProductos = queryMEgaProductos.Replace("#2", joinsucursal + Environment.NewLine + "#2");
                count++;
            }
            // The leftover placeholders are removed before execution, since a # left in the text
            // would start a MySQL comment.
            queryMEgaProductos = queryMEgaProductos.Replace("#1", "");
            queryMEgaProductos = queryMEgaProductos.Replace("#2", "");
            // The wait cursor is shown only around the query itself.
            Cursor.Current = Cursors.WaitCursor;
            var retu = conexion.GetTable(queryMEgaProductos);
            Cursor.Current = Cursors.Default;
            return retu;
        }
        /// <summary>
        /// Catalog definitions, one row per characteristic table; other methods read the catalog
        /// name from column 1. With ConvertString, the Status column is returned as text.
        /// </summary>
        public static DataTable ObtenerEntidades(bool ConvertString = false)
        {
            var conexion = HAgente.conn;
            var entidades = conexion.GetTable("SELECT * FROM entidades");

            if (ConvertString)
                return Hydra_API.Productos.ConvertTostringCell(entidades, "Status");
            return entidades;
        }

        public static DataTable ObtenerEntidadesById(int Id)
        {
            var conexion = HAgente.conn;
            var entidades = conexion.GetTable("SELECT * FROM entidades WHERE Id=" + Id);
            return entidades;
        }
        /// <summary>
        /// Every row of the named catalog table; the name is concatenated into the SQL as given.
        /// </summary>
        public static DataTable ObtenerCaracteristicas(string entidad, bool ConvertString = false)
        {
            var conexion = HAgente.conn;
            var entidades = conexion.GetTable("SELECT * FROM " + entidad);
            if (ConvertString)
                return Hydra_API.Productos.ConvertTostringCell(entidades, "Status");
            return entidades;
        }

        //Convierte la celda de un datatable en tipo string y puedes especificar columnas
        public static DataTable ConvertTostringCell(DataTable dt, string Columna = "")
        {
            // Clone copies only the schema, and a column's DataType can be changed only while the
            // table has no rows. The type is therefore switched on the empty clone, and ImportRow
            // then copies each row, converting that column's values to string. Columna must name a
            // column of dt.
            DataTable dtclone = dt.Clone();
            dtclone.Columns[Columna].DataType = typeof(string);
            foreach (DataRow rown in dt.Rows)
            {
                dtclone.ImportRow(rown);
            }
            return dtclone;
        }

        /// <summary>
        /// One row of the named catalog table by Id.
        /// </summary>
        public static DataTable ObtenerCaracteristicasById(string entidad, int Id)
        {
            var conexion = HAgente.conn;
            var entidades = conexion.GetTable("SELECT * FROM " + entidad + " WHERE Id=" + Id);
            return entidades;
        }
        /// <summary>
        /// Registers a new characteristic catalog in three steps, each only if the previous one
        /// succeeded. It adds the entidades row, creates a table named after the catalog with Id,
        /// Status and a 25-character Nombre, and adds an Id&lt;Entidad&gt; int column to
        /// productos_detalle that holds the chosen Id per product. Steps already done are not
        /// undone when a later one fails.
        /// </summary>
        public static bool CrearEntidades(string Entidad)
        {
            var conexion = HAgente.conn;

            var ht = new Hashtable();
            ht.Add("NombreEntidad", Entidad);

            if (conexion.InsertRecordId(ht, "entidades", false) != -1)
            {

                var CreateTable = @"CREATE TABLE " + Entidad + @" (
                    Id int AUTO_INCREMENT PRIMARY KEY,
                    Status int,
                    Nombre varchar(25)
                ); ";
                if (conexion.ExecuteQuery(CreateTable))
                {
                    CreateTable = @"ALTER TABLE productos_detalle
                    ADD Id" + Entidad + " int";
                    return conexion.ExecuteQuery(CreateTable);
                }
            }
            return false;
        }

        public static bool EditarEntidades(string Entidad, string EntidadAntigua, int Id)
        {
            var conexion = HAgente.conn;

            string Query1 = @"";
            return false;
        }

        /// <summary>
        /// Adds a value to a catalog table with Status 0. Hexadecimal is set only when a color is
        /// given, so that column is needed only in catalogs that store colors. Returns true unless
        /// InsertRecordId returned -1.
        /// </summary>
        public static bool CrearCaracteristicas(string Nombre, string Entidad, string Color = "")
        {
            var conexion = HAgente.conn;

            var ht = new Hashtable();
            ht.Add("Nombre", Nombre);
            ht.Add("Status", 0);
            if (Color != "")
                ht.Add("Hexadecimal", Color);

            return ((conexion.InsertRecordId(ht, Entidad, false) == -1) ? 0 : 1) != 0;
        }

        /// <summary>
        /// Updates one catalog value by Id; as in CrearCaracteristicas, Hexadecimal is written only
        /// for a non-empty color.
        /// </summary>
        public static bool EditarCaracteristicas(string nombre, string entidad, int Id, int status = 0, string color = "")
        {
            var conexion = HAgente.conn;

            var ht = new Hashtable();
            ht.Add("Nombre", nombre);
            ht.Add("Status", status);
            if (color != "")
                ht.Add("Hexadecimal", color);

            return conexion.UpdateRecord(ht, entidad, Id, false);
        }

        /// <summary>
        /// Bulk-loads catalog values. For catalog index i, the value each row has under that
        /// catalog's name (column 1 of entidades) is collected into cara with Status 0, and the
        /// values are inserted into the catalog's table in one InsertRecords call. Returns one log
        /// line per catalog whose insert failed.
        /// </summary>
        public static List<string> CrearCaracteristicasExcel(List<Hashtable> ListaProductos,ref ProgressBar Barra, ref Label Datos)
        {
            var conexion = HAgente.conn;

            var log = new List<string>();

            var carac = ObtenerEntidades();

            var cara = new DataTable();
            NumeroDeProductos = ListaProductos.Count;
            if (Barra != null)
            {
                Barra.Minimum = 0;
                // The maximum is rows times catalog count, and each catalog pass advances the bar
                // by the rows it collected.
                Barra.Maximum = NumeroDeProductos * carac.Rows.Count;
            }
            try
            {
                cara.Columns.Add("Status");
                cara.Columns.Add("Nombre");

                string entidad = "";
                for (var i = 0; i < ListaProductos[0].Count; i++)
                {
                    // cara is cleared for each catalog, so each insert carries only that catalog's
                    // values.
                    cara.Rows.Clear();
                    foreach (var h in ListaProductos)
                    {
                        entidad = carac.Rows[i][1].ToString();
                        Hashtable ht = (Hashtable)h.Clone();

                        // The catalog named exactly "color" takes values as Nombre:Hex. Example:
                        // Rojo:#FF0000 gives Nombre Rojo and Hexadecimal #FF0000; without a colon,
                        // Hexadecimal is empty. The Hexadecimal column is added for color and
                        // removed for other catalogs so the rows match the target table's columns.
                        if (entidad.Equals("color"))
                        {
                            if (!cara.Columns.Contains("Hexadecimal"))
                                cara.Columns.Add("Hexadecimal");
                            var row = ht[entidad].ToString().Split(':');
                            var color = row.Length > 1 ? row[1] : "";
                            cara.Rows.Add(0, row[0],color);

                        }
                        else
                        {
                            if (cara.Columns.Contains("Hexadecimal"))
                                cara.Columns.Remove("Hexadecimal");

                            cara.Rows.Add(0, ht[entidad]);
                        }


                    }
                    if (!conexion.InsertRecords(cara, entidad, false))
                    {
                        log.Add("Error al subir la propiedad "+entidad);
                    }
                    if (Barra != null)
                    {
                        Barra.Value += cara.Rows.Count;
                        Datos.Text = "Datos Subidos " + Barra.Value + " de " + Barra.Maximum;
                    }
                }
            }
            catch (Exception)
            {
            }

            return log;
        }
    }
}
