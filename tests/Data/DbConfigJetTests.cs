using System;
using BelveTro.Common;
using Xunit;

namespace Tests.Data
{
	public class DbConfigJetTests
	{
		[Fact]
		public void ReadsTheDatabaseVersionOfTheShippedSchema()
		{
			using(TestDatabase db = new TestDatabase())
			{
				Assert.Equal(1, (int)new DbConfigJet(db.Connection).GetValue("db_version", typeof(int)));
			}
		}

		/// <summary>
		/// frmMain.Main reads the version as (int)GetValue("db_version", typeof(int)) and starts
		/// only on 1: another version reads as that number, a missing one throws on the cast.
		/// </summary>
		[Fact]
		public void AnotherOrMissingVersionIsNotOne()
		{
			using(TestDatabase db = new TestDatabase())
			{
				DbConfigJet config = new DbConfigJet(db.Connection);
				config["db_version"] = "2";
				Assert.Equal(2, (int)config.GetValue("db_version", typeof(int)));

				db.Execute("DELETE FROM SYSTEM_PARAMETERS WHERE ParamKey = 'db_version'");
				Assert.Throws<NullReferenceException>(() => (int)config.GetValue("db_version", typeof(int)));
			}
		}
	}
}
