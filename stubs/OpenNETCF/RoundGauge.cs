// Stand-in for OpenNETCF's RoundGauge for the .NET Compact Framework (a dial with a needle,
// ticks, low and high warning bands and the value), with only the members Elvotra uses, drawn
// with plain Windows Forms and System.Drawing. It is not OpenNETCF's code.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
	public class RoundGauge : UserControl
	{
		private int value;

		public RoundGauge()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			MaxValue = 100;
			TickInterval = 10;
			ValueArc = 300;
			ArcWidth = 10;
			NeedleWidth = 4;
			ValueDigits = -1;
			BezelColor = Color.Silver;
			NeedleColor = Color.Orange;
			LowWarnColor = Color.Green;
			HighWarnColor = Color.Red;
			ShowTickLabels = true;
		}

		public int NeedleWidth { get; set; }
		public int ValueDigits { get; set; }
		public int ValueArc { get; set; }
		public int ArcWidth { get; set; }
		public int TickInterval { get; set; }
		public int MinValue { get; set; }
		public int MaxValue { get; set; }
		public int LineBezelSpacing { get; set; }
		public int LowWarnValue { get; set; }
		public int HighWarnValue { get; set; }
		public Color HighWarnColor { get; set; }
		public Color LowWarnColor { get; set; }
		public Color BezelColor { get; set; }
		public Color NeedleColor { get; set; }
		public bool ShowTickLabels { get; set; }

		// A value past MaxValue is kept; the needle stops at the end of the dial.
		public int Value
		{
			get { return value; }
			set { this.value = value; Invalidate(); }
		}

		// The angle, in degrees clockwise from the x axis, of a value on the dial.
		private float angleOf(double aValue)
		{
			double range = Math.Max(1, MaxValue - MinValue);
			double share = Math.Max(0, Math.Min(1, (aValue - MinValue) / range));
			return (float)(90 + (360 - ValueArc) / 2.0 + share * ValueArc);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			int size = Math.Min(ClientSize.Width, ClientSize.Height) - 2;
			if (size <= 2 * ArcWidth)
				return;
			Rectangle dial = new Rectangle(1, 1, size, size);
			PointF centre = new PointF(dial.Left + size / 2f, dial.Top + size / 2f);
			using (Pen bezel = new Pen(BezelColor, 2))
				g.DrawEllipse(bezel, dial);

			Rectangle arc = Rectangle.Inflate(dial, -(ArcWidth / 2 + LineBezelSpacing + 2), -(ArcWidth / 2 + LineBezelSpacing + 2));
			float start = angleOf(MinValue);
			using (Pen low = new Pen(LowWarnColor, ArcWidth))
				g.DrawArc(low, arc, start, angleOf(Math.Min(LowWarnValue, HighWarnValue)) - start);
			using (Pen high = new Pen(HighWarnColor, ArcWidth))
				g.DrawArc(high, arc, angleOf(HighWarnValue), angleOf(MaxValue) - angleOf(HighWarnValue));

			float outer = arc.Width / 2f - ArcWidth;
			using (Pen tick = new Pen(ForeColor))
			using (Brush text = new SolidBrush(ForeColor))
			using (Font small = new Font(Font.FontFamily, 6f))
				for (int t = MinValue; TickInterval > 0 && t <= MaxValue; t += TickInterval)
				{
					double a = angleOf(t) * Math.PI / 180;
					float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
					g.DrawLine(tick, centre.X + cos * outer, centre.Y + sin * outer, centre.X + cos * (outer - 6), centre.Y + sin * (outer - 6));
					if (ShowTickLabels)
					{
						string label = t.ToString();
						SizeF extent = g.MeasureString(label, small);
						g.DrawString(label, small, text, centre.X + cos * (outer - 14) - extent.Width / 2, centre.Y + sin * (outer - 14) - extent.Height / 2);
					}
				}

			string shown = ValueDigits < 0 ? value.ToString() : value.ToString(new string('0', Math.Max(1, ValueDigits)));
			using (Brush text = new SolidBrush(ForeColor))
			{
				SizeF extent = g.MeasureString(shown, Font);
				g.DrawString(shown, Font, text, centre.X - extent.Width / 2, centre.Y + size / 5f);
			}

			double needle = angleOf(value) * Math.PI / 180;
			using (Pen pen = new Pen(NeedleColor, NeedleWidth) { StartCap = LineCap.Round, EndCap = LineCap.Triangle })
				g.DrawLine(pen, centre, new PointF(centre.X + (float)Math.Cos(needle) * (outer - 4), centre.Y + (float)Math.Sin(needle) * (outer - 4)));
		}
	}
}
