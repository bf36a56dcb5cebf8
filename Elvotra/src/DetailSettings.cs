/*
 * Lets the user enter a sign-in email and password, check them against a remote login service, and
 * save them as the active ID of the active person. The constructor builds the controls, takes the
 * person, code and implementation services from the shared factory, picks button images for the
 * screen DPI, and then fills both fields from the person's active ID. The validate button posts
 * the credentials and reports the returned token in a message box. The exit button saves a new ID
 * only when the ID field is not blank, then closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Elvotra.business.service;
using Elvotra.business.person.service;
using Elvotra.commons.exception;
using Microsoft.ApplicationBlocks.Mobile.Updater;
using System.Data.SqlServerCe;
using Elvotra.business.constants;
using Elvotra.business.code.service;
using Elvotra.business.util;
using Elvotra.business.id.model;
using Elvotra.business.login;
using Elvotra.business.search.person;
using Elvotra.commons.code;


namespace Elvotra
{
	/// <summary>
	/// Settings form for the account ID, password and options.
	/// </summary>
	public class DetailSettings : AlphaMobileControls.AlphaForm
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.CheckBox hvSync;
		private System.Windows.Forms.CheckBox checkUpdates;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.RadioButton btnEnglish;
		private System.Windows.Forms.RadioButton btnMetric;
		/// <summary>
		/// Checked by ValidateControl against the email pattern assigned in InitializeComponent;
		/// the password box is checked against ".{1,}", so an empty password never passes.
		/// </summary>
		private Calendar.RegExTextBox liveid;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Calendar.RegExTextBox password;
		private AlphaMobileControls.AlphaImageButton pbExit;
		/// <summary>
		/// These three services are set in the constructor and used only when saving in
		/// pbExit_Click_1.
		/// </summary>
		private Elvotra.business.person.service.PersonService aservice;
		private Elvotra.business.code.service.CodeService aCodeService;
		private Elvotra.business.util.ImplementationService anImplementationService;
		private AlphaMobileControls.AlphaImageButton pbValidate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DetailSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ServiceFactory service = AbstractServiceFactory.getInstance();
			this.aservice = service.getPersonService();
			this.aCodeService = service.getCodeService();
			this.anImplementationService = service.getImplementationService();
			// Must run after InitializeComponent, because it sets images on pbExit and pbValidate,
			// which are created there.
			loadButtons();
			loadID();
		}
		/// <summary>
		/// Copies the email and password of the active person's active ID into the two text boxes.
		/// If there is no active person or no active ID, the fields stay empty.
		/// </summary>
		private void loadID()
		{
			Person user = Mediator.getActivePerson();
			if(user != null)
			{
				UserID activeLiveID = user.getActiveID();
				if(activeLiveID != null)
				{
					this.liveid.Text = activeLiveID.email;
					this.password.Text = activeLiveID.password;
				}
			}
		}



		private void hvSync_CheckStateChanged(object sender, System.EventArgs e)
		{
		
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
            // An invalid entry stops here with a message, so no network call is made.
            if (!liveid.ValidateControl())
            {
                System.Windows.Forms.MessageBox.Show("Please enter a valid email address.");

                return;
            }
            if (!password.ValidateControl())
            {
                System.Windows.Forms.MessageBox.Show("A password must have at least one character");

                return;
            }
            // The wait cursor is reset on every path that follows, including the early return on a
            // null token.
            Cursor.Current = Cursors.WaitCursor;
            LoginClass login = new LoginClass();
            // A null token is treated as a connection failure. A non-null token carries either an
            // error message or success.
            SecurityToken token = login.HttpPost("https://dev.login.live.com/wstlogin.srf", liveid.Text, password.Text, "live.com");

            if (token == null)
            {
                System.Windows.Forms.MessageBox.Show("Could not connect", "Connection failure");
                Cursor.Current = Cursors.Default;
                return;
            }
            if (token.isError())
            {
                System.Windows.Forms.MessageBox.Show(token.getErrorMessage(), "ID/Password failure");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Valid ID & Password");
            }

            Cursor.Current = Cursors.Default;
		}

		private void pbExit_Click_1(object sender, System.EventArgs e)
		{

            Cursor.Current = Cursors.WaitCursor;
            // A blank ID skips saving and just closes, so the ID is optional. A non-blank ID must
            // match the email pattern before anything is stored.
            if (liveid.Text.Length > 0)
            {

                if (!liveid.ValidateControl())
                {
                    Cursor.Current = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show("Please enter a valid email address or leave blank.  ID is needed to sync with HealthVault.");
                    return;
                }
                try
                {

                    var parms = PersonSearchParameterFactory.getInstance().isActiveSearchParameter(true);
                    // Looks up the ID type code under the IDTYPE cache with the key "Live". The
                    // cast throws if the cached entry is not a Code, and the catch below reports
                    // it.
                    Code idType = (Code)aCodeService.getCache(CodeConstants.IDTYPE).get("Live");
                // If there is no active person, the user is null, so user.UserIDs throws and the
                // catch below shows the error instead of closing.
                Person user = Mediator.getActivePerson();
                UserID uid = this.anImplementationService.createUserID();
                uid.setParent(user);
                uid.email = liveid.Text;
                uid.setIDType(idType);
                uid.password = password.Text;
                uid.setActive(true);
                // Every save adds a new UserID to the list. Nothing here removes or deactivates
                // earlier entries.
                user.UserIDs.add(uid);
                // Persists the person together with the new ID. Any exception from the lookup,
                // creation or store lands in the catch, which keeps the form open.
                aservice.store(user);
                }
                catch (Exception ex)
                {
                    // The form stays open with the ID, so it can be saved again.
                    Cursor.Current = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show("Error: Could not save. Original error: " + ex.Message);
                    return;
                }
            }
			Cursor.Current = Cursors.Default;
			this.Close();
		}


        //Loads the button images that match the screen resolution
        private void loadButtons()
        {
            // Exactly 96 DPI selects the small images and anything above selects the large ones.
            // Below 96, neither branch runs, so both buttons keep the null background set in
            // InitializeComponent.
            int dpiValue = DpiHelper.dpi;
            if(dpiValue == Constants.dpi96)
            {
                // Each image path is built from the application startup path plus a relative
                // images folder.
                this.pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/back.png");
                this.pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backclicked.png");
                this.pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/backdisabled.png");


                this.pbValidate.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/liveid.png");
                this.pbValidate.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/liveidclicked.png");
                this.pbValidate.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/liveiddisabled.png");


            }
            else if (dpiValue > Constants.dpi96)
            {
                this.pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largeback.png");
                this.pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackclicked.png");
                this.pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/largebackdisabled.png");


                this.pbValidate.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/lliveid.png");
                this.pbValidate.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/lliveidclicked.png");
                this.pbValidate.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/lliveiddisabled.png");
            }
        }

		/// <summary>
		/// Wired to pbValidate.Click. It only checks the credentials and stores nothing; saving
		/// happens on exit.
		/// </summary>
		private void pbValidate_Click(object sender, System.EventArgs e)
		{

            if (!liveid.ValidateControl())
            {
                System.Windows.Forms.MessageBox.Show("Please enter a valid email address.");

                return;
            }
            if (!password.ValidateControl())
            {
                System.Windows.Forms.MessageBox.Show("A password must have at least one character");

                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            LoginClass login = new LoginClass();
            // Posts the ID and password to the login endpoint with "live.com" as the last
            // argument, and blocks the UI thread until it returns.
            SecurityToken token = login.HttpPost("https://dev.login.live.com/wstlogin.srf", liveid.Text, password.Text, "live.com");

            if (token == null)
            {
                System.Windows.Forms.MessageBox.Show("Could not connect", "Connection failure");
                Cursor.Current = Cursors.Default;
                return;
            }
            if (token.isError())
            {
                System.Windows.Forms.MessageBox.Show(token.getErrorMessage(), "ID/Password failure");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Valid ID & Password");
            }

            Cursor.Current = Cursors.Default;
		}

		private void DetailSettings_Load(object sender, System.EventArgs e)
		{
		
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a disposing call releases the container's components; the base form is disposed
			// in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.hvSync = new System.Windows.Forms.CheckBox();
			this.checkUpdates = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.btnEnglish = new System.Windows.Forms.RadioButton();
			this.btnMetric = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.password = new Calendar.RegExTextBox();
			this.liveid = new Calendar.RegExTextBox();
			this.pbExit = new AlphaMobileControls.AlphaImageButton();
			this.pbValidate = new AlphaMobileControls.AlphaImageButton();
			this.SuspendLayout();
			// 
			// hvSync
			// 
			this.hvSync.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular);
			this.hvSync.ForeColor = System.Drawing.Color.White;
			this.hvSync.Location = new System.Drawing.Point(7, 81);
			this.hvSync.Name = "hvSync";
			this.hvSync.Size = new System.Drawing.Size(233, 35);
			this.hvSync.TabIndex = 0;
			this.hvSync.Text = "Automatically Sync with HealthVault";
			this.hvSync.CheckStateChanged += new System.EventHandler(this.hvSync_CheckStateChanged);
			// 
			// checkUpdates
			// 
			this.checkUpdates.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular);
			this.checkUpdates.ForeColor = System.Drawing.Color.White;
			this.checkUpdates.Location = new System.Drawing.Point(7, 122);
			this.checkUpdates.Name = "checkUpdates";
			this.checkUpdates.Size = new System.Drawing.Size(211, 37);
			this.checkUpdates.TabIndex = 1;
			this.checkUpdates.Text = "Automatically Check for updates";
			// 
			// checkBox1
			// 
			this.checkBox1.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular);
			this.checkBox1.ForeColor = System.Drawing.Color.White;
			this.checkBox1.Location = new System.Drawing.Point(7, 165);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(196, 37);
			this.checkBox1.TabIndex = 2;
			this.checkBox1.Text = "Send Error Reports";
			// 
			// btnEnglish
			// 
			this.btnEnglish.ForeColor = System.Drawing.Color.White;
			this.btnEnglish.Location = new System.Drawing.Point(7, 217);
			this.btnEnglish.Name = "btnEnglish";
			this.btnEnglish.Size = new System.Drawing.Size(90, 20);
			this.btnEnglish.TabIndex = 4;
			this.btnEnglish.Text = "English";
			// 
			// btnMetric
			// 
			this.btnMetric.ForeColor = System.Drawing.Color.White;
			this.btnMetric.Location = new System.Drawing.Point(103, 217);
			this.btnMetric.Name = "btnMetric";
			this.btnMetric.Size = new System.Drawing.Size(100, 20);
			this.btnMetric.TabIndex = 5;
			this.btnMetric.Text = "Metric";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(6, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 20);
			this.label1.Text = "Live ID";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(7, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 20);
			this.label2.Text = "Password";
			// 
			// password
			// 
			this.password.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular);
			this.password.Location = new System.Drawing.Point(69, 48);
			this.password.Name = "password";
			this.password.PasswordChar = '*';
			this.password.Regular_Expression = ".{1,}";
			this.password.Size = new System.Drawing.Size(145, 24);
			this.password.TabIndex = 12;
			// 
			// liveid
			// 
			this.liveid.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular);
			this.liveid.Location = new System.Drawing.Point(69, 3);
			this.liveid.Name = "liveid";
			this.liveid.Regular_Expression = "[a-z0-9!#$%&\'*+/=?^_`{|}~-]+(?:\\.[a-z0-9!#$%&\'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a" +
				"-z0-9-]*[a-z0-9])?\\.)+(?:[A-Z]{2}|com|org|net|gov|mil|biz|info|mobi|name|aero|j" +
				"obs|museum)\\b";
			this.liveid.Size = new System.Drawing.Size(149, 24);
			this.liveid.TabIndex = 6;
			// 
			// pbExit
			// 
			this.pbExit.BackgroundImage = null;
			this.pbExit.Location = new System.Drawing.Point(7, 262);
			this.pbExit.Name = "pbExit";
			this.pbExit.Size = new System.Drawing.Size(75, 30);
			this.pbExit.TabIndex = 15;
			this.pbExit.Click += new System.EventHandler(this.pbExit_Click_1);
			// 
			// pbValidate
			// 
			this.pbValidate.BackgroundImage = null;
			this.pbValidate.Location = new System.Drawing.Point(156, 261);
			this.pbValidate.Name = "pbValidate";
			this.pbValidate.Size = new System.Drawing.Size(75, 30);
			this.pbValidate.TabIndex = 18;
			this.pbValidate.Click += new System.EventHandler(this.pbValidate_Click);
			// 
			// DetailSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.pbValidate);
			this.Controls.Add(this.pbExit);
			this.Controls.Add(this.password);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.liveid);
			this.Controls.Add(this.btnMetric);
			this.Controls.Add(this.btnEnglish);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.checkUpdates);
			this.Controls.Add(this.hvSync);
			this.ForeColor = System.Drawing.Color.White;
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.Name = "DetailSettings";
			this.Text = "DetailSettings";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.DetailSettings_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
