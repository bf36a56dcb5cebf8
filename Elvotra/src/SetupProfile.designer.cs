namespace Elvotra
{
    partial class SetupProfile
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
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.genderCombo = new System.Windows.Forms.ComboBox();
            this.weight = new System.Windows.Forms.Label();
            this.height = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dobBox = new System.Windows.Forms.DateTimePicker();
            this.weightTrackbar = new Elvotra.controls.slider.STrackBar();
            this.heightTrackbar = new Elvotra.controls.slider.STrackBar();
            this.nameBox = new Calendar.RegExTextBox();
            this.pbValidate = new AlphaMobileControls.AlphaImageButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(-4, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 29);
            this.label1.Text = "Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(17, 183);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 16);
            this.label5.Text = "Height (inches)";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(12, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 20);
            this.label4.Text = "Weight (lbs)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(-4, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 29);
            this.label2.Text = "Gender:";
            // 
            // genderCombo
            // 
            this.genderCombo.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
            this.genderCombo.Location = new System.Drawing.Point(75, 45);
            this.genderCombo.Name = "genderCombo";
            this.genderCombo.Size = new System.Drawing.Size(162, 29);
            this.genderCombo.TabIndex = 130;
            // 
            // weight
            // 
            this.weight.ForeColor = System.Drawing.Color.White;
            this.weight.Location = new System.Drawing.Point(118, 111);
            this.weight.Name = "weight";
            this.weight.Size = new System.Drawing.Size(100, 18);
            // 
            // height
            // 
            this.height.ForeColor = System.Drawing.Color.White;
            this.height.Location = new System.Drawing.Point(118, 182);
            this.height.Name = "height";
            this.height.Size = new System.Drawing.Size(100, 18);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(3, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 29);
            this.label3.Text = "DOB:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dobBox
            // 
            this.dobBox.CalendarFont = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
            this.dobBox.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dobBox.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dobBox.Location = new System.Drawing.Point(75, 78);
            this.dobBox.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dobBox.Name = "dobBox";
            this.dobBox.Size = new System.Drawing.Size(162, 30);
            this.dobBox.TabIndex = 147;
            // 
            // weightTrackbar
            // 
            this.weightTrackbar.AutoSize = true;
            this.weightTrackbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.weightTrackbar.FocusResize = true;
            this.weightTrackbar.ForeColor = System.Drawing.Color.White;
            this.weightTrackbar.LargeChange = 10;
            this.weightTrackbar.Location = new System.Drawing.Point(3, 129);
            this.weightTrackbar.Maximum = 200;
            this.weightTrackbar.Minimum = 100;
            this.weightTrackbar.Name = "weightTrackbar";
            this.weightTrackbar.Size = new System.Drawing.Size(234, 51);
            this.weightTrackbar.SmallChange = 1;
            this.weightTrackbar.TabIndex = 103;
            this.weightTrackbar.Text = "sTrackBar2";
            this.weightTrackbar.TickColor = System.Drawing.Color.White;
            this.weightTrackbar.TickFrequency = 26;
            this.weightTrackbar.TrackerColor = System.Drawing.Color.Red;
            this.weightTrackbar.TrackerSize = new System.Drawing.Size(20, 20);
            this.weightTrackbar.TrackLineColor = System.Drawing.Color.Blue;
            this.weightTrackbar.Click += new System.EventHandler(this.weightTrackbar_Click);
            // 
            // heightTrackbar
            // 
            this.heightTrackbar.AutoSize = true;
            this.heightTrackbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.heightTrackbar.FocusResize = true;
            this.heightTrackbar.ForeColor = System.Drawing.Color.White;
            this.heightTrackbar.LargeChange = 10;
            this.heightTrackbar.Location = new System.Drawing.Point(3, 202);
            this.heightTrackbar.Maximum = 84;
            this.heightTrackbar.Minimum = 24;
            this.heightTrackbar.Name = "heightTrackbar";
            this.heightTrackbar.Size = new System.Drawing.Size(234, 51);
            this.heightTrackbar.SmallChange = 1;
            this.heightTrackbar.TabIndex = 102;
            this.heightTrackbar.Text = "sTrackBar1";
            this.heightTrackbar.TickColor = System.Drawing.Color.White;
            this.heightTrackbar.TickFrequency = 26;
            this.heightTrackbar.TrackerColor = System.Drawing.Color.Red;
            this.heightTrackbar.TrackerSize = new System.Drawing.Size(20, 20);
            this.heightTrackbar.TrackLineColor = System.Drawing.Color.Blue;
            // 
            // nameBox
            // 
            this.nameBox.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular);
            this.nameBox.Location = new System.Drawing.Point(75, 11);
            this.nameBox.Name = "nameBox";
            this.nameBox.Regular_Expression = ".{1,}";
            this.nameBox.Size = new System.Drawing.Size(162, 29);
            this.nameBox.TabIndex = 0;
            // 
            // pbValidate
            // 
            this.pbValidate.Location = new System.Drawing.Point(75, 263);
            this.pbValidate.Name = "pbValidate";
            this.pbValidate.Size = new System.Drawing.Size(75, 30);
            this.pbValidate.TabIndex = 156;
            this.pbValidate.Click += new System.EventHandler(this.pbValidate_Click_1);
            // 
            // SetupProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.pbValidate);
            this.Controls.Add(this.dobBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.height);
            this.Controls.Add(this.weight);
            this.Controls.Add(this.genderCombo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.weightTrackbar);
            this.Controls.Add(this.heightTrackbar);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nameBox);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "SetupProfile";
            this.Text = "Profile";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SetupProfile_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;


        private Calendar.RegExTextBox nameBox;
        private System.Windows.Forms.Label label1;
        private controls.slider.STrackBar weightTrackbar;
        private controls.slider.STrackBar heightTrackbar;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox genderCombo;
        private System.Windows.Forms.Label weight;
        private System.Windows.Forms.Label height;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dobBox;
        private AlphaMobileControls.AlphaImageButton pbValidate;

    }
}
