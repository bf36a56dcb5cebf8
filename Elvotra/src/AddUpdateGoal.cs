/*
 * Shows a maximized form that estimates a person's basal metabolic rate from their active weight,
 * height, age and gender. It multiplies that rate by a chosen activity factor to get the daily
 * calories that maintain weight, then derives a daily calorie target from a goal weight and a
 * number of weeks. Each slider mirrors a label, and each handler detaches the partner handler
 * while it writes so that updates do not echo back. Saving creates a new active goal, deactivates
 * and closes the person's earlier goals, and stores the person through the person service.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime;
using System.Windows.Forms;
using Elvotra.commons.model;
using Elvotra.business.util;
using Elvotra.business.person.service;
using Elvotra.weight.model;
using Elvotra.business.service;

using AlphaMobileControls;
using Elvotra.controls.slider;
using Elvotra.height.model;

#endregion

namespace Elvotra
{
	public class AddUpdateGoal : AlphaForm
	{
		/// <summary>
		/// Set by calulateBMR. It stays 0 when the gender code is neither "M" nor "F", and then
		/// every figure derived from it starts from 0.
		/// </summary>
		private double bmrvalue;
		/// <summary>
		/// Holds bmrvalue times the selected activity factor. updateValues recomputes it, and
		/// calcCalsperday reads it.
		/// </summary>
		private double maintain;

		private Goal currentGoal;

		/// <summary>
		/// Set in calulateBMR. Its weight, in its own units, is the starting point for the
		/// difference to the goal weight.
		/// </summary>
		private Weight activeWeight;

		/// <summary>
		/// These delegates are kept in fields so the handlers can detach them and attach them again
		/// around programmatic updates.
		/// </summary>
		private ValueChangedHandler goalHandler;
		private ValueChangedHandler timeHandler;

		private EventHandler timeboxhandler;
		private EventHandler goalboxhandler;

		private System.ComponentModel.IContainer components;
		private AlphaLabel bmr;
		private System.Windows.Forms.Label label1;
		private AlphaImageButton pbExit;
		private System.Windows.Forms.ComboBox cbActivityLevel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label mainWeight;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label calGoal;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label currWeight;
		private AlphaImageButton pbAddgoal;
		private STrackBar sTrackBar1;
		private STrackBar sTrackBar2;
		private AlphaLabel goal;
		private AlphaLabel timebox;

		public AddUpdateGoal()
		{
			this.InitializeComponent();
			bmrvalue = 0;
			maintain = 0;

			this.Text = string.Empty;
			Menu = null;
			MinimizeBox = false;
			MaximizeBox = false;
			ControlBox = false;
			WindowState = FormWindowState.Maximized;

			goalHandler = new ValueChangedHandler(trackBarGoal_ValueChanged);
			timeHandler = new ValueChangedHandler(trackBarTime_ValueChanged);

			timeboxhandler = new EventHandler(timebox_TextChanged);
			goalboxhandler = new EventHandler(goal_TextChanged);

			// Must follow InitializeComponent, because it writes to the designer-created controls
			// and wires their events.
			Intialize();

			loadButtons();

			// Scales sTrackBar1's tracker size, which the designer sets to 20x20. Both sliders
			// then get that same scaled size.
			Point p1 = new Point(sTrackBar1.TrackerSize.Width, sTrackBar1.TrackerSize.Height);

			Point p = Utilities.getScaledValues(p1);
			sTrackBar1.TrackerSize = new Size(p.X, p.Y);

			sTrackBar2.TrackerSize = new Size(p.X, p.Y);
		}


		private void loadButtons()
		{
			//Now set the buttons

			int resolution = DpiHelper.dpi;

			// At exactly 96 dpi the small images load, and above 96 the large ones do. Below 96
			// neither branch runs, so the buttons keep the null backgrounds set in the designer.
			if (resolution == Constants.dpi96)
			{
				//AlphaImageButtons
				pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/back.png");
				pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backclicked.png");
				pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backdisabled.png");


				//compute the Rest

				pbAddgoal.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmall.png");
				pbAddgoal.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmallclicked.png");
				pbAddgoal.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmalldisabled.png");

			}
			else
			{
				if (resolution > Constants.dpi96)
				{
					//AlphaImageButtons
					pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeback.png");
					pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackclicked.png");
					pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackdisabled.png");


					//compute the Rest

					pbAddgoal.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/add.png");
					pbAddgoal.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/addclicked.png");
					pbAddgoal.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/adddisabled.png");

				}
			}
		}

		/// <summary>
		/// The BMR must be computed before the combo box is bound. updateValues multiplies bmrvalue
		/// by the selected factor and needs activeWeight for the goal calculation.
		/// </summary>
		private void Intialize()
		{
			Person p = Mediator.getActivePerson();
			//Calculate the BMR

			calulateBMR(p);

			//Load the Combo Box with the selections

			ArrayList _codeList = new ArrayList();

			_codeList.Add(new AddValue("Sedentary", 1.2));
			_codeList.Add(new AddValue("Lightly Active", 1.375));
			_codeList.Add(new AddValue("Moderately Active", 1.55));
			_codeList.Add(new AddValue("Very Active", 1.725));
			_codeList.Add(new AddValue("Extremely Active", 1.9));

			// ValueMember and DisplayMember name AddValue's Value and Display properties by
			// string. Renaming those properties breaks the binding and the double cast in
			// updateValues.
			this.cbActivityLevel.DataSource = _codeList;
			this.cbActivityLevel.ValueMember = "Value";
			this.cbActivityLevel.DisplayMember = "Display";
			this.cbActivityLevel.SelectedIndexChanged += new EventHandler(this.cbActivityLevel_SelectedIndexChanged);
			this.cbActivityLevel.SelectedIndex = 0;

			//Now compute the Goals Trackbar

			Goal g = p.getActiveGoal();
			goal.Text = String.Format("{0:0.00}", g.getTargetWeight());

			//These values are fixed For now until they are user Configurable

			sTrackBar2.Minimum = Convert.ToInt32(g.getTargetWeight()) - 40;
			sTrackBar2.Maximum = Convert.ToInt32(g.getTargetWeight()) + 40;
			sTrackBar2.Value = Convert.ToInt32(g.getTargetWeight());

			// The tick spacing is half the span, which is (225 - 145) / 2 = 40 for the ±40 range.
			int frequency = (sTrackBar2.Maximum - sTrackBar2.Minimum)/2;
			sTrackBar2.TickFrequency = frequency;

			//Now compute the time trackbar
			sTrackBar1.Value = 10;

			// The handlers are attached only after the slider values and the goal text are set, so
			// that setup does not run them.
			sTrackBar2.ValueChanged += this.goalHandler;
			sTrackBar1.ValueChanged += this.timeHandler;

			timebox.TextChanged += this.timeboxhandler;
			goal.TextChanged += this.goalboxhandler;

			currentGoal = g;
			updateValues();
			
	
		}


		private void goal_TextChanged(object sender, EventArgs e)
		{
			// Detaching first stops the slider change from calling trackBarGoal_ValueChanged,
			// which would rewrite goal.Text and re-enter this handler.
			sTrackBar2.ValueChanged -= this.goalHandler;
			if (timebox.Text != String.Empty)
			{
				sTrackBar2.Value = (Convert.ToInt32((string.Format("{0:0}", goal.Text))));
			}
			updateValues();
			sTrackBar2.ValueChanged += this.goalHandler;
		}

		private void timebox_TextChanged(object sender, EventArgs e)
		{
			// This does the same as the goal handler: it detaches so that setting the weeks slider
			// does not write timebox.Text back.
			sTrackBar1.ValueChanged -= this.timeHandler;

			if (timebox.Text != String.Empty)
			{
				sTrackBar1.Value = (Convert.ToInt32((string.Format("{0:0}", timebox.Text))));
			}
			updateValues();
			sTrackBar1.ValueChanged += this.timeHandler;
		}

		private void trackBarTime_ValueChanged(object sender, decimal value)
		{
			// Detaching keeps the text change from driving sTrackBar1 back to the value it already
			// holds.
			this.timebox.TextChanged -= timeboxhandler;

			this.timebox.Text = sTrackBar1.Value.ToString();
			updateValues();

			this.timebox.TextChanged += timeboxhandler;
		}

		private void trackBarGoal_ValueChanged(object sender, decimal value)
		{
			this.goal.TextChanged -= goalboxhandler;

			goal.Text = String.Format("{0:0.00}",(double) sTrackBar2.Value);
			updateValues();

			this.goal.TextChanged += goalboxhandler;
		}


		private void cbActivityLevel_SelectedIndexChanged(object sender, EventArgs e)
		{
			updateValues();
		}

		private void updateValues()
		{
			// SelectedValue is the bound double factor, and a selection must exist for the cast.
			// For example, a BMR of 1863.2 × 1.2 (Sedentary) gives 2235.84.
			maintain = this.bmrvalue * (double) cbActivityLevel.SelectedValue;
			mainWeight.Text = String.Format("{0:0.00}", maintain) + " KCal";

			calcCalsperday();
		}


		/// <summary>
		/// Spreads 3500 calories per unit of weight difference over the weeks. For example, with a
		/// weight of 200, a goal of 185 and 10 weeks: 15 × 3500 = 52500, then 52500 / 10 / 7 = 750
		/// per day, so 2235.84 - 750 rounds to 1486.
		/// </summary>
		private void calcCalsperday()
		{
			//First we calculate the difference between the current weight and the Goal

			double diffweight = this.activeWeight.getWeight() - Convert.ToDouble(goal.Text);

			double calsrequired = 3500 * diffweight;

			// The weeks slider's minimum of 1 keeps this at least 1 when the slider sets it. A
			// value of 0 would make the double division infinite, and Convert.ToInt32 would throw
			// OverflowException.
			int timeweeks = Convert.ToInt32(timebox.Text);

			int calsperday = Convert.ToInt32(this.maintain - ((calsrequired/ timeweeks)/7));


			calGoal.Text = calsperday.ToString();
		}

		private void calulateBMR(Person  aPerson)
		{
			//Harris Benedict Equation

			Elvotra.commons.code.Code _gender = aPerson.getGender();

			Weight activewt = aPerson.getActiveWeight();

			this.activeWeight = activewt;
			currWeight.Text = activeWeight.getWeight() + " " + activeWeight.getUnits();

			Height h = aPerson.getActiveHeight();

			double wt = 0;
			// Only the exact strings "lbs" and "inches" are converted to kilograms and
			// centimetres. Any other unit is used as it is.
			if (activewt.getUnits() == "lbs")
			{
				wt = activewt.getWeight() * 0.453592370;
			}
			else
			{
				wt = activewt.getWeight();
			}

			double ht = 0;
			if (h.getUnits() == "inches")
			{
				ht = h.getHeight()*2.54;
			}
			else
			{
				ht= h.getHeight();
			}


			//Age
			DateTime NowDate = System.DateTime.Now;
			DateTime DOB = aPerson.getDOB();
			TimeSpan T = NowDate.Subtract(DOB);

			// Age is the elapsed days over 365.25, rounded to the nearest whole year. So 29.6
			// years counts as 30.
			int age = Convert.ToInt32(T.TotalDays/365.25);

			//For Men

			if (aPerson.getGender().CodeString == "M")
			{
				// For example, wt 80, ht 180 and age 30 give 1100 + 900 - 202.8 + 66 = 1863.2.
				bmrvalue = 13.75 * wt + 5 * ht - 6.76 * age + 66;

				bmr.Text = String.Format("{0:0.00}",bmrvalue);

			}

			//For Women
			if (aPerson.getGender().CodeString == "F")
			{
				bmrvalue = 9.56 * wt + 1.85 * ht - 4.68 * age + 655;

				bmr.Text = String.Format("{0:0.00}", bmrvalue);

			}
		}

		private void AddUpdateGoal_Load(object sender, System.EventArgs e)
		{
		}

		private void pbExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void cbActivityLevel_SelectedIndexChanged_1(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Builds a new goal from the displayed calorie and goal texts. The parse fails if either
		/// text is not numeric, and the catch then reports the error.
		/// </summary>
		private void pbAddgoal_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				PersonService personService = null;
				Elvotra.business.code.service.CodeService codeService = null;
				ImplementationService implementationservice = null;


				//Get the services
				ServiceFactory factory = Elvotra.business.service.AbstractServiceFactory.getInstance();

				personService = factory.getPersonService();
				codeService = factory.getCodeService();
				implementationservice = factory.getImplementationService();

				Person p = Mediator.getActivePerson();


				Goal newGoal = implementationservice.createGoal();

				newGoal.setParent(p);
				int calGoalValue = Convert.ToInt32(calGoal.Text);
				double goalValue = Convert.ToDouble(goal.Text);

				newGoal.setCalories(calGoalValue);
				newGoal.setTargetWeight(goalValue);
				newGoal.setUnits("lbs");

				//Now set Dates
				newGoal.setStartDate(System.DateTime.Now);
				// new DateTime() equals DateTime.MinValue, which is the same open-ended marker
				// tested below.
				newGoal.setEndDate(new DateTime());

				//Set the Active Flag
				newGoal.setActive(true);

				PersistentList goals = p.Goals;
				goals.size();

				// Every existing goal is deactivated. Any goal still open-ended gets the current
				// time as its end.
				foreach (Persistable per in goals)
				{
					Goal current = (Goal) per;

					current.setActive(false);

					if (current.getEndDate().Equals(DateTime.MinValue))
					{
						current.setEndDate(System.DateTime.Now);
					}
				}


				// The new goal is added after the loop, so the loop does not deactivate it.
				p.Goals.add(newGoal);

				personService.store(p);
				// Clears the in-memory goals after storing. The catch block does the same on
				// failure.
				p.Goals.clear();
			}
			catch (Exception ex)
			{
				// The goals are read again from the database, so the earlier ones stay as stored.
				Mediator.getActivePerson().Goals.clear();
				MessageBox.Show("Error: Could not save. Original error: " + ex.Message);
			}


			// Runs after either the try or the catch completes.
			Cursor.Current = Cursors.Default;
		}

		private void calGoal_ParentChanged(object sender, EventArgs e)
		{
		}

		private void timbox_TextChanged(object sender, EventArgs e)
		{
		}

		private void label7_ParentChanged(object sender, EventArgs e)
		{
		}

		private void trackBarGoal_ValueChanged_1(object sender, EventArgs e)
		{
		}

		private void goal_TextChanged_1(object sender, EventArgs e)
		{
		}

		private void trackBarTime_ValueChanged_1(object sender, EventArgs e)
		{
		}

		private void trackBarTime_Click(object sender, EventArgs e)
		{
		}

		private void AddUpdateGoal_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.D0:
					break;

				case Keys.D1:
					break;
				case Keys.Down:
					break;
				case Keys.Up:
					break;
				case Keys.Enter:
					break;
				case Keys.Escape:
					break;
			}
		}

		private void label6_ParentChanged(object sender, EventArgs e)
		{
		}

		private void sTrackBar1_Click(object sender, EventArgs e)
		{

		}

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
		/// The layout targets a 240x320 client at 96 dpi with DPI autoscaling. KeyPreview sends key
		/// presses to AddUpdateGoal_KeyDown first.
		/// </summary>
		private void InitializeComponent()
		{
			this.bmr = new AlphaLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.pbExit = new AlphaImageButton();
			this.cbActivityLevel = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.mainWeight = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.calGoal = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.currWeight = new System.Windows.Forms.Label();
			this.pbAddgoal = new AlphaImageButton();
			this.sTrackBar1 = new STrackBar();
			this.sTrackBar2 = new STrackBar();
			this.goal = new AlphaLabel();
			this.timebox = new AlphaLabel();
			this.SuspendLayout();
			// 
			// bmr
			// 
			this.bmr.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.bmr.ForeColor = System.Drawing.Color.White;
			this.bmr.Location = new System.Drawing.Point(105, 2);
			this.bmr.Name = "bmr";
			this.bmr.Size = new System.Drawing.Size(131, 27);
			this.bmr.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(4, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 36);
			this.label1.Text = "Basal Metabolic Rate (BMR)";
			// 
			// pbExit
			// 
			this.pbExit.BackgroundImage = null;
			this.pbExit.Location = new System.Drawing.Point(8, 287);
			this.pbExit.Name = "pbExit";
			this.pbExit.Size = new System.Drawing.Size(75, 30);
			this.pbExit.TabIndex = 2;
			this.pbExit.Click += new System.EventHandler(this.pbExit_Click);
			// 
			// cbActivityLevel
			// 
			this.cbActivityLevel.Location = new System.Drawing.Point(102, 32);
			this.cbActivityLevel.Name = "cbActivityLevel";
			this.cbActivityLevel.Size = new System.Drawing.Size(135, 22);
			this.cbActivityLevel.TabIndex = 3;
			this.cbActivityLevel.SelectedIndexChanged += new System.EventHandler(this.cbActivityLevel_SelectedIndexChanged_1);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(4, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 22);
			this.label2.Text = "Activity Level";
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(4, 77);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 34);
			this.label3.Text = "Calories to maintain weight";
			// 
			// mainWeight
			// 
			this.mainWeight.ForeColor = System.Drawing.Color.White;
			this.mainWeight.Location = new System.Drawing.Point(102, 77);
			this.mainWeight.Name = "mainWeight";
			this.mainWeight.Size = new System.Drawing.Size(100, 20);
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(3, 107);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(62, 20);
			this.label4.Text = "Goal";
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(8, 186);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 18);
			this.label5.Text = "Time (weeks)";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(8, 269);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 14);
			this.label6.Text = "Cal. Goal per day";
			this.label6.ParentChanged += new System.EventHandler(this.label6_ParentChanged);
			// 
			// calGoal
			// 
			this.calGoal.ForeColor = System.Drawing.Color.White;
			this.calGoal.Location = new System.Drawing.Point(110, 269);
			this.calGoal.Name = "calGoal";
			this.calGoal.Size = new System.Drawing.Size(96, 14);
			this.calGoal.ParentChanged += new System.EventHandler(this.calGoal_ParentChanged);
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(3, 59);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 20);
			this.label7.Text = "Current Weight";
			this.label7.ParentChanged += new System.EventHandler(this.label7_ParentChanged);
			// 
			// currWeight
			// 
			this.currWeight.ForeColor = System.Drawing.Color.White;
			this.currWeight.Location = new System.Drawing.Point(102, 59);
			this.currWeight.Name = "currWeight";
			this.currWeight.Size = new System.Drawing.Size(93, 20);
			// 
			// pbAddgoal
			// 
			this.pbAddgoal.BackgroundImage = null;
			this.pbAddgoal.Location = new System.Drawing.Point(153, 287);
			this.pbAddgoal.Name = "pbAddgoal";
			this.pbAddgoal.Size = new System.Drawing.Size(75, 30);
			this.pbAddgoal.TabIndex = 20;
			this.pbAddgoal.Click += new System.EventHandler(this.pbAddgoal_Click);
			// 
			// sTrackBar1
			// 
			this.sTrackBar1.AutoSize = true;
			this.sTrackBar1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.sTrackBar1.FocusResize = true;
			this.sTrackBar1.ForeColor = System.Drawing.Color.White;
			this.sTrackBar1.LargeChange = 10;
			this.sTrackBar1.Location = new System.Drawing.Point(8, 208);
			this.sTrackBar1.Maximum = 52;
			this.sTrackBar1.Minimum = 1;
			this.sTrackBar1.Name = "sTrackBar1";
			this.sTrackBar1.Size = new System.Drawing.Size(220, 51);
			this.sTrackBar1.SmallChange = 1;
			this.sTrackBar1.TabIndex = 76;
			this.sTrackBar1.Text = "sTrackBar1";
			this.sTrackBar1.TickColor = System.Drawing.Color.White;
			this.sTrackBar1.TickFrequency = 26;
			this.sTrackBar1.TrackerColor = System.Drawing.Color.Red;
			this.sTrackBar1.TrackerSize = new System.Drawing.Size(20, 20);
			this.sTrackBar1.TrackLineColor = System.Drawing.Color.Blue;
			this.sTrackBar1.Click += new System.EventHandler(this.sTrackBar1_Click);
			// 
			// sTrackBar2
			// 
			this.sTrackBar2.AutoSize = true;
			this.sTrackBar2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.sTrackBar2.FocusResize = true;
			this.sTrackBar2.ForeColor = System.Drawing.Color.White;
			this.sTrackBar2.LargeChange = 10;
			this.sTrackBar2.Location = new System.Drawing.Point(8, 129);
			this.sTrackBar2.Maximum = 52;
			this.sTrackBar2.Minimum = 1;
			this.sTrackBar2.Name = "sTrackBar2";
			this.sTrackBar2.Size = new System.Drawing.Size(220, 51);
			this.sTrackBar2.SmallChange = 1;
			this.sTrackBar2.TabIndex = 87;
			this.sTrackBar2.Text = "sTrackBar2";
			this.sTrackBar2.TickColor = System.Drawing.Color.White;
			this.sTrackBar2.TickFrequency = 26;
			this.sTrackBar2.TrackerColor = System.Drawing.Color.Red;
			this.sTrackBar2.TrackerSize = new System.Drawing.Size(20, 20);
			this.sTrackBar2.TrackLineColor = System.Drawing.Color.Blue;
			// 
			// goal
			// 
			this.goal.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.goal.ForeColor = System.Drawing.Color.White;
			this.goal.Location = new System.Drawing.Point(102, 107);
			this.goal.Name = "goal";
			this.goal.Size = new System.Drawing.Size(71, 19);
			this.goal.TabIndex = 98;
			this.goal.Text = "185";
			// 
			// timebox
			// 
			this.timebox.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.timebox.ForeColor = System.Drawing.Color.White;
			this.timebox.Location = new System.Drawing.Point(102, 183);
			this.timebox.Name = "timebox";
			this.timebox.Size = new System.Drawing.Size(71, 19);
			this.timebox.TabIndex = 99;
			this.timebox.Text = "10";
			// 
			// AddUpdateGoal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.timebox);
			this.Controls.Add(this.goal);
			this.Controls.Add(this.sTrackBar2);
			this.Controls.Add(this.sTrackBar1);
			this.Controls.Add(this.pbAddgoal);
			this.Controls.Add(this.currWeight);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.calGoal);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.mainWeight);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbActivityLevel);
			this.Controls.Add(this.pbExit);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bmr);
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "AddUpdateGoal";
			this.Text = "AddUpdateGoal";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.AddUpdateGoal_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddUpdateGoal_KeyDown);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
namespace Elvotra
{
	/// <summary>
	/// An immutable label and factor pair bound as one combo-box item. Its property names must
	/// match the combo's DisplayMember and ValueMember strings.
	/// </summary>
	public class AddValue
	{
		private string m_Display;
		private double m_Value;

		public AddValue(string Display, double Value)
		{
			this.m_Display = Display;
			this.m_Value = Value;
		}

		public string Display
		{
			get
			{
				return m_Display;
			}
		}

		public double Value
		{
			get
			{
				return m_Value;
			}
		}
	}
}
