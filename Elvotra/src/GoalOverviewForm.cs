/*
 * Shows, for one day, how much of a nutrient the active person has eaten against a daily target,
 * on a round gauge and a "remaining" label, and runs the program's start-up and update checks. The
 * constructor builds the gauge, disables every control and starts a background worker. That worker
 * hands Initialize to the UI thread (database check, active person, today's Day) and then calls
 * loadValues, whose steps each marshal themselves back onto the UI thread. When the worker
 * completes, the controls are re-enabled, the marquee bar is hidden and a second worker asks a web
 * server for a newer version. After that, the day arrows and the picker choose the Day, the goal
 * arrows step panelPosition through the nutrient types, and each dialog button redraws the gauge
 * once its dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AlphaMobileControls;
using Bornander.UI.ProgressBar;
using Microsoft.ApplicationBlocks.Mobile.Updater;
using OpenNETCF;
using OpenNETCF.ComponentModel;
using OpenNETCF.Windows.Forms;
using Elvotra.business.code.service;
using Elvotra.business.constants;
using Elvotra.business.day.comparator;
using Elvotra.business.person.service;
using Elvotra.business.search.person;
using Elvotra.business.service;
using Elvotra.business.util;
using Elvotra.commons.model;
using Elvotra.commons.search;
using Elvotra.day.model;
using Day = Elvotra.day.model.Day;
using Elvotra.weight.model;
using ProgressBar = Bornander.UI.ProgressBar.ProgressBar;

namespace Elvotra
{
    public class GoalOverviewForm : AlphaForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private AlphaMobileControls.AlphaImageButton pbTotal;
        private AlphaMobileControls.AlphaImageButton pbExit;
        private AlphaMobileControls.AlphaImageButton pbGoals;
        private AlphaMobileControls.AlphaImageButton alphaImageButton1;
        private AlphaMobileControls.AlphaImageButton alphaImageButton2;
        private System.Windows.Forms.Label activePerson;
        private System.Windows.Forms.Label lblRemaining;
        private AlphaMobileControls.AlphaImageButton pbCalRight;
        private AlphaMobileControls.AlphaImageButton pbCalLeft;
        private AlphaMobileControls.AlphaImageButton pbGoalRight;
        private AlphaMobileControls.AlphaImageButton pbGoalLeft;
        private AlphaMobileControls.AlphaImageButton alphaImageButton3;
        private Bornander.UI.ProgressBar.ProgressBar progressBar10;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// These services come from AbstractServiceFactory in Initialize and are null until it
        /// runs; the controls that lead to them stay disabled until the first worker completes.
        /// </summary>
        private ImplementationService anImplementationService;
        private CodeService aCodeService;
        private PersonService aservice;
        /// <summary>
        /// The Day found or created by calcTodaysCalories. That method resets it to null on every
        /// call and sets it when a matching Day turns up, which is how it decides whether to create
        /// one.
        /// </summary>
        private Day today;
        /// <summary>
        /// Kept in a field so that calcTodaysCalories can detach and re-attach this same delegate
        /// while it sets the picker's value, without re-entering dateTimePicker1_ValueChanged.
        /// </summary>
        private EventHandler datePicker;

        /// <summary>
        /// Built in the constructor rather than in InitializeComponent. Its MaxValue, warning
        /// marks, tick interval and Value are rewritten by updateGuageonType on every refresh.
        /// </summary>
        private RoundGauge agauge;

        /// <summary>
        /// aworker runs the start-up work once, from the constructor. updateworker is created in
        /// RunWorkerCompletedProc and runs the version check only after start-up has finished.
        /// </summary>
        private BackgroundWorker aworker;
        private BackgroundWorker updateworker;

        private LinkedList<NutrientsConstants.Types> nutrientsList;
        /// <summary>
        /// Index of the nutrient on show; updateGuageonType matches it against the integer values
        /// of NutrientsConstants.Types. The arrow handlers keep it between 0 and the type count
        /// inclusive, wrapping at both ends.
        /// </summary>
        int panelPosition;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 240 by 320 client area. The constructor completes the progress
        /// bar's draw and marquee settings, and the gauge is not created here at all.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoalOverviewForm));
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.pbTotal = new AlphaMobileControls.AlphaImageButton();
            this.pbExit = new AlphaMobileControls.AlphaImageButton();
            this.pbGoals = new AlphaMobileControls.AlphaImageButton();
            this.alphaImageButton1 = new AlphaMobileControls.AlphaImageButton();
            this.alphaImageButton2 = new AlphaMobileControls.AlphaImageButton();
            this.activePerson = new System.Windows.Forms.Label();
            this.lblRemaining = new System.Windows.Forms.Label();
            this.pbCalRight = new AlphaMobileControls.AlphaImageButton();
            this.pbCalLeft = new AlphaMobileControls.AlphaImageButton();
            this.pbGoalRight = new AlphaMobileControls.AlphaImageButton();
            this.pbGoalLeft = new AlphaMobileControls.AlphaImageButton();
            this.alphaImageButton3 = new AlphaMobileControls.AlphaImageButton();
            this.progressBar10 = new Bornander.UI.ProgressBar.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CalendarFont = new System.Drawing.Font("Trebuchet MS", 16F, System.Drawing.FontStyle.Regular);
            this.dateTimePicker1.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(71, 3);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(96, 29);
            this.dateTimePicker1.TabIndex = 60;
            // 
            // pbTotal
            // 
            this.pbTotal.Location = new System.Drawing.Point(81, 290);
            this.pbTotal.Name = "pbTotal";
            this.pbTotal.Size = new System.Drawing.Size(75, 30);
            this.pbTotal.TabIndex = 73;
            this.pbTotal.Click += new System.EventHandler(this.pbTotal_Click_1);
            // 
            // pbExit
            // 
            this.pbExit.Location = new System.Drawing.Point(0, 290);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(75, 30);
            this.pbExit.TabIndex = 74;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click);
            // 
            // pbGoals
            // 
            this.pbGoals.Location = new System.Drawing.Point(164, 290);
            this.pbGoals.Name = "pbGoals";
            this.pbGoals.Size = new System.Drawing.Size(75, 30);
            this.pbGoals.TabIndex = 125;
            this.pbGoals.Click += new System.EventHandler(this.pbGoals_Click);
            // 
            // alphaImageButton1
            // 
            this.alphaImageButton1.Location = new System.Drawing.Point(2, 193);
            this.alphaImageButton1.Name = "alphaImageButton1";
            this.alphaImageButton1.Size = new System.Drawing.Size(60, 30);
            this.alphaImageButton1.TabIndex = 133;
            // 
            // alphaImageButton2
            // 
            this.alphaImageButton2.Location = new System.Drawing.Point(180, 193);
            this.alphaImageButton2.Name = "alphaImageButton2";
            this.alphaImageButton2.Size = new System.Drawing.Size(60, 30);
            this.alphaImageButton2.TabIndex = 134;
            // 
            // activePerson
            // 
            this.activePerson.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
            this.activePerson.ForeColor = System.Drawing.Color.White;
            this.activePerson.Location = new System.Drawing.Point(3, 35);
            this.activePerson.Name = "activePerson";
            this.activePerson.Size = new System.Drawing.Size(234, 27);
            this.activePerson.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblRemaining
            // 
            this.lblRemaining.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
            this.lblRemaining.ForeColor = System.Drawing.Color.White;
            this.lblRemaining.Location = new System.Drawing.Point(3, 237);
            this.lblRemaining.Name = "lblRemaining";
            this.lblRemaining.Size = new System.Drawing.Size(237, 50);
            this.lblRemaining.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblRemaining.ParentChanged += new System.EventHandler(this.lblRemaining_ParentChanged);
            // 
            // pbCalRight
            // 
            this.pbCalRight.Location = new System.Drawing.Point(174, 3);
            this.pbCalRight.Name = "pbCalRight";
            this.pbCalRight.Size = new System.Drawing.Size(35, 35);
            this.pbCalRight.TabIndex = 144;
            this.pbCalRight.Click += new System.EventHandler(this.pbCalRight_Click);
            // 
            // pbCalLeft
            // 
            this.pbCalLeft.Location = new System.Drawing.Point(30, 3);
            this.pbCalLeft.Name = "pbCalLeft";
            this.pbCalLeft.Size = new System.Drawing.Size(35, 35);
            this.pbCalLeft.TabIndex = 145;
            this.pbCalLeft.Click += new System.EventHandler(this.pbCalLeft_Click);
            // 
            // pbGoalRight
            // 
            this.pbGoalRight.Location = new System.Drawing.Point(202, 139);
            this.pbGoalRight.Name = "pbGoalRight";
            this.pbGoalRight.Size = new System.Drawing.Size(35, 35);
            this.pbGoalRight.TabIndex = 146;
            this.pbGoalRight.Click += new System.EventHandler(this.pbGoalRight_Click);
            // 
            // pbGoalLeft
            // 
            this.pbGoalLeft.Location = new System.Drawing.Point(3, 139);
            this.pbGoalLeft.Name = "pbGoalLeft";
            this.pbGoalLeft.Size = new System.Drawing.Size(35, 35);
            this.pbGoalLeft.TabIndex = 147;
            this.pbGoalLeft.Click += new System.EventHandler(this.pbGoalLeft_Click);
            // 
            // alphaImageButton3
            // 
            this.alphaImageButton3.Location = new System.Drawing.Point(103, 143);
            this.alphaImageButton3.Name = "alphaImageButton3";
            this.alphaImageButton3.Size = new System.Drawing.Size(35, 35);
            this.alphaImageButton3.TabIndex = 147;
            // 
            // progressBar10
            // 
            this.progressBar10.BackgroundLeadingSize = 0;
            this.progressBar10.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar10.BackgroundPicture")));
            this.progressBar10.BackgroundTrailingSize = 0;
            this.progressBar10.ForegroundLeadingSize = 0;
            this.progressBar10.ForegroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar10.ForegroundPicture")));
            this.progressBar10.ForegroundTrailingSize = 0;
            this.progressBar10.Location = new System.Drawing.Point(29, 139);
            this.progressBar10.MarqueeWidth = 10;
            this.progressBar10.Maximum = 100;
            this.progressBar10.Minimum = 0;
            this.progressBar10.Name = "progressBar10";
            this.progressBar10.OverlayLeadingSize = 0;
            this.progressBar10.OverlayTrailingSize = 0;
            this.progressBar10.Size = new System.Drawing.Size(185, 42);
            this.progressBar10.Value = 0;
            // 
            // GoalOverviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar10);
            this.Controls.Add(this.pbGoalLeft);
            this.Controls.Add(this.pbGoalRight);
            this.Controls.Add(this.pbCalLeft);
            this.Controls.Add(this.pbCalRight);
            this.Controls.Add(this.lblRemaining);
            this.Controls.Add(this.activePerson);
            this.Controls.Add(this.pbGoals);
            this.Controls.Add(this.pbExit);
            this.Controls.Add(this.pbTotal);
            this.Controls.Add(this.dateTimePicker1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "GoalOverviewForm";
            this.Text = "HealthTracker";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.GoalOverviewForm_Load);
            this.ResumeLayout(false);
        }

        public GoalOverviewForm()
        {
            this.InitializeComponent();

            this.Text = "HealthTracker";
            this.Menu = null;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;
            
            this.nutrientsList = NutrientsConstants.getInstance().getTypes();
            this.panelPosition = 0;
            // The gauge is configured in code. MinValue 0 and TickInterval 300 are only starting
            // values, because updateGuageonType recomputes the scale, the warnings and the value
            // on each refresh.
            this.agauge = new OpenNETCF.Windows.Forms.RoundGauge();
            this.agauge.AutoScaleMode = AutoScaleMode.Dpi;
            this.agauge.Location = new System.Drawing.Point(40, 63);
            this.agauge.Name = "calories";
            this.agauge.Size = new System.Drawing.Size(160, 160);
            this.agauge.NeedleWidth = 10;
            this.agauge.HighWarnColor = System.Drawing.Color.Red;
            this.agauge.LowWarnColor = System.Drawing.Color.Green;
            this.agauge.BackColor = System.Drawing.Color.White;
            this.agauge.ValueDigits = -1;
            this.agauge.ValueArc = 300;
            this.agauge.ArcWidth = 10;
            this.agauge.BezelColor = System.Drawing.Color.Silver;
            this.agauge.Visible = true;
            this.agauge.TickInterval = 300;
            this.agauge.MinValue = 0;
            this.agauge.LineBezelSpacing = 2;
            this.agauge.NeedleColor = System.Drawing.Color.Orange;
            this.agauge.ShowTickLabels = true;
            // Tapping the gauge opens the AddFood dialog through pbAddFood_Click, which redraws
            // the gauge afterwards.
            agauge.Click += new EventHandler(this.pbAddFood_Click);
            Controls.Add(this.agauge);
            DpiHelper.AdjustControl(this.agauge);
            // loadButtons picks an image set by screen DPI and also deletes the other set's folder
            // from disk.
            loadButtons();

       
            // The handler is wired only after loadButtons, and it is kept in datePicker so that it
            // can be detached later.
            datePicker = new EventHandler(dateTimePicker1_ValueChanged);
            this.dateTimePicker1.ValueChanged += datePicker;

            // Every control is disabled here, including the gauge added above and the progress
            // bar, until RunWorkerCompletedProc enables them again; the progress bar is switched
            // back on just below so that its marquee still shows.
            this.disableAllControls();

            this.aworker = new BackgroundWorker();
            // Completion re-enables the form, so the controls stay disabled for as long as
            // DoWorkProc runs. Progress reporting is switched on, but ProgressChangedProc is
            // empty.
            this.aworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunWorkerCompletedProc);
            this.aworker.DoWork += new DoWorkEventHandler(this.DoWorkProc);
            this.aworker.ProgressChanged += new ProgressChangedEventHandler(this.ProgressChangedProc);
            aworker.WorkerReportsProgress = true;
            
            // Marquee example:
            this.progressBar10.Enabled = true;
            this.progressBar10.BackgroundDrawMethod = ProgressBar.DrawMethod.Tile;
            this.progressBar10.BackgroundLeadingSize = 0;
            this.progressBar10.BackgroundTrailingSize = 0;
            this.progressBar10.ForegroundDrawMethod = ProgressBar.DrawMethod.Tile;
            this.progressBar10.ForegroundLeadingSize = 0;
            this.progressBar10.ForegroundTrailingSize = 0;
            this.progressBar10.Marquee = ProgressBar.MarqueeStyle.TileWrap;
            this.progressBar10.MarqueeWidth = 10;
            this.progressBar10.Maximum = 100;
            this.progressBar10.Minimum = 0;
            this.progressBar10.Name = "progressBar10";
            this.progressBar10.OverlayDrawMethod = ProgressBar.DrawMethod.Stretch;
            this.progressBar10.OverlayLeadingSize = 0;
            this.progressBar10.OverlayPicture = null;
            this.progressBar10.OverlayTrailingSize = 0;
            this.progressBar10.Size = new System.Drawing.Size(188, 42);
            this.progressBar10.TabIndex = 15;
            // As a marquee the bar does not follow Value; its tiles move each time timer1_Tick
            // calls MarqueeUpdate.
            this.progressBar10.Type = ProgressBar.BarType.Marquee;
            this.progressBar10.Value = 0;
            int width = this.Width;
            int height = this.Height;
            // Centres the bar on the form. For a 240 by 320 form and a 188 by 42 bar, the bar goes
            // to (26, 139).
            progressBar10.Location = new System.Drawing.Point((width - progressBar10.Width)/2, (height - progressBar10.Height)/2);
            // The 20 ms timer keeps the marquee moving while the start-up worker runs;
            // RunWorkerCompletedProc stops the timer and hides the bar.
            this.timer1.Enabled = true;
            this.timer1.Interval = 20;
            this.timer1.Tick += new EventHandler(timer1_Tick);

            // The wait cursor stays until RunWorkerCompletedProc restores the default.
            Cursor.Current = Cursors.WaitCursor;
            // The worker hands the start-up dialogs to this form's thread, which needs the window.
            this.CreateHandle();
            // Started last, after every handler is attached, so that its completion is always
            // handled.
            this.aworker.RunWorkerAsync();
        }

        /// <summary>
        /// Fires every 20 ms while timer1 is enabled and advances the marquee one step.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.progressBar10.MarqueeUpdate();

        }
        private void checkforUpdates()
        {
            // Any failure, such as no network, a failed request or a bad manifest, is caught below
            // and ends the check with no message shown.
            try
            {
                // The updater is given the directory of the running assembly and the program's own
                // factory before any updater is fetched.
                ApplicationUpdaterManager.Initialize(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase), new Elvotra.updater.SimpleFactory());
                string result = this.getVersion();
                string currentid = global::Elvotra.Properties.Resources.version;
                // When the server's text is equal to the built-in version, the check ends
                // silently. The comparison is exact and case-sensitive.
                if (result == currentid) return;
                // Both the updater and the manifest address are keyed by the server's version
                // string, so the manifest fetched belongs to that version.
                ApplicationUpdaterManager appUpdater = ApplicationUpdaterManager.GetUpdater(result);
                Manifest[] pmfToUpdate = appUpdater.CheckForUpdates(new Uri("http://www.healthtracker-updates.example/Applications/" + result + "/manifest.xml"));

                // Every manifest is marked Apply, and onDownloadCompleted requires that mark
                // before it activates one.
                foreach (Manifest pmf in pmfToUpdate)
                {
                    pmf.Apply = true;
                }

                if (pmfToUpdate.Length > 0)
                {
                    // Button2, the No answer, is the default choice. Nothing is downloaded unless
                    // the user answers Yes.
                    DialogResult qq = MessageBox.Show("An update is available for this application. Do you want to install this update?", "",
    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);

                    if (qq == DialogResult.Yes)
                    {
                        MessageBox.Show("Install will begin once the download is complete");
                        // Subscribed first: the download may complete before BeginDownload returns.
                        appUpdater.DownloadCompleted += new DownloadCompletedEventHandler(onDownloadCompleted);
                        appUpdater.PendingUpdatesDetected += new PendingUpdatesDetectedEventHandler(onPendingUpdatesDetected);
                        appUpdater.BeginDownload(pmfToUpdate);
                    }
                }
            }
            catch (Exception exc)
            {
            
            }
        }

        private void loadButtons()
        {
            int dpi = DpiHelper.dpi;
            // Exactly 96 DPI takes the small image set and anything above takes the large set. A
            // lower value loads no images and deletes nothing.
            if (dpi == Constants.dpi96)
            {
                this.pbTotal.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/totalsmall.png");
                this.pbTotal.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/totalsmallclicked.png");
                this.pbTotal.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/totalsmalldisabled.png");

                this.pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitsmall.png");
                this.pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitsmallclicked.png");
                this.pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitsmalldisabled.png");

                this.pbGoals.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addgoalsmall.png");
                this.pbGoals.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addgoalsmallclicked.png");
                this.pbGoals.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addgoalsmalldisabled.png");

                this.pbGoalRight.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/rightsmall.png");
                this.pbGoalRight.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/rightsmallclicked.png");
                this.pbGoalRight.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/rightsmalldisabled.png");

                this.pbGoalLeft.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/leftsmall.png");
                this.pbGoalLeft.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/leftsmallclicked.png");
                this.pbGoalLeft.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/leftsmalldisabled.png");

                this.pbCalRight.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/rightsmall.png");
                this.pbCalRight.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/rightsmallclicked.png");
                this.pbCalRight.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/rightsmalldisabled.png");

                this.pbCalLeft.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/leftsmall.png");
                this.pbCalLeft.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/leftsmallclicked.png");
                this.pbCalLeft.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/leftsmalldisabled.png");

                // Once the small set is chosen, the large image folder is removed from disk
                // together with everything in it.
                string file = Utilities.getStartupPath() + "images/large";

                if (System.IO.Directory.Exists(file))
                {
                    DirectoryInfo df = new DirectoryInfo(file);
                    DeleteFileSystemInfo(df);
                }
            }
                else if (dpi > Constants.dpi96)
            {
                this.pbTotal.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/total.png");
                this.pbTotal.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/totalclicked.png");
                this.pbTotal.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/totaldisabled.png");

                this.pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeexit.png");
                this.pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeexitclicked.png");
                this.pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeexitdisabled.png");

                this.pbGoals.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/config.png");
                this.pbGoals.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/configclicked.png");
                this.pbGoals.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/configdisabled.png");

                this.pbGoalRight.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/right.png");
                this.pbGoalRight.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/rightclicked.png");
                this.pbGoalRight.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/rightdisabled.png");

                this.pbGoalLeft.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/left.png");
                this.pbGoalLeft.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/leftclicked.png");
                this.pbGoalLeft.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/leftdisabled.png");
                
                this.pbCalRight.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/right.png");
                this.pbCalRight.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/rightclicked.png");
                this.pbCalRight.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/rightdisabled.png");

                this.pbCalLeft.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/left.png");
                this.pbCalLeft.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/leftclicked.png");
                this.pbCalLeft.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/leftdisabled.png");

                // Mirror of the small-set branch: with the large set chosen, the small image
                // folder is removed recursively.
                string file = Utilities.getStartupPath() + "images/small";

                if (System.IO.Directory.Exists(file))
                {
                    DirectoryInfo df = new DirectoryInfo(file);
                    DeleteFileSystemInfo(df);
                }
            }
        }

        /// <summary>
        /// Deletes a file, or a directory with its whole tree, depth first.
        /// </summary>
        private static void DeleteFileSystemInfo(FileSystemInfo fsi)
        {
            // Attributes are reset to Normal first, because deleting a read-only entry fails.
            fsi.Attributes = FileAttributes.Normal;
            // check if its a directory, if so, we need to get rid of the contents as well.
            DirectoryInfo di = fsi as DirectoryInfo;

            if (di != null)
            {
                // Children are deleted first so that the directory is empty when its own Delete
                // runs. The recursion goes as deep as the folder tree.
                foreach (FileSystemInfo dirInfo in di.GetFileSystemInfos())
                    DeleteFileSystemInfo(dirInfo);
            }

            fsi.Delete();
        }
        /// <summary>
        /// Only the form's direct children are touched. That covers the gauge, buttons, labels,
        /// picker and progress bar added to this.Controls.
        /// </summary>
        private void disableAllControls()
        {
            foreach (Control c in this.Controls)
            {
                c.Enabled = false;

            }
        }

        private void enableAllControls()
        {
            foreach (Control c in this.Controls)
            {

                c.Enabled = true;

            }
        }

        /// <summary>
        /// Parameterless marshalling delegate, shared by updateGauge and getActiveGoal when they
        /// are called off the UI thread.
        /// </summary>
        private delegate void UpdateGaugeDelegate();

        /// <summary>
        /// Carries the date for calcTodaysCalories when it marshals itself onto the UI thread.
        /// </summary>
        private delegate void UpdateListBoxDelegate(DateTime aDateTime);

        /// <summary>
        /// Runs on the UI thread through Invoke from DoWorkProc. The services must be set before
        /// startUpCheck and retrievePeople, since retrievePeople searches and stores through
        /// aservice; it then makes the person active and makes sure a Day exists for today.
        /// </summary>
        private void Initialize()
        {
            
            ServiceFactory factory = AbstractServiceFactory.getInstance();
            this.anImplementationService = factory.getImplementationService();
            this.aservice = factory.getPersonService();
            this.aCodeService = factory.getCodeService();
            this.startUpCheck();
            this.retrievePeople();
          
            
            // The downloader folder is removed at every start; passing true deletes its contents
            // as well.
            string directory = Utilities.getStartupPath() + "downloader";
            if (System.IO.Directory.Exists(directory))
            {
                System.IO.Directory.Delete(directory, true);
            }
        }


        /// <summary>
        /// Called on the worker thread; each of its three steps marshals itself onto the UI thread.
        /// With no active person it does nothing, and the gauge keeps its constructor values.
        /// </summary>
        private void loadValues()
        {
            if (Mediator.getActivePerson() != null)
            {
                getActiveGoal();
                // take todays date
                calcTodaysCalories(DateTime.Now);
                updateGauge();
            }
        }

        private void updateGauge()
        {
            // Invoke blocks the worker until the UI thread has run the update, so the steps of
            // loadValues finish in order.
            if (this.InvokeRequired)
            {
                this.Invoke(new GoalOverviewForm.UpdateGaugeDelegate(this.updateGauge), new object[0]);
            }
            else
            {
                // Any exception from the update is caught and ignored, for instance a
                // NullReferenceException when no person is active. The labels and gauge keep
                // whatever was set before the throw.
                try
                {
                    updateGuageonType(this.panelPosition);
                   
                }
                catch (Exception ex)
                {
                }
            }
        } 

        /// <summary>
        /// Sets the gauge's scale, warning marks and value, and both labels, for the nutrient whose
        /// enum value equals position. It works from the active person's active Day and goal. Each
        /// case picks a daily target, a scale maximum, and warning marks at and just above the
        /// target. The code after the switch then widens the scale when the value or the low mark
        /// exceeds it, and colours the label by the share of the target reached.
        /// </summary>
        private void updateGuageonType(int position)
            
        {
            Person aPerson = Mediator.getActivePerson();
            Goal agoal = aPerson.getActiveGoal();
            LinkedList<NutrientsConstants.Types> list = NutrientsConstants.getInstance().getTypes();
            Array values = Enum2.GetValues(typeof(NutrientsConstants.Types));
            NutrientsConstants.Types apos = NutrientsConstants.Types.fiber;
            // Maps position to a member by comparing it with each member's underlying integer;
            // Enum2 from OpenNETCF supplies GetValues, GetName and Parse. If no member matches,
            // apos keeps fiber.
            foreach (NutrientsConstants.Types i in Enum2.GetValues(typeof(NutrientsConstants.Types)))
            {
                string name = Enum2.GetName(typeof(NutrientsConstants.Types), i);
                int apFood = Convert.ToInt32(Enum2.Parse(typeof(NutrientsConstants.Types), name, true));
                if (position == apFood)
                {
                    apos = i;
                    break;
                }
            }

            

            // These defaults stay when a case sets nothing, as for calories or sugar without a
            // goal. The gauge then shows a 0 to 2000 scale with value 0, and the labels keep their
            // previous text.
            int max = 2000;
            int lowwarn = 0;
            int higherwarn = 0;
            int val = 0;
            double percentage = 0;
            NutrientsConstants.Types types = apos;
            switch (types)
            {
                // Example: with a goal of 2000 kcal and 1500 eaten, the scale is 2500, the low
                // mark 2000, the high mark 2010 and the value 1500. The label reads "500 KCal
                // remaining", and the share is 0.75, which turns the label yellow below.
                case NutrientsConstants.Types.calories:                    
                    if (agoal != null)
                    {
                       
                        double cal = aPerson.getActiveDay().TotalCalories;
                        max = Convert.ToInt32(agoal.getCalories() * 1.25);
                        lowwarn = agoal.getCalories();
                        higherwarn = agoal.getCalories() + 10;
                        val = Convert.ToInt32(cal);
                        lblRemaining.Text = String.Format("{0:0}", (agoal.getCalories() - cal)) + " KCal remaining";
                        percentage = cal / agoal.getCalories();
                        activePerson.Text = Utilities.GetStringValue(apos);
                    }
                    break;
                // Fixed target of 80 on an 80 scale, with warnings from 65. For 60 eaten the label
                // shows 20 remaining and the share is 0.75.
                case NutrientsConstants.Types.total_fat:
                    double fat = aPerson.getActiveDay().TotalFat;
                    max = Convert.ToInt32(80);
                    lowwarn = Convert.ToInt32(65);
                    higherwarn = Convert.ToInt32(66);
                    lblRemaining.Text = String.Format("{0:0}", (80 - fat)) + " " + Utilities.GetStringValue(apos) + "  remaining";
                    percentage = fat / 80;
                    val = Convert.ToInt32(fat);
                    activePerson.Text = Utilities.GetStringValue(apos);
                    break;
                // Target 20 on a scale of 40. The share is taken against the target, so 15 eaten
                // gives 0.75.
                case NutrientsConstants.Types.sat_fat:
                    double satFat = aPerson.getActiveDay().TotalSatFat;
                    max = Convert.ToInt32(40);
                    lowwarn = Convert.ToInt32(20);
                    higherwarn = Convert.ToInt32(21);
                    lblRemaining.Text = String.Format("{0:0}", (20 - satFat)) + " " + Utilities.GetStringValue(apos) + "  remaining";
                    percentage = satFat / 20;
                    val = Convert.ToInt32(satFat);
                    activePerson.Text = Utilities.GetStringValue(apos);
                    break;
                // Target 10, with warnings from 4, so the gauge warns before the label changes
                // colour: 5 eaten gives a share of 0.5, and the label is still white.
                case NutrientsConstants.Types.trans_fat:
                    double tfat = aPerson.getActiveDay().TotalTransFat;
                    max = Convert.ToInt32(10);
                    lowwarn = Convert.ToInt32(4);
                    higherwarn = Convert.ToInt32(5);
                    lblRemaining.Text = String.Format("{0:0}", (10 - tfat)) + " " + Utilities.GetStringValue(apos) + "  remaining";
                    percentage = tfat / 10;
                    val = Convert.ToInt32(tfat);
                    activePerson.Text = Utilities.GetStringValue(apos);
                    break;
                // Target 300 on a 360 scale. For 330 eaten the label shows -30 remaining, and a
                // share of 1.1 turns it red.
                case NutrientsConstants.Types.cholesterol:
                    double chol = aPerson.getActiveDay().TotalCholesterol;
                    max = Convert.ToInt32(360);
                    lowwarn = Convert.ToInt32(300);
                    higherwarn = Convert.ToInt32(301);
                    val = Convert.ToInt32(chol);
                    lblRemaining.Text = String.Format("{0:0}", (300 - chol)) + " " + Utilities.GetStringValue(apos) + "  remaining";
                    percentage = chol / 300;
                    activePerson.Text = Utilities.GetStringValue(apos);
                    break;
                // Target 2400 on a 3000 scale. For 1800 eaten the share is 0.75, so the label
                // turns yellow.
                case NutrientsConstants.Types.sodium:
                    double sodium = aPerson.getActiveDay().TotalSodium;
                    double def = 2400;
                    max = Convert.ToInt32(3000);
                    lowwarn = Convert.ToInt32(def);
                    higherwarn = Convert.ToInt32(def+10);
                    lblRemaining.Text = String.Format("{0:0}", (def - sodium)) + " " + Utilities.GetStringValue(apos) + "  remaining";
                    percentage = sodium / def;
                    val = Convert.ToInt32(sodium);
                    activePerson.Text = Utilities.GetStringValue(apos);
                    break;
                // The target is 2 percent of the calorie goal. Example: a goal of 2000 gives a
                // target of 40, a scale of 48 and both marks at 40; after the switch the equal
                // marks become 40 and 50.
                case NutrientsConstants.Types.sugar:
                    if (agoal != null)
                    {
                        double sugar = aPerson.getActiveDay().TotalSugar;
                        double def2 = agoal.getCalories() * 0.02;
                        max = Convert.ToInt32(def2*1.2);
                        lowwarn = Convert.ToInt32(def2);
                        higherwarn = Convert.ToInt32(def2);
                        val = Convert.ToInt32(sugar);
                        lblRemaining.Text = String.Format("{0:0}", (def2 - sugar)) + " " + Utilities.GetStringValue(apos) + "  remaining";
                        percentage = sugar / def2;
                        activePerson.Text = Utilities.GetStringValue(apos);
                    }
                    break;
                case NutrientsConstants.Types.carbs:
                    double carbs = aPerson.getActiveDay().TotalCarbs;
                    max = Convert.ToInt32(200);
                    lowwarn = Convert.ToInt32(130);
                    higherwarn = Convert.ToInt32(131);
                    val = Convert.ToInt32(carbs);
                    lblRemaining.Text = String.Format("{0:0}", (130 - carbs)) + " " + Utilities.GetStringValue(apos) + "  remaining";
                    percentage = carbs / 130;
                    activePerson.Text = Utilities.GetStringValue(apos);
                    break;
                // The target is chosen by age and gender code. Ages 3 and under keep the target of
                // 10, but their marks are at 19 and their scale is 30. A man aged 30 gets a target
                // of 38 on a 45 scale; with 19 eaten the label shows 19 remaining and the share is
                // 0.5.
                case NutrientsConstants.Types.fiber:
                    double fiber = aPerson.getActiveDay().TotalFiber;
                    max = Convert.ToInt32(45);
                    double def3 = 10; 
                    if (aPerson.Age > 3)
                    {
              
                        // The branches are tried in order and the first match wins; ages 4 to 8
                        // share one target whatever the gender. A person over 8 whose gender code
                        // is neither "M" nor "F" matches no branch and keeps target 10, marks of 0
                        // and scale 45.
                        if (aPerson.Age > 3 && aPerson.Age < 9)
                        {
                            def3 = 25;
                            lowwarn = Convert.ToInt32(25);
                            higherwarn = Convert.ToInt32(26);
                            max = Convert.ToInt32(35);
                        }
                        else if (aPerson.getGender().CodeString == "M" && aPerson.Age >= 9 && aPerson.Age < 14)
                        {
                            def3 = 31;
                            lowwarn = Convert.ToInt32(31);
                            higherwarn = Convert.ToInt32(32);
                            max = Convert.ToInt32(40);
                        }
                        else if (aPerson.getGender().CodeString == "M" && aPerson.Age >= 14 && aPerson.Age < 51)
                        {
                            def3 = 38;
                            lowwarn = Convert.ToInt32(38);
                            higherwarn = Convert.ToInt32(39);
                            max = Convert.ToInt32(45);
                        }
                        
                        else if (aPerson.getGender().CodeString == "M" && aPerson.Age >= 51)
                        {
                            def3 = 30;
                            lowwarn = Convert.ToInt32(30);
                            higherwarn = Convert.ToInt32(31);
                            max = Convert.ToInt32(40);
                        }
                        else if (aPerson.getGender().CodeString == "F" && aPerson.Age >= 9 && aPerson.Age < 19)
                        {
                            def3 = 26;
                            lowwarn = Convert.ToInt32(26);
                            higherwarn = Convert.ToInt32(27);
                            max = Convert.ToInt32(35);
                        }
                        else if (aPerson.getGender().CodeString == "F" && aPerson.Age >= 19 && aPerson.Age < 51)
                        {
                            def3 = 25;
                            lowwarn = Convert.ToInt32(25);
                            higherwarn = Convert.ToInt32(26);
                            max = Convert.ToInt32(35);
                        }
                        
                        else if (aPerson.getGender().CodeString == "F" && aPerson.Age >= 51)
                        {
                            def3 = 21;
                            lowwarn = Convert.ToInt32(21);
                            higherwarn = Convert.ToInt32(22);
                            max = Convert.ToInt32(30);
                        }
                        
                    }
                    else
                    { 
                        lowwarn = Convert.ToInt32(19);
                        higherwarn = Convert.ToInt32(20);
                        max = Convert.ToInt32(30);
                    }

                    lblRemaining.Text = String.Format("{0:0}", (def3 - fiber)) + " " + Utilities.GetStringValue(apos) + "  remaining";
                    percentage = fiber / def3;
                    val = Convert.ToInt32(fiber);
                    activePerson.Text = Utilities.GetStringValue(apos);
                    break;
                // Same scheme as fiber, with protein targets. A woman aged 14 or older gets 46 on
                // a 55 scale, and ages 3 and under get 13 on a 20 scale.
                case NutrientsConstants.Types.protein:
                    double protein = aPerson.getActiveDay().TotalProtein;

                    double def4 = 10;
                    
                    if (aPerson.Age > 3)
                    {
                        if (aPerson.Age > 3 && aPerson.Age < 9)
                        {
                            def4 = 19;
                            lowwarn = Convert.ToInt32(19);
                            higherwarn = Convert.ToInt32(20);
                            max = Convert.ToInt32(35);
                        }
                        else if (aPerson.getGender().CodeString == "M" && aPerson.Age >= 9 && aPerson.Age < 14)
                        {
                            def4 = 34;
                            lowwarn = Convert.ToInt32(34);
                            higherwarn = Convert.ToInt32(35);
                            max = Convert.ToInt32(40);
                        }
                        else if (aPerson.getGender().CodeString == "M" && aPerson.Age >= 14 && aPerson.Age < 19)
                        {
                            def4 = 52;
                            max = Convert.ToInt32(60);
                            lowwarn = Convert.ToInt32(52);
                            higherwarn = Convert.ToInt32(53);
                        }
    
                        else if (aPerson.getGender().CodeString == "M" && aPerson.Age >= 19)
                        {
                            def4 = 56;
                            max = Convert.ToInt32(65);
                            lowwarn = Convert.ToInt32(56);
                            higherwarn = Convert.ToInt32(57);
                        }
                        else if (aPerson.getGender().CodeString == "F" && aPerson.Age >= 9 && aPerson.Age < 14)
                        {
                            def4 = 34;
                            max = Convert.ToInt32(45);
                            lowwarn = Convert.ToInt32(34);
                            higherwarn = Convert.ToInt32(35);
                        }
                        else if (aPerson.getGender().CodeString == "F" && aPerson.Age >= 14)
                        {
                            def4 = 46;
                            max = Convert.ToInt32(55);
                            lowwarn = Convert.ToInt32(46);
                            higherwarn = Convert.ToInt32(47);
                        }
                        
                    }
                    else
                    {
                        def4 = 13;
                        max = Convert.ToInt32(20);
                        lowwarn = Convert.ToInt32(13);
                        higherwarn = Convert.ToInt32(14);
                    }

                    lblRemaining.Text = String.Format("{0:0}", (def4 - protein)) + " " + Utilities.GetStringValue(apos) + "  remaining";
                    percentage = protein / def4;
                    val = Convert.ToInt32(protein);
                    activePerson.Text = Utilities.GetStringValue(apos);
                    break;
                default:
                    break;

            }

            if (agauge.TickInterval / agauge.MaxValue <= 0)
            {
                agauge.TickInterval = (max / 2);
            }
            // The case's maximum becomes the scale, with ticks at an eighth of it; a maximum of
            // 2500 gives ticks of 312.
            agauge.MaxValue = Convert.ToInt32(max);

            agauge.TickInterval = max / 8;
            agauge.LowWarnValue = lowwarn;
            agauge.HighWarnValue = higherwarn;

            // Equal marks, as with sugar, would leave no band between them, so the high mark moves
            // 10 up: 40 and 40 become 40 and 50.
            if (agauge.HighWarnValue == lowwarn)
            {
                agauge.HighWarnValue = agauge.HighWarnValue + 10;
            }

            // Intake above the scale widens it to a quarter more than the value. Example: 100 g of
            // fat against a scale of 80 gives a scale of 125.
            if (agauge.MaxValue < val)
            {
                agauge.MaxValue = Convert.ToInt32(val * 1.25);
            }

            // In the same way, a low mark beyond the scale widens it, so the mark sits at four
            // fifths of the new scale.
            if (lowwarn > agauge.MaxValue)
            {
                agauge.MaxValue = Convert.ToInt32(lowwarn * 1.25);
            }

            // The label's colour follows the share of the target reached: below 0.75 white, from
            // 0.75 up to 1 yellow, and 1 or more red.
            if (percentage < 0.75)
            {
                lblRemaining.ForeColor = Color.White;
            }
            else if (percentage >= 0.75 && percentage < 1)
            {
                lblRemaining.ForeColor = Color.Yellow;
            }
            else if (percentage >= 1)
            {
                lblRemaining.ForeColor = Color.Red;
            }
            // The tick interval is worked out again from the final scale, so a scale widened above
            // still shows eight ticks.
            agauge.TickInterval = agauge.MaxValue / 8;
            agauge.Value = val;
            this.agauge.Invalidate();
        }
        
        /// <summary>
        /// Finds the active person's Day for the given date, makes it the active Day and moves the
        /// picker to it. If no such Day exists, one is created and stored first.
        /// </summary>
        private void calcTodaysCalories(DateTime aDateTime)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GoalOverviewForm.UpdateListBoxDelegate(this.calcTodaysCalories), new object[] { aDateTime });
            }
            else
            {
                Person aPerson = Mediator.getActivePerson();
                PersistentList aDays = aPerson.Days;
                // Sorted with DayComparator before the search. The first Day with a matching date
                // wins, so later Days with the same date are never chosen.
                aDays.sort(new DayComparator());
                
                today = null;
                
                foreach (Day aDay in aDays)
                {
                    // Only the calendar dates are compared, so a Day stored with a time of day
                    // still matches.
                    if (aDay.Date.Date == aDateTime.Date)
                    {
                        double val = 0;
                        val = aDay.TotalCalories;
                        // The gauge shows the day's calories at once; updateGauge later replaces
                        // them with the selected nutrient.
                        agauge.Value = Convert.ToInt32(val);
                        today = aDay;
                        aPerson.setActiveDay(today);
                        // Setting Value with the handler attached would fire
                        // dateTimePicker1_ValueChanged, which calls this method again. Detaching
                        // the handler around the assignment prevents that re-entry.
                        this.dateTimePicker1.ValueChanged -= datePicker;
                        this.dateTimePicker1.Value = today.Date;
                        this.dateTimePicker1.ValueChanged += datePicker;
                        break;
                       
                    }
                }
                
                if (today == null)
                {
                    // With no Day for the date, a new unreported one is created for it and stored
                    // with the person. The list is then cleared and the search runs again. The
                    // method returns only once aPerson.Days holds a Day with that date.
                    Day aday = anImplementationService.createDay();
                    aday.setParent(aPerson);
                    aday.setReported(false);
                    aday.Date = aDateTime.Date;
                    aPerson.Days.add(aday);

                    aservice.store(aPerson);
                    aPerson.Days.clear();
                    this.calcTodaysCalories( aDateTime);
                }
            }
        }

        /// <summary>
        /// With a current Weight, the top label shows the person's name. Without one, the person's
        /// Name is set to an empty string and the label is left alone.
        /// </summary>
        private void getActiveWeight()
        {
            Person aPerson = Mediator.getActivePerson();
            Weight weight = aPerson.getActiveWeight();

            if (weight != null)
            {
                this.activePerson.Text = aPerson.Name;
            }
            else
            {
                aPerson.Name = "";
            }
        }
        
        /// <summary>
        /// Sets the gauge scale to the goal's calories; the next updateGauge call replaces it with
        /// the scale for the selected nutrient. Without a person or a goal, nothing changes.
        /// </summary>
        private void getActiveGoal()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GoalOverviewForm.UpdateGaugeDelegate(this.getActiveGoal), new object[0]);
            }
            else
            {
                Person aPerson = Mediator.getActivePerson();
                if (aPerson != null)
                {
                    Goal activeGoal = aPerson.getActiveGoal();
                    if (activeGoal != null)
                    {
                        agauge.MaxValue = Convert.ToInt32(activeGoal.getCalories());
                    }
                }
            }
        }

        /// <summary>
        /// Fires for user changes and also for the day arrows, which set Value. The Day for the new
        /// date is found or created before the gauge is redrawn.
        /// </summary>
        private void dateTimePicker1_ValueChanged(Object sender, EventArgs e)
        {
            DateTime aDateTime = this.dateTimePicker1.Value;
            this.calcTodaysCalories(aDateTime);
            this.updateGauge();
        }

        /// <summary>
        /// The wait cursor covers only the construction of MealReview and is reset before the modal
        /// dialog opens. On return, the goal and the gauge are read again, so the screen reflects
        /// whatever the dialog left in the active Day and goal.
        /// </summary>
        private void pbTotal_Click_1(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            MealReview mealReview = new MealReview();
            Cursor.Current = Cursors.Default;
            mealReview.ShowDialog();
            mealReview.Dispose();
            mealReview = null;
            getActiveGoal();
            updateGauge();
        }

        private void pbExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }


        /// <summary>
        /// Opened by tapping the gauge. After the dialog closes only the gauge is redrawn; the goal
        /// scale is not reread first.
        /// </summary>
        private void pbAddFood_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
           AddFood addFood = new AddFood();
            Cursor.Current = Cursors.Default;
           addFood.ShowDialog();
           addFood.Dispose();
           addFood = null;
           updateGauge();
        }

        private void datePlus_Click(object sender, EventArgs e)
        {
           
        }

        private void dateMinus_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the Setting dialog. Afterwards the goal scale and then the gauge are refreshed,
        /// and updateGauge reads the active goal again.
        /// </summary>
        private void pbGoals_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
           Setting setting = new Setting();
            Cursor.Current = Cursors.Default;
           setting.ShowDialog();
           setting.Dispose();
           setting = null;
           getActiveGoal();
           updateGauge();
        }

        private void ProgressChangedProc(object sender, ProgressChangedEventArgs e)
        {
        }

        private void DoWorkProc(object sender, DoWorkEventArgs e)
        {
            // The dialogs of the start-up check run on the UI thread: Mono's X11 driver can hang
            // when two threads pump windows at once.
            this.Invoke(new MethodInvoker(this.Initialize));
            // loadValues runs on the worker thread only after Initialize has finished, because
            // Invoke waits for the UI thread to complete it.
            this.loadValues();
        }

        /// <summary>
        /// Ends start-up. The controls come back on, the Day for the picker's date is worked out
        /// again and the gauge redrawn, and the marquee stops. Only then does the update check
        /// start on a second worker, so its questions to the user come after the screen has loaded.
        /// </summary>
        private void RunWorkerCompletedProc(object sender, RunWorkerCompletedEventArgs e)
        {
            this.enableAllControls();
          
            getActiveGoal();             // take todays date
            DateTime aDateTime = this.dateTimePicker1.Value;
            calcTodaysCalories(aDateTime);
            updateGauge();
            Cursor.Current = Cursors.Default;
            this.timer1.Enabled = false;
            this.progressBar10.Visible = false;

            updateworker = new BackgroundWorker();
            this.updateworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunUpdateWorkerCompletedProc);
            this.updateworker.DoWork += new DoWorkEventHandler(this.DoWorkUpdateProc);
            this.updateworker.ProgressChanged += new ProgressChangedEventHandler(this.ProgressChangedUpdateProc);
            updateworker.WorkerReportsProgress = true;

            // launch the updates at this point
            updateworker.RunWorkerAsync();
        }

        private void ProgressChangedUpdateProc(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs checkforUpdates on the update worker's thread. Its network calls do not hold up the
        /// UI thread.
        /// </summary>
        private void DoWorkUpdateProc(object sender, DoWorkEventArgs e)
        {
            checkforUpdates();
        }

        private void RunUpdateWorkerCompletedProc(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        /// <summary>
        /// Checks the stored database path. If no file is found there, the user is asked to choose
        /// one, and locateDatabase calls back into this method. The two repeat until a file that
        /// exists is chosen or the dialog is cancelled.
        /// </summary>
        private void startUpCheck()
        {
            // we must check to see if we have a database first.
            bool exist = checkDB();
            if (exist)
            {
                // we continue on
            }
            else
            {
                // we need have the user find the database
                MessageBox.Show("Database not found.  Please set location of database");
                locateDatabase();
            }


        }

        private void locateDatabase()
        {

            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            // The dialog opens at the root of the file system and lists only .sdf files.
            openFileDialog1.InitialDirectory = "\\";
            openFileDialog1.Filter = "sdf files (*.sdf)|*.sdf";
            openFileDialog1.FilterIndex = 2;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string fileName = openFileDialog1.FileName;

                    // The chosen path is saved through Utilities.setDatabase and checked again. If
                    // this throws, the message is shown and start-up goes on to retrievePeople.
                    Utilities.setDatabase(fileName);
                    startUpCheck();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
            else
            {
                // Without a database there is nothing to show: the program ends, as the licence's
                // Exit ends it. The form is disposed first, so that no form it owns is left to the
                // finalizers at exit, which fail under Mono.
                this.Dispose();
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// True only when a file exists at the stored path; a directory at that path counts as not
        /// found.
        /// </summary>
        private bool checkDB()
        {
            string apath = Utilities.getDatabase();
            return File.Exists(apath);
        }

        /// <summary>
        /// If no person in the database is active, the EULA form is shown and the search runs
        /// again. If it still finds none, null is made the active person and setActiveDay does
        /// nothing, which loadValues then treats as no data.
        /// </summary>
        private void retrievePeople()
        {


            Person aPerson = getActivePerson();
            if (aPerson == null)
            {
                // go through the construction of setting a person up
                setupNewPerson();
                aPerson = getActivePerson();
            }
            Mediator.setActivePerson(aPerson);
            setActiveDay(aPerson);
        }
        
        /// <summary>
        /// Loads every person through the wildcard name search and returns the first, in the
        /// service's order, whose isActive is true. Returns null when the list is empty or no
        /// person is active.
        /// </summary>
        private Person getActivePerson()
        {
            SearchParameter sp = PersonSearchParameterFactory.getInstance().wildNameSearchParameter();
            List<Person> persons = aservice.retrievePersons(sp);
            Person person = null;
            foreach (Person p in persons)
            {
                if (p.isActive())
                {
                    person = p;
                    break;
                }
            }
            return person;
        }

        /// <summary>
        /// Shows the EULA form modally. retrievePeople searches again right after it closes, which
        /// is how any person it sets up is found.
        /// </summary>
        private void setupNewPerson()
        {
            EulaForm eulaForm = new EulaForm();
            eulaForm.ShowDialog();
            eulaForm.Dispose();
            eulaForm = null;
        }
        /// <summary>
        /// Same find-or-create scheme as calcTodaysCalories, but fixed to the current date and
        /// without touching the gauge or the picker. The new Day keeps the current time in its
        /// Date, and it still matches because only calendar dates are compared.
        /// </summary>
        private void setActiveDay(Person aPerson)
        {
            if (aPerson != null)
            {
                Day today = null;
                PersistentList Days = aPerson.Days;
                Days.sort(new DayComparator());

                foreach (Day aDay in Days)
                {
                    DateTime testDate = aDay.Date;
                    if (testDate.Date == DateTime.Now.Date)
                    {
                        today = aDay;
                        aPerson.setActiveDay(today);
                        break;
                    }
                }

                if (today == null)
                {
                    Day aday = anImplementationService.createDay();
                    aday.setParent(aPerson);
                    aday.setReported(false);
                    aday.Date = DateTime.Now;
                    aPerson.Days.add(aday);

                    aservice.store(aPerson);
                    aPerson.Days.clear();
                    this.setActiveDay(aPerson);
                }
              
            }
        }

        private void pbExercise_Click(object sender, EventArgs e)
        {
        }

      
        private void alphaImageButton1_Click_1(object sender, EventArgs e)
        {
                   MessageBox.Show("This would show the previous graph");

        }

        private void alphaImageButton2_Click(object sender, EventArgs e)
        {
            MessageBox.Show("This would show the next graph");
        }

        private void GoalOverviewForm_Load(object sender, EventArgs e)
        {
        }

        private void pbNext_Click(object sender, EventArgs e)
        {

        }

        private void activePerson_Click(object sender, EventArgs e)
        {

        }

        private void lblRemaining_Click(object sender, EventArgs e)
        {

        }

        private void pbPrevious_Click(object sender, EventArgs e)
        {
        }

        private void lblRemaining_ParentChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fetches the server's version text with a blocking request. The body is read in 8192-byte
        /// chunks until Read returns 0, decoded as ASCII, and returned whole and unchanged for the
        /// comparison in checkforUpdates.
        /// </summary>
        private string getVersion()
        {

            WebRequest request = WebRequest.Create("http://www.healthtracker-updates.example/Applications/activefile.txt");
            WebResponse response = request.GetResponse();
            Stream data = response.GetResponseStream();
            byte[] buffer = new byte[8192];
            int readBytes = 0;
            StringBuilder sb = new StringBuilder();

            do
            {
                readBytes = data.Read(buffer, 0, buffer.Length);
                if (readBytes != 0)
                {
                    string readString = System.Text.Encoding.ASCII.GetString(buffer, 0, readBytes);
                    sb.Append(readString);
                }
            } while (readBytes > 0);
            // Closing the reply frees its connection for the next check.
            response.Close();
            return sb.ToString();

        }
        /// <summary>
        /// Activates the downloaded manifest only when it is marked Apply, which checkforUpdates
        /// does for every manifest. The sender is the updater that raised the event.
        /// </summary>
        private void onDownloadCompleted(object sender, ManifestEventArgs args)
        {
            if (args.Manifest.Apply)
            {
                MessageBox.Show("Download complete.  Update will will now begin.");
                ApplicationUpdaterManager am = (ApplicationUpdaterManager)sender;
                am.Activate(new Manifest[] { args.Manifest });
            }
        }
        /// <summary>
        /// When the updater raises this event, its pending updates are resumed straight away, with
        /// no prompt to the user.
        /// </summary>
        private void onPendingUpdatesDetected(object sender, PendingUpdatesDetectedEventArgs e)
        {
            ApplicationUpdaterManager appUpdater = (ApplicationUpdaterManager)sender;
            appUpdater.ResumePendingUpdates();
        }

        /// <summary>
        /// The button is disabled while the picker moves, so a repeated tap is ignored. Setting
        /// Value fires dateTimePicker1_ValueChanged, which loads the Day for the new date, creating
        /// it if needed, and redraws the gauge.
        /// </summary>
        private void pbCalRight_Click(object sender, EventArgs e)
        {
            if (pbCalRight.Enabled)
            {
                Cursor.Current = Cursors.WaitCursor;
                pbCalRight.Enabled = false;

                dateTimePicker1.Value = dateTimePicker1.Value.AddDays(+1);
                pbCalRight.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same as pbCalRight_Click, but one day back.
        /// </summary>
        private void pbCalLeft_Click(object sender, EventArgs e)
        {
            if (pbCalLeft.Enabled)
            {
                Cursor.Current = Cursors.WaitCursor;
                pbCalLeft.Enabled = false;

                dateTimePicker1.Value = dateTimePicker1.Value.AddDays(-1);
                
                pbCalLeft.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Steps to the next nutrient. With N types, panelPosition runs 0, 1 and so on up to N,
        /// then wraps to 0. The bar is shown and the timer started for the length of the
        /// synchronous updateGauge call, and both are turned off again afterwards.
        /// </summary>
        private void pbGoalRight_Click(object sender, EventArgs e)
        {
            if (pbGoalRight.Enabled)
            {
                Cursor.Current = Cursors.WaitCursor;
                this.timer1.Enabled = true;
                this.progressBar10.Visible = true;
                
                pbGoalRight.Enabled = false;

                // next panel
                this.panelPosition = this.panelPosition + 1;
                if (panelPosition > NutrientsConstants.getInstance().getTypes().Count)
                {
                    panelPosition = 0;
                }
                
               
              updateGauge();
                this.timer1.Enabled = false;
                this.progressBar10.Visible = false;
                
                pbGoalRight.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Steps back one nutrient, wrapping from 0 to the type count N, the same top value that
        /// pbGoalRight_Click reaches.
        /// </summary>
        private void pbGoalLeft_Click(object sender, EventArgs e)
        {
            if (pbGoalLeft.Enabled)
            {
                this.timer1.Enabled = true;
                this.progressBar10.Visible = true;
                Cursor.Current = Cursors.WaitCursor;
                pbGoalLeft.Enabled = false;
                this.panelPosition = this.panelPosition - 1;
                if (panelPosition < 0)
                {
                    panelPosition = NutrientsConstants.getInstance().getTypes().Count;
                }
            
                updateGauge();
                
                this.timer1.Enabled = false;
                this.progressBar10.Visible = false;
                pbGoalLeft.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void progressBar10_GotFocus(object sender, EventArgs e)
        {

        }
    }

}
