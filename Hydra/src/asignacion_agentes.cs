/*
 * Lets the user attach agents to a branch and detach them, using three grids: branches on the
 * left, agents with no branch in the middle, and agents of the current branch on the right. Each
 * grid is refilled by fetching a DataTable through Hydra_API and keeping only the rows that match
 * its search box, through a LIKE filter passed to DataTable.Select. The current branch row drives
 * the right-hand list, so the branch grid must be filled and its current cell set before assigned
 * agents are loaded. The arrow buttons turn the branch and each selected agent from a name into an
 * id, call the assign or unassign API, and then rebuild both agent lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class asignacion_agentes : Form
    {
        /// <summary>
        /// Each table holds the last fetched rows for one grid and is replaced on every reload; the
        /// grids hold only name strings copied from it.
        /// </summary>
        DataTable dtSucursales, dtSinasignar, dtAsignados;

        private GroupBox groupBox1;
        private Button btnLimpiarAgentes;
        private Label label4;
        private TextBox txtNombreSucursal;
        private Label label1;
        private DataGridView dgvSucursal;
        private DataGridViewTextBoxColumn nombre;
        private GroupBox groupBox2;
        private Button btnLimpiarSinAsignar;
        private Label label5;
        private TextBox txtNombreSinAsignar;
        private Label label2;
        private DataGridView dgvAgentesSinAsignar;
        private DataGridViewTextBoxColumn NombresSIN;
        private GroupBox groupBox3;
        private Label label7;
        private Button btnLimpiarAsignados;
        private TextBox txtNombreAsignado;
        private Label label3;
        private Button btnDesasignar;
        private Button btnAsignar;
        private DataGridView dgvAgentesAsignados;
        private DataGridViewTextBoxColumn NombreASI;
        private IContainer components = null;

        public asignacion_agentes()
        {
            InitializeComponent();
            // This runs before any rows are loaded, so on a fresh grid it selects nothing; the
            // CurrentCell assignment after ListarSucursales is what sets the row that both agent
            // lists read.
            if (dgvSucursal.Rows.Count != 0)
                dgvSucursal.Rows[0].Selected = true;

            // At construction the branch search box is still empty, so every fetched branch is
            // listed.
            ListarSucursales();
            if (dgvSucursal.Rows.Count != 0)
                dgvSucursal.CurrentCell = dgvSucursal[0, 0];
            // Assigned agents must be filled after the current cell is set, since they are loaded
            // for CurrentRow.
            LlenarAgentesAsignados();
            LlenarAgentesSinAsignar();
        }

        private void lbAgentes_SelectedIndexChanged(object sender, EventArgs e)
        {
            LlenarAgentesAsignados();
        }

        void ListarSucursales()
        {
            dgvSucursal.Rows.Clear();
            // Single quotes are replaced with spaces so the typed name cannot close the
            // DataTable.Select string literal; an empty box gives "%%", which matches every row.
            var filter = "Nombre LIKE '%" + FiltroLike.Escapar(txtNombreSucursal.Text.Replace("'", " ")) + "%' ";
            // The whole table is fetched again on each call, and the search text narrows it only
            // locally through the Select below.
            dtSucursales = Sucursales.ObtenerSucursalesByLicenciaid("Nombre");

            foreach (DataRow dr in dtSucursales.Select(filter))
            {
                dgvSucursal.Rows.Add(dr["Nombre"]);
            }
        }

        /// <summary>
        /// LlenarAgentesAsignados
        /// </summary>
        void LlenarAgentesAsignados()
        {
            dgvAgentesAsignados.Rows.Clear();

            // Nothing is read until a current branch row exists, because CurrentRow is dereferenced two
            // lines below; without one the grid is simply left cleared.
            if (dgvSucursal.CurrentRow == null) return;   
            // With "ab" typed, the filter is NomAgente LIKE '%ab%' (after escaping), so any agent
            // whose name contains "ab" is kept.
            var filter = "NomAgente LIKE '%" + FiltroLike.Escapar(txtNombreAsignado.Text.Replace("'", " ")) + "%' ";

            // The branch is looked up by its display name, so two branches with the same name
            // resolve to whichever id this lookup returns.
            var sid = HAgente.ObtenerSucursalIdByNombre(dgvSucursal.CurrentRow.Cells[0].Value.ToString());            
            dtAsignados = Agentes.ObtenerAgentesNombreAsignados(sid, "");

            foreach (DataRow dr in dtAsignados.Select(filter))
            {
                dgvAgentesAsignados.Rows.Add(dr["NomAgente"]);
            }
        }

        /// <summary>
        /// LlenarAgentesSinAsignar
        /// </summary>
        void LlenarAgentesSinAsignar()
        {
            // The filter is built before the early return below, but it is used only when at least
            // one branch row exists.
            var filter = "NomAgente LIKE '%" + FiltroLike.Escapar(txtNombreSinAsignar.Text.Replace("'", " ")) + "%' ";

            dgvAgentesSinAsignar.Rows.Clear();
            if (dgvSucursal.Rows.Count == 0) return;
            // The id -1 is passed to fetch agents that have no branch; the list stays empty while
            // there are no branches, even though it does not depend on the selection.
            dtSinasignar = Agentes.ObtenerAgentesNombreAsignados(-1, "");

            foreach (DataRow dr in dtSinasignar.Select(filter))
            {
                dgvAgentesSinAsignar.Rows.Add(dr["NomAgente"]);
            }
        }

        private void asignacion_clientes_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing always reports OK to a caller using ShowDialog, however the window was
            // closed.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The branch id is resolved once, before the loop; the unassigned grid leaves MultiSelect
        /// at its default, so one click can assign several selected agents.
        /// </summary>
        private void btnAsignar_Click(object sender, EventArgs e)
        {
            if (dgvSucursal.CurrentRow == null) return;
            int sid = HAgente.ObtenerSucursalIdByNombre(dgvSucursal.CurrentRow.Cells[0].Value.ToString());
            foreach (DataGridViewRow dr in dgvAgentesSinAsignar.SelectedRows)
            {                
                // Rows.Contains checks for this exact row object, which belongs to the other grid,
                // so an agent whose name already appears on the right is not skipped here.
                if (dgvAgentesAsignados.Rows.Contains(dr))
                    continue;

                // Agents are found again by the displayed name alone, so agents that share a name
                // resolve to whichever single id this lookup returns.
                var aid = HAgente.ObtenerAgenteIdByNombre(dr.Cells[0].Value.ToString());
                HAgente.AsignarAgenteSucursal(aid, sid);
            }

            // Both grids are rebuilt after the loop, because assigning moves an agent from one
            // list to the other.
            LlenarAgentesAsignados();
            LlenarAgentesSinAsignar();
        }

        /// <summary>
        /// Follows the same pattern as assigning but in the opposite direction, and it has no skip
        /// check; every selected row on the right is unassigned from the current branch.
        /// </summary>
        private void btnDesasignar_Click(object sender, EventArgs e)
        {
            if (dgvSucursal.CurrentRow == null) return;
            int sid = HAgente.ObtenerSucursalIdByNombre(dgvSucursal.CurrentRow.Cells[0].Value.ToString());
            foreach (DataGridViewRow dr in dgvAgentesAsignados.SelectedRows)
            {
                var aid = HAgente.ObtenerAgenteIdByNombre(dr.Cells[0].Value.ToString());
                HAgente.DesAsignarAgenteSucursal(aid, sid);
            }

            LlenarAgentesAsignados();
            LlenarAgentesSinAsignar();
        }

        /// <summary>
        /// Both this handler and CurrentCellChanged reload the assigned list, so a click that also
        /// moves the current cell reloads it twice.
        /// </summary>
        private void dgvSucursal_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            LlenarAgentesAsignados();
        }

        private void dgvSucursal_CurrentCellChanged(object sender, EventArgs e)
        {
            LlenarAgentesAsignados();
        }

        /// <summary>
        /// Each keystroke refetches the branch list and rebuilds the branch grid.
        /// </summary>
        private void txtNombreSucursal_TextChanged(object sender, EventArgs e)
        {
            ListarSucursales();
        }

        /// <summary>
        /// Only the middle list depends on this box; the branch selection plays no part in the
        /// filter.
        /// </summary>
        private void txtNombreSinAsignar_TextChanged(object sender, EventArgs e)
        {
            LlenarAgentesSinAsignar();
        }

        private void txtNombreAsignado_TextChanged(object sender, EventArgs e)
        {
            LlenarAgentesAsignados();
        }

        private void btnLimpiarAgentes_Click(object sender, EventArgs e)
        {
            // Clearing the box raises TextChanged, which reloads the list with the empty filter.
            txtNombreSucursal.Clear();
        }

        private void btnLimpiarSinAsignar_Click(object sender, EventArgs e)
        {
            // As with the branch box, the TextChanged handler does the reload.
            txtNombreSinAsignar.Clear();
        }

        private void btnLimpiarAsignados_Click(object sender, EventArgs e)
        {
            txtNombreAsignado.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when Dispose is called explicitly and the
            // container exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the branch grid, the unassigned grid and the assigned grid side by side, with
        /// the two arrow buttons between the last two. It also connects each search box, eraser
        /// button and arrow button to its handler. The branch grid sets MultiSelect to false, so
        /// only one branch can be selected at a time.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(asignacion_agentes));
            this.groupBox1 = new GroupBox();
            this.btnLimpiarAgentes = new Button();
            this.label4 = new Label();
            this.txtNombreSucursal = new TextBox();
            this.label1 = new Label();
            this.dgvSucursal = new DataGridView();
            this.nombre = new DataGridViewTextBoxColumn();
            this.groupBox2 = new GroupBox();
            this.btnLimpiarSinAsignar = new Button();
            this.label5 = new Label();
            this.txtNombreSinAsignar = new TextBox();
            this.label2 = new Label();
            this.dgvAgentesSinAsignar = new DataGridView();
            this.NombresSIN = new DataGridViewTextBoxColumn();
            this.groupBox3 = new GroupBox();
            this.label7 = new Label();
            this.btnLimpiarAsignados = new Button();
            this.txtNombreAsignado = new TextBox();
            this.label3 = new Label();
            this.btnDesasignar = new Button();
            this.btnAsignar = new Button();
            this.dgvAgentesAsignados = new DataGridView();
            this.NombreASI = new DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dgvSucursal)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.dgvAgentesSinAsignar)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.dgvAgentesAsignados)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnLimpiarAgentes);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtNombreSucursal);
            this.groupBox1.Location = new Point(12, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(275, 76);
            this.groupBox1.TabIndex = 45;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sucursales";
            // 
            // btnLimpiarAgentes
            // 
            this.btnLimpiarAgentes.Image = Hydra.Properties.Resources.draw_eraser1;
            this.btnLimpiarAgentes.Location = new Point(235, 12);
            this.btnLimpiarAgentes.Name = "btnLimpiarAgentes";
            this.btnLimpiarAgentes.Size = new Size(25, 25);
            this.btnLimpiarAgentes.TabIndex = 2;
            this.btnLimpiarAgentes.UseVisualStyleBackColor = true;
            this.btnLimpiarAgentes.Click += new EventHandler(this.btnLimpiarAgentes_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(10, 20);
            this.label4.Name = "label4";
            this.label4.Size = new Size(62, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "Nombre:";
            // 
            // txtNombreSucursal
            // 
            this.txtNombreSucursal.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNombreSucursal.Location = new Point(13, 42);
            this.txtNombreSucursal.Name = "txtNombreSucursal";
            this.txtNombreSucursal.Size = new Size(247, 23);
            this.txtNombreSucursal.TabIndex = 1;
            this.txtNombreSucursal.TextChanged += new EventHandler(this.txtNombreSucursal_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(13, 97);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 17);
            this.label1.TabIndex = 47;
            this.label1.Text = "Sucursal:";
            // 
            // dgvSucursal
            // 
            this.dgvSucursal.AllowUserToAddRows = false;
            this.dgvSucursal.AllowUserToDeleteRows = false;
            this.dgvSucursal.AllowUserToResizeRows = false;
            this.dgvSucursal.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.dgvSucursal.BackgroundColor = Color.White;
            this.dgvSucursal.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSucursal.Columns.AddRange(new DataGridViewColumn[] { this.nombre });
            this.dgvSucursal.Location = new Point(12, 115);
            this.dgvSucursal.MultiSelect = false;
            this.dgvSucursal.Name = "dgvSucursal";
            this.dgvSucursal.ReadOnly = true;
            this.dgvSucursal.RowHeadersVisible = false;
            this.dgvSucursal.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSucursal.Size = new Size(275, 360);
            this.dgvSucursal.StandardTab = true;
            this.dgvSucursal.TabIndex = 46;
            this.dgvSucursal.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgvSucursal_CellMouseClick);
            this.dgvSucursal.CurrentCellChanged += new EventHandler(this.dgvSucursal_CurrentCellChanged);
            // 
            // nombre
            // 
            this.nombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.nombre.HeaderText = "Nombre";
            this.nombre.Name = "nombre";
            this.nombre.ReadOnly = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnLimpiarSinAsignar);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtNombreSinAsignar);
            this.groupBox2.Location = new Point(300, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(275, 76);
            this.groupBox2.TabIndex = 37;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Buscador de Agentes Sin Sucursal";
            // 
            // btnLimpiarSinAsignar
            // 
            this.btnLimpiarSinAsignar.Image = Hydra.Properties.Resources.draw_eraser1;
            this.btnLimpiarSinAsignar.Location = new Point(236, 12);
            this.btnLimpiarSinAsignar.Name = "btnLimpiarSinAsignar";
            this.btnLimpiarSinAsignar.Size = new Size(25, 25);
            this.btnLimpiarSinAsignar.TabIndex = 5;
            this.btnLimpiarSinAsignar.UseVisualStyleBackColor = true;
            this.btnLimpiarSinAsignar.Click += new EventHandler(this.btnLimpiarSinAsignar_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(11, 20);
            this.label5.Name = "label5";
            this.label5.Size = new Size(62, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "Nombre:";
            // 
            // txtNombreSinAsignar
            // 
            this.txtNombreSinAsignar.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNombreSinAsignar.Location = new Point(14, 40);
            this.txtNombreSinAsignar.Name = "txtNombreSinAsignar";
            this.txtNombreSinAsignar.Size = new Size(247, 23);
            this.txtNombreSinAsignar.TabIndex = 1;
            this.txtNombreSinAsignar.TextChanged += new EventHandler(this.txtNombreSinAsignar_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(297, 97);
            this.label2.Name = "label2";
            this.label2.Size = new Size(147, 17);
            this.label2.TabIndex = 44;
            this.label2.Text = "Agentes Sin Sucursal:";
            // 
            // dgvAgentesSinAsignar
            // 
            this.dgvAgentesSinAsignar.AllowUserToAddRows = false;
            this.dgvAgentesSinAsignar.AllowUserToDeleteRows = false;
            this.dgvAgentesSinAsignar.AllowUserToResizeRows = false;
            this.dgvAgentesSinAsignar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.dgvAgentesSinAsignar.BackgroundColor = Color.White;
            this.dgvAgentesSinAsignar.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAgentesSinAsignar.Columns.AddRange(new DataGridViewColumn[] { this.NombresSIN });
            this.dgvAgentesSinAsignar.Location = new Point(296, 115);
            this.dgvAgentesSinAsignar.Name = "dgvAgentesSinAsignar";
            this.dgvAgentesSinAsignar.ReadOnly = true;
            this.dgvAgentesSinAsignar.RowHeadersVisible = false;
            this.dgvAgentesSinAsignar.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvAgentesSinAsignar.Size = new Size(275, 362);
            this.dgvAgentesSinAsignar.StandardTab = true;
            this.dgvAgentesSinAsignar.TabIndex = 39;
            // 
            // NombresSIN
            // 
            this.NombresSIN.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.NombresSIN.HeaderText = "Nombre";
            this.NombresSIN.Name = "NombresSIN";
            this.NombresSIN.ReadOnly = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.btnLimpiarAsignados);
            this.groupBox3.Controls.Add(this.txtNombreAsignado);
            this.groupBox3.Location = new Point(631, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(275, 76);
            this.groupBox3.TabIndex = 38;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Buscador de Agentes Asignados";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(11, 20);
            this.label7.Name = "label7";
            this.label7.Size = new Size(62, 17);
            this.label7.TabIndex = 0;
            this.label7.Text = "Nombre:";
            // 
            // btnLimpiarAsignados
            // 
            this.btnLimpiarAsignados.Image = Hydra.Properties.Resources.draw_eraser1;
            this.btnLimpiarAsignados.Location = new Point(236, 12);
            this.btnLimpiarAsignados.Name = "btnLimpiarAsignados";
            this.btnLimpiarAsignados.Size = new Size(25, 25);
            this.btnLimpiarAsignados.TabIndex = 5;
            this.btnLimpiarAsignados.UseVisualStyleBackColor = true;
            this.btnLimpiarAsignados.Click += new EventHandler(this.btnLimpiarAsignados_Click);
            // 
            // txtNombreAsignado
            // 
            this.txtNombreAsignado.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNombreAsignado.Location = new Point(14, 43);
            this.txtNombreAsignado.Name = "txtNombreAsignado";
            this.txtNombreAsignado.Size = new Size(247, 23);
            this.txtNombreAsignado.TabIndex = 1;
            this.txtNombreAsignado.TextChanged += new EventHandler(this.txtNombreAsignado_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(628, 97);
            this.label3.Name = "label3";
            this.label3.Size = new Size(134, 17);
            this.label3.TabIndex = 42;
            this.label3.Text = "Agentes Asignados:";
            // 
            // btnDesasignar
            // 
            this.btnDesasignar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDesasignar.Image = Hydra.Properties.Resources.bullet_arrow_left;
            this.btnDesasignar.Location = new Point(586, 329);
            this.btnDesasignar.Name = "btnDesasignar";
            this.btnDesasignar.Size = new Size(37, 72);
            this.btnDesasignar.TabIndex = 43;
            this.btnDesasignar.UseVisualStyleBackColor = true;
            this.btnDesasignar.Click += new EventHandler(this.btnDesasignar_Click);
            // 
            // btnAsignar
            // 
            this.btnAsignar.Image = Hydra.Properties.Resources.bullet_arrow_right;
            this.btnAsignar.Location = new Point(586, 207);
            this.btnAsignar.Name = "btnAsignar";
            this.btnAsignar.Size = new Size(37, 72);
            this.btnAsignar.TabIndex = 40;
            this.btnAsignar.UseVisualStyleBackColor = true;
            this.btnAsignar.Click += new EventHandler(this.btnAsignar_Click);
            // 
            // dgvAgentesAsignados
            // 
            this.dgvAgentesAsignados.AllowUserToAddRows = false;
            this.dgvAgentesAsignados.AllowUserToDeleteRows = false;
            this.dgvAgentesAsignados.AllowUserToResizeRows = false;
            this.dgvAgentesAsignados.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.dgvAgentesAsignados.BackgroundColor = Color.White;
            this.dgvAgentesAsignados.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAgentesAsignados.Columns.AddRange(new DataGridViewColumn[] { this.NombreASI });
            this.dgvAgentesAsignados.Location = new Point(631, 117);
            this.dgvAgentesAsignados.Name = "dgvAgentesAsignados";
            this.dgvAgentesAsignados.ReadOnly = true;
            this.dgvAgentesAsignados.RowHeadersVisible = false;
            this.dgvAgentesAsignados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvAgentesAsignados.Size = new Size(275, 360);
            this.dgvAgentesAsignados.StandardTab = true;
            this.dgvAgentesAsignados.TabIndex = 41;
            // 
            // NombreASI
            // 
            this.NombreASI.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.NombreASI.HeaderText = "Nombre";
            this.NombreASI.Name = "NombreASI";
            this.NombreASI.ReadOnly = true;
            // 
            // asignacion_agentes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(917, 489);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvSucursal);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvAgentesSinAsignar);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnDesasignar);
            this.Controls.Add(this.btnAsignar);
            this.Controls.Add(this.dgvAgentesAsignados);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "asignacion_agentes";
            this.Text = "Asignar agentes a sucursal";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.dgvSucursal)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.dgvAgentesSinAsignar)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)(this.dgvAgentesAsignados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
