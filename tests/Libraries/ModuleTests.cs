/*
 * Checks that ModuleManager loads a plug-in module from the assemblies in the working folder only
 * for a logged-on user who holds every key named in the module's attributes. It also checks that
 * the manager hands out and recognises the module's form, and that it passes a company change on
 * to the module's controller. The first test copies this test assembly into a folder under the
 * shared SQL Server session's folder and makes that the working folder; a finally block puts the
 * old working folder back. The second test registers view-refresh handlers in the manager's static
 * registry and checks that a refresh reaches only the handlers of the view it names.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using BelveTro;
using Infragistics.Win.UltraWinToolbars;
using Modules;
using Xunit;

namespace Tests.Libraries
{
	/// <summary>
	/// A plug-in module as a module assembly carries it: its name, the keys a user needs for it,
	/// its main form and its controller.
	/// </summary>
	[ModuleName("Statistika"), ModuleKey("stat_view", "stat_export")]
	public class StatistikaModule : ModuleBase
	{
		/// <summary>
		/// Static, so company IDs passed to any instance of the module stay visible to the test;
		/// entries pile up across the process.
		/// </summary>
		public static ArrayList Companies = new ArrayList();
		private ModuleController _controller;

		public override Form CreateMainForm()
		{
			Form form = new Form();
			form.Text = "Statistika";
			return form;
		}

		public override bool InitModule(ModuleInitParams InitParams)
		{
			_controller = new ModuleController();
			// Every company change raised through the controller appends its ID to Companies,
			// which is how the test sees that ModuleManager.CompanyChanged reaches the module.
			_controller.CompanyChangedEvent += delegate(int companyID) { Companies.Add(companyID); };
			return true;
		}

		public override bool HasMainForm
		{
			get { return true; }
		}

		public override PopupMenuTool MainMenu
		{
			get { return null; }
		}

		public override ModuleController Controller
		{
			get { return _controller; }
		}
	}

	/// <summary>
	/// ModuleManager: the modules of the *.dll files in the working folder, each loaded only for a
	/// user who holds its keys (BelveTro.Context.User); their forms, and the messages it passes on.
	/// </summary>
	public class ModuleTests
	{
		[Fact]
		public void AModuleIsLoadedOnlyForAUserWhoHoldsAllItsKeys()
		{
			SqlServerSession.Open();
			// analiticar holds both keys of the ModuleKey attribute and pripravnik only stat_view,
			// so the two logons differ only in the stat_export key.
			SqlServerSession.AddUser("analiticar", "a", "stat_view", "stat_export");
			SqlServerSession.AddUser("pripravnik", "p", "stat_view");
			string folder = Path.Combine(SqlServerSession.Folder, "moduli");
			Directory.CreateDirectory(folder);
			// This assembly declares StatistikaModule, so copying it into the folder under a .dll
			// name makes that module available to the manager.
			File.Copy(typeof(StatistikaModule).Assembly.Location, Path.Combine(folder, "Tests.dll"));
			string current = Environment.CurrentDirectory;
			try
			{
				// The working folder is process-wide, so it is changed inside the try to make sure
				// the finally block restores it even when an assertion fails.
				Environment.CurrentDirectory = folder;

				Context.User.Logon("pripravnik", "p");
				// Holding one of the two keys is not enough, so no module is listed.
				Assert.Empty(new ModuleManager().Modules);

				Context.User.Logon("analiticar", "a");
				ModuleManager manager = new ModuleManager();
				IModule[] modules = manager.Modules;
				Assert.Equal("Statistika", Assert.Single(modules).ModuleName);
				Form form = manager.GetModuleForm("Statistika");
				Assert.Equal("Statistika", form.Text);
				// A second request returns the same form object, not a new one.
				Assert.Same(form, manager.GetModuleForm("Statistika"));
				Assert.Equal("Statistika", manager.NameFromForm(form));
				// An unknown module name gives null rather than an exception.
				Assert.Null(manager.GetModuleForm("Prodaja"));

				manager.CompanyChanged(12);
				// Reads the last entry because Companies is static and may already hold IDs from
				// earlier calls.
				Assert.Equal(12, StatistikaModule.Companies[StatistikaModule.Companies.Count - 1]);
			}
			finally
			{
				Environment.CurrentDirectory = current;
			}
		}

		[Fact]
		public void AViewRefreshReachesEveryHandlerRegisteredForThatView()
		{
			ArrayList calls = new ArrayList();
			// Registration is static and stays for the process; both handlers registered under the
			// same view name are kept.
			ModuleManager.RegisterViewRefresh("Playlista", delegate(string view, object p) { calls.Add("1:" + view + p); });
			ModuleManager.RegisterViewRefresh("Playlista", delegate(string view, object p) { calls.Add("2:" + view + p); });
			ModuleManager.RegisterViewRefresh("Arhiva", delegate(string view, object p) { calls.Add("3:" + view + p); });

			ModuleManager.RefreshModuleView("Playlista", 7);
			// Refreshing a view that has no handlers calls nothing and does not throw.
			ModuleManager.RefreshModuleView("Nepoznata", 8);

			// The handlers run in registration order and get the view name and the parameter; the
			// Arhiva handler is not called.
			Assert.Equal(new object[] { "1:Playlista7", "2:Playlista7" }, calls.ToArray());
		}
	}
}
