using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Hydra_API;
using MySqlAdapterP;
using System.Drawing;
using System.Net.Mail;
using System.Net;
using System.Text;

namespace Hydra
{
    /// <summary>
    /// Daily sales report for one branch. It fills a two-column grid of labelled figures, and the
    /// email feature sends that same grid as an HTML table, so the grid is the only source for both
    /// views.
    /// </summary>
    public class ReporteVentaDiaria : Form
    {
        //************************************* Declaracion de Variables Tipo Datatable *****************************************//
         #region DataTable                 
         DataTable dtReporteVentasDiarias;
         #endregion

        //*************************************** Declaracion de Variables Datetime ***********************************************//
         #region DateTime

         #endregion
         //*************************************** Declaracion de Variables Int ***********************************************//
         #region Int
         int IdSucursal = -1;



         #endregion
         //*************************************** Declaracion de Variables String ***********************************************//
         #region String

         string Filtro = "";

        

         #endregion
         //************************************* Declaracion de Variables Bool *****************************************//
         #region Bool

         bool FormaCargada = false;
         #endregion

         DataTable dtReportesVentasHistorico;

        private GroupBox gbFiltros;
        private Panel panel1;
        private Button btnLimpiar;
        private GroupBox gbControl;
        private Button btnRefresh;
        private Label label7;
        private Button btnVerSucursal;
        private TextBox txtSucursal;
        private GroupBox gbEspecifico;
        private Button btnExportExcel;
        private Label label9;
        private DataGridView dgvPedidos;
        private DataGridViewTextBoxColumn dgvcConcepto;
        private DataGridViewTextBoxColumn dgvcCantidad;
        private GroupBox gbEmail;
        private Button btnEnviarEmail;
        private Button btnVerAgentes;
        private TextBox txtEmail;
        private IContainer components = null;
        
        public ReporteVentaDiaria()
        {
            
            InitializeComponent();
            if (HAgente.LicenciaId.Equals(20))
            {
                txtEmail.Text = "ventas@cliente-a.example";
            }

            // Users other than the top admin are locked to their first assigned branch. The filter
            // box is hidden and the report loads at once.
            if (HAgente.UsuarioTipoId != HAgente.TU_ADMIN_SUPERIOR)
            {
                if (HAgente.IdsSucursalesAsignadas.Rows.Count == 0)
                {
                    MessageBox.Show("El usuario(Agente) No tiene asignado un Almacen");
                    // Returning here skips the tooltips and maximizing below.
                    return;
                }

                try
                {
                    // If the Id cannot be converted, IdSucursal stays -1, so Refrescar asks for a
                    // branch instead of loading.
                    IdSucursal = Convert.ToInt32(HAgente.IdsSucursalesAsignadas.Rows[0]["Id"].ToString());
                }
                catch
                {
                }
                gbFiltros.Visible = false;
                Refrescar();
            }

           
           
            Control.CheckForIllegalCrossThreadCalls = false;

            //************************* Declaracion del TOOLTIP showAlways = true y Mensajes para los Controles DateTimePickers **************************//
            //************************************* Mensaje para el buscador de control ***********************************************************************//
            ToolTip Mensaje = new ToolTip();
            Mensaje.SetToolTip(btnLimpiar, "Limpia los datos de los campos de la forma.");
            Mensaje.SetToolTip(btnRefresh, "Refresca los datos de la forma.");
            Mensaje.SetToolTip(txtSucursal, "Ingresar Código Personalizado.");


            this.WindowState = FormWindowState.Maximized;
        }

        private void Refrescar(object sender = null, EventArgs e = null)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Only a positive id loads data. Otherwise FormaCargada is false and ListarVentas just
            // clears the grid.
            if (IdSucursal > 0)
            {
                dtReporteVentasDiarias = Reportes.VentaDiaria(IdSucursal);
                FormaCargada = true;
            }
            else
            {
                txtSucursal.Text = "";
                MessageBox.Show("Favor de elegir una sucursal para el reporte");
                FormaCargada = false;
            }

            // This is always called, so the grid follows the current selection even when there is
            // no branch.
            ListarVentas();
            Cursor.Current = Cursors.Default;
        }

