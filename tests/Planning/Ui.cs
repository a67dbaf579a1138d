using System;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Planning
{
	/// <summary>
	/// Reaches a form's controls by their designer names and works them as a user does.
	/// </summary>
	internal static class Ui
	{
		public static T Find<T>(Control root, string name) where T : Control
		{
			Control[] found = root.Controls.Find(name, true);
			if (found.Length == 0)
				throw new Exception("no control " + name + " on " + root.Name);
			return (T)found[0];
		}

		/// <summary>
		/// The first control of the type, searching depth first (for controls without a name).
		/// </summary>
		public static T FindType<T>(Control root) where T : Control
		{
			foreach (Control c in root.Controls)
			{
				if (c is T)
					return (T)c;
				T inner = FindType<T>(c);
				if (inner != null)
					return inner;
			}
			return null;
		}

		public static void Click(Control root, string buttonName)
		{
			Find<Button>(root, buttonName).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// A left mouse press on the control (some buttons act on MouseDown).
		/// </summary>
		public static void MouseDown(Control root, string name)
		{
			Control c = Find<Control>(root, name);
			MethodInfo onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
			onMouseDown.Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
		}

		public static void Select(Control root, string listName, int index)
		{
			ListView list = Find<ListView>(root, listName);
			list.SelectedItems.Clear();
			list.Items[index].Selected = true;
			Application.DoEvents();
		}

		public static void Show(Form f)
		{
			f.Show();
			Application.DoEvents();
		}
	}
}
