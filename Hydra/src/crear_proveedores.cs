/*
 * Builds a supplier form whose address boxes come from crear_sucursal.CrearDomicilio. When an Id
 * greater than zero is given, it loads that supplier into the boxes and adds a status list. Saving
 * checks the name through Validar, reads each box trimmed, takes the fiscal values through
 * crear_sucursal.Fiscal and calls editarProveedor or crearProveedor. The form closes with
 * DialogResult.OK only when that call reports success. htProveedor is filled only in edit mode and
 * is read again when saving, for the stored Foto.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Hydra_API;

namespace Hydra
{
    /// <summary>
    /// Creates a supplier; with an Id (from listar_proveedores) edits it and its status.
    /// </summary>
    public class crear_proveedores : Form
    {
        /// <summary>
        /// Any value of zero or less means creation; the constructor and btnGuardar_Click both
        /// branch on IdProveedor &gt; 0.
        /// </summary>
        private int IdProveedor;
        private Hashtable htProveedor;
        private Dictionary<string, TextBox> txt;
        private CheckBox chkFiscalIgual = new CheckBox { Text = "Domicilio fiscal igual al físico", AutoSize = true };
        private ComboBox cbStatus = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public crear_proveedores(int IdProveedor = -1)
        {
            this.IdProveedor = IdProveedor;
            Text = (IdProveedor > 0 ? "Editar proveedor" : "Crear proveedor") + " --" + HAgente.LicenciaTitulo;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
            TableLayoutPanel tabla = new TableLayoutPanel { ColumnCount = 4, AutoSize = true };
            txt = crear_sucursal.CrearDomicilio(tabla, chkFiscalIgual);
            panel.Controls.AddRange(new Control[] { tabla, chkFiscalIgual });
            if (IdProveedor > 0)
            {
                cbStatus.Items.AddRange(new object[] { HAgente.ACTIVO, HAgente.INACTIVO });
                htProveedor = HAgente.ObtenerProveedorById(IdProveedor);
                // Each box is filled from the column with the same name as its key; a missing
                // value becomes an empty string through + "".
                foreach (string k in txt.Keys) txt[k].Text = htProveedor[k] + "";
                // CrearDomicilio has already wired its handler, so setting Checked to true raises
                // CheckedChanged and the fiscal boxes start disabled. The stored flag is accepted
                // as either "1" or "True".
                chkFiscalIgual.Checked = htProveedor["FiscalIgualFisico"] + "" is "1" or "True";
                cbStatus.Text = htProveedor["Status"] + "";
                FlowLayoutPanel status = new FlowLayoutPanel { AutoSize = true };
                status.Controls.AddRange(new Control[] { new Label { Text = "Status", AutoSize = true }, cbStatus });
                panel.Controls.Add(status);
            }
            Button btnGuardar = new Button { Text = "Guardar", AutoSize = true };
            btnGuardar.Click += btnGuardar_Click;
            panel.Controls.Add(btnGuardar);
            Controls.Add(panel);
            AcceptButton = btnGuardar;
        }

        private string Validar()
        {
            string nombre = txt["Nombre"].Text.Trim();
            if (nombre == "") return "Escriba el nombre del proveedor.";
            // A name that already exists is refused unless it belongs to this supplier; in
            // creation mode IdProveedor is -1, so every existing name is refused.
            if (HAgente.ExisteProveedor(nombre) && HAgente.ObtenerProveedorIdByNombre(nombre) != IdProveedor) return "Ya existe un proveedor con ese nombre.";
            return null;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            string error = Validar();
            if (error != null) { MessageBox.Show(error); return; }
            Func<string, string> T = k => txt[k].Text.Trim();
            Func<string, string> F = crear_sucursal.Fiscal(txt, chkFiscalIgual);
            // Only editing sends the status and the stored Foto unchanged; creation passes null as
            // its first argument and no status. Both calls take the fiscal fields through F, so a
            // checked box sends the physical values as fiscal.
            bool guardado = IdProveedor > 0
                ? HAgente.editarProveedor(IdProveedor, cbStatus.Text, htProveedor["Foto"] + "", T("Nombre"), T("Calle"), T("Interior"), T("Exterior"), T("Colonia"),
                    T("Municipio"), T("Estado"), T("CodigoPostal"), T("RazonSocial"), T("RFC"), chkFiscalIgual.Checked, F("FiscalCalle"), F("FiscalInterior"),
                    F("FiscalExterior"), F("FiscalColonia"), F("FiscalMunicipio"), F("FiscalEstado"), F("FiscalCodigoPostal"), T("TelefonoLocal1"),
                    T("TelefonoLocal2"), T("TelefonoLocal3"), T("CelularGerente"), T("EmailGerente"), T("PaginaWeb"), T("Comentarios"))
                : HAgente.crearProveedor(null, T("Nombre"), T("Calle"), T("Interior"), T("Exterior"), T("Colonia"), T("Municipio"), T("Estado"),
                    T("CodigoPostal"), T("RazonSocial"), T("RFC"), chkFiscalIgual.Checked, F("FiscalCalle"), F("FiscalInterior"), F("FiscalExterior"),
                    F("FiscalColonia"), F("FiscalMunicipio"), F("FiscalEstado"), F("FiscalCodigoPostal"), T("TelefonoLocal1"), T("TelefonoLocal2"),
                    T("TelefonoLocal3"), T("CelularGerente"), T("EmailGerente"), T("PaginaWeb"), T("Comentarios"));
            if (!guardado) { MessageBox.Show("No se pudo guardar el proveedor."); return; }
            // Setting DialogResult before Close lets a caller using ShowDialog see OK, and it sees
            // OK only after a successful save.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
