/*
 * Paints a text label, optionally framed in its fore colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AlphaMobileControls {
	public class AlphaLabel : AlphaControl
	{
		bool _border;

		public bool Border {
			get { return _border; }
			set {
				if (_border == value) {
					return;
				}
				_border = value;
				this.Refresh();
			}
		}

		public override void Draw(Graphics gx)
		{
			Rectangle bounds = Bounds;
			// Bounds of 100 by 20 give a 99 by 19 frame, keeping its right and bottom edges
			// inside. After the inset below, they give a 91 by 15 text area.
			bounds = new Rectangle(bounds.X, Bounds.Y, Bounds.Width-1, Bounds.Height-1);
			// Draw the Border
			if (_border) {
				Pen pen = new Pen(ForeColor);
				gx.DrawRectangle(pen, bounds);
				pen.Dispose();
			}
			bounds.Inflate(-4, -2);

			SolidBrush brush = new SolidBrush(ForeColor);
			gx.DrawString(Text, Font, brush,
				(RectangleF)bounds);
			brush.Dispose();
		}
	}
}
