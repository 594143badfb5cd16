/*
 * Loads a spreadsheet into a grid and then imports its rows into the platform, using the routine
 * chosen by the tipo passed to the constructor. The user must press the file button before the
 * upload button, because the upload button stays disabled until the grid has rows. The shared
 * Excel importer keeps the file path, extension and parsed rows between the two clicks. On upload,
 * the file is first copied to an FTP folder. The parsed rows are then handed to Importar, which
 * lends the progress bar and label by ref so the importer can report progress. The messages it
 * returns are shown in the text box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class SubirDesdeExcel : Form
    {
        /// <summary>
        /// btnSubir_Click reads RutaArchivo, ExtensionArchivo and DatosExcelHash from this same
        /// instance, so it sees what the last btnArchivo_Click loaded.
        /// </summary>
        ExcelManager.EMImportar Excel;
        /// <summary>
        /// Picks the routine in Importar and appears in the window title and the uploaded file
        /// name; any value not listed in Importar falls to Productos.CrearCaracteristicasExcel.
        /// </summary>
        private string tipo;
        private DataGridView dgItems;
        private ProgressBar Barra;
        private Label lblDatos;
        private TextBox txtMensajes;
        private Button btnArchivo, btnSubir;

        public SubirDesdeExcel(string tipo)
        {
            this.tipo = tipo;
            InitializeComponent();
            Excel = new ExcelManager.EMImportar();
            Text = "Importar " + tipo + " --" + HAgente.LicenciaTitulo;
        }

        private void btnArchivo_Click(object sender, EventArgs e)
        {
            dgItems.DataSource = Excel.ImportarDesdeExcel();
            // Only a load that yields at least one grid row enables the upload button.
            btnSubir.Enabled = dgItems.Rows.Count > 0;
            lblDatos.Text = "Datos Subidos 0 de " + dgItems.Rows.Count;
            txtMensajes.Clear();
        }

        /// <summary>
        /// Each branch returns the messages for rows it could not upload; btnSubir_Click treats an
        /// empty list as full success.
        /// </summary>
        private List<string> Importar(List<Hashtable> datos)
        {
            switch (tipo)
            {
                case "Agentes": return HAgente.CrearAgentes(datos, ref Barra, ref lblDatos);
                case "Clientes": return HAgente.CrearClientes(datos, ref Barra, ref lblDatos);
                case "Almacen": return HAgente.ImportarAlmacen(datos, ref Barra, ref lblDatos);
                case "Proveedores": return HAgente.ImportarProveedores(datos, ref Barra, ref lblDatos);
                case "Productos": return HAgente.CrearProductos(datos, ref Barra, ref lblDatos);
                case "Editar Productos": return HAgente.EditarProductos(datos, ref Barra, ref lblDatos);
                default: return Productos.CrearCaracteristicasExcel(datos, ref Barra, ref lblDatos);
            }
        }

        private void btnSubir_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            btnSubir.Enabled = false;
            // The upload runs before the import. Its name joins tipo, a timestamp in 12-hour
            // yyyyMMdd hh.mm.ss form, the user id and name, and the original extension.
            new FTPManager.FTPManagerClass(HAgente.USUARIO_FTP, HAgente.PASS_FTP, HAgente.SourceFTP + "/ImportacionesExcel").UploadFile(Excel.RutaArchivo,
                "Importacion de " + tipo + " " + String.Format("{0:yyyyMMdd hh.mm.ss}", DateTime.Now) + " U " + HAgente.UsuarioId + HAgente.Usuario + Excel.ExtensionArchivo);
            Barra.Value = 0;
            List<string> errores;
            // An exception is turned into a list that starts with the "*ERROR-GENERAL*" marker
            // followed by its message, so one display path serves both cases.
            try { errores = Importar(Excel.DatosExcelHash); }
            catch (Exception ex) { errores = new List<string> { "*ERROR-GENERAL*", ex.Message }; }
            if (errores.Count == 0)
                txtMensajes.Text = "Datos subidos con éxito a la plataforma.";
            else if (errores.Contains("*ERROR-GENERAL*"))
                txtMensajes.Text = "Se ha producido un error al cargar los datos. Probablemente el formato de subida no es el correcto, favor de intentarlo de nuevo."
                    + Environment.NewLine + String.Join(Environment.NewLine, errores.Where(m => m != "*ERROR-GENERAL*"));
            else
                txtMensajes.Text = "No se subieron estos datos:" + Environment.NewLine + String.Join(Environment.NewLine, errores);
            // Only for Almacen: the indexes in Almacenes.ErrorIndices are used directly as grid
            // row positions to tint those rows pink.
            if (tipo == "Almacen")
                foreach (int i in Almacenes.ErrorIndices) dgItems.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
            Cursor.Current = Cursors.Default;
        }

        private void InitializeComponent()
        {
            btnArchivo = new Button { Text = "1. Elegir archivo...", AutoSize = true };
            btnSubir = new Button { Text = "2. Subir a la plataforma", AutoSize = true, Enabled = false };
            lblDatos = new Label { Text = "Datos Subidos 0 de 0", AutoSize = true, Padding = new Padding(0, 8, 0, 0) };
            btnArchivo.Click += btnArchivo_Click;
            btnSubir.Click += btnSubir_Click;
            FlowLayoutPanel botones = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            botones.Controls.AddRange(new Control[] { btnArchivo, btnSubir, lblDatos });
            dgItems = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, BackgroundColor = Color.White };
            Barra = new ProgressBar { Dock = DockStyle.Bottom, Height = 20 };
            txtMensajes = new TextBox { Dock = DockStyle.Bottom, Height = 110, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            Controls.Add(dgItems);
            Controls.Add(Barra);
            Controls.Add(txtMensajes);
            Controls.Add(botones);
            ClientSize = new Size(860, 560);
        }
    }
}
