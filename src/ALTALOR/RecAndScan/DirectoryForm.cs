/*
 * Fills the category list from KATEGORIJA and, when editing, looks up the DIRECTORIES row through
 * the DirectoryID held by the AllDirectories row at rowIndex. On OK it writes through an
 * OleDbCommand on BelveTro.FSystem.Context.FireOPS_Database. It then copies the same values into
 * the DIRECTORIES row and the AllDirectories row. AllDirectories stores the category by its name
 * (Naziv), not by its ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace ALTALOR.RecAndScan
{
	/// <summary>
	/// Adds a watched folder (rowIndex -1) or edits the one at rowIndex of AllDirectories: its
	/// category, path and whether subfolders are scanned. OK writes DIRECTORIES and brings
	/// DIRECTORIES and AllDirectories of the caller's dataset in step with it.
	/// </summary>
	public class DirectoryForm : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Label labelKategorija;
		private System.Windows.Forms.ComboBox comboKategorija;
		private System.Windows.Forms.Label labelMapa;
		private System.Windows.Forms.TextBox txtMapa;
		private System.Windows.Forms.Button buttBrowse;
		private System.Windows.Forms.CheckBox checkRecursive;
		private System.Windows.Forms.Button buttOK;
		private System.Windows.Forms.Button buttCancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;

		private DataSetDirectories _dataSetDirectories;
		/// <summary>
		/// -1 means a new folder; otherwise it is an index into AllDirectories, not a DirectoryID.
		/// </summary>
		private int _rowIndex;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DirectoryForm(DataSetDirectories ds, int rowIndex)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_dataSetDirectories = ds;
			_rowIndex = rowIndex;

			// The list follows the order of KATEGORIJA, so an index of the combo is an index
			// of that table.
			foreach (DataSetDirectories.KATEGORIJARow kategorija in ds.KATEGORIJA)
			{
				comboKategorija.Items.Add(kategorija.Naziv);
			}
			if (comboKategorija.Items.Count > 0)
				comboKategorija.SelectedIndex = 0;

			if (rowIndex != -1)
			{
				// The AllDirectories row only supplies the ID; category, path and the recursive
				// flag are read from the matching DIRECTORIES row.
				DataSetDirectories.DIRECTORIESRow directory = ds.DIRECTORIES.FindByDirectoryID(ds.AllDirectories[rowIndex].DirectoryID);
				// The loop has no break, so with duplicate IDs the last match is selected. If
				// nothing matches, the first category chosen above stays selected.
				for (int i = 0; i < ds.KATEGORIJA.Count; i++)
				{
					if (ds.KATEGORIJA[i].KategorijaID == directory.KategorijaID)
						comboKategorija.SelectedIndex = i;
				}
				txtMapa.Text = directory.DirectoryName;
				checkRecursive.Checked = directory.Recursive;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.labelKategorija = new System.Windows.Forms.Label();
			this.comboKategorija = new System.Windows.Forms.ComboBox();
			this.labelMapa = new System.Windows.Forms.Label();
			this.txtMapa = new System.Windows.Forms.TextBox();
			this.buttBrowse = new System.Windows.Forms.Button();
			this.checkRecursive = new System.Windows.Forms.CheckBox();
			this.buttOK = new System.Windows.Forms.Button();
			this.buttCancel = new System.Windows.Forms.Button();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// labelKategorija
			// 
			this.labelKategorija.Location = new System.Drawing.Point(8, 11);
			this.labelKategorija.Name = "labelKategorija";
			this.labelKategorija.Size = new System.Drawing.Size(72, 16);
			this.labelKategorija.TabIndex = 6;
			this.labelKategorija.Text = "Kategorija:";
			// 
			// comboKategorija
			// 
			this.comboKategorija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboKategorija.Location = new System.Drawing.Point(80, 8);
			this.comboKategorija.Name = "comboKategorija";
			this.comboKategorija.Size = new System.Drawing.Size(200, 21);
			this.comboKategorija.TabIndex = 0;
			// 
			// labelMapa
			// 
			this.labelMapa.Location = new System.Drawing.Point(8, 43);
			this.labelMapa.Name = "labelMapa";
			this.labelMapa.Size = new System.Drawing.Size(72, 16);
			this.labelMapa.TabIndex = 7;
			this.labelMapa.Text = "Mapa:";
			// 
			// txtMapa
			// 
			this.txtMapa.Location = new System.Drawing.Point(80, 40);
			this.txtMapa.Name = "txtMapa";
			this.txtMapa.Size = new System.Drawing.Size(312, 21);
			this.txtMapa.TabIndex = 1;
			this.txtMapa.Text = "";
			// 
			// buttBrowse
			// 
			this.buttBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttBrowse.Location = new System.Drawing.Point(400, 39);
			this.buttBrowse.Name = "buttBrowse";
			this.buttBrowse.Size = new System.Drawing.Size(32, 23);
			this.buttBrowse.TabIndex = 2;
			this.buttBrowse.Text = "...";
			this.buttBrowse.Click += new System.EventHandler(this.buttBrowse_Click);
			// 
			// checkRecursive
			// 
			this.checkRecursive.Location = new System.Drawing.Point(80, 72);
			this.checkRecursive.Name = "checkRecursive";
			this.checkRecursive.Size = new System.Drawing.Size(200, 24);
			this.checkRecursive.TabIndex = 3;
			this.checkRecursive.Text = "Rekurzivno";
			// 
			// buttOK
			// 
			this.buttOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttOK.Location = new System.Drawing.Point(272, 112);
			this.buttOK.Name = "buttOK";
			this.buttOK.TabIndex = 4;
			this.buttOK.Text = "Prihvati";
			this.buttOK.Click += new System.EventHandler(this.buttOK_Click);
			// 
			// buttCancel
			// 
			this.buttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttCancel.Location = new System.Drawing.Point(357, 112);
			this.buttCancel.Name = "buttCancel";
			this.buttCancel.TabIndex = 5;
			this.buttCancel.Text = "Odustani";
			// 
			// DirectoryForm
			// 
			this.AcceptButton = this.buttOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.buttCancel;
			this.ClientSize = new System.Drawing.Size(440, 144);
			this.Controls.Add(this.buttCancel);
			this.Controls.Add(this.buttOK);
			this.Controls.Add(this.checkRecursive);
			this.Controls.Add(this.buttBrowse);
			this.Controls.Add(this.txtMapa);
			this.Controls.Add(this.labelMapa);
			this.Controls.Add(this.comboKategorija);
			this.Controls.Add(this.labelKategorija);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.Name = "DirectoryForm";
			this.Text = "Mapa za skeniranje";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttBrowse_Click(object sender, System.EventArgs e)
		{
			// The browser opens at the path already typed, so it starts from the current folder.
			folderBrowser.SelectedPath = txtMapa.Text;
			if (folderBrowser.ShowDialog() == DialogResult.OK)
				txtMapa.Text = folderBrowser.SelectedPath;
		}

		/// <summary>
		/// A folder needs a category and a path; without either the dialog stays open.
		/// </summary>
		private void buttOK_Click(object sender, System.EventArgs e)
		{
			if (comboKategorija.SelectedIndex == -1 || txtMapa.Text.Trim() == "")
			{
				MessageBox.Show("Odaberite kategoriju i mapu!");
				return;
			}

			DataSetDirectories.KATEGORIJARow kategorija = _dataSetDirectories.KATEGORIJA[comboKategorija.SelectedIndex];
			string directoryName = txtMapa.Text.Trim();
			OleDbCommand comm = new OleDbCommand();
			comm.Connection = BelveTro.FSystem.Context.FireOPS_Database;
			// OleDb parameters bind by position, not by name. Their order must match the ? marks
			// in both the INSERT and the UPDATE: category, path, recursive.
			comm.Parameters.AddWithValue("@KategorijaID", kategorija.KategorijaID);
			comm.Parameters.AddWithValue("@DirectoryName", directoryName);
			comm.Parameters.AddWithValue("@Recursive", checkRecursive.Checked);

			DataSetDirectories.DIRECTORIESRow directory;
			DataSetDirectories.AllDirectoriesRow allDirectory;
			if (_rowIndex == -1)
			{
				comm.CommandText = "INSERT INTO DIRECTORIES (KategorijaID, DirectoryName, Recursive) VALUES (?, ?, ?)";
				comm.ExecuteNonQuery();
				// Runs on the same connection right after the INSERT, so it returns the new row's
				// DirectoryID. The parameters are cleared because this query has no placeholders.
				comm.CommandText = "SELECT @@IDENTITY";
				comm.Parameters.Clear();
				int directoryID = Convert.ToInt32(comm.ExecuteScalar());

				directory = _dataSetDirectories.DIRECTORIES.NewDIRECTORIESRow();
				directory.DirectoryID = directoryID;
				allDirectory = _dataSetDirectories.AllDirectories.NewAllDirectoriesRow();
				allDirectory.DirectoryID = directoryID;
			}
			else
			{
				allDirectory = _dataSetDirectories.AllDirectories[_rowIndex];
				directory = _dataSetDirectories.DIRECTORIES.FindByDirectoryID(allDirectory.DirectoryID);
				comm.CommandText = "UPDATE DIRECTORIES SET KategorijaID = ?, DirectoryName = ?, Recursive = ? WHERE DirectoryID = ?";
				// Added fourth so it binds to the WHERE placeholder.
				comm.Parameters.AddWithValue("@DirectoryID", directory.DirectoryID);
				comm.ExecuteNonQuery();
			}
			comm.Dispose();

			directory.KategorijaID = kategorija.KategorijaID;
			directory.DirectoryName = directoryName;
			directory.Recursive = checkRecursive.Checked;
			allDirectory.Kategorija = kategorija.Naziv;
			allDirectory.DirectoryName = directoryName;
			allDirectory.Recursive = checkRecursive.Checked;
			// Only new rows have to be added to the tables. Edited rows already belong to them and
			// were changed in place above.
			if (_rowIndex == -1)
			{
				_dataSetDirectories.DIRECTORIES.AddDIRECTORIESRow(directory);
				_dataSetDirectories.AllDirectories.AddAllDirectoriesRow(allDirectory);
			}
			// The rows now hold what the database holds.
			_dataSetDirectories.AcceptChanges();

			// Setting DialogResult closes the modal dialog with OK; the caller reads the updated
			// dataset afterwards.
			DialogResult = DialogResult.OK;
		}
	}
}