        void ListarVentas()
        {
            // The grid is cleared before the loaded check, so choosing no branch empties it
            // instead of leaving the previous branch's figures.
            dgvPedidos.Rows.Clear();
            if (!FormaCargada)
                return;

            try
            {
                // The palette is addressed by index in the rows below (0, 1, 2, 5). Reordering it
                // recolours both the grid and the emailed table.
                List<string> Colores = new List<string>();
                Colores.AddRange(new[] {
                        "#8282FF",
                        "#FFFF99",
                        "#99CCFF",
                        "#B7FF6F",
                        "#FF80FF",
                        "#9797FF",
                 });




                var diasMes = DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month);
                var diaId = DateTime.Today.Day;
                // This is zero on the last day of the month. "META DIARIA REAL" then divides by
                // zero and shows infinity or NaN.
                var DiasRestantes = DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month) - DateTime.Today.Day;

                double VentaAcumuladaConIVA=0;
                double VentaMensualTotalConIVA = 0;
                double dVentaEfectivo = 0;
                double dVentaTarjeta = 0;
                double VentaSaldoAniversario = 0;
                double VentaSaldoPromocion=0;
                double dTotalTransferencias = 0;
                double dTotalVTC = 0;
                double sumaFin = 0;
                double VentaNetaSinIVA = 0;
                double VentaAcumuladaSinIVA = 0;
                double VentaMensualTotalSinIVA = 0;




                DataTable dtMeta = Reportes.ObtenerMetaVentaDiaria(IdSucursal);
                // With no goal row the goal is 0. Later divisions by Meta are double arithmetic,
                // so they show infinity or NaN instead of throwing.
                double Meta = Convert.ToDouble(dtMeta.Rows.Count > 0 ? dtMeta.Rows[0]["Meta"] : 0);
                // Example: a goal of 31,000 in a 31-day month gives 1,000 a day, and 10,000 by day
                // 10.
                double MetaDiaria = Meta / diasMes;
                double MetaDiariaSegunDiaTranscurridoMes = MetaDiaria * diaId;


                dtReporteVentasDiarias = Reportes.ReporteVentaDiaria(DateTime.Now.ToString("yyyy-MM-dd"), IdSucursal);
                // The history runs from the first of the month through today. The day is appended
                // without zero padding, for example "2024-03-5".
                dtReportesVentasHistorico = Reportes.ReporteVentaHistoria(DateTime.Now.ToString("yyyy-MM")+"-01", DateTime.Now.ToString("yyyy-MM") + "-" + diaId, IdSucursal);
                // The month-to-date total is treated as tax-inclusive and divided by 1.16 to
                // remove 16% tax, e.g. 11,600 becomes 10,000. Convert.ToInt32 first rounds it to a
                // whole amount, and the first row of the history table must exist or this throws
                // into the catch.
                VentaAcumuladaSinIVA = Convert.ToInt32(dtReportesVentasHistorico.Rows[0]["TotalVentas"]) / 1.16;

                dTotalVTC = Convert.ToDouble(dtReporteVentasDiarias.Select("MetodoPago=3 OR MetodoPago=2 OR MetodoPago=8").Count() > 0 ? dtReporteVentasDiarias.Compute("SUM(Dinero)", "MetodoPago=3 OR MetodoPago=2 OR MetodoPago=8") : 0);
                // Only the first row for a payment method is read. This assumes the daily table
                // has at most one row per method.
                dVentaEfectivo = Convert.ToDouble(dtReporteVentasDiarias.Select("MetodoPago=1").Count() > 0 ? dtReporteVentasDiarias.Select("MetodoPago=1")[0]["Dinero"] : 0);
                VentaSaldoPromocion = Convert.ToDouble(dtReporteVentasDiarias.Select("MetodoPago=9").Count() > 0 ? dtReporteVentasDiarias.Select("MetodoPago=9")[0]["Dinero"] : 0);
                VentaSaldoAniversario = Convert.ToDouble(dtReporteVentasDiarias.Select("MetodoPago=4").Count() > 0 ? dtReporteVentasDiarias.Select("MetodoPago=4")[0]["Dinero"] : 0);
                // The day's total with tax is card plus cash (1, 2, 3, 8). Promotion and birthday
                // balances (9, 4) are shown separately and kept out of it.
                VentaMensualTotalConIVA = Convert.ToDouble(dtReporteVentasDiarias.Select("MetodoPago=3 OR MetodoPago=2 OR MetodoPago=8 OR MetodoPago=1").Count() > 0 ? dtReporteVentasDiarias.Compute("SUM(Dinero)", "MetodoPago=3 OR MetodoPago=2 OR MetodoPago=8 OR MetodoPago=1") : 0);
                VentaMensualTotalSinIVA = VentaMensualTotalConIVA / 1.16;



