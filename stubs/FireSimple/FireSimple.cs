// Stands in for FireSimple.exe, the simple player that BelveTro.UI.ExternalPlayer starts
// beside the program with the name of a file holding three lines: the path of the song, its
// title and its performer. Sound output is a device and is not rebuilt: this program plays
// nothing. It reads the request, says what it was asked to play, and adds the request as a
// line (path, title, performer, separated by tabs) to FireSimple.log beside itself.
using System;
using System.IO;

namespace FireSimple
{
	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1 || !File.Exists(args[0]))
			{
				Console.Error.WriteLine("FireSimple: no request file given");
				return 1;
			}
			string[] lines = File.ReadAllLines(args[0], System.Text.Encoding.Default);
			string path = lines.Length > 0 ? lines[0] : "";
			string title = lines.Length > 1 ? lines[1] : "";
			string author = lines.Length > 2 ? lines[2] : "";

			Console.WriteLine("FireSimple: asked to play \"" + title + "\" - \"" + author + "\" (" + path + ")");
			string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FireSimple.log");
			File.AppendAllText(log, path + "\t" + title + "\t" + author + Environment.NewLine);
			return 0;
		}
	}
}
