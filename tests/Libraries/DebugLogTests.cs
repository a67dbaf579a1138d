using System;
using System.IO;
using BelveTro.Common;
using Xunit;

namespace Tests.Libraries
{
	/// <summary>
	/// The debug log: lines are appended, each with its time, to the file named in LogPath; with
	/// no file named nothing is written.
	/// </summary>
	public class DebugLogTests
	{
		[Fact]
		public void LinesAreAppendedToTheNamedFileOnly()
		{
			string file = Path.GetTempFileName();
			try
			{
				DebugLogWriterClass.LogPath = null;
				DebugLogWriterClass.WriteDebugLog("nikamo");
				DebugLogWriterClass.LogPath = file;
				DebugLogWriterClass.WriteDebugLog("prvi");
				DebugLogWriterClass.WriteDebugLog("drugi");

				string[] lines = File.ReadAllLines(file);
				Assert.Equal(2, lines.Length);
				Assert.EndsWith(": prvi", lines[0]);
				Assert.EndsWith(": drugi", lines[1]);
			}
			finally
			{
				DebugLogWriterClass.LogPath = null;
				File.Delete(file);
			}
		}
	}
}
