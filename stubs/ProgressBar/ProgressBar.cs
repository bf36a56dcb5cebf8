// Stand-in for Bornander's ProgressBar for the .NET Compact Framework (a progress or marquee bar
// drawn from background, foreground and overlay pictures), with only the members Elvotra uses,
// drawn with plain Windows Forms and System.Drawing. It is not that control's code.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bornander.UI.ProgressBar
{
	public class ProgressBar : Control
	{
		public enum DrawMethod { Tile, Stretch }
		public enum MarqueeStyle { TileWrap }
		public enum BarType { Progress, Marquee }

		private int minimum;
		private int maximum = 100;
		private int value;
		private int marqueePosition;

		public ProgressBar()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			MarqueeWidth = 20;
		}

		public Image BackgroundPicture { get; set; }
		public Image ForegroundPicture { get; set; }
		public Image OverlayPicture { get; set; }
		public int BackgroundLeadingSize { get; set; }
		public int BackgroundTrailingSize { get; set; }
		public int ForegroundLeadingSize { get; set; }
		public int ForegroundTrailingSize { get; set; }
		public int OverlayLeadingSize { get; set; }
		public int OverlayTrailingSize { get; set; }
		public DrawMethod BackgroundDrawMethod { get; set; }
		public DrawMethod ForegroundDrawMethod { get; set; }
		public DrawMethod OverlayDrawMethod { get; set; }
		public MarqueeStyle Marquee { get; set; }
		public int MarqueeWidth { get; set; }
		public BarType Type { get; set; }

		public int Minimum
		{
			get { return minimum; }
			set { minimum = value; Invalidate(); }
		}

		public int Maximum
		{
			get { return maximum; }
			set { maximum = value; Invalidate(); }
		}

		// A value past Maximum is kept and drawn as a full bar.
		public int Value
		{
			get { return value; }
			set { this.value = value; Invalidate(); }
		}

		// Moves the marquee one step.
		public void MarqueeUpdate()
		{
			marqueePosition = (marqueePosition + Math.Max(1, MarqueeWidth / 4)) % Math.Max(1, Width + MarqueeWidth);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle all = ClientRectangle;
			if (BackgroundPicture != null)
				g.DrawImage(BackgroundPicture, all);
			else
				using (Brush back = new SolidBrush(Color.FromArgb(64, 64, 64)))
					g.FillRectangle(back, all);

			Rectangle filled;
			if (Type == BarType.Marquee)
				filled = new Rectangle(marqueePosition - MarqueeWidth, 0, MarqueeWidth, all.Height);
			else
			{
				int range = maximum - minimum;
				double share = range <= 0 ? 0 : Math.Max(0, Math.Min(1, (double)(value - minimum) / range));
				filled = new Rectangle(0, 0, (int)(all.Width * share), all.Height);
			}
			if (filled.Width > 0)
			{
				if (ForegroundPicture != null)
				{
					g.SetClip(filled);
					g.DrawImage(ForegroundPicture, all);
					g.ResetClip();
				}
				else
					using (Brush fore = new SolidBrush(Color.FromArgb(0, 160, 60)))
						g.FillRectangle(fore, filled);
			}
			if (OverlayPicture != null)
				g.DrawImage(OverlayPicture, all);
		}
	}
}
