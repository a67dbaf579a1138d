using System;
using System.Windows.Forms;
using ALTALOR;
using Xunit;

namespace Tests.Users
{
	/// <summary>
	/// The user dialogs shown modally, as frmMain and frmKorisnici show them: a refused entry
	/// leaves the dialog open for a correction.
	/// </summary>
	public class UserDialogTests
	{
		private static void Type(Form f, string name, string text)
		{
			Gui.Find<TextBox>(f, name).Text = text;
		}

		[Fact]
		public void PasswordMismatchIsRefusedAndTheDialogStaysForTheCorrection()
		{
			frmPromjenaLozinke f = new frmPromjenaLozinke(frmPromjenaLozinke.FormType.User);
			Dialogs shown = Gui.ShowDialog(f, new string[] { "OK" },
				delegate
				{
					Type(f, "txtOld", "admin");
					Type(f, "txtNew", "nova");
					Type(f, "txtConfirm", "novo");
					Gui.Click(f, "btnOK");
				},
				delegate
				{
					Type(f, "txtConfirm", "nova");
					Gui.Click(f, "btnOK");
				});

			Assert.Equal("Nova lozinka i potvrda se ne podudaraju.", shown.AllText);
			Assert.Equal(DialogResult.OK, shown.Result);
			Assert.Equal("admin", f.OldPassword);
			Assert.Equal("nova", f.Password);
			f.Dispose();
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
					Gui.Click(f, "btnOK");
				},
				delegate
				{
					Gui.Find<ComboBox>(f, "cmbMainRole").SelectedItem = "Urednici";
					Gui.Click(f, "btnOK");
				});

			Assert.Equal("Odaberite glavnu ulogu.", shown.AllText);
			Assert.Equal(DialogResult.OK, shown.Result);
			Assert.Equal("Urednici", f.MainRole);
			f.Dispose();
		}
	}
}
