using System;
using System.Threading;
using System.Windows.Forms;
using ALTALOR;
using Tests.Planning;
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
		/// Shows the dialog modally and runs the steps one timer tick apart while it is open;
		/// returns the dialog's result and how many steps ran before it closed.
		/// </summary>
		private static DialogResult ShowAndDo(Form f, ThreadStart[] steps, out int ran)
		{
			int done = 0;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				if (done == steps.Length)
				{
					timer.Stop();
					f.DialogResult = DialogResult.Abort;
					return;
				}
				timer.Stop();
				steps[done++]();
				timer.Start();
			};
			f.Shown += delegate { timer.Start(); };
			DialogResult result = f.ShowDialog();
			timer.Stop();
			timer.Dispose();
			ran = done;
			return result;
		}

		private static void Type(Form f, string name, string text)
		{
			Ui.Find<TextBox>(f, name).Text = text;
		}

		[Fact]
		public void PasswordMismatchIsRefusedAndTheDialogStaysForTheCorrection()
		{
			frmPromjenaLozinke f = new frmPromjenaLozinke(frmPromjenaLozinke.FormType.User);
			MessageBoxes[] shown = new MessageBoxes[1];
			int ran;
			DialogResult result = ShowAndDo(f, new ThreadStart[] {
				delegate
				{
					Type(f, "txtOld", "admin");
					Type(f, "txtNew", "nova");
					Type(f, "txtConfirm", "novo");
					shown[0] = MessageBoxes.Answer("OK", delegate { Ui.Click(f, "btnOK"); });
				},
				delegate
				{
					Type(f, "txtConfirm", "nova");
					Ui.Click(f, "btnOK");
				} }, out ran);

			Assert.Equal("Nova lozinka i potvrda se ne podudaraju.", shown[0].AllText);
			Assert.Equal(2, ran);
			Assert.Equal(DialogResult.OK, result);
			Assert.Equal("admin", f.OldPassword);
			Assert.Equal("nova", f.Password);
			f.Dispose();
		}

		[Fact]
		public void NewUserWithoutMainRoleIsRefusedAndTheDialogStaysForTheCorrection()
		{
			frmNoviKorisnik f = new frmNoviKorisnik(new string[] { "Administratori", "Urednici" });
			MessageBoxes[] shown = new MessageBoxes[1];
			int ran;
			DialogResult result = ShowAndDo(f, new ThreadStart[] {
				delegate
				{
					Type(f, "txtLogin", "ana");
					Type(f, "txtPassword", "tajna");
					Type(f, "txtConfirm", "tajna");
					shown[0] = MessageBoxes.Answer("OK", delegate { Ui.Click(f, "btnOK"); });
				},
				delegate
				{
					Ui.Find<ComboBox>(f, "cmbMainRole").SelectedItem = "Urednici";
					Ui.Click(f, "btnOK");
				} }, out ran);

			Assert.Equal("Odaberite glavnu ulogu.", shown[0].AllText);
			Assert.Equal(2, ran);
			Assert.Equal(DialogResult.OK, result);
			Assert.Equal("Urednici", f.MainRole);
			f.Dispose();
		}
	}
}
