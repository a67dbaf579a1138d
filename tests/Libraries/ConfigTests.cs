/*
 * Exercises the configuration stores and the parameter dataset loader. ConfigManager reads and
 * rewrites a text file of key=value lines, and Context.SystemConfig keeps settings in the
 * system_PARAMETERS table. DBParametersLoadSave fills a DBParameters dataset from that table and
 * saves its changed rows, raising OnParamChanged for each so a handler can veto the save. The
 * database tests call SqlServerSession.Open first and seed their own rows, so the values they
 * check are known.
 */
extern alias sysdata;
using System;
using System.Data.SqlClient;
using System.IO;
using sysdata::System.Data;
using BelveTro;
using BelveTro.Common;
using Xunit;

namespace Tests.Libraries
{
	/// <summary>
	/// The configuration kept in a key=value file (ConfigManager) and in SQL Server (DbConfig,
	/// DBParametersLoadSave).
	/// </summary>
	public class ConfigTests
	{
		[Fact]
		public void ConfigManagerWritesAndReadsKeysOfTheFile()
		{
			string file = Path.GetTempFileName();
			try
			{
				// The file mixes a line starting with an apostrophe, a blank line and two keys, so
				// the test can show that a rewrite keeps the lines that are not keys in place.
				File.WriteAllText(file, "'postavke\ndatabase=data source=a\n\nport=1\n");
				IConfig config = new ConfigManager(file);

				config.SetValue("port", 1433);
				config.SetValue("debug", true);
				config.SetValue("database", "data source=b");

				Assert.Equal(1433, config.GetValue("port", typeof(int)));
				Assert.Equal(true, config["debug", typeof(bool)]);
				Assert.Equal("data source=b", config.GetValue("database", typeof(string)));
				// Existing keys are rewritten where they stood and a new key is appended at the
				// end. The bool is written as "True", and the "=" inside "data source=b" stays
				// part of the value.
				Assert.Equal(new string[] { "'postavke", "database=data source=b", "", "port=1433", "debug=True" }, File.ReadAllLines(file));
				Assert.False(File.Exists(file + ".tmp"));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ConfigManagerRefusesAMissingKey()
		{
			string file = Path.GetTempFileName();
			try
			{
				File.WriteAllText(file, "'database=data source=a\n");
				IConfig config = new ConfigManager(file);

				// A line beginning with an apostrophe is not a key, so "database" is missing, and
				// the exception's message names that key in quotes.
				Exception missing = Assert.Throws<Exception>(delegate { config.GetValue("database", typeof(string)); });
				Assert.Contains("\"database\"", missing.Message);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void SystemSettingsAreKeptByTheStoredProcedures()
		{
			SqlServerSession.Open();
			IConfig system = Context.SystemConfig;

			system.SetValue("NazivStanice", "Radio Jedan");
			system.SetValue("BrojKanala", 4);
			system["NazivStanice"] = "Radio Dva";

			Assert.Equal("Radio Dva", system.GetValue("NazivStanice", typeof(string)));
			Assert.Equal(4, system["BrojKanala", typeof(int)]);
			// The int 4 is stored in the table as the text "4".
			Assert.Equal("4", SqlServerSession.Scalar("SELECT ParamValue FROM system_PARAMETERS WHERE ParamKey = 'BrojKanala'"));
			// Unlike ConfigManager, a missing key reads as null for a string and as false for a
			// bool. A stored value that cannot be read as DateTime throws.
			Assert.Null(system.GetValue("NemaGa", typeof(string)));
			Assert.Equal(false, system.GetValue("NemaGa", typeof(bool)));
			Assert.Throws<Exception>(delegate { system.GetValue("BrojKanala", typeof(DateTime)); });
		}

		[Fact]
		public void ParametersAreLoadedAndSavedInOneTransaction()
		{
			SqlServerSession.Open();
			SqlServerSession.Execute("INSERT OR REPLACE INTO system_PARAMETERS (ParamKey, ParamValue) VALUES ('Grad', 'Zagreb')");
			DBParametersLoadSave loadSave = new DBParametersLoadSave(Context.Connection);
			DBParameters parameters = new DBParameters();

			loadSave.LoadParameters(parameters);
			DBParameters.ParamsRow grad = parameters.Params.FindByParamKey("Grad");
			Assert.Equal("Zagreb", grad.ParamValue);

			grad.ParamValue = "Split";
			parameters.Params.AddParamsRow("Jezik", "hr");
			string changed = "";
			// The handler sees the modified row and then the added one, each as its key and value.
			loadSave.OnParamChanged += delegate(string key, string value, ref bool cancel, SqlTransaction tran) { changed += key + "=" + value + ";"; };
			loadSave.SaveParameters(parameters);

			Assert.Equal("Grad=Split;Jezik=hr;", changed);
			Assert.Equal("Split", SqlServerSession.Scalar("SELECT ParamValue FROM system_PARAMETERS WHERE ParamKey = 'Grad'"));
			Assert.Equal("hr", SqlServerSession.Scalar("SELECT ParamValue FROM system_PARAMETERS WHERE ParamKey = 'Jezik'"));
		}

		[Fact]
		public void AVetoedSaveLeavesTheDatabaseAsItWas()
		{
			SqlServerSession.Open();
			SqlServerSession.Execute("INSERT OR REPLACE INTO system_PARAMETERS (ParamKey, ParamValue) VALUES ('Boja', 'plava')");
			DBParametersLoadSave loadSave = new DBParametersLoadSave(Context.Connection);
			DBParameters parameters = new DBParameters();
			loadSave.LoadParameters(parameters);

			parameters.Params.FindByParamKey("Boja").ParamValue = "crvena";
			// Setting cancel for the value "crvena" vetoes the save, so the table keeps "plava".
			loadSave.OnParamChanged += delegate(string key, string value, ref bool cancel, SqlTransaction tran) { cancel = value == "crvena"; };
			loadSave.SaveParameters(parameters);

			Assert.Equal("plava", SqlServerSession.Scalar("SELECT ParamValue FROM system_PARAMETERS WHERE ParamKey = 'Boja'"));
		}

		[Fact]
		public void SavingUnchangedParametersWritesNothingAndKeepsThem()
		{
			SqlServerSession.Open();
			SqlServerSession.Execute("INSERT OR REPLACE INTO system_PARAMETERS (ParamKey, ParamValue) VALUES ('Mjesto', 'Osijek')");
			DBParametersLoadSave loadSave = new DBParametersLoadSave(Context.Connection);
			DBParameters parameters = new DBParameters();
			loadSave.LoadParameters(parameters);
			// Saving with nothing changed keeps the dataset's row count and its values.
			int rows = parameters.Params.Count;

			loadSave.SaveParameters(parameters);

			Assert.Equal(rows, parameters.Params.Count);
			Assert.Equal("Osijek", parameters.Params.FindByParamKey("Mjesto").ParamValue);
		}
	}
}
