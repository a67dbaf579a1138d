// Stand-in for the Windows Forms report viewer of Crystal Reports for .NET
// (CrystalDecisions.Windows.Forms.CrystalReportViewer), for the report viewer form that is handed a Sinopsis
// report: it shows its ReportSource. A report renderer is not rebuilt: the viewer lists the parameter values
// handed to the report and shows each table of the report's data set in a read-only grid, one tab a table.
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace CrystalDecisions.Windows.Forms
{
	public class CrystalReportViewer : UserControl
	{
		private object _reportSource;
		private ListView _parameters;
		private TabControl _tables;

		public CrystalReportViewer()
		{
			_tables = new TabControl();
			_tables.Dock = DockStyle.Fill;

			_parameters = new ListView();
			_parameters.Dock = DockStyle.Top;
			_parameters.View = View.Details;
			_parameters.FullRowSelect = true;
			_parameters.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			_parameters.Columns.Add("Parameter", 200, HorizontalAlignment.Left);
			_parameters.Columns.Add("Value", 300, HorizontalAlignment.Left);
			_parameters.Visible = false;

			this.Controls.Add(_tables);
			this.Controls.Add(_parameters);
		}

		/// <summary>
		/// The report to show: a ReportDocument, or an ICachedReport that makes one.
		/// </summary>
		public object ReportSource
		{
			get { return _reportSource; }
			set
			{
				_reportSource = value;
				ReportDocument report = value as ReportDocument;
				if (report == null && value is ICachedReport)
					report = ((ICachedReport) value).CreateReport();
				if (report == null && value != null)
					throw new ArgumentException("The report source is not a report.");
				ShowReport(report);
			}
		}

		private void ShowReport(ReportDocument report)
		{
			_parameters.Items.Clear();
			_tables.TabPages.Clear();
			if (report == null)
			{
				_parameters.Visible = false;
				return;
			}

			ParameterFieldDefinitions fields = report.DataDefinition.ParameterFields;
			for (int i = 0; i < fields.Count; i++)
			{
				object val = fields[i].Value;
				ListViewItem item = new ListViewItem(fields[i].Name);
				item.SubItems.Add(val == null ? "" : val.ToString());
				_parameters.Items.Add(item);
			}
			_parameters.Height = 24 + 18 * fields.Count;
			_parameters.Visible = fields.Count > 0;

			DataSet data = report.DataSource;
			if (data == null)
				return;
			foreach (DataTable table in data.Tables)
			{
				DataGridView grid = new DataGridView();
				grid.Dock = DockStyle.Fill;
				grid.ReadOnly = true;
				grid.AllowUserToAddRows = false;
				grid.AllowUserToDeleteRows = false;
				grid.DataSource = table;

				TabPage page = new TabPage(table.TableName);
				page.Controls.Add(grid);
				_tables.TabPages.Add(page);
			}
		}
	}
}
