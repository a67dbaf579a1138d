using System;
using System.Collections;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit.Sdk;

namespace Tests
{
	/// <summary>
	/// Works forms as a user does: controls by their designer names, clicks, picks in lists and
	/// grids; and the modal dialogs that an action opens. Mono's message box is a modal form
	/// (MessageBoxForm) whose buttons are child controls and whose text is in its field
	/// msgbox_text. While an action runs, each message box is answered and each other modal
	/// dialog gets the next step of the test; a click, a show or a pick made outside such an
	/// action expects no dialog at all. A dialog still open Timeout after the last answer or step
	/// is closed and the test fails, so that no test waits forever.
	/// </summary>
	internal static class Gui
	{
		public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

		/// <summary>
		/// What a test does on a modal dialog while the code waits on it.
		/// </summary>
		public delegate void Step(Form dialog);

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

		public static void Show(Form f)
		{
			Guard(delegate { f.Show(); Application.DoEvents(); });
		}

		public static void Click(Control root, string buttonName)
		{
			Button button = Find<Button>(root, buttonName);
			Guard(delegate { button.PerformClick(); Application.DoEvents(); });
		}

		/// <summary>
		/// A left mouse press on the control (some buttons act on MouseDown).
		/// </summary>
		public static void MouseDown(Control root, string name)
		{
			Control c = Find<Control>(root, name);
			MethodInfo onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
			Guard(delegate { onMouseDown.Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) }); });
		}

		/// <summary>
		/// The item of a ListView selected alone.
		/// </summary>
		public static void Select(Control root, string listName, int index)
		{
			ListView list = Find<ListView>(root, listName);
			Guard(delegate
			{
				list.SelectedItems.Clear();
				list.Items[index].Selected = true;
				Application.DoEvents();
			});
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
			Guard(delegate
			{
				control.GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
				control.GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
				Application.DoEvents();
			});
		}

		/// <summary>
		/// Runs the action and presses the button with this text (e.g. "OK", "Yes") on each
		/// message box it shows.
		/// </summary>
		public static Dialogs Answer(string button, ThreadStart action)
		{
			return Dialogs.Work(action, new string[0], button, new Step[0], true);
		}

		/// <summary>
		/// Runs the action: message box i is answered with answers[i] ("OK" when they have run
		/// out), and while the action waits on another modal dialog the next step is done on it,
		/// one step after another. Every step must be done.
		/// </summary>
		public static Dialogs Run(ThreadStart action, string[] answers, params Step[] steps)
		{
			return Dialogs.Work(action, answers, "OK", steps, true);
		}

		/// <summary>
		/// Shows the form modally and does the steps on it, as Run; its result is in Result.
		/// </summary>
		public static Dialogs ShowDialog(Form form, string[] answers, params Step[] steps)
		{
			DialogResult result = DialogResult.None;
			Dialogs dialogs = Run(delegate { result = form.ShowDialog(); }, answers, steps);
			dialogs.Result = result;
			return dialogs;
		}

		/// <summary>
		/// Runs a user's action that should ask nothing: a message box is closed and fails the
		/// test, as a dialog does that the code does not close itself (e.g. a progress window)
		/// within Timeout. Inside Answer or Run the action runs as it is.
		/// </summary>
		private static void Guard(ThreadStart action)
		{
			if (Dialogs.Active)
				action();
			else
				Dialogs.Work(action, new string[0], "OK", new Step[0], false);
		}
	}

	/// <summary>
	/// The dialogs met while an action ran (Gui.Answer, Gui.Run, Gui.ShowDialog): the message
	/// boxes' captions and texts, and the result of a dialog the test showed. While it runs, a
	/// timer on the test's thread works the dialogs; the innermost of nested runs does it.
	/// </summary>
	internal class Dialogs
	{
		public readonly ArrayList Captions = new ArrayList();
		public readonly ArrayList Texts = new ArrayList();
		public DialogResult Result;

		private static Dialogs _innermost;
		private Dialogs _outer;
		private readonly Queue _answers = new Queue();
		private string _answer;
		private readonly Queue _steps = new Queue();
		private readonly bool _boxesExpected;
		private readonly Hashtable _answered = new Hashtable();
		private readonly Hashtable _resultWhenShown = new Hashtable();
		private readonly ArrayList _faults = new ArrayList();
		private bool _inStep;
		private bool _closing;
		private Form _stepDialog;
		private Form _lastDialog;
		private DateTime _since = DateTime.Now;

		private Dialogs(string[] answers, string answer, Gui.Step[] steps, bool boxesExpected)
		{
			foreach (string a in answers)
				_answers.Enqueue(a);
			_answer = answer;
			foreach (Gui.Step step in steps)
				_steps.Enqueue(step);
			_boxesExpected = boxesExpected;
		}

		public string AllText
		{
			get { return String.Join(" | ", (string[])Texts.ToArray(typeof(string))); }
		}

		internal static bool Active
		{
			get { return _innermost != null; }
		}

		internal static Dialogs Work(ThreadStart action, string[] answers, string answer, Gui.Step[] steps, bool boxesExpected)
		{
			Dialogs dialogs = new Dialogs(answers, answer, steps, boxesExpected);
			dialogs._outer = _innermost;
			_innermost = dialogs;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += new EventHandler(dialogs.Tick);
			timer.Start();
			ExceptionDispatchInfo thrown = null;
			try
			{
				action();
			}
			catch (Exception e)
			{
				thrown = ExceptionDispatchInfo.Capture(e);
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
				_innermost = dialogs._outer;
			}
			if (dialogs._faults.Count == 0 && dialogs._steps.Count > 0)
				dialogs._faults.Add(dialogs._steps.Count + " step(s) not done: no dialog waited for them");
			if (dialogs._faults.Count > 0)
			{
				string faults = String.Join("; ", (string[])dialogs._faults.ToArray(typeof(string)));
				throw new XunitException(thrown == null ? faults : faults + "; and then: " + thrown.SourceException);
			}
			if (thrown != null)
				thrown.Throw();
			return dialogs;
		}

		private void Tick(object sender, EventArgs e)
		{
			if (this != _innermost)
				return;
			Form[] forms = OpenForms();
			foreach (Form f in forms)
			{
				if (IsMessageBox(f) && f.Visible && !f.InvokeRequired && !_answered.ContainsKey(f))
				{
					_answered[f] = true;
					_since = DateTime.Now;
					Captions.Add(f.Text);
					Texts.Add(TextOf(f));
					if (!_boxesExpected)
						Fault("a message box: " + TextOf(f));
					Press(f, _answers.Count > 0 ? (string)_answers.Dequeue() : _answer);
					return;
				}
			}
			// Mono keeps a dialog's result when the dialog is shown again (frmMain.Main shows one
			// login dialog until the logon succeeds): a shown dialog waits while its result is
			// still the one it was shown with.
			Form dialog = null;
			foreach (Form f in forms)
			{
				if (IsMessageBox(f) || !f.Visible || !f.Modal || f.InvokeRequired)
					continue;
				if (!_resultWhenShown.Contains(f))
				{
					_resultWhenShown[f] = f.DialogResult;
					f.VisibleChanged += new EventHandler(ShownAgain);
				}
				if (f.DialogResult == (DialogResult)_resultWhenShown[f])
					dialog = f;
			}
			if (dialog == null)
				return;
			if (dialog != _lastDialog)
			{
				_lastDialog = dialog;
				_since = DateTime.Now;
			}
			if (_closing)
			{
				dialog.DialogResult = DialogResult.Cancel;
				return;
			}
			if (!_inStep && _steps.Count > 0)
			{
				// Done from the message loop, not in this tick: the timer does not tick again
				// while its own tick runs, and the step may open a message box.
				_inStep = true;
				_stepDialog = dialog;
				dialog.BeginInvoke(new MethodInvoker(DoStep));
				return;
			}
			if (DateTime.Now - _since > Gui.Timeout)
			{
				Fault(dialog.GetType().Name + " \"" + dialog.Text + "\" was still open after " + Gui.Timeout.TotalSeconds + " s");
				dialog.DialogResult = DialogResult.Cancel;
			}
		}

		private void ShownAgain(object sender, EventArgs e)
		{
			Form f = (Form)sender;
			if (f.Visible)
				_resultWhenShown[f] = f.DialogResult;
		}

		private void DoStep()
		{
			try
			{
				((Gui.Step)_steps.Dequeue())(_stepDialog);
			}
			catch (Exception ex)
			{
				Fault("a step on " + _stepDialog.GetType().Name + " failed: " + ex);
			}
			finally
			{
				_inStep = false;
				_since = DateTime.Now;
			}
		}

		/// <summary>
		/// Notes what went wrong; from then on every dialog is closed, so that the action returns.
		/// </summary>
		private void Fault(string text)
		{
			_faults.Add(text);
			_closing = true;
			_answer = "Cancel";
			_answers.Clear();
		}

		/// <summary>
		/// Presses the button with the text, or the first button when there is none.
		/// </summary>
		internal static void Press(Form box, string answer)
		{
			Button press = null;
			foreach (Control c in box.Controls)
			{
				Button b = c as Button;
				if (b != null && (press == null || b.Text == answer))
					press = b;
			}
			if (press != null)
				press.PerformClick();
			else
				box.DialogResult = DialogResult.Cancel;
		}

		internal static Form[] OpenForms()
		{
			Form[] forms = new Form[Application.OpenForms.Count];
			((ICollection)Application.OpenForms).CopyTo(forms, 0);
			return forms;
		}

		internal static bool IsMessageBox(Form f)
		{
			return f.GetType().Name == "MessageBoxForm";
		}

		internal static string TextOf(Form box)
		{
			FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return text == null ? "" : (string)text.GetValue(box);
		}
	}

	/// <summary>
	/// The last guard, for every test (AssemblyInfo.cs): a modal dialog or message box that
	/// stays open longer than Gui.Timeout and a little more, whoever opened it, is closed from
	/// a watching thread and fails the test.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	internal sealed class CloseForgottenDialogsAttribute : BeforeAfterTestAttribute
	{
		private static readonly TimeSpan Grace = Gui.Timeout + TimeSpan.FromSeconds(15);
		private readonly Hashtable _seen = new Hashtable();
		private readonly ArrayList _closed = new ArrayList();
		private System.Threading.Timer _watch;

		public override void Before(MethodInfo methodUnderTest)
		{
			lock (_seen)
			{
				_seen.Clear();
				_closed.Clear();
			}
			_watch = new System.Threading.Timer(new TimerCallback(Watch), null, 1000, 1000);
		}

		public override void After(MethodInfo methodUnderTest)
		{
			_watch.Dispose();
			lock (_seen)
			{
				if (_closed.Count > 0)
					throw new XunitException("left open, closed after " + Grace.TotalSeconds + " s: " + String.Join("; ", (string[])_closed.ToArray(typeof(string))));
			}
		}

		private void Watch(object state)
		{
			Form[] forms;
			try
			{
				forms = Dialogs.OpenForms();
			}
			catch (Exception)
			{
				// The list changed while it was copied; the next look will do.
				return;
			}
			lock (_seen)
			{
				foreach (Form f in forms)
				{
					if (f == null || !f.Visible || !(f.Modal || Dialogs.IsMessageBox(f)) || !f.IsHandleCreated)
						continue;
					if (!_seen.ContainsKey(f))
						_seen[f] = DateTime.Now;
					else if (DateTime.Now - (DateTime)_seen[f] > Grace)
					{
						string name = f.GetType().Name + " \"" + (Dialogs.IsMessageBox(f) ? Dialogs.TextOf(f) : f.Text) + "\"";
						if (!_closed.Contains(name))
							_closed.Add(name);
						Form open = f;
						open.BeginInvoke((MethodInvoker)delegate { open.DialogResult = DialogResult.Cancel; });
					}
				}
			}
		}
	}
}
