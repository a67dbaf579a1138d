using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace ALTALOR
{
	/// <summary>
	/// Defines a music block: a row of SAVED_QUERIES with its Title and, in QueryData, the search
	/// over the song attributes as AttribSearch.SearchParameters gives it (e.g. "9:3,5;4:!2").
	/// The song panel and the sinopsis editor run the same search to find the block's songs.
	/// Nothing is written until UpdateDatabase, which the caller runs after OK.
	/// </summary>
	public class frmBlok : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtNazivBloka;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panelUvjeti;
		private BelveTro.UI.AttribSearch attribSearch;
		private System.Windows.Forms.Button buttOK;
		private System.Windows.Forms.Button buttCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// -1 for a new block.
		/// </summary>
		private int _SavedQueryID = -1;
		private string _Title = "";
		private string _QueryData = "";

		public frmBlok()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Opens the block of that id for viewing and editing.
		/// </summary>
		public frmBlok(int savedQueryID) : this()
		{
			_SavedQueryID = savedQueryID;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtNazivBloka = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.panelUvjeti = new System.Windows.Forms.Panel();
			this.attribSearch = new BelveTro.UI.AttribSearch();
			this.buttOK = new System.Windows.Forms.Button();
			this.buttCancel = new System.Windows.Forms.Button();
			this.panelUvjeti.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Naziv bloka:";
			// 
			// txtNazivBloka
			// 
			this.txtNazivBloka.Location = new System.Drawing.Point(88, 4);
			this.txtNazivBloka.MaxLength = 50;
			this.txtNazivBloka.Name = "txtNazivBloka";
			this.txtNazivBloka.Size = new System.Drawing.Size(200, 20);
			this.txtNazivBloka.TabIndex = 1;
			this.txtNazivBloka.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(284, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Uvjeti pretraživanja (atributi pjesama):";
			// 
			// panelUvjeti
			// 
			this.panelUvjeti.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelUvjeti.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.attribSearch});
			this.panelUvjeti.Location = new System.Drawing.Point(4, 52);
			this.panelUvjeti.Name = "panelUvjeti";
			this.panelUvjeti.Size = new System.Drawing.Size(284, 300);
			this.panelUvjeti.TabIndex = 3;
			// 
			// attribSearch
			// 
			this.attribSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.attribSearch.Name = "attribSearch";
			this.attribSearch.TabIndex = 0;
			// 
			// buttOK
			// 
			this.buttOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttOK.Location = new System.Drawing.Point(124, 360);
			this.buttOK.Name = "buttOK";
			this.buttOK.Size = new System.Drawing.Size(80, 23);
			this.buttOK.TabIndex = 4;
			this.buttOK.Text = "OK";
			this.buttOK.Click += new System.EventHandler(this.buttOK_Click);
			// 
			// buttCancel
			// 
			this.buttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttCancel.Location = new System.Drawing.Point(208, 360);
			this.buttCancel.Name = "buttCancel";
			this.buttCancel.Size = new System.Drawing.Size(80, 23);
			this.buttCancel.TabIndex = 5;
			this.buttCancel.Text = "Odustani";
			// 
			// frmBlok
			// 
			this.AcceptButton = this.buttOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttCancel;
			this.ClientSize = new System.Drawing.Size(292, 390);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttCancel,
																		  this.buttOK,
																		  this.panelUvjeti,
																		  this.label2,
																		  this.txtNazivBloka,
																		  this.label1});
			this.Name = "frmBlok";
			this.Text = "Blok glazbe";
			this.Load += new System.EventHandler(this.frmBlok_Load);
			this.panelUvjeti.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the attribute pickers from the database and, for an existing block, shows its
		/// title and search. Editing needs block_add for a new block and block_modify(_any) for
		/// an existing one; without it the block is only shown.
		/// </summary>
		private void frmBlok_Load(object sender, System.EventArgs e)
		{
			this.attribSearch.Database = BelveTro.FSystem.Context.FireOPS_Database;

			bool mozeMijenjati;
			if (_SavedQueryID == -1)
			{
				mozeMijenjati = BelveTro.FSystem.Context.Authorization.AddBlocks;
			}
			else
			{
				mozeMijenjati = BelveTro.FSystem.Context.Authorization.ModifyBlocks || BelveTro.FSystem.Context.Authorization.ModifyAllBlocks;
				OleDbDataReader dr = null;
				try
				{
					OleDbCommand cmd = BelveTro.FSystem.Context.FireOPS_Database.CreateCommand();
					cmd.CommandText = "SELECT Title, QueryData FROM SAVED_QUERIES WHERE SavedQueryID = ?";
					cmd.Parameters.AddWithValue("SavedQueryID", _SavedQueryID);
					dr = cmd.ExecuteReader();
					if (dr.Read())
					{
						this.txtNazivBloka.Text = dr["Title"].ToString();
						this.attribSearch.SearchParameters = dr["QueryData"].ToString();
					}
					else
					{
						MessageBox.Show("Blok s ID-om " + _SavedQueryID.ToString() + " ne postoji u bazi!", "Nepostojeći blok", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						mozeMijenjati = false;
					}
				}
				catch (OleDbException exc)
				{
					MessageBox.Show(exc.Message);
					mozeMijenjati = false;
				}
				finally
				{
					if (dr != null) dr.Close();
				}
			}

			this.txtNazivBloka.ReadOnly = !mozeMijenjati;
			this.attribSearch.Locked = !mozeMijenjati;
			this.buttOK.Enabled = mozeMijenjati;
		}

		/// <summary>
		/// A block needs a name. The name and the search are kept for UpdateDatabase.
		/// </summary>
		private void buttOK_Click(object sender, System.EventArgs e)
		{
			if (this.txtNazivBloka.Text.Trim() == "")
			{
				MessageBox.Show("Unesite naziv bloka!", "Neispravna definicija bloka", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			_Title = this.txtNazivBloka.Text.Trim();
			_QueryData = this.attribSearch.SearchParameters;
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Inserts the new block or updates the opened one. A database error is shown.
		/// </summary>
		public void UpdateDatabase()
		{
			try
			{
				OleDbCommand cmd = BelveTro.FSystem.Context.FireOPS_Database.CreateCommand();
				if (_SavedQueryID == -1)
				{
					cmd.CommandText = "INSERT INTO SAVED_QUERIES (Title, QueryData) VALUES (?, ?)";
					cmd.Parameters.AddWithValue("Title", _Title);
					cmd.Parameters.AddWithValue("QueryData", _QueryData);
				}
				else
				{
					cmd.CommandText = "UPDATE SAVED_QUERIES SET Title = ?, QueryData = ? WHERE SavedQueryID = ?";
					cmd.Parameters.AddWithValue("Title", _Title);
					cmd.Parameters.AddWithValue("QueryData", _QueryData);
					cmd.Parameters.AddWithValue("SavedQueryID", _SavedQueryID);
				}
				cmd.ExecuteNonQuery();
			}
			catch (OleDbException exc)
			{
				MessageBox.Show(exc.Message, "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
