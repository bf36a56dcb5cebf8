using System;
using Elvotra.controls.graph;
using OpenNETCF.GDIPlus;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace Elvotra.controls.graph
{
    /// <summary>
    /// A user control that starts GDI+ when it is constructed, so that OpenNETCF GraphicsPlus
    /// drawing calls can be made.
    /// </summary>
    public class ZGControl : UserControl
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // Ends the GDI+ use that the constructor started.
            NativeMethods.GdiplusShutdown(token);
            base.Dispose( disposing );
        }

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ZGControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ZGControl";
            this.Click += new System.EventHandler(this.ZGControl_Click);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion


        /// <summary>
        /// Holds the handle returned by GdiplusStartup.
        /// </summary>
        private IntPtr token;

        public ZGControl()
        {
            InitializeComponent();
            
            GdiplusStartupInput sui = new GdiplusStartupInput();
            GdiplusStartupOutput suo = default(GdiplusStartupOutput);
            // GDI+ must be started before any GDI+ object is created or drawn. InitializeComponent
            // runs first and makes no GDI+ calls.
            NativeMethods.GdiplusStartup(ref token, sui, ref suo);
        }

        private void ZGControl_Click(object sender, System.EventArgs e)
        {

        }


    }
}
