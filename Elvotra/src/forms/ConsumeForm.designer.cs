namespace Elvotra.forms
{
    partial class ConsumeForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.label1 = new System.Windows.Forms.Label();
            this.pbYes = new AlphaMobileControls.AlphaImageButton();
            this.pbNo = new AlphaMobileControls.AlphaImageButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(26, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 25);
            this.label1.Text = "Add to Daily Intake?";
            // 
            // pbYes
            // 
            this.pbYes.BackgroundImage = null;
            this.pbYes.Location = new System.Drawing.Point(26, 131);
            this.pbYes.Name = "pbYes";
            this.pbYes.Size = new System.Drawing.Size(75, 30);
            this.pbYes.TabIndex = 16;
            this.pbYes.Click += new System.EventHandler(this.pbYes_Click);
            // 
            // pbNo
            // 
            this.pbNo.BackgroundImage = null;
            this.pbNo.Location = new System.Drawing.Point(134, 131);
            this.pbNo.Name = "pbNo";
            this.pbNo.Size = new System.Drawing.Size(75, 30);
            this.pbNo.TabIndex = 17;
            this.pbNo.Click += new System.EventHandler(this.pbNo_Click);
            // 
            // ConsumeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.pbNo);
            this.Controls.Add(this.pbYes);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "ConsumeForm";
            this.Text = "ConsumeForm";
            this.Load += new System.EventHandler(this.ConsumeForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        private AlphaMobileControls.AlphaImageButton pbYes;
        private AlphaMobileControls.AlphaImageButton pbNo;
    }
}
