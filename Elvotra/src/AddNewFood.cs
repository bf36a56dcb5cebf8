/*
 * Lets the user enter a food's name, nutrient values and servings, then stores it as a reference
 * food, logs it to the active person's meal, or deletes it. Callers set the food, meal and edit
 * mode, then show the form. Load creates a category "3600" food if none was given, then starts the
 * worker. The worker marshals to the UI thread, locks input, fills one row per nutrient and
 * recalculates; on completion the marquee is hidden and input is unlocked. Saving validates every
 * field, stores and/or logs depending on edit mode, then clears the nutrients and closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlServerCe;

namespace Elvotra
{
	/// <summary>
	/// Screen for entering a food and logging it to a meal. Nutrient rows are filled by a
	/// background worker one second after the form loads, while a marquee progress bar runs.
	/// </summary>
	public class AddNewFood : AlphaMobileControls.AlphaForm
	{
		private System.ComponentModel.Container components = null;



		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.NumericUpDown majorNumber;
		private System.Windows.Forms.NumericUpDown minorNumber;
		private AlphaMobileControls.AlphaImageButton pbAddFood;
		private AlphaMobileControls.AlphaImageButton pbExit;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private Calendar.RegExTextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Timer timer1;
		private Bornander.UI.ProgressBar.ProgressBar progressBar10;
		private Elvotra.business.reffood.service.FoodService afoodservice;
		private Elvotra.business.code.service.CodeService aCodeService;
		private Elvotra.business.util.ImplementationService anImplementationService;
		private Elvotra.business.person.service.PersonService aservice;
		/// <summary>
		/// Food on screen, given by setRefFood or created in AddNewFood_Load. Apart from
		/// AddNewFood_Load, the handlers read it without checking for null.
		/// </summary>
		private Elvotra.reffood.model.RefFood aFood;
		/// <summary>
		/// Meal code from setMeal; getMeal looks it up on the active person's active day each time
		/// a food is logged.
		/// </summary>
		private Elvotra.commons.code.Code aMeal;
		/// <summary>
		/// Holds one NutritionListItem per nutrient of aFood, added once by addNutrients;
		/// validation, recalculation, locking and the calories lookups all walk these rows.
		/// </summary>
		private Elvotra.listbox.SmoothListbox smoothListBox;
		/// <summary>
		/// Set only through setEdit. When true, spinner changes recalculate, button1 deletes, and
		/// saving re-stores only a changed food before always logging it.
		/// </summary>
		private bool isEdit;
		/// <summary>
		/// Runs DoWorkProc off the UI thread, so that method reaches the controls only through the
		/// Invoke in disablebutton.
		/// </summary>
		private OpenNETCF.ComponentModel.BackgroundWorker aworker; 
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// majorNumber starts at 1 and minorNumber is capped at 9, so it holds one tenths digit.
		/// The constructor later overrides the title, the window buttons and most progress bar
		/// settings, replacing its width of 185 with 188.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNewFood));
			mainMenu1 = new MainMenu();
			this.majorNumber = new NumericUpDown();
			this.minorNumber = new NumericUpDown();
			this.pbAddFood = new AlphaMobileControls.AlphaImageButton();
			this.pbExit = new AlphaMobileControls.AlphaImageButton();
			this.label6 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new Calendar.RegExTextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer();
			this.progressBar10 = new Bornander.UI.ProgressBar.ProgressBar();
			this.SuspendLayout();
			// 
			// majorNumber
			// 
			this.majorNumber.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
			this.majorNumber.Location = new System.Drawing.Point(35, 205);
			this.majorNumber.Name = "majorNumber";
			this.majorNumber.Size = new System.Drawing.Size(76, 40);
			this.majorNumber.TabIndex = 0;
			this.majorNumber.Value = new System.Decimal(new int[] {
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
			this.minorNumber.Maximum = new System.Decimal(new int[] {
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
			this.textBox1.Regular_Expression = ".{3,}";
			this.textBox1.Size = new System.Drawing.Size(161, 30);
			this.textBox1.TabIndex = 102;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(83, 259);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 30);
			this.button1.TabIndex = 106;
			this.button1.Text = "Add + Eat";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// progressBar10
			// 
			this.progressBar10.BackgroundLeadingSize = 0;
			this.progressBar10.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar10.BackgroundPicture")));
			this.progressBar10.BackgroundTrailingSize = 0;
			this.progressBar10.ForegroundLeadingSize = 0;
			this.progressBar10.ForegroundPicture = ((System.Drawing.Image)(resources.GetObject("progressBar10.ForegroundPicture")));
			this.progressBar10.ForegroundTrailingSize = 0;
			this.progressBar10.Location = new System.Drawing.Point(28, 230);
			this.progressBar10.MarqueeWidth = 10;
			this.progressBar10.Maximum = 100;
			this.progressBar10.Minimum = 0;
			this.progressBar10.Name = "progressBar10";
			this.progressBar10.OverlayLeadingSize = 0;
			this.progressBar10.OverlayTrailingSize = 0;
			this.progressBar10.Size = new System.Drawing.Size(185, 42);
			this.progressBar10.Value = 0;
			// 
			// AddNewFood
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar10);
			this.Controls.Add(this.button1);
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
			this.Name = "AddNewFood";
			this.Text = "DisplayFood";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.AddNewFood_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The worker starts when the form loads, after setRefFood or Load has assigned aFood.
		/// DoWorkProc waits one second before filling the list.
		/// </summary>
		public AddNewFood()
		{
			InitializeComponent();
			this.Text = string.Empty;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ControlBox = false;
			this.WindowState = FormWindowState.Maximized;
			// All four services come from the one shared factory instance.
			Elvotra.business.service.ServiceFactory factory = Elvotra.business.service.AbstractServiceFactory.getInstance();
			aCodeService = factory.getCodeService();
			anImplementationService = factory.getImplementationService();
			aservice = factory.getPersonService();
			afoodservice = factory.getFoodService();
			// Docked to fill panel1, so the panel's area rather than the Size set here decides the
			// list's bounds.
			smoothListBox = new Elvotra.listbox.SmoothListbox();
			smoothListBox.Visible=true;
			smoothListBox.Dock=DockStyle.Fill;
			smoothListBox.BackColor=System.Drawing.Color.Black;
			smoothListBox.Size=new System.Drawing.Size(231, 139);
			panel1.Controls.Add(smoothListBox);
			loadButtons();
			// Added beside the empty ..._1 handlers that InitializeComponent attaches, so each
			// spinner change reaches calculateCalories through these.
			majorNumber.ValueChanged+=new EventHandler(majorNumber_ValueChanged);
			minorNumber.ValueChanged+=new EventHandler(minorNumber_ValueChanged);
			this.Activated+=new EventHandler(AddNewFood_Activated);
			aworker = new OpenNETCF.ComponentModel.BackgroundWorker();
			aworker.RunWorkerCompleted += new OpenNETCF.ComponentModel.RunWorkerCompletedEventHandler(this.RunWorkerCompletedProc);
			aworker.DoWork += new OpenNETCF.ComponentModel.DoWorkEventHandler(this.DoWorkProc);
			aworker.ProgressChanged += new OpenNETCF.ComponentModel.ProgressChangedEventHandler(this.ProgressChangedProc);
			aworker.WorkerReportsProgress = true;
			// Restyles the bar as a tiled marquee that wraps, replacing the layout values from
			// InitializeComponent.
			progressBar10.Enabled = true;
			progressBar10.BackgroundDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Tile;
			progressBar10.BackgroundLeadingSize = 0;
			progressBar10.BackgroundTrailingSize = 0;
			progressBar10.ForegroundDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Tile;
			progressBar10.ForegroundLeadingSize = 0;
			progressBar10.ForegroundTrailingSize = 0;
			progressBar10.Marquee = Bornander.UI.ProgressBar.ProgressBar.MarqueeStyle.TileWrap;
			progressBar10.MarqueeWidth = 10;
			progressBar10.Maximum = 100;
			progressBar10.Minimum = 0;
			progressBar10.Name = "progressBar10";
			progressBar10.OverlayDrawMethod = Bornander.UI.ProgressBar.ProgressBar.DrawMethod.Stretch;
			progressBar10.OverlayLeadingSize = 0;
			progressBar10.OverlayPicture = null;
			progressBar10.OverlayTrailingSize = 0;
			progressBar10.Size = new System.Drawing.Size(188, 42);
			progressBar10.TabIndex = 15;
			progressBar10.Type = Bornander.UI.ProgressBar.ProgressBar.BarType.Marquee;
			progressBar10.Value = 0;
			// Centres the bar across the form and lifts it 10 pixels above the middle; on a form
			// 240 wide and 294 high that gives x = (240 - 188) / 2 = 26 and y = (294 - 42) / 2 -
			// 10 = 116.
			int width=this.Width;
			int height=this.Height;
			progressBar10.Location = new System.Drawing.Point((width-progressBar10.Width)/2, (height-progressBar10.Height)/2-10);
			// Advances the marquee every 20 ms until RunWorkerCompletedProc disables the timer.
			timer1.Enabled = true;
			timer1.Interval = 20;
			timer1.Tick += new System.EventHandler(this.timer1_Tick);
		}
	
		/// <summary>
		/// Only category "3600" foods, which AddNewFood_Load assigns to new entries, stay
		/// editable. Any other food has its inputs locked and button1 hidden.
		/// </summary>
		private void AddNewFood_Activated(object sender, EventArgs e)
		{
			if(aFood.category!="3600")
			{
				button1.Visible=false;
				disableControls();
			}
		}


		private void timer1_Tick(object sender, System.EventArgs e) 
		{
			progressBar10.MarqueeUpdate();
		}

		/// <summary>
		/// Small images are used at exactly 96 dpi and large ones above it; below 96 dpi neither
		/// branch runs and both buttons keep no images.
		/// </summary>
		private void loadButtons()
		{
			int dpi=Elvotra.business.util.DpiHelper.dpi;
			if(dpi==Elvotra.business.util.Constants.dpi96)
			{
				this.pbExit.BackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/small/back.png");		
				this.pbExit.ActiveBackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/small/backclicked.png");
				this.pbExit.DisabledBackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/small/backdisabled.png");	
				this.pbAddFood.BackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/small/addfoodsmall.png");
				this.pbAddFood.ActiveBackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/small/addfoodsmallclicked.png");
				this.pbAddFood.DisabledBackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/small/addfoodsmalldisabled.png");
			}
			else if(dpi>Elvotra.business.util.Constants.dpi96)
			{
				this.pbExit.BackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/large/largeback.png");		
				this.pbExit.ActiveBackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/large/largebackclicked.png");
				this.pbExit.DisabledBackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/large/largebackdisabled.png");	
				this.pbAddFood.BackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/large/add.png");
				this.pbAddFood.ActiveBackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/large/addclicked.png");
				this.pbAddFood.DisabledBackgroundImage=Elvotra.business.util.Utilities.createImage(Elvotra.business.util.Utilities.getStartupPath()+"/images/large/adddisabled.png");
			}
		}



		/// <summary>
		/// Recalculation is gated on isEdit both here and inside calculateCalories, so outside edit
		/// mode the spinners do not change aFood.amount; addDailyFood reads them directly instead.
		/// </summary>
		private void minorNumber_ValueChanged(object sender, EventArgs e)
		{
			if(isEdit)
			{
				calculateCalories();
			}
		}
		/// <summary>
		/// Turns the spinners into servings with decimal arithmetic, so 2 and 5 give 2 + 5 / 10 =
		/// 2.5. It stores that as aFood.amount, calls revert on each nutrient and gives that
		/// nutrient's row the same multiplier. The calories row is then overwritten: a favourite
		/// shows calories times amount, and any other food shows its totalservingcalories. The add
		/// button stays on only for an amount above 0, so 0 . 0 blocks saving.
		/// </summary>
		private void calculateCalories()
		{
			if(isEdit)
			{
				aFood.amount=Convert.ToDouble(majorNumber.Value+minorNumber.Value/10);
				foreach(NutritionListItem aControl in this.smoothListBox.Items)
				{
					Elvotra.business.refFood.model.Nutrient nutrient=aControl.getNutrient();
					nutrient.revert();
					aControl.multiplier=Convert.ToDouble(majorNumber.Value+minorNumber.Value/10);
				}
				if(this.getCaloriesControl()!=null)
				{
					if(aFood is Elvotra.business.refFood.model.FavoriteFoodImpl)
						this.getCaloriesControl().nutrient.Text=(aFood.calories*aFood.amount).ToString();
					else 
						this.getCaloriesControl().nutrient.Text=aFood.totalservingcalories.ToString();
				}
				if(aFood.amount>0)
					this.pbAddFood.Enabled=true;
				else
					this.pbAddFood.Enabled=false;
			}
		}
		/// <summary>
		/// Edit mode turns button1 into Delete; otherwise the button is hidden. Call this before
		/// the worker fills the list, since the recalculation there runs only in edit mode.
		/// </summary>
		public void setEdit(bool value)
		{
			this.isEdit=value;
			if(isEdit)
			{
				this.button1.Text="Delete";
				this.button1.Visible=true;
			}
			else
				this.button1.Visible=false;
		}
		private void majorNumber_ValueChanged(object sender, EventArgs e)
		{
			if(isEdit)
			{
				calculateCalories();
			}
		}
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
	
		}
		private Elvotra.reffood.model.RefFood getRefFood()
		{
			return aFood;
		}
		/// <summary>
		/// The whole servings go to majorNumber and the tenths to minorNumber, so 2.5 shows as
		/// 2 . 5. Call this before the worker fills the list.
		/// </summary>
		public void setRefFood(Elvotra.reffood.model.RefFood aFood)
		{
			this.aFood=aFood;
			// Read first: each spinner's change recalculates the amount from both spinners.
			double servings=aFood.amount;
			this.majorNumber.Value=Convert.ToDecimal(Math.Floor(servings));
			this.minorNumber.Value=Convert.ToDecimal(Math.Round((servings-Math.Floor(servings))*10));
			this.textBox1.Text=aFood.description;
		}
		/// <summary>
		/// Locks the name box and every row's input; the spinners are left as they are, so the
		/// servings can still change.
		/// </summary>
		private void disableControls()
		{
			textBox1.Enabled=false;
			foreach(NutritionListItem aControl in this.smoothListBox.Items)
			{
				aControl.nutrient.Enabled=false;
			}
		}
		/// <summary>
		/// Needed before any logging, because getMeal resolves this code when addDailyFood runs.
		/// </summary>
		public void setMeal(Elvotra.commons.code.Code aMeal)
		{
			this.aMeal=aMeal;
		}
		private Elvotra.commons.model.Persistable getMeal()
		{
			return Elvotra.business.util.Mediator.getActivePerson().getActiveDay().getMeal(aMeal);
		}
		/// <summary>
		/// Without setRefFood the form builds a new food: a Guid id, a second Guid string as food
		/// number, category "3600" so it stays editable, a 100 g weight and the spinners' amount,
		/// 1.0 by default. Its rows are added here on the UI thread, so the worker's later
		/// addNutrients call finds the list filled and adds none.
		/// </summary>
		private void AddNewFood_Load(object sender, System.EventArgs e)
		{
			if(aFood==null)
			{
				aFood = anImplementationService.createRefFood();							
				aFood.setId(new Elvotra.commons.model.PersistentIdImpl(Guid.NewGuid()));
				aFood.foodnumber=Guid.NewGuid().ToString();
				aFood.category="3600";
				aFood.gramweight=100;
				aFood.amount=Convert.ToDouble(majorNumber.Value+minorNumber.Value/10);
				addNutrients(aFood);
			}
			this.aworker.RunWorkerAsync();
		}



		private void minorNumber_ValueChanged_1(object sender, System.EventArgs e)
		{
		}

		private void addFood_Click_1(object sender, System.EventArgs e)
		{
		
		}

		private void addFood_Click(object sender, System.EventArgs e)
		{
		}

		private void pbBack_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void pbAddFood_Click(object sender, System.EventArgs e)
		{
		}

	
		private void pbAddFood_Click_1(object sender, System.EventArgs e)
		{
			bool isvalid=true;
			// Every row is still checked after a failure, so validatenutrients runs on all of
			// them, not just up to the first bad one.
			isvalid=textBox1.ValidateControl();
			foreach(NutritionListItem aControl in this.smoothListBox.Items)
			{
				if(!aControl.validatenutrients())
				{
					isvalid=false;
				}
			}
			if(!isvalid)
			{
				System.Windows.Forms.MessageBox.Show("The form contains invalid values.  Please fix the highlighted items.");
				return;
			}
			// The add button is off and the wait cursor is shown while storing and logging run.
			pbAddFood.Enabled=false;
			Cursor.Current=Cursors.WaitCursor;
			// A new food is stored, then ConsumeForm asks whether to log it, and only Yes logs
			// it. An edited food is re-stored only when changed and its food number passes
			// checkGuid, and it is always logged.
			if( !isEdit)
			{
				// A food that could not be stored is not offered for logging.
				if(addRefFood())
				{
					Elvotra.forms.ConsumeForm aform = new Elvotra.forms.ConsumeForm();
					DialogResult dialog = aform.ShowDialog();
					aform.Dispose();
					if( dialog == DialogResult.Yes ) 
					{
						addDailyFood();
					}
				}
			}
			else
			{
				if(aFood.isDirtyAny() && Elvotra.business.util.Utilities.checkGuid(aFood.foodnumber))
				{
					addRefFood();
				}
				addDailyFood();
			}
			// Reached whether storing or logging succeeded or not: the nutrients are cleared, the
			// list's timer is stopped and the form is closed.
			aFood.Nutrients.clear();
			pbAddFood.Enabled=true;
			Cursor.Current=Cursors.Default;
			smoothListBox.timerstop();
			Close();
		}
		/// <summary>
		/// An exception from storing is shown to the user and gives false. An empty unit
		/// description becomes "Each".
		/// </summary>
		private bool addRefFood()
		{
			try
			{
				aFood.description=textBox1.Text;
				// In edit mode the rows show the values of the servings chosen; the food keeps those
				// of one serving, which the rows multiply again.
				if(isEdit)
				{
					foreach(NutritionListItem aControl in this.smoothListBox.Items)
						aControl.getNutrient().amount=aControl.getNutrient().amount/aFood.amount;
				}
				// Read after the rows are divided back, so in edit mode the calories are per
				// serving too: 300 shown for 1.5 servings is saved as 200.
				aFood.calories=getCalories();
				if(aFood.amountDescription==string.Empty)
				{
					aFood.amountDescription= "Each";
				}
				afoodservice.storeRefFood(aFood);
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Error: Could not save. Original error: " + ex.Message);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Calories come from the first calories nutrient. With no such row, the result is 0.
		/// </summary>
		private double getCalories()
		{
			double calories=0;
			foreach(NutritionListItem aControl in this.smoothListBox.Items)
			{
				Elvotra.business.refFood.model.Nutrient nutrient=aControl.getNutrient();
				if(nutrient.nutrientType==(int)Elvotra.business.constants.NutrientsConstants.Types.calories)
				{
					calories=nutrient.amount;
					break;
				}
			} 
			return calories;
		}
		/// <summary>
		/// Same calories lookup as getCalories. Returns null when no row matches.
		/// </summary>
		private NutritionListItem getCaloriesControl()
		{
			NutritionListItem control=null;
			foreach(NutritionListItem aControl in this.smoothListBox.Items)
			{
				Elvotra.business.refFood.model.Nutrient nutrient=aControl.getNutrient();
				if(nutrient.nutrientType==(int)Elvotra.business.constants.NutrientsConstants.Types.calories)
				{
					control=aControl;
					break;
				}
			} 
			return control;
		}
		private delegate void UpdateListBoxDelegate(Elvotra.reffood.model.RefFood aFood);
		/// <summary>
		/// Re-invokes itself on the UI thread when called from the worker. Rows are added only to
		/// an empty list, so the calls from Load and from disablebutton add them once. Non-3600
		/// foods are locked here too, because rows created after Activated ran would otherwise stay
		/// enabled.
		/// </summary>
		private void addNutrients(Elvotra.reffood.model.RefFood aFood)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new UpdateListBoxDelegate(addNutrients),new object[] { aFood });
				return;
			}

			
			Elvotra.commons.model.PersistentList nutrients=aFood.AllNutrients;
			if(this.smoothListBox.Items.Count==0)
			{
				foreach(Elvotra.commons.model.PersistentObject aNutrient in nutrients)
				{
					Elvotra.business.refFood.model.Nutrient nutrient = (Elvotra.business.refFood.model.Nutrient)aNutrient;
					smoothListBox.AddItem(new NutritionListItem(nutrient));
				}
			}
			if(aFood.category!="3600")
			{
				this.button1.Visible=false;
				disableControls();
			}
		}

		private void alphaImageButton1_Click(object sender, System.EventArgs e)
		{
		
		}


	

		/// <summary>
		/// Closes without storing; the list's timer is stopped first, as in the save and delete
		/// paths.
		/// </summary>
		private void pbExit_Click(object sender, System.EventArgs e)
		{
			smoothListBox.timerstop();
			Close();
		}

		private void majorNumber_ValueChanged_1(object sender, System.EventArgs e)
		{
		}

		private void label5_ParentChanged(object sender, System.EventArgs e)
		{
		}

		private void nutritionPanel1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Deletes only in edit mode, where the caption reads Delete; in either mode it then stops
		/// the list's timer and closes.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if(isEdit)
			{
				deleteFood();
			}
			
			smoothListBox.timerstop();	
			Close();
		}
		/// <summary>
		/// Exceptions from removeRefFood show no message; the cursor is reset either way, and
		/// button1_Click closes the form.
		/// </summary>
		private void deleteFood()
		{
			Cursor.Current=Cursors.WaitCursor;
			try
			{
				afoodservice.removeRefFood(aFood);
			}
			catch(System.Exception)
			{
			}
			Cursor.Current=Cursors.Default;
		}

		private void ProgressChangedProc(object sender, OpenNETCF.ComponentModel.ProgressChangedEventArgs e)
		{
		}

		private delegate void DisableControls();
		/// <summary>
		/// Runs on the UI thread through Invoke. It locks the buttons and spinners, adds the rows,
		/// then recalculates so that an edited food's rows reflect the chosen servings.
		/// </summary>
		private void disablebutton()
		{
			if (this.InvokeRequired==true)
			{
				Invoke(new DisableControls(disablebutton), new object[0]);
				return;
			}
			this.pbAddFood.Enabled=false;
			this.pbExit.Enabled=false;
			this.majorNumber.Enabled=false;
			this.minorNumber.Enabled = false;
			this.addNutrients(aFood);
			this.calculateCalories();
		}
		private delegate void EnableControls();
		/// <summary>
		/// Switches add and exit back on after the fill, overriding an add button that
		/// calculateCalories had turned off for an amount of 0. RunWorkerCompletedProc turns add
		/// off again only on error.
		/// </summary>
		private void enablebutton()
		{
			if (this.InvokeRequired==true)
			{
				Invoke(new EnableControls(enablebutton), new object[0]);
				return;
			}
			this.pbAddFood.Enabled=true;
			this.pbExit.Enabled=true;
			this.majorNumber.Enabled=true;
			this.minorNumber.Enabled = true;
		}
		/// <summary>
		/// After the pause, waits inside Invoke until the UI thread has filled the list, so
		/// completion comes after the fill.
		/// </summary>
		private void DoWorkProc(object sender, OpenNETCF.ComponentModel.DoWorkEventArgs e)
		{
			System.Threading.Thread.Sleep(1000);
			disablebutton();
		}

		/// <summary>
		/// Stops the marquee and hides it before input is unlocked.
		/// </summary>
		private void RunWorkerCompletedProc(object sender, OpenNETCF.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			Cursor.Current = Cursors.Default;					
			timer1.Enabled = false;
			progressBar10.Visible = false;
			enablebutton();
			// A fill that failed leaves no rows to save.
			if (e.Error != null)
				pbAddFood.Enabled = false;
		}

		/// <summary>
		/// Builds a Food under the active meal from the reference food, taking the servings
		/// straight from the spinners. It then stores the whole person and calls rollBack on the
		/// reference food. Errors show a message, and the caller still closes the form.
		/// </summary>
		private void addDailyFood()
		{
			try
			{
				Person person=Elvotra.business.util.Mediator.getActivePerson();
				person.getActiveDay();
				
				Elvotra.food.model.Food food=anImplementationService.createFood(); 
				food.setParent(getMeal());
				food.foodnumber=getRefFood().foodnumber;
				food.food_desc=getRefFood().description;
				// Uses the same decimal sum as calculateCalories, so the spinners' defaults of 1
				// and 0 give 1.0.
				food.totalservingscount=Convert.ToDouble(this.majorNumber.Value+this.minorNumber.Value/10);
				// Favourites store calories per serving directly. Others divide the total by the
				// food's amount, so 300 for an amount of 1.5 gives 200. A new food keeps an amount of
				// 1 whatever the spinners say, and an edited one follows them.
				if(aFood is Elvotra.business.refFood.model.FavoriteFoodImpl)
				{
					food.singleservingcalories=getRefFood().calories;
				}
				else	
				{
					food.singleservingcalories=getRefFood().totalservingcalories/getRefFood().amount;
				}
				food.singleservingweight=getRefFood().gramweight;
				food.unit_desc=getRefFood().amountDescription;
				food.category=getRefFood().category;
				// Nothing is logged when the servings are 0 or less. The meal's food list is cleared
				// after storing, so each store carries only this item.
				if(food.totalservingscount>0)
				{
					((Elvotra.meal.model.Meal)getMeal()).Foods.add(food);
					aservice.store(person);
					getRefFood().rollBack();
					((Elvotra.meal.model.Meal)getMeal()).Foods.clear();
				}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Error: Could not save. Original error: " + ex.Message);
			}
		}
	}
}
