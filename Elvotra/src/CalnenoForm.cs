/*
 * Drives the app's start screen. It picks button images by screen DPI and checks that the database
 * file exists, asking the user for an .sdf file until one exists or the dialog is cancelled. It
 * then loads people into the combo box and makes sure the selected person has a Day for today.
 * Control runs from the constructor to startup, then loadButtons and startUpCheck, then
 * Initialize, retrievePeople and setActiveDay. The two services fetched in Initialize are shared
 * by later steps and stay null if no database is found. The other buttons open modal dialogs or
 * exit the application.
 */
namespace Elvotra
{
    using AlphaMobileControls;
    using Elvotra.business.day.comparator;
    using Elvotra.business.person.service;
    using Elvotra.business.search.person;
    using Elvotra.business.service;
    using Elvotra.business.util;
    using Elvotra.day.model;
    using Day = Elvotra.day.model.Day;
    using Elvotra.commons.search;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;

    public class CalnenoForm : AlphaForm
    {
        /// <summary>
        /// Person last chosen in personBox; only personBox_SelectedIndexChanged assigns it.
        /// </summary>
        private Person aPerson;
        /// <summary>
        /// Creates new Day objects in setActiveDay; assigned only in Initialize, so it is null when
        /// no database file was found.
        /// </summary>
        private ImplementationService anImplementationService;
        /// <summary>
        /// Retrieves and stores Person records; assigned together with anImplementationService in
        /// Initialize.
        /// </summary>
        private PersonService aservice;
        private Screen ascreen;

        private IContainer components = null;
        private MainMenu mainMenu1;
        private ComboBox personBox;
        private Label label1;
        private AlphaImageButton addFood;
        private AlphaImageButton addExercise;
        private AlphaImageButton pbGoals;
        private AlphaImageButton pbSettings;
        private AlphaImageButton pbExit;
        private AlphaImageButton pbAbout;
        /// <summary>
        /// Attached to timer1_Tick in InitializeComponent; that handler has an empty body.
        /// </summary>
        private Timer timer1;

        /// <summary>
        /// InitializeComponent must run first because startup sets images and handlers on the
        /// controls it creates. The lines between them remove the title text, menu and window
        /// buttons and maximize the form, overriding the designer values.
        /// </summary>
        public CalnenoForm()
        {
            this.InitializeComponent();
            Text = string.Empty;
            Menu = null;
            MinimizeBox = false;
            MaximizeBox = false;
            ControlBox = false;
            WindowState = FormWindowState.Maximized;

            this.startup();
        }

        /// <summary>
        /// Images are loaded before startUpCheck, which can block on message boxes and file
        /// dialogs. addFood_Click is attached here as a second Click handler beside the one from
        /// InitializeComponent. The cursor is reset only after the whole database check and person
        /// loading have returned.
        /// </summary>
        private void startup()
        {
            loadButtons();
            ascreen = Screen.PrimaryScreen;
            Rectangle bounds = ascreen.Bounds;
            Rectangle workingArea = ascreen.WorkingArea;
            addFood.Click += new System.EventHandler(this.addFood_Click);
            addExercise.Enabled = false;
            this.startUpCheck();
            Cursor.Current = Cursors.Default;


        }

