/*
 * A panel that stacks added controls vertically. Each control is placed at x 7, stretched to 230
 * pixels wide and set directly below the previous one. Stacking starts at the height given to the
 * constructor, or 0 for the parameterless one. Clear removes only controls added through Add and
 * restarts the stack at that height.
 */
namespace Elvotra
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    internal class SPanel : Panel 
    {
        private List<Control> controlList;
        private int ylocation;
        private int top;

        public SPanel()
        {
            this.controlList = new List<Control>();
        }



        public SPanel(int height)
            : this()
        {
            this.ylocation = height;
            this.top = height;
        }

        /// <summary>
        /// Takes the added controls off the panel; the next one goes at the top again.
        /// </summary>
        public void Clear()
        {
            foreach (Control acontrol in this.controlList)
                base.Controls.Remove(acontrol);
            this.controlList.Clear();
            this.ylocation = this.top;
        }

        /// <summary>
        /// Keeps the control's own height but overrides its width and position. For example,
        /// starting at 10, a control 40 high lands at y 10 and the next one at y 50.
        /// </summary>
        public void Add(Control acontrol)
        {
            this.controlList.Add(acontrol);

            base.Controls.Add(acontrol);

            Size controlSize = acontrol.Size;
            int height = controlSize.Height;

            Point atlocation = new Point(7, this.ylocation);
            Size newSize = new Size(230, height);
            acontrol.Location = atlocation;
            acontrol.Size = newSize;
            this.ylocation += height;
        }
    }
}
