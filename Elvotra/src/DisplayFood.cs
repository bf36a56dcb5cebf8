/*
 * Shows a reference food and adds a chosen amount of it to a meal of the active person. The caller
 * passes the food to setRefFood and the meal code to setMeal before showing the form. From then on
 * each spinner change rewrites the food's amount and refreshes the calorie label. The add button
 * copies the reference food into a new Food, places it in the meal found through getMeal, stores
 * the person and closes the form. loadButtons picks button images by screen dpi.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Elvotra;
using Elvotra.business.person.service;
using Elvotra.business.service;
using Elvotra.business.util;
using Elvotra.meal.model;
using Elvotra.commons.model;
using Elvotra.reffood.model;
using Elvotra.food.model;
using Elvotra.business.reffood.service;
using Elvotra.business.code.service;
using Elvotra.commons.code;

using AlphaMobileControls;


namespace Elvotra
{
/// <summary>
/// Shows one reference food. The serving is set as whole and tenth spinners, the calories are
/// shown, and the food is added to the active person's meal for the code given to setMeal.
/// </summary>
public class DisplayFood : AlphaForm
{
    private FoodService afoodservice;
    private CodeService aCodeService;
    private ImplementationService anImplementationService;
    private PersonService aservice;
    /// <summary>
    /// Set by setRefFood. calculateCalories writes amount on this object, so the add step copies
    /// whatever amount the spinners last produced.
    /// </summary>
    private RefFood aFood;
    /// <summary>
    /// Meal code from setMeal; getMeal resolves it to a meal at add time.
    /// </summary>
    private Code aMeal;

    private System.ComponentModel.IContainer components;
    private MainMenu mainMenu1;
    private NumericUpDown majorNumber;
    private NumericUpDown minorNumber;
    private Label units;
    private Label label2;
    private Label label3;
    private Label label4;
    private Label label5;
    private Label food;
    private Label foodCalories;
    private Label label6;
    private AlphaImageButton pbAddFood;
    private AlphaImageButton pbExit;
    private Label personLabel;

    
    public DisplayFood()
    {
        InitializeComponent();

        this.Text = string.Empty;


        // Full screen with no title, menu or control box. The form closes only through pbExit or
        // after an add attempt.
        this.Menu = null;

        this.MinimizeBox = false;
        this.MaximizeBox = false;
        this.ControlBox = false;
        this.WindowState = FormWindowState.Maximized;

        // The services are fetched once here and kept for the form's lifetime.
        ServiceFactory sf = AbstractServiceFactory.getInstance();

        
        aCodeService = sf.getCodeService();
        anImplementationService = sf.getImplementationService();
        aservice = sf.getPersonService();

        // Runs before the handlers are attached, so loading images raises no spinner events.
        this.loadButtons();

        // Added after InitializeComponent, so the designer's Value of 1 does not reach
        // calculateCalories while aFood is still null.
        majorNumber.ValueChanged += new EventHandler(majorNumber_ValueChanged);

        minorNumber.ValueChanged += new EventHandler(minorNumber_ValueChanged);

    }

    /// <summary>
    /// At exactly 96 dpi the small images are used and above 96 the large ones. Below 96 neither
    /// branch runs, so both buttons keep the designer's null background.
    /// </summary>
    private void loadButtons()
    {
        // Compared with Constants.dpi96 to choose the image folder.
        int dpi = DpiHelper.dpi;

        if (dpi == Constants.dpi96)
        {
            this.pbExit.BackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/small/back.png");
            this.pbExit.ActiveBackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/small/backclicked.png");
            this.pbExit.DisabledBackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/small/backdisabled.png");

            this.pbAddFood.BackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/small/addfoodsmall.png");
            this.pbAddFood.ActiveBackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/small/addfoodsmallclicked.png");
            this.pbAddFood.DisabledBackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/small/addfoodsmalldisabled.png");

        }
        else if (dpi > Constants.dpi96)
        {
            this.pbExit.BackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/large/largeback.png");
            this.pbExit.ActiveBackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/large/largebackclicked.png");
            this.pbExit.DisabledBackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/large/largebackdisabled.png");

            this.pbAddFood.BackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/large/add.png");
            this.pbAddFood.ActiveBackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/large/addclicked.png");
            this.pbAddFood.DisabledBackgroundImage = Utilities.createImage
                (Utilities.getStartupPath() + @"/images/large/adddisabled.png");
        }
  
    }


    /// <summary>
    /// Both spinners go to the same recalculation, so either one changing recomputes the whole
    /// amount.
    /// </summary>
    private void minorNumber_ValueChanged(object sender, EventArgs e)
    {
        calculateCalories();
    }

    private void calculateCalories()
    {
        
        // Decimal arithmetic keeps the tenths. Major 2 and minor 5 give 2 + 5/10 = 2.5.
        // minorNumber's maximum of 9 keeps the fraction within 0 to 0.9.
        aFood.amount = Convert.ToDouble(majorNumber.Value+minorNumber.Value/10);

        // Read only after amount is assigned.
        foodCalories.Text = aFood.totalservingcalories.ToString();
    }

    private void majorNumber_ValueChanged(object sender, EventArgs e)
    {
        calculateCalories();
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Returns the same object the spinners update, so each read gives the current amount.
    /// </summary>
    private RefFood getRefFood()
    {
        return this.aFood;
    }

    /// <summary>
    /// Must be called before the form is shown. Without it the first spinner change dereferences a
    /// null aFood.
    /// </summary>
    public void setRefFood(RefFood aFood)
    {
        // Must be assigned before majorNumber.Value changes, because that change raises
        // ValueChanged, which uses aFood.
        this.aFood = aFood;
        this.units.Text = aFood.amountDescription;
        // The amount must lie within majorNumber's Minimum and Maximum, which the designer leaves
        // at their defaults. minorNumber is not set here, so on a fresh form the fraction starts
        // at 0.
        this.majorNumber.Value = Convert.ToDecimal(aFood.amount);
        food.Text = aFood.description;

        // Called directly because ValueChanged does not fire when the value is unchanged. An
        // amount of 1 matches the designer default of 1.
        calculateCalories();
    }

    /// <summary>
    /// Only stores the code. Nothing is looked up until an add runs.
    /// </summary>
    public void setMeal(Code aMeal)
    {
        this.aMeal = aMeal;
    }

    /// <summary>
    /// Returned as Persistable; the callers cast it to Meal to reach Foods.
    /// </summary>
    private Persistable getMeal()
    {
        // Looked up again on each call from the active person's active day for the stored meal
        // code.
        return Mediator.getActivePerson().getActiveDay().getMeal(aMeal);
    }

    private void DisplayFood_Load(object sender, EventArgs e)
    {

    }

    private void minorNumber_ValueChanged_1(object sender, EventArgs e)
    {

    }


    private void addFood_Click_1(object sender, EventArgs e)
    {

    }

    private void addFood_Click(object sender, EventArgs e)
    {
       
    }


    private void pbBack_Click(object sender, EventArgs e)
    {
        this.Close();


    }


    private void pbAddFood_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Handles pbAddFood's Click, as wired in InitializeComponent. It builds the food, stores the
    /// person and then always closes the form.
    /// </summary>
    private void pbAddFood_Click_1(object sender, EventArgs e)
    {

        // Disabled, with a wait cursor, while the add runs so that a second tap cannot start
        // another one.
        this.pbAddFood.Enabled = false;
        Cursor.Current = Cursors.WaitCursor;

        Person activePerson = null;
        try
        {
            // The person read here is the one passed to store, and getMeal reads the same active
            // person again.
            activePerson = Mediator.getActivePerson();
            activePerson.getActiveDay();






            // Copies the reference food's fields. totalservingscount takes the amount as last set
            // by the spinners.
            Food aFood = anImplementationService.createFood();

            // getMeal runs here and twice more below. Each call looks the meal up anew, so all
            // three rely on the active person and day staying the same during the click.
            aFood.setParent(getMeal());
            aFood.foodnumber = this.getRefFood().foodnumber;
            aFood.food_desc = this.getRefFood().description;
            aFood.singleservingcalories = this.getRefFood().calories;
            aFood.singleservingweight = this.getRefFood().gramweight;
            aFood.totalservingscount = this.getRefFood().amount;
            aFood.unit_desc = this.getRefFood().amountDescription;
            // category is copied without the explicit this. It reads the same reference food as
            // the lines above.
            aFood.category = getRefFood().category;
            ((Meal)this.getMeal()).Foods.add(aFood);

            

            // The food sits in the meal's Foods list only for this store call. The clear right
            // after empties the list again.
            aservice.store(activePerson);
            
          
            ((Meal)this.getMeal()).Foods.clear();

        }
        catch (Exception ex)
        {
            // Any exception from the lookup, the food creation or the store ends up here. Only its
            // message is shown, and control goes on to the closing steps.
            MessageBox.Show("Error: Could not save. Original error: " + ex.Message);
        }
        // Reached whether or not the add failed; a failure has been shown. The form always closes
        // after an add attempt.
        pbAddFood.Enabled = true;
        // Restores the cursor set to wait at the start of the click.
        Cursor.Current = Cursors.Default;
        this.Close();

    }

    private void alphaImageButton1_Click(object sender, EventArgs e)
    {

    }

    private void pbExit_Click(object sender, EventArgs e)
    {
        // Closes without storing. Any amount already set through the spinners remains on the
        // reference food object.
        this.Close();
    }

    private void majorNumber_ValueChanged_1(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Disposes the designer's component container when called with disposing true, then lets the
    /// base form dispose its controls.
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
        this.mainMenu1 = new System.Windows.Forms.MainMenu();
        this.majorNumber = new System.Windows.Forms.NumericUpDown();
        this.minorNumber = new System.Windows.Forms.NumericUpDown();
        this.units = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.food = new System.Windows.Forms.Label();
        this.foodCalories = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.pbAddFood = new AlphaMobileControls.AlphaImageButton();
        this.pbExit = new AlphaMobileControls.AlphaImageButton();
        this.personLabel = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // majorNumber
        // 
        this.majorNumber.Font = new System.Drawing.Font("Tahoma", 20F);
        this.majorNumber.Location = new System.Drawing.Point(36, 192);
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
        this.minorNumber.Font = new System.Drawing.Font("Tahoma", 20F);
        this.minorNumber.Location = new System.Drawing.Point(133, 192);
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
        // units
        // 
        this.units.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
        this.units.ForeColor = System.Drawing.Color.White;
        this.units.Location = new System.Drawing.Point(12, 244);
        this.units.Name = "units";
        this.units.Size = new System.Drawing.Size(225, 34);
        this.units.Text = "label1";
        this.units.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // label2
        // 
        this.label2.ForeColor = System.Drawing.Color.White;
        this.label2.Location = new System.Drawing.Point(12, 98);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(93, 20);
        this.label2.Text = "Calories (KCAL)";
        // 
        // label3
        // 
        this.label3.ForeColor = System.Drawing.Color.White;
        this.label3.Location = new System.Drawing.Point(12, 118);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(90, 23);
        this.label3.Text = "Fat";
        // 
        // label4
        // 
        this.label4.ForeColor = System.Drawing.Color.White;
        this.label4.Location = new System.Drawing.Point(12, 141);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(90, 21);
        this.label4.Text = "Sugar";
        // 
        // label5
        // 
        this.label5.ForeColor = System.Drawing.Color.White;
        this.label5.Location = new System.Drawing.Point(12, 162);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(100, 20);
        this.label5.Text = "Salt";
        // 
        // food
        // 
        this.food.ForeColor = System.Drawing.Color.White;
        this.food.Location = new System.Drawing.Point(12, 39);
        this.food.Name = "food";
        this.food.Size = new System.Drawing.Size(225, 46);
        // 
        // foodCalories
        // 
        this.foodCalories.ForeColor = System.Drawing.Color.White;
        this.foodCalories.Location = new System.Drawing.Point(111, 99);
        this.foodCalories.Name = "foodCalories";
        this.foodCalories.Size = new System.Drawing.Size(100, 20);
        // 
        // label6
        // 
        this.label6.Font = new System.Drawing.Font("Tahoma", 20F);
        this.label6.Location = new System.Drawing.Point(113, 192);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(20, 43);
        this.label6.Text = ".";
        // 
        // pbAddFood
        // 
        this.pbAddFood.BackgroundImage = null;
        this.pbAddFood.Location = new System.Drawing.Point(165, 290);
        this.pbAddFood.Name = "pbAddFood";
        this.pbAddFood.Size = new System.Drawing.Size(75, 30);
        this.pbAddFood.TabIndex = 88;
        this.pbAddFood.Click += new System.EventHandler(this.pbAddFood_Click_1);
        // 
        // pbExit
        // 
        this.pbExit.BackgroundImage = null;
        this.pbExit.Location = new System.Drawing.Point(0, 290);
        this.pbExit.Name = "pbExit";
        this.pbExit.Size = new System.Drawing.Size(75, 30);
        this.pbExit.TabIndex = 89;
        this.pbExit.Click += new System.EventHandler(this.pbExit_Click);
        // 
        // personLabel
        // 
        this.personLabel.Location = new System.Drawing.Point(3, 0);
        this.personLabel.Name = "personLabel";
        this.personLabel.Size = new System.Drawing.Size(225, 31);
        // 
        // DisplayFood
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
        this.ClientSize = new System.Drawing.Size(240, 320);
        this.ControlBox = false;
        this.Controls.Add(this.personLabel);
        this.Controls.Add(this.pbExit);
        this.Controls.Add(this.pbAddFood);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.foodCalories);
        this.Controls.Add(this.food);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.units);
        this.Controls.Add(this.minorNumber);
        this.Controls.Add(this.majorNumber);
        this.ForeColor = System.Drawing.Color.White;
        this.Location = new System.Drawing.Point(0, 0);
        this.Name = "DisplayFood";
        this.Text = "DisplayFood";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.Load += new System.EventHandler(this.DisplayFood_Load);
        this.ResumeLayout(false);

    }
    #endregion
}
}