        /// <summary>
        /// Reads the DPI from DpiHelper. At dpi96 or above, each button gets a normal, pressed and
        /// disabled image from images/small under the startup path. For a DPI below dpi96 neither
        /// branch runs, and the images stay null as InitializeComponent left them.
        /// </summary>
        private void loadButtons()
        {
            int dpi = DpiHelper.dpi;

            if (dpi == Constants.dpi96)
            {
                addFood.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfood.png");
                addFood.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodclicked.png");
                addFood.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfooddisabled.png");
                addExercise.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addexercise.png");
                addExercise.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addexerciseclicked.png");
                addExercise.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addexercisedisabled.png");
                pbGoals.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addgoals.png");
                pbGoals.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addgoalsclicked.png");
                pbGoals.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addgoalsdisabled.png");
                pbSettings.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettings.png");
                pbSettings.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsclicked.png");
                pbSettings.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsdisabled.png");
                pbSettings.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettings.png");
                pbSettings.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsclicked.png");
                pbSettings.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsdisabled.png");
                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exit.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitdisabled.png");
                pbAbout.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/about.png");
                pbAbout.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/aboutclicked.png");
                pbAbout.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/aboutdisabled.png");
            }
            else if (dpi > Constants.dpi96)
            {
                addFood.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfood.png");
                addFood.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodclicked.png");
                addFood.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfooddisabled.png");
                addExercise.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addexercise.png");
                addExercise.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addexerciseclicked.png");
                addExercise.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addexercisedisabled.png");
                pbGoals.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addgoals.png");
                pbGoals.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addgoalsclicked.png");
                pbGoals.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addgoalsdisabled.png");
                pbSettings.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettings.png");
                pbSettings.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsclicked.png");
                pbSettings.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsdisabled.png");
                pbSettings.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettings.png");
                pbSettings.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsclicked.png");
                pbSettings.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addsettingsdisabled.png");
                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exit.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/exitdisabled.png");
                pbAbout.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/about.png");
                pbAbout.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/aboutclicked.png");
                pbAbout.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/aboutdisabled.png");
            }
        }

        /// <summary>
        /// Either sets up services and people or asks for the database file. locateDatabase calls
        /// back here after each pick, so the check repeats until the file exists.
        /// </summary>
        private void startUpCheck()
        {
            bool exists = checkDB();

            if (exists)
            {
                Initialize();
            }
            else
            {
                MessageBox.Show("Database not found.  Please set location of database");
                locateDatabase();
            }
        }

