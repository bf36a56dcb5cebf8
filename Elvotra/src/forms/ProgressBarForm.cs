/*
 * Shows a small "Loading" window with no control box, holding one image-based progress bar in
 * marquee mode. The constructor first calls InitializeComponent, which creates the bar and timer,
 * loads the bar images from the form's resources and wires the tick handler. Only after that can
 * it reset the bar's settings and start the timer. Each timer tick moves the marquee one step, so
 * the animation runs only while the timer is enabled. Dispose releases the timer along with the
 * form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Bornander.UI.ProgressBar;

namespace Elvotra.forms
{
    /// <summary>
    /// Loading screen that shows a marquee progress bar animated by a timer.
    /// </summary>
    public class ProgressBarForm : AlphaMobileControls.AlphaForm 
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private Bornander.UI.ProgressBar.ProgressBar progressBar10;
        private System.Windows.Forms.Timer timer1;

        public ProgressBarForm()
        {
            // The designer setup runs first, so the settings below replace its values. For
            // example, the bar width becomes 188 instead of 239, and Type becomes Marquee.
            InitializeComponent();

            // The background and foreground images are loaded in InitializeComponent; these
            // settings choose how they are drawn along the bar.
            progressBar10.BackgroundDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Tile;
            progressBar10.BackgroundLeadingSize = 0;
            progressBar10.BackgroundTrailingSize = 0;
            progressBar10.ForegroundDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Tile;
            progressBar10.ForegroundLeadingSize = 0;
            progressBar10.ForegroundTrailingSize = 0;
            progressBar10.Marquee = Bornander.UI.ProgressBar.ProgressBar.MarqueeStyle.TileWrap;
            progressBar10.MarqueeWidth = 10;
            progressBar10.Maximum = 100;
            progressBar10.Minimum = 0;
            this.progressBar10.Name = "progressBar10";
            progressBar10.OverlayDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Stretch;
            progressBar10.OverlayLeadingSize = 0;
            progressBar10.OverlayPicture = null;
            progressBar10.OverlayTrailingSize = 0;
            // The bar sits at x = -1, so at 188 wide it covers x from -1 to 186 of the 240-wide
            // client area.
            this.progressBar10.Size = new System.Drawing.Size(188, 42);
            this.progressBar10.TabIndex = 15;
            progressBar10.Type = Bornander.UI.ProgressBar.ProgressBar.BarType.Marquee;
            progressBar10.Value = 0;
            // At a 20 ms interval the timer ticks about 50 times a second, and each tick calls
            // MarqueeUpdate, which InitializeComponent has subscribed.
            this.timer1.Enabled = true;
            this.timer1.Interval = 20;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // A Windows Forms timer raises Tick on the UI thread, so the bar can be redrawn here
            // directly.
            this.progressBar10.MarqueeUpdate();
        }

        private void progressBar10_GotFocus(object sender, System.EventArgs e)
        {

        }

        private void ProgressBarForm_Load(object sender, System.EventArgs e)
        {

        }

        private void progressBar8_GotFocus(object sender, System.EventArgs e)
        {

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Nothing in this class ever assigns components, so this null check keeps Dispose from
            // calling into null. The timer belongs to no container: it is stopped and disposed here.
            if( disposing && components != null)
            {
                components.Dispose();
            }
            if( disposing )
            {
                timer1.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressBarForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.timer1 = new System.Windows.Forms.Timer();
            this.progressBar10 = new Bornander.UI.ProgressBar.ProgressBar();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // progressBar10
            // 
            progressBar10.BackgroundLeadingSize = 0;
            progressBar10.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar10.BackgroundPicture")));
            progressBar10.BackgroundTrailingSize = 0;
            progressBar10.ForegroundLeadingSize = 0;
            progressBar10.ForegroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar10.ForegroundPicture")));
            progressBar10.ForegroundTrailingSize = 0;
            this.progressBar10.Location = new System.Drawing.Point(-1, 2);
            progressBar10.MarqueeWidth = 10;
            progressBar10.Maximum = 100;
            progressBar10.Minimum = 0;
            this.progressBar10.Name = "progressBar10";
            progressBar10.OverlayLeadingSize = 0;
            progressBar10.OverlayPicture = null;
            progressBar10.OverlayTrailingSize = 0;
            this.progressBar10.Size = new System.Drawing.Size(239, 42);
            progressBar10.Value = 0;
            this.progressBar10.GotFocus += new System.EventHandler(this.progressBar10_GotFocus);
            // 
            // ProgressBarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 45);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar10);
            this.Name = "ProgressBarForm";
            this.Text = "Loading";
            this.Load += new System.EventHandler(this.ProgressBarForm_Load);
            this.ResumeLayout( false );

		}
		#endregion

	}
}
