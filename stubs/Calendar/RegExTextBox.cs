// Stand-in for the RegExTextBox control of the Calendar library (a text box checked against a
// regular expression), with only the members Elvotra uses, on a plain Windows Forms TextBox. It
// is not that library's code.
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Calendar
{
	public class RegExTextBox : TextBox
	{
		private Color normalBackColor;
		private bool highlighted;

		public RegExTextBox()
		{
		}

		public string Regular_Expression { get; set; }

		// True when the text matches the expression somewhere; a box that fails stays highlighted
		// until it passes.
		public bool ValidateControl()
		{
			bool valid = Regex.IsMatch(Text, Regular_Expression ?? "");
			if (!valid && !highlighted)
			{
				normalBackColor = BackColor;
				BackColor = Color.LightPink;
			}
			else if (valid && highlighted)
				BackColor = normalBackColor;
			highlighted = !valid;
			return valid;
		}
	}
}
