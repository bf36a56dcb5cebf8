/*
 * Shows a maximized splash form with a person box and a column of disabled image buttons, then
 * builds and shows the main CalnenoForm on the first timer tick. The constructor runs the designer
 * setup, removes the title, menu and window boxes, and assigns the disabled-state button images by
 * screen DPI. Only after that does it start the timer. A Windows Forms timer ticks through the UI
 * message loop, so the main form is created only after this constructor has returned and messages
 * are being pumped.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Elvotra.business.util;
using AlphaMobileControls;

namespace Elvotra
{
    public class LaunchScreen : AlphaForm
    {
        /// <summary>
        /// Holds the main form created on the first tick; null until then.
        /// </summary>
        private CalnenoForm calnenoForm;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private ComboBox personBox;
        private Label label1;
        private AlphaImageButton addFood;
        private AlphaImageButton addExercise;
        private AlphaImageButton pbGoals;
        private AlphaImageButton pbSettings;
        private AlphaImageButton pbExit;
        private AlphaImageButton pbAbout;
        private Timer timer1;

        public LaunchScreen()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Clears the designer's title and menu and hides the control, minimize and maximize
            // boxes so the maximized form fills the screen without a caption.
            this.Text = string.Empty;
            this.Menu = null;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;
            // Every button is created with Enabled false, so the DisabledBackgroundImage set here
            // is the picture each one actually shows.
            loadButtons();
            // Started last so the tick that creates the main form follows the full construction of
            // this screen.
            timer1.Enabled = true;
        }
        private void loadButtons()
        {
            int dpi = DpiHelper.dpi;
            // At exactly 96 dpi and above 96 dpi the images come from the images/small folder
            // under the startup path; below 96 dpi no button receives an image.
            if (dpi == Constants.dpi96)
            {
                this.addFood.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfooddisabled.png");
                addExercise.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addexercisedisabled.png");
                pbGoals.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addgoalsdisabled.png");
                pbSettings.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsdisabled.png");
                pbSettings.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsdisabled.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitdisabled.png");
                pbAbout.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/aboutdisabled.png");

            }
            else if (dpi > Constants.dpi96)
            {
                this.addFood.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfooddisabled.png");
                addExercise.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addexercisedisabled.png");
                pbGoals.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addgoalsdisabled.png");
                pbSettings.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsdisabled.png");
                pbSettings.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsdisabled.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitdisabled.png");
                pbAbout.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/aboutdisabled.png");

            }


        }

        private void LaunchScreen_Load(object sender, EventArgs e)
        {



        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            
            
            this.personBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            
            
            this.addFood = new AlphaMobileControls.AlphaImageButton();
            this.addExercise = new AlphaMobileControls.AlphaImageButton();
            this.pbGoals = new AlphaMobileControls.AlphaImageButton();
            this.pbSettings = new AlphaMobileControls.AlphaImageButton();
            this.pbExit = new AlphaMobileControls.AlphaImageButton();
            this.pbAbout = new AlphaMobileControls.AlphaImageButton();
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // personBox
            // 
            this.personBox.Enabled = false;
            this.personBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.personBox.Location = new System.Drawing.Point(83, 13);
            this.personBox.Name = "personBox";
            this.personBox.Size = new System.Drawing.Size(151, 27);
            this.personBox.TabIndex = 16;
            
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.SystemColors.Window;
            this.label1.Location = new System.Drawing.Point(13, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 28);
            this.label1.Text = "Person";
            
            
            
            this.addFood.Enabled = false;
            this.addFood.Location = new System.Drawing.Point(45, 46);
            this.addFood.Name = "addFood";
            this.addFood.Size = new System.Drawing.Size(150, 50);
            this.addFood.TabIndex = 20;
            
            this.addExercise.Enabled = false;
            this.addExercise.Location = new System.Drawing.Point(45, 104);
            this.addExercise.Name = "addExercise";
            this.addExercise.Size = new System.Drawing.Size(150, 50);
            this.addExercise.TabIndex = 21;
            
            this.pbGoals.Enabled = false;
            this.pbGoals.Location = new System.Drawing.Point(45, 162);
            this.pbGoals.Name = "pbGoals";
            this.pbGoals.Size = new System.Drawing.Size(150, 50);
            this.pbGoals.TabIndex = 22;
            
            this.pbSettings.Enabled = false;
            this.pbSettings.Location = new System.Drawing.Point(45, 222);
            this.pbSettings.Name = "pbSettings";
            this.pbSettings.Size = new System.Drawing.Size(150, 50);
            this.pbSettings.TabIndex = 23;

            this.pbExit.Enabled = false;
            this.pbExit.Location = new System.Drawing.Point(13, 285);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(75, 32);
            this.pbExit.TabIndex = 27;

            this.pbAbout.Enabled = false;
            this.pbAbout.Location = new System.Drawing.Point(159, 285);
            this.pbAbout.Name = "pbAbout";
            this.pbAbout.Size = new System.Drawing.Size(76, 32);
            this.pbAbout.TabIndex = 28;
            this.pbAbout.Click += new System.EventHandler(this.pbAbout_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // LaunchScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(64,64,64);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pbAbout);
            this.Controls.Add(this.pbExit);
            this.Controls.Add(this.pbSettings);
            this.Controls.Add(this.pbGoals);
            this.Controls.Add(this.addExercise);
            this.Controls.Add(this.addFood);
            this.Controls.Add(this.personBox);
            this.Controls.Add(this.label1);
            this.Location = new Point(0, 0);
            this.Name = "LaunchScreen";
            this.Text = "Calneno";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.LaunchScreen_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void timer1_Tick_1(object sender, EventArgs e)
        {

            // Disabled first so the main form is built only once instead of on every tick.
            timer1.Enabled = false;
            // The wait cursor stays up while CalnenoForm is constructed and shown.
            Cursor.Current = Cursors.WaitCursor;
            calnenoForm = new CalnenoForm();
            calnenoForm.Show();
            // Reset the cursor to the default for all controls.
            Cursor.Current = Cursors.Default;
        }

        private void pbAbout_Click(object sender, EventArgs e)
        {

        }

    }
}
