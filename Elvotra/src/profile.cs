/*
 * Edits the active person through a form of name, gender, birth date and weight and height
 * sliders. The constructor gets the services, fills the gender list from the code cache and loads
 * the person's stored values, attaching each change handler at a chosen point so that loading does
 * or does not write back. Name, gender and birth date edits go straight into the person object,
 * while weight and height are read from the sliders only when Validate is pressed. Validate
 * appends new active weight and height records, stores the person and keeps the form open; Exit
 * rolls back and closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using Elvotra.commons.code;
using Elvotra.business.code.service;
using Elvotra.business.person.service;
using Elvotra.business.util;
using Elvotra.weight.model;
using Elvotra.business.constants;
using Elvotra.business.service;
using Person = Elvotra.Person;
using Elvotra.height.model;
using Elvotra.controls.slider;
using Calendar;
using AlphaMobileControls;
using Elvotra.commons.model;


namespace Elvotra
{
    /// <summary>
    /// Edits the person returned by Mediator.getActivePerson(). Each change handler writes straight
    /// into that object, so Exit rolls the edits back and Validate stores them.
    /// </summary>
    public class Profile : AlphaForm
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private RegExTextBox nameBox;
        private Label label1;
        private STrackBar weightTrackbar;
        private STrackBar heightTrackbar;
        private Label label5;
        private Label label4;
        private Label label2;
        private ComboBox genderCombo;
        private Label weight;
        private Label height;
        private Label label3;
        private DateTimePicker dobBox;
        private AlphaImageButton pbExit;
        private AlphaImageButton pbValidate;
        /// <summary>
        /// Code, person and implementation services are all taken from the shared service factory
        /// in the constructor.
        /// </summary>
        private CodeService aCodeService;
        private PersonService aService;
        private ImplementationService anImplementationService;
        private ValueChangedHandler weightHandler;
        private ValueChangedHandler heightHandler;
        /// <summary>
        /// The person being edited, assigned once in the constructor; every change handler and both
        /// buttons act on this same object.
        /// </summary>
        private Person aPerson = null;

        /// <summary>
        /// Disposes the components container only on an explicit dispose with a container present,
        /// then lets the base form release its controls.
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
            mainMenu1 = new MainMenu();
            this.label1 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label2 = new Label();
            this.genderCombo = new ComboBox();
            this.weight = new Label();
            this.height = new Label();
            this.label3 = new Label();
            this.dobBox = new DateTimePicker();
            this.weightTrackbar = new STrackBar();
            this.heightTrackbar = new STrackBar();
            this.nameBox = new RegExTextBox();
            this.pbExit = new AlphaImageButton();
            this.pbValidate = new AlphaImageButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(-4, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 29);
            this.label1.Text = "Name:";
            this.label1.TextAlign = ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(17, 183);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 16);
            this.label5.Text = "Height (inches)";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(12, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 20);
            this.label4.Text = "Weight (lbs)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(-4, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 29);
            this.label2.Text = "Gender:";
            // 
            // genderCombo
            // 
            this.genderCombo.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
            this.genderCombo.Location = new System.Drawing.Point(75, 45);
            this.genderCombo.Name = "genderCombo";
            this.genderCombo.Size = new System.Drawing.Size(162, 29);
            this.genderCombo.TabIndex = 130;
            // 
            // weight
            // 
            this.weight.ForeColor = System.Drawing.Color.White;
            this.weight.Location = new System.Drawing.Point(118, 111);
            this.weight.Name = "weight";
            this.weight.Size = new System.Drawing.Size(100, 18);
            // 
            // height
            // 
            this.height.ForeColor = System.Drawing.Color.White;
            this.height.Location = new System.Drawing.Point(118, 182);
            this.height.Name = "height";
            this.height.Size = new System.Drawing.Size(100, 18);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(3, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 29);
            this.label3.Text = "DOB:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dobBox
            // 
            this.dobBox.CalendarFont = new Font("Trebuchet MS", 14F, FontStyle.Regular);
            this.dobBox.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dobBox.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dobBox.Location = new System.Drawing.Point(75, 78);
            this.dobBox.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dobBox.Name = "dobBox";
            this.dobBox.Size = new System.Drawing.Size(162, 30);
            this.dobBox.TabIndex = 147;
            // 
            // weightTrackbar
            // 
            this.weightTrackbar.AutoSize = true;
            this.weightTrackbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.weightTrackbar.FocusResize = true;
            this.weightTrackbar.ForeColor = System.Drawing.Color.White;
            this.weightTrackbar.LargeChange = 10;
            this.weightTrackbar.Location = new System.Drawing.Point(3, 129);
            this.weightTrackbar.Maximum = 200;
            this.weightTrackbar.Minimum = 100;
            this.weightTrackbar.Name = "weightTrackbar";
            this.weightTrackbar.Size = new System.Drawing.Size(234, 51);
            this.weightTrackbar.SmallChange = 1;
            this.weightTrackbar.TabIndex = 103;
            this.weightTrackbar.Text = "sTrackBar2";
            this.weightTrackbar.TickColor = System.Drawing.Color.White;
            this.weightTrackbar.TickFrequency = 26;
            this.weightTrackbar.TrackerColor = System.Drawing.Color.Red;
            this.weightTrackbar.TrackerSize = new System.Drawing.Size(20, 20);
            this.weightTrackbar.TrackLineColor = System.Drawing.Color.Blue;
            this.weightTrackbar.Click += new System.EventHandler(this.weightTrackbar_Click);
            // 
            // heightTrackbar
            // 
            this.heightTrackbar.AutoSize = true;
            this.heightTrackbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.heightTrackbar.FocusResize = true;
            this.heightTrackbar.ForeColor = System.Drawing.Color.White;
            this.heightTrackbar.LargeChange = 10;
            this.heightTrackbar.Location = new System.Drawing.Point(3, 202);
            this.heightTrackbar.Maximum = 84;
            this.heightTrackbar.Minimum = 24;
            this.heightTrackbar.Name = "heightTrackbar";
            this.heightTrackbar.Size = new System.Drawing.Size(234, 51);
            this.heightTrackbar.SmallChange = 1;
            this.heightTrackbar.TabIndex = 102;
            this.heightTrackbar.Text = "sTrackBar1";
            this.heightTrackbar.TickColor = System.Drawing.Color.White;
            this.heightTrackbar.TickFrequency = 26;
            this.heightTrackbar.TrackerColor = System.Drawing.Color.Red;
            this.heightTrackbar.TrackerSize = new System.Drawing.Size(20, 20);
            this.heightTrackbar.TrackLineColor = System.Drawing.Color.Blue;
            // 
            // nameBox
            // 
            this.nameBox.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
            this.nameBox.Location = new System.Drawing.Point(75, 11);
            this.nameBox.Name = "nameBox";
            this.nameBox.Regular_Expression = ".{1,}";
            this.nameBox.Size = new System.Drawing.Size(162, 29);
            this.nameBox.TabIndex = 0;
            // 
            // pbExit
            // 
            this.pbExit.Location = new System.Drawing.Point(3, 263);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(75, 30);
            this.pbExit.TabIndex = 155;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click);
            // 
            // pbValidate
            // 
            this.pbValidate.Location = new System.Drawing.Point(162, 263);
            this.pbValidate.Name = "pbValidate";
            this.pbValidate.Size = new System.Drawing.Size(75, 30);
            this.pbValidate.TabIndex = 156;
            this.pbValidate.Click += new System.EventHandler(this.pbValidate_Click_1);
            // 
            // Profile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.pbValidate);
            this.Controls.Add(this.pbExit);
            this.Controls.Add(this.dobBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.height);
            this.Controls.Add(this.weight);
            this.Controls.Add(this.genderCombo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.weightTrackbar);
            this.Controls.Add(this.heightTrackbar);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nameBox);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Profile";
            this.Text = "Profile";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Profile_Load);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The order of steps matters here: designer setup, services, the gender list and its
        /// handler, tick spacing, the slider handlers, then the stored values, which fire whichever
        /// handlers are already attached.
        /// </summary>
        public Profile()
        {
            InitializeComponent();

            ServiceFactory aFactory = AbstractServiceFactory.getInstance();
            this.aCodeService = aFactory.getCodeService();
            this.aService = aFactory.getPersonService();
            this.anImplementationService = aFactory.getImplementationService();

            // Each Code item shows its Description and is identified by its CodeString, which is
            // also what the stored gender is matched on below.
            genderCombo.ValueMember="CodeString";
            genderCombo.DisplayMember="Description";
            this.genderCombo.SelectedIndexChanged += new EventHandler(genderCombo_SelectedIndexChanged);

            // The same cached gender list fills the combo and is searched again below, so the
            // stored gender must be one of these objects to be selected.
            List<Object> genders = aCodeService.getCache(CodeConstants.GENDER).elements();
            foreach (Object o in genders)
            {
                genderCombo.Items.Add((Code)o );
            }
            loadButtons();

            // Major ticks fall at half the range: (200 − 100) / 2 = 50 for weight and (84 − 24) /
            // 2 = 30 for height. This is computed from the designer bounds, before any weight
            // shift.
            int freq = (weightTrackbar.Maximum - weightTrackbar.Minimum) / 2;
            weightTrackbar.TickFrequency = freq;
            freq = (heightTrackbar.Maximum - heightTrackbar.Minimum) / 2;
            heightTrackbar.TickFrequency = freq;
            weightHandler = new ValueChangedHandler(weightTrackbar_ValueChanged);
            heightHandler = new ValueChangedHandler(heightTrackbar_ValueChanged);
            // The handlers are attached before the stored values are applied, so setting Value
            // below also fills the weight and height labels.
            weightTrackbar.ValueChanged += new ValueChangedHandler(weightTrackbar_ValueChanged);
            heightTrackbar.ValueChanged += new ValueChangedHandler(heightTrackbar_ValueChanged);
            aPerson = Mediator.getActivePerson();

            // Name and birth date are loaded before their change handlers are attached, so loading
            // writes nothing back. The gender handler was attached earlier, so selecting the
            // stored gender below does call setGender with the same code.
            this.nameBox.Text = aPerson.Name;
            this.nameBox.TextChanged += new EventHandler(nameBox_TextChanged);
            // DateTimePicker.Value throws ArgumentOutOfRangeException outside MinDate..MaxDate, so
            // a stored birth date before 1900 fails here. MaxDate is only narrowed to today after
            // the value is set.
            this.dobBox.Value = aPerson.getDOB();
            this.dobBox.MaxDate = System.DateTime.Now;
            this.dobBox.ValueChanged += new EventHandler(dobBox_ValueChanged);

            foreach (Object o in genders)
            {
                Code org = (Code)o;
                // aPerson and its gender must be non-null here. If no cached code matches, the
                // combo stays unselected.
                if (org.CodeString == aPerson.getGender().CodeString)
                {
                    genderCombo.SelectedItem = o;
                    break;
                }
            }

            // With no active weight, the slider keeps its designer range and value, and the weight
            // label is not filled here.
            Weight aWeight = aPerson.getActiveWeight();
            if (aWeight != null)
            {
                int nWeight = Convert.ToInt32(aWeight.getWeight());
                // The weight window is shifted by 50 until the weight lies below its maximum. A
                // weight of 230 moves it from 100–200 to 150–250, and one of 260 to 200–300.
                while (nWeight >= weightTrackbar.Maximum)
                {
                    weightTrackbar.Maximum += 50;
                    weightTrackbar.Minimum += 50;
                }
                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // one: 150.5 becomes 150 and 151.5 becomes 152. For any weight of 100 or more, the
                // handler fired by setting Value shifts nothing: after the loop the weight is at
                // least 50 above the new minimum.
                weightTrackbar.Value = Convert.ToInt32(aWeight.getWeight());
            }

            Height aHeight = aPerson.getActiveHeight();
            if (aHeight != null )
            {
                // The height window is fixed at 24–84 inches; unlike weight, it is never shifted.
                heightTrackbar.Value = Convert.ToInt32(aHeight.getHeight());
            }

            // The DPI-scaled size is taken from the weight tracker's 20×20 and applied to both
            // trackers.
            Point aPoint = new Point(weightTrackbar.TrackerSize.Width, weightTrackbar.TrackerSize.Height);
            Point scaledPoint = Utilities.getScaledValues(aPoint);
            weightTrackbar.TrackerSize = new Size(scaledPoint.X, scaledPoint.Y);
            heightTrackbar.TrackerSize = new Size(scaledPoint.X, scaledPoint.Y);
        }

        /// <summary>
        /// Writes straight into the person, so only rollBack on Exit undoes it.
        /// </summary>
        private void dobBox_ValueChanged(object sender, EventArgs e)
        {
            aPerson.setDOB(dobBox.Value);
        }

        private void nameBox_TextChanged(object sender, EventArgs e)
        {
            aPerson.Name = this.nameBox.Text;
        }

        /// <summary>
        /// If the selection is cleared, SelectedItem is null and null is passed on as the gender.
        /// </summary>
        private void genderCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Code aCode = (Code)genderCombo.SelectedItem;
            aPerson.setGender(aCode);
        }

        #region Trackbar Events

        /// <summary>
        /// The weight range slides by 50 while keeping its width of 100. Reaching the maximum moves
        /// 100–200 to 150–250. Reaching the minimum moves it back down only while the new minimum
        /// stays above 99, so the window never goes below 100–200.
        /// </summary>
        private void weightTrackbar_ValueChanged(object sender, decimal value)
        {
            // The shift is decided from the value read here, before Maximum or Minimum change.
            int nValue = weightTrackbar.Value;
            if (nValue >= weightTrackbar.Maximum)
            {
                weightTrackbar.Maximum += 50;
                weightTrackbar.Minimum += 50;
            }
            // At most one shift happens per call: after an upward shift the value is at least 50
            // above the new minimum, so this test fails. From 150–250 a value of 150 moves the
            // window to 100–200, because 150 − 50 = 100 is above 99; from 100–200 nothing moves.
            if (nValue <= weightTrackbar.Minimum && (weightTrackbar.Minimum - 50) > 99)
            {
                weightTrackbar.Maximum -= 50;
                weightTrackbar.Minimum -= 50;
            }
            // {0:0} shows the value as a whole number.
            this.weight.Text = String.Format("{0:0}", weightTrackbar.Value);
        }

        /// <summary>
        /// The height label is refreshed only through this handler, so it stays empty when no
        /// stored height sets the slider.
        /// </summary>
        private void heightTrackbar_ValueChanged(object sender, decimal value)
        {
            this.height.Text = String.Format("{0:0}", heightTrackbar.Value);
        }

        #endregion

        private void sTrackBar1_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void weightTrackbar_Click(object sender, EventArgs e)
        {

        }

        private void btnClose_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click_1(object sender, EventArgs e)
        {

        }

        private void Profile_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Button images depend on screen DPI. At a DPI below 96 neither branch runs and the
        /// buttons keep no background image.
        /// </summary>
        private void loadButtons()
        {
            // The screen DPI picks the small or large image set.
            int dpi = DpiHelper.dpi;
            if (dpi == Constants.dpi96)
            {
                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/back.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backdisabled.png");

                pbValidate.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmall.png");
                pbValidate.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmallclicked.png");
                pbValidate.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmalldisabled.png");
            }
            else if (dpi > Constants.dpi96)
            {
                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeback.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackdisabled.png");

                pbValidate.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/add.png");
                pbValidate.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/addclicked.png");
                pbValidate.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/adddisabled.png");
            }
        }

        private void pbExit_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Undoes the name, gender and birth date already written into aPerson by the change
        /// handlers.
        /// </summary>
        private void pbExit_Click(object sender, EventArgs e)
        {
            // Rolls back before closing, so the in-memory person drops the edits that were never
            // stored.
            aPerson.rollBack();
            this.Close();
        }

        private void pbValidate_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each press that passes the name check adds one new height record and one new weight
        /// record stamped with the current time, even if neither slider moved.
        /// </summary>
        private void pbValidate_Click_1(object sender, EventArgs e)
        {
            // nameBox uses the pattern .{1,}, so this rejects an empty name.
            if (nameBox.ValidateControl() == false)
            {
                MessageBox.Show("A name requires a minimum of one letter.");
                return;
            }

            // The wait cursor is set back to the default at the end of this method.
            Cursor.Current = Cursors.WaitCursor;
            Height aHeight = anImplementationService.createHeight();
            aHeight.setParent(aPerson);
            // The slider's whole-number value becomes the height, in the units Mediator reports.
            aHeight.setHeight(heightTrackbar.Value);
            aHeight.setUnits(Mediator.getHeightUnits());
            aHeight.setHeightDate(DateTime.Now);
            aHeight.setActive(true);

            PersistentList heights = aPerson.Heights;
            heights.size();

            // Every existing height is marked inactive before the new one is added, leaving the
            // new record as the only active height in the list.
            foreach (Persistable o in heights)
            {
                Height aHeight1 = (Height)o;
                aHeight1.setActive(false);
            }
            // The new record is added after the loop, so the loop does not mark it inactive.
            aPerson.Heights.add(aHeight);

            Weight aWeight = anImplementationService.createWeight();
            aWeight.setParent(aPerson);
            // The weight is read from the slider as it stands, after any window shift, so a value
            // such as 230 is stored as 230.
            aWeight.setWeight(weightTrackbar.Value);
            aWeight.setUnits(Mediator.getWeightUnits());
            aWeight.setWeightDate(DateTime.Now);
            aWeight.setActive(true);
            PersistentList weights = aPerson.Weights;
            weights.size();
            // Same rule for weights: only the new record stays active.
            foreach (Persistable o in weights)
            {
                Weight aWeight1 = (Weight)o;
                aWeight1.setActive(false);
            }
            aPerson.Weights.add(aWeight);
            aPerson.setActive(true);
            // Stores the whole person, including the name, gender and birth date already written
            // in by the change handlers.
            aService.store(aPerson);
            // After storing, both lists are emptied in memory, and the form stays open.
            aPerson.Weights.clear();
            aPerson.Heights.clear();
            Cursor.Current = Cursors.Default;
        }

    }
}
