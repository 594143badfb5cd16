// Replacement for Microsoft.VisualBasic.PowerPacks (not served): rectangle shapes that their ShapeContainer draws.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public enum FillStyle { Transparent, Solid }

    public abstract class Shape : Component
    {
        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        /// <summary>
        /// Cursor is only stored, and no shape reacts to the mouse in this stub. In PowerPacks, the
        /// cursor shows while the pointer hovers over the shape.
        /// </summary>
        public Cursor Cursor { get; set; }

        internal abstract void Dibujar(Graphics g);
    }

    public class RectangleShape : Shape
    {
        public Color BackColor { get; set; }
        public Color FillColor { get; set; }
        public Color FillGradientColor { get; set; }
        public FillStyle FillStyle { get; set; }

        internal override void Dibujar(Graphics g)
        {
            Rectangle area = new Rectangle(Location, Size);
            if (FillStyle == FillStyle.Solid)
                using (SolidBrush relleno = new SolidBrush(FillColor)) g.FillRectangle(relleno, area);
            g.DrawRectangle(Pens.Black, area);
        }
    }

    public class ShapeContainer : UserControl
    {
        public List<Shape> Shapes { get; } = new List<Shape>();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Shape figura in Shapes) figura.Dibujar(e.Graphics);
        }
    }
}
