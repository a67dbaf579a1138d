/*
 * Checks that CmdLineParser.Parse overwrites a Hashtable of defaults from /key=value switches,
 * converting each value to the type of the default under that key, and returns how many switches
 * matched a key.
 */
using System;
using System.Collections;
using BelveTro.Common;
using Xunit;

namespace Tests.Libraries
{
	/// <summary>
	/// Command-line switches /key=value read into a table of defaults, each by its default's type.
	/// </summary>
	public class CmdLineParserTests
	{
		[Fact]
		public void SwitchesReplaceTheDefaultsByType()
		{
			Hashtable parsed = new Hashtable();
			parsed["server"] = "localhost";
			parsed["port"] = 0;
			parsed["debug"] = false;
			parsed["log"] = false;
			parsed["trace"] = true;

			// Each of the five switches has a default, so the count is 5, and the value " studio2
			// " comes back trimmed.
			int count = new CmdLineParser().Parse(new string[] { "/server= studio2 ", "/port=1433", "/debug", "/log=1", "/trace=true" }, parsed);

			Assert.Equal(5, count);
			Assert.Equal("studio2", parsed["server"]);
			Assert.Equal(1433, parsed["port"]);
			Assert.Equal(true, parsed["debug"]);
			Assert.Equal(true, parsed["log"]);
			// Only 1 reads as true.
			Assert.Equal(false, parsed["trace"]);
		}

		[Fact]
		public void AKeyIsNotFoundInsideAnotherSwitch()
		{
			Hashtable parsed = new Hashtable();
			parsed["db"] = "FireStat";
			parsed["user"] = "";
			parsed["a"] = false;

			// "/database=x" counts for no key, because neither "db" nor "a" matches a part of it,
			// so the count is 1.
			int count = new CmdLineParser().Parse(new string[] { "/user=dbadmin", "/database=x" }, parsed);

			Assert.Equal(1, count);
			Assert.Equal("dbadmin", parsed["user"]);
			Assert.Equal("FireStat", parsed["db"]);
			Assert.Equal(false, parsed["a"]);
		}

		[Fact]
		public void AValuelessSwitchMustBeABool()
		{
			Hashtable parsed = new Hashtable();
			parsed["port"] = 0;

			// With no value, a non-bool default throws Exception, and a value that cannot be
			// converted throws FormatException.
			Assert.Throws<Exception>(delegate { new CmdLineParser().Parse(new string[] { "/port" }, parsed); });
			Assert.Throws<FormatException>(delegate { new CmdLineParser().Parse(new string[] { "/port=abc" }, parsed); });
		}
	}
}
