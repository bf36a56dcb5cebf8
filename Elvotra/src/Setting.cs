/*
 * Builds a full-screen menu form made of image buttons. InitializeComponent creates and positions
 * the buttons and wires their Click events. The constructor then removes the title and menu bar,
 * and loadButtons chooses small or large images from the screen dpi. The goal, settings and
 * profile buttons each open a dialog modally, wait for it to close and then dispose it, while the
 * back button closes this form. The sync handler builds a fixed XML report, parses it into an
 * XmlDocument and passes it to a web service call, but the constructor disables that button.
 */
using System;
using System.Windows.Forms;
using Elvotra.business.util;
using Microsoft.Win32;
using System.ComponentModel;
using Elvotra.Properties;
using System.Drawing;
using AlphaMobileControls;


namespace Elvotra
{
    /// <summary>
    /// Menu screen whose buttons open the goal, detailed settings and profile dialogs, plus a sync
    /// button that uploads a sample report.
    /// </summary>
    public class Setting : AlphaForm
    {
        private IContainer components;
        private MainMenu mainMenu1;
        private AlphaImageButton pbExit;
        private AlphaImageButton pbProfile;
        private AlphaImageButton pbSettings;
        private AlphaImageButton pbGoal;
        private AlphaImageButton pbDelete;
        private AlphaImageButton pbUpdateQuantity;
        private AlphaImageButton pbBreakfast;
        private AlphaImageButton pbSync;
        private AlphaImageButton alphaImageButton1;

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // form is disposed.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the nine buttons and sets each one's position, size, tab index and click
        /// handler, then adds five of them to the form. SuspendLayout and ResumeLayout(false) stop
        /// the form from laying itself out after every single property change. With
        /// AutoScaleMode.Dpi and a base of 96 dpi, the whole layout, including the 240 by 320
        /// client area, is scaled by the device dpi divided by 96. At 192 dpi every position and
        /// size is doubled.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pbExit = new AlphaMobileControls.AlphaImageButton();
            this.pbProfile = new AlphaMobileControls.AlphaImageButton();
            this.pbSettings = new AlphaMobileControls.AlphaImageButton();
            this.pbGoal = new AlphaMobileControls.AlphaImageButton();
            this.pbDelete = new AlphaMobileControls.AlphaImageButton();
            this.pbUpdateQuantity = new AlphaMobileControls.AlphaImageButton();
            this.pbBreakfast = new AlphaMobileControls.AlphaImageButton();
            this.pbSync = new AlphaMobileControls.AlphaImageButton();
            this.alphaImageButton1 = new AlphaMobileControls.AlphaImageButton();
            this.SuspendLayout();
            // 
            // pbExit
            // 
            this.pbExit.Location = new System.Drawing.Point(80, 288);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(75, 30);
            this.pbExit.TabIndex = 156;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click_1);
            // 
            // pbProfile
            // 
            this.pbProfile.Location = new System.Drawing.Point(49, 137);
            this.pbProfile.Name = "pbProfile";
            this.pbProfile.Size = new System.Drawing.Size(140, 35);
            this.pbProfile.TabIndex = 159;
            this.pbProfile.Click += new System.EventHandler(this.pbBreakfast_Click);
            // 
            // pbSettings
            // 
            this.pbSettings.Location = new System.Drawing.Point(51, 92);
            this.pbSettings.Name = "pbSettings";
            this.pbSettings.Size = new System.Drawing.Size(140, 35);
            this.pbSettings.TabIndex = 158;
            this.pbSettings.Click += new System.EventHandler(this.pbUpdateQuantity_Click_1);
            // 
            // pbGoal
            // 
            this.pbGoal.Location = new System.Drawing.Point(51, 47);
            this.pbGoal.Name = "pbGoal";
            this.pbGoal.Size = new System.Drawing.Size(140, 35);
            this.pbGoal.TabIndex = 157;
            this.pbGoal.Click += new System.EventHandler(this.pbDelete_Click_1);
            // 
            // pbDelete
            // 
            this.pbDelete.Location = new System.Drawing.Point(51, 98);
            this.pbDelete.Name = "pbDelete";
            this.pbDelete.Size = new System.Drawing.Size(140, 35);
            this.pbDelete.TabIndex = 157;
            this.pbDelete.Click += new System.EventHandler(this.pbDelete_Click_1);
            // 
            // pbUpdateQuantity
            // 
            this.pbUpdateQuantity.Location = new System.Drawing.Point(51, 143);
            this.pbUpdateQuantity.Name = "pbUpdateQuantity";
            this.pbUpdateQuantity.Size = new System.Drawing.Size(140, 35);
            this.pbUpdateQuantity.TabIndex = 158;
            this.pbUpdateQuantity.Click += new System.EventHandler(this.pbUpdateQuantity_Click_1);
            // 
            // pbBreakfast
            // 
            this.pbBreakfast.Location = new System.Drawing.Point(49, 137);
            this.pbBreakfast.Name = "pbBreakfast";
            this.pbBreakfast.Size = new System.Drawing.Size(140, 35);
            this.pbBreakfast.TabIndex = 159;
            this.pbBreakfast.Click += new System.EventHandler(this.pbBreakfast_Click);
            // 
            // pbSync
            // 
            this.pbSync.Location = new System.Drawing.Point(49, 183);
            this.pbSync.Name = "pbSync";
            this.pbSync.Size = new System.Drawing.Size(140, 35);
            this.pbSync.TabIndex = 160;
            this.pbSync.Click += new System.EventHandler(this.alphaImageButton1_Click_1);
            // 
            // alphaImageButton1
            // 
            this.alphaImageButton1.Location = new System.Drawing.Point(49, 221);
            this.alphaImageButton1.Name = "alphaImageButton1";
            this.alphaImageButton1.Size = new System.Drawing.Size(140, 35);
            this.alphaImageButton1.TabIndex = 160;
            // 
            // Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.pbSync);
            this.Controls.Add(this.pbProfile);
            this.Controls.Add(this.pbSettings);
            this.Controls.Add(this.pbGoal);
            this.Controls.Add(this.pbExit);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Setting";
            this.Text = "Setting";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Every step after InitializeComponent reads or overrides a control or property that
        /// InitializeComponent has just created or set.
        /// </summary>
        public Setting()
        {
            InitializeComponent();
            
            // These must follow InitializeComponent, which sets Text to "Setting" and would
            // otherwise leave that title showing.
            this.Text = string.Empty;
            // Clearing Menu removes the menu bar, and ControlBox false removes the title-bar
            // buttons, so the user leaves this screen with the back button, whose handler calls
            // Close.
            this.Menu = null;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;
            // This has to run after InitializeComponent, because the buttons only exist from that
            // point on.
            loadButtons();
            // The button is disabled after its images are loaded, so it shows its disabled image
            // and its upload handler cannot fire from a tap.
            this.pbSync.Enabled = false;
     
        }

