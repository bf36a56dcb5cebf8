/*
 * Shows a compact calorie gauge for the active person. One bar fills toward the goal, a second
 * fills with the calories eaten beyond the goal, and a label shows the calories left, colored by
 * how near the total is to the goal. setMax sizes both bars from a goal, either passed in or read
 * from the active person through Mediator. updateProgressBar then reads the active day's total and
 * the goal, and sets the bar values, the label text and its color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elvotra.business.util;
using Bornander.UI.ProgressBar;

namespace Elvotra
{
    /// <summary>
    /// Shows calories eaten against the goal in progressBar3 and any calories over the goal in
    /// progressBar1.
    /// </summary>
    public class progressPanel : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private Bornander.UI.ProgressBar.ProgressBar progressBar1;
        private Label lblRemaining;
        private Label label1;
        private Bornander.UI.ProgressBar.ProgressBar progressBar3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bar images come from the control's resource file through ComponentResourceManager.
        /// Until setMax runs, the goal bar spans 0 to 100 and the overshoot bar spans 0 to 500.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(progressPanel));
            this.progressBar1 = new Bornander.UI.ProgressBar.ProgressBar();
            this.lblRemaining = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar3 = new Bornander.UI.ProgressBar.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.BackgroundDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Stretch;
            this.progressBar1.BackgroundLeadingSize = 12;
            this.progressBar1.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar1.BackgroundPicture")));
            this.progressBar1.BackgroundTrailingSize = 12;
            this.progressBar1.ForegroundDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Stretch;
            this.progressBar1.ForegroundLeadingSize = 12;
            this.progressBar1.ForegroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar1.ForegroundPicture")));
            this.progressBar1.ForegroundTrailingSize = 12;
            this.progressBar1.Location = new System.Drawing.Point(160, 32);
            this.progressBar1.Marquee = Bornander.UI.ProgressBar.ProgressBar.MarqueeStyle.TileWrap;
            this.progressBar1.MarqueeWidth = 10;
            this.progressBar1.Maximum = 500;
            this.progressBar1.Minimum = 0;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.OverlayDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Stretch;
            this.progressBar1.OverlayLeadingSize = 12;
            this.progressBar1.OverlayPicture = ((System.Drawing.Image)(resources.GetObject("progressBar1.OverlayPicture")));
            this.progressBar1.OverlayTrailingSize = 12;
            this.progressBar1.Size = new System.Drawing.Size(64, 21);
            this.progressBar1.Type = Bornander.UI.ProgressBar.ProgressBar.BarType.Progress;
            this.progressBar1.Value = 0;
            // 
            // lblRemaining
            // 
            this.lblRemaining.ForeColor = System.Drawing.Color.White;
            this.lblRemaining.Location = new System.Drawing.Point(55, 9);
            this.lblRemaining.Name = "lblRemaining";
            this.lblRemaining.Size = new System.Drawing.Size(169, 18);
            this.lblRemaining.ParentChanged += new System.EventHandler(this.lblRemaining_ParentChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(4, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 20);
            this.label1.Text = "Calories";
            // 
            // progressBar3
            // 
            this.progressBar3.BackgroundDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Stretch;
            this.progressBar3.BackgroundLeadingSize = 12;
            this.progressBar3.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar3.BackgroundPicture")));
            this.progressBar3.BackgroundTrailingSize = 12;
            this.progressBar3.ForegroundDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Stretch;
            this.progressBar3.ForegroundLeadingSize = 12;
            this.progressBar3.ForegroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar3.ForegroundPicture")));
            this.progressBar3.ForegroundTrailingSize = 12;
            this.progressBar3.Location = new System.Drawing.Point(4, 32);
            this.progressBar3.Marquee = Bornander.UI.ProgressBar.ProgressBar.MarqueeStyle.TileWrap;
            this.progressBar3.MarqueeWidth = 10;
            this.progressBar3.Maximum = 100;
            this.progressBar3.Minimum = 0;
            this.progressBar3.Name = "progressBar3";
            this.progressBar3.OverlayDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Stretch;
            this.progressBar3.OverlayLeadingSize = 12;
            this.progressBar3.OverlayPicture = ((System.Drawing.Image)(resources.GetObject("progressBar3.OverlayPicture")));
            this.progressBar3.OverlayTrailingSize = 12;
            this.progressBar3.Size = new System.Drawing.Size(156, 21);
            this.progressBar3.Type = Bornander.UI.ProgressBar.ProgressBar.BarType.Progress;
            this.progressBar3.Value = 0;
            // 
            // progressPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblRemaining);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar3);
            this.Name = "progressPanel";
            this.Size = new System.Drawing.Size(231, 60);
            this.ResumeLayout(false);

        }

        public progressPanel()
        {
            InitializeComponent();
            // This is set after InitializeComponent, which would otherwise replace it with the
            // foreground picture from the resources.
            progressBar1.ForegroundPicture = global::Elvotra.Properties.Resources.vista_foregroundred;
        }

        private void label1_ParentChanged(object sender, EventArgs e)
        {
           
        }

        private void lblRemaining_ParentChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Sets both maxima from a calorie count given by the caller, without reading any person or
        /// goal.
        /// </summary>
        public void setMax(int calories)
        {
            this.progressBar3.Maximum = calories;
            // The overshoot bar spans a quarter of the goal, using integer division: 2002 gives
            // 500.
            this.progressBar1.Maximum = calories / 4;
        }

        public void updateProgressBar()
        {
            // Expects an active person with an active goal. Example: goal 2000 and 2300 eaten give
            // "-300.00 KCal remaining" in red, with an overshoot of 300 out of 500.
            Person person = Mediator.getActivePerson();
            double calories = person.getActiveDay().TotalCalories;
            Goal goal = person.getActiveGoal();
            // Convert.ToInt32 rounds to the nearest whole number, and halves go to the even
            // neighbour, so 1999.5 becomes 2000 and 2000.5 also becomes 2000.
            progressBar3.Value = Convert.ToInt32(calories);
            // The number uses the current culture's decimal separator. For a goal of 2000 with
            // 1500 eaten, the label reads 500.00 KCal remaining.
            lblRemaining.Text = String.Format("{0:0.00}",(goal.getCalories() - calories)) + " KCal remaining";
            // A maximum of 0 gives infinity, which shows red. With nothing eaten it gives NaN,
            // which matches no branch and keeps the previous color.
            double i = calories / progressBar3.Maximum;
            // The ratio is taken against progressBar3.Maximum, not against the goal, so the two
            // agree only after setMax has run for the current goal. 1500 of 2000 gives 0.75, which
            // is yellow, and 1400 gives 0.7, which stays white.
            if (i < 0.75)
            {
                lblRemaining.ForeColor = Color.White;
            }
            else if (i >= 0.75 && i < 1.0)
            {
                lblRemaining.ForeColor = Color.Yellow;
            }
            else if (i >= 1.0)
            {
                lblRemaining.ForeColor = Color.Red;
            }
            // Below the goal the overshoot bar is set to zero, and at or above the goal it holds
            // the excess. For example, 2100 eaten against a goal of 2000 gives 100 out of a
            // maximum of 500.
            progressBar1.Value = (calories < goal.getCalories()) ? 0 : Convert.ToInt32(calories - goal.getCalories());
        }

        internal void setMax()
        {
            // Calling this before updateProgressBar keeps the color ratio in step with the goal
            // that the overshoot calculation uses.
            Person p = Mediator.getActivePerson();
            Goal g = p.getActiveGoal();
            // With no active goal, the earlier maxima are left unchanged.
            if (g == null)
                return;
            int calories = g.getCalories();
            this.progressBar3.Maximum = calories;
            this.progressBar1.Maximum = calories / 4;
        }
    }
}
