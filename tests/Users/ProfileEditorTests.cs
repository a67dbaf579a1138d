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
			box.Text = text;
			box.DataBindings[0].WriteValue();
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
				Type(f, "txtBaza", "/srv/BelveTro.mdb");
				Type(f, "txtPlaylists", "/srv/Lists");
				Gui.Click(f, "cmdSave");

				Assert.False(f.Visible);
				string[] lines = File.ReadAllLines(Path.Combine(folder, "firebase.cfg"));
				Assert.Contains("Radio QA;/srv/BelveTro.mdb;/srv/Lists", lines);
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