                // This is the average net sale per elapsed day. diaId is 1 or more, so it never
                // divides by zero. Example: 10,000 by day 10 gives 1,000.
                VentaNetaSinIVA = VentaAcumuladaSinIVA / diaId;
                // Month-end projection assumes the daily average holds for the remaining days.
                // With 10,000 on day 10 of 31, that is 10,000 + 1,000 × 21 = 31,000.
                double ProyectadoMensual = VentaAcumuladaSinIVA + (VentaNetaSinIVA * DiasRestantes);
                // This is negative while accumulated sales trail the pro-rated goal. Example: goal
                // 31,000 gives 1,000 a day; by day 10, 9,000 sold gives -1,000.
                double DiferenciaAproximadaAcumulado = -(MetaDiaria *diaId ) + VentaAcumuladaSinIVA;
                // The net figure is divided per order and then multiplied by 1.16, so the ticket
                // average is shown with tax. The same applies to the per-item average below.
                double TicketPromedioMensual= VentaAcumuladaSinIVA / Convert.ToDouble(dtReportesVentasHistorico.Rows[0]["NumeroPedidos"]) * 1.16;
                double VentaPromedioPorArticulo = VentaAcumuladaSinIVA / Convert.ToDouble(dtReportesVentasHistorico.Rows[0]["NumeroProductosPedidos"]) * 1.16;



