// Stand-in for the report engine of Crystal Reports for .NET (CrystalDecisions.CrystalReports.Engine), written
// from its callers: the typed reports Sinopsis and IzradaSinopsisaPo* derive from ReportClass, name their embedded
// layout by ResourceName, take sections and parameter fields by position, and are handed a DataSet by
// SetDataSource; the Cached* components set Site and return them as a ReportDocument. A report renderer is not
// rebuilt: the layout (.rpt) is not read, so a report has no sections; it keeps the data set and the parameter
// values handed to it, for CrystalReportViewer to show.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
	public class ReportDocument : Component
	{
		private DataSet _dataSource;
		private ReportDefinition _reportDefinition = new ReportDefinition();
		private DataDefinition _dataDefinition = new DataDefinition();

		public ReportDocument()
		{
		}

		public ReportDefinition ReportDefinition
		{
			get { return _reportDefinition; }
		}

		public DataDefinition DataDefinition
		{
			get { return _dataDefinition; }
		}

		public void SetDataSource(DataSet dataSet)
		{
			_dataSource = dataSet;
		}

		/// <summary>
		/// Sets the value of the parameter field of that name; a name not yet known adds a field after the others.
		/// </summary>
		public void SetParameterValue(string name, object val)
		{
			ParameterFieldDefinition field = _dataDefinition.ParameterFields.Find(name);
			if (field == null)
			{
				field = new ParameterFieldDefinition(name);
				_dataDefinition.ParameterFields.Add(field);
			}
			field.Value = val;
		}

		// What the viewer shows.
		internal DataSet DataSource
		{
			get { return _dataSource; }
		}
	}

	public class ReportClass : ReportDocument
	{
		private string _resourceName;

		public ReportClass()
		{
		}

		/// <summary>
		/// The name of the embedded layout; the stand-in does not load it.
		/// </summary>
		public virtual string ResourceName
		{
			get { return _resourceName; }
			set { _resourceName = value; }
		}
	}

	public class ReportDefinition
	{
		private Sections _sections = new Sections();

		internal ReportDefinition()
		{
		}

		public Sections Sections
		{
			get { return _sections; }
		}
	}

	/// <summary>
	/// The sections of the layout. The layout is not read, so the list stays empty.
	/// </summary>
	public class Sections
	{
		private ArrayList _items = new ArrayList();

		internal Sections()
		{
		}

		public Section this[int index]
		{
			get { return (Section) _items[index]; }
		}
	}

	public class Section
	{
		internal Section()
		{
		}
	}

	public class DataDefinition
	{
		private ParameterFieldDefinitions _parameterFields = new ParameterFieldDefinitions();

		internal DataDefinition()
		{
		}

		public ParameterFieldDefinitions ParameterFields
		{
			get { return _parameterFields; }
		}
	}

	/// <summary>
	/// The parameter fields, in the order their values were first set.
	/// </summary>
	public class ParameterFieldDefinitions
	{
		private ArrayList _items = new ArrayList();

		internal ParameterFieldDefinitions()
		{
		}

		public ParameterFieldDefinition this[int index]
		{
			get { return (ParameterFieldDefinition) _items[index]; }
		}

		internal int Count
		{
			get { return _items.Count; }
		}

		internal void Add(ParameterFieldDefinition field)
		{
			_items.Add(field);
		}

		internal ParameterFieldDefinition Find(string name)
		{
			foreach (ParameterFieldDefinition field in _items)
			{
				if (String.Compare(field.Name, name, true) == 0)
					return field;
			}
			return null;
		}
	}

	public class ParameterFieldDefinition : IParameterField
	{
		private string _name;
		private object _value;

		internal ParameterFieldDefinition(string name)
		{
			_name = name;
		}

		internal string Name
		{
			get { return _name; }
		}

		internal object Value
		{
			get { return _value; }
			set { _value = value; }
		}
	}
}
