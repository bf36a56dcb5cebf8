/*
 * Shows one Nutrient as a list row, with a label naming its type and a regex-checked text box
 * holding its amount. The amount moves both ways: valid text typed into the box is parsed into the
 * nutrient's amount, and setting multiplier passes the value to the nutrient and then reloads the
 * box from its amount. The parameterless constructor builds and scales the controls, and the
 * Nutrient constructor chains to it before it fills them in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elvotra.commons.model;
using Elvotra.business.refFood.model;
using Elvotra.business.constants;
using Elvotra.business.util;
using Elvotra.listbox;
using OpenNETCF;

namespace Elvotra
{
    public class NutritionListItem : UserControl, IExtendedListItem
    {
        /// <summary>
        /// Set only by the Nutrient constructor; the multiplier setter checks it for null before
        /// using it.
        /// </summary>
        Nutrient aNutrient;

       

        /// <summary>
        /// Backing value for multiplier, which is kept even when no nutrient is attached.
        /// </summary>
        double multipliervalue;

        private IContainer components;

        public Calendar.RegExTextBox nutrient;

        private Label nutritionLabel;
        	
        public NutritionListItem()
        {
            InitializeComponent();

            Point aPoint = new Point(this.Width, this.Height);
            // Each control is scaled from its designer size: the row from 231 by 31, the box from
            // 110 by 30 and the label from 116 by 30.
            Point scaledPoint = Utilities.getScaledValues(aPoint);
            this.Width = scaledPoint.X;
            this.Height = scaledPoint.Y;

            Point textBoxSize = Utilities.getScaledValues(new Point(nutrient.Width, nutrient.Height));
            nutrient.Width = textBoxSize.X;
            nutrient.Height = textBoxSize.Y;
            // Docking after the resize keeps the box on the row's right edge and the label on its
            // left, whatever the scaled widths are.
            nutrient.Dock = DockStyle.Right;

            Point labelSize = Utilities.getScaledValues(new Point(nutritionLabel.Width, nutritionLabel.Height));
            nutritionLabel.Width = labelSize.X;
            nutritionLabel.Height = labelSize.Y;
            nutritionLabel.Dock = DockStyle.Left;

            // aNutrient is still null here, so this only stores 1 without touching any nutrient.
            multiplier = 1;
          
        }

        public NutritionListItem(Nutrient aNutrient) : this()
        {

            this.aNutrient = aNutrient;

            // nutrientType is stored as an int, so it is cast to the enum to look up its display
            // string.
            NutrientsConstants.Types type = (NutrientsConstants.Types)aNutrient.nutrientType;

            String label = Utilities.GetStringValue(type);

            nutritionLabel.Text = label;

            // Setting Text raises TextChanged, which parses the text and writes it back to amount
            // when it passes the regex. The box always shows and takes a decimal point, as its
            // regex does, whatever the culture.
            nutrient.Text = aNutrient.amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public Nutrient getNutrient()
        {
            return aNutrient;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
          
        }

        public Double multiplier
        {
            // Returns the stored value, not the nutrient's own multiplier, so the two can differ
            // if the nutrient's multiplier is changed elsewhere.
            get
            {
                return multipliervalue;

            }
            set
            {
               
                // The nutrient gets the new multiplier first, then the box re-reads amount from
                // it.
                multipliervalue = value;
                if (aNutrient != null)
                {
                    aNutrient.multiplier = multipliervalue;
                    nutrient.Text = aNutrient.amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }

        #region IExtendedListItem Members

        public void SelectedChanged(bool isSelected)
        {

        }

        public void PositionChanged(int index)
        {
            // Even rows use Control and odd rows use ControlLight. For example, index 4 gives
            // Control and index 3 gives ControlLight.
            if ((index & 0x01) == 0)
                BackColor = SystemColors.Control;
            else
                BackColor = SystemColors.ControlLight;

        }

        #endregion

        private void NutritionListItem_Click(object sender, EventArgs e)
        {

        }

        private void calories_ParentChanged(object sender, EventArgs e)
        {

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void calories_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike the TextChanged handler, this only checks the text and writes nothing to the
        /// nutrient.
        /// </summary>
        internal bool validatenutrients()
        {
            // Checks the current text against the box's regex.
            return nutrient.ValidateControl();
          
        }

        /// <summary>
        /// The handler is attached in InitializeComponent after the initial "0" text, so it does
        /// not fire before aNutrient is set. The regex accepts digits with at most one point and a
        /// trailing digit, e.g. "12.5" or ".5", not "5." or "-1"; other text leaves amount
        /// unchanged.
        /// </summary>
        private void nutrient_TextChanged(object sender, EventArgs e)
        {
            if (nutrient.ValidateControl() )
                aNutrient.amount = Convert.ToDouble(nutrient.Text, System.Globalization.CultureInfo.InvariantCulture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.nutritionLabel = new Label();
            this.nutrient = new Calendar.RegExTextBox();
            this.SuspendLayout();
            // 
            // nutritionLabel
            // 
            this.nutritionLabel.Font = new Font("Trebuchet MS", 14F, FontStyle.Regular);
            this.nutritionLabel.ForeColor = Color.Black;
            this.nutritionLabel.Location = new Point(0, 0);
            this.nutritionLabel.Name = "nutritionLabel";
            this.nutritionLabel.Size = new Size(116, 30);
            // 
            // nutrient
            // 
            this.nutrient.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.nutrient.Font = new Font("Trebuchet MS", 14F, FontStyle.Regular);
            this.nutrient.ForeColor = Color.Black;
            this.nutrient.Location = new Point(122, 0);
            this.nutrient.MaxLength = 8;
            this.nutrient.Name = "nutrient";
            this.nutrient.Regular_Expression = "^[0-9]*\\.?[0-9]+$";
            this.nutrient.Size = new Size(110, 30);
            this.nutrient.TabIndex = 139;
            this.nutrient.Text = "0";
            this.nutrient.TextAlign = HorizontalAlignment.Right;
            this.nutrient.TextChanged += new EventHandler(this.nutrient_TextChanged);
            // 
            // NutritionListItem
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.nutrient);
            this.Controls.Add(this.nutritionLabel);
            this.ForeColor = Color.White;
            this.Name = "NutritionListItem";
            this.Size = new Size(231, 31);
            this.Click += new EventHandler(this.NutritionListItem_Click);
            this.ResumeLayout(false);
        }
    }
}
