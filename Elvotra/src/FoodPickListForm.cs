/*
 * Shows a full-screen, touch-scrolled list of food groups for the user to pick from, with a back
 * button and an add-new-food button along the bottom. The parameterless constructor does all the
 * setup: it lays out the controls, removes the menu and window buttons, loads button images sized
 * for the screen DPI, then fills the list from the cached food-group codes with two extra entries
 * placed first. The meal-type overload runs that constructor first and only then stores the meal
 * type. That stored value is read back through getMealType and passed to the add-food dialog.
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
using Elvotra.listbox;
using System.Collections.Generic;
using Elvotra.business.code.comparer;
namespace Elvotra
{
    public class FoodPickListForm : AlphaMobileControls.AlphaForm
    {

        /// <summary>
        /// Designer container, released in Dispose only when disposing is true and it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Panel panel1;
        private AlphaMobileControls.AlphaImageButton pbExit;
        private AlphaMobileControls.AlphaImageButton addNewFood;

        private CodeService aCodeService;
        private SmoothListbox smoothListBox;             
        private Code mealType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 240x320 client area: panel1 fills the top 280 pixels and hosts the list, and
        /// the two 75x30 buttons sit at y 287 on the left and right; pbExit's Click is wired to
        /// alphaImageButton1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbExit = new AlphaMobileControls.AlphaImageButton();
            this.addNewFood = new AlphaMobileControls.AlphaImageButton();
            this.SuspendLayout();

            this.panel1.Location = new System.Drawing.Point(0, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 280);
            this.panel1.GotFocus += new System.EventHandler(this.panel1_GotFocus_1);

            this.pbExit.BackgroundImage = null;
            this.pbExit.Location = new System.Drawing.Point(3, 287);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(75, 30);
            this.pbExit.TabIndex = 91;
            this.pbExit.Click += new System.EventHandler(this.alphaImageButton1_Click);

            this.addNewFood.BackgroundImage = null;
            this.addNewFood.Location = new System.Drawing.Point(162, 287);
            this.addNewFood.Name = "addNewFood";
            this.addNewFood.Size = new System.Drawing.Size(75, 30);
            this.addNewFood.TabIndex = 93;
            this.addNewFood.Click += new System.EventHandler(this.addNewFood_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.addNewFood);
            this.Controls.Add(this.pbExit);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FoodPickListForm";
            this.Text = "Food Categories";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FoodPickListForm_Load);
            this.ResumeLayout(false);
        }

        #region Constructors
        public FoodPickListForm()
        {
            InitializeComponent();
            // Replaces the "Food Categories" caption set in InitializeComponent.
            this.Text = string.Empty;
            // Remove the menu
            this.Menu = null;
            // Remove WindowState buttons - minimize, maximize
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;

            // Must run after InitializeComponent, because it assigns images to buttons created
            // there.
            loadButtons();

            ServiceFactory aServiceFactory = AbstractServiceFactory.getInstance();
            aCodeService = aServiceFactory.getCodeService();

            // Let's play with a real smooth list box

            smoothListBox = new SmoothListbox();
            smoothListBox.Visible = true;            
            smoothListBox.Dock = DockStyle.Fill;
            smoothListBox.BackColor = Color.Black;
            // Dock Fill makes the list take panel1's full 240x280 area once it is added, so
            // docking governs the final size rather than this value.
            smoothListBox.Size = new System.Drawing.Size(239, 231);

            panel1.Controls.Add(smoothListBox);

            // The food-group cache returns its codes as a List<object>, sorted here by code name
            // before the pseudo entries are added.
            List<object> sources = aCodeService.getCache(CodeConstants.FOODGROUP).elements();
            sources.Sort(new CodeNameComparator());


            LinkedList<object> newSources = new LinkedList<object>(sources);

            // Each entry is inserted with AddFirst, so the one added last ends up on top: the
            // order is "Favorites" ("_"), then "All Foods" ("%"), then the sorted groups.
            Code favorites = new CodeImpl("%", "All Foods");
            newSources.AddFirst(favorites);


            Code foods = new CodeImpl("_", "Favorites");
            newSources.AddFirst(foods);

            foreach (object source in newSources) {
                // Each row gets a reference to this form along with its Code.
                smoothListBox.AddItem(new FoodGroupListItem((Code)source, this));
            }

        }
        #endregion
        /// <summary>
        /// The list is already built by this() when mealType is assigned, so it is still null while
        /// the rows are created.
        /// </summary>
        public FoodPickListForm(Code mealType) : this() {
            this.mealType = mealType;            
        }



        private void loadButtons()
        {

            // At exactly 96 DPI small images are used and above it large ones; below 96 neither
            // branch runs, and the buttons keep the null backgrounds from InitializeComponent.
            int dpi = DpiHelper.dpi;

            if (dpi == Constants.dpi96) {
                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/back.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backdisabled.png");

                addNewFood.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmall.png");
                addNewFood.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmallclicked.png");
                addNewFood.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmalldisabled.png");
                              
            } else if (dpi > Constants.dpi96) {
                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeback.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackdisabled.png");

                addNewFood.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/add.png");
                addNewFood.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/addclicked.png");
                addNewFood.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/adddisabled.png");
            }
        }


        private void FoodPickListForm_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Returns null when the form was built with the parameterless constructor.
        /// </summary>
        public Code getMealType() {
            return mealType;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void panel1_GotFocus(object sender, EventArgs e)
        {

        }

        private void panel1_GotFocus_1(object sender, EventArgs e)
        {

        }

        private void pbExit_Click_1(object sender, EventArgs e)
        {

        }

        private void pbExit_Click(object sender, EventArgs e)
        {
        }

        private void alphaImageButton1_Click(object sender, EventArgs e)
        {
            // Stops the list's timer before the form closes.
            smoothListBox.timerstop();
            this.Close();
        }

        private void addNewFood_Click(object sender, EventArgs e)
        {
            // Opens the add-food dialog in create mode for this form's meal type; ShowDialog
            // blocks until it closes, and the dialog is then disposed.
            AddNewFood addNewFoodForm = new AddNewFood();
            addNewFoodForm.setEdit(false);
            addNewFoodForm.setMeal(mealType);
            addNewFoodForm.ShowDialog();
            addNewFoodForm.Dispose();
            addNewFoodForm = null;
        }

	}
}
