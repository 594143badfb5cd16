/*
 * Helpers that lay out label-and-control pairs in a TableLayoutPanel and move values between those
 * controls and Hashtable records. Campo names each control after its database column. Valor can
 * then read a control back by that name, and Cargar can fill the controls from a record keyed by
 * column names.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Hydra {
    /// <summary>
    /// Rejilla de captura de las altas: cada control lleva el nombre de su columna en la base de datos
    /// </summary>
    internal static class Captura {
        public static TableLayoutPanel Rejilla(int pares) {
            // Each pair takes two columns, so Rejilla(2) gives four columns per row: label,
            // control, label, control.
            return new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = pares * 2, Padding = new Padding(8) };
        }

        public static T Campo<T>(TableLayoutPanel rejilla, string etiqueta, string columna, T control) where T : Control {
            control.Name = columna;
            control.Width = 170;
            return Par(rejilla, etiqueta, control);
        }

        public static T Par<T>(TableLayoutPanel rejilla, string etiqueta, T control) where T : Control {
            rejilla.Controls.Add(new Label { Text = etiqueta, AutoSize = true, Anchor = AnchorStyles.Left });
            rejilla.Controls.Add(control);
            return control;
        }

        public static ComboBox Lista(params object[] opciones) {
            ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cb.Items.AddRange(opciones);
            if (opciones.Length > 0)
                cb.SelectedIndex = 0;
            return cb;
        }

        public static NumericUpDown Numero() {
            return new NumericUpDown { DecimalPlaces = 2, Maximum = 100000000 };
        }

        /// <summary>
        /// The string indexer finds the control by the Name that Campo gave it, so the column must
        /// have been added through Campo.
        /// </summary>
        public static string Valor(Control rejilla, string columna) {
            return rejilla.Controls[columna].Text.Trim();
        }

        public static void Cargar(Control rejilla, Hashtable datos) {
            // Labels and controls whose name is not a key are skipped. Each value's text is then
            // converted by control kind: numbers treat empty text as 0, checkboxes accept "1" or
            // "True", and dates are applied only when they parse and fall after the picker's
            // MinDate.
            foreach (Control c in rejilla.Controls) {
                if (c is Label || !datos.ContainsKey(c.Name))
                    continue;
                string v = datos[c.Name].ToString();
                DateTime fecha;
                if (c is NumericUpDown n)
                    n.Value = v == "" ? 0 : Convert.ToDecimal(v);
                else if (c is CheckBox ch)
                    ch.Checked = v == "1" || v == "True";
                else if (c is DateTimePicker dtp) {
                    if (DateTime.TryParse(v, out fecha) && fecha > dtp.MinDate)
                        dtp.Value = fecha;
                } else
                    c.Text = v;
            }
        }
    }
}
