namespace Elvotra
{
    partial class AboutForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.PictureBox pbGraphic;
        private System.Windows.Forms.PictureBox pbExit;
        private System.Windows.Forms.Label aboutlabel;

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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pbGraphic = new System.Windows.Forms.PictureBox();
            this.pbExit = new System.Windows.Forms.PictureBox();
            this.aboutlabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pbGraphic
            // 
            this.pbGraphic.Location = new System.Drawing.Point(70, 7);
            this.pbGraphic.Name = "pbGraphic";
            this.pbGraphic.Size = new System.Drawing.Size(96, 84);
            this.pbGraphic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pbExit
            // 
            this.pbExit.Location = new System.Drawing.Point(80, 282);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(75, 30);
            this.pbExit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click_1);
            // 
            // aboutlabel
            // 
            this.aboutlabel.ForeColor = System.Drawing.Color.White;
            this.aboutlabel.Location = new System.Drawing.Point(31, 118);
            this.aboutlabel.Name = "aboutlabel";
            this.aboutlabel.Size = new System.Drawing.Size(177, 108);
            this.aboutlabel.ParentChanged += new System.EventHandler(this.aboutlabel_ParentChanged);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.aboutlabel);
            this.Controls.Add(this.pbExit);
            this.Controls.Add(this.pbGraphic);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "AboutForm";
            this.Text = "AboutForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
        }
    }
}
