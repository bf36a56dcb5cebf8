/*
 * Lists one day's meals for the active person: a header picture with a calorie total for
 * breakfast, lunch, dinner and snacks, each followed by its foods. The constructor strips the
 * window chrome, builds the scrolling list into panel1 and loads the back-button and header
 * pictures for the screen's DPI. The Load handler then fills the list through loadMeals. reload
 * swaps in a fresh list and fills it again, and the close handler stops the list's timer before
 * closing the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Elvotra.listbox;
using Elvotra.commons.model;
using Elvotra.food.model;
using Elvotra.business.service;
using Elvotra.meal.model;
using Elvotra.day.model;
using Day = Elvotra.day.model.Day;
using Elvotra.business.util;
using AlphaMobileControls;
using System.Collections.Generic;

namespace Elvotra
{
    public class MealReview : AlphaMobileControls.AlphaForm
    {
        Panel panel1;
        Label summary;
        private System.ComponentModel.IContainer components;
        private progressPanel progressPanel1;
        private AlphaMobileControls.AlphaImageButton pbClose;
        private AlphaMobileControls.AlphaImageButton pbExit;
        
        /// <summary>
        /// Public so other code can reach the list; reload replaces this instance, so a reference
        /// held elsewhere then points at the removed list.
        /// </summary>
        public SmoothListbox smoothListBox = null;

        /// <summary>
        /// Header pictures for the four meal sections, set by loadButtons according to DPI and
        /// disposed in Dispose. They stay null when the DPI is below the small-image value.
        /// </summary>
        private Image breakfast = null;
        private Image lunch = null;
        private Image dinner = null;
        private Image snacks = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Only on the disposing path are the four header bitmaps released together with the
            // designer components.
            if (disposing)
            {
                // The meal pictures loaded by loadButtons.
                foreach (Image anImage in new Image[] { breakfast, lunch, dinner, snacks })
                    if (anImage != null)
                        anImage.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.summary = new System.Windows.Forms.Label();
            this.progressPanel1 = new Elvotra.progressPanel();
            this.pbClose = new AlphaMobileControls.AlphaImageButton();
            this.pbExit = new AlphaMobileControls.AlphaImageButton();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 76);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(239, 207);
            this.panel1.GotFocus += new System.EventHandler(this.panel1_GotFocus);
            // 
            // summary
            // 
            this.summary.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Bold);
            this.summary.ForeColor = System.Drawing.Color.White;
            this.summary.Location = new System.Drawing.Point(3, 54);
            this.summary.Name = "summary";
            this.summary.Size = new System.Drawing.Size(217, 22);
            this.summary.ParentChanged += new System.EventHandler(this.summary_ParentChanged);
            // 
            // progressPanel1
            // 
            this.progressPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.progressPanel1.Location = new System.Drawing.Point(0, 0);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(237, 51);
            this.progressPanel1.TabIndex = 3;
            // 
            // pbClose
            // 
            this.pbClose.Location = new System.Drawing.Point(78, 289);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(75, 30);
            this.pbClose.TabIndex = 91;
            this.pbClose.Click += new System.EventHandler(this.pbExit_Click);
            // 
            // pbExit
            // 
            this.pbExit.Location = new System.Drawing.Point(78, 289);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(70, 30);
            this.pbExit.TabIndex = 91;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click);
            // 
            // MealReview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.summary);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "MealReview";
            this.Text = "MealReview";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MealReview_Load);
            this.ResumeLayout(false);

        }

        public MealReview()
            : base()
        {

            InitializeComponent();
            /*windows mobile code replacement*/
            this.Text = string.Empty;
            this.Menu = null;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;
            // Called only for its effect; the returned value is not kept.
            AbstractServiceFactory.getInstance();

            // The list must exist before panel1 can add it. loadButtons must run before Load,
            // because loadMeals reads the header images.
            getSmoothListBox();
            panel1.Controls.Add(this.smoothListBox);
            loadButtons();
            // setMax comes before the first updateProgressBar, and loadMeals updates the bar again
            // after the list is filled.
            progressPanel1.setMax();
            progressPanel1.updateProgressBar();
           
        }

        private void loadButtons()
        {
            // Exactly 96 dpi picks the small pictures and anything higher picks the large ones.
            // Below 96 neither branch runs, so the button and header images stay unset.
            int dpi = DpiHelper.dpi;
            if (dpi == Constants.dpi96)
            {
                pbClose.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/back.png");
                pbClose.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backclicked.png");
                pbClose.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backdisabled.png");

                breakfast = new Bitmap(Utilities.getStartupPath() + "/images/breakfasttotal.jpg");
                lunch = new Bitmap(Utilities.getStartupPath() + "/images/lunchtotal.jpg");
                dinner = new Bitmap(Utilities.getStartupPath() + "/images/dinnertotal.jpg");
                snacks = new Bitmap(Utilities.getStartupPath() + "/images/snackstotal.jpg");
            }
            else if (dpi > Constants.dpi96)
            {
                pbClose.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeback.png");
                pbClose.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackclicked.png");
                pbClose.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackdisabled.png");

                breakfast = new Bitmap(Utilities.getStartupPath() + "/images/large/breakfasttotal.png");
                lunch = new Bitmap(Utilities.getStartupPath() + "/images/large/lunchtotal.png");
                dinner = new Bitmap(Utilities.getStartupPath() + "/images/large/dinnertotal.png");
                snacks = new Bitmap(Utilities.getStartupPath() + "/images/large/snackstotal.png");
            }
        }


        private void getSmoothListBox()
        {
            smoothListBox = new SmoothListbox();
            smoothListBox.Visible = true;
            // Dock Fill resizes the list to panel1 once it is added, so the size set below holds
            // only until then.
            smoothListBox.Dock = DockStyle.Fill;
            smoothListBox.BackColor = Color.Black;
            smoothListBox.Size = new Size(239, 231);
        }

        private void MealReview_Load(object sender, EventArgs e)
        {
            loadMeals();
        }

        public void loadMeals()
        {
            Person person = Mediator.getActivePerson();
            Day day = person.getActiveDay();
            // Produces text such as "Day <short date> 1850 KCals" from the active day.
            summary.Text = "Day " + day.Date.ToShortDateString() + " " + day.TotalCalories+ " KCals";

            PersistentList meals = day.Meals;
            // One list is reused for every meal: addFoods fills it, populateList turns it into
            // list items, and it is then cleared so the next meal does not repeat these foods.
            List<Food> foods = new List<Food>();

            Meal breakfast = day.Breakfast;
            smoothListBox.AddItem(new ImageListItem(this.breakfast, breakfast.TotalCalories+" KCals"));
            addFoods(foods, breakfast);
            populateList(foods);
            foods.Clear();

            Meal lunch = day.Lunch;
            smoothListBox.AddItem(new ImageListItem(this.lunch, lunch.TotalCalories+" KCals"));
            addFoods(foods, lunch);
            populateList(foods);
            foods.Clear();

            Meal dinner = day.Dinner;
            smoothListBox.AddItem(new ImageListItem(this.dinner, dinner.TotalCalories+" KCals"));
            addFoods(foods, dinner);
            populateList(foods);
            foods.Clear();

            Meal snacks = day.Snacks;
            smoothListBox.AddItem(new ImageListItem(this.snacks, snacks.TotalCalories+ " KCals"));
            addFoods(foods, snacks);
            populateList(foods);
            foods.Clear();

            progressPanel1.updateProgressBar();

        }

        /// <summary>
        /// Appends without clearing. Each element of Foods is cast to Food, so any stored object of
        /// another type throws InvalidCastException.
        /// </summary>
        private static void addFoods(List<Food> foods, Meal breakfast)
        {
            PersistentList breakfastFood = breakfast.Foods;
            foreach (PersistentObject aPo in breakfastFood)
            {
                Food food = (Food)aPo;
                foods.Add(food);
            }
        }

        /// <summary>
        /// Adds one FoodListItem per food, in order, after the meal's header item;
        /// ResumeLayout(true) then lays panel1 out again.
        /// </summary>
        private void populateList(List<Food> foods)
        {
            panel1.ResumeLayout(false);
            foreach (Food food in foods)
            {
                smoothListBox.AddItem(new FoodListItem(food, this));
            }
            panel1.ResumeLayout(true);
        }

        private void pbBack_Click(object sender, EventArgs e)
        {
            smoothListBox.timerstop();
            Close();
        }

        private void panel1_GotFocus(object sender, EventArgs e)
        {

        }

        private void summary_ParentChanged(object sender, EventArgs e)
        {

        }

        private void pbExit_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the Click events of both pbClose and pbExit. It stops the list's timer before
        /// Close.
        /// </summary>
        private void pbExit_Click(object sender, EventArgs e)
        {
            smoothListBox.timerstop();
            Close();
        }

        /// <summary>
        /// public to allow for population of new data 
        /// </summary>
        public void reload()
        {
            // The old list is taken out of panel1 and a new one is built, so loadMeals starts from
            // an empty list instead of appending to the old items.
            smoothListBox.timerstop();
            panel1.Controls.Remove(this.smoothListBox);
            getSmoothListBox();
            panel1.Controls.Add(this.smoothListBox);
            loadMeals();
        }
    }
}
