/*
 * Builds a panel of per-attribute search filters from attribute tables read over an OLE DB
 * connection, and turns the ticked filters into a SQL query over LIBRARY. Setting Database fills
 * the AttributeInfo tables and adds a hidden editor control and a checkbox that shows it for each
 * attribute. The editor and its checkbox are linked only by the names "attrib<id>" and
 * "cbAttrib<id>". SearchParameters writes the ticked editors out as "id:param;id:param".
 * QueryString and QueryStringIDOnly parse that string back and add a joined VALUES alias and WHERE
 * terms per attribute through the shared _WholeFROM and _WholeWHERE fields.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Common;
using System.Globalization;
namespace BelveTro.UI
{
	public class AttribSearch : UserControl
	{
		/// <summary>
		/// Editor kinds chosen by GetAttributeType; Unknown gets a plain Label and contributes no
		/// SQL.
		/// </summary>
		private enum AttributeType
		{
			Unknown,
			SimpleNumber,
			LookupText,
			LookupTextMultiple
		}
		private System.ComponentModel.IContainer components = null;
		private OleDbConnection _Database;
		private System.Windows.Forms.ToolTip toolTip;
		private AttributeInfo _AttributeInfo;
		/// <summary>
		/// _WholeSELECT, _WholeFROM and _WholeWHERE are reset at the start of every QueryString or
		/// QueryStringIDOnly read and then appended to by the Process and Add helpers, so their
		/// contents only mean something during one such read.
		/// </summary>
		private string _WholeSELECT;
		private string _WholeFROM;
		private string _WholeWHERE;
		private bool _Locked;
		/// <summary>
		/// Optional list of AttribSearchPair; each pair adds a Like match on the named LIBRARY
		/// column to the query.
		/// </summary>
		public System.Collections.ArrayList _SearchFields;

		public AttribSearch()
		{
			InitializeComponent();
			_AttributeInfo = new AttributeInfo();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.AutoScroll = true;
			this.Name = "AttribSearch";
			this.Size = new System.Drawing.Size(236, 88);
		}
		/// <summary>
		/// Searches direct children only, by exact Name, and returns null when nothing matches;
		/// callers that use the result straight away depend on the attrib/cbAttrib pair having been
		/// created together.
		/// </summary>
		private Control FindByName(Control.ControlCollection col, string name)
		{
			foreach (Control c in col) {
				if (c.Name == name) {
					return c;
				}
			}
			return null;
		}
		private void checkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The checkbox Tag holds the AttributeID, so ticking cbAttrib5 shows the control named
			// attrib5.
			FindByName(this.Controls, "attrib" + ((CheckBox)sender).Tag.ToString()).Visible = ((CheckBox)sender).Checked;
		}
		/// <summary>
		/// AttrTypeID 0 with neither Multiple nor Fixed is a number range; a non-zero type that is
		/// Fixed is a lookup, multiple or single according to Multiple; any other mix is Unknown.
		/// E.g. AttrTypeID 3, Fixed true, Multiple false gives LookupText.
		/// </summary>
		private AttribSearch.AttributeType GetAttributeType(AttributeInfo.ATTRIBUTESRow r)
		{
			if (r.AttrTypeID == 0) {
				if ((r.Multiple == false) && (r.Fixed == false)) {
					return AttribSearch.AttributeType.SimpleNumber;
				} else {
					return AttribSearch.AttributeType.Unknown;
				}
			} else if ((r.Fixed == true) && (r.Multiple == true)) {
				return AttribSearch.AttributeType.LookupTextMultiple;
			} else if ((r.Fixed == true) && (r.Multiple == false)) {
				return AttribSearch.AttributeType.LookupText;
			} else {
				return AttribSearch.AttributeType.Unknown;
			}
		}
		public OleDbConnection Database {
			get { return _Database; }
			set {
				// Clearing happens before the null check, so assigning null also drops the old
				// tables and controls.
				_AttributeInfo.Clear();
				this.Controls.Clear();
				if (value != null) {
					try {
						OleDbDataAdapter da = new OleDbDataAdapter();
						string sSQL = "SELECT * FROM ATTRIBUTE_TYPE";
						da.SelectCommand = new OleDbCommand(sSQL, value);
						da.Fill(_AttributeInfo.ATTRIBUTE_TYPE);
						sSQL = "SELECT * FROM ATTRIBUTES";
						da.SelectCommand = new OleDbCommand(sSQL, value);
						da.Fill(_AttributeInfo.ATTRIBUTES);
						sSQL = "SELECT * FROM BASE_VALUES";
						da.SelectCommand = new OleDbCommand(sSQL, value);
						da.Fill(_AttributeInfo.BASE_VALUES);
						// Each attribute adds two controls, so TabIndex counts down from twice the
						// attribute count; e.g. 3 attributes use 6 down to 1.
						int i = _AttributeInfo.ATTRIBUTES.Count * 2;
						bool grayed = false;
						// With Dock Top, a control added later is placed above the earlier ones.
						// Adding in descending AttributeID order therefore puts the lowest ID at
						// the top, with each checkbox above its editor.
						foreach (AttributeInfo.ATTRIBUTESRow row in _AttributeInfo.ATTRIBUTES.Select("", "AttributeID DESC")) {
							Control ctrl = null;
							switch (GetAttributeType(row)) {
								case AttribSearch.AttributeType.SimpleNumber:
									ctrl = new BelveTro.UI.NumericRangeAS();
									break;
								case AttribSearch.AttributeType.LookupTextMultiple:
									FieldPickerMultipleAS listMul = new BelveTro.UI.FieldPickerMultipleAS();
									listMul.SetFieldData(_AttributeInfo.BASE_VALUES, row.AttributeID);
									ctrl = listMul;
									break;
								case AttribSearch.AttributeType.LookupText:
									FieldPickerAS list = new BelveTro.UI.FieldPickerAS();
									list.SetFieldData(_AttributeInfo.BASE_VALUES, row.AttributeID);
									ctrl = list;
									break;
								default:
									ctrl = new System.Windows.Forms.Label();
									ctrl.Text = "ne prepoznajem tip atributa!";
									break;
							}
							// This name is how the checkbox handler, SearchParameters and Locked
							// find the editor for an attribute.
							ctrl.Name = "attrib" + row.AttributeID.ToString();
							ctrl.TabIndex = i--;
                            ctrl.Dock = DockStyle.Top;
                            // Editors start hidden; checkBox_CheckedChanged shows one when its
                            // checkbox is ticked.
                            ctrl.Visible = false;
							// grayed flips once per attribute, so every second checkbox-and-editor
							// pair gets a WhiteSmoke background.
							if (grayed) { ctrl.BackColor = Color.WhiteSmoke; }
							this.Controls.Add(ctrl);

							CheckBox cb = new CheckBox();
							cb.Dock = DockStyle.Top;
							cb.Name = "cbAttrib" + row.AttributeID.ToString();
							cb.Size = new System.Drawing.Size(236, 20);
							cb.TabIndex = i--;
							cb.Text = row.Name;
							cb.FlatStyle = FlatStyle.System;
							cb.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
							// Tag carries the AttributeID that is later turned into "attrib" + Tag
							// to reach the editor.
							cb.Tag = row.AttributeID;
							toolTip.SetToolTip(cb, row.Description);
							if (grayed) { cb.BackColor = Color.WhiteSmoke; }
							this.Controls.Add(cb);
							grayed = !grayed;
						}
					} catch (System.Exception e) {
						System.Windows.Forms.Label newCtrl;
						newCtrl = new System.Windows.Forms.Label();
						newCtrl.Dock = DockStyle.Fill;
						newCtrl.Text = "Baza ne odgovara\n" + e.ToString();
						this.Controls.Add(newCtrl);
					}
				} else {
					System.Windows.Forms.Label newCtrl;
					newCtrl = new System.Windows.Forms.Label();
					newCtrl.Dock = DockStyle.Fill;
					newCtrl.Text = "Baza nije postavljenja!";
					this.Controls.Add(newCtrl);
				}
				// Stored on the failure path too, so the query properties still run even when no
				// editors were built.
				_Database = value;
			}
		}
		/// <summary>
		/// Each ticked checkbox adds "id:param;" in Controls order, e.g. "7:5,10;3:!12". The
		/// trailing ';' is removed, and the result is an empty string when nothing is ticked.
		/// </summary>
		public string SearchParameters {
			get {
				string sOut = "";
				foreach (Control c in Controls) {
					if ((c.GetType() == typeof(System.Windows.Forms.CheckBox)) && ((CheckBox)c).Checked) {
						try {
							IAttribSearchChild s = (IAttribSearchChild)FindByName(Controls, "attrib" + c.Tag.ToString());
							sOut += c.Tag.ToString() + ":" + s.SearchParam + ";";
						} catch (InvalidCastException er) {
							er.ToString();
						}
					}
				}
				if (sOut.Length > 0) {
					sOut = sOut.Remove(sOut.Length - 1, 1);
				}
				return sOut;
			}
			// First unticks and hides every ticked pair, then for each "id:param" piece hands
			// param to the matching editor, shows it and ticks its checkbox. Pieces with no editor
			// of that name, such as the one from an empty string, are ignored.
			set {
				this.SuspendLayout();
				foreach (Control c in Controls) {
					if ((c.GetType() == typeof(System.Windows.Forms.CheckBox)) && ((CheckBox)c).Checked) {
						((CheckBox)c).Checked = false;
						FindByName(Controls, "attrib" + c.Tag.ToString()).Visible = false;
					}
				}
				string s = value;
				foreach (string t in s.Split(';')) {
					// The limit of 2 keeps any further ':' inside the param part.
					string[] p = t.Split(new char[] { ':' }, 2);
					System.Windows.Forms.Control ctrl2;
					ctrl2 = FindByName(Controls, "attrib" + p[0]);
					if (ctrl2 != null) {
						IAttribSearchChild pa = (IAttribSearchChild)ctrl2;
						pa.SearchParam = p[1];
						ctrl2.Visible = true;
						((CheckBox)FindByName(this.Controls, "cbAttrib" + p[0])).Checked = true;
					}
				}
				this.ResumeLayout(true);
			}
		}
		/// <summary>
		/// Adds one Like term per SearchFields pair and, for each ticked attribute, a join and
		/// conditions chosen by its type. It then assembles SELECT DISTINCT ... FROM ... with WHERE
		/// only when a condition exists. DISTINCT collapses the repeated LIBRARY rows that a join
		/// produces when a song has several matching VALUES rows.
		/// </summary>
		public string QueryString {
			get {
				if (_Database == null) {
					return null;
				}
				_WholeSELECT = "LIBRARY.Naziv, LIBRARY.Autor, LIBRARY.Duzina, LIBRARY.DuzinaMsec, LIBRARY.PjesmaID, LIBRARY.StartCue, LIBRARY.Datum ";
				_WholeFROM = "LIBRARY ";
				_WholeWHERE = "";
				if (_SearchFields != null) {
					foreach (AttribSearchPair s in _SearchFields) {
						// EscapeText doubles any double quote so the value stays inside the
						// double-quoted literal.
						AddWithAnd("((LIBRARY." + s.Field + ") Like \"%%" + EscapeText(s.Value) + "%%\")");
					}
				}
				// SearchParameters is recomputed from the live checkboxes on each read, so the
				// query reflects the current UI state.
				if (SearchParameters != "") {
					foreach (string s in SearchParameters.Split(';')) {
						string[] p = s.Split(':');	// p[0] = id // p[1] = vrij. stringovi oddvojeni ,
						int attrID = int.Parse(p[0]);
						// Takes the first ATTRIBUTES row with this ID; the IDs here come from
						// checkbox Tags built from those same rows.
						AttributeInfo.ATTRIBUTESRow R = (AttributeInfo.ATTRIBUTESRow)_AttributeInfo.ATTRIBUTES.Select("AttributeID=" + attrID.ToString(), "")[0];
						switch (GetAttributeType(R)) {
							case AttribSearch.AttributeType.SimpleNumber:
								ProcessSQLForSimpleNumber(attrID, p[1]);
								break;
							case AttribSearch.AttributeType.LookupTextMultiple:
								ProcessSQLForLookupTextMultiple(attrID, p[1]);
								break;
							case AttribSearch.AttributeType.LookupText:
								ProcessSQLForLookupText(attrID, p[1]);
								break;
							default:
								break;
						}
					}
				}
				string sOut = "SELECT DISTINCT " + _WholeSELECT + " FROM " + _WholeFROM;
				if (_WholeWHERE != "") {
					sOut += " WHERE " + _WholeWHERE;
				}
				return sOut;
			}
		}

		/// <summary>
		/// Same steps as QueryString, but selects only LIBRARY.PjesmaID. Both properties write the
		/// same scratch fields, so any change to the filter logic has to be made in both.
		/// </summary>
		public string QueryStringIDOnly {
			get {
				if (_Database == null) {
					return null;
				}
				_WholeSELECT = "LIBRARY.PjesmaID ";
				_WholeFROM = "LIBRARY ";
				_WholeWHERE = "";
				if (_SearchFields != null) {
					foreach (AttribSearchPair s in _SearchFields) {
						AddWithAnd("((LIBRARY." + s.Field + ") Like \"%%" + EscapeText(s.Value) + "%%\")");
					}
				}
				if (SearchParameters != "") {
					foreach (string s in SearchParameters.Split(';')) {
						string[] p = s.Split(':');	// p[0] = id // p[1] = vrij. stringovi oddvojeni ,
						int attrID = int.Parse(p[0]);
						AttributeInfo.ATTRIBUTESRow R = (AttributeInfo.ATTRIBUTESRow)_AttributeInfo.ATTRIBUTES.Select("AttributeID=" + attrID.ToString(), "")[0];
						switch (GetAttributeType(R)) {
							case AttribSearch.AttributeType.SimpleNumber:
								ProcessSQLForSimpleNumber(attrID, p[1]);
								break;
							case AttribSearch.AttributeType.LookupTextMultiple:
								ProcessSQLForLookupTextMultiple(attrID, p[1]);
								break;
							case AttribSearch.AttributeType.LookupText:
								ProcessSQLForLookupText(attrID, p[1]);
								break;
							default:
								break;
						}
					}
				}
				string sOut = "SELECT DISTINCT " + _WholeSELECT + " FROM " + _WholeFROM;
				if (_WholeWHERE != "") {
					sOut += " WHERE " + _WholeWHERE;
				}
				return sOut;
			}
		}

		/// <summary>
		/// Null passes through; otherwise each double quote becomes two, e.g. a"b becomes a""b.
		/// </summary>
		private static string EscapeText(string text)
		{
			if (text == null) {
				return text;
			}
			return text.Replace("\"", "\"\"");
		}

		/// <summary>
		/// Round-trips through int with the invariant culture, so only plain integers reach the SQL
		/// text. E.g. " 42" becomes "42", "4a" throws FormatException, and a value outside Int32
		/// throws OverflowException.
		/// </summary>
		private static string NumberLiteral(string text)
		{
			return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// values is expected as "min,max", e.g. "5,10" or ",10"; p[1] needs the comma to be
		/// present.
		/// </summary>
		private void ProcessSQLForSimpleNumber(int attrID, string values)
		{
			string[] p = values.Split(',');
			AddOneJoin(attrID);
			// When both bounds are empty the condition is "" and AddWithAnd drops it, leaving only
			// the join, which still restricts results to songs that have a VALUES row.
			AddWithAnd(FormatQueryNumericMinMax(attrID, p[0], p[1]));
		}
		private void ProcessSQLForLookupTextMultiple(int attrID, string values)
		{
			bool ALL;
			if ((values != "") && (values[0] == '@')) {
				ALL = true;
				values = values.Remove(0, 1);
			} else {
				ALL = false;
			}
			if (!ALL) {
				AddOneJoin(attrID);
				if (values != "") {
					string[] p = values.Split(',');
					AddWithAnd(FormatQueryLookupTextEnum(attrID, p, false));
				}
			} else {
				if (values != "") {
					string[] p = values.Split(',');
					foreach (string value in p) {
						// The value is normalised before it becomes part of an alias name and of
						// the condition.
						string item = NumberLiteral(value);
						AddOneJoin(attrID, item);
						string va = "((VALUES" + attrID.ToString() + "_" + item + ".AttributeID)=" + attrID.ToString() + ") ";
						va += "AND ((VALUES" + attrID.ToString() + "_" + item + ".EnumVal)=" + item + ")";
						AddWithAnd(va);
					}
				}
			}
		}
		/// <summary>
		/// A leading '!' switches the list to Not In; e.g. "!3,5" for attribute 6 gives
		/// ((VALUES6.EnumVal) Not In (3,5)).
		/// </summary>
		private void ProcessSQLForLookupText(int attrID, string values)
		{
			bool NOT;
			if ((values != "") && (values[0] == '!')) {
				NOT = true;
				values = values.Remove(0, 1);
			} else {
				NOT = false;
			}
			AddOneJoin(attrID);
			if (values != "") {
				string[] p = values.Split(',');
				AddWithAnd(FormatQueryLookupTextEnum(attrID, p, NOT));
			}
		}
		/// <summary>
		/// Builds a range on VALUES&lt;id&gt;.IntVal together with an AttributeID check, leaving
		/// out an empty bound; both empty gives "". E.g. id 4 with min "5" and max "" gives
		/// ((VALUES4.AttributeID)=4) AND ((VALUES4.IntVal)&gt;=5).
		/// </summary>
		private string FormatQueryNumericMinMax(int attrID, string min, string max)
		{
			string sOut = "";
			if (min != "") {
				min = NumberLiteral(min);
			}
			if (max != "") {
				max = NumberLiteral(max);
			}
			if ((min != "") && (max != "")) {
				sOut = "((VALUES" + attrID.ToString() + ".AttributeID)=" + attrID.ToString() + ") AND ";
				sOut += "((VALUES" + attrID.ToString() + ".IntVal)>=" + min + ") AND ((VALUES";
				sOut += attrID.ToString() + ".IntVal)<=" + max + ")";
			}
			if ((min != "") && (max == "")) {
				sOut = "((VALUES" + attrID.ToString() + ".AttributeID)=" + attrID.ToString() + ") AND ";
				sOut += "((VALUES" + attrID.ToString() + ".IntVal)>=" + min + ")";
			}
			if ((min == "") && (max != "")) {
				sOut = "((VALUES" + attrID.ToString() + ".AttributeID)=" + attrID.ToString() + ") AND ";
				sOut += "((VALUES" + attrID.ToString() + ".IntVal)<=" + max + ")";
			}
			return sOut;
		}
		/// <summary>
		/// Each item goes through NumberLiteral before being joined into an In list, or a Not In
		/// list when NijedanOd is true, on VALUES&lt;id&gt;.EnumVal; an empty array gives "".
		/// </summary>
		private string FormatQueryLookupTextEnum(int attrID, string[] items, bool NijedanOd)
		{
			string sOut = "";
			if (items.Length != 0) {
				string[] numbers = new string[items.Length];
				for (int i = 0; i < items.Length; i++) {
					numbers[i] = NumberLiteral(items[i]);
				}
				items = numbers;
				if (NijedanOd == false) {
					sOut = "((VALUES" + attrID.ToString() + ".AttributeID)=";
					sOut += attrID.ToString() + ") AND ((VALUES";
					sOut += attrID.ToString() + ".EnumVal) In ";
					sOut += "(" + String.Join(",", items) + "))";
				} else {
					sOut = "((VALUES" + attrID.ToString() + ".AttributeID)=";
					sOut += attrID.ToString() + ") AND ((VALUES";
					sOut += attrID.ToString() + ".EnumVal) Not In ";
					sOut += "(" + String.Join(",", items) + "))";
				}
			}
			return sOut;
		}
		/// <summary>
		/// Appends an INNER JOIN of [VALUES] as VALUES&lt;id&gt; ending in ')' and prefixes the
		/// whole FROM with '(' so the parentheses stay balanced. Two joins give ((LIBRARY  INNER
		/// JOIN ...) INNER JOIN ...).
		/// </summary>
		private void AddOneJoin(int attrID)
		{
			string sAdd = " INNER JOIN [VALUES] AS VALUES" + attrID.ToString() + " ON Library.PjesmaID=";
			sAdd += "VALUES" + attrID.ToString() + ".PjesmaID)";
			_WholeFROM += sAdd;
			_WholeFROM = "(" + _WholeFROM;
		}
		/// <summary>
		/// The alias includes the value, so one attribute can be joined once per required value
		/// without alias clashes.
		/// </summary>
		private void AddOneJoin(int attrID, string item)
		{
			string sAdd = " INNER JOIN [VALUES] AS VALUES" + attrID.ToString() + "_" + item + " ON Library.PjesmaID=";
			sAdd += "VALUES" + attrID.ToString() + "_" + item + ".PjesmaID)";
			_WholeFROM += sAdd;
			_WholeFROM = "(" + _WholeFROM;
		}
		/// <summary>
		/// Empty parts are ignored so formatters can return "" for no condition; other parts are
		/// joined with AND.
		/// </summary>
		private void AddWithAnd(string wherePart)
		{
			if (wherePart != "") {
				if (_WholeWHERE != "") {
					_WholeWHERE += " AND ";
				}
				_WholeWHERE += wherePart;
			}
		}

		/// <summary>
		/// Only ticked attributes are locked or unlocked, and their checkboxes are disabled so the
		/// selection cannot change. Unticked ones are always unlocked and enabled.
		/// </summary>
		public bool Locked {
			get { return _Locked; }
			set {
				foreach (Control cs in Controls) {
					if ((cs.GetType() == typeof(System.Windows.Forms.CheckBox))) {
						try {
							IAttribSearchChild s = (IAttribSearchChild)FindByName(Controls, "attrib" + cs.Tag.ToString());
							if (((CheckBox)cs).Checked) {
								s.Locked = value;
								cs.Enabled = !value;
							} else {
								s.Locked = false;
								cs.Enabled = true;
							}
						} catch (InvalidCastException er) {
							er.ToString();
						}
					}
				}
				_Locked = value;
			}
		}

		/// <summary>
		/// The list is kept by reference and read again on each query property access.
		/// </summary>
		public System.Collections.ArrayList SearchFields {
			get { return _SearchFields; }
			set { _SearchFields = value; }
		}
	}

	/// <summary>
	/// The query properties insert Field as a LIBRARY column name and Value, escaped, into a Like
	/// pattern.
	/// </summary>
	public class AttribSearchPair
	{
		public string Field;
		public string Value;
		public AttribSearchPair(string f, string v)
		{
			Field = f;
			Value = v;
		}
	}
}
