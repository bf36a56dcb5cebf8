/*
 * A full-screen settings form where the user enters a sign-in ID and password to link the active
 * person to the remote sync service. The constructor builds the controls, takes its person, code
 * and implementation services from the factory, loads button images for the screen density and
 * sets up a one-time notice on first activation. The validate button posts the credentials and
 * reports the answer. The add button, when an ID was typed, stores it as a new UserID on the
 * active person and then closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Elvotra.commons.code;
using Elvotra.commons.search;
using Elvotra.business.code.service;
using Elvotra.business.util;
using Elvotra.business.constants;
using Elvotra.business.search.person;
using Elvotra.business.login;
using Elvotra.business.service;
using Elvotra.business.id.model;

namespace Elvotra.setup
{
	public class SetupDetailSettings : AlphaMobileControls.AlphaForm
	{
        private business.person.service.PersonService aservice;
        private CodeService aCodeService;
        private ImplementationService anImplementationService;
        /// <summary>
        /// Kept so that the Activated handler can detach this same delegate.
        /// </summary>
        private EventHandler anEventhandler;
        
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.CheckBox hvSync;
		private System.Windows.Forms.CheckBox checkUpdates;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.RadioButton btnEnglish;
		private System.Windows.Forms.RadioButton btnMetric;
        private Calendar.RegExTextBox liveid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Calendar.RegExTextBox password;
        private AlphaMobileControls.AlphaImageButton pbValidate;
        private AlphaMobileControls.AlphaImageButton pbExit;

        public SetupDetailSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // These three services are used only when the add button saves an ID.
            ServiceFactory aFactory = AbstractServiceFactory.getInstance();
            aservice = aFactory.getPersonService();
            aCodeService = aFactory.getCodeService();
            anImplementationService = aFactory.getImplementationService();
            
            anEventhandler = new EventHandler(SetupDetailSettings_Activated);
            this.Activated += anEventhandler;
            // This must come after InitializeComponent, which creates pbExit and pbValidate;
            // before that call both are null.
            loadButtons();
		}

        private void SetupDetailSettings_Activated(object sender, EventArgs e)
        {
            //show it only once
            this.Activated -= anEventhandler;
            // Detaching before the modal box matters: closing the box activates the form again,
            // which would otherwise raise the notice a second time.
            MessageBox.Show("A LiveID is only necessary if you would like to sync with HealthVault.  If you do not wish to do so, please press Add to complete setting up your profile.  A LiveID can always be added at a later time."); 
        }

        private void hvSync_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (!this.liveid.ValidateControl())
            {
                MessageBox.Show("Please enter a valid email address."); 
                return;
            }

            if (!this.password.ValidateControl())
            {
                MessageBox.Show("A password must have at least one character"); 
                return;
            }
            // From here on, the wait cursor is set back to default on every path out.
            Cursor.Current = Cursors.WaitCursor;
            LoginClass aLogin = new LoginClass();
            SecurityToken aToken = aLogin.HttpPost("https://dev.login.live.com/wstlogin.srf", liveid.Text, password.Text, "live.com");
            // A null token means no connection, so the cursor is reset before returning.
            if (aToken == null)
            {
                MessageBox.Show("Could not connect", "Connection failure"); 
                Cursor.Current = Cursors.Default;
                return;
            }
            if (aToken.isError())
                MessageBox.Show(aToken.getErrorMessage(), "ID/Password failure");
            else
                MessageBox.Show("Valid ID & Password");
            Cursor.Current = Cursors.Default;
        }

        private void pbExit_Click_1(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // An empty ID skips saving, so the profile can be finished without one.
            if (liveid.Text.Length > 0)
            {
                // A typed ID must pass the address pattern; unlike the validate button, this path
                // does not check the password.
                if (!this.liveid.ValidateControl())
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Please enter a valid email address or leave blank.  ID is needed to sync with HealthVault.");
                    return;
                }

                try
                {
                    PersonSearchParameterFactory.getInstance().isActiveSearchParameter(true);
                    // The ID type is looked up in the IDTYPE code cache under the key Live, and
                    // the cast fails if that entry is not a Code.
                    Code aCode = (Code)aCodeService.getCache(CodeConstants.IDTYPE).get("Live");
                    Person aPerson = Mediator.getActivePerson();
                    // The new UserID is linked both ways, to the person through setParent and into
                    // the person's UserIDs, and then the whole person is stored.
                    UserID anID = anImplementationService.createUserID();
                    anID.setParent(aPerson);
                    anID.email = liveid.Text;
                    anID.setIDType(aCode);
                    anID.password = password.Text;
                    anID.setActive(true);
                    aPerson.UserIDs.add(anID);
                    aservice.store(aPerson);
                }
                catch (Exception ex)
                {
                    // The form stays open with the ID, so it can be saved again.
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Error: Could not save. Original error: " + ex.Message);
                    return;
                }
            }

            // The form closes once the ID is stored, or when there is none.
            Cursor.Current = Cursors.Default;
            Close();            
        }

        private void loadButtons()
        {
            // At exactly 96 dpi the small images load and above it the large ones; below 96
            // neither branch runs, so both buttons keep no background images.
            int dpi = DpiHelper.dpi;
            if (dpi == Constants.dpi96)
            {
                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmall.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmallclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/addfoodsmalldisabled.png");
                pbValidate.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/liveid.png");
                pbValidate.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/liveidclicked.png");
                pbValidate.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/small/liveiddisabled.png");
            }
            else if (dpi > Constants.dpi96)
            {
                pbExit.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/add.png");
                pbExit.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/addclicked.png");
                pbExit.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/adddisabled.png");
                pbValidate.BackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/lliveid.png");
                pbValidate.ActiveBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/lliveidclicked.png");
                pbValidate.DisabledBackgroundImage = Utilities.createImage(Utilities.getStartupPath() + "/images/large/lliveiddisabled.png");

            }
        }

        private void pbValidate_Click(object sender, EventArgs e)
        {
            // The pattern set on liveid in InitializeComponent decides what counts as a valid
            // address, and the one on password, .{1,}, requires at least one character.
            if (!this.liveid.ValidateControl())
            {
                MessageBox.Show("Please enter a valid email address.");
                return;
            }

            if (!this.password.ValidateControl())
            {
                MessageBox.Show("A password must have at least one character");
                return;
            }
            // HttpPost returns its token directly on this event handler's thread, so the form does
            // not respond until it returns.
            Cursor.Current = Cursors.WaitCursor;
            LoginClass aLogin = new LoginClass();
            SecurityToken aToken = aLogin.HttpPost("https://dev.login.live.com/wstlogin.srf", liveid.Text, password.Text, "live.com");
            // A null token is read as a connection failure; otherwise the token itself says
            // whether the ID and password were refused, and it supplies the message to show.
            if (aToken == null)
            {
                MessageBox.Show("Could not connect", "Connection failure");
                Cursor.Current = Cursors.Default;
                return;
            }
            if (aToken.isError())
                MessageBox.Show(aToken.getErrorMessage(), "ID/Password failure");
            else
                MessageBox.Show("Valid ID & Password");
            Cursor.Current = Cursors.Default;
        }

        private void SetupDetailSettings_Load(object sender, EventArgs e)
        {

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only when disposing is true, while the base is disposed in
			// both cases.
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
            this.pbValidate = new AlphaMobileControls.AlphaImageButton();
            this.pbExit = new AlphaMobileControls.AlphaImageButton();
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
            this.liveid.Regular_Expression = "[a-z0-9!#$%&\'*+/=?^_`{|}~-]+(?:\\.[a-z0-9!#$%&\'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[" +
    "a-z0-9-]*[a-z0-9])?\\.)+(?:[A-Z]{2}|com|org|net|gov|mil|biz|info|mobi|name|aero|j" +
    "obs|museum)\\b";
            this.liveid.Size = new System.Drawing.Size(149, 24);
            this.liveid.TabIndex = 6;
            // 
            // pbValidate
            // 
            this.pbValidate.Location = new System.Drawing.Point(156, 261);
            this.pbValidate.Name = "pbValidate";
            this.pbValidate.Size = new System.Drawing.Size(75, 30);
            this.pbValidate.TabIndex = 18;
            this.pbValidate.Click += new System.EventHandler(this.pbValidate_Click);
            // 
            // pbExit
            // 
            this.pbExit.Location = new System.Drawing.Point(7, 262);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(75, 30);
            this.pbExit.TabIndex = 15;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click_1);
            // 
            // SetupDetailSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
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
            this.Name = "SetupDetailSettings";
            this.Text = "DetailSettings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SetupDetailSettings_Load);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
