using System;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Tests.Library
{
	/// <summary>
	/// Works a form as a user does: controls by their designer names, and the message boxes a
	/// job shows (Mono's message box is a modal form; its text is in the field msgbox_text).
	/// </summary>
	internal static class Gui
	{
		public static T Find<T>(Control root, string name) where T : Control
		{
			Control[] found = root.Controls.Find(name, true);
			if (found.Length == 0)
				throw new Exception("no control " + name + " on " + root.Name);
			return (T)found[0];
		}

		public static void Show(Form f)
		{
			f.Show();
			Application.DoEvents();
		}

		public static void Click(Control root, string buttonName)
		{
			Find<Button>(root, buttonName).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// A left click on a grid row (in its first shown cell).
		/// </summary>
		public static void Pick(UltraGrid grid, int row)
		{
			int column = 0;
			while (!grid.Columns[column].Visible)
				column++;
			System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
			Type control = typeof(UltraGrid);
			control.GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
			control.GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
			Application.DoEvents();
		}

		/// <summary>
		/// Runs the action and presses the button with this text (e.g. "OK", "Yes") on each
		/// message box it shows; returns the boxes' texts.
		/// </summary>
		public static ArrayList Answer(string button, ThreadStart action)
		{
			ArrayList texts = new ArrayList();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form box = OpenMessageBox();
				if (box == null || !box.Visible || box.Tag != null)
					return;
				box.Tag = "answered";
				texts.Add(TextOf(box));
				foreach (Control c in box.Controls)
				{
					if (c is Button && c.Text == button)
					{
						((Button)c).PerformClick();
						return;
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return texts;
		}

		/// <summary>
		/// Runs the action; when it opens a dialog of type T, work is done on that dialog (once).
		/// </summary>
		public static void OnDialog<T>(ThreadStart action, Action<T> work) where T : Form
		{
			bool done = false;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				if (done)
					return;
				foreach (Form f in new ArrayList(Application.OpenForms))
				{
					if (f is T && f.Visible)
					{
						done = true;
						work((T)f);
						return;
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			if (!done)
				throw new Exception("no " + typeof(T).Name + " was shown");
		}

		/// <summary>
		/// Waits for a message box that another thread shows, closes it with OK on that thread
		/// and returns its text.
		/// </summary>
		public static string AnswerFromThread()
		{
			DateTime end = DateTime.Now.AddSeconds(60);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Form box = OpenMessageBox();
				if (box != null && box.Visible)
				{
					string text = TextOf(box);
					box.Invoke((MethodInvoker)delegate { box.DialogResult = DialogResult.OK; });
					Thread.Sleep(200);
					return text;
				}
				Thread.Sleep(50);
			}
			throw new Exception("no message box");
		}

		private static Form OpenMessageBox()
		{
			Form[] forms = new Form[Application.OpenForms.Count];
			((ICollection)Application.OpenForms).CopyTo(forms, 0);
			foreach (Form f in forms)
			{
				if (f.GetType().Name == "MessageBoxForm")
					return f;
			}
			return null;
		}

		private static string TextOf(Form box)
		{
			return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
		}
	}
}
