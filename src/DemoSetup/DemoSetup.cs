// Does an installer host's part for the demo installer (BelveTroDemo.DemoInstall), since Mono's
// installutil sets no Context: it lays out the install folder as the setup copies it (the
// folders the installer writes into, the demo's Audio folder and FireScan.exe), gives
// DemoInstall an InstallContext whose "assemblypath" is the installer assembly in that folder,
// and calls Install or Uninstall. The database <folder>/Database/BelveTro.mdb is made
// beforehand with Database/create-db.sh.
//   mono DemoSetup.exe install|uninstall <install folder>
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using BelveTroDemo;

namespace DemoSetup
{
	public class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if(args.Length != 2 || (args[0] != "install" && args[0] != "uninstall"))
			{
				Console.Error.WriteLine("usage: DemoSetup.exe install|uninstall <install folder>");
				return 2;
			}
			string folder = Path.GetFullPath(args[1]);

			DemoInstall installer = new DemoInstall();
			installer.Context = new InstallContext();
			installer.Context.Parameters["assemblypath"] = Path.Combine(folder, Path.GetFileName(typeof(DemoInstall).Assembly.Location));

			if(args[0] == "uninstall")
			{
				installer.Uninstall(new Hashtable());
				return 0;
			}

			string database = Path.Combine(folder, "Database", "BelveTro.mdb");
			if(!File.Exists(database))
			{
				Console.Error.WriteLine("Make the database first: Database/create-db.sh " + database);
				return 1;
			}
			Directory.CreateDirectory(Path.Combine(folder, "FireOpsII"));
			Directory.CreateDirectory(Path.Combine(folder, "OnAir", "Lists"));
			Directory.CreateDirectory(Path.Combine(folder, "OnAir", "Jingles"));
			Directory.CreateDirectory(Path.Combine(folder, "OnAir", "Log"));
			Directory.CreateDirectory(Path.Combine(folder, "Audio"));
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FireScan.exe"), Path.Combine(folder, "FireScan.exe"), true);

			installer.Install(new Hashtable());
			return 0;
		}
	}
}
