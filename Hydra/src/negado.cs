/*
 * Looks a typed code up, first as a custom product code and then as a QR code, and shows the
 * product's name, classification, price with tax and general-warehouse stock. Pressing Enter in
 * the code box runs the same lookup as the button.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Verificar Producto: looks a product up by its code or its QR/bar code and shows its price
    /// with tax and its stock in the user's first assigned branch.
    /// </summary>
    public class negado : Form
    {
        private TextBox txtCodigo;
        private Button btnVerificar;
        private Label lblNombre;
        private Label lblMarca;
        private Label lblPrecio;
        private Label lblExistencia;

        public negado()
        {
            InitializeComponent();
            Text += " ---(" + HAgente.LicenciaTitulo + ")";
        }

        private void btnVerificar_Click(object sender, EventArgs e)
        {
            string codigo = txtCodigo.Text.Trim();
            int id = HAgente.ObtenerProductoIdByCodPersonalizado(codigo);
            // A result below 1 means no match, so the QR lookup runs only when the custom code
            // fails.
            if (id < 1)
                id = HAgente.ObtenerProductoIdByCodQR(codigo);
            Hashtable producto = id < 1 ? null : HAgente.ObtenerProductoById(id);
            if (producto == null)
            {
                lblNombre.Text = "Producto no encontrado";
                lblMarca.Text = lblPrecio.Text = lblExistencia.Text = "";
                return;
            }
            lblNombre.Text = producto["Nombre"] + "";
            lblMarca.Text = producto["MARCA"] + "";
            // PrecioUnico is multiplied by 1.16 to show the price with IVA; for example 100 is
            // shown as 116 in the current currency format.
            lblPrecio.Text = (Convert.ToDecimal(producto["PrecioUnico"]) * 1.16m).ToString("C");
            // Stock is read for the first row of IdsSucursalesAsignadas, so the user needs at
            // least one assigned branch.
            int IdSucursal = Convert.ToInt32(HAgente.IdsSucursalesAsignadas.Rows[0]["Id"]);
            lblExistencia.Text = HAgente.ObtenerCantidadAlmacenGeneral(IdSucursal, id).ToString();
        }

        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnVerificar_Click(sender, e);
        }

        private void InitializeComponent()
        {
            ClientSize = new Size(380, 165);
            Label label1 = new Label { Text = "Código o QR:", AutoSize = true, Location = new Point(12, 15) };
            txtCodigo = new TextBox { Location = new Point(100, 12), Size = new Size(180, 20) };
            txtCodigo.KeyDown += new KeyEventHandler(txtCodigo_KeyDown);
            btnVerificar = new Button { Text = "Verificar", Location = new Point(290, 10), Size = new Size(75, 25) };
            btnVerificar.Click += new EventHandler(btnVerificar_Click);
            Controls.AddRange(new Control[] { label1, txtCodigo, btnVerificar });
            string[] titulos = { "Producto:", HAgente.ClasificacionProductos + ":", "Precio con IVA:", "Existencia:" };
            Label[] valores = { lblNombre = new Label(), lblMarca = new Label(), lblPrecio = new Label(), lblExistencia = new Label() };
            for (int i = 0; i < valores.Length; i++)
            {
                Controls.Add(new Label { Text = titulos[i], AutoSize = true, Location = new Point(12, 50 + i * 28) });
                valores[i].Location = new Point(100, 50 + i * 28);
                valores[i].Size = new Size(265, 20);
                valores[i].Font = new Font(Font, FontStyle.Bold);
                Controls.Add(valores[i]);
            }
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Verificar Producto";
        }
    }
}
