using System;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests.Planning
{
	/// <summary>
	/// Answers the message boxes a form shows while an action runs: each box's caption and text
	/// are recorded and the button with the given text (e.g. "OK", "Yes") is pressed. Mono's
	/// message box is a modal form whose buttons are child controls.
	/// </summary>
	internal class MessageBoxes
	{
		public ArrayList Captions = new ArrayList();
		public ArrayList Texts = new ArrayList();
		private string _answer;
		private Hashtable _seen = new Hashtable();

		private MessageBoxes(string answer)
		{
			_answer = answer;
		}

		public static MessageBoxes Answer(string button, ThreadStart action)
		{
			MessageBoxes boxes = new MessageBoxes(button);
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += new EventHandler(boxes.Tick);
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
			return boxes;
		}

		public string AllText
		{
			get { return String.Join(" | ", (string[])Texts.ToArray(typeof(string))); }
		}

		private void Tick(object sender, EventArgs e)
		{
			Form[] forms = new Form[Application.OpenForms.Count];
			for (int i = 0; i < forms.Length; i++)
				forms[i] = Application.OpenForms[i];
			foreach (Form f in forms)
			{
				if (f.GetType().Name != "MessageBoxForm" || _seen.ContainsKey(f) || !f.Visible)
					continue;
				_seen[f] = true;
				Captions.Add(f.Text);
				FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				Texts.Add(text == null ? "" : (string)text.GetValue(f));
				Control[] controls = new Control[f.Controls.Count];
				f.Controls.CopyTo(controls, 0);
				Button press = null;
				foreach (Control c in controls)
				{
					Button b = c as Button;
					if (b != null && (press == null || b.Text == _answer))
						press = b;
				}
				if (press != null)
					press.PerformClick();
			}
		}
	}
}
