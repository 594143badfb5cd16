/*
 * Lists branches from HAgente.BuscarSucursales in a grid and narrows them in the table's
 * DefaultView as the name box changes. ListarSucursales is the only loader: it replaces the table
 * and then reapplies the filter. Double-click, or the optional Seleccionar button, goes through
 * Elegir. In edit mode Elegir opens crear_sucursal and reloads the list on OK. In picker mode it
 * sets the properties and closes the form with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Branch list. With editar a double-click opens the branch in crear_sucursal; otherwise it is
    /// a picker that fills IdSucursal and NombreSucursal and closes with OK.
    /// </summary>
    public class buscador_sucursal : Form
    {
        /// <summary>
        /// Set by Elegir in both modes; in edit mode the form stays open, so callers reading these
        /// values should rely on them only after an OK result.
        /// </summary>
        public int IdSucursal { get; set; }
        public string NombreSucursal { get; set; }

        private bool editar, todasLasLicencias, surtidora, propuesta;
        /// <summary>
        /// Values above 0 add a LicenciaId condition to the filter; the default -1 adds none.
        /// </summary>
        private int idLicencia;
        private DataTable dtSucursales;
        private TextBox txtNombre = new TextBox { Width = 250 };
        private DataGridView dgvSucursales = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };

        public buscador_sucursal(bool editar, bool seleccionar, bool todasLasLicencias, int idLicencia = -1, bool surtidora = false, bool propuesta = false)
        {
            this.editar = editar;
            this.todasLasLicencias = todasLasLicencias;
            this.idLicencia = idLicencia;
            this.surtidora = surtidora;
            this.propuesta = propuesta;
            Text = editar ? "Listar sucursales" : "Seleccionar sucursal";
            Width = 800;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel filtros = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            filtros.Controls.AddRange(new Control[] { new Label { Text = "Nombre:", AutoSize = true }, txtNombre });
            if (seleccionar)
            {
                Button btnSeleccionar = new Button { Text = "Seleccionar", AutoSize = true };
                btnSeleccionar.Click += (s, e) => Elegir();
                filtros.Controls.Add(btnSeleccionar);
            }
            filtros.Controls.Add(new Label { Text = "Doble click sobre una sucursal para " + (editar ? "editarla." : "elegirla."), AutoSize = true });
            txtNombre.TextChanged += (s, e) => Filtrar();
            // Id and LicenciaId are only hidden and stay in the table, because Elegir reads Id and
            // Filtrar filters on LicenciaId.
            dgvSucursales.DataBindingComplete += (s, e) => dgvSucursales.Columns["Id"].Visible = dgvSucursales.Columns["LicenciaId"].Visible = false;
            // RowIndex is -1 for a header double-click, which is ignored.
            dgvSucursales.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Elegir(); };
            Controls.Add(dgvSucursales);
            Controls.Add(filtros);
            ListarSucursales();
        }

        private void ListarSucursales()
        {
            // The status argument is a comma-joined list of single-quoted values: active and
            // inactive branches when editing, only active ones when picking.
            dtSucursales = HAgente.BuscarSucursales(new[] { "Nombre", "LicenciaId", "Municipio", "Estado", "TelefonoLocal1", "Status" }, todasLasLicencias,
                editar ? "'" + HAgente.ACTIVO + "','" + HAgente.INACTIVO + "'" : "'" + HAgente.ACTIVO + "'", surtidora, propuesta);
            dgvSucursales.DataSource = dtSucursales;
            // The new table's view starts unfiltered, so the current text and licence filter are
            // applied again.
            Filtrar();
        }

        private void Filtrar()
        {
            // For example, the text "Sur" with idLicencia 5 gives Nombre LIKE '%Sur%' AND
            // LicenciaId = 5; any quote in the text is first replaced by a space.
            dtSucursales.DefaultView.RowFilter = "Nombre LIKE '%" + FiltroLike.Escapar(txtNombre.Text.Replace("'", " ")) + "%'"
                + (idLicencia > 0 ? " AND LicenciaId = " + idLicencia : "");
        }

        private void Elegir()
        {
            if (dgvSucursales.CurrentRow == null) return;
            DataRowView fila = (DataRowView)dgvSucursales.CurrentRow.DataBoundItem;
            IdSucursal = Convert.ToInt32(fila["Id"]);
            NombreSucursal = fila["Nombre"].ToString();
            if (editar)
            {
                // The list reloads only when the edit dialog returns OK.
                if (new crear_sucursal(HAgente.LicenciaTitulo, IdSucursal).ShowDialog() == DialogResult.OK) ListarSucursales();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
