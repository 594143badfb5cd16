using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hydra
{
    /// <summary>
    /// Ventana modal de espera; se cierra sola cuando un hilo de trabajo pone Trigger en true y no hay otra ventana abierta sobre ella.
    /// </summary>
    public class wait_window : Form
    {
        public volatile bool Trigger = false;
        private Timer tmRevisar = new Timer { Interval = 200 };

        public wait_window()
        {
            Text = "Procesando";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new Size(300, 80);
            Controls.Add(new Label { Text = "Procesando, espere por favor...", Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(12, 40), Size = new Size(276, 20) });
            // A message the job shows after setting Trigger is closed first: under Mono a modal window closed beneath
            // another one never ends its loop
            tmRevisar.Tick += (s, e) => { if (Trigger && Application.OpenForms[Application.OpenForms.Count - 1] == this) { tmRevisar.Stop(); Close(); } };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            tmRevisar.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tmRevisar.Dispose();
            base.Dispose(disposing);
        }
    }
}
