/*
 * Shows one entry of a custom list as a picture box filling a bordered user control, with an
 * optional text label painted straight into the bitmap. The parameterless constructor builds the
 * controls and scales the control and picture box sizes through Utilities.getScaledValues. The
 * image constructor then copies the image, shows it and calls drawLabel. Through IExtendedListItem
 * the list tells the item its position, which sets alternating background colours; selection
 * changes are ignored.
 */
namespace Elvotra
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Elvotra.business.refFood.model;
    using Elvotra.listbox;
    using Elvotra.reffood.model;
    using Elvotra.commons.util;
    using Elvotra.business.util;
    public class ImageListItem : UserControl, IExtendedListItem
    {
        private IContainer components;
        private PictureBox pictureBox1;
        Image anImage;
        String label;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child picture box at 250x61 and the control at 249x60, before the constructor
        /// rescales both.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(250, 61);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // ImageListItem
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.Transparent;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.pictureBox1);
            this.ForeColor = Color.White;
            this.Name = "ImageListItem";
            this.Size = new Size(249, 60);
            this.Click += new EventHandler(this.ImageListItem_Click);
            this.ResumeLayout(false);
        }

        public ImageListItem()
        {
            InitializeComponent();
           
            // Width and height pass through the scaling helper as a Point, so X carries the width
            // and Y the height.
            Point aPoint = new Point(this.Width, this.Height);
            Point scaledPoint = Utilities.getScaledValues(aPoint);
            this.Width = scaledPoint.X;
            this.Height = scaledPoint.Y;

            // The picture box is scaled on its own, so it keeps its offset of about one pixel from
            // the control's size after scaling.
            Point pictureBoxSize = Utilities.getScaledValues(new Point(pictureBox1.Width, pictureBox1.Height));
            pictureBox1.Width = pictureBoxSize.X;
            pictureBox1.Height = pictureBoxSize.Y;



        }

        /// <summary>
        /// Chaining to this() means the controls already exist and are scaled before the image is
        /// assigned and labelled.
        /// </summary>
        public ImageListItem(Image anImage,String label)
            : this()
        {
            // The label is painted onto a copy of the caller's Image, so a list built again from
            // the same image does not draw its new label over the old one.
            this.anImage = new Bitmap(anImage);
            this.label = label;
            this.pictureBox1.Image = this.anImage;
            drawLabel();
        }

        /// <summary>
        ///    To Draw the name on the BMP. Hence the bmp firended to DB is the same as that of the
        ///    user interface.
        /// </summary>
        private void drawLabel()
        {
            // With a null label the copied image is shown unchanged.
            if (label != null)
            {

                String drawString = label;
                Font drawFont = new Font("Trebuchet MS", 8, FontStyle.Regular);
                SolidBrush drawBrush = new SolidBrush(Color.White);
                // The text starts 36 pixels in from the left edge of the bitmap, in pixels of the
                // bitmap and not of the control.
                int xPos = 36;
                int yPos = 0;
                Screen screen = Screen.PrimaryScreen;
                // The box runs to the screen's right edge: on a 240 pixel wide screen width is
                // 204, so the box spans x 36 to 240; only the height, 20, is scaled.
                int width = screen.Bounds.Width - 36;
                int height = 20;
                Point aPoint = Utilities.getScaledValues(new Point(width,height));
                RectangleF dstRect = new RectangleF(xPos,yPos,width,aPoint.Y);
                Pen aPen = new Pen(Color.Gray);
                Graphics g = Graphics.FromImage(anImage);
                // A gray outline is drawn first and the white text over it, both in the same
                // rectangle; text beyond the rectangle is clipped.
                g.DrawRectangle(aPen, xPos, yPos, width, aPoint.Y);
                g.DrawString(drawString, drawFont, drawBrush, dstRect);
                // Each GDI object created above is disposed here once drawing is done.
                g.Dispose();
                aPen.Dispose();
                drawBrush.Dispose();
                drawFont.Dispose();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
         
        }

        #region IExtendedListItem Members


        public void SelectedChanged(bool isSelected)
        {

        }

        public void PositionChanged(int index)
        {
            // The low bit picks the colour: index 4 gives SystemColors.Control and index 3 gives
            // ControlLight, so neighbouring rows alternate.
            if ((index & 0x01) == 0)
                this.BackColor = SystemColors.Control;
            else
                this.BackColor = SystemColors.ControlLight;

        }

        #endregion

        private void ImageListItem_Click(object sender, EventArgs e)
        {

        }

        private void calories_ParentChanged(object sender, EventArgs e)
        {
          
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }
    }
}
