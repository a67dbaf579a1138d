// Stands in for FireScan.exe, the music scanner that the demo installer's SetupForm starts in the
// install folder with the folder to scan as its argument, waiting until it exits. Scanning is not
// rebuilt: this program reads nothing. It says which folder it was asked to scan and adds the
// folder as a line to FireScan.log beside itself.
using System;
using System.IO;

namespace FireScan
{
	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("FireScan: give one folder to scan");
				return 1;
			}
			Console.WriteLine("FireScan: asked to scan " + args[0]);
			string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FireScan.log");
			File.AppendAllText(log, args[0] + Environment.NewLine);
			return 0;
		}
	}
}
