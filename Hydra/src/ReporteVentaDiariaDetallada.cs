/*
 * Loads today's and month-to-date sales figures from the Reportes queries and writes them into
 * dgvPedidos as a two-column list, where one-value rows act as section headers and label/amount
 * rows carry the figures, tinted from a small color palette. ListarVentas runs once from the
 * constructor and again on each refresh, and it replaces the DataTable fields every time. The
 * email button turns the current grid rows, including each row's back color, into an HTML table.
 * It then sends that table through SMTP, using settings read from the application config, to the
 * address typed in txtEmail.
 */
using Hydra_API;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;

namespace Hydra
{
    public partial class ReporteVentaDiariaDetallada : Form
    {
        #region VARIABLES

        private String Filtro = "";
        private bool FormaCargada = false;
        /// <summary>
        /// Each of these tables is overwritten on every ListarVentas run, so it always holds the
        /// result of the latest refresh.
        /// </summary>
        private DataTable dtReportesVentasSucursales;
        private DataTable dtReportesVentasAgentes;
        private DataTable dtReportesVentasClientes;
        private DataTable CantidadDinero;
        private DataTable dtReportesVentasHistorial;
        private DataTable dtReportesVentasHistorialSucursal;
        private DataTable dtReportesVentasSucursalConsignacion;
        #endregion
        #region FUNCIONES

        /// <summary>
        /// The grid is filled before the form is shown, so any exception raised while loading the
        /// reports propagates out of the constructor.
        /// </summary>
        public ReporteVentaDiariaDetallada()
        {
            InitializeComponent();
            ListarVentas();
        }

        /// <summary>
        /// Clears the grid and rebuilds it in a fixed order: day total, day by channel,
        /// month-to-date by channel, agents, clients, then the paid and outstanding pair.
        /// </summary>
        private void ListarVentas()
        {
            Cursor.Current = Cursors.WaitCursor;
            dgvPedidos.Rows.Clear();


            List<String> colors = new List<String>();

            int diaMes = DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month);
            // Used as the end of the month-to-date range, written without zero padding, so on the
            // 7th the range runs from "yyyy-MM-01" to "yyyy-MM-7".
            int FechaActualDiaMes = DateTime.Today.Day;
            int Diasfaltantes = DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month) - DateTime.Today.Day;
            // Index 1 tints section header rows and index 2 tints amount rows.
            colors.AddRange(new String[] { "#8282FF", "#FFFF99", "#99CCFF", "#B7FF6F", "#FF80FF", "#9797FF" });

            dtReportesVentasSucursales = Reportes.ReporteVentaDiariaDetalladaSucursal(DateTime.Now.ToString("yyyy-MM-dd"));
            dtReportesVentasAgentes = Reportes.ReporteVentaDiariaDetalladaAgente(DateTime.Now.ToString("yyyy-MM-dd"));
            dtReportesVentasClientes = Reportes.ReporteVentaDiariaDetalladaCliente(DateTime.Now.ToString("yyyy-MM-dd"));
            // The accumulated queries take first-of-month and today as date strings, while the
            // daily queries take today as yyyy-MM-dd.
            dtReportesVentasHistorialSucursal = Reportes.ReporteVentaDiariaDetalladaSucursalAcomulado(DateTime.Now.ToString("yyyy-MM") + "-01", DateTime.Now.ToString("yyyy-MM") + "-" + FechaActualDiaMes);

            dtReportesVentasHistorial = Reportes.ReporteVentaDiariaDetalladahistorial(DateTime.Now.ToString("yyyy-MM") + "-01", DateTime.Now.ToString("yyyy-MM") + "-" + FechaActualDiaMes);
            CantidadDinero = Reportes.ReporteVentaDiariaDelDia(DateTime.Now.ToString("yyyy-MM-dd"));

