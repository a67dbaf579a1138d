using System;
using System.Collections;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelveTroDemo;
using Microsoft.Win32;
using Tests.Data;

namespace Tests.Demo
{
	/// <summary>
	/// An install folder laid out as the demo setup copies it before its installer runs: the
	/// database (made from the shipped schema, holding the demo's song in the library folder
	/// DEMO and a programme list on 30 Oct 2005 at 01:00), FireOpsII, OnAir\Lists,
	/// OnAir\Jingles, OnAir\Log and, with the demo's songs, Audio. Dispose removes it.
	/// </summary>
	internal class DemoFolder : IDisposable
	{
		public readonly string Folder;

		public DemoFolder(bool audio)
		{
			Folder = Path.Combine(Path.GetTempPath(), "belvetro-demo " + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(Folder, "Database"));
			Directory.CreateDirectory(Path.Combine(Folder, "FireOpsII"));
			Directory.CreateDirectory(Path.Combine(Folder, "OnAir", "Lists"));
			Directory.CreateDirectory(Path.Combine(Folder, "OnAir", "Jingles"));
			Directory.CreateDirectory(Path.Combine(Folder, "OnAir", "Log"));
			if (audio)
				Directory.CreateDirectory(Path.Combine(Folder, "Audio"));

			using (TestDatabase db = new TestDatabase())
			{
				Exec(db.Connection, "INSERT INTO KATEGORIJA (KategorijaID, Naziv) VALUES (?, ?)", 1, "Pop");
				Exec(db.Connection, "INSERT INTO LIBRARY (PjesmaID, Naziv, Autor, KategorijaID, Duzina, DuzinaMsec, ServerPath, Directory, FileName, Pocetak, Zavrsetak, StartCue, EndCue) VALUES (1, ?, ?, 1, 200, 0, ?, 'DEMO', 'song1', 5.0, 'F', 0.5, 199.5)",
					"Demo pjesma", "Demo izvodjac", @"C:\Demo");
				Exec(db.Connection, "INSERT INTO LIBRARY (PjesmaID, Naziv, Autor, KategorijaID, Duzina, DuzinaMsec, ServerPath, Directory, FileName, Pocetak, Zavrsetak, StartCue, EndCue) VALUES (2, ?, ?, 1, 100, 0, ?, 'OTHER', 'song2', 0, 'F', 0, 100)",
					"Druga", "Netko", @"C:\Other");
				Exec(db.Connection, "INSERT INTO EMISIJE (NazivEmisije, OpisEmisije, VlasnikID) VALUES (?, ?, 1)", "Noc", "Demo");
				Exec(db.Connection, "INSERT INTO TERMINSKI_PLAN (EmisijaID, VlasnikID, PocetniDatum, ZavrsniDatum, PocetnoVrijeme, ZavrsnoVrijeme, Ne) VALUES (1, 1, ?, ?, ?, ?, 1)",
					new DateTime(2005, 10, 30), new DateTime(2005, 10, 30), new DateTime(2002, 1, 1, 1, 0, 0), new DateTime(2002, 1, 1, 2, 0, 0));
				Exec(db.Connection, "INSERT INTO SINOPSIS (VlasnikID, TermPlanID, Datum, BrojPjesamauSin, ZauzetoVremena) VALUES (1, 1, ?, 1, '00:03:20')", new DateTime(2005, 10, 30));
				Exec(db.Connection, "INSERT INTO STAVKA_SINOPSIS (SinopsisID, BlokID, PlayItemID) VALUES (1, 0, 1)");
				// A copy of the whole database at the place the installer expects it.
				Exec(db.Connection, "VACUUM INTO ?", Database);
			}
		}

		public string Database
		{
			get { return Path.Combine(Folder, "Database", "BelveTro.mdb"); }
		}

		/// <summary>
		/// A value read from the install folder's database.
		/// </summary>
		public object Scalar(string sql, params object[] values)
		{
			OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Database);
			connection.Open();
			try
			{
				OleDbCommand command = new OleDbCommand(sql, connection);
				foreach (object value in values)
					command.Parameters.AddWithValue("?", value);
				return command.ExecuteScalar();
			}
			finally
			{
				connection.Close();
			}
		}

		/// <summary>
		/// The installer as the host starts it: its Context names the installer assembly in
		/// the install folder.
		/// </summary>
		public DemoInstall Host()
		{
			DemoInstall installer = new DemoInstall();
			installer.Context = new System.Configuration.Install.InstallContext();
			installer.Context.Parameters["assemblypath"] = Path.Combine(Folder, "ALTALOR.exe");
			return installer;
		}

		/// <summary>
		/// A FireScan.exe in the install folder that writes the arguments it got, one a line,
		/// to FireScan.args beside it.
		/// </summary>
		public string PutFireScan()
		{
			string program = Path.Combine(Folder, "FireScan.exe");
			File.WriteAllText(program, "#!/bin/sh\nfor a in \"$@\"; do echo \"$a\"; done > \"$(dirname \"$0\")/FireScan.args\"\n");
			Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();
			return Path.Combine(Folder, "FireScan.args");
		}

		private static void Exec(OleDbConnection connection, string sql, params object[] values)
		{
			OleDbCommand command = new OleDbCommand(sql, connection);
			foreach (object value in values)
				command.Parameters.AddWithValue("?", value);
			command.ExecuteNonQuery();
		}

