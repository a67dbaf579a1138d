/*
 * Checks Context after SqlServerSession.Open: one shared open connection, the application role
 * recorded in APPROLE_LOG, LogonUser asking again through LoginForm until a logon succeeds or is
 * cancelled, and UserConfig following whoever is logged on. The dialogs are answered by Gui.Step
 * delegates that Gui.Run applies in order. Each step first records the login the dialog showed, so
 * the tests can check what was prefilled.
 */
extern alias sysdata;
using System;
using System.Collections;
using sysdata::System.Data;
using System.Windows.Forms;
using BelveTro;
using BelveTro.Common;
using Xunit;

namespace Tests.Libraries
{
	/// <summary>
	/// BelveTro.Context, the SQL Server session: the connection named by the configuration file,
	/// the application role, the login dialog loop and the settings of the logged-on user.
	/// </summary>
	public class ContextTests
	{
		/// <summary>
		/// A user at the login dialog: the login it showed is noted, then a login and password
		/// are typed and OK pressed.
		/// </summary>
		private static Gui.Step LogIn(ArrayList shown, string login, string password)
		{
			return delegate(Form dialog)
			{
				LoginForm form = Assert.IsType<LoginForm>(dialog);
				shown.Add(form.txtLogin.Text);
				form.txtLogin.Text = login;
				form.txtPassword.Text = password;
				form.AcceptButton.PerformClick();
			};
		}

		private static Gui.Step GiveUp(ArrayList shown)
		{
			return delegate(Form dialog)
			{
				LoginForm form = Assert.IsType<LoginForm>(dialog);
				shown.Add(form.txtLogin.Text);
				// Pressing Cancel ends the loop, and LogonUser then returns false.
				form.CancelButton.PerformClick();
			};
		}

		[Fact]
		public void TheConnectionIsTheDatabaseOfTheConfigFileUnderTheApplicationRole()
		{
			SqlServerSession.Open();

			Assert.Equal(ConnectionState.Open, Context.Connection.State);
			Assert.Same(Context.Connection, Context.Connection);
			// The role name and its password must appear in APPROLE_LOG at least once.
			Assert.NotEqual(0L, SqlServerSession.Scalar("SELECT COUNT(*) FROM APPROLE_LOG WHERE RoleName = @p0 AND Password = @p1",
				SqlServerSession.AppRole, SqlServerSession.AppRolePassword));
		}

		[Fact]
		public void LogonUserAsksAgainAfterABadPasswordWithTheNameFilledIn()
		{
			SqlServerSession.Open();
			int userID = SqlServerSession.AddUser("urednik", "Lozinka1");

			bool loggedOn = false;
			ArrayList prefilled = new ArrayList();
			// The first attempt has the password in the wrong case and fails. One message
			// mentioning "Lozinka" is shown, and the dialog comes back with "urednik" filled in;
			// the second attempt succeeds.
			Dialogs dialogs = Gui.Run(delegate { loggedOn = Context.LogonUser(); }, new string[0],
				LogIn(prefilled, "urednik", "lozinka1"), LogIn(prefilled, "urednik", "Lozinka1"));

			Assert.True(loggedOn);
			Assert.Equal(BelveTro.User.User.UserStatus.UserOK, Context.User.Status);
			Assert.Equal(userID, Context.User.UserID);
			Assert.Equal(new object[] { "", "urednik" }, prefilled.ToArray());
			Assert.Contains("Lozinka", (string)Assert.Single(dialogs.Texts));
		}

		[Fact]
		public void LogonUserGivesUpWhenTheDialogIsCancelledAndForgetsAnUnknownName()
		{
			SqlServerSession.Open();

			bool loggedOn = true;
			ArrayList prefilled = new ArrayList();
			// For an unknown login the message contains "ne postoji", and the next dialog starts
			// with an empty name.
			Dialogs dialogs = Gui.Run(delegate { loggedOn = Context.LogonUser(); }, new string[0],
				LogIn(prefilled, "nitko", "nista"), GiveUp(prefilled));

			Assert.False(loggedOn);
			Assert.Equal(BelveTro.User.User.UserStatus.NoUser, Context.User.Status);
			Assert.Equal(new object[] { "", "" }, prefilled.ToArray());
			Assert.Contains("ne postoji", (string)Assert.Single(dialogs.Texts));
		}

		[Fact]
		public void EachUserHasSettingsOfHisOwn()
		{
			SqlServerSession.Open();
			SqlServerSession.AddUser("voditelj", "v");
			SqlServerSession.AddUser("tehnicar", "t");

			// Each logon switches UserConfig to that user's settings. "Raspored" reads null for
			// tehnicar until it is set there, and voditelj gets back "studio A" and 3.
			Context.User.Logon("voditelj", "v");
			Context.UserConfig.SetValue("Raspored", "studio A");
			Context.UserConfig.SetValue("Zoom", 3);

			Context.User.Logon("tehnicar", "t");
			Assert.Null(Context.UserConfig.GetValue("Raspored", typeof(string)));
			Context.UserConfig.SetValue("Raspored", "studio B");

			Context.User.Logon("voditelj", "v");
			Assert.Equal("studio A", Context.UserConfig.GetValue("Raspored", typeof(string)));
			Assert.Equal(3, Context.UserConfig["Zoom", typeof(int)]);
		}
	}
}