                // Row order and back colours are what the email copies. DataGridtoHTML reads each
                // row's DefaultCellStyle.BackColor.
                dgvPedidos.Rows.Add(new object[] { "VENTA NETA 'SIN IVA'", VentaMensualTotalSinIVA.ToString("C")});
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[0]);

                dgvPedidos.Rows.Add(new object[] { "VENTA EFECTIVO CON IVA", dVentaEfectivo.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[1]);

                dgvPedidos.Rows.Add(new object[] { "VENTA TARJETA CON IVA", dTotalVTC.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[2]);

                dgvPedidos.Rows.Add(new object[] { "VENTA TOTAL CON IVA", VentaMensualTotalConIVA.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[5]);

                dgvPedidos.Rows.Add(new object[] { "VENTA SALDO PROMOCION", VentaSaldoPromocion.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[2]);

                dgvPedidos.Rows.Add(new object[] { "VENTA SALDO CUMPLEAÑOS", VentaSaldoAniversario.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[2]);

                dgvPedidos.Rows.Add(new object[] { "", "" });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Gray;

                dgvPedidos.Rows.Add(new object[] { "DIAS DE VENTA", diasMes });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[5]);

                dgvPedidos.Rows.Add(new object[] { "DIAS TRANSCURRIDOS", diaId });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;

                dgvPedidos.Rows.Add(new object[] { "POR TRANSCURRIR", DiasRestantes });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;

                dgvPedidos.Rows.Add(new object[] { "META DE VENTAS", Meta.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[0]);

                dgvPedidos.Rows.Add(new object[] { "META DIARIA ", MetaDiaria.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;

                dgvPedidos.Rows.Add(new object[] { "META SEGÚN DÍAS TRANSCURRIDOS", MetaDiariaSegunDiaTranscurridoMes.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;

                dgvPedidos.Rows.Add(new object[] { "VENTA ACUMULADA SIN IVA", VentaAcumuladaSinIVA.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[0]);

                dgvPedidos.Rows.Add(new object[] { "PROMEDIO DE VENTA DIARIA", VentaNetaSinIVA.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;

                dgvPedidos.Rows.Add(new object[] { "PIEZA PROMEDIO MENSUAL", VentaPromedioPorArticulo.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[0]);

                dgvPedidos.Rows.Add(new object[] { "TICKET PROMEDIO MENSUAL", TicketPromedioMensual.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[0]);

                dgvPedidos.Rows.Add(new object[] { "PROYECTADO MENSUAL", ProyectadoMensual.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[0]);

                // Projection relative to goal, minus 1. A projection of 29,450 against 31,000
                // shows -5%, and one above the goal shows a positive value.
                dgvPedidos.Rows.Add(new object[] { "PORCENTAJE DE PROYECTADO VS META", ((ProyectadoMensual / Meta) - 1).ToString("P") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;

                dgvPedidos.Rows.Add(new object[] { "ESTATUS PROYECTADO (E,N Ó R)", "" });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[0]);

                dgvPedidos.Rows.Add(new object[] { "DIFERENCIA APROXIMADA EN ACUMULADO", DiferenciaAproximadaAcumulado.ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;

                dgvPedidos.Rows.Add(new object[] { "DIFERENCIA APROXIMADA EN PROYECTADA", (ProyectadoMensual-Meta).ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;

                // The pro-rated daily goal for the remaining days is raised by a shortfall in the
                // accumulated difference and lowered by a surplus, spread over those days.
                dgvPedidos.Rows.Add(new object[] { "META DIARIA REAL", (((MetaDiaria * DiasRestantes) - DiferenciaAproximadaAcumulado) / DiasRestantes).ToString("C") });
                dgvPedidos.Rows[dgvPedidos.Rows.Count - 1].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(Colores[0]);



            }
            catch (Exception ex)
            {
                // Any failure is written to the log and the grid keeps whatever rows were already
                // added.
                ArchivoTexto nuevo = new ArchivoTexto(ex.Message, HAgente.Usuario, HAgente.SourceFTP, true);
            }
        }

        private void btnEnviarEmail_Click(object sender, EventArgs e)
        {
            if (EnviarEmail())
                MessageBox.Show("mail Send");
        }

        private bool EnviarEmail()
        {
            MailMessage mail = new MailMessage();
            SmtpClient SmtpServer = new SmtpClient(ConfigurationManager.AppSettings["SmtpServidor"]);

            // An invalid address ends the send quietly, with no message.
            if (!HAgente.EsEmailValido(txtEmail.Text))
                return false;

            // The chosen address is both sender and recipient.
            mail.From = new MailAddress(txtEmail.Text);
            mail.To.Add(txtEmail.Text);

            if (HAgente.LicenciaId.Equals(20))
            {
                mail.CC.Add("usuario1@corporativo-b.example");
                mail.CC.Add("usuario2@corporativo-b.example");
                mail.CC.Add("usuario3@cliente-a.example");
                mail.CC.Add("usuario4@corporativo-b.example");
                mail.CC.Add("usuario5@corporativo-b.example");
                mail.CC.Add("usuario6@despacho-c.example");
                mail.CC.Add("usuario7@grupo-d.example");
                mail.CC.Add("usuario8@plaza-e.example");

                mail.CC.Add("usuario9@cliente-a.example");

                // Extra copy recipients depend on the branch whose report is sent.
                if (IdSucursal == 67)
                {
                    mail.CC.Add("usuario10@correo.example");
                    mail.CC.Add("usuario11@correo.example");
                }

                if (IdSucursal == 56)
                {
                    mail.CC.Add("usuario7@grupo-d.example");
                }
                if (IdSucursal == 71)
                {
                    mail.CC.Add("usuario12@correo.example");
                    mail.CC.Add("usuario13@correo.example");
                }
            }
            else if (HAgente.LicenciaId.Equals(23))
            {
                mail.CC.Add("usuario14@tienda-f.example");
                mail.CC.Add("usuario15@grupo-d.example");
                mail.CC.Add("usuario7@grupo-d.example");
                mail.CC.Add("usuario16@tienda-f.example");

            }

            // The subject also names the branch shown in the grid.
            Hashtable Sucursal = HAgente.ObtenerSucursalById(IdSucursal);

            mail.Subject = "Reporte De Ventas Diaria de " + HAgente.LicenciaTitulo + " " + Sucursal["Nombre"] + " " + HAgente.conn.TimeServer();

            mail.IsBodyHtml = true;

            string htmlBody = " ";
            // The body is the grid exactly as displayed, so the report has to be refreshed before
            // sending.
            htmlBody = htmlBody + DataGridtoHTML(dgvPedidos);

            mail.Body = htmlBody;
            SmtpServer.Port = Convert.ToInt32(ConfigurationManager.AppSettings["SmtpPuerto"]);

            SmtpServer.Credentials = new System.Net.NetworkCredential(ConfigurationManager.AppSettings["SmtpUsuario"], ConfigurationManager.AppSettings["SmtpPassword"]);
            SmtpServer.EnableSsl = Convert.ToBoolean(ConfigurationManager.AppSettings["SmtpSsl"]);
            SmtpServer.Send(mail);
            return true;
        }

        /// <summary>
        /// Builds one table row per grid row and one cell per grid cell. Each cell gets the row's
        /// back colour and bold text.
        /// </summary>
        StringBuilder DataGridtoHTML(DataGridView dg)
        {
            StringBuilder HTMLstring = new StringBuilder();

            HTMLstring.AppendLine("<html><body><center><div style='FONT-SIZE:12pt;'><table border='1' cellpadding='1' cellspacing='1' width='450'> \r\n                          <colgroup>\r\n                          <col style='WIDTH:110pt' width='147'>\r\n                          <col style='WIDTH:77pt' width='103'>\r\n                          </colgroup>");
            HTMLstring.AppendLine("<tr>");


            HTMLstring.AppendLine("<tr>");
            for (int irow = 0; irow < dg.Rows.Count; irow++)
            {
                HTMLstring.AppendLine("<tr style='HEIGHT:24pt' height='32'>");

                foreach (DataGridViewCell dc in dg.Rows[irow].Cells)
                {
                    // Empty cells are shown as "-".
                    string val = "-";
                    if (dc.Value != null)
                        val = dc.Value.ToString();

                    string s = "<td align='center' style='BORDER-TOP:black 0.5pt solid;BORDER-RIGHT:black 0.5pt solid;VERTICAL-ALIGN:middle;BORDER-BOTTOM:black 0.5pt solid;BORDER-LEFT:medium none;' valign='middle' bgcolor='"+ColorTranslator.ToHtml(dg.Rows[irow].DefaultCellStyle.BackColor)+"'><strong>" + val + "</strong></td>";
                    HTMLstring.AppendLine(s);
                }
                HTMLstring.AppendLine("</tr>");
            }
            HTMLstring.AppendLine("</table></div></center></body></html>");

            return HTMLstring;
        }

        private void btnVerSucursal_Click(object sender, EventArgs e)
        {
            // The last argument lets the top admin pick any branch in the picker.
            buscador_sucursal buscador = new buscador_sucursal(false, false,HAgente.UsuarioTipoId == HAgente.TU_ADMIN_SUPERIOR);
            buscador.ShowDialog();
            if (buscador.DialogResult == DialogResult.OK)
            {
                txtSucursal.Text = buscador.NombreSucursal;
                IdSucursal = buscador.IdSucursal;

                Refrescar();
            }

            else
            {
                
                    // Cancelling the picker drops the branch and clears the report.
                    IdSucursal = -1;
                    txtSucursal.Text = "";

                    Refrescar();
            }
        }

        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            txtEmail.Text = txtSucursal.Text = "";
        }

        private void btnVerAgentes_Click(object sender, EventArgs e)
        {
            listar_agentes ListagentBoxForm = new listar_agentes(false);
            ListagentBoxForm.ShowDialog();
            if (ListagentBoxForm.DialogResult == DialogResult.OK)
            {
                txtEmail.Text = ListagentBoxForm.EmailAgente;
            }
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            gbFiltros = new GroupBox();
            panel1 = new Panel();
            gbEspecifico = new GroupBox();
            btnVerSucursal = new Button();
            label7 = new Label();
            txtSucursal = new TextBox();
            gbControl = new GroupBox();
            label9 = new Label();
            btnExportExcel = new Button();
            btnRefresh = new Button();
            btnLimpiar = new Button();
            dgvPedidos = new DataGridView();
            dgvcConcepto = new DataGridViewTextBoxColumn();
            dgvcCantidad = new DataGridViewTextBoxColumn();
            gbEmail = new GroupBox();
            btnEnviarEmail = new Button();
            btnVerAgentes = new Button();
            txtEmail = new TextBox();
            gbFiltros.SuspendLayout();
            panel1.SuspendLayout();
            gbEspecifico.SuspendLayout();
            gbControl.SuspendLayout();
            ((ISupportInitialize)dgvPedidos).BeginInit();
            gbEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFiltros
            // 
            gbFiltros.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            gbFiltros.Controls.Add(panel1);
            gbFiltros.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            gbFiltros.Location = new Point(4, 12);
            gbFiltros.Name = "gbFiltros";
            gbFiltros.Size = new Size(319, 116);
            gbFiltros.TabIndex = 670;
            gbFiltros.TabStop = false;
            gbFiltros.Text = "Filtros de Búsqueda:";
            // 
            // panel1
            // 
            panel1.AllowDrop = true;
            panel1.Controls.Add(gbEspecifico);
            panel1.Dock = DockStyle.Fill;
            panel1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            panel1.Location = new Point(3, 17);
            panel1.Name = "panel1";
            panel1.Size = new Size(313, 96);
            panel1.TabIndex = 1;
            // 
            // gbEspecifico
            // 
            gbEspecifico.Controls.Add(btnVerSucursal);
            gbEspecifico.Controls.Add(label7);
            gbEspecifico.Controls.Add(txtSucursal);
            gbEspecifico.Location = new Point(5, 16);
            gbEspecifico.Name = "gbEspecifico";
            gbEspecifico.Size = new Size(301, 65);
            gbEspecifico.TabIndex = 700;
            gbEspecifico.TabStop = false;
            gbEspecifico.Text = "Sucursal";
            // 
            // btnVerSucursal
            // 
            btnVerSucursal.BackgroundImage = Properties.Resources.eye;
            btnVerSucursal.BackgroundImageLayout = ImageLayout.Stretch;
            btnVerSucursal.Location = new Point(264, 27);
            btnVerSucursal.Name = "btnVerSucursal";
            btnVerSucursal.Size = new Size(25, 25);
            btnVerSucursal.TabIndex = 698;
            btnVerSucursal.UseVisualStyleBackColor = true;
            btnVerSucursal.Click += new EventHandler(btnVerSucursal_Click);
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label7.AutoSize = true;
            label7.Location = new Point(6, 33);
            label7.Name = "label7";
            label7.Size = new Size(51, 13);
            label7.TabIndex = 699;
            label7.Text = "Sucursal:\r\n";
            // 
            // txtSucursal
            // 
            txtSucursal.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            txtSucursal.Location = new Point(63, 28);
            txtSucursal.Name = "txtSucursal";
            txtSucursal.Size = new Size(195, 23);
            txtSucursal.TabIndex = 697;
            // 
            // gbControl
            // 
            gbControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            gbControl.Controls.Add(label9);
            gbControl.Controls.Add(btnExportExcel);
            gbControl.Controls.Add(btnRefresh);
            gbControl.Controls.Add(btnLimpiar);
            gbControl.Location = new Point(100, 256);
            gbControl.Name = "gbControl";
            gbControl.Size = new Size(170, 97);
            gbControl.TabIndex = 691;
            gbControl.TabStop = false;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(32, 61);
            label9.Name = "label9";
            label9.Size = new Size(110, 26);
            label9.TabIndex = 692;
            label9.Text = "Presionar botón de \r\nrefrescar para buscar.";
            // 
            // btnExportExcel
            // 
            btnExportExcel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnExportExcel.BackgroundImage = Properties.Resources.export_excel1;
            btnExportExcel.BackgroundImageLayout = ImageLayout.Stretch;
            btnExportExcel.Location = new Point(11, 11);
            btnExportExcel.Name = "btnExportExcel";
            btnExportExcel.Size = new Size(47, 47);
            btnExportExcel.TabIndex = 667;
            btnExportExcel.UseVisualStyleBackColor = true;
            btnExportExcel.Visible = false;
            btnExportExcel.Click += new EventHandler(btnExportExcel_Click);
            // 
            // btnRefresh
            // 
            btnRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRefresh.BackgroundImage = Properties.Resources.zoom_refresh;
            btnRefresh.BackgroundImageLayout = ImageLayout.Stretch;
            btnRefresh.Location = new Point(118, 10);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(47, 47);
            btnRefresh.TabIndex = 9;
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += new EventHandler(Refrescar);
            // 
            // btnLimpiar
            // 
            btnLimpiar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnLimpiar.Image = Properties.Resources.draw_eraser;
            btnLimpiar.Location = new Point(65, 11);
            btnLimpiar.Name = "btnLimpiar";
            btnLimpiar.Size = new Size(47, 47);
            btnLimpiar.TabIndex = 11;
            btnLimpiar.UseVisualStyleBackColor = true;
            btnLimpiar.Click += new EventHandler(btnLimpiar_Click);
            // 
            // dgvPedidos
            // 
            dgvPedidos.AllowUserToAddRows = false;
            dgvPedidos.AllowUserToDeleteRows = false;
            dgvPedidos.AllowUserToResizeRows = false;
            dgvPedidos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvPedidos.BackgroundColor = Color.White;
            dgvPedidos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPedidos.Columns.AddRange(new DataGridViewColumn[] { dgvcConcepto, dgvcCantidad });
            dgvPedidos.Location = new Point(329, 12);
            dgvPedidos.Name = "dgvPedidos";
            dgvPedidos.ReadOnly = true;
            dgvPedidos.RowHeadersVisible = false;
            dgvPedidos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPedidos.Size = new Size(728, 612);
            dgvPedidos.TabIndex = 10;
            // 
            // dgvcConcepto
            // 
            dgvcConcepto.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvcConcepto.HeaderText = "";
            dgvcConcepto.Name = "dgvcConcepto";
            dgvcConcepto.ReadOnly = true;
            dgvcConcepto.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvcConcepto.Width = 5;
            // 
            // dgvcCantidad
            // 
            dgvcCantidad.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvcCantidad.HeaderText = "";
            dgvcCantidad.Name = "dgvcCantidad";
            dgvcCantidad.ReadOnly = true;
            dgvcCantidad.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvcCantidad.Width = 5;
            // 
            // gbEmail
            // 
            gbEmail.Controls.Add(btnEnviarEmail);
            gbEmail.Controls.Add(btnVerAgentes);
            gbEmail.Controls.Add(txtEmail);
            gbEmail.Location = new Point(12, 134);
            gbEmail.Name = "gbEmail";
            gbEmail.Size = new Size(301, 116);
            gbEmail.TabIndex = 701;
            gbEmail.TabStop = false;
            gbEmail.Text = "Enviar al Email";
            // 
            // btnEnviarEmail
            // 
            btnEnviarEmail.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnEnviarEmail.BackgroundImage = Properties.Resources.email_to_friend;
            btnEnviarEmail.BackgroundImageLayout = ImageLayout.Center;
            btnEnviarEmail.Location = new Point(143, 66);
            btnEnviarEmail.Name = "btnEnviarEmail";
            btnEnviarEmail.Size = new Size(48, 44);
            btnEnviarEmail.TabIndex = 700;
            btnEnviarEmail.UseVisualStyleBackColor = true;
            btnEnviarEmail.Click += new EventHandler(btnEnviarEmail_Click);
            // 
            // btnVerAgentes
            // 
            btnVerAgentes.BackgroundImage = Properties.Resources.eye;
            btnVerAgentes.BackgroundImageLayout = ImageLayout.Stretch;
            btnVerAgentes.Location = new Point(264, 27);
            btnVerAgentes.Name = "btnVerAgentes";
            btnVerAgentes.Size = new Size(25, 25);
            btnVerAgentes.TabIndex = 698;
            btnVerAgentes.UseVisualStyleBackColor = true;
            btnVerAgentes.Click += new EventHandler(btnVerAgentes_Click);
            // 
            // txtEmail
            // 
            txtEmail.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            txtEmail.Location = new Point(9, 28);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(249, 23);
            txtEmail.TabIndex = 697;
            // 
            // ReporteVentaDiaria
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1075, 636);
            this.Controls.Add(gbEmail);
            this.Controls.Add(dgvPedidos);
            this.Controls.Add(gbFiltros);
            this.Controls.Add(gbControl);
            this.MinimumSize = new Size(736, 663);
            this.Name = "ReporteVentaDiaria";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Reporte de Venta Diaria por Sucursal";
            gbFiltros.ResumeLayout(false);
            panel1.ResumeLayout(false);
            gbEspecifico.ResumeLayout(false);
            gbEspecifico.PerformLayout();
            gbControl.ResumeLayout(false);
            gbControl.PerformLayout();
            ((ISupportInitialize)dgvPedidos).EndInit();
            gbEmail.ResumeLayout(false);
            gbEmail.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
