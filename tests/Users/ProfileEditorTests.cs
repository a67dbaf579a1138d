using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ALTALOR;
using Xunit;

namespace Tests.Users
{
	/// <summary>
	/// The profile editor that the login opens when there is no profile.
	/// </summary>
	public class ProfileEditorTests
	{
		private static void Type(Form f, string name, string text)
		{
			TextBox box = Gui.Find<TextBox>(f, name);
			box.Focus();
			box.Text = text;
		}

		/// <summary>
		/// A click on the "..." button of a path box, and OK on the file or folder dialog that
		/// it opens, set up to hold the path (the dialog field's FileName or SelectedPath).
		/// </summary>
		private static void Pick(Form f, string name, string dialogField, string property, string path)
		{
			object dialog = typeof(frmDbConfig).GetField(dialogField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
			dialog.GetType().GetProperty(property).SetValue(dialog, path, null);
			Button button = Gui.FindType<Button>(Gui.Find<TextBox>(f, name));
			Gui.Run(delegate { typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty }); },
				new string[0], delegate(Form shown) { Dialogs.Press(shown, dialog is FileDialog ? "Open" : "OK"); });
		}

		/// <summary>
		/// A profile added and saved lands in firebase.cfg in the program's folder (here a folder
		/// of the test's own, given as the editor's start-up path), where the login reads it.
		/// </summary>
		[Fact]
		public void SavedProfileIsWrittenToFirebaseCfgInTheProgramFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "profiles-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				frmDbConfig f = new frmDbConfig();
				typeof(frmDbConfig).GetField("_StartUpPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, folder);
				Gui.Show(f);
				Gui.Click(f, "cmdAdd");
				Type(f, "txtRadio", "Radio QA");
				string database = Path.Combine(folder, "BelveTro.mdb");
				File.WriteAllText(database, "");
				Pick(f, "txtBaza", "openFile", "FileName", database);
				Pick(f, "txtPlaylists", "openFolder", "SelectedPath", folder);
				// A click on Spremi takes the focus from the last box first.
				Gui.Find<Button>(f, "cmdSave").Focus();
				Gui.Click(f, "cmdSave");

				Assert.False(f.Visible);
				string[] lines = File.ReadAllLines(Path.Combine(folder, "firebase.cfg"));
				Assert.Contains("Radio QA;" + database + ";" + folder, lines);
			}
			finally
			{
				Directory.Delete(folder, true);
				foreach (string stray in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(folder) + "*"))
					File.Delete(stray);
			}
		}
	}
}