		public void Dispose()
		{
			Directory.Delete(Folder, true);
		}
	}

	/// <summary>
	/// The installer's registry tree HKLM\SOFTWARE\BelveTro (Mono keeps HKLM in
	/// /etc/mono/registry). A tree that was there before (a real install's) is set aside while
	/// a test runs and put back afterwards; what the test wrote is removed.
	/// </summary>
	internal class InstallRegistry : IDisposable
	{
		private const string Tree = @"SOFTWARE\BelveTro";
		private const string Aside = @"SOFTWARE\BelveTro (set aside by the tests)";

		public InstallRegistry()
		{
			if (Exists(Tree))
			{
				Copy(Tree, Aside);
				Registry.LocalMachine.DeleteSubKeyTree(Tree);
			}
		}

		public bool Exists(string key)
		{
			RegistryKey k = Registry.LocalMachine.OpenSubKey(key);
			if (k == null)
				return false;
			k.Close();
			return true;
		}

		public bool Written
		{
			get { return Exists(Tree); }
		}

		/// <summary>
		/// A value under HKLM\SOFTWARE\BelveTro\table; null when it is missing.
		/// </summary>
		public object Value(string table, string name)
		{
			RegistryKey k = Registry.LocalMachine.OpenSubKey(Tree + @"\" + table);
			if (k == null)
				return null;
			try
			{
				return k.GetValue(name);
			}
			finally
			{
				k.Close();
			}
		}

		private static void Copy(string from, string to)
		{
			RegistryKey source = Registry.LocalMachine.OpenSubKey(from);
			RegistryKey target = Registry.LocalMachine.CreateSubKey(to);
			foreach (string name in source.GetValueNames())
				target.SetValue(name, source.GetValue(name), source.GetValueKind(name));
			foreach (string sub in source.GetSubKeyNames())
				Copy(from + @"\" + sub, to + @"\" + sub);
			target.Close();
			source.Close();
		}

		public void Dispose()
		{
			if (Exists(Tree))
				Registry.LocalMachine.DeleteSubKeyTree(Tree);
			if (Exists(Aside))
			{
				Copy(Aside, Tree);
				Registry.LocalMachine.DeleteSubKeyTree(Aside);
			}
		}
	}

	/// <summary>
	/// Works the installer's wizard (SetupForm) while an action runs (the host's Install call,
	/// or a click): on a timer, each message box that opens is answered with the next answer
	/// (its text is kept), and while the wizard waits for the user the next step is done on it.
	/// A step that throws, or a wizard still open 10 s after the last step, is noted in Errors
	/// and the wizard is closed, so that the action returns.
	/// </summary>
	internal class Wizard
	{
		public delegate void Step(SetupForm form);

		public ArrayList Texts = new ArrayList();
		public ArrayList Errors = new ArrayList();
		private Queue _answers = new Queue();
		private Queue _steps = new Queue();
		private Hashtable _answered = new Hashtable();
		private bool _inStep;
		private SetupForm _current;
		private int _idleTicks;

		public static Wizard Run(ThreadStart action, string[] answers, params Step[] steps)
		{
			Wizard wizard = new Wizard();
			foreach (string answer in answers)
				wizard._answers.Enqueue(answer);
			foreach (Step step in steps)
				wizard._steps.Enqueue(step);
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += new EventHandler(wizard.Tick);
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
			return wizard;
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
				if (f.GetType().Name == "MessageBoxForm" && f.Visible && !_answered.ContainsKey(f))
				{
					_answered[f] = true;
					Answer(f);
					return;
				}
			}
			if (_inStep)
				return;
			foreach (Form f in forms)
			{
				SetupForm setup = f as SetupForm;
				if (setup == null || !setup.Visible)
					continue;
				if (_steps.Count == 0)
				{
					if (++_idleTicks > 200)
					{
						Errors.Add("the wizard stayed open");
						setup.Close();
					}
					return;
				}
				// Done from the message loop, not in this tick: a timer does not tick again
				// while its own tick runs, and the step may open a message box.
				_inStep = true;
				_current = setup;
				setup.BeginInvoke(new MethodInvoker(DoStep));
				return;
			}
		}

		private void DoStep()
		{
			try
			{
				((Step)_steps.Dequeue())(_current);
			}
			catch (Exception ex)
			{
				Errors.Add(ex.ToString());
				_current.Close();
			}
			finally
			{
				_inStep = false;
			}
		}

		private void Answer(Form box)
		{
			FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			Texts.Add(text == null ? "" : (string)text.GetValue(box));
			string answer = _answers.Count > 0 ? (string)_answers.Dequeue() : "OK";
			Button press = null;
			foreach (Control c in box.Controls)
			{
				Button b = c as Button;
				if (b != null && (press == null || b.Text == answer))
					press = b;
			}
			if (press != null)
				press.PerformClick();
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			Control[] found = root.Controls.Find(name, true);
			if (found.Length == 0)
				throw new Exception("no control " + name + " on " + root.Name);
			return (T)found[0];
		}

		public static void Next(SetupForm form)
		{
			Find<Button>(form, "btnNext").PerformClick();
		}
	}
}
