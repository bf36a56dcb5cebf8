using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elvotra.listbox
{
    /// <summary>
    /// A list of row controls stacked from the top at the list's width, in the order they were
    /// added, with a scroll bar when they do not fit. Items holds the rows and nothing else; rows
    /// added or removed through it are laid out again, and the list scrolls back to the top.
    /// </summary>
    public class SmoothListbox : UserControl
    {
        private Panel itemsPanel;
        private VScrollBar scrollBar;

        public SmoothListbox()
        {
            itemsPanel = new Panel();
            itemsPanel.Location = new Point(0, 0);
            scrollBar = new VScrollBar();
            scrollBar.Dock = DockStyle.Right;
            scrollBar.Visible = false;
            scrollBar.ValueChanged += new EventHandler(scrollBar_ValueChanged);
            Controls.Add(itemsPanel);
            Controls.Add(scrollBar);
            itemsPanel.ControlAdded += new ControlEventHandler(items_Changed);
            itemsPanel.ControlRemoved += new ControlEventHandler(items_Changed);
        }

        public Control.ControlCollection Items
        {
            get { return itemsPanel.Controls; }
        }

        public void AddItem(Control item)
        {
            itemsPanel.Controls.Add(item);
        }

        /// <summary>
        /// The list has nothing running; called before its form closes.
        /// </summary>
        public void timerstop()
        {
        }

        private void items_Changed(object sender, ControlEventArgs e)
        {
            scrollBar.Value = 0;
            layoutItems();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            layoutItems();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (scrollBar.Visible)
                scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Maximum - scrollBar.LargeChange + 1, scrollBar.Value - e.Delta / 4));
        }

        private void scrollBar_ValueChanged(object sender, EventArgs e)
        {
            itemsPanel.Top = -scrollBar.Value;
        }

        private void layoutItems()
        {
            int total = 0;
            foreach (Control item in itemsPanel.Controls)
                total += item.Height;
            bool scrolls = total > ClientSize.Height;
            int width = ClientSize.Width - (scrolls ? scrollBar.Width : 0);

            int y = 0;
            int index = 0;
            foreach (Control item in itemsPanel.Controls)
            {
                item.SetBounds(0, y, width, item.Height);
                if (item is IExtendedListItem)
                    ((IExtendedListItem)item).PositionChanged(index);
                y += item.Height;
                index++;
            }
            itemsPanel.Size = new Size(width, Math.Max(total, ClientSize.Height));

            scrollBar.Visible = scrolls;
            if (scrolls)
            {
                scrollBar.LargeChange = Math.Max(1, ClientSize.Height);
                scrollBar.SmallChange = Math.Max(1, ClientSize.Height / 8);
                scrollBar.Maximum = total - 1;
            }
            else
                scrollBar.Value = 0;
            itemsPanel.Top = -scrollBar.Value;
        }
    }
}
