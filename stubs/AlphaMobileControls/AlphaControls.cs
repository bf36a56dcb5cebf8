// Stand-in for the AlphaMobileControls library (controls with alpha-blended images for Windows
// Mobile forms): AlphaForm, AlphaControl and AlphaImageButton, with only the members Elvotra
// calls, drawn with plain Windows Forms and System.Drawing. It is not that library's code.
using System.Drawing;
using System.Windows.Forms;

namespace AlphaMobileControls
{
	// A form that hosts alpha controls.
	public class AlphaForm : Form
	{
		public AlphaForm()
		{
			// Forms open where their designer puts them, at (0, 0), as on the device.
			StartPosition = FormStartPosition.Manual;
		}
	}

	// A control that draws itself in its parent's coordinates through Draw.
	public class AlphaControl : Control
	{
		public AlphaControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public virtual void Draw(Graphics gx)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.TranslateTransform(-Left, -Top);
			Draw(e.Graphics);
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}
	}

	// A button that is only its picture: the normal one, the active one while pressed and the
	// disabled one while Enabled is false.
	public class AlphaImageButton : Control
	{
		private AlphaImage backgroundImage;
		private AlphaImage activeBackgroundImage;
		private AlphaImage disabledBackgroundImage;
		private bool pressed;

		public AlphaImageButton()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public new AlphaImage BackgroundImage
		{
			get { return backgroundImage; }
			set { backgroundImage = value; Invalidate(); }
		}

		public AlphaImage ActiveBackgroundImage
		{
			get { return activeBackgroundImage; }
			set { activeBackgroundImage = value; Invalidate(); }
		}

		public AlphaImage DisabledBackgroundImage
		{
			get { return disabledBackgroundImage; }
			set { disabledBackgroundImage = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			AlphaImage shown = !Enabled ? disabledBackgroundImage : pressed ? activeBackgroundImage : backgroundImage;
			if (shown == null)
				shown = backgroundImage;
			if (shown != null)
				e.Graphics.DrawImage(shown.Image, ClientRectangle);
		}

		protected override void OnEnabledChanged(System.EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			pressed = true;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			pressed = false;
			Invalidate();
		}

		// A disabled button raises no Click, even when clicked from code.
		protected override void OnClick(System.EventArgs e)
		{
			if (Enabled)
				base.OnClick(e);
		}
	}
}