            // All three totals and the day total come from row 0, so an empty result table makes
            // these reads throw before anything is added to the grid.
            double TotalImporte = Convert.ToDouble(dtReportesVentasHistorial.Rows[0]["ImporteTotal"]);
            double TotalServicios = Convert.ToDouble(dtReportesVentasHistorial.Rows[0]["TotalServicio"]);
            double TotalAbonos = Convert.ToDouble(dtReportesVentasHistorial.Rows[0]["TotalAbonos"]);
            dgvPedidos.Rows.Add("Ventas Del Dia: ", Convert.ToDouble(CantidadDinero.Rows[0]["VentaAcomulada"]).ToString("C"));
            // Rows.Count - 1 is the row just added, because AllowUserToAddRows is false and there
            // is no trailing placeholder row.
            dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(colors[2]);
            // A header row gets only a first-column value, so its amount cell stays null and shows
            // as "-" in the emailed table.
            dgvPedidos.Rows.Add("Ventas Del dia Por Canales");
            dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(colors[1]);
            foreach (DataRow rowVentaDia in dtReportesVentasSucursales.Rows)
            {
                dgvPedidos.Rows.Add(rowVentaDia["Canal"], Convert.ToDouble(rowVentaDia["CantidadDinero"]).ToString("C"));
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(colors[2]);
            }

            dgvPedidos.Rows.Add("Venta Acomulados Por Canal");
            dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(colors[1]);
            foreach (DataRow rowVentaAcomuladaSucursal in dtReportesVentasHistorialSucursal.Rows)
            {
                dgvPedidos.Rows.Add(rowVentaAcomuladaSucursal["Canal"], Convert.ToDouble(rowVentaAcomuladaSucursal["CantidadDinero"]).ToString("C"));
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(colors[2]);
            }

            dgvPedidos.Rows.Add("Agentes");
            dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(colors[1]);
            foreach (DataRow rowAgente in dtReportesVentasAgentes.Rows)
            {
                // An empty agent name is shown as a single space; the amount is formatted as local
                // currency.
                dgvPedidos.Rows.Add(rowAgente["Agente"].Equals("") ? " " : rowAgente["Agente"], Convert.ToDouble(rowAgente["CantidadDinero"]).ToString("C"));
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(colors[2]);


            }

            dgvPedidos.Rows.Add("Clientes");
            dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(colors[1]);
            foreach (DataRow rowCliente in dtReportesVentasClientes.Rows)
            {
                dgvPedidos.Rows.Add(rowCliente["Cliente"].Equals("") ? " " : rowCliente["Cliente"], Convert.ToDouble(rowCliente["CantidadDinero"]).ToString("C"));
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(colors[2]);

            }

            dgvPedidos.Rows.Add("Pago");
            dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(colors[1]);

            // These two rows get no explicit back color, unlike every other row. Example: importe
            // 1000, servicios 200 and abonos 700 give Por Cobrar 1000 + 200 - 700 = 500.
            dgvPedidos.Rows.Add("Pagado", TotalAbonos.ToString("C"));
            dgvPedidos.Rows.Add("Por Cobrar", (TotalImporte + TotalServicios - TotalAbonos).ToString("C"));




