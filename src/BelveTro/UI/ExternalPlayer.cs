/*
 * Writes the path, title and author one per line to a new temp file in the system ANSI encoding.
 * Then starts FireSimple.exe from the application folder, minimized, with that file name as its
 * argument, and does not wait for it.
 */
using System.Diagnostics;

namespace BelveTro.UI
{
	public class ExternalPlayer
	{
		public ExternalPlayer()
		{
		}

		public void Play(string PathName, string Title, string Author)
		{
			string PipeName=System.IO.Path.GetTempFileName();
			System.IO.StreamWriter sw=new System.IO.StreamWriter(PipeName,false,System.Text.Encoding.Default);

			sw.WriteLine(PathName);
			sw.WriteLine(Title);
			sw.WriteLine(Author);

			sw.Close();

			Process p=new Process();
			p.StartInfo.FileName=System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath,"FireSimple.exe");
			p.StartInfo.Arguments=PipeName;
			p.StartInfo.WindowStyle=ProcessWindowStyle.Minimized;
			p.Start();

		}
	}
}
