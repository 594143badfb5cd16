/*
 * Shows a small form that takes a channel name and a supervisor chosen from the licence's users,
 * checks both, and saves the channel for the current licence through Canales.Crear, closing with
 * OK only when the save succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Creates a sales channel of the licence with the user who supervises it.
    /// </summary>
    public class crear_canal : Form
    {
        private TextBox txtNombre = new TextBox { Width = 250 };
        private ComboBox cbSupervisor = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
        /// <summary>
        /// Holds the user Id for each supervisor entry at the same position as its item in
        /// cbSupervisor, so both lists must be filled together and in the same order.
        /// </summary>
        private List<int> idsUsuario = new List<int>();

        public crear_canal()
        {
            Text = "Crear canal --" + HAgente.LicenciaTitulo;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterParent;
            // Each returned row adds a display name, made of the name and both surnames joined by
            // spaces, and its Id in one step, which keeps the two lists aligned.
            foreach (DataRow r in HAgente.BuscarUsuarios(new[] { "Nombre", "ApellidoPaterno", "ApellidoMaterno" }).Rows)
            {
                cbSupervisor.Items.Add(r["Nombre"] + " " + r["ApellidoPaterno"] + " " + r["ApellidoMaterno"]);
                idsUsuario.Add(Convert.ToInt32(r["Id"]));
            }
            Button btnGuardar = new Button { Text = "Guardar", AutoSize = true };
            btnGuardar.Click += btnGuardar_Click;
            TableLayoutPanel tabla = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
            // The two-column table fills row by row, so the empty Label takes the first cell of
            // the last row and puts the save button under the inputs.
            tabla.Controls.AddRange(new Control[] { new Label { Text = "Nombre", AutoSize = true }, txtNombre,
                new Label { Text = "Supervisor", AutoSize = true }, cbSupervisor, new Label(), btnGuardar });
            Controls.Add(tabla);
            AcceptButton = btnGuardar;
        }

        private string Validar()
        {
            // Trim makes a name of only spaces count as empty.
            if (txtNombre.Text.Trim() == "") return "Escriba el nombre del canal.";
            if (cbSupervisor.SelectedIndex < 0) return "Seleccione el supervisor del canal.";
            return null;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            string error = Validar();
            if (error != null) { MessageBox.Show(error); return; }
            Hashtable ht = new Hashtable();
            ht.Add("Nombre", txtNombre.Text.Trim());
            ht.Add("LicenciaId", HAgente.LicenciaId);
            // The selected index maps straight into idsUsuario; Validar has already ruled out
            // index -1.
            ht.Add("IdUsuarioSuperior", idsUsuario[cbSupervisor.SelectedIndex]);
            if (Canales.Crear(ht) < 1) { MessageBox.Show("No se pudo crear el canal."); return; }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
