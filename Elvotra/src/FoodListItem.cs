using System;
using System.Drawing;
using System.Windows.Forms;

using Elvotra.food.model;
using Elvotra.listbox;
using Elvotra.meal.model;
using Elvotra.business.util;

namespace Elvotra
{
    /// <summary>
    /// A list row for one food eaten: servings, unit, description and calories. A click opens
    /// the food in ReviewFood, and the review is loaded again when it closes.
    /// </summary>
    public class FoodListItem : UserControl, IExtendedListItem
    {
        private Food aFood;
        private MealReview review;

        public FoodListItem(Food aFood, MealReview review)
        {
            this.aFood = aFood;
            this.review = review;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.ForeColor = Color.Black;
            this.Click += new EventHandler(this.FoodListItem_Click);
            // The row is scaled from its designer size of 249x40, like the other rows.
            Point t = Utilities.getScaledValues(new Point(249, 40));
            this.Size = new Size(t.X, t.Y);
        }

        private void FoodListItem_Click(object sender, EventArgs e)
        {
            ReviewFood aReviewFood = new ReviewFood();
            aReviewFood.setRefFood(aFood);
            aReviewFood.setMeal(((Meal)aFood.getParent()).MealType);
            aReviewFood.ShowDialog();
            aReviewFood.Dispose();
            review.reload();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // For example 1.5 servings of 1 "cup" of milk at 149 kcal each give
            // "1.5 cup Milk, whole  223.5 KCals".
            String text = aFood.totalservingscount + " " + aFood.unit_desc + " " + aFood.food_desc + "  " + aFood.totalservingcalories + " KCals";
            using (Font aFont = new Font("Arial", 9, FontStyle.Bold))
            using (SolidBrush brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(text, aFont, brush, new RectangleF(0, 3, Width, Height - 3));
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
