/*
 * Lists every cached group in a sorted list and fills a two-column list with the keys and texts of
 * the selected group. The constructor builds the group cache after InitializeComponent and then
 * selects the first group. That selection raises the selection handler, so the keys show at once
 * with no separate load step.
 */
using System.Collections.Specialized;
using System.Windows.Forms;

namespace ALTALOR
{
	/// <summary>
	/// Shows the user groups (roles) and the keys each of them gives.
	/// </summary>
	public class frmGrupe : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.ListBox lstGroups;
		private System.Windows.Forms.ListView lstKeys;
		private System.Windows.Forms.ColumnHeader colKey;
		private System.Windows.Forms.ColumnHeader colOpis;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;

		private clsCachedGroups _groups;

		public frmGrupe()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must be assigned before the first group is selected below, because that
			// selection runs the handler, which reads _groups.
			_groups = new clsCachedGroups();
			foreach(string group in _groups.AllGroups.Keys)
				lstGroups.Items.Add(group);
			if(lstGroups.Items.Count > 0)
				lstGroups.SelectedIndex = 0;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstGroups = new System.Windows.Forms.ListBox();
			this.lstKeys = new System.Windows.Forms.ListView();
			this.colKey = new System.Windows.Forms.ColumnHeader();
			this.colOpis = new System.Windows.Forms.ColumnHeader();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstGroups
			// 
			this.lstGroups.Location = new System.Drawing.Point(8, 8);
			this.lstGroups.Name = "lstGroups";
			this.lstGroups.Size = new System.Drawing.Size(150, 316);
			this.lstGroups.Sorted = true;
			this.lstGroups.TabIndex = 0;
			this.lstGroups.SelectedIndexChanged += new System.EventHandler(this.lstGroups_SelectedIndexChanged);
			// 
			// lstKeys
			// 
			this.lstKeys.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.colKey,
																					  this.colOpis});
			this.lstKeys.Location = new System.Drawing.Point(166, 8);
			this.lstKeys.Name = "lstKeys";
			this.lstKeys.Size = new System.Drawing.Size(340, 316);
			this.lstKeys.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstKeys.TabIndex = 1;
			this.lstKeys.View = System.Windows.Forms.View.Details;
			// 
			// colKey
			// 
			this.colKey.Text = "Pravo";
			this.colKey.Width = 130;
			// 
			// colOpis
			// 
			this.colOpis.Text = "Opis";
			this.colOpis.Width = 200;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(431, 332);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Zatvori";
			// 
			// frmGrupe
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(514, 364);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lstGroups,
																		  this.lstKeys,
																		  this.btnClose});
			this.Name = "frmGrupe";
			this.Text = "Grupe korisnika";
			this.ResumeLayout(false);

		}
		#endregion

		private void lstGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The list is cleared first so that a selection with no group leaves it empty instead
			// of showing the previous group's keys.
			lstKeys.Items.Clear();
			if(lstGroups.SelectedItem == null)
				return;
			StringDictionary keys = _groups.GetGroup((string)lstGroups.SelectedItem).GroupKeys;
			foreach(string key in keys.Keys)
				lstKeys.Items.Add(new ListViewItem(new string[] { key, keys[key] }));
		}
	}
}