        /// <summary>
        /// Lets the user pick an .sdf file, starting at the root folder. On OK the path is saved
        /// through Utilities.setDatabase and startUpCheck runs again. On Cancel nothing more
        /// happens, and the form stays without services or people. An exception from saving the
        /// path, or from the repeated check and Initialize, is shown in a message box and ends the
        /// loop.
        /// </summary>
        private void locateDatabase()
        {
            OpenFileDialog opDialog = new OpenFileDialog();
            opDialog.InitialDirectory = "\\";
            opDialog.Filter = "sdf files (*.sdf)|*.sdf";
            opDialog.FilterIndex = 2;

            if (opDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string db = opDialog.FileName;
                    Utilities.setDatabase(db);
                    startUpCheck();
                }
                catch (Exception ee)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ee.Message);
                }
            }
        }

        /// <summary>
        /// Both services come from the shared factory instance. Person items show Name and use ID
        /// as their value. The selection handler is attached before retrievePeople fills the box,
        /// so selecting the active person there also runs that handler.
        /// </summary>
        private void Initialize()
        {

            ServiceFactory aFactory = AbstractServiceFactory.getInstance();
            this.anImplementationService = aFactory.getImplementationService();
            this.aservice = aFactory.getPersonService();

            this.personBox.ValueMember = "ID";
            this.personBox.DisplayMember = "Name";
            this.personBox.SelectedIndexChanged += new System.EventHandler(this.personBox_SelectedIndexChanged);
            this.retrievePeople();

        }

        /// <summary>
        /// True only when the stored path names an existing file; File.Exists returns false instead
        /// of throwing for a null or malformed path.
        /// </summary>
        private bool checkDB()
        {
            string database = Utilities.getDatabase();
            bool exists = File.Exists(database);
            return exists;
        }

        /// <summary>
        /// Adds every person found by the wildcard name search, in the order returned. The last
        /// active person in that order wins. For example, with A active, B inactive and C active, C
        /// is selected. If no one is active, nothing is selected and no Day is checked.
        /// </summary>
        private void retrievePeople()
        {
            SearchParameter sp = PersonSearchParameterFactory.getInstance().wildNameSearchParameter();
            List<Person> people = aservice.retrievePersons(sp);

            Person selectedPerson = null;

            foreach (Person thisPerson in people)
            {
                this.personBox.Items.Add(thisPerson);

                if (thisPerson.isActive())
                {
                    selectedPerson = thisPerson;
                }
            }

            this.personBox.SelectedItem = selectedPerson;

            if (selectedPerson != null)
            {
                setActiveDay(selectedPerson);
            }

        }

        /// <summary>
        /// Sorts the person's days with DayComparator and marks the first one dated today as
        /// active. Only calendar dates are compared, so a Day stamped at 08:15 matches at 21:40
        /// that same day. With no match it builds an unreported Day dated now and attaches it to
        /// the person. It then stores the person, clears the in-memory day list and calls itself
        /// again. The recursion ends only when a search finds today's Day.
        /// </summary>
        private void setActiveDay(Person aPerson)
        {
            Day todaysDay = null;
            commons.model.PersistentList days = aPerson.Days;
            days.sort(new DayComparator());

            foreach (Day day in days)
            {
                DateTime aTime = day.Date;
                if (aTime.Date == DateTime.Now.Date)
                {
                    // we found today's day object
                    todaysDay = day;
                    aPerson.setActiveDay(todaysDay);
                    break;
                }
            }

            if (todaysDay == null)
            {
                // we have to create a new day object
                Day day = this.anImplementationService.createDay();
                day.setParent(aPerson);
                day.setReported(false);
                day.Date = DateTime.Now;
                aPerson.Days.add(day);
                aservice.store(aPerson);
                aPerson.Days.clear();
                this.setActiveDay(aPerson);
            }
       }

        /// <summary>
        /// Mediator is updated before setActiveDay, so it already holds the new person even if the
        /// Day check throws.
        /// </summary>
        private void personBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            aPerson = (Person)personBox.SelectedItem;
            Mediator.setActivePerson(aPerson);
            // we have to load the days for this
            setActiveDay(aPerson);


        }

        /// <summary>
        /// Shows the wait cursor only while AddFood is constructed and restores it before the modal
        /// dialog opens. The dialog is disposed after it closes.
        /// </summary>
        private void addFood_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AddFood anAddFood = new AddFood();
            Cursor.Current = Cursors.Default;

            System.Windows.Forms.DialogResult result = anAddFood.ShowDialog();

            anAddFood.Dispose();
            anAddFood = null;



        }

        /// <summary>
        /// Attached to the form's Load event in InitializeComponent; it does nothing.
        /// </summary>
        private void Calneno_Load(object sender, EventArgs e)
        {
        }

        private void pbExit_Click(object sender, EventArgs e)
        {
            Application.Exit();

        }

        private void pbAbout_Click(object sender, EventArgs e)
        {
        }

        private void pbGoals_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens EntryForm without blocking and keeps no reference to it, so this method never
        /// disposes it.
        /// </summary>
        private void pbSettings_Click(object sender, EventArgs e)
        {
            EntryForm settings = new EntryForm();

            settings.Show();
            settings = null;
        }

        private void exercisebutton_Click(object sender, EventArgs e)
        {
        }

        private void alphaImageButton1_Click(object sender, EventArgs e)
        {
        }

        private void addFood_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// InitializeComponent attaches this method to pbSettings. It shows EntryForm modally and
        /// disposes it once closed.
        /// </summary>
        private void alphaImageButton1_Click_1(object sender, EventArgs e)
        {
            EntryForm em = new EntryForm();

            DialogResult result = em.ShowDialog();

            em.Dispose();
            em = null;
        }

        /// <summary>
        /// Attached to pbGoals. It uses the same wait-cursor pattern as addFood_Click while
        /// building GoalOverviewForm, then shows it modally and disposes it.
        /// </summary>
        private void pbGoals_Click_1(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            GoalOverviewForm goalOverview = new GoalOverviewForm();
            Cursor.Current = Cursors.Default;
            pbGoals.Enabled = true;

            DialogResult result = goalOverview.ShowDialog();
            goalOverview.Dispose();
            goalOverview = null;
        }

        /// <summary>
        /// Attached to pbExit; Application.Exit closes the application's forms and ends its message
        /// loop.
        /// </summary>
        private void pbExit_Click_1(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Attached to pbAbout; shows AboutForm modally and disposes it after it closes.
        /// </summary>
        private void pbAbout_Click_1(object sender, EventArgs e)
        {

            AboutForm ab = new AboutForm();
            DialogResult r1 = ab.ShowDialog();
            ab.Dispose();
            ab = null;

        }

        /// <summary>
        /// InitializeComponent attaches this empty handler. The selection work is done by
        /// personBox_SelectedIndexChanged, which Initialize attaches.
        /// </summary>
        private void personBox_SelectedIndexChanged_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// InitializeComponent attaches this empty handler to addFood. The dialog is opened by
        /// addFood_Click, attached in startup.
        /// </summary>
        private void addFood_Click_2(object sender, EventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// components is disposed only when disposing is true, that is, from Dispose() rather than
        /// a finalizer. The base form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 240 by 320 client area designed at 96 DPI; AutoScaleMode.Dpi rescales
        /// positions and sizes on screens with other DPIs. Button images start as null until
        /// loadButtons fills them. Some Click and SelectedIndexChanged handlers attached here are
        /// joined by others attached in startup and Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.personBox = new ComboBox();
            this.label1 = new Label();
            this.addFood = new AlphaImageButton();
            this.addExercise = new AlphaImageButton();
            this.pbGoals = new AlphaImageButton();
            this.pbSettings = new AlphaImageButton();
            this.pbExit = new AlphaImageButton();
            this.pbAbout = new AlphaImageButton();
            this.timer1 = new Timer();
            this.SuspendLayout();
            // 
            // personBox
            // 
            this.personBox.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.personBox.Location = new Point(83, 13);
            this.personBox.Name = "personBox";
            this.personBox.Size = new Size(151, 27);
            this.personBox.TabIndex = 16;
            this.personBox.SelectedIndexChanged += new System.EventHandler(this.personBox_SelectedIndexChanged_1);
            // 
            // label1
            // 
            this.label1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.label1.ForeColor = SystemColors.Window;
            this.label1.Location = new Point(13, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(64, 28);
            this.label1.Text = "Person";
            // 
            // addFood
            // 
            this.addFood.BackgroundImage = null;
            this.addFood.Location = new Point(45, 46);
            this.addFood.Name = "addFood";
            this.addFood.Size = new Size(150, 50);
            this.addFood.TabIndex = 20;
            this.addFood.Click += new System.EventHandler(this.addFood_Click_2);
            // 
            // addExercise
            // 
            this.addExercise.BackgroundImage = null;
            this.addExercise.Location = new Point(45, 104);
            this.addExercise.Name = "addExercise";
            this.addExercise.Size = new Size(150, 50);
            this.addExercise.TabIndex = 21;
            // 
            // pbGoals
            // 
            this.pbGoals.BackgroundImage = null;
            this.pbGoals.Location = new Point(45, 162);
            this.pbGoals.Name = "pbGoals";
            this.pbGoals.Size = new Size(150, 50);
            this.pbGoals.TabIndex = 22;
            this.pbGoals.Click += new System.EventHandler(this.pbGoals_Click_1);
            // 
            // pbSettings
            // 
            this.pbSettings.BackgroundImage = null;
            this.pbSettings.Location = new Point(45, 222);
            this.pbSettings.Name = "pbSettings";
            this.pbSettings.Size = new Size(150, 50);
            this.pbSettings.TabIndex = 23;
            this.pbSettings.Click += new System.EventHandler(this.alphaImageButton1_Click_1);
            // 
            // pbExit
            // 
            this.pbExit.BackgroundImage = null;
            this.pbExit.Location = new Point(13, 285);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new Size(75, 32);
            this.pbExit.TabIndex = 27;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click_1);
            // 
            // pbAbout
            // 
            this.pbAbout.BackgroundImage = null;
            this.pbAbout.Location = new Point(159, 285);
            this.pbAbout.Name = "pbAbout";
            this.pbAbout.Size = new Size(76, 32);
            this.pbAbout.TabIndex = 28;
            this.pbAbout.Click += new System.EventHandler(this.pbAbout_Click_1);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CalnenoForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ClientSize = new Size(240, 320);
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
            this.Name = "Calneno";
            this.Text = "Calneno";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Calneno_Load);
            this.ResumeLayout(false);
        }

    }
}
