using System;
using System.Drawing;
using System.Windows.Forms;

using Elvotra.commons.code;
using Elvotra.listbox;
using Elvotra.reffood.model;
using Elvotra.business.util;

namespace Elvotra
{
    /// <summary>
    /// A list row for one food found by a search: "amount unit description". A click opens the
    /// food in AddNewFood, to be eaten at the row's meal.
    /// </summary>
    public class RefFoodListItem : UserControl, IExtendedListItem
    {
        private RefFood aFood;
        private Code mealType;
        private ListBackgroundImage background;

        public RefFoodListItem(RefFood aFood, Code mealType)
        {
            this.aFood = aFood;
            this.mealType = mealType;

            background = new ListBackgroundImage();
            background.Dock = DockStyle.Fill;
            // Beneath the text that ListBackgroundImage paints.
            background.BackgroundImage = Utilities.getImage("listbackground");
            background.BackgroundImageLayout = ImageLayout.Stretch;
            background.setFood(aFood);
            background.Click += new EventHandler(this.RefFoodListItem_Click);
            Controls.Add(background);

            this.BorderStyle = BorderStyle.FixedSingle;
            this.Click += new EventHandler(this.RefFoodListItem_Click);
            // The row is scaled from its designer size of 249x40, like the other rows.
            Point t = Utilities.getScaledValues(new Point(249, 40));
            this.Size = new Size(t.X, t.Y);
        }

        private void RefFoodListItem_Click(object sender, EventArgs e)
        {
            AddNewFood anAddNewFood = new AddNewFood();
            anAddNewFood.setEdit(true);
            anAddNewFood.setRefFood(aFood);
            anAddNewFood.setMeal(mealType);
            anAddNewFood.ShowDialog();
            anAddNewFood.Dispose();
        }

        public void SelectedChanged(bool isSelected)
        {
        }

        public void PositionChanged(int index)
        {
            // Even positions get Control and odd get ControlLight, so rows alternate in shade.
            if ((index & 1) == 0)
                this.BackColor = SystemColors.Control;
            else
                this.BackColor = SystemColors.ControlLight;
        }
    }
}
