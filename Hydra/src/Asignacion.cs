/*
 * Lets an administrator attach licences to users and detach them. Three read-only grids are filled
 * from HAgente: the users and all licences once at construction. The selected user's licences are
 * reloaded through ListarAsignadas after every selection change, assignment or removal. The Id
 * column of the current user row drives both the listing and the assignment, and the checkbox
 * value is passed as the third argument when assigning.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class Asignacion : Form
    {
        private static readonly string[] Columnas = { "Nombre", "Tipo", "Status", "FechaExpiracion" };

        private DataGridView dgvUsuarios, dgvAsignadas, dgvLicencias;
        private CheckBox chkHomologar;
        private Button btnAsignar, btnQuitar;

        public Asignacion()
        {
            InitializeComponent();
            dgvUsuarios.DataSource = HAgente.BuscarUsuariosDeMasterAdmin(new[] { "Usuario", "Nombre", "Tipo" });
            dgvLicencias.DataSource = HAgente.BuscarLicencias(Columnas);
            ListarAsignadas();
        }

        /// <summary>
        /// Id of the selected user row, or -1 when no row is current; every caller treats -1 as no
        /// user selected.
        /// </summary>
        private int IdUsuario
        {
            get { return dgvUsuarios.CurrentRow == null ? -1 : Convert.ToInt32(dgvUsuarios.CurrentRow.Cells["Id"].Value); }
        }

        private void ListarAsignadas()
        {
            // With no user selected the grid is emptied instead of queried; otherwise only
            // licences in the active and inactive states are requested.
            dgvAsignadas.DataSource = IdUsuario == -1 ? null : HAgente.BuscarLicenciasByUsuario(Columnas, IdUsuario, new[] { HAgente.ACTIVO, HAgente.INACTIVO });
            if (dgvAsignadas.Columns.Contains("FotoBinary")) dgvAsignadas.Columns["FotoBinary"].Visible = false;
        }

        private void btnAsignar_Click(object sender, EventArgs e)
        {
            if (IdUsuario == -1 || dgvLicencias.CurrentRow == null) return;
            if (!HAgente.AsignarLicenciaUsuario(IdUsuario, Convert.ToInt32(dgvLicencias.CurrentRow.Cells["Id"].Value), chkHomologar.Checked))
                MessageBox.Show("No se pudo asignar la licencia");
            ListarAsignadas();
        }

        private void btnQuitar_Click(object sender, EventArgs e)
        {
            if (dgvAsignadas.CurrentRow == null) return;
            if (!HAgente.EliminarLicenciaUsuario(Convert.ToInt32(dgvAsignadas.CurrentRow.Cells["IdLicenciaUsuario"].Value)))
                MessageBox.Show("No se pudo quitar la licencia");
            ListarAsignadas();
        }

        private static DataGridView Tabla(string titulo, Control contenedor)
        {
            DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White };
            GroupBox grupo = new GroupBox { Text = titulo, Dock = DockStyle.Fill };
            grupo.Controls.Add(dgv);
            contenedor.Controls.Add(grupo);
            return dgv;
        }

        private void InitializeComponent()
        {
            TableLayoutPanel tabla = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60));
            tabla.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            tabla.RowStyles.Add(new RowStyle(SizeType.Absolute, 36));
            tabla.RowStyles.Add(new RowStyle(SizeType.Percent, 50));

            dgvUsuarios = Tabla("Usuarios", tabla);
            tabla.SetRowSpan(dgvUsuarios.Parent, 3);
            dgvAsignadas = Tabla("Licencias del usuario", tabla);
            dgvUsuarios.SelectionChanged += (s, e) => ListarAsignadas();

            btnAsignar = new Button { Text = "Asignar", AutoSize = true };
            btnQuitar = new Button { Text = "Quitar", AutoSize = true };
            chkHomologar = new CheckBox { Text = "Copiar marcas y productos de la surtidora", AutoSize = true };
            btnAsignar.Click += btnAsignar_Click;
            btnQuitar.Click += btnQuitar_Click;
            FlowLayoutPanel botones = new FlowLayoutPanel { Dock = DockStyle.Fill };
            botones.Controls.AddRange(new Control[] { btnAsignar, btnQuitar, chkHomologar });
            tabla.Controls.Add(botones);

            dgvLicencias = Tabla("Licencias", tabla);

            Controls.Add(tabla);
            ClientSize = new Size(900, 560);
            Text = "Asignar Licencias a un Usuario";
        }
    }
}