        /// <summary>
        /// The wait cursor covers only the construction of the AddUpdateGoal dialog and is cleared
        /// before the dialog appears.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AddUpdateGoal addUpdateGoal = new AddUpdateGoal();
            // The cursor is reset before ShowDialog, which blocks until the dialog closes;
            // otherwise the wait cursor would stay over the dialog.
            Cursor.Current = Cursors.Default;
            addUpdateGoal.ShowDialog();
            // A form closed after ShowDialog is hidden rather than disposed, so Dispose is called
            // here to release the dialog and its controls.
            addUpdateGoal.Dispose();
            addUpdateGoal = null;
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            
            
        }

        private void btnProfile_Click(object sender, EventArgs e)
        {
            // Follows the same show, wait and dispose sequence as the goal handler, but without a
            // wait cursor.
            Profile profile = new Profile();
            profile.ShowDialog();
            profile.Dispose();
            profile = null;
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing this form also ends any ShowDialog call that opened it, so the caller
            // continues from that point.
            this.Close();
        }

        private void pbExit_Click(object sender, EventArgs e)
        {
            
        }

        private void pbExit_Click_1(object sender, EventArgs e)
        {
            // This is the handler wired to pbExit. If this form was opened with ShowDialog, the
            // caller's ShowDialog returns as soon as the form closes.
            this.Close();
        }



        /// <summary>
        /// Sets the normal, pressed and disabled images for each button. Exactly 96 dpi gets the
        /// small set, and every higher dpi gets the large set.
        /// </summary>
        private void loadButtons()
        {
            // The dpi is read once, and that single value decides which image folder all five
            // visible buttons use.
            int deviceDpi = DpiHelper.dpi;
            switch (deviceDpi)
            {

                // A case label must be a compile-time constant, so Constants.dpi96 has to be a
                // const. Only that exact dpi takes this branch.
                case Constants.dpi96:
    
                    // Each image path is the startup path plus a relative path with forward
                    // slashes. Each button state gets its own createImage call, so every button
                    // holds separate normal, pressed and disabled images.
                    this.pbExit.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/back.png");
                    this.pbExit.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/backclicked.png");
                    this.pbExit.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/backdisabled.png");

                    this.pbGoal.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Goals140.png");
                    this.pbGoal.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Goals140clicked.png");
                    this.pbGoal.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Goals140disabled.png");

                    this.pbSettings.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Settings140.png");
                    this.pbSettings.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Settings140clicked.png");
                    this.pbSettings.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Settings140disabled.png");

                    this.pbProfile.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Profile140.png");
                    this.pbProfile.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Profile140clicked.png");
                    this.pbProfile.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Profile140disabled.png");

                    this.pbSync.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Sync140.png");
                    this.pbSync.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Sync140clicked.png");
                    this.pbSync.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/small/Sync140disabled.png");


                    break;
                default:
                    // Every dpi other than Constants.dpi96 reaches this default branch. A dpi
                    // below it fails this test, and all five buttons are left with no images.
                    if (deviceDpi > Constants.dpi96)
                    {

                        // The large set uses different file names from the small set, for example
                        // largeback.png instead of back.png and goals.png instead of Goals140.png.
                        // A new button image must therefore be added under both naming schemes.
                        this.pbExit.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/largeback.png");
                        this.pbExit.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/largebackclicked.png");
                        this.pbExit.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/largebackdisabled.png");

                        this.pbGoal.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/goals.png");
                        this.pbGoal.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/goalsclicked.png");
                        this.pbGoal.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/goalsdisabled.png");

                        this.pbSettings.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/settings.png");
                        this.pbSettings.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/settingsclicked.png");
                        this.pbSettings.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/settingsdisabled.png");

                        this.pbProfile.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/profile.png");
                        this.pbProfile.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/profileclicked.png");
                        this.pbProfile.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/profiledisabled.png");

                        this.pbSync.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/sync.png");
                        this.pbSync.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/syncclicked.png");
                        this.pbSync.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + "/images/large/syncdisabled.png");
                    }
                    break;
            }
        }

        private void alphaImageButton1_Click(object sender, EventArgs e)
        {
            
        }

        private void pbUpdateQuantity_Click(object sender, EventArgs e)
        {
            
            
        }

        private void pbDelete_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// pbGoal and pbDelete both fire this handler; it does the same work as button1_Click.
        /// </summary>
        private void pbDelete_Click_1(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AddUpdateGoal addUpdateGoal = new AddUpdateGoal();
            Cursor.Current = Cursors.Default;
            addUpdateGoal.ShowDialog();
            addUpdateGoal.Dispose();
            addUpdateGoal = null;
        }

        /// <summary>
        /// pbSettings and pbUpdateQuantity both fire this handler.
        /// </summary>
        private void pbUpdateQuantity_Click_1(object sender, EventArgs e)
        {
            // Unlike the goal dialog, DetailSettings is shown without a wait cursor. It is
            // disposed as soon as ShowDialog returns.
            DetailSettings detailSettings = new DetailSettings();
            detailSettings.ShowDialog();
            detailSettings.Dispose();
            detailSettings = null;
        }

        /// <summary>
        /// pbProfile and pbBreakfast both fire this handler.
        /// </summary>
        private void pbBreakfast_Click(object sender, EventArgs e)
        {
            Profile profile = new Profile();
            profile.ShowDialog();
            profile.Dispose();
            profile = null;

        }

        /// <summary>
        /// pbSync fires this handler. It sends a fixed report for one breakfast food, and only the
        /// time changes between calls.
        /// </summary>
        private void alphaImageButton1_Click_1(object sender, EventArgs e)
        {
            // A new service proxy is created on every call. Nothing in this handler catches
            // exceptions, so an XmlException from parsing or any error from the service call
            // leaves the handler and reaches the form's message loop.
            global::Elvotra.nu.mine.pellebex.Service1 ws = new Elvotra.nu.mine.pellebex.Service1();
            // DateTime.Now is turned into text by string concatenation, so the time follows the
            // device's culture format.
            string reportString = "<report><food><name>Dominos Brooklyn Pizza</name><guid>2</guid><units>2</units><calories>2000</calories><measurement>slice</measurement><time>" + DateTime.Now + "</time><meal>breakfast</meal></food></report>";
            // XmlDocument.Load takes a TextReader, so the string is wrapped in a StringReader. The
            // result is a document whose root element is report, holding one food element.
            System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
            // Parsing the string first means malformed text throws XmlException here, before any
            // network call is made.
            xd.Load(new System.IO.StringReader(reportString)); 
            // This is a synchronous call on the UI thread, so the screen does not respond until
            // the service replies or fails.
            ws.uploadCalories(xd);
        }
    }
}
