/*
 * Lists each branch of the current licence with its stored goal and lets the user edit and save
 * one goal at a time through Reportes. Listar rebuilds the grid from scratch and queries the goal
 * once per branch. Selecting a row copies its goal into the numeric box that Guardar saves.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Metas: the monthly sales goal of each branch of the licence, which ReporteVentaDiaria
    /// spreads over the days of the month.
    /// </summary>
    public class ConfiguracionReporte : Form
    {
        private DataGridView dgvMetas;
        private NumericUpDown nudMeta;
        private Button btnGuardar;

        public ConfiguracionReporte()
        {
            InitializeComponent();
            Text += " ---(" + HAgente.LicenciaTitulo + ")";
            Listar();
        }

        private void Listar()
        {
            dgvMetas.Rows.Clear();
            foreach (DataRow row in Sucursales.ObtenerSucursalesByLicenciaid("Id,Nombre").Rows)
            {
                DataTable meta = Reportes.ObtenerMetaVentaDiaria(Convert.ToInt32(row["Id"]));
                // A branch with no stored goal shows 0.
                dgvMetas.Rows.Add(row["Id"], row["Nombre"], meta.Rows.Count > 0 ? meta.Rows[0]["Meta"] : 0);
            }
        }

        private void dgvMetas_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvMetas.CurrentRow != null)
                nudMeta.Value = Convert.ToDecimal(dgvMetas.CurrentRow.Cells[2].Value);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            if (dgvMetas.CurrentRow == null)
                return;
            int IdSucursal = Convert.ToInt32(dgvMetas.CurrentRow.Cells[0].Value);
            DataTable meta = Reportes.ObtenerMetaVentaDiaria(IdSucursal);
            // An existing goal row is updated by its own Id. Without one, -1 and the branch Id are
            // passed to create a goal for that branch.
            bool guardado = meta.Rows.Count > 0
                ? Reportes.ConfiguracionMetaVentaDiaria((int)nudMeta.Value, Convert.ToInt32(meta.Rows[0]["Id"]))
                : Reportes.ConfiguracionMetaVentaDiaria((int)nudMeta.Value, -1, IdSucursal);
            if (!guardado)
                MessageBox.Show("Hubo un error al guardar la meta.");
            // The row index is saved before Listar clears the grid, so the same position is
            // selected again after the reload.
            int fila = dgvMetas.CurrentRow.Index;
            Listar();
            dgvMetas.CurrentCell = dgvMetas.Rows[fila].Cells[1];
        }

        private void InitializeComponent()
        {
            ClientSize = new Size(424, 318);
            dgvMetas = new DataGridView
            {
                Location = new Point(12, 12), Size = new Size(400, 260), ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            dgvMetas.Columns.Add("Id", "Id");
            dgvMetas.Columns.Add("Sucursal", "Sucursal");
            dgvMetas.Columns.Add("Meta", "Meta mensual");
            dgvMetas.Columns[0].Visible = false;
            dgvMetas.SelectionChanged += new EventHandler(dgvMetas_SelectionChanged);
            Label label1 = new Label { Text = "Meta mensual:", AutoSize = true, Location = new Point(12, 287), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            nudMeta = new NumericUpDown { Location = new Point(100, 284), Size = new Size(120, 20), Maximum = 1000000000, ThousandsSeparator = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnGuardar = new Button { Text = "Guardar", Location = new Point(230, 282), Size = new Size(75, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnGuardar.Click += new EventHandler(btnGuardar_Click);
            Controls.AddRange(new Control[] { dgvMetas, label1, nudMeta, btnGuardar });
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Metas de Venta";
        }
    }
}
