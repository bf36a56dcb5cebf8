/*
 * Shows the licence text from the eula resource in a scrolling multiline box above two image
 * buttons. The constructor creates the controls, strips the caption and menu, loads the text and
 * then loads the button images for the screen's dpi. Accept opens SetupProfile modally and closes
 * this form only after profile setup returns. Exit ends the process with code 0, so accepting is
 * the only way on to the rest of the program.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Elvotra.business.util;
using AlphaMobileControls;
using Calendar;
using System.ComponentModel;


namespace Elvotra
{
    /// <summary>
    /// Shows the licence text. Accepting opens profile setup, while exiting ends the application.
    /// </summary>
    public class EulaForm : AlphaForm
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private TextBox textBox1;
        private AlphaImageButton pbAccept;
        private AlphaImageButton pbExit;

        /// <summary>
        /// InitializeComponent must come first, since setEula and loadButtons write to the text box
        /// and buttons it creates.
        /// </summary>
        public EulaForm()
        {
            InitializeComponent();

            // With no title, menu or control box, the form can only be left through the Accept and
            // Exit buttons.
            this.Text = string.Empty;
            this.Menu = null;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            setEula();
            loadButtons();
        }

        /// <summary>
        /// An exact match with Constants.dpi96 gets the small images, anything higher gets the
        /// large ones and anything lower gets none. File names differ between the two sets, for
        /// example "acceptsmall.png" against "accept_large.png" and "exitsmall.png" against
        /// "largeexit.png", so each path must match the deployed file.
        /// </summary>
        private void loadButtons()
        {
            int dpi = DpiHelper.dpi;
            if (dpi == Constants.dpi96 )
            {
                pbAccept.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/acceptsmall.png");
                pbAccept.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/acceptsmallclicked.png");
                pbAccept.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/acceptsmalldisabled.png");

                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitsmall.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitsmallclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitsmalldisabled.png");
            }
            else if (dpi > Constants.dpi96)
            {
                pbAccept.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/accept_large.png");
                pbAccept.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/accept_largeclicked.png");
                pbAccept.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/accept_largedisabled.png");

                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeexit.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeexitclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeexitdisabled.png");
            }
        }

        private void setEula()
        {
            // The licence text comes from the embedded eula resource.
            String aEula = Properties.Resources.eula;
            textBox1.Text = aEula;
        }

        private void label1_ParentChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The Exit button's Click is subscribed to pbExit_Click_1 in InitializeComponent, not to
        /// this method.
        /// </summary>
        private void pbExit_Click(object sender, EventArgs e)
        {

        }

        private void pbSettings_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// SetupProfile is disposed right after ShowDialog returns, because a modal form is hidden,
        /// not disposed, when it closes.
        /// </summary>
        private void pbAccept_Click(object sender, EventArgs e)
        {
            // The wait cursor covers only the construction of SetupProfile. It is reset before
            // ShowDialog, which blocks until profile setup is closed.
            Cursor.Current = Cursors.WaitCursor;
            SetupProfile aProfile = new SetupProfile();
            Cursor.Current = Cursors.Default;
            aProfile.ShowDialog();
            aProfile.Dispose();
            aProfile = null;
            // This form closes only after profile setup returns.
            this.Close();
        }

        private void pbExit_Click_1(object sender, EventArgs e)
        {
            // Ends the whole program at once. Application.Exit, called inside this dialog's own
            // message loop, ends only that loop under Mono and leaves the program running.
            Environment.Exit(0);
        }

        /// <summary>
        /// Releases the designer container when it is set, then hands over to the base form's
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.textBox1 = new TextBox();
            this.pbAccept = new AlphaImageButton();
            this.pbExit = new AlphaImageButton();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.textBox1.ForeColor = System.Drawing.Color.White;
            this.textBox1.Location = new System.Drawing.Point(7, 9);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(232, 267);
            this.textBox1.TabIndex = 2;
            // 
            // pbAccept
            // 
            this.pbAccept.Location = new System.Drawing.Point(162, 282);
            this.pbAccept.Name = "pbAccept";
            this.pbAccept.Size = new System.Drawing.Size(75, 30);
            this.pbAccept.TabIndex = 126;
            this.pbAccept.Click += new System.EventHandler(this.pbAccept_Click);
            // 
            // pbExit
            // 
            this.pbExit.Location = new System.Drawing.Point(7, 282);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(75, 30);
            this.pbExit.TabIndex = 127;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click_1);
            // 
            // EulaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.pbExit);
            this.Controls.Add(this.pbAccept);
            this.Controls.Add(this.textBox1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "EulaForm";
            this.Text = "AboutForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