            Cursor.Current = Cursors.Default;

        }


        /// <summary>
        /// An invalid address makes EnviarEmail return false, so nothing is shown; send errors are
        /// not caught here.
        /// </summary>
        private void btnEnviarEmail_Click(object sender, EventArgs e)
        {
            if (EnviarEmail())
                MessageBox.Show("mail Send");
        }

        /// <summary>
        /// Returns false only when the address fails validation, and returns true after Send
        /// completes; exceptions from Send reach the caller. The typed address is used as both
        /// sender and recipient.
        /// </summary>
        private bool EnviarEmail()
        {

            MailMessage mail = new MailMessage();
            SmtpClient SmtpServer = new SmtpClient(ConfigurationManager.AppSettings["SmtpServidor"]);
            if (!HAgente.EsEmailValido(txtEmail.Text))
            {
                return false;
            }
            mail.From = new MailAddress(txtEmail.Text);
            mail.To.Add(txtEmail.Text);
            // The subject combines HAgente.LicenciaTitulo with the time returned by
            // HAgente.conn.TimeServer().
            mail.Subject = "Reporte De Ventas Diaria de " + HAgente.LicenciaTitulo +" "+ HAgente.conn.TimeServer();
            mail.IsBodyHtml = true;
            string SendInfoToThis = " ";
            // The body is a leading space followed by the HTML built from the grid as it currently
            // stands, not from the DataTables.
            SendInfoToThis = SendInfoToThis + (DataGridtoHTML(dgvPedidos));
            mail.Body = SendInfoToThis;
            // With EnableSsl the connection is upgraded through STARTTLS before the credentials
            // are sent.
            SmtpServer.Port = Convert.ToInt32(ConfigurationManager.AppSettings["SmtpPuerto"]);
            // Port, user, password and SSL flag all come from AppSettings keys; the server host is
            // read when the client is constructed above.
            SmtpServer.Credentials = new System.Net.NetworkCredential(ConfigurationManager.AppSettings["SmtpUsuario"], ConfigurationManager.AppSettings["SmtpPassword"]);
            SmtpServer.EnableSsl = Convert.ToBoolean(ConfigurationManager.AppSettings["SmtpSsl"]);
            SmtpServer.Send(mail);
            return true;

        }
        /// <summary>
        /// Emits one table row per grid row and one cell per grid cell, using that row's
        /// DefaultCellStyle back color as the cell bgcolor. The two colgroup widths match the
        /// grid's two columns.
        /// </summary>
        private StringBuilder DataGridtoHTML(DataGridView dg)
        {
            StringBuilder sbOut = new StringBuilder();  // New StringBuilder 
            sbOut.AppendLine(@"<html><body><center><div style='FONT-SIZE:12pt;'><table border='1' cellpadding='1' cellspacing='1' width='450'> 
                          <colgroup>
                          <col style='WIDTH:110pt' width='147'>
                          <col style='WIDTH:77pt' width='103'>
                          </colgroup>");

            sbOut.AppendLine("<tr>");

            sbOut.AppendLine("<tr>");
            for (int i = 0; i < dg.Rows.Count; i++)
            {

                sbOut.AppendLine("<tr style='HEIGHT:24pt' height='32'>");
                foreach (DataGridViewCell dr in dg.Rows[i].Cells)   // Cycle through each cell of the row 
                {
                    // A null cell value, such as a header row's amount column, becomes "-"; any
                    // other value is inserted as its ToString() text.
                    string Datos = "-";      // If blank, then replace with - 
                    if (dr.Value != null)
                        Datos = dr.Value.ToString();
                    string tdata = "<td align='center' style='BORDER-TOP:black 0.5pt solid;BORDER-RIGHT:black 0.5pt solid;VERTICAL-ALIGN:middle;BORDER-BOTTOM:black 0.5pt solid;BORDER-LEFT:medium none;' valign='middle' bgcolor='" + ColorTranslator.ToHtml(dg.Rows[i].DefaultCellStyle.BackColor) + "'><strong>" + Datos + "</strong></td>";
                    sbOut.AppendLine(tdata);  // Write Details 

                }
                sbOut.AppendLine("</tr>");
            }     //loop Datarow count 

            sbOut.AppendLine("</table></div></center></body></html>");
            return sbOut;       // Return text for body of email message 
        }
        #endregion

        #region EVENTOS

        /// <summary>
        /// Only blanks the two text boxes; the grid keeps its rows until the next refresh.
        /// </summary>
        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            txtEmail.Text = txtSucursal.Text = "";
        }

        /// <summary>
        /// Re-runs every report query for the current date and rebuilds the grid from scratch.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ListarVentas();
        }



        #endregion

    }
}
