/*
 * Lets the user pick a meal and add foods to it on the active day. The constructor takes the code
 * service, sets the meal to breakfast, loads button images for the screen's dpi and fills the
 * header from the active person's active day. Each meal button overwrites the shared mealType
 * field with a code from the MEALTYPE cache and then calls showFoodDialog. That method opens the
 * pick list modally and, once it closes, refreshes the progress bar and the calorie summary.
 * getMealType gives other classes the current code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Elvotra.business.food.db;
using OpenNETCF.GDIPlus;
using Microsoft.ApplicationBlocks.Mobile.Updater;
using Elvotra.business.code.db;
using Elvotra.business.util;
using Elvotra.commons.code;
using Elvotra.business.constants;
using Elvotra.food.model;
using Elvotra.business.service;
using Elvotra.business.code.service;
using Elvotra.day.model;
using Day = Elvotra.day.model.Day;
namespace Elvotra
{
	/// <summary>
	/// Meal picker screen. Each of the four buttons sets the meal type and then opens
	/// FoodPickListForm for it. The header shows progress and the active day's calorie total.
	/// </summary>
	public class AddFood : AlphaMobileControls.AlphaForm
	{
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private AlphaMobileControls.AlphaImageButton apbBreakfast;
        private AlphaMobileControls.AlphaImageButton apbLunch;
        private AlphaMobileControls.AlphaImageButton apbDinner;
        private AlphaMobileControls.AlphaImageButton apbSnacks;
        private AlphaMobileControls.AlphaImageButton pbBack;
        private progressPanel progressPanel1;
        /// <summary>
        /// Header line under the progress bar, written by the constructor and rewritten after every
        /// pick list closes.
        /// </summary>
        private System.Windows.Forms.Label summary;

        /// <summary>
        /// Taken once in the constructor and reused by every meal button to fetch its code from the
        /// MEALTYPE cache.
        /// </summary>
        private CodeService aCodeService;
        /// <summary>
        /// The meal code handed to FoodPickListForm and returned by getMealType. Only the
        /// constructor and the meal buttons write it, so it holds the last meal picked, or
        /// breakfast before any pick.
        /// </summary>
        private Code mealType;

        /// <summary>
        /// Releases the designer container when there is one, then hands over to the base form's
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

        /// <summary>
        /// Builds a 240 by 320 layout at 96 dpi. The four meal buttons are 150 by 50 at x 42 with
        /// tops at 73, 128, 182 and 236, and Back sits below them at y 289. With AutoScaleMode.Dpi
        /// and 96 by 96 AutoScaleDimensions, the layout is scaled relative to 96 dpi on other
        /// screens. Click and Load handlers are subscribed here, so renaming a handler means
        /// changing its subscription too.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.apbBreakfast = new AlphaMobileControls.AlphaImageButton();
            this.apbLunch = new AlphaMobileControls.AlphaImageButton();
            this.apbDinner = new AlphaMobileControls.AlphaImageButton();
            this.apbSnacks = new AlphaMobileControls.AlphaImageButton();
            this.pbBack = new AlphaMobileControls.AlphaImageButton();
            this.progressPanel1 = new progressPanel();
            this.summary = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.apbBreakfast.Location = new System.Drawing.Point(42, 73);
            this.apbBreakfast.Name = "apbBreakfast";
            this.apbBreakfast.Size = new System.Drawing.Size(150, 50);
            this.apbBreakfast.TabIndex = 5;
            this.apbBreakfast.Click += new System.EventHandler(this.apbBreakfast_Click);

            this.apbLunch.Location = new System.Drawing.Point(42, 128);
            this.apbLunch.Name = "apbLunch";
            this.apbLunch.Size = new System.Drawing.Size(150, 50);
            this.apbLunch.TabIndex = 6;
            this.apbLunch.Click += new System.EventHandler(this.apbLunch_Click);

            this.apbDinner.Location = new System.Drawing.Point(42, 182);
            this.apbDinner.Name = "apbDinner";
            this.apbDinner.Size = new System.Drawing.Size(150, 50);
            this.apbDinner.TabIndex = 7;
            this.apbDinner.Click += new System.EventHandler(this.apbDinner_Click);

            this.apbSnacks.Location = new System.Drawing.Point(42, 236);
            this.apbSnacks.Name = "apbSnacks";
            this.apbSnacks.Size = new System.Drawing.Size(150, 50);
            this.apbSnacks.TabIndex = 8;
            this.apbSnacks.Click += new System.EventHandler(this.apbSnacks_Click);

            this.pbBack.Location = new System.Drawing.Point(80, 289);
            this.pbBack.Name = "pbBack";
            this.pbBack.Size = new System.Drawing.Size(75, 30);
            this.pbBack.TabIndex = 9;
            this.pbBack.Click += new System.EventHandler(this.pbBack_Click);

            this.progressPanel1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.progressPanel1.Location = new System.Drawing.Point(12, 0);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(228, 51);
            this.progressPanel1.TabIndex = 10;

            this.summary.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Bold);
            this.summary.ForeColor = System.Drawing.Color.White;
            this.summary.Location = new System.Drawing.Point(14, 52);
            this.summary.Name = "summary";
            this.summary.Size = new System.Drawing.Size(217, 22);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.summary);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.pbBack);
            this.Controls.Add(this.apbSnacks);
            this.Controls.Add(this.apbDinner);
            this.Controls.Add(this.apbLunch);
            this.Controls.Add(this.apbBreakfast);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "AddFood";
            this.Text = "AddFood";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.AddFood_Load);
            this.ResumeLayout(false);
        }
		
		/// <summary>
		/// InitializeComponent must run first, because every later step reads controls it creates.
		/// </summary>
		public AddFood()
		{
        InitializeComponent();            


           // These settings are applied again after InitializeComponent, which sets Text to
           // "AddFood". The screen runs full size with no menu, caption text or caption buttons.
           this.Text = string.Empty;
            // Remove the menu
            this.Menu = null;
            // Remove WindowState buttons - minimize, maximize
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;


            // Services to use
            ServiceFactory aServiceFactory = AbstractServiceFactory.getInstance();
            aCodeService = aServiceFactory.getCodeService();

            // Breakfast is selected at construction, so getMealType has a value before any button
            // is pressed. The code must be present in the MEALTYPE cache.
            mealType = (Code)aCodeService.getCache(CodeConstants.MEALTYPE).get("B");            
            
            // Runs after the buttons exist and before the form is shown, so their images are in
            // place for the first paint.
            loadButtons();


            // The bar is set up once here, and showFoodDialog calls updateProgressBar again after
            // each pick list closes.
            progressPanel1.setMax();
            progressPanel1.updateProgressBar();
            // There must be an active person with an active day, or construction throws
            // NullReferenceException.
            Person user = Mediator.getActivePerson();
            Day day = user.getActiveDay();
            // Gives, for example, "Day <short date> 1850 KCals", where 1850 is the day's
            // TotalCalories.
            summary.Text = "Day " + day.Date.ToShortDateString() + " " + day.TotalCalories + " KCals";
		}

        /// <summary>
        /// Empty, but subscribed to Load in InitializeComponent, so removing it means removing that
        /// subscription as well.
        /// </summary>
        private void AddFood_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets three images on each button: the normal background, the "clicked" one for the
        /// active state and the "disabled" one. Every path is the startup path plus a size folder.
        /// When dpi equals Constants.dpi96, Breakfast gets
        /// "&lt;startup&gt;/images/small/breakfast.png". At any higher setting it gets
        /// "&lt;startup&gt;/images/large/largebreakfast.png".
        /// </summary>
        private void loadButtons()
        {
            
            // Only exactly 96 dpi gets the small images and anything above 96 gets the large ones.
            // Below 96 no branch runs, so the buttons get no images.
            int dpi = DpiHelper.dpi;

            if (dpi == Constants.dpi96) {                
                pbBack.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/back.png");
                pbBack.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backclicked.png");
                pbBack.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backdisabled.png");

                apbBreakfast.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/breakfast.png");                
                apbBreakfast.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/breakfastclicked.png");
                apbBreakfast.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/breakfastdisabled.png");

                apbLunch.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/lunch.png");
                apbLunch.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/lunchclicked.png");
                apbLunch.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/lunchdisabled.png");

                apbDinner.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/dinner.png");
                apbDinner.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/dinnerclicked.png");
                apbDinner.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/dinnerdisabled.png");

                apbSnacks.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/snacks.png");
                apbSnacks.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/snacksclicked.png");
                apbSnacks.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/snacksdisabled.png");
                                
            } else if (dpi > Constants.dpi96) {
                pbBack.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeback.png");
                pbBack.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackclicked.png");
                pbBack.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackdisabled.png");

                apbBreakfast.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebreakfast.png");
                apbBreakfast.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebreakfastclicked.png");
                apbBreakfast.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebreakfastdisabled.png");

                // The large lunch and snacks files use the "l" prefix rather than "large". These
                // paths must match the files that are deployed.
                apbLunch.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/llunch.png");
                apbLunch.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/llunchclicked.png");
                apbLunch.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/llunchdisabled.png");

                apbDinner.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largedinner.png");
                apbDinner.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largedinnerclicked.png");
                apbDinner.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largedinnerdisabled.png");

                apbSnacks.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/lsnacks.png");
                apbSnacks.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/lsnacksclicked.png");
                apbSnacks.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/lsnacksdisabled.png");
            }
        }


        public Code getMealType()
        {
            return mealType;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void panel1_GotFocus(object sender, EventArgs e)
        {

        }

        private void pbBreakfast_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared by all four meal buttons. It opens the pick list for whatever code is in mealType
        /// at the moment of the call, then refreshes the header.
        /// </summary>
        private void showFoodDialog()
        {
            // The wait cursor covers only the construction of the pick list, which loads and sorts
            // the food groups. It is reset before ShowDialog so the dialog does not open with a
            // busy cursor.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            FoodPickListForm mealFoods = new FoodPickListForm(mealType);
            Cursor.Current = System.Windows.Forms.Cursors.Default;
            // ShowDialog blocks until the pick list closes, so the progress bar refresh below
            // reflects foods added while it was open.
            mealFoods.ShowDialog();
            progressPanel1.updateProgressBar();
            // Fetched again from Mediator rather than kept from the constructor, so the text
            // follows whichever day is active when the dialog closes. The format matches the
            // constructor's.
            Day day = Mediator.getActivePerson().getActiveDay();
            summary.Text = "Day " + day.Date.ToShortDateString() + " " + day.TotalCalories + " KCals";
            // A form shown with ShowDialog is only hidden when it closes, not disposed, so it is
            // disposed here once the header has been refreshed.
            mealFoods.Dispose();
            mealFoods = null;
        }

        private void pbExit_Click(object sender, EventArgs e)
        {            
        }

        private void apbBreakfast_Click(object sender, EventArgs e)
        {
            // The meal type must be set before showFoodDialog, because the pick list takes it only
            // in its constructor. "B", "L", "D" and "S" must all exist in the MEALTYPE cache.
            mealType = (Code)aCodeService.getCache(CodeConstants.MEALTYPE).get("B");
            showFoodDialog();
        }

        private void apbLunch_Click(object sender, EventArgs e)
        {
            mealType = (Code)aCodeService.getCache(CodeConstants.MEALTYPE).get("L");
            showFoodDialog();
        }

        private void apbSnacks_Click(object sender, EventArgs e)
        {
            mealType = (Code)aCodeService.getCache(CodeConstants.MEALTYPE).get("S");
            showFoodDialog();
        }

        private void apbDinner_Click(object sender, EventArgs e)
        {
            mealType = (Code)aCodeService.getCache(CodeConstants.MEALTYPE).get("D");
            showFoodDialog();
        }

        private void pbBack_Click(object sender, EventArgs e)
        {
            // Closing returns to whatever form opened this one.
            this.Close();
        }

        private void summary_ParentChanged(object sender, EventArgs e)
        {

        }

	}
}
