using System;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelveTro.Common;

namespace Tests.Library13
{
	/// <summary>
	/// Answers the dialogs of Context.LogonUser as a user does: each login dialog, in turn, gets
	/// the next login and password of the script and OK (or Cancel when the script has run out);
	/// each message box is read and closed with its button. What the dialogs showed is recorded.
	/// </summary>
	internal class Dialogs
	{
		public ArrayList PrefilledLogins = new ArrayList();
		public ArrayList Messages = new ArrayList();
		private string[] _script;
		private int _next;
		private Hashtable _seen = new Hashtable();

		private Dialogs(string[] script)
		{
			_script = script;
		}

		/// <summary>
		/// script: login, password, login, password, ...
		/// </summary>
		public static Dialogs Run(ThreadStart action, params string[] script)
		{
			Dialogs dialogs = new Dialogs(script);
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += new EventHandler(dialogs.Tick);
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
			return dialogs;
		}

		private void Tick(object sender, EventArgs e)
		{
			Form[] forms = new Form[Application.OpenForms.Count];
			for (int i = 0; i < forms.Length; i++)
				forms[i] = Application.OpenForms[i];
			foreach (Form f in forms)
			{
				if (!f.Visible || _seen.ContainsKey(f))
					continue;
				LoginForm login = f as LoginForm;
				if (login != null)
				{
					_seen[f] = true;
					PrefilledLogins.Add(login.txtLogin.Text);
					if (_next + 1 < _script.Length)
					{
						login.txtLogin.Text = _script[_next];
						login.txtPassword.Text = _script[_next + 1];
						_next += 2;
						login.AcceptButton.PerformClick();
					}
					else
					{
						login.CancelButton.PerformClick();
					}
				}
				else if (f.GetType().Name == "MessageBoxForm")
				{
					_seen[f] = true;
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					Messages.Add(text == null ? "" : (string)text.GetValue(f));
					foreach (Control c in f.Controls)
					{
						if (c is Button)
						{
							((Button)c).PerformClick();
							break;
						}
					}
				}
			}
		}
	}
}
