/*
 * Drives the user dialogs through frmMain's command bar and also directly. Each test fills text
 * boxes and clicks OK, then checks two things: the refusal text collected during the run, and the
 * result kept in the store or on the form. The password and groups tests build an AppDatabase and
 * SongJobsTests.MainWindow, and they close the main window before asserting.
 */
using System;
using System.Windows.Forms;
using ALTALOR;
using BelveTro.User;
using Tests.Data;
using Tests.Songs;
using Xunit;

namespace Tests.Users
{
	/// <summary>
	/// The user dialogs shown modally, as frmMain and frmKorisnici show them: a refused entry
	/// leaves the dialog open for a correction.
	/// </summary>
	public class UserDialogTests
	{
		/// <summary>
		/// Sets Text directly without focusing the box first.
		/// </summary>
		private static void Type(Form f, string name, string text)
		{
			Gui.Find<TextBox>(f, name).Text = text;
		}

		[Fact]
		public void PasswordMismatchIsRefusedAndTheCorrectedPasswordLogsOn()
		{
			using (AppDatabase d = new AppDatabase())
			{
				frmMain main = SongJobsTests.MainWindow();
				// Promjena lozinke.
				Dialogs shown = Gui.Run(delegate { SongJobsTests.Command(main, "grpKorisnici", "buttPassword"); }, new string[] { "OK" },
					delegate(Form f)
					{
						Type(f, "txtOld", "admin");
						Type(f, "txtNew", "nova");
						// The confirmation novo differs from nova by one letter, so the first OK
						// is refused with the mismatch message.
						Type(f, "txtConfirm", "novo");
						Gui.Click(f, "btnOK");
					},
					delegate(Form f)
					{
						// Only the confirmation is retyped, because the refusal leaves the dialog
						// open with the old and new passwords as entered.
						Type(f, "txtConfirm", "nova");
						Gui.Click(f, "btnOK");
					});
				main.Close();

				Assert.Equal("Nova lozinka i potvrda se ne podudaraju.", shown.AllText);
				// A fresh logon with nova succeeds, so the corrected entry reached the store.
				Assert.Equal(clsUser.UserStatus.UserOK, UserStoreTests.LogOn(d, "admin", "nova").Status);
			}
		}

		[Fact]
		public void GroupsViewListsTheGroupsAndTheKeysEachGives()
		{
			using (AppDatabase d = new AppDatabase())
			{
				frmMain main = SongJobsTests.MainWindow();
				string[] groups = null;
				// viewRoles is OR-ed over every row of lstKeys, so it stays true once any row
				// reads view_roles.
				bool viewRoles = false;
				// Grupe korisnika.
				Gui.Run(delegate { SongJobsTests.Command(main, "grpKorisnici", "buttRoles"); }, new string[0], delegate(Form f)
				{
					ListBox list = Gui.Find<ListBox>(f, "lstGroups");
					groups = new string[list.Items.Count];
					list.Items.CopyTo(groups, 0);
					foreach (ListViewItem key in Gui.Find<ListView>(f, "lstKeys").Items)
						viewRoles |= key.Text == "view_roles";
					Gui.Click(f, "btnClose");
				});
				main.Close();

				Assert.Equal(new string[] { "Administratori" }, groups);
				Assert.True(viewRoles);
			}
		}

		[Fact]
		public void NewUserWithoutMainRoleIsRefusedAndTheDialogStaysForTheCorrection()
		{
			frmNoviKorisnik f = new frmNoviKorisnik(new string[] { "Administratori", "Urednici" });
			Dialogs shown = Gui.ShowDialog(f, new string[] { "OK" },
				delegate
				{
					Type(f, "txtLogin", "ana");
					Type(f, "txtPassword", "tajna");
					Type(f, "txtConfirm", "tajna");
					// No main role is picked before this OK, so it is refused and the dialog stays
					// open.
					Gui.Click(f, "btnOK");
				},
				delegate
				{
					// The second pass picks Urednici, one of the two roles given to the
					// constructor, and this time OK closes the dialog with DialogResult.OK.
					Gui.Find<ComboBox>(f, "cmbMainRole").SelectedItem = "Urednici";
					Gui.Click(f, "btnOK");
				});

			Assert.Equal("Odaberite glavnu ulogu.", shown.AllText);
			Assert.Equal(DialogResult.OK, shown.Result);
			Assert.Equal("Urednici", f.MainRole);
			// The form is disposed only after MainRole has been read from it.
			f.Dispose();
		}
	}
}
