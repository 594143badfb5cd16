/*
 * Picks the license for the session. The grid shows HAgente.LicenciasAsignadas when it is set and
 * otherwise a BuscarLicencias query. Entrar, or double-clicking, passes the current row's DataRow
 * to EstablecerSesion and closes with OK. EstablecerSesion is public and static so other code can
 * set up a session from a license row without this form. It writes all results into static HAgente
 * members that the rest of the program reads.
 */
using Hydra_API;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Elección de la licencia vigente con la que se abre la sesión
    /// </summary>
    public class SeleccionLicencia : Form {
        private DataGridView dgvLicencias;

        public SeleccionLicencia() {
            Text = "Seleccione una licencia";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(520, 260);
            dgvLicencias = new DataGridView {
                Location = new Point(12, 12), Size = new Size(496, 200), ReadOnly = true, AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                DataSource = HAgente.LicenciasAsignadas ?? HAgente.BuscarLicencias(new string[] { "Nombre", "Tipo", "Fecha Expiracion", "TipoAbastecimiento" })
            };
            // Columns exist only after binding, and the check covers a source that has no
            // FotoBinary column.
            dgvLicencias.DataBindingComplete += (s, e) => { if (dgvLicencias.Columns.Contains("FotoBinary")) dgvLicencias.Columns["FotoBinary"].Visible = false; };
            // Uses the current row, so a header double-click acts on whatever row is selected.
            dgvLicencias.CellDoubleClick += (s, e) => btnEntrar_Click(s, e);
            Button btnEntrar = new Button { Text = "Entrar", Location = new Point(433, 224), Size = new Size(75, 25) };
            btnEntrar.Click += btnEntrar_Click;
            Controls.AddRange(new Control[] { dgvLicencias, btnEntrar });
            AcceptButton = btnEntrar;
        }

        private void btnEntrar_Click(object sender, EventArgs e) {
            // With an empty list there is no current row, and nothing happens.
            if (dgvLicencias.CurrentRow == null)
                return;
            EstablecerSesion(((DataRowView)dgvLicencias.CurrentRow.DataBoundItem).Row);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Deja en HAgente el estado de sesión de la licencia elegida
        /// </summary>
        public static void EstablecerSesion(DataRow licencia) {
            HAgente.LicenciaId = Convert.ToInt32(licencia["Id"]);
            HAgente.LicenciaTitulo = licencia["Nombre"].ToString();
            HAgente.TipoAbastecimiento = Licencias.ObtenerTipoAbastecimientobyIdLicencia(HAgente.LicenciaId);
            // A missing column or an empty value leaves the license without a picture.
            string foto = licencia.Table.Columns.Contains("FotoBinary") ? licencia["FotoBinary"].ToString() : "";
            HAgente.FotoLicencia = foto == "" ? null : HAgente.ImageFromBinary(foto);

            // Flags and fiscal data are all read from this one Hashtable by key.
            Hashtable datos = HAgente.ObtenerLicenciaHijaById(HAgente.LicenciaId);
            HAgente.LicenciaHija = Activo(datos["LicenciaHija"]);
            HAgente.IdUsuarioAdministradorSuperior = Convert.ToInt32(datos["AdminSuperior"]);
            HAgente.ClasificacionProductos = datos["ClasificacionProductos"].ToString();
            HAgente.Catalogo = Activo(datos["Catalogo"]);
            HAgente.ClientesMobile = Activo(datos["ClientesMobile"]);
            HAgente.ClientesComunes = Activo(datos["ClientesComunes"]);
            HAgente.PedidosSolicitados = Activo(datos["PedidosSolicitud"]);
            HAgente.PedidosSucursal = Activo(datos["VentasEnSucursal"]);
            HAgente.EsquemaMembresia = Activo(datos["EsquemaMembresia"]);
            // These nine keys are copied under the same names; CalleFis is the one filled from a
            // key with a different name, CalleFisc.
            foreach (string clave in new string[] { "RFC", "Serie", "FolioInicial", "UsuarioFis", "Token", "Email", "Pais", "NoInterior", "Modo" })
                HAgente.htDatosFiscales[clave] = datos[clave];
            HAgente.htDatosFiscales["CalleFis"] = datos["CalleFisc"];

            // The sibling licenses and assigned branches are loaded after the license fields are
            // set. LicenciaDisponible is set last.
            HAgente.LicenciasHermanas = HAgente.ObtenerLicenciasHermanas();
            HAgente.IdsSucursalesAsignadas = HAgente.ObteneridSucursalesAsignadas(HAgente.IdAgenteAsignado);
            HAgente.LicenciaDisponible = true;
        }

        /// <summary>
        /// A value counts as on when its text is "1" or "True": a bool true or an integer 1
        /// qualifies, while null and DBNull give empty text and count as off.
        /// </summary>
        private static bool Activo(object valor) {
            return Convert.ToString(valor).IsAnyOf("1", "True");
        }
    }
}
