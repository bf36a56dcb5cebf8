/*
 * A picture box that, once given a food, paints that food's amount, unit and description in bold
 * white text inside a white outlined box over its surface.
 */
using System;
using System.Windows.Forms;
using Elvotra.reffood.model;
using System.Drawing;

namespace Elvotra
{
    class ListBackgroundImage : PictureBox
    {
        private RefFood aFood;

        public ListBackgroundImage()
            : base()
        {
        }

        internal void setFood(RefFood aFood)
        {
            // No repaint is requested here, so the new text shows on the next paint.
            this.aFood = aFood;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (aFood != null)
            {
                // For amount 2, unit "cups" and description "Rice" the text is "2 cups Rice".
                String Text = aFood.amount + " " + aFood.amountDescription + " " + aFood.description;

                Font aFont = new Font("Arial", 9, FontStyle.Bold);
                SolidBrush brush = new SolidBrush(Color.White);

                int xPos = 0;
                int yPos = 3;
                int width = 249;
                int height = 32;

                // The text wraps within this 249 by 32 layout box, which starts 3 pixels down.
                RectangleF rect = new RectangleF(xPos, yPos, width, height);

                Pen pen = new Pen(Color.White);
                e.Graphics.DrawRectangle(pen, xPos, yPos, width, height);

                e.Graphics.DrawString(Text, aFont, brush, rect);
                aFont.Dispose();
                brush.Dispose();
                pen.Dispose();
            }
        }
    }
}
