/*
 * Builds a full-screen about screen without title, menu, minimize, maximize or control box. The
 * constructor runs the designer layout first, then changes the form, loads two images from the
 * images folder under the startup path, and fills the label with fixed text. Tapping the exit
 * picture closes the form.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Mobile.Updater;
using Elvotra.business.constants;
using Elvotra.business.food.db;
using Elvotra.business.person.service;
using Elvotra.business.util;
using Elvotra.commons.util;

namespace Elvotra
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            this.Text = string.Empty;
            // These form settings must come after InitializeComponent, because the designer code
            // sets Text and WindowState itself and would overwrite them.
            Menu = null;
            MinimizeBox = false;
            MaximizeBox = false;
            ControlBox = false;
            WindowState = FormWindowState.Maximized;

            // The Bitmap constructor throws if the file is missing or unreadable, so the form
            // cannot be created without both image files.
            Image pbGraphicImage = new Bitmap(Utilities.getStartupPath() + "/images/tesseract.png");
            pbGraphic.Image = pbGraphicImage;

            Image pbExitImage = new Bitmap(Utilities.getStartupPath() + "/images/back.jpg");
            pbExit.Image = pbExitImage;


            // AppendLine ends each entry with a newline, so the label shows four separate lines.
            StringBuilder aboutText = new StringBuilder();
            aboutText.AppendLine("Information about Elvotra here");
            aboutText.AppendLine("Contact info, etc");
            aboutText.AppendLine("link to web site");
            aboutText.AppendLine("link to health vault");
            aboutlabel.Text = aboutText.ToString();
        }
        private void AboutForm_Load(object sender, EventArgs e)
        {
        }

        private void pbExit_Click(object sender, EventArgs e)
        {

        }

        private void aboutlabel_ParentChanged(object sender, EventArgs e)
        {

        }

        private void pbExit_Click_1(object sender, EventArgs e)
        {
            // This is the handler the designer attaches to the exit picture's Click event.
            this.Close();
        }

    }
}
