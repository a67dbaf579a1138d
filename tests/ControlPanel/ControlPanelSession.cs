extern alias cp;
extern alias sysdata;

using System;
using System.Collections;
using sysdata::System.Data;
using System.IO;
using System.Windows.Forms;
using cp::BelveTro.ControlPanel;
using Tests.Data;

namespace Tests.ControlPanel
{
	/// <summary>
	/// The Control Panel's settings as ControlPanelMainForm handles them: written to the registry
	/// (HKLM\SOFTWARE\BelveTro, set aside and put back by InstallRegistry) and to the three .cfg
	/// files beside the program by DataAccess.SaveSettings, loaded by LoadSettings, FillValues
	/// and LoadCategories (a database with the categories 1 Pop, 2 Rock, 3 Jazz), and a page
	/// shown in the main form's place with the data merged in, then taken back and saved as OK
	/// does. Dispose removes what it wrote and puts back .cfg files that were there before.
	/// </summary>
	internal class ControlPanelSession : IDisposable
	{
		private static readonly string[] CfgFiles = { "filesubstitutions.cfg", "songlist.cfg", "spotlist.cfg" };

		public dsSettings Settings;
		public dsValues Values;
		public readonly TestDatabase Database;
		private readonly InstallRegistry _registry;
		private readonly Hashtable _cfgBefore = new Hashtable();
		private readonly DataAccess _da = new DataAccess();
		private Form _host;
		private Label _place;

		/// <summary>
		/// Saves settings that fill every column (what the installer leaves), changed by seed,
		/// and loads them back.
		/// </summary>
		public ControlPanelSession(Action<dsSettings> seed)
		{
			// As MainForm.Main does before the first form.
			Components.FormatPainter.FormatSettings.ThemeName = "ControlPanel";

			_registry = new InstallRegistry();
			Database = new TestDatabase();
			Database.Execute("INSERT INTO KATEGORIJA (KategorijaID, Naziv) VALUES (1, 'Pop')");
			Database.Execute("INSERT INTO KATEGORIJA (KategorijaID, Naziv) VALUES (2, 'Rock')");
			Database.Execute("INSERT INTO KATEGORIJA (KategorijaID, Naziv) VALUES (3, 'Jazz')");
			foreach (string file in CfgFiles)
			{
				string path = CfgPath(file);
				if (File.Exists(path))
				{
					_cfgBefore[path] = File.ReadAllBytes(path);
					File.Delete(path);
				}
			}

			dsSettings settings = Defaults(Database.PathOf("BelveTro.mdb"));
			seed(settings);
			_da.SaveSettings(settings);
			Load();
		}

		public static string CfgPath(string file)
		{
			return Path.Combine(Application.StartupPath, file);
		}

		private static dsSettings Defaults(string database)
		{
			dsSettings settings = new dsSettings();
			foreach (DataTable table in settings.Tables)
			{
				if (table.TableName == "ReplaceDirPairs" || table.TableName == "HistorySongList" || table.TableName == "HistorySpotList")
					continue;
				for (int i = 0; i < (table.TableName == "LibraryButtons" ? 6 : 1); i++)
				{
					DataRow row = table.NewRow();
					foreach (DataColumn column in table.Columns)
					{
						if (column.DataType == typeof(string))
							row[column] = "";
						else if (column.DataType == typeof(bool))
							row[column] = false;
						else
							row[column] = 0;
					}
					table.Rows.Add(row);
				}
			}
			for (int i = 0; i < 6; i++)
				settings.LibraryButtons.Rows[i]["ButtonNo"] = i;
			settings.Audio.Rows[0]["BufferCount"] = 3;
			settings.Audio.Rows[0]["ResampleFIRLength"] = 80;
			settings.SongHistory.Rows[0]["SongHistoryInterval0"] = 1;
			settings.SongHistory.Rows[0]["SongHistoryInterval1"] = 12;
			settings.SongHistory.Rows[0]["SongHistoryInterval2"] = 24;
			settings.FileLocations[0].BelveTroDb = database;
			return settings;
		}

		/// <summary>
		/// As ControlPanelMainForm's Load.
		/// </summary>
		public void Load()
		{
			Settings = new dsSettings();
			Values = new dsValues();
			if (!_da.LoadSettings(Settings))
				throw new Exception("the settings did not load");
			_da.FillValues(Values);
			_da.LoadCategories(Values, Settings.FileLocations[0].BelveTroDb);
		}

		/// <summary>
		/// As a navigator click: the new page gets the data merged in and takes the main form's place.
		/// </summary>
		public T Open<T>(T page) where T : PanelBaseForm
		{
			if (_host == null)
			{
				_host = new Form();
				_host.ClientSize = new System.Drawing.Size(804, 600);
				_place = new Label();
				_place.Location = new System.Drawing.Point(168, 48);
				_place.Size = new System.Drawing.Size(622, 536);
				_host.Controls.Add(_place);
				_host.Show();
			}
			page.dsSettings.Merge(Settings);
			page.dsValues.Merge(Values);
			BelveTro.UI.FormUtils.ReplaceControl(_place, page);
			Application.DoEvents();
			return page;
		}

		/// <summary>
		/// As OK: the page's edits taken back, saved; then loaded as on the next start.
		/// </summary>
		public void Save(PanelBaseForm page)
		{
			page.UpdateData();
			Settings.Clear();
			Settings.Merge(page.dsSettings);
			Values.Clear();
			Values.Merge(page.dsValues);
			_da.SaveSettings(Settings);
			page.Close();
			Load();
		}

		public object Registry(string table, string name)
		{
			return _registry.Value(table, name);
		}

		public void Dispose()
		{
			if (_host != null)
				_host.Dispose();
			foreach (string file in CfgFiles)
				File.Delete(CfgPath(file));
			foreach (DictionaryEntry entry in _cfgBefore)
				File.WriteAllBytes((string)entry.Key, (byte[])entry.Value);
			Database.Dispose();
			_registry.Dispose();
		}
	}
}
