/*
 * Shows a full-screen food search form whose results appear, ten at a time, in a SmoothListbox
 * inside panel1. Callers must call setFoodGroup, and normally setMealType, before the form loads,
 * because the Load handler reads the group's CodeString straight away. The code "_" lists the
 * active person's favourite foods for the meal type, "3600" lists every food in that group, and
 * any other group waits for typed text and the go button. Each search stores a DataIterator in
 * adi, which populateList drains a page at a time. The back button releases that iterator and the
 * add button opens an AddNewFood dialog.
 */
namespace Elvotra
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using AlphaMobileControls;
    using Elvotra.business.service;
    using Elvotra.business.reffood.service;
    using Elvotra.commons.code;
    using Elvotra.business.util;
    using Elvotra.commons.search;
    using Elvotra.reffood.model;
    using Elvotra.business.search;
    using Elvotra.listbox;
    using Elvotra.business.refFood.comparer;
    using Calendar;
    using Elvotra.business.search.person;
    using Elvotra.commons.util;

    public class SearchFood : AlphaForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label itemcount;
		private System.Windows.Forms.Panel panel1;
		private AlphaImageButton pbExit;
		private AlphaImageButton pbNext10a;
		private Calendar.RegExTextBox food;
		private AlphaImageButton btnGo;
		private AlphaImageButton alphaImageButton1;
		private AlphaImageButton addNewFood;
        /// <summary>
        /// Its CodeString picks the search mode in both SearchFood_Load and the go button handler.
        /// </summary>
        private Code aFoodGroup;
		/// <summary>
		/// Passed to every RefFoodListItem, to the favourites meal-type parameter and to
		/// AddNewFood.
		/// </summary>
		private Code mealtype;
        private FoodService afoodservice = null;
        private SmoothListbox smoothListBox;
        /// <summary>
        /// Iterator over the current search results, null until the first search. It is released
        /// before a new search replaces it and again on exit.
        /// </summary>
        private DataIterator adi = null;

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
            this.itemcount = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbExit = new AlphaMobileControls.AlphaImageButton();
            this.pbNext10a = new AlphaMobileControls.AlphaImageButton();
            this.food = new Calendar.RegExTextBox();
            this.btnGo = new AlphaMobileControls.AlphaImageButton();
            this.alphaImageButton1 = new AlphaMobileControls.AlphaImageButton();
            this.addNewFood = new AlphaMobileControls.AlphaImageButton();
            this.SuspendLayout();
            // 
            // itemcount
            // 
            this.itemcount.ForeColor = System.Drawing.Color.White;
            this.itemcount.Location = new System.Drawing.Point(15, 25);
            this.itemcount.Name = "itemcount";
            this.itemcount.Size = new System.Drawing.Size(120, 26);
            this.itemcount.ParentChanged += new System.EventHandler(this.itemcount_ParentChanged);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 196);
            this.panel1.Visible = false;
            // 
            // pbExit
            // 
            this.pbExit.Location = new System.Drawing.Point(3, 261);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(75, 30);
            this.pbExit.TabIndex = 90;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click_1);
            // 
            // pbNext10a
            // 
            this.pbNext10a.Location = new System.Drawing.Point(148, 25);
            this.pbNext10a.Name = "pbNext10a";
            this.pbNext10a.Size = new System.Drawing.Size(75, 30);
            this.pbNext10a.TabIndex = 94;
            this.pbNext10a.Click += new System.EventHandler(this.pbNext10a_Click);
            // 
            // food
            // 
            this.food.Location = new System.Drawing.Point(3, 3);
            this.food.Name = "food";
            this.food.Regular_Expression = "^[a-zA-Z0-9\\s%]{1,}$";
            this.food.Size = new System.Drawing.Size(161, 20);
            this.food.TabIndex = 103;
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(191, 3);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(32, 20);
            this.btnGo.TabIndex = 106;
            this.btnGo.Click += new System.EventHandler(this.alphaImageButton1_Click);
            // 
            // alphaImageButton1
            // 
            this.alphaImageButton1.Location = new System.Drawing.Point(191, 3);
            this.alphaImageButton1.Name = "alphaImageButton1";
            this.alphaImageButton1.Size = new System.Drawing.Size(32, 20);
            this.alphaImageButton1.TabIndex = 106;
            this.alphaImageButton1.Click += new System.EventHandler(this.alphaImageButton1_Click);
            // 
            // addNewFood
            // 
            this.addNewFood.Location = new System.Drawing.Point(162, 261);
            this.addNewFood.Name = "addNewFood";
            this.addNewFood.Size = new System.Drawing.Size(75, 30);
            this.addNewFood.TabIndex = 109;
            this.addNewFood.Click += new System.EventHandler(this.addNewFood_Click_1);
            // 
            // SearchFood
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.addNewFood);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.food);
            this.Controls.Add(this.pbNext10a);
            this.Controls.Add(this.pbExit);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.itemcount);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.Name = "SearchFood";
            this.Text = "SearchFood";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SearchFood_Load);
            this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// The service comes from the factory singleton. The list box is built here rather than in
		/// InitializeComponent and sits in panel1, which stays hidden until a search fills it.
		/// </summary>
		public SearchFood()
		{
			InitializeComponent();
			this.Text = String.Empty;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ControlBox = false;
			this.WindowState = FormWindowState.Maximized;
            ServiceFactory factory = AbstractServiceFactory.getInstance();
			this.afoodservice = factory.getFoodService();
            smoothListBox = new SmoothListbox();
            smoothListBox.Visible = true;
            smoothListBox.Dock = DockStyle.Fill;
            smoothListBox.BackColor = Color.Black;
            smoothListBox.Size = new Size(239, 231);
            panel1.Controls.Add(smoothListBox);

            loadButtons();
            this.food.GotFocus += new EventHandler(food_GotFocus);
            this.food.LostFocus += new EventHandler(food_LostFocus);


			// Hidden until populateList adds at least one item.
			pbNext10a.Visible = false;
		}

        void food_LostFocus(object sender, EventArgs e)
        {
            food.Font = new Font("Trebuchet MS", 9, FontStyle.Regular);
        }

        /// <summary>
        /// The box grows from 9 to 16 point while it has focus, and BringToFront keeps it above
        /// sibling controls in z-order.
        /// </summary>
        void food_GotFocus(object sender, EventArgs e)
        {

            food.Font = new Font("Trebuchet MS", 16, FontStyle.Regular);
            food.BringToFront();
        }

		/// <summary>
		/// The argument is cast to Code, so a non-Code object throws InvalidCastException. Null is
		/// accepted here but makes SearchFood_Load throw when it reads CodeString.
		/// </summary>
		internal void setFoodGroup(Object foodGroup)
		{
			this.aFoodGroup =(Code) foodGroup;
		}

		internal void setMealType(Code mealtype)
		{
			this.mealtype = mealtype;
		}

		private void btnSearch_Click(Object sender, EventArgs e)
		{
		
		}
		
		/// <summary>
		/// Adds a whole list at once rather than paging through adi. It leaves itemcount and the
		/// next button untouched.
		/// </summary>
		private void populateList(List<RefFood> foods)
		{
			panel1.ResumeLayout(false);
			// Sorts the caller's list in place, so the caller sees the new order.
			foods.Sort(new RefFoodDescriptionComparator());

			foreach(RefFood afood in foods)
			{
                smoothListBox.AddItem(new RefFoodListItem(afood, mealtype));
			}
			panel1.ResumeLayout(true);
		}
        /// <summary>
        /// Adds at most max items from adi per call to what is already listed. Example: with 23
        /// results, the first call shows "10 Item(s) found" with next visible, the second shows 20,
        /// and the third adds 3, hides next and shows "23 Item(s) found". adi must be non-null.
        /// </summary>
        private void populateList()
        {
            panel1.ResumeLayout(false);
            int max = 10;
            int i = 0;
            while (adi.hasNext() && i < max)
            {
                try
                {
                    // If the cast or the iterator throws, the error goes to debug output and the
                    // page stops early. Items already added stay in the list.
                    RefFood afood = (RefFood) adi.next();
                    smoothListBox.AddItem(new RefFoodListItem(afood, mealtype));
                    i++;
                    pbNext10a.Visible = true;
                }
                catch (Exception exd)
                {
                    System.Diagnostics.Debug.WriteLine("Populate Error. " + exd.StackTrace + " " + exd.Message);
                    break;
                }
            }
            // Hides next once the iterator is exhausted, including the case where a page ends
            // exactly on the last item.
            if (!adi.hasNext())
            {
                pbNext10a.Visible = false;
            }
            // Counts every item in the list box, not just this page.
            itemcount.Text = smoothListBox.Items.Count + " Item(s) found";
            panel1.ResumeLayout(true);
        }

		private void SearchFood_Load(Object sender, EventArgs e)
		{
			List<SearchParameter> searchParameters = new List<SearchParameter>();

            // Favourites mode hides the text box and go button, so only the preloaded list is
            // offered. The query combines the active person's first id with the meal type.
            if (aFoodGroup.CodeString == "_")
            {
                food.Visible = false;
                btnGo.Visible = false;
               

                Cursor.Current = Cursors.WaitCursor;
                  SearchParameter idsearch = PersonSearchParameterFactory.getInstance().idSearchParameter(
                    Mediator.getActivePerson().getId().getFirstId());
                searchParameters.Add(idsearch);
                SearchParameter mealtypesearch = PersonSearchParameterFactory.getInstance().mealTypeSearchParameter(mealtype);
                searchParameters.Add(mealtypesearch);
                
                SearchParameter allParameters = PersonSearchParameterFactory.getInstance().allSearchParameter(searchParameters);
                adi = afoodservice.retrieveFavoriteFoodsIterator(allParameters);
               food.Regular_Expression = "^[a-zA-Z0-9\\s%]{1,}$";
                Cursor.Current = Cursors.Default;
                populateList();
                panel1.Visible = true;
              
                return;
            }
            
            
            // Loads the whole group at once with the bare "%" as the name pattern, the same
            // wildcard the go button wraps around typed text.
            if (aFoodGroup.CodeString == "3600")
            {
                SearchParameter foodgroup = PersonSearchParameterFactory.getInstance().foodGroupSearchParameter(aFoodGroup);
                searchParameters.Add(foodgroup);
                SearchParameter name = PersonSearchParameterFactory.getInstance().nameSearchParameter("%");
                searchParameters.Add(name);
                SearchParameter allParameters = PersonSearchParameterFactory.getInstance().allSearchParameter(searchParameters);


                Cursor.Current = Cursors.WaitCursor;
                adi  = afoodservice.retrieveFoodIterator(allParameters);
                Cursor.Current = Cursors.Default;
                populateList();
                panel1.Visible = true;
               
                return;
            }
            // Other groups load nothing. The pattern needs at least one letter, digit, whitespace
            // character or %.
            food.Regular_Expression = "^[a-zA-Z0-9\\s%]{1,}$";
		}

        void foodList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

		/// <summary>
		/// Clears only the visible items. adi, itemcount and the next button keep their state.
		/// </summary>
		internal void clearList()
		{
            this.smoothListBox.Items.Clear();

		}

		private void pbBack_Click_1(Object sender, EventArgs e)
		{
            }
		
		private void pbExit_Click(Object sender, EventArgs e)
		{
		}

		
		private void food_TextChanged(Object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Releases the iterator before the form closes and stops the list box's timer.
		/// </summary>
		private void pbExit_Click_1(Object sender, EventArgs e)
		{
            if (adi != null)
            {
                adi.release();
            }
            this.smoothListBox.timerstop();
			this.Close();
		}

		private void pbNext10a_Click(Object sender, EventArgs e)
		{
            Cursor.Current = Cursors.WaitCursor;
            // Disabled while a page loads, then re-enabled. Its visibility stays as populateList
            // left it, so the button disappears once the results are exhausted.
            pbNext10a.Enabled = false;
            populateList();
            pbNext10a.Enabled = true;
            Cursor.Current = Cursors.Default;
		}

		private void itemcount_ParentChanged(Object sender, EventArgs e)
		{
		}

        /// <summary>
        /// Picks button images by DpiHelper.dpi: equal to Constants.dpi96 uses the small set,
        /// greater uses the large set, and lower assigns no images. All paths are built from the
        /// startup folder.
        /// </summary>
        private void loadButtons()
        {
            int dpi = DpiHelper.dpi;
            if (dpi == Constants.dpi96)
            {

                this.pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/back.png");
                this.pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backclicked.png");
                this.pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backdisabled.png");
                
                this.pbNext10a.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/next10small.png");
                this.pbNext10a.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/next10smallclicked.png");
                this.pbNext10a.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/next10smalldeactivated.png");

                this.btnGo.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/gosmall.png");
                this.btnGo.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/gosmallclicked.png");
                this.btnGo.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/gosmallclicked.png");
              

                this.addNewFood.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmall.png");
                this.addNewFood.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmallclicked.png");
                this.addNewFood.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmalldisabled.png");

            }
            else if (dpi > Constants.dpi96)
            {
                this.pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeback.png");
                this.pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackclicked.png");
                this.pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackdisabled.png");             
                

                this.pbNext10a.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/next10.png");
                this.pbNext10a.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/next10clicked.png");
                this.pbNext10a.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/next10disabled.png");

                this.btnGo.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/go.png");
                this.btnGo.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/goclicked.png");
                this.btnGo.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/godisabled.png");

                this.addNewFood.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/add.png");
                this.addNewFood.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/addclicked.png");
                this.addNewFood.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/adddisabled.png");

            }
        }

        /// <summary>
        /// Handles both btnGo and alphaImageButton1. If validation fails, a message is shown and
        /// the existing results and iterator are left untouched.
        /// </summary>
        private void alphaImageButton1_Click(object sender, EventArgs e)
        {
            if (!food.ValidateControl())
            {
                MessageBox.Show("Please enter at least 1 letter for searching");
                return;
            }
            food.Font = new Font("Trebuchet MS", 9, FontStyle.Regular);
            Cursor.Current = Cursors.WaitCursor;
            List<SearchParameter> searchParameters = new List<SearchParameter>();
            // Cleared before the new query, so the count shows only this search's results. The
            // previous search's iterator is released first.
            smoothListBox.Items.Clear();
            if (adi != null)
                adi.release();

            // In favourites mode the typed text plays no part in the query; the favourites are
            // fetched again.
            if (aFoodGroup.CodeString == "_")
            {
                Cursor.Current = Cursors.WaitCursor;
                SearchParameter idsearch = PersonSearchParameterFactory.getInstance().idSearchParameter(Mediator.getActivePerson().getId().getFirstId());
                searchParameters.Add(idsearch);
                SearchParameter mealtypesearch = PersonSearchParameterFactory.getInstance().mealTypeSearchParameter(mealtype);
                searchParameters.Add(mealtypesearch);
                SearchParameter allParameters = PersonSearchParameterFactory.getInstance().allSearchParameter(searchParameters);
                adi = afoodservice.retrieveFavoriteFoodsIterator(allParameters);
                Cursor.Current = Cursors.Default;
            }
            else
            {
                SearchParameter foodgroup = PersonSearchParameterFactory.getInstance().foodGroupSearchParameter(aFoodGroup);
                searchParameters.Add(foodgroup);
                // Typed text is trimmed, lowercased and wrapped in wildcards, so " Apple " becomes
                // "%apple%".
                SearchParameter name = PersonSearchParameterFactory.getInstance().nameSearchParameter("%" + food.Text.Trim().ToLower() + "%");
                searchParameters.Add(name);

                SearchParameter allParameters = PersonSearchParameterFactory.getInstance().allSearchParameter(searchParameters);


                Cursor.Current = Cursors.WaitCursor;
                adi = afoodservice.retrieveFoodIterator(allParameters);
                Cursor.Current = Cursors.Default;

            }
            // Shows the first page of the new iterator into the list just cleared.
            populateList();

            panel1.Visible = true;
            Cursor.Current = Cursors.Default;
        }

        private void addNewFood_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens AddNewFood as a modal dialog in add mode for the current meal and disposes it when
        /// it closes. The result list is not refreshed afterwards.
        /// </summary>
        private void addNewFood_Click_1(object sender, EventArgs e)
        {
            AddNewFood add;
            add = new AddNewFood();
            add.setEdit(false);
            add.setMeal(mealtype);
            add.ShowDialog();
            add.Dispose();
            add = null;
        }
	}
}
