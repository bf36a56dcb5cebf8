/*
 * Works out a daily calorie target. It first computes a basal metabolic rate from the active
 * person's weight, height, age and gender, then multiplies it by the chosen activity factor to get
 * the calories needed to keep the current weight. It then spreads the calories from the gap
 * between current and target weight over the chosen number of weeks. Each slider is paired with a
 * label, and each change handler detaches its partner's handler, copies the value across,
 * recomputes through updateValues and calcCalsperday, and reattaches it, so the pair never feeds
 * back into itself. Saving deactivates the person's earlier goals, adds a new active one, stores
 * the person and opens the detail settings form.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlphaMobileControls;
using Elvotra.business.person.service;
using Elvotra.business.util;
using Elvotra.commons.model;
using Elvotra.commons.util;
using Elvotra.controls.slider;
using Elvotra.height.model;
using Elvotra.weight.model;

#endregion

namespace Elvotra {
	public class SetupGoal : AlphaForm {
        
		// This form allows you to add or update a user's goal to the system
		#region Designer Items

		private IContainer components;
		private AlphaLabel bmr;
		private Label label1;
		private ComboBox cbActivityLevel;
		private Label label2;
		private Label label3;
		private Label mainWeight;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label calGoal;
		private Label label7;
		private Label currWeight;
        private AlphaImageButton pbAddgoal;
		private STrackBar sTrackBar1;
        private STrackBar sTrackBar2;
        private AlphaLabel goal;
        private AlphaLabel timebox;
    

		#endregion

		/// <summary>
		/// bmrvalue is set by calulateBMR. maintain is bmrvalue times the selected activity factor,
		/// and calcCalsperday reads it.
		/// </summary>
		private double bmrvalue = 0;
		private double maintain = 0;
        private Goal currentGoal;
		/// <summary>
		/// Set in calulateBMR and read by calcCalsperday, so calulateBMR must run before the first
		/// updateValues call.
		/// </summary>
		private Weight activeWeight;
		/// <summary>
		/// Kept in fields so that the handlers can be removed and added again around value changes
		/// the code makes itself.
		/// </summary>
		private ValueChangedHandler goalHandler;
		private ValueChangedHandler timeHandler;
		private EventHandler timeboxhandler, goalboxhandler;
	    private ImplementationService aImplementationService;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
        
		#region Windows Form Designer generated code

		private void InitializeComponent() {
			bmr = new AlphaMobileControls.AlphaLabel();
			label1 = new System.Windows.Forms.Label();
			cbActivityLevel = new System.Windows.Forms.ComboBox();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			mainWeight = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			calGoal = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			currWeight = new System.Windows.Forms.Label();
			pbAddgoal = new AlphaMobileControls.AlphaImageButton();
			sTrackBar1 = new Elvotra.controls.slider.STrackBar();
			sTrackBar2 = new Elvotra.controls.slider.STrackBar();
            goal = new AlphaLabel();
            timebox = new AlphaLabel();
			SuspendLayout();
			// 
			// bmr
			// 
			bmr.BackColor = System.Drawing.Color.FromArgb(((int)(((Byte)(64)))), ((int)(((Byte)(64)))), ((int)(((Byte)(64)))));
			bmr.ForeColor = System.Drawing.Color.White;
			bmr.Location = new System.Drawing.Point(105, 2);
			bmr.Name = "bmr";
		    bmr.Size = new Size(131, 27);
			bmr.TabIndex = 0;
			// 
			// label1
			// 
			label1.ForeColor = System.Drawing.Color.White;
			label1.Location = new System.Drawing.Point(4, 2);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(100, 36);
			label1.Text = "Basal Metabolic Rate (BMR)";
			// 
			// cbActivityLevel
			// 
			cbActivityLevel.Location = new System.Drawing.Point(102, 32);
			cbActivityLevel.Name = "cbActivityLevel";
			cbActivityLevel.Size = new System.Drawing.Size(135, 22);
			cbActivityLevel.TabIndex = 3;
			cbActivityLevel.SelectedIndexChanged += new System.EventHandler(cbActivityLevel_SelectedIndexChanged_1);
			// 
			// label2
			// 
			label2.ForeColor = System.Drawing.Color.White;
			label2.Location = new System.Drawing.Point(4, 36);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(86, 22);
			label2.Text = "Activity Level";
			// 
			// label3
			// 
			label3.ForeColor = System.Drawing.Color.White;
			label3.Location = new System.Drawing.Point(4, 77);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(100, 34);
			label3.Text = "Calories to maintain weight";
			// 
			// mainWeight
			// 
			mainWeight.ForeColor = System.Drawing.Color.White;
			mainWeight.Location = new System.Drawing.Point(102, 77);
			mainWeight.Name = "mainWeight";
			mainWeight.Size = new System.Drawing.Size(100, 20);
			// 
			// label4
			// 
			label4.ForeColor = System.Drawing.Color.White;
			label4.Location = new System.Drawing.Point(3, 107);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(62, 20);
			label4.Text = "Goal";
			// 
			// label5
			// 
			label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			label5.ForeColor = System.Drawing.Color.White;
			label5.Location = new System.Drawing.Point(8, 186);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(88, 18);
			label5.Text = "Time (weeks)";
			// 
			// label6
			// 
			label6.ForeColor = System.Drawing.Color.White;
			label6.Location = new System.Drawing.Point(8, 269);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(100, 14);
			label6.Text = "Cal. Goal per day";
			label6.ParentChanged += new System.EventHandler(label6_ParentChanged);
			// 
			// calGoal
			// 
			calGoal.ForeColor = System.Drawing.Color.White;
			calGoal.Location = new System.Drawing.Point(110, 269);
			calGoal.Name = "calGoal";
			calGoal.Size = new System.Drawing.Size(96, 14);
			calGoal.ParentChanged += new System.EventHandler(calGoal_ParentChanged);
			// 
			// label7
			// 
			label7.ForeColor = System.Drawing.Color.White;
			label7.Location = new System.Drawing.Point(3, 59);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(100, 20);
			label7.Text = "Current Weight";
			label7.ParentChanged += new System.EventHandler(label7_ParentChanged);
			// 
			// currWeight
			// 
			currWeight.ForeColor = System.Drawing.Color.White;
			currWeight.Location = new System.Drawing.Point(102, 59);
			currWeight.Name = "currWeight";
			currWeight.Size = new System.Drawing.Size(93, 20);
			// 
			// pbAddgoal
			// 
		    pbAddgoal.Location = new System.Drawing.Point(79, 287);
			pbAddgoal.Name = "pbAddgoal";
			pbAddgoal.Size = new System.Drawing.Size(75, 30);
			pbAddgoal.TabIndex = 20;
			pbAddgoal.Click += new System.EventHandler(pbAddgoal_Click);
			// 
			// sTrackBar1
			// 
			sTrackBar1.AutoSize = true;
			sTrackBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((Byte)(64)))), ((int)(((Byte)(64)))), ((int)(((Byte)(64)))));
			sTrackBar1.FocusResize = true;
			sTrackBar1.ForeColor = System.Drawing.Color.White;
			sTrackBar1.LargeChange = 10;
			sTrackBar1.Location = new System.Drawing.Point(8, 208);
			sTrackBar1.Maximum = 52;
			sTrackBar1.Minimum = 1;
			sTrackBar1.Name = "sTrackBar1";
			sTrackBar1.Size = new System.Drawing.Size(220, 51);
			sTrackBar1.SmallChange = 1;
			sTrackBar1.TabIndex = 76;
			sTrackBar1.Text = "sTrackBar1";
			sTrackBar1.TickColor = System.Drawing.Color.White;
			sTrackBar1.TickFrequency = 26;
			sTrackBar1.TrackerColor = System.Drawing.Color.Red;
			sTrackBar1.TrackerSize = new System.Drawing.Size(20, 20);
			sTrackBar1.TrackLineColor = System.Drawing.Color.Blue;
			sTrackBar1.Click += new System.EventHandler(sTrackBar1_Click);
			// 
			// sTrackBar2
			// 
			sTrackBar2.AutoSize = true;
			sTrackBar2.BackColor = System.Drawing.Color.FromArgb(((int)(((Byte)(64)))), ((int)(((Byte)(64)))), ((int)(((Byte)(64)))));
			sTrackBar2.FocusResize = true;
			sTrackBar2.ForeColor = System.Drawing.Color.White;
			sTrackBar2.LargeChange = 10;
			sTrackBar2.Location = new System.Drawing.Point(8, 129);
			sTrackBar2.Maximum = 52;
			sTrackBar2.Minimum = 1;
			sTrackBar2.Name = "sTrackBar2";
			sTrackBar2.Size = new System.Drawing.Size(220, 51);
			sTrackBar2.SmallChange = 1;
			sTrackBar2.TabIndex = 87;
			sTrackBar2.Text = "sTrackBar2";
			sTrackBar2.TickColor = System.Drawing.Color.White;
			sTrackBar2.TickFrequency = 26;
			sTrackBar2.TrackerColor = System.Drawing.Color.Red;
			sTrackBar2.TrackerSize = new System.Drawing.Size(20, 20);
			sTrackBar2.TrackLineColor = System.Drawing.Color.Blue;
            // 
            // goal
            // 
            goal.BackColor = System.Drawing.Color.FromArgb(((int)(((Byte)(64)))), ((int)(((Byte)(64)))), ((int)(((Byte)(64)))));
            goal.ForeColor = System.Drawing.Color.White;
            goal.Location = new System.Drawing.Point(102, 107);
            goal.Name = "goal";
            goal.Size = new System.Drawing.Size(71, 19);
            goal.TabIndex = 98;
            goal.Text = "185";
            // 
            // timebox
            // 
            timebox.BackColor = System.Drawing.Color.FromArgb(((int)(((Byte)(64)))), ((int)(((Byte)(64)))), ((int)(((Byte)(64)))));
            timebox.ForeColor = System.Drawing.Color.White;
            timebox.Location = new System.Drawing.Point(102, 183);
            timebox.Name = "timebox";
            timebox.Size = new System.Drawing.Size(71, 19);
            timebox.TabIndex = 99;
            timebox.Text = "10";
			
            // 
			// AddUpdateGoal
			// 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.FromArgb(((int)(((Byte)(64)))), ((int)(((Byte)(64)))), ((int)(((Byte)(64)))));
            ClientSize = new System.Drawing.Size(240, 320);
            Controls.Add(timebox);
            Controls.Add(goal);
            Controls.Add(sTrackBar2);
			Controls.Add(sTrackBar1);
			Controls.Add(pbAddgoal);
			Controls.Add(currWeight);
			Controls.Add(label7);
			Controls.Add(calGoal);
			Controls.Add(label6);
			Controls.Add(label5);
			Controls.Add(label4);
			Controls.Add(mainWeight);
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(cbActivityLevel);
			Controls.Add(label1);
			Controls.Add(bmr);
			KeyPreview = true;
			Location = new System.Drawing.Point(0, 0);
			Name = "SetupGoal";
			Text = "AddUpdateGoal";
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			KeyDown += new System.Windows.Forms.KeyEventHandler(SetupGoal_KeyDown);
			Load += new System.EventHandler(SetupGoal_Load);
			ResumeLayout(false);
		}

		#endregion

		public SetupGoal() {
			// The constructor for the Form.  Creates all the Controls and loads teh images as well as the Picturebox actions
			
			InitializeComponent();
			bmrvalue = 0;
			maintain = 0;
			Text = string.Empty;
			Menu = null;
			MinimizeBox = false;
			MaximizeBox = false;
			ControlBox = false;
			WindowState = System.Windows.Forms.FormWindowState.Maximized;

			// These must exist before Intialize runs, because Intialize subscribes them.
			goalHandler = new ValueChangedHandler(trackBarGoal_ValueChanged);
			timeHandler = new ValueChangedHandler(trackBarTime_ValueChanged);
			timeboxhandler = new EventHandler(timebox_TextChanged);
			goalboxhandler = new EventHandler(goal_TextChanged);
          
            //start implementation of service factory
            Elvotra.business.service.ServiceFactory serviceFactory =
                Elvotra.business.service.AbstractServiceFactory.getInstance();
            // Fetched before Intialize, which calls createGoal on it when the person has no active
            // goal.
            aImplementationService = serviceFactory.getImplementationService();  
             
            Intialize();
			loadButtons();
			// Only sTrackBar1's tracker size is scaled, and the result is applied to both sliders.
			Point scaledPoint = new Point(sTrackBar1.TrackerSize.Width, sTrackBar1.TrackerSize.Height);
			Point scalef = Utilities.getScaledValues(scaledPoint);
			sTrackBar1.TrackerSize = new Size(scalef.X, scalef.Y);
			sTrackBar2.TrackerSize = new Size(scalef.X, scalef.Y);

		}

		private void loadButtons() {
			
			// Load buttons used as image buttons
			
			int dpi = DpiHelper.dpi;

			// At exactly 96 dpi the small images are used and above it the large ones. Below 96 no
			// button images are set.
			if (dpi == Constants.dpi96) {
              
                pbAddgoal.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmall.png");
                pbAddgoal.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmallclicked.png");
                pbAddgoal.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmalldisabled.png");
                
			} else if (dpi > Constants.dpi96) {

                pbAddgoal.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/add.png");
                pbAddgoal.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/addclicked.png");
                pbAddgoal.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/adddisabled.png");
               
			}
		}


		private void Intialize() {
			
			// Initializes the intial values for this form
		   Person aPerson = Mediator.getActivePerson();
			
		    // Must come first, because it sets activeWeight and bmrvalue, which updateValues
		    // reads.
		    calulateBMR(aPerson);
			ArrayList activityLevel = new ArrayList();
			// Multipliers for BMR: for example, a BMR of 1800 with Moderately Active (1.55) gives
			// 2790 KCal to maintain weight.
			activityLevel.Add(new AddValue("Sedentary", 1.20));
			activityLevel.Add(new AddValue("Lightly Active", 1.375));
			activityLevel.Add(new AddValue("Moderately Active", 1.55));
			activityLevel.Add(new AddValue("Very Active", 1.725));
			activityLevel.Add(new AddValue("Extremely Active", 1.90));
			
			
			cbActivityLevel.DataSource = activityLevel;
			// updateValues casts SelectedValue to double, so ValueMember must point at the numeric
			// Value of each AddValue.
			cbActivityLevel.ValueMember = "Value";
			cbActivityLevel.DisplayMember = "Display";
			cbActivityLevel.SelectedIndexChanged += new EventHandler(cbActivityLevel_SelectedIndexChanged);

            cbActivityLevel.SelectedIndex = 0;

			Goal accountGoal = aPerson.getActiveGoal();

			// With no active goal, a new goal targets the current weight, so the weight difference
			// is zero and the daily goal starts equal to the maintenance calories.
			if (accountGoal == null) {
			    accountGoal = aImplementationService.createGoal();
                accountGoal.setTargetWeight(aPerson.getActiveWeight().getWeight());
			}

			goal.Text = string.Format("{0:0.00}", accountGoal.getTargetWeight());
            // The slider range is the target plus or minus 40. For example, a target of 180 gives
            // 140 to 220, and a tick frequency of (220-140)/2 = 40.
            sTrackBar2.Minimum = Convert.ToInt32((double)(accountGoal.getTargetWeight() - 40));
            sTrackBar2.Maximum = Convert.ToInt32((double)(accountGoal.getTargetWeight() + 40));
            sTrackBar2.Value = Convert.ToInt32((double)accountGoal.getTargetWeight());
			int freq = (sTrackBar2.Maximum - sTrackBar2.Minimum) / (2);
			sTrackBar2.TickFrequency = freq;
			// Set before the handlers are attached, so this assignment starts no update. It
			// matches timebox's starting text of 10.
			sTrackBar1.Value = 10;
			sTrackBar2.ValueChanged += goalHandler;
			sTrackBar1.ValueChanged += timeHandler;
			timebox.TextChanged += timeboxhandler;
			goal.TextChanged += goalboxhandler;
			currentGoal = accountGoal;

			// First calculation, after all values and handlers are in place.
			updateValues();
		}

		private void goal_TextChanged(object sender, EventArgs e) {
            // Detached so that setting the slider does not write formatted text back into goal
            // while it is being edited.
            sTrackBar2.ValueChanged -= goalHandler;
            if (timebox.Text != string.Empty)
				sTrackBar2.Value = Convert.ToInt32(string.Format("{0:0}", goal.Text));
			updateValues();
            sTrackBar2.ValueChanged += goalHandler;
		}

        private void timebox_TextChanged(object sender, EventArgs e) {
			sTrackBar1.ValueChanged -= timeHandler;
			if (timebox.Text != string.Empty)
				sTrackBar1.Value = Convert.ToInt32(string.Format("{0:0}", timebox.Text));
			updateValues();
            sTrackBar1.ValueChanged += timeHandler;
		}

		/// <summary>
		/// The value argument is not used; the slider's own Value is read instead.
		/// </summary>
		private void trackBarTime_ValueChanged(object sender, decimal value) {
            timebox.TextChanged -= timeboxhandler;
            timebox.Text = sTrackBar1.Value.ToString();
			updateValues();
            timebox.TextChanged += timeboxhandler;
		}

		private void trackBarGoal_ValueChanged(object sender, decimal value) {
            goal.TextChanged -= goalboxhandler;
            goal.Text = string.Format("{0:0.00}", sTrackBar2.Value);
			updateValues();
            goal.TextChanged += goalboxhandler;
		}
        
		private void cbActivityLevel_SelectedIndexChanged(object sender, EventArgs e) {
			updateValues();
		}

		private void updateValues() {
			// SelectedValue is the Value of the chosen AddValue, so maintain follows the activity
			// level.
			maintain = bmrvalue * (double)cbActivityLevel.SelectedValue;
			mainWeight.Text = string.Format("{0:0.00}", maintain) + " KCal";
			calcCalsperday();
		}

		private void calcCalsperday() {
			// Example: current 200, goal 190, so the difference is 10 and calGoalperwk is 35000.
			// Over 10 weeks that is 3500 a week, or 500 a day, so a maintenance of 2790 gives
			// 2290. A goal above the current weight makes the difference negative, and the daily
			// goal then exceeds maintenance.
			double difference = activeWeight.getWeight() - Convert.ToDouble(goal.Text);
			double calGoalperwk = 3500*difference;
			int weeks = Convert.ToInt32(timebox.Text);
			int perday = Convert.ToInt32((maintain - ((calGoalperwk / weeks) / 7)));
			calGoal.Text = perday.ToString();
		}

		private void calulateBMR(Person aPerson) {
			
			// Calcule the BMR based on the active person's gender, age, weight and height
			
			Elvotra.commons.code.Code gender = aPerson.getGender();
			Weight weight = aPerson.getActiveWeight();
			activeWeight = weight;
			currWeight.Text = activeWeight.getWeight() + " " + activeWeight.getUnits();
			Height height = aPerson.getActiveHeight();
			double weightKilo = 0;
			// Only the exact unit string "lbs" is converted; any other unit is taken as kilograms.
			if (weight.getUnits() == "lbs") {
				weightKilo = weight.getWeight()*(0.45359237);
			}
			else {
				weightKilo = weight.getWeight();
			}
			double heightCM = 0;
			// Only the exact unit string "inches" is converted; any other unit is taken as
			// centimetres.
			if (height.getUnits() == "inches") {
				heightCM = height.getHeight()*(2.54);
			}
			else {
				heightCM = height.getHeight();
			}

			DateTime now = DateTime.Now;
			DateTime dob = aPerson.getDOB();
			TimeSpan age = now.Subtract(dob);
			// Age in years uses 365.25 days per year. Convert.ToInt32 rounds rather than
			// truncates, so 30.6 years counts as 31.
			int year = Convert.ToInt32((age.TotalDays)/365.25);
			// Harris-Benedict style coefficients for men and women. A gender code other than "M"
			// or "F" leaves bmrvalue at 0, and maintenance then shows 0.
			if (aPerson.getGender().CodeString == "M") {
				bmrvalue = (13.75 * weightKilo + 5 * heightCM - 6.76 * year + 66);
				bmr.Text = string.Format("{0:0.00}", bmrvalue);
			}
			if (aPerson.getGender().CodeString == "F") {
				bmrvalue = (9.56 * weightKilo + 1.85 * heightCM - 4.68 * year + 655);
				bmr.Text = string.Format("{0:0.00}", bmrvalue);
			}
		}

        private void SetupGoal_Load(object sender, EventArgs e) {
        }

        private void pbExit_Click(object sender, EventArgs e) {
			Close();
		}

        private void cbActivityLevel_SelectedIndexChanged_1(object sender, EventArgs e) {
        }

		private void pbAddgoal_Click(object sender, EventArgs e) {
			
			// Picturebox which saves the new goal item for this user and then loads the Setup Detail settings form
			 
			
			Cursor.Current = Cursors.WaitCursor;
			try {
                
				// This local aImplementationService hides the field of the same name within this
				// method.
				PersonService aPersonService = null;
				ImplementationService aImplementationService = null;
			    Elvotra.business.service.ServiceFactory serviceFactory =
			        Elvotra.business.service.AbstractServiceFactory.getInstance();
				aPersonService = serviceFactory.getPersonService();
				Elvotra.business.code.service.CodeService codeService = serviceFactory.getCodeService();
				aImplementationService = serviceFactory.getImplementationService();
				Person aPerson = Mediator.getActivePerson();
				
				Goal aGoal = aImplementationService.createGoal();
				aGoal.setParent(aPerson);

				int calories = Convert.ToInt32(calGoal.Text);
				double targetWeight = Convert.ToDouble(goal.Text);

				aGoal.setCalories(calories);
				aGoal.setTargetWeight(targetWeight);
				// Units are always stored as lbs, whatever units activeWeight uses.
				aGoal.setUnits("lbs");
				aGoal.setStartDate(DateTime.Now);
				// new DateTime() equals DateTime.MinValue, the value the loop below treats as a
				// goal that has not ended.
				aGoal.setEndDate(new DateTime());
				aGoal.setActive(true);

				PersistentList goalList = aPerson.Goals;
				int goalListSize = goalList.size();

				// Runs before the new goal is added, so only earlier goals are deactivated. Those
				// still open get today as their end date.
				foreach (Goal goal1 in goalList) {
					goal1.setActive(false);
					if (goal1.getEndDate().Equals(DateTime.MinValue)) {
						goal1.setEndDate(DateTime.Now);
					}
				}

				aPerson.Goals.add(aGoal);
				aPersonService.store(aPerson);
				// The in-memory goal list is emptied once the person has been stored.
				aPerson.Goals.clear();
			}
			catch (Exception ex) {
				// The goal screen stays, with the goals as stored, so the goal can be saved again.
				Mediator.getActivePerson().Goals.clear();
				Cursor.Current = Cursors.Default;
				MessageBox.Show("Error: Could not save. Original error: " + ex.Message);
				return;
			}
			Cursor.Current = Cursors.Default;
			{
			

				// The settings form is modal; this form closes only after that form returns and is
				// disposed.
				Elvotra.setup.SetupDetailSettings form = new Elvotra.setup.SetupDetailSettings();
				form.ShowDialog();
				form.Dispose();
				form = null;
				Close();
			}
		}

		private void calGoal_ParentChanged(object sender, EventArgs e) {
		}

		private void timbox_TextChanged(object sender, EventArgs e) {
		}

        private void label7_ParentChanged(object sender, EventArgs e) {
        }

        private void trackBarGoal_ValueChanged_1(object sender, EventArgs e) {
        }

        private void goal_TextChanged_1(object sender, EventArgs e) {
        }

        private void trackBarTime_ValueChanged_1(object sender, EventArgs e) {
        }

        private void trackBarTime_Click(object sender, EventArgs e) {
        }

        private void SetupGoal_KeyDown(object sender, KeyEventArgs e) {
            Keys key = e.KeyCode;

        }

        private void label6_ParentChanged(object sender, EventArgs e) {

        }

        private void sTrackBar1_Click(object sender, EventArgs e) 
        {

        }


	}
}
