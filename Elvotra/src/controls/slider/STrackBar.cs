/*
 * Draws its own slider and keeps Value inside the range. Values and pixels convert through
 * trackArea, a strip inset by about half the tracker width on each side so the tracker stays
 * inside the control: xOf maps a value to x, and valueAt maps a mouse x back to the nearest value.
 * A left-button press starts a drag that sets Value on every move until the button is released.
 * Changing Minimum or Maximum re-clamps the current value through the Value setter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elvotra.controls.slider
{
    /// <summary>
    /// A horizontal slider: a track line with ticks and a tracker that is dragged, clicked to or
    /// moved with the keys (SmallChange for the arrows, LargeChange for page up and down). Value
    /// always lies within Minimum..Maximum, and every change of it, made by the user or by code,
    /// raises ValueChanged with the new value.
    /// </summary>
    public class STrackBar : Control
    {
        private int minimum = 0;
        private int maximum = 10;
        private int trackValue = 0;
        private Size trackerSize = new Size(10, 20);
        /// <summary>
        /// True only between a left-button press and the next mouse up.
        /// </summary>
        private bool dragging;

        public event ValueChangedHandler ValueChanged;

        public STrackBar()
        {
            // UserPaint with double buffering lets OnPaint draw the whole control without flicker.
            // ResizeRedraw repaints on every resize, and Selectable lets the control take focus so
            // it gets the keys.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            SmallChange = 1;
            LargeChange = 5;
            TickFrequency = 1;
            TickColor = Color.Black;
            TrackerColor = Color.Gray;
            TrackLineColor = Color.Black;
        }

        public new bool AutoSize { get; set; }
        public bool FocusResize { get; set; }
        public int SmallChange { get; set; }
        public int LargeChange { get; set; }
        public int TickFrequency { get; set; }
        public Color TickColor { get; set; }
        public Color TrackerColor { get; set; }
        public Color TrackLineColor { get; set; }

        public Size TrackerSize
        {
            get { return trackerSize; }
            set { trackerSize = value; Invalidate(); }
        }

        /// <summary>
        /// A Minimum above Maximum raises Maximum to it.
        /// </summary>
        public int Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                if (maximum < minimum)
                    maximum = minimum;
                // Sending the current value back through the setter clamps it to the new range and
                // raises ValueChanged if it moved. Example: with Value 8, setting Minimum to 9
                // makes Value 9.
                Value = trackValue;
                Invalidate();
            }
        }

        /// <summary>
        /// A Maximum below Minimum lowers Minimum to it.
        /// </summary>
        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                if (minimum > maximum)
                    minimum = maximum;
                // Example: with range 0..10 and Value 8, setting Maximum to 5 clamps Value to 5
                // and raises ValueChanged.
                Value = trackValue;
                Invalidate();
            }
        }

        public int Value
        {
            get { return trackValue; }
            set
            {
                // The value is clamped before the comparison, so an out-of-range value that clamps
                // to the current one raises nothing. Example: with range 0..10 and Value 10,
                // setting 15 gives 10 and no event.
                int clamped = Math.Max(minimum, Math.Min(maximum, value));
                if (clamped != trackValue)
                {
                    trackValue = clamped;
                    Invalidate();
                    // Handlers get the value already stored, after the repaint has been requested.
                    if (ValueChanged != null)
                        ValueChanged(this, trackValue);
                }
            }
        }

        private Rectangle trackArea()
        {
            // Example: a tracker width of 10 gives half 6, so on a control 100 pixels wide the
            // track starts at x 6 and is 88 wide. Math.Max keeps the width at least 1 so that
            // valueAt never divides by zero.
            int half = trackerSize.Width / 2 + 1;
            return new Rectangle(half, 0, Math.Max(1, ClientSize.Width - 2 * half), ClientSize.Height);
        }

        private int xOf(int aValue)
        {
            Rectangle track = trackArea();
            int range = maximum - minimum;
            // A zero range puts every value at the track's left edge. The long product keeps
            // (value - minimum) * width from overflowing int. Example: with range 0..10, track
            // left 6 and width 88, value 5 gives 6 + 440 / 10 = 50.
            return track.Left + (range == 0 ? 0 : (int)((long)(aValue - minimum) * track.Width / range));
        }

        private int valueAt(int x)
        {
            Rectangle track = trackArea();
            // The share is clamped to 0..1, so dragging past either end gives Minimum or Maximum,
            // and rounding picks the nearest value. Example: with track left 6, width 88 and range
            // 0..10, x 52 gives 46 / 88 ≈ 0.52, then 5.23, which rounds to 5.
            double share = Math.Max(0, Math.Min(1, (double)(x - track.Left) / track.Width));
            return minimum + (int)Math.Round(share * (maximum - minimum));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle track = trackArea();
            int middle = ClientSize.Height / 2;
            using (Pen line = new Pen(TrackLineColor, 3))
                g.DrawLine(line, track.Left, middle, track.Right, middle);
            using (Pen tick = new Pen(TickColor))
                for (int t = minimum; TickFrequency > 0 && t <= maximum; t += TickFrequency)
                    g.DrawLine(tick, xOf(t), middle + trackerSize.Height / 2 + 2, xOf(t), middle + trackerSize.Height / 2 + 6);
            // The tracker is centred on the value's x and on the control's middle line.
            Rectangle tracker = new Rectangle(xOf(trackValue) - trackerSize.Width / 2, middle - trackerSize.Height / 2, trackerSize.Width, trackerSize.Height);
            using (Brush fill = new SolidBrush(TrackerColor))
                g.FillRectangle(fill, tracker);
            using (Pen border = new Pen(ForeColor))
                g.DrawRectangle(border, tracker);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any button takes the focus so the keys work afterwards, but only the left button
            // starts a drag and jumps the value to the click.
            Focus();
            dragging = e.Button == MouseButtons.Left;
            if (dragging)
                Value = valueAt(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
                Value = valueAt(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Windows Forms normally uses the arrow keys to move focus between controls; claiming
            // them as input keys sends them to OnKeyDown instead.
            return keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                // Left and Down lower the value, and Right and Up raise it. The setter clamps, so
                // a step past an end stops there, and no event is raised when the value is already
                // at that end.
                case Keys.Left: case Keys.Down: Value = trackValue - SmallChange; break;
                case Keys.Right: case Keys.Up: Value = trackValue + SmallChange; break;
                case Keys.PageDown: Value = trackValue - LargeChange; break;
                case Keys.PageUp: Value = trackValue + LargeChange; break;
                case Keys.Home: Value = minimum; break;
                case Keys.End: Value = maximum; break;
            }
        }
    }
}
