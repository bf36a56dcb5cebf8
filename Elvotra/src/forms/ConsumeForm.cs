/*
 * Asks a yes/no question about adding to the daily intake. The constructor clears the title, hides
 * the minimize, maximize and control boxes, maximizes the form, and then loads button images for
 * the current DPI. Each button only sets DialogResult. When the form is shown with ShowDialog,
 * setting DialogResult closes it and ShowDialog returns Yes or No to the caller.
 */
using System;
using System.Windows.Forms;
using Elvotra.business.service;
using Elvotra.business.person.service;
using Elvotra.business.code.service;
using Elvotra.business.util;
using Elvotra.commons.code;
using Calendar;
using Elvotra.business.constants;
using Elvotra.weight.model;
using Elvotra.height.model;
using Elvotra.commons.search;
using Elvotra.commons.model;
using Elvotra.business.search.person;
using Elvotra.controls.slider;

namespace Elvotra.forms
{
    public partial class ConsumeForm : AlphaMobileControls.AlphaForm
    {
        public ConsumeForm()
        {
            InitializeComponent();
            // Clears the designer's "ConsumeForm" caption.
            this.Text = String.Empty;

            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.WindowState = FormWindowState.Maximized;

            // Runs after InitializeComponent, because it assigns images to pbYes and pbNo, which
            // InitializeComponent creates.
            loadButtons();
        }

        private void ConsumeForm_Load(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void loadButtons()
        {

            Int32 dpi = DpiHelper.dpi;
            // Exactly 96 DPI uses the small image set and anything above uses the large set. Below
            // 96 the designer's null background images remain.
            if (dpi == Constants.dpi96)
            {
                this.pbYes.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/small/yes.png");
                this.pbYes.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/small/yesclicked.png");
                this.pbYes.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/small/yesdisabled.png");

                this.pbNo.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/small/no.png");
                this.pbNo.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/small/noclicked.png");
                this.pbNo.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/small/nodisabled.png");

            }
            else if (dpi > Constants.dpi96)
            {
                this.pbYes.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/large/largeyes.png");
                this.pbYes.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/large/largeyesclicked.png");
                this.pbYes.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/large/largeyesdisabled.png");

                this.pbNo.BackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/large/largeno.png");
                this.pbNo.ActiveBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/large/largenoclicked.png");
                this.pbNo.DisabledBackgroundImage = global::Elvotra.business.util.Utilities.createImage(global::Elvotra.business.util.Utilities.getStartupPath() + @"/images/large/largenodisabled.png");
            }
        }

        private void pbExit_Click_1(object sender, EventArgs e)
        {
        }

        private void pbYes_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and passes Yes back to the ShowDialog
            // caller.
            DialogResult = DialogResult.Yes;
        }

        private void pbNo_Click(object sender, EventArgs e)
        {
            // Same as pbYes_Click, but ShowDialog returns No.
            DialogResult = DialogResult.No;
        }
    }
}
