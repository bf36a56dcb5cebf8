/*
 * Shows a full-screen screen asking whether to use the app online or offline, with three image
 * buttons and a progress bar. InitializeComponent builds the controls with null background images
 * and wires the click and Load handlers. The Load handler then removes the caption and maximizes
 * the form before loading each button's images from the startup folder. pbDecide's click closes
 * the form, and pbOffline's click advances the progress bar by 10.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AlphaMobileControls;
using Bornander.UI.ProgressBar;
using ProgressBar = Bornander.UI.ProgressBar.ProgressBar;
using Elvotra.business.util;

namespace Elvotra
{
    /// <summary>
    /// Choice screen for online or offline use. The three buttons get their images at load time,
    /// not from the designer.
    /// </summary>
    public class EntryForm : AlphaForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its Click is wired to alphaImageButton1_Click, not pbOnline_Click, so a tap runs an
        /// empty handler.
        /// </summary>
        private AlphaImageButton pbOnline;
        /// <summary>
        /// Its Click is wired to pbOffline_Click_1, the handler that advances progressBar3.
        /// </summary>
        private AlphaImageButton pbOffline;
        private AlphaImageButton pbDecide;
        /// <summary>
        /// Set up with a 0 to 100 range starting at 0. Its background, foreground and overlay
        /// pictures come from the form's embedded resources.
        /// </summary>
        private ProgressBar progressBar3;

        public EntryForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Runs from the Load event wired in InitializeComponent, after the designer has placed
        /// every button with a null background image.
        /// </summary>
        private void EntryForm_Load(object sender, EventArgs e)
        {
            // Clearing the title, menu and control box and maximizing lets the form take the whole
            // screen.
            this.Text = string.Empty;
            this.Menu = null;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;
            

            // Each button needs normal, pressed and disabled images. Paths are relative to the
            // startup folder, so images/small must ship beside the executable.
            this.pbOnline.BackgroundImage = AlphaImage.CreateFromFile(Utilities.getStartupPath() + "/images/small/online.png");
            this.pbOnline.ActiveBackgroundImage = AlphaImage.CreateFromFile(Utilities.getStartupPath() + "/images/small/onlineclicked.png");
            this.pbOnline.DisabledBackgroundImage = AlphaImage.CreateFromFile(Utilities.getStartupPath() + "/images/small/onlinedisabled.png");
            
            this.pbOffline.BackgroundImage = AlphaImage.CreateFromFile(Utilities.getStartupPath() + "/images/small/offline.png");
            this.pbOffline.ActiveBackgroundImage = AlphaImage.CreateFromFile(Utilities.getStartupPath() + "/images/small/offlineclicked.png");
            this.pbOffline.DisabledBackgroundImage = AlphaImage.CreateFromFile(Utilities.getStartupPath() + "/images/small/offlinedisabled.png");


            this.pbDecide.BackgroundImage = AlphaImage.CreateFromFile(Utilities.getStartupPath() + "/images/small/decide.png");
            this.pbDecide.ActiveBackgroundImage = AlphaImage.CreateFromFile(Utilities.getStartupPath() + "/images/small/decideclicked.png");
            this.pbDecide.DisabledBackgroundImage = AlphaImage.CreateFromFile(Utilities.getStartupPath() + "/images/small/decidedisabled.png");

        }


        private void pbOnline_Click(object sender, EventArgs e)
        {

        }

        private void alphaImageButton1_Click(object sender, EventArgs e)
        {
        }

        private void pbOffline_Click(object sender, EventArgs e)
        {
            
        }

        private void pbDecide_Click(object sender, EventArgs e)
        {
            // Any exception from Close is discarded, so this click never raises an error.
            try
            {
                // Of the handlers wired in InitializeComponent, only this one closes the form.
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        private void calProgress_GotFocus(object sender, EventArgs e)
        {

        }

        private void progressBar3_GotFocus(object sender, EventArgs e)
        {

        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true. base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryForm));
            this.label1 = new System.Windows.Forms.Label();
            this.pbOnline = new AlphaMobileControls.AlphaImageButton();
            pbOffline = new AlphaImageButton();
            pbDecide = new AlphaImageButton();
            progressBar3 = new ProgressBar();
            SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(23, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(191, 71);
            this.label1.Text = "Would you like to use Elvotra Online or Offline?";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pbOnline
            // 
            this.pbOnline.BackgroundImage = null;
            this.pbOnline.Location = new System.Drawing.Point(48, 81);
            this.pbOnline.Name = "pbOnline";
            this.pbOnline.Size = new System.Drawing.Size(150, 50);
            this.pbOnline.TabIndex = 4;
            this.pbOnline.Click += new System.EventHandler(this.alphaImageButton1_Click);
            pbOffline.BackgroundImage = null;
            pbOffline.Location = new System.Drawing.Point(48, 143);
            pbOffline.Name = "pbOffline";
            pbOffline.Size = new System.Drawing.Size(150, 50);
            pbOffline.TabIndex = 8;
            pbOffline.Click += new System.EventHandler(this.pbOffline_Click_1);
            // 
            // pbDecide
            // 
            this.pbDecide.BackgroundImage = null;
            this.pbDecide.Location = new System.Drawing.Point(48, 208);
            this.pbDecide.Name = "pbDecide";
            this.pbDecide.Size = new System.Drawing.Size(150, 50);
            this.pbDecide.TabIndex = 9;
            this.pbDecide.Click += new System.EventHandler(this.pbDecide_Click);
            // 
            // progressBar3
            // 
            progressBar3.BackgroundDrawMethod = ProgressBar.DrawMethod.Stretch;
            progressBar3.BackgroundLeadingSize = 12;
            progressBar3.BackgroundPicture = ((Image)(resources.GetObject("progressBar3.BackgroundPicture")));
            progressBar3.BackgroundTrailingSize = 12;
            progressBar3.ForegroundDrawMethod = ProgressBar.DrawMethod.Stretch;
            progressBar3.ForegroundLeadingSize = 12;
            progressBar3.ForegroundPicture = ((Image)(resources.GetObject("progressBar3.ForegroundPicture")));
            progressBar3.ForegroundTrailingSize = 12;
            progressBar3.Location = new Point(27, 264);
            progressBar3.Marquee = ProgressBar.MarqueeStyle.TileWrap;
            progressBar3.MarqueeWidth = 10;
            progressBar3.Maximum = 100;
            progressBar3.Minimum = 0;
            progressBar3.Name = "progressBar3";
            progressBar3.OverlayDrawMethod = ProgressBar.DrawMethod.Stretch;
            progressBar3.OverlayLeadingSize = 12;
            progressBar3.OverlayPicture = ((Image)(resources.GetObject("progressBar3.OverlayPicture")));
            progressBar3.OverlayTrailingSize = 12;
            progressBar3.Size = new Size(187, 21);
            progressBar3.Type = ProgressBar.BarType.Progress;
            progressBar3.Value = 0;
            // 
            // EntryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(64,64,64);
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.progressBar3);
            this.Controls.Add(this.pbDecide);
            this.Controls.Add(this.pbOffline);
            this.Controls.Add(this.pbOnline);
            this.Controls.Add(this.label1);
            this.Name = "EntryForm";
            this.Text = "EntryForm";
            this.Load += new System.EventHandler(this.EntryForm_Load);
            ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Each tap on pbOffline lands here through the handler wired in InitializeComponent.
        /// </summary>
        private void pbOffline_Click_1(object sender, EventArgs e)
        {
            // Each tap adds 10 on the 0 to 100 range, so ten taps from zero reach the Maximum.
            progressBar3.Value= this.progressBar3.Value+10;
        }
    }
}
