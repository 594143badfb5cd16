/*
 * Manages the carousel images. The grid lists the images not marked deleted, with their
 * visibility. The user can add a file, toggle the visibility of the selected image or delete it,
 * and the whole list is reloaded after each action. The first column holds the id that every
 * action sends to Imagenes.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    public class Configuracion_imagenes : Form
    {
        private DataGridView dgvImagenes;
        private Button btnAgregar, btnVisible, btnEliminar;

        public Configuracion_imagenes()
        {
            InitializeComponent();
            Listar();
        }

        private void Listar()
        {
            dgvImagenes.Rows.Clear();
            foreach (DataRow r in Imagenes.Get_ListaFotos().Rows)
                if (!Convert.ToBoolean(r["eliminado"]))
                    dgvImagenes.Rows.Add(r["id"], r["nombre_imagen"], Convert.ToBoolean(r["visible"]));
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog { Filter = "Imágenes|*.jpg;*.jpeg;*.png" };
            if (ofd.ShowDialog() != DialogResult.OK) return;
            // The file name without its folder becomes the image name, and the full path is passed
            // alongside it.
            Imagenes.Agregar(Path.GetFileName(ofd.FileName), ofd.FileName);
            Listar();
        }

        private void btnVisible_Click(object sender, EventArgs e)
        {
            if (dgvImagenes.CurrentRow == null) return;
            // Sends the opposite of the Visible value shown in the grid.
            Imagenes.Modificar_Estado(Convert.ToInt32(dgvImagenes.CurrentRow.Cells[0].Value), !(bool)dgvImagenes.CurrentRow.Cells[2].Value);
            Listar();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            if (dgvImagenes.CurrentRow == null) return;
            Imagenes.Eliminar(Convert.ToInt32(dgvImagenes.CurrentRow.Cells[0].Value));
            Listar();
        }

        private void InitializeComponent()
        {
            dgvImagenes = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White };
            dgvImagenes.Columns.Add("Id", "Id");
            dgvImagenes.Columns.Add("Nombre", "Imagen");
            dgvImagenes.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Visible", HeaderText = "Visible" });
            btnAgregar = new Button { Text = "Agregar...", AutoSize = true };
            btnVisible = new Button { Text = "Mostrar / Ocultar", AutoSize = true };
            btnEliminar = new Button { Text = "Eliminar", AutoSize = true };
            btnAgregar.Click += btnAgregar_Click;
            btnVisible.Click += btnVisible_Click;
            btnEliminar.Click += btnEliminar_Click;
            FlowLayoutPanel botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            botones.Controls.AddRange(new Control[] { btnAgregar, btnVisible, btnEliminar });
            Controls.Add(dgvImagenes);
            Controls.Add(botones);
            ClientSize = new Size(520, 400);
            Text = "Imágenes del carrusel";
        }
    }
}
