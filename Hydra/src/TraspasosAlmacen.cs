/*
 * Moves stock between two branches from a spreadsheet. The constructor fills both branch combos
 * from one table of Id and Nombre rows; btnArchivo_Click imports a spreadsheet into the grid; the
 * grid and combo handlers enable the upload button once both branches are chosen and data is
 * bound. btnSubir_Click checks the columns, sends a copy of the file over FTP, maps the chosen
 * names to ids and calls Traspasar, then reports errors and, if any product went through, calls
 * CrearPDF. Upload and PDF read the Excel importer's data rather than the grid, so a file must be
 * imported first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Hydra
{
    public partial class TraspasosAlmacen : Form
    {
        /// <summary>
        /// Kept for the form's life; its DatosExcel, DatosExcelHash, RutaArchivo and
        /// ExtensionArchivo are what the upload and the PDF actually use.
        /// </summary>
        ExcelManager.EMImportar Excel;
        /// <summary>
        /// The combos hold only names, so btnSubir_Click maps them back to ids through this table.
        /// </summary>
        DataTable dtSucursal = null;
        /// <summary>
        /// Set in btnSubir_Click and read by CrearPDF; if no name matches they keep their earlier
        /// value, 0 at first.
        /// </summary>
        private int IdSucursalA = 0;
        private int IdSucursalB = 0;

        public TraspasosAlmacen()
        {
            InitializeComponent();
            dtSucursal = Hydra_API.Sucursales.ObtenerSucursalesByLicenciaid("Id,Nombre");

            Excel = new ExcelManager.EMImportar();

            // Both combos start with every branch; choosing an origin later rebuilds the
            // destination list without it.
            foreach (DataRow r in dtSucursal.Rows)
            {
                cbOrigen.Items.Add(r["Nombre"]);
                cbDestino.Items.Add(r["Nombre"]);
            }
            ttBotones.SetToolTip(btnSubir, "Subir a la base de datos");
            ttBotones.SetToolTip(btnArchivo, "Seleccionar archivo");
            this.Text += " --" + Hydra_API.HAgente.LicenciaTitulo;
        }

        private void btnArchivo_Click(object sender, EventArgs e)
        {
            DataTable original = Excel.ImportarDesdeExcel();
            DataColumnCollection columnasOriginales = original.Columns;

            dgItems.DataSource = original;
            // Mono raises no RowsAdded for a bound grid: the upload is enabled and the count shown here
            dgItems_RowsAdded(null, null);
        }

        private void btnSubir_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Lets the wait cursor paint before the long FTP and transfer work starts.
                Application.DoEvents();

                // Checks the importer's table, not the grid; the early return still runs the
                // finally block.
                if (!Excel.DatosExcel.Columns.Contains("CodPersonalizado") || !Excel.DatosExcel.Columns.Contains("Cantidad"))
                {
                    MessageBox.Show("La tabla a subir no contiene las columnas necesarias");
                    return;
                }

                //Subir el excel al FTP del Cliente
                FTPManager.FTPManagerClass ftpSubir = new FTPManager.FTPManagerClass(Hydra_API.HAgente.USUARIO_FTP, Hydra_API.HAgente.PASS_FTP, Hydra_API.HAgente.SourceFTP + "/ImportacionesExcel");
                // The hh specifier is a 12-hour clock, so a morning and an afternoon upload at the
                // same clock time get the same stamp.
                string DestinoArchivoFTP = "Traspaso de " + cbOrigen.Text + " A " + cbDestino.Text + " "
                                           + String.Format("{0:yyyyMMdd hh.mm.ss}", DateTime.Now) + " U "
                                           + Hydra_API.HAgente.UsuarioId + Hydra_API.HAgente.Usuario + Excel.ExtensionArchivo;
                bool ftpBool = ftpSubir.UploadFile(Excel.RutaArchivo, DestinoArchivoFTP);
                //Fin de subida FTP

                foreach (DataRow a in this.dtSucursal.Rows)
                {
                    if (a != null)
                    {
                        if (cbOrigen.Text == a["Nombre"].ToString()) IdSucursalA = Convert.ToInt32(a["id"]);
                        else if (cbDestino.Text == a["Nombre"].ToString()) IdSucursalB = Convert.ToInt32(a["id"]);
                    }
                }
                // Padded with spaces and passed to Traspasar; CrearPDF reads it back from
                // resTraspaso.comentario.
                string comentario = " " + Hydra_API.HAgente.DialogComentario() + " ";
                // The controls go by ref so Traspasar can drive the progress bar and label while
                // it works.
                Hydra_API.ResultadoTraspaso resTraspaso = Hydra_API.Traspasos.Traspasar(Excel.DatosExcelHash, ref Barra, IdSucursalA, IdSucursalB, ref lblDatos, ref cbOrigen, ref cbDestino, comentario);

                if (resTraspaso.Errores.Count.Equals(0))
                {
                    MessageBox.Show("Productos Subidos con Éxito a la plataforma");
                    CrearPDF(resTraspaso); //Impresion del traspaso

                }
                else
                {
                    string msgErrores = "Se ha producido un error al cargar uno o mas datos." + Environment.NewLine;

                    // This marker stands for a failure of the whole load, so only the format hint
                    // is shown and no PDF is made; otherwise each error is listed and the
                    // successful rows still get printed.
                    if (resTraspaso.Errores.Contains("*ERROR-GENERAL*")) MessageBox.Show(msgErrores + "Probablemente el formato de subida no es el correcto, favor de intentarlo de nuevo");
                    else
                    {
                        foreach (string error in resTraspaso.Errores) msgErrores += error + Environment.NewLine;
                        MessageBox.Show(msgErrores + (resTraspaso.ProductosExitosos > 0 ? Environment.NewLine + "Se ha subido el resto de los datos con éxito" : ""));
                        if (resTraspaso.ProductosExitosos > 0) CrearPDF(resTraspaso);//impresion del traspaso
                    }
                    // In the general-error branch msgErrores holds only the heading line.
                    new MySqlAdapterP.ArchivoTexto(msgErrores, Hydra_API.HAgente.Usuario, Hydra_API.HAgente.SourceFTP, true);
                }
                lblDatos.Text = "Datos Traspasados " + resTraspaso.ProductosExitosos + " de " + dgItems.Rows.Count;
            }
            catch (Exception fatalError)
            {
                new MySqlAdapterP.ArchivoTexto(fatalError.Message, Hydra_API.HAgente.Usuario, Hydra_API.HAgente.SourceFTP, true);
                MessageBox.Show("Se ha producido un error durante el traspaso, verifique si los datos se subieron antes de intentarlo de nuevo." + Environment.NewLine + fatalError.Message);
            }
            finally
            {
                // Resets the bar on every path, including the missing-columns return and
                // exceptions.
                Barra.Value = 0;
            }
        }

        public void CrearPDF(Hydra_API.ResultadoTraspaso resTraspaso)
        {
            Barra.Minimum = Barra.Value = 0;
            // 50 of the extra 100 steps are spent on the two branch lookups below; the rest of the
            // range is left to Exportar.
            Barra.Maximum = 100 + Excel.DatosExcel.Rows.Count;
            Hashtable htSucA = Hydra_API.HAgente.ObtenerSucursalById(IdSucursalA);
            Barra.Value += 25;
            Hashtable htSucB = Hydra_API.HAgente.ObtenerSucursalById(IdSucursalB);
            Barra.Value += 25;

            Hashtable htFormatos = new Hashtable();
            // Only the origin branch fills the header fields, each under a "Sucursal" prefix;
            // PaginaWeb is also stored a second time with a trailing 1. The destination appears
            // only by name in IdPedido.
            foreach (string key in htSucA.Keys)
            {
                if (key.Equals("PaginaWeb")) htFormatos.Add("Sucursal" + key + "1", htSucA[key]);
                htFormatos.Add("Sucursal" + key, htSucA[key]);
            }
            htFormatos.Add("Comentarios", resTraspaso.comentario);
            htFormatos.Add("Vendedor", "\nUsuario : " + Hydra_API.HAgente.UsuarioId + Hydra_API.HAgente.Usuario);
            // Totals are left blank because a transfer carries no sale amounts.
            htFormatos.Add("Subtotal", "");
            htFormatos.Add("Impuestos", "");
            htFormatos.Add("Servicio", "");
            htFormatos.Add("Total", "");
            htFormatos.Add("IdPedido", " - Traspaso - " + htSucA["Nombre"] + " - a - " + htSucB["Nombre"] + " - Order #" + DateTime.Now.ToString("yyMMddHHmmss"));
            htFormatos.Add("TipoPrecioPedido", "LP");
            htFormatos.Add("FechaCreacion", DateTime.Now.ToString());
            htFormatos.Add("FechaImpresion", DateTime.Now.ToString());
            htFormatos.Add("Traspaso", true);


            DataTable dt = Excel.DatosExcel.Copy();

            dt.Columns["CodPersonalizado"].ColumnName = "Código";
            dt.Columns.Add("LimiteDescuento", typeof(int));
            dt.Columns.Add("Descripción", typeof(string));
            dt.Columns.Add("Precio Unitario", typeof(double));
            dt.Columns.Add("Importe Total", typeof(double));

            // Indices are turned into DataRow objects before any removal, so deleting one row
            // doesn't shift the positions still to be looked up; they index the copy, which keeps
            // DatosExcel's order.
            resTraspaso.ErrorIndices.Select(i => dt.Rows[i]).ToList().ForEach(
                r => dt.Rows.Remove(r)
            );
            // Rows whose lookup or conversion throws are collected and removed after the loop,
            // since removing inside the foreach would break the enumeration.
            List<DataRow> eliminar = new List<DataRow>();

            foreach (DataRow r in dt.Rows)
            {
                int idProd = Hydra_API.HAgente.ObtenerProductoIdByCodPersonalizado((string)r["Código"]);
                Hashtable prod = Hydra_API.HAgente.ObtenerProductoById(idProd);
                Hashtable prodDetalle = Hydra_API.HAgente.ObtenerProductoDetalleById(idProd);

                r["LimiteDescuento"] = 0;
                try
                {
                    r["Descripción"] = prod["Descripcion"];
                    // An empty CostoMX becomes 0; with CostoMX 12.5 and Cantidad 4 the Importe
                    // Total is 50.
                    r["Precio Unitario"] = string.IsNullOrEmpty(prodDetalle["CostoMX"].ToString()) ? decimal.Zero : Convert.ToDecimal(prodDetalle["CostoMX"]);
                    r["Importe Total"] = Convert.ToDecimal(r["Precio Unitario"]) * Convert.ToInt32(r["Cantidad"]);
                }
                catch { eliminar.Add(r); }
            }
            eliminar.ForEach(r => dt.Rows.Remove(r));
            int piezas = 0;
            // Sums Cantidad over the remaining rows: quantities 2, 5 and 1 give "8\tTotal Items:
            // 3".
            foreach (DataRow r in dt.Rows) piezas += Convert.ToInt32(r["Cantidad"]);
            htFormatos.Add("TotalPiezas", piezas.ToString() + "\tTotal Items: " + dt.Rows.Count);
            htFormatos.Add("Remanente", "");
            // If every row was dropped no PDF is produced.
            if (dt.Rows.Count > 0) PDFManager.PDFExport.Exportar(dt, ref Barra, false, true, htFormatos, null, true);
        }

        private void dgItems_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Only enables; it never disables, and the count shown is the grid's, not the
            // importer's.
            if (cbDestino.Text != "" && cbOrigen.Text != "" && dgItems.DataSource != null) btnSubir.Enabled = true;
            lblDatos.Text = "Datos Traspasados 0 de " + dgItems.Rows.Count;
        }

        private void dgItems_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Any row removal disables the upload while data is bound.
            if (dgItems.DataSource != null) btnSubir.Enabled = false;
            lblDatos.Text = "Datos Traspasados 0 de " + dgItems.Rows.Count;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs before the rebuild below, so it tests the destination text chosen before this
            // origin change.
            if (cbDestino.Text != "" && dgItems.DataSource != null) btnSubir.Enabled = true;
            cbDestino.Items.Clear();
            foreach (DataRow r in dtSucursal.Rows)
            {
                if (r["Nombre"].ToString() != cbOrigen.Text.Trim()) cbDestino.Items.Add(r["Nombre"]);
            }
            // Selecting the first remaining branch fires comboBox2_SelectedIndexChanged, so the
            // destination is never left blank while other branches exist.
            if (cbDestino.Items.Count > 0) cbDestino.SelectedIndex = 0;
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbOrigen.Text != "" && dgItems.DataSource != null) btnSubir.Enabled = true;
        }
    }
}
