/*
 * Lists saved blocks from the SAVED_QUERIES table and lets the user open or delete them.
 * GetBlocksFromDatabase fills the list on load and again after each edit or delete, so the list
 * follows the table. The selection handler enables the buttons from the selection count and the
 * rights in BelveTro.FSystem.Context.Authorization, which also supplies the database connection.
 * Each row keeps the block ID in a hidden subitem that the delete and details handlers parse back
 * to an integer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace ALTALOR
{
	public class frmPregledBlokova : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Button btnDetalji;
		private System.Windows.Forms.Button btnObrisi;
		private System.Windows.Forms.ListView listBlokovi;
		private System.Windows.Forms.ColumnHeader colHeadNazivBloka;
		/// <summary>
		/// Lies outside the 178-pixel client width, so it is not visible; as CancelButton with
		/// DialogResult.Cancel it lets Escape close the form.
		/// </summary>
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmPregledBlokova()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.btnDetalji = new System.Windows.Forms.Button();
			this.btnObrisi = new System.Windows.Forms.Button();
			this.listBlokovi = new System.Windows.Forms.ListView();
			this.colHeadNazivBloka = new System.Windows.Forms.ColumnHeader();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnDetalji
			// 
			this.btnDetalji.Enabled = false;
			this.btnDetalji.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDetalji.Location = new System.Drawing.Point(92, 316);
			this.btnDetalji.Name = "btnDetalji";
			this.btnDetalji.Size = new System.Drawing.Size(80, 23);
			this.btnDetalji.TabIndex = 26;
			this.btnDetalji.Text = "Detalji...";
			this.btnDetalji.Click += new System.EventHandler(this.btnDetalji_Click);
			// 
			// btnObrisi
			// 
			this.btnObrisi.Enabled = false;
			this.btnObrisi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnObrisi.Location = new System.Drawing.Point(4, 316);
			this.btnObrisi.Name = "btnObrisi";
			this.btnObrisi.Size = new System.Drawing.Size(84, 23);
			this.btnObrisi.TabIndex = 25;
			this.btnObrisi.Text = "Obriši";
			this.btnObrisi.Click += new System.EventHandler(this.btnObrisi_Click);
			// 
			// listBlokovi
			// 
			this.listBlokovi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listBlokovi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.colHeadNazivBloka});
			this.listBlokovi.FullRowSelect = true;
			this.listBlokovi.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listBlokovi.HideSelection = false;
			this.listBlokovi.Location = new System.Drawing.Point(4, 4);
			this.listBlokovi.Name = "listBlokovi";
			this.listBlokovi.Size = new System.Drawing.Size(168, 308);
			this.listBlokovi.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listBlokovi.TabIndex = 24;
			this.listBlokovi.View = System.Windows.Forms.View.Details;
			this.listBlokovi.SelectedIndexChanged += new System.EventHandler(this.listBlokovi_SelectedIndexChanged);
			// 
			// colHeadNazivBloka
			// 
			this.colHeadNazivBloka.Text = "Naziv Bloka";
			this.colHeadNazivBloka.Width = 150;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(228, 120);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 27;
			this.btnCancel.Text = "button1";
			// 
			// frmPregledBlokova
			// 
			this.AcceptButton = this.btnDetalji;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(178, 344);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnDetalji,
																		  this.btnObrisi,
																		  this.listBlokovi});
			this.Name = "frmPregledBlokova";
			this.Text = "Definirani blokovi";
			this.Load += new System.EventHandler(this.frmPregledBlokova_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clears and rebuilds the list from every SAVED_QUERIES row, sorted ascending by title
		/// through the list's Sorting setting. A database error is shown and keeps the rows added
		/// so far; the finally block closes the reader on every path.
		/// </summary>
		private void GetBlocksFromDatabase()
		{
			this.listBlokovi.Items.Clear();
			OleDbDataReader dtReader = null;
			try
			{
				OleDbCommand sqlComm = BelveTro.FSystem.Context.FireOPS_Database.CreateCommand();
				sqlComm.CommandText = "SELECT * FROM SAVED_QUERIES";
				dtReader = sqlComm.ExecuteReader();
				ListViewItem blok = null;
				while(dtReader.Read())
				{
					System.Diagnostics.Trace.WriteLine((string) dtReader["Title"]);
					// Column 0 of SELECT * is read as the Int32 block ID, so the code depends on
					// that column order.
					int test = (int) dtReader.GetInt32(0);
					System.Diagnostics.Trace.WriteLine(test.ToString());
					// Subitem 0 becomes the item text (the title); subitem 1 holds the ID, which
					// stays hidden because the list has only one column.
					ListViewItem.ListViewSubItem[] subItems = new ListViewItem.ListViewSubItem[2]{
																						   new ListViewItem.ListViewSubItem(null, (string) dtReader["Title"]),
																						   new ListViewItem.ListViewSubItem(null, dtReader.GetInt32(0).ToString()),
																					   };
					blok = new ListViewItem(subItems,-1);
					this.listBlokovi.Items.Add(blok);
				}
			}
			catch (OleDbException exc)
			{
				MessageBox.Show(exc.Message);
			}
			finally
			{
				if (dtReader != null) dtReader.Close();
			}
		}

		private void frmPregledBlokova_Load(object sender, System.EventArgs e)
		{
			this.colHeadNazivBloka.Width = listBlokovi.Width;
			
			listBlokovi.Items.Clear();
			GetBlocksFromDatabase();
		}

		private void listBlokovi_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// No selection disables both buttons; one selection enables each button by its rights;
			// several allow only delete, since details handles exactly one block.
			if (listBlokovi.SelectedItems.Count == 0)
			{
				this.btnDetalji.Enabled = false;
				this.btnObrisi.Enabled = false;
				return;
			} 
			else if (listBlokovi.SelectedItems.Count == 1)
			{
				if (BelveTro.FSystem.Context.Authorization.ViewBlocks == true || 
					BelveTro.FSystem.Context.Authorization.ViewAllBlocks == true)
					this.btnDetalji.Enabled = true;
				else
					this.btnDetalji.Enabled = false;
				if (BelveTro.FSystem.Context.Authorization.DeleteBlocks == true ||
					BelveTro.FSystem.Context.Authorization.DeleteAllBlocks == true)
					this.btnObrisi.Enabled = true;
				else
					this.btnObrisi.Enabled = false;
			}
			else
			{
				this.btnDetalji.Enabled = false;
				if (BelveTro.FSystem.Context.Authorization.DeleteBlocks == true ||
					BelveTro.FSystem.Context.Authorization.DeleteAllBlocks == true)
					this.btnObrisi.Enabled = true;
				else
					this.btnObrisi.Enabled = false;
			}
			return;
		}

		/// <summary>
		/// After one confirmation, each selected block is handled on its own: one still used in
		/// STAVKA_EMISIJE is refused with the names of those shows, otherwise it is deleted.
		/// </summary>
		private void btnObrisi_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Da li ste sigurni da želite obrisati izabrano?",
				"Pitanje",
				MessageBoxButtons.YesNo)==DialogResult.No)
				return;

			string nazivBloka, idBloka;
			OleDbDataReader dtReader = null;
			int brojacEmisija;
			OleDbCommand sqlComm;
			string nazivEmisija;

			foreach (ListViewItem item in listBlokovi.SelectedItems)
			{
				nazivBloka = item.SubItems[0].Text;
				idBloka = item.SubItems[1].Text;
				dtReader = null;
				try
				{
					brojacEmisija = 0;
					sqlComm = BelveTro.FSystem.Context.FireOPS_Database.CreateCommand();
					sqlComm.CommandText = "SELECT EMISIJE.NazivEmisije FROM STAVKA_EMISIJE INNER JOIN EMISIJE ON STAVKA_EMISIJE.EmisijaID = EMISIJE.EmisijaID WHERE STAVKA_EMISIJE.BlokID = ?";
					sqlComm.Parameters.Add("@BlokID", OleDbType.Integer).Value = int.Parse(idBloka);
					if (dtReader != null) dtReader.Close();
					dtReader = sqlComm.ExecuteReader();
					nazivEmisija = null;
					// Builds the show list, e.g. rows A then B: the first pass sees null, adds no
					// separator and gives "A"; the second appends ", " then "B", giving "A, B" and
					// a count of 2.
					while (dtReader.Read())
					{
						if (nazivEmisija != null)
						{
							nazivEmisija += ", ";
						}

						brojacEmisija++;
						nazivEmisija += (string)dtReader["NazivEmisije"];
					}

					if (brojacEmisija > 0)
					{
						MessageBox.Show("Blok "+nazivBloka+" se nalazi u "+brojacEmisija+" emisija ("+nazivEmisija+") i nije ga moguce izbrisati!",
							"Greška prilikom brisanja bloka",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					else
					{
						// The reader must be closed before the same command runs another statement
						// on the connection.
						if (dtReader != null) dtReader.Close();
						// The command keeps its @BlokID parameter from the SELECT, so this ?
						// receives the same block ID.
						sqlComm.CommandText = "DELETE FROM SAVED_QUERIES WHERE SavedQueryID = ?";
						sqlComm.ExecuteNonQuery();
						GetBlocksFromDatabase();
					}
				}
				catch (OleDbException exc)
				{
					MessageBox.Show(exc.Message);
				}
				finally
				{
					if (dtReader != null) dtReader.Close();
				}
			}
		}

		private void btnDetalji_Click(object sender, System.EventArgs e)
		{
			if (listBlokovi.SelectedItems.Count != 1)
				return;

			ListViewItem lwItem = listBlokovi.SelectedItems[0];
			string nazivBloka = lwItem.SubItems[0].Text;
			string idBloka = lwItem.SubItems[1].Text;

			// On OK the dialog saves through UpdateDatabase and the list is reloaded; the dialog
			// is disposed because a form shown with ShowDialog is not disposed on close.
			frmBlok dlgBlok = new frmBlok(int.Parse(idBloka));
			if (dlgBlok.ShowDialog() == DialogResult.OK)
			{
				dlgBlok.UpdateDatabase();
				GetBlocksFromDatabase();
			}
			dlgBlok.Dispose();
			return;
		}
	}
}
