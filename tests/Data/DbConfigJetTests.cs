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
	}
}
