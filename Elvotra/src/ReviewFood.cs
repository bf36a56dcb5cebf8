/*
 * A maximized form for reviewing a food: it shows the food's nutrients in a scrolling list and
 * lets the user set the serving count as whole servings plus tenths. The constructor starts a
 * background worker that waits one second, then fills the list on the UI thread while a marquee
 * bar animates. When the worker completes, the spinners are loaded from the food's stored servings
 * and the totals are recalculated. Add validates the name and every nutrient row, stores the
 * active person and closes the form. Back rolls the food back and closes it. setRefFood must be
 * called before the worker reads the food, one second after construction.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Elvotra.business.person.service;
using Elvotra.business.service;
using Elvotra.business.refFood.model;
using Elvotra.commons.model;
using Elvotra.business.util;
using Elvotra.business.constants;
using Elvotra.listbox;
using Elvotra.business.reffood.service;
using Elvotra.food.model;
using Elvotra.commons.code;
using Elvotra.business.code.service;
using Elvotra.business.search;
using Calendar;
using Elvotra.commons.exception;
using Day = Elvotra.day.model.Day;

namespace Elvotra {
	/// <summary>
	/// Review screen for one food. The food comes from setRefFood and the meal from setMeal;
	/// neither is passed to the constructor.
	/// </summary>
	public class ReviewFood : AlphaMobileControls.AlphaForm{
		FoodService afoodservice;
		CodeService aCodeService;
		ImplementationService anImplementationService;
		PersonService aservice;
		/// <summary>
		/// The food under review. It is read by Activated, by the worker and by each recalculation,
		/// so it must be set before any of these run.
		/// </summary>
		Food aFood=null;
		/// <summary>
		/// Meal code set by setMeal; getMeal uses it to look up the meal on the active day.
		/// </summary>
		Code aMeal=null;
		/// <summary>
		/// Nutrient list built in code and docked to fill panel1. Each item is cast to
		/// NutritionListItem wherever the list is walked.
		/// </summary>
		private SmoothListbox smoothListBox;
		bool isEdit;


        /// <summary>
        /// Worker that fills the nutrient list off the form's construction path, so the marquee can
        /// animate meanwhile.
        /// </summary>
        private OpenNETCF.ComponentModel.BackgroundWorker aworker;

		public ReviewFood() {
			InitializeComponent();
            this.Text = string.Empty;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;

			// All four services come from the one factory instance; only the person service is
			// used to store data here.
			ServiceFactory serviceFactory = AbstractServiceFactory.getInstance();
			aCodeService=serviceFactory.getCodeService();
			anImplementationService=serviceFactory.getImplementationService();
			aservice=serviceFactory.getPersonService();
			afoodservice=serviceFactory.getFoodService();
			smoothListBox=new SmoothListbox();
			smoothListBox.Visible=true;
			smoothListBox.Dock=DockStyle.Fill;
			smoothListBox.BackColor = Color.Black;
			smoothListBox.Size=new Size(231,139);
			panel1.Controls.Add(smoothListBox);
			loadButtons();
		    // These handlers recalculate the totals. The designer also wires empty handlers for
		    // the same events.
		    majorNumber.ValueChanged+=new EventHandler(majorNumber_ValueChanged);
            minorNumber.ValueChanged +=new EventHandler(minorNumber_ValueChanged);
            // Activation can happen before or after the worker adds rows, so locking is repeated
            // here, in addNutrients and on completion.
            this.Activated += new EventHandler(ReviewFood_Activated);


            this.aworker = new OpenNETCF.ComponentModel.BackgroundWorker();

            this.aworker.RunWorkerCompleted +=
                new OpenNETCF.ComponentModel.RunWorkerCompletedEventHandler(RunWorkerCompletedProc);

            this.aworker.DoWork +=
                new OpenNETCF.ComponentModel.DoWorkEventHandler(DoWorkProc);

            this.aworker.ProgressChanged +=
                new OpenNETCF.ComponentModel.ProgressChangedEventHandler(ProgressChangedProc);

            // Progress reporting is switched on, but the progress handler does nothing.
            this.aworker.WorkerReportsProgress = true;

            progressBar10.Enabled = true;
            this.progressBar10.BackgroundDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Tile;
            this.progressBar10.BackgroundLeadingSize = 0;
            this.progressBar10.BackgroundTrailingSize = 0;
            this.progressBar10.ForegroundDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Tile;
            this.progressBar10.ForegroundLeadingSize = 0;
            this.progressBar10.ForegroundTrailingSize = 0;
            this.progressBar10.Marquee = Bornander.UI.ProgressBar.ProgressBar.MarqueeStyle.TileWrap;
            this.progressBar10.MarqueeWidth = 10;
            this.progressBar10.Maximum = 100;
            this.progressBar10.Minimum = 0;
            this.progressBar10.Name = "progressBar10";
            this.progressBar10.OverlayDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Stretch;
            this.progressBar10.OverlayLeadingSize = 0;
            this.progressBar10.OverlayPicture = null;
            this.progressBar10.OverlayTrailingSize = 0;
            this.progressBar10.Size = new System.Drawing.Size(188, 42);
            this.progressBar10.TabIndex = 15;
            this.progressBar10.Type = Bornander.UI.ProgressBar.ProgressBar.BarType.Marquee;
            this.progressBar10.Value = 0;

            int screenWidth = this.Width;
            int screenHeight = this.Height;

            // Centres the bar and lifts it 10 pixels. For example, a width of 240 gives x = (240 -
            // 188) / 2 = 26.
            this.progressBar10.Location = new Point((screenWidth - this.progressBar10.Width) / 2, (screenHeight - this.progressBar10.Height) / 2 - 10); 


			
            // A 20 ms tick advances the marquee until the worker's completion turns the timer off.
            this.timer1.Enabled = true;
            this.timer1.Interval = 20;
            this.timer1.Tick += new EventHandler(timer1_Tick);
            // Started last, after all handlers are attached, so completion cannot fire before its
            // handler exists.
            this.aworker.RunWorkerAsync();

		}

        private void ReviewFood_Activated(object sender, EventArgs e)
        {

            // Any category other than "3600" locks the name box and every nutrient field that
            // already exists.
            if (aFood.category != "3600") {
                disableControls();
            }
        }

        private void loadButtons()
        {
            // The images depend on the screen DPI. At exactly 96 the small set is used and above
            // 96 the large set; below 96 no images are assigned.
            int dpi = DpiHelper.dpi;
            if (dpi == Constants.dpi96)
            {
                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/back.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backdisabled.png");

                pbAddFood.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmall.png");
                pbAddFood.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmallclicked.png");
                pbAddFood.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmalldisabled.png");
            }
            else if (dpi > Constants.dpi96)
            {
                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeback.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackdisabled.png");

                pbAddFood.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/add.png");
                pbAddFood.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/addclicked.png");
                pbAddFood.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/adddisabled.png");
            }

        }

        void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick moves the marquee one step.
            this.progressBar10.MarqueeUpdate();
        }

        /// <summary>
        /// Method that needs to be invoked when disabling the controls.
        /// </summary>
        private delegate void DisableControls();

        /// <summary>
        /// Method that needs to be invoked when enabling the controls.
        /// </summary>
        private delegate void EnableControls();

        /// <summary>
        /// Lets addNutrients be re-invoked on the UI thread with its food argument.
        /// </summary>
        private delegate void UpdateListBoxDelegate(Food aFood);

        /// <summary>
        /// Disables a all controls on the form.
        /// </summary>
        private void disablebutton()
        {
            // When called from the worker thread, Invoke runs this method again on the UI thread
            // and waits for it, so the controls are only touched there.
            if (this.InvokeRequired)
            {
                this.Invoke(new DisableControls(disablebutton));
                return;
            }
            this.pbAddFood.Enabled = false;
            this.pbExit.Enabled = false;
            this.majorNumber.Enabled = false;
            this.minorNumber.Enabled = false;

        }


        /// <summary>
        /// Enables all controls on the form.
        /// </summary>
        private void enablebutton()
        {
            // Marshals to the UI thread in the same way as disablebutton.
            if (this.InvokeRequired)
            {
                this.Invoke(new EnableControls(enablebutton));
                return;
            }
            this.pbAddFood.Enabled = true;
            this.pbExit.Enabled = true;
            this.majorNumber.Enabled = true;
            this.minorNumber.Enabled = true;
        }







        private void ProgressChangedProc(object sender,
         OpenNETCF.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the worker thread. It only sleeps and then hands the work to the UI thread
        /// through Invoke.
        /// </summary>
        private void DoWorkProc(object sender,
            OpenNETCF.ComponentModel.DoWorkEventArgs e)
        {
            // The sleep is the window in which the caller can call setRefFood after construction.
            System.Threading.Thread.Sleep(1000); // Sleep for 1000 milliseconds (1 second).
            // Add, Back and both spinners stay disabled until the completion handler re-enables
            // them, so nothing can be saved mid-load.
            this.disablebutton();

            // Adding nutrients
            this.addNutrients(aFood);
            
        }

        private void RunWorkerCompletedProc(object sender,
            OpenNETCF.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Stops the marquee and hides the bar once loading has ended.
            Cursor.Current = Cursors.Default;
            this.timer1.Enabled = false;
            this.progressBar10.Visible = false;
            // The spinners show the stored serving count, whole servings and tenths; the totals are
            // then calculated for it. The count is read first, because each spinner's change
            // recalculates it from both spinners.
            double servings = aFood.totalservingscount;
            this.majorNumber.Value = Convert.ToDecimal(Math.Floor(servings));
            // Splits the count into whole servings and tenths. For example, 2.5 gives Floor 2 for
            // majorNumber and Round(0.5 * 10) = 5 for minorNumber.
            this.minorNumber.Value = Convert.ToDecimal(Math.Round((servings - Math.Floor(servings)) * 10));
            // Called directly as well, so the totals are computed even when setting the spinners
            // raises no change event, for instance when the values are unchanged.
            this.calculateCalories();
            this.textBox1.Text = aFood.food_desc;
            if (aFood.category != "3600")
            {
                disableControls();
            }
            // Re-enables only the buttons and spinners; the name box and nutrient fields locked
            // above stay disabled.
            this.enablebutton();
        }




        
        /// <summary>
        /// Adds one list row per nutrient of the food, then applies the category lock to the new
        /// rows.
        /// </summary>
        private void addNutrients(Food aFood)
        {
            // Invoke waits for the UI-thread call to finish, so DoWorkProc returns only after the
            // rows exist.
            if (this.InvokeRequired)
            {
                UpdateListBoxDelegate ws = new UpdateListBoxDelegate(addNutrients);
                this.Invoke(ws, new object[] { aFood });
                return;
            }


            PersistentList nutrients = aFood.AllNutrients;
            
            // Rows are added only when the list is empty, so a repeated call does not duplicate
            // them.
            if (smoothListBox.Items.Count == 0)
            {

                foreach (Nutrient nutrient in nutrients)
                {
                    smoothListBox.AddItem(new NutritionListItem(nutrient));
                }
            }
            // Rows created here did not exist when Activated ran, so the lock is applied to them
            // now.
            if (aFood.category != "3600")
            {
                disableControls();
            }
        }




        private void minorNumber_ValueChanged(object sender, System.EventArgs e)
        {
            calculateCalories();
        }

        /// <summary>
        /// Writes the spinner count back to the food, resets each row's nutrient and sets its
        /// multiplier, then shows the calorie total and toggles Add.
        /// </summary>
        private void calculateCalories()
        {
            // Decimal division keeps the tenths. For example, 3 and 4 give 3 + 4 / 10 = 3.4
            // servings.
            aFood.totalservingscount = Convert.ToDouble(majorNumber.Value + minorNumber.Value / 10);
            Control.ControlCollection itemColl = smoothListBox.Items;
            foreach (Control item in itemColl)
            {
                NutritionListItem nutritem = (NutritionListItem)item;
                // Each nutrient is reverted before the new multiplier is set on its row.
                nutritem.getNutrient().revert();
                nutritem.multiplier = Convert.ToDouble(majorNumber.Value + minorNumber.Value / 10);

            }

            // Requires a calories nutrient in the list; otherwise getCaloriesControl returns
            // null.
            this.getCaloriesControl().nutrient.Text = aFood.totalservingcalories.ToString();

            // Add is enabled only for a positive count, so 0 and 0 blocks saving.
            if (aFood.totalservingscount > 0)
            {
                pbAddFood.Enabled = true;
            }
            else
            {
                pbAddFood.Enabled = false;
            }

        }

        private void majorNumber_ValueChanged(object sender, System.EventArgs e)
        {
            calculateCalories();
        }

         private void btnAdd_Click(object sender, System.EventArgs e) 
		{
		}
		
		private Food getRefFood() {
            return aFood;
        }
        /// <summary>
        /// Must be called before the form reads the food: on activation, or one second after
        /// construction when the worker runs.
        /// </summary>
        public void setRefFood(Food aFood) {
			
            this.aFood = aFood;
        }

		/// <summary>
		/// Disables the name box and each existing row's nutrient field. Rows added later need
		/// another call.
		/// </summary>
		private void disableControls() {
            textBox1.Enabled = false;
            Control.ControlCollection itemColl = smoothListBox.Items;
            foreach (Control item in itemColl)
            {
                NutritionListItem nutritem = (NutritionListItem)item;
                nutritem.nutrient.Enabled = false;
            }
		}

		public void setMeal(Code aMeal) {
            this.aMeal = aMeal;
        }

		/// <summary>
		/// Finds the meal for aMeal on the active person's active day.
		/// </summary>
		private Persistable getMeal() {
            return ((Mediator.getActivePerson())).getActiveDay().getMeal(aMeal);
        }

		private void ReviewFood_Load(object sender, System.EventArgs e)
		{
		}

		private void minorNumber_ValueChanged_1(object sender, System.EventArgs e)
		{
		}
		private void addFood_Click_1(object sender, System.EventArgs e)
		{
			
		}

        private void addFood_Click(object sender, EventArgs e)
        {

        }

		/// <summary>
		/// Closes without rolling back or stopping the list's timer, unlike pbExit_Click.
		/// </summary>
		private void pbBack_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void pbAddFood_Click(object sender, EventArgs e)
		{
         
		}

		/// <summary>
		/// Add: validates, stores, then closes the form.
		/// </summary>
		private void pbAddFood_Click_1(object sender, System.EventArgs e)
		{

            bool isvalid = true;
            // The name must match the text box's pattern: at least three letters, digits, spaces
            // or listed punctuation.
            isvalid = textBox1.ValidateControl();

            Control.ControlCollection itemColl = smoothListBox.Items;
            foreach (Control item in itemColl)
            {
                NutritionListItem nutritem = (NutritionListItem)item;
                // There is no break, so validatenutrients runs on every row even after one fails.
                if (nutritem.validatenutrients() == false)
                {
                    isvalid = false;
                }             

            }

            // Any failure keeps the form open and saves nothing.
            if (isvalid == false)
            {
                MessageBox.Show("The form contains invalid values.  Please fix the highlighted items.");
                return;
            }

			this.pbAddFood.Enabled=false;			
			Cursor.Current=Cursors.WaitCursor;
            // The food's Nutrients list is emptied before addDailyFood stores the person.
            aFood.Nutrients.clear();
            addDailyFood();	
			this.pbAddFood.Enabled=true;
			Cursor.Current=Cursors.Default;
            // Stops the list's timer before closing, as pbExit_Click also does.
            smoothListBox.timerstop();
            this.Close();
		}


        /// <summary>
        /// Returns the amount of the first calories nutrient, or 0.0 when no row has that type.
        /// </summary>
        private double getCalories() {
            // Stays 0.0 when no row has the calories type.
            double cals = 0.0;
            Control.ControlCollection itemColl = smoothListBox.Items;
            foreach (Control item in itemColl)
            {
                NutritionListItem nutritem = (NutritionListItem)item;
                Nutrient aNutrient = nutritem.getNutrient();
                if (aNutrient.nutrientType == (int)NutrientsConstants.Types.calories)
                {
                    cals = aNutrient.amount;
                    break;
                }
            }
            return cals;
        }

        /// <summary>
        /// Returns the row of the first calories nutrient, or null when there is none.
        /// </summary>
        private NutritionListItem getCaloriesControl()
        {
            NutritionListItem target = null;
            Control.ControlCollection itemColl = smoothListBox.Items;
            foreach (Control item in itemColl)
            {
                NutritionListItem nutritem = (NutritionListItem)item;
                Nutrient aNutrient = nutritem.getNutrient();
                if (aNutrient.nutrientType == (int)NutrientsConstants.Types.calories)
                {
                    target = nutritem;
                    break;
                }
            }
            return target;
        }

        private void alphaImageButton1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Back: stops the list's timer, rolls the food back to its stored state and closes.
        /// </summary>
        private void pbExit_Click(object sender, EventArgs e)
        {
            smoothListBox.timerstop();
            this.getRefFood().rollBack();  
            this.Close();
        }

        private void majorNumber_ValueChanged_1(object sender, EventArgs e)
        {

        }

        private void label5_ParentChanged(object sender, EventArgs e)
        {

        }

        private void nutritionPanel1_Click(object sender, EventArgs e)
        {

        }

        private void addDailyFood() {
            try {
                Person aPerson = Mediator.getActivePerson();
                Day aDay = aPerson.getActiveDay();
                        // The person is stored only for a positive serving count. At zero nothing
                        // is saved, yet the caller still closes the form.
                        if (getRefFood().totalservingscount > 0.0)
                        {
                            // The whole active person is stored. A failure is caught below, and
                            // the form then closes without saving.
                            aservice.store(aPerson);
                        }                   
            }
            catch (Exception ex)
            {
                // The food goes back to its stored servings, as Back leaves it.
                getRefFood().rollBack();
                MessageBox.Show("Error: Could not save. Original error: " + ex.Message);
            }
            
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {

            // The designer container is disposed only when disposing is true; the base form is
            // always disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviewFood));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.majorNumber = new System.Windows.Forms.NumericUpDown();
            this.minorNumber = new System.Windows.Forms.NumericUpDown();
            this.pbAddFood = new AlphaMobileControls.AlphaImageButton();
            this.pbExit = new AlphaMobileControls.AlphaImageButton();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new Calendar.RegExTextBox();
            this.progressBar10 = new Bornander.UI.ProgressBar.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // majorNumber
            // 
            this.majorNumber.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.majorNumber.Location = new System.Drawing.Point(35, 205);
            this.majorNumber.Name = "majorNumber";
            this.majorNumber.Size = new System.Drawing.Size(76, 40);
            this.majorNumber.TabIndex = 0;
            this.majorNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.majorNumber.ValueChanged += new System.EventHandler(this.majorNumber_ValueChanged_1);
            // 
            // minorNumber
            // 
            this.minorNumber.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.minorNumber.Location = new System.Drawing.Point(138, 204);
            this.minorNumber.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.minorNumber.Name = "minorNumber";
            this.minorNumber.Size = new System.Drawing.Size(68, 40);
            this.minorNumber.TabIndex = 1;
            this.minorNumber.ValueChanged += new System.EventHandler(this.minorNumber_ValueChanged_1);
            // 
            // pbAddFood
            // 
            this.pbAddFood.Location = new System.Drawing.Point(163, 259);
            this.pbAddFood.Name = "pbAddFood";
            this.pbAddFood.Size = new System.Drawing.Size(75, 30);
            this.pbAddFood.TabIndex = 88;
            this.pbAddFood.Click += new System.EventHandler(this.pbAddFood_Click_1);
            // 
            // pbExit
            // 
            this.pbExit.Location = new System.Drawing.Point(1, 259);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(75, 30);
            this.pbExit.TabIndex = 89;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(117, 210);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 43);
            this.label6.Text = ".";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Location = new System.Drawing.Point(5, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(231, 150);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(5, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 30);
            this.label1.Text = "Food:";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
            this.textBox1.Location = new System.Drawing.Point(75, 4);
            this.textBox1.Name = "textBox1";
            this.textBox1.Regular_Expression = "^[a-zA-Z0-9\"-\'/_(),\\s]{3,}$";
            this.textBox1.Size = new System.Drawing.Size(161, 30);
            this.textBox1.TabIndex = 102;
            // 
            // progressBar10
            // 
            this.progressBar10.BackgroundLeadingSize = 0;
            this.progressBar10.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar10.BackgroundPicture")));
            this.progressBar10.BackgroundTrailingSize = 0;
            this.progressBar10.ForegroundLeadingSize = 0;
            this.progressBar10.ForegroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar10.ForegroundPicture")));
            this.progressBar10.ForegroundTrailingSize = 0;
            this.progressBar10.Location = new System.Drawing.Point(35, 247);
            this.progressBar10.MarqueeWidth = 10;
            this.progressBar10.Maximum = 100;
            this.progressBar10.Minimum = 0;
            this.progressBar10.Name = "progressBar10";
            this.progressBar10.OverlayLeadingSize = 0;
            this.progressBar10.OverlayTrailingSize = 0;
            this.progressBar10.Size = new System.Drawing.Size(185, 42);
            this.progressBar10.Value = 0;
            // 
            // ReviewFood
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar10);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pbExit);
            this.Controls.Add(this.pbAddFood);
            this.Controls.Add(this.minorNumber);
            this.Controls.Add(this.majorNumber);
            this.ForeColor = System.Drawing.Color.White;
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.Name = "ReviewFood";
            this.Text = "DisplayFood";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ReviewFood_Load);
            this.ResumeLayout(false);

        }
		#endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        /// <summary>
        /// Whole servings spinner. The designer sets its starting value to 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown majorNumber;
        /// <summary>
        /// Tenths spinner with Maximum 9 and the default Minimum 0, so it holds tenths 0 to 9.
        /// </summary>
        private System.Windows.Forms.NumericUpDown minorNumber;
        private AlphaMobileControls.AlphaImageButton pbAddFood;
        private AlphaMobileControls.AlphaImageButton pbExit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Name box that validates against the regular expression set in InitializeComponent.
        /// </summary>
        private Calendar.RegExTextBox textBox1;
        private Bornander.UI.ProgressBar.ProgressBar progressBar10;
        /// <summary>
        /// Drives the marquee animation while the worker runs.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
	}
}
