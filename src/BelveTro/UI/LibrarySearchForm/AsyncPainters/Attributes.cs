using System.Collections;
using System.Data.OleDb;

namespace BelveTro.UI.LibrarySearchForm.AsyncPainters
{
	/// <summary>
	/// Fills the attribute columns that the user added to the results (ColumnInfo entries with
	/// Checked set). Initialize reads the values of those attributes for every song of Query
	/// (the ID-only search); ScanItem writes a row's values: the text of a listed value, the
	/// number of a numeric one, several values joined with ", ", "" for none.
	/// </summary>
	public class Attributes : GridRowPainter
	{
		private ArrayList _columnInfo;
		private string _query;
		/// <summary>
		/// "PjesmaID:AttributeID" -> the text for the cell.
		/// </summary>
		private Hashtable _values = new Hashtable();
		/// <summary>
		/// The PjesmaIDs whose rows are filled.
		/// </summary>
		private Hashtable _painted = new Hashtable();

		public Attributes()
		{
		}

		public ArrayList ColumnInfo
		{
			get { return _columnInfo; }
			set { _columnInfo = value; }
		}

		public string Query
		{
			get { return _query; }
			set { _query = value; }
		}

		/// <summary>
		/// The IDs of the checked attributes; none when no attribute is checked.
		/// </summary>
		private ArrayList CheckedAttributeIDs()
		{
			ArrayList ids = new ArrayList();
			foreach (LibrarySearchFrm.AttributeColumnData d in _columnInfo)
			{
				if (d.Checked)
					ids.Add(d.AttributeID);
			}
			return ids;
		}

		public override void Initialize()
		{
			base.Initialize();
			_values.Clear();
			_painted.Clear();
			ArrayList ids = CheckedAttributeIDs();
			if (ids.Count == 0)
				return;

			// One parameter for each checked attribute, e.g. "?, ?" for two.
			OleDbCommand cmd = new OleDbCommand();
			string marks = "";
			foreach (int id in ids)
			{
				if (marks != "") marks += ", ";
				marks += "?";
				cmd.Parameters.AddWithValue("@AttributeID", id);
			}
			cmd.CommandText =
				"SELECT [VALUES].PjesmaID, [VALUES].AttributeID, [VALUES].IntVal, BASE_VALUES.TextVal " +
				"FROM [VALUES] LEFT JOIN BASE_VALUES ON [VALUES].EnumVal = BASE_VALUES.BaseValueID " +
				"WHERE [VALUES].AttributeID IN (" + marks + ") AND [VALUES].PjesmaID IN (" + _query + ") " +
				"ORDER BY BASE_VALUES.TextVal";
			cmd.Connection = _database;
			OleDbDataReader reader = cmd.ExecuteReader();
			while (reader.Read())
			{
				string key = reader.GetInt32(0).ToString() + ":" + reader.GetInt32(1).ToString();
				string text;
				if (!reader.IsDBNull(3))
					text = reader.GetString(3);
				else if (!reader.IsDBNull(2))
					text = reader.GetInt32(2).ToString();
				else
					continue;
				if (_values.Contains(key))
					_values[key] = (string)_values[key] + ", " + text;
				else
					_values[key] = text;
			}
			reader.Close();
			cmd.Dispose();
		}

		public override bool FindNextToScan()
		{
			if (CheckedAttributeIDs().Count == 0)
				return false;
			return base.FindNextToScan();
		}

		protected override bool IsFilled(int row)
		{
			return _painted.Contains(_grid.GetRow(row).Cells["PjesmaID"].Value);
		}

		public override void ScanItem(int row)
		{
			int pjesmaID = (int)_grid.GetRow(row).Cells["PjesmaID"].Value;
			foreach (LibrarySearchFrm.AttributeColumnData d in _columnInfo)
			{
				if (d.Checked)
				{
					string text = (string)_values[pjesmaID.ToString() + ":" + d.AttributeID.ToString()];
					_grid.GetRow(row).Cells[d.ColumnName].Value = (text == null) ? "" : text;
				}
			}
			_painted[pjesmaID] = true;
		}
	}
}
