/*
 * Takes the goods listed in an imported spreadsheet and sends them back from the chosen branch
 * through Devoluciones.DevolucionTraspaso. The form is built in code. The branch list and the
 * combo are filled in the same order, so the selected index doubles as a row index into
 * dtSucursales. The Archivo button must run first, because Devolver reads the table held by the
 * same importer. Messages returned by the call end up in the text box.
 */
using Hydra_API;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Hydra
{
    /// <summary>
    /// Devuelve el inventario de una hoja (CodPersonalizado, Cantidad) desde la sucursal que recibió los pedidos a las
    /// sucursales de donde salieron; la columna Cantidad queda con lo que no se pudo devolver
    /// </summary>
    public class DevolucionFranquicia : Form
    {
        /// <summary>
        /// Shared between both buttons: Archivo fills it and Devolver reads its DatosExcel, so the
        /// import has to come first.
        /// </summary>
        private ExcelManager.EMImportar Excel = new ExcelManager.EMImportar();
        /// <summary>
        /// Row order matches the combo items one to one, which is what lets Devolver look up the
        /// branch by SelectedIndex.
        /// </summary>
        private DataTable dtSucursales;
        private ComboBox cbSucursal;
        private DataGridView dgItems;
        private ProgressBar Barra;
        private Label lblDatos;
        private TextBox txtMensajes;

        public DevolucionFranquicia()
        {
            Text = "Devolución de Franquicia --" + HAgente.LicenciaTitulo;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(700, 500);
            cbSucursal = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 12), Width = 300 };
            // Each item shows the branch's Nombre followed by its NombreLicencia in parentheses;
            // items are added in row order.
            dtSucursales = HAgente.BuscarSucursales(new[] { "Nombre", "LicenciaId" }, true);
            foreach (DataRow r in dtSucursales.Rows)
                cbSucursal.Items.Add(r["Nombre"] + " (" + r["NombreLicencia"] + ")");
            Button btnArchivo = new Button { Text = "Archivo...", Location = new Point(440, 11), Width = 110 };
            Button btnDevolver = new Button { Text = "Devolver", Location = new Point(560, 11), Width = 110 };
            btnArchivo.Click += btnArchivo_Click;
            btnDevolver.Click += btnDevolver_Click;
            dgItems = new DataGridView
            {
                Location = new Point(12, 45), Size = new Size(676, 290), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            Barra = new ProgressBar { Location = new Point(12, 342), Size = new Size(676, 18), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            lblDatos = new Label { Location = new Point(12, 365), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            txtMensajes = new TextBox
            {
                Location = new Point(12, 385), Size = new Size(676, 105), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical
            };
            Controls.AddRange(new Control[] { new Label { Text = "Sucursal que devuelve:", Location = new Point(12, 15), AutoSize = true },
                cbSucursal, btnArchivo, btnDevolver, dgItems, Barra, lblDatos, txtMensajes });
        }

        private void btnArchivo_Click(object sender, EventArgs e)
        {
            dgItems.DataSource = Excel.ImportarDesdeExcel();
        }

        private void btnDevolver_Click(object sender, EventArgs e)
        {
            // All three checks must pass: a branch is selected and the sheet has both
            // CodPersonalizado and Cantidad columns; otherwise nothing is sent.
            if (cbSucursal.SelectedIndex < 0 || !Excel.DatosExcel.Columns.Contains("CodPersonalizado") || !Excel.DatosExcel.Columns.Contains("Cantidad"))
            {
                MessageBox.Show("Seleccione la sucursal y un archivo con las columnas CodPersonalizado y Cantidad");
                return;
            }
            // The selected index is used directly as a row index, which holds because the combo
            // was filled row by row.
            DataRow sucursal = dtSucursales.Rows[cbSucursal.SelectedIndex];
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Id and LicenciaId of the chosen branch go in, and the controls are passed by ref
                // so the call can drive the progress bar, label and combo. Empty messages are
                // dropped before joining with newlines, so {"A", "", "B"} shows as two lines.
                txtMensajes.Text = string.Join(Environment.NewLine, Devoluciones.DevolucionTraspaso(Excel.DatosExcel, ref Barra, Convert.ToInt32(sucursal["Id"]),
                    Convert.ToInt32(sucursal["LicenciaId"]), ref lblDatos, ref cbSucursal).Where(m => m != ""));
            }
            catch (Exception ex)
            {
                // Any failure replaces the message text, and the grid is still refreshed
                // afterwards.
                txtMensajes.Text = "No se pudo hacer la devolución: " + ex.Message;
            }
            // Redraws the grid so that any change the call made to the bound table shows up.
            dgItems.Refresh();
        }
    }
}
