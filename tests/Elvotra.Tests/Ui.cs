using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Elvotra.Tests
{
	// Drives Elvotra's forms as a user would: runs their handlers, answers the modal dialogs the
	// program opens and reads what they show. Everything runs on the test's own thread, which
	// pumps the window messages.
	static class Ui
	{
		const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		// What the message boxes said while the answers were in place.
		public static List<string> messages = new List<string>();

		public static bool pumpUntil(Func<bool> done, int seconds = 30)
		{
			DateTime until = DateTime.Now.AddSeconds(seconds);
			while (!done())
			{
				if (DateTime.Now > until)
					return false;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		// Runs an event handler of a form or control, the way its button's click does.
		public static void click(object target, string handler)
		{
			method(target.GetType(), handler).Invoke(target, new object[] { target, EventArgs.Empty });
		}

		static MethodInfo method(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
			{
				MethodInfo found = type.GetMethod(name, ALL | BindingFlags.DeclaredOnly);
				if (found != null)
					return found;
			}
			throw new MissingMethodException(name);
		}

		public static T get<T>(object target, string field)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo found = type.GetField(field, ALL | BindingFlags.DeclaredOnly);
				if (found != null)
					return (T)found.GetValue(target);
			}
			throw new MissingFieldException(field);
		}

		// The next form of this type that opens is handed to the answer. Each answer has a timer of
		// its own, so it still fires while an earlier answer waits in a modal dialog it opened.
		public static void answer<TForm>(Action<TForm> answerIt) where TForm : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += (sender, e) =>
			{
				foreach (Form open in Application.OpenForms)
					if (open is TForm && open.Visible)
					{
						timer.Stop();
						timer.Dispose();
						answerIt((TForm)open);
						return;
					}
			};
			timer.Start();
		}

		// Until stop() is called, every message box is noted and answered with the first of these
		// buttons that it has (or its first button).
		public static System.Windows.Forms.Timer answerMessages(params string[] buttons)
		{
			Type messageBox = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += (sender, e) =>
			{
				foreach (Form open in new List<Form>(Application.OpenForms.Cast()))
					if (open.GetType() == messageBox && open.Visible && open.Tag == null)
					{
						open.Tag = "answered";
						messages.Add(get<string>(open, "msgbox_text"));
						Button[] choices = get<Button[]>(open, "buttons");
						Button chosen = null;
						foreach (string text in buttons)
							foreach (Button b in choices)
								if (chosen == null && b != null && b.Text.Replace("&", "") == text)
									chosen = b;
						(chosen ?? choices[0]).PerformClick();
					}
			};
			timer.Start();
			return timer;
		}

		static IEnumerable<Form> Cast(this FormCollection forms)
		{
			foreach (Form f in forms)
				yield return f;
		}

		// Picks a file in the next open file dialog, as typing its name and choosing Open does.
		public static void answerFileDialog(string path)
		{
			Type dialogForm = typeof(Form).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm");
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += (sender, e) =>
			{
				foreach (Form open in Application.OpenForms)
					if (open.GetType() == dialogForm && open.Visible)
					{
						timer.Stop();
						FileDialog dialog = get<FileDialog>(open, "owner");
						get<ComboBox>(dialog, "fileNameComboBox").Text = path;
						get<Button>(dialog, "openSaveButton").PerformClick();
						return;
					}
			};
			timer.Start();
		}
	}
}
