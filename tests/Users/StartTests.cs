using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ALTALOR;
using Janus.Windows.ExplorerBar;
using Tests.Data;
using Xunit;
using Context = BelveTro.FSystem.Context;

namespace Tests.Users
{
	/// <summary>
	/// FireOps II's start, frmMain.Main: the login dialog with the profiles of firebase.cfg
	/// beside the program, the user store's logon (a refused one asks again), the database's
	/// version, and the main window made for the user, its command bar following his rights.
	/// </summary>
	public class StartTests
	{
		private static void LogIn(Form login, string name, string password)
		{
			Gui.Find<TextBox>(login, "txtLogin").Text = name;
			Gui.Find<TextBox>(login, "txtPassword").Text = password;
			Gui.Click(login, "btnOK");
		}

		[Fact]
		public void LoginOpensTheMainWindowWithTheCommandsOfTheUsersRights()
		{
			using (TestDatabase db = new TestDatabase())
			{
				// Ana may only look at songs.
				db.Execute("INSERT INTO GRUPE (Naziv) VALUES ('Glazba')");
				db.Execute("INSERT INTO GRUPA_KLJUCEVI (GrupaID, KljucID) SELECT GrupaID, KljucID FROM GRUPE, KLJUCEVI WHERE GRUPE.Naziv = 'Glazba' AND KLJUCEVI.Naziv = 'song_view'");
				db.Execute("INSERT INTO USERS (Ime, Login, Lozinka) VALUES ('Ana', 'ana', 'tajna')");
				db.Execute("INSERT INTO KORISNIK_GRUPE (UserID, GrupaID) SELECT UserID, GrupaID FROM USERS, GRUPE WHERE Login = 'ana' AND GRUPE.Naziv = 'Glazba'");
				string profiles = Path.Combine(Application.StartupPath, "firebase.cfg");
				File.WriteAllText(profiles, "Radio;" + db.PathOf("BelveTro.mdb") + ";" + db.PathOf("") + "\n");

				// The main window runs in Main's own message loop: its commands are read once it
				// is shown, and it is closed, which ends Main.
				string title = null;
				bool[] shown = null;
				Timer watch = new Timer();
				watch.Interval = 100;
				watch.Tick += delegate
				{
					foreach (Form f in Dialogs.OpenForms())
					{
						if (f is frmMain && f.Visible)
						{
							ExplorerBar commands = (ExplorerBar)typeof(frmMain).GetField("commands", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
							title = f.Text;
							shown = new bool[] { commands.Groups["grpPlaniranje"].Visible, commands.Groups["grpBaza"].Visible,
								commands.Groups["grpBaza"].Items["buttSongView"].Enabled, commands.Groups["grpIzvjestaji"].Visible,
								commands.Groups["grpKorisnici"].Items["buttUsers"].Visible };
							f.Close();
						}
					}
				};
				Dialogs login;
				try
				{
					watch.Start();
					login = Gui.Run(delegate { typeof(frmMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] }); },
						new string[0],
						delegate(Form dialog) { LogIn(dialog, "ana", "krivo"); },
						delegate(Form dialog) { LogIn(dialog, "ana", "tajna"); });
				}
				finally
				{
					watch.Dispose();
					File.Delete(profiles);
					if (Context.FireOPS_Database != null)
						Context.FireOPS_Database.Close();
					Context.FireOPS_Database = null;
				}

				Assert.Equal(new object[] { "Pogrešna lozinka!" }, login.Texts.ToArray());
				Assert.Equal("FireOps II - Radio", title);
				// Songs to view only: no planning, reports or users, and no song editing.
				Assert.Equal(new bool[] { false, true, false, false, false }, shown);
			}
		}
	}
}
