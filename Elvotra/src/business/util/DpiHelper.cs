/*
 * Scales Windows Forms controls from a base dpi to the device's dpi, which is read once from
 * GetDeviceCaps in coredll.dll when the class is first used.
 */
using System;
using System.Runtime.InteropServices;

namespace Elvotra.business.util
{
    public class DpiHelper
    {
        private class SafeNativeMethods
        {
            [DllImport("coredll.dll")]
            internal static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        }

        public static int dpi = DpiHelper.SafeNativeMethods.GetDeviceCaps(IntPtr.Zero, 88);

        public static void AdjustAllControls(System.Windows.Forms.Control parent) {
            // When the device dpi equals the base value nothing changes; otherwise each child is
            // resized and then its own children, recursively.
            if (dpi == Constants.dpi96)
            {
                return;
            }
            foreach (System.Windows.Forms.Control ctrl in parent.Controls)
            {
                AdjustControl(ctrl);
                AdjustAllControls(ctrl); //nested  controls
            }
        }

        public static void AdjustControl(System.Windows.Forms.Control control) {
            // Multiplying before dividing keeps integer precision: at twice the base dpi, a
            // control 50 wide becomes 100, and any fraction is truncated.
            control.Bounds = new System.Drawing.Rectangle(control.Left * dpi / Constants.dpi96, control.Top * dpi / Constants.dpi96, control.Width * dpi / Constants.dpi96, control.Height * dpi / Constants.dpi96);
        }

        public static int Scale(int x) {
            return x * dpi / Constants.dpi96;
        }
        
        
    }
}
