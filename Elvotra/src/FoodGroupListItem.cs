/*
 * Shows one food group as a list row, with an icon on the left and the group's description painted
 * beside it. Row shading alternates with list position, which the list supplies through
 * IExtendedListItem. The constructor loads and sizes the icon and records its final width, and
 * OnPaint uses that width as the left edge of the text. Double-clicking opens a modal food search
 * already filtered to this group and to the meal type of the owning form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Elvotra.commons.code;

using Elvotra.listbox;

using Elvotra.business.util;

namespace Elvotra
{
    public class FoodGroupListItem : UserControl, IExtendedListItem
    {
        /// <summary>
        /// Food group shown by this row. OnPaint draws nothing while it is null, which is the case
        /// after the parameterless constructor.
        /// </summary>
        private Code aFoodGroup;
        private SearchFood aSF;
        private FoodPickListForm parent;

        /// <summary>
        /// Icon width after any DPI scaling, used as the x offset of the description text so it
        /// never overlaps the picture.
        /// </summary>
        private int picturewidth;
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;

        public FoodGroupListItem()
        {
            InitializeComponent();
            SelectedChanged(false);
        }

        public FoodGroupListItem(Code aFoodGroup, FoodPickListForm parent)
            : this()
        {
            this.aFoodGroup = aFoodGroup;
            this.parent = parent;

            int dpi = DpiHelper.dpi;

            // The icon is assigned only at 96 DPI or above. Above 96, the 32x32 designer box is
            // also enlarged through the same scaling helper used for the whole control.
            if (dpi == Constants.dpi96)
            {
                Image img = Utilities.getImage(aFoodGroup.CodeString);
                pictureBox1.Image = img;
            }
            else if (dpi > Constants.dpi96)
            {
                Image img = Utilities.getImage(aFoodGroup.CodeString);


                pictureBox1.Image = img;
                Point p = Utilities.getScaledValues(new Point(pictureBox1.Width,
                             pictureBox1.Height));
                pictureBox1.Width = p.X;
                pictureBox1.Height = p.Y;
            }

            // Captured after scaling so OnPaint offsets the text by the icon's on-screen width,
            // not its designer width.
            picturewidth = pictureBox1.Width;

            // The control itself is then scaled from its designer size of 249x40.
            Point temp = new Point(this.Width, this.Height);
            Point t = Utilities.getScaledValues(temp);
            this.Width = t.X;
            this.Height = t.Y;



        }

        /// <summary>
        /// Builds a fresh SearchFood on every double-click, shows it modally and disposes it once
        /// ShowDialog returns, so no dialog outlives the click.
        /// </summary>
        private void FoodGroupListItem_DoubleClick(object sender, EventArgs e)
        {
            aSF = null;
            aSF = new SearchFood();
            aSF.setFoodGroup(aFoodGroup);
            aSF.setMealType(parent.getMealType());
            aSF.clearList();
            aSF.ShowDialog();
            aSF.Dispose();
        }

        public FoodPickListForm getParent()
        {
            return parent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            

            if (aFoodGroup != null)
            {
                string str = aFoodGroup.Description;

                Font drawFont = new Font("Arial", 9, FontStyle.Bold);

                SolidBrush drawBrush = new SolidBrush(System.Drawing.Color.Black);

                // The text rectangle starts right of the icon and spans the primary screen's width
                // minus the icon, so its width does not depend on the control's own size.
                int xposition = picturewidth;
                int yposition = 0;

                Screen aScreen = Screen.PrimaryScreen;
                int width = aScreen.Bounds.Width - picturewidth;

                // A height of 40 matches the designer height and is scaled like the control, so
                // the drawn rectangle covers the scaled row.
                int height = 40;

                Point t = Utilities.getScaledValues(new Point(width, height));

                RectangleF drawRect = new RectangleF(xposition, yposition, width, t.Y);

                Pen mPen = new Pen(Color.White);

                e.Graphics.DrawRectangle(mPen, xposition, yposition, width, t.Y);

                e.Graphics.DrawString(str, drawFont, drawBrush, drawRect);
                drawFont.Dispose();
                drawBrush.Dispose();
                mPen.Dispose();
            }

        }


        /// <summary>
        /// Has an empty body, so selection leaves the row's look unchanged. The parameterless
        /// constructor still calls it.
        /// </summary>
        public void SelectedChanged(bool isSelected)
        {
        }

        /// <summary>
        /// The low bit of the position picks the shade. For example, index 3 gives 3 &amp; 1 = 1
        /// and ControlLight, while index 4 gives 0 and Control.
        /// </summary>
        public void PositionChanged(int index)
        {
            if ((index & 1) == 0)
            {
                this.BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                this.BackColor = System.Drawing.SystemColors.ControlLight;
            }
        }

        private void FoodGroupListItem_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases designer components before the base control disposes its handle and child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // FoodGroupListItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pictureBox1);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "FoodGroupListItem";
            this.Size = new System.Drawing.Size(249, 40);
            this.DoubleClick += new System.EventHandler(this.FoodGroupListItem_DoubleClick);
            this.Click += new System.EventHandler(this.FoodGroupListItem_Click);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
