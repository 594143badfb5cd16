using System;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Saving the cart as a budget goes through the Presupuesto class (built with the franchise
    /// proposal screens, so this part joins the build with Presupuesto.cs).
    /// </summary>
    public partial class crear_pedidos1 : Form
    {
        partial void ConectarPresupuesto()
        {
            btnPresupuesto.Click += btnPresupuesto_Click;
        }

        public void btnPresupuesto_Click(object sender, EventArgs e)
        {
            int IdPresupuesto = new Presupuesto(this).GuardarPresupuesto();
            if (IdPresupuesto < 1)
            {
                MessageBox.Show("No se pudo guardar el presupuesto." + Environment.NewLine + Presupuestos.ErrorPresupuesto);
                return;
            }
            MessageBox.Show("Se guardó el presupuesto " + IdPresupuesto + ".");
            var sucursalTemporal = cbSucursal.Text;
            RestaurarForma();
            cbSucursal.Text = sucursalTemporal;
        }
    }
}
