/*
 * Lists shows from the EMISIJE table and lets the user open or delete them, in the same flow as
 * the blocks list. GetShowsFromDatabase refills the list on load and after each edit or delete,
 * storing the description and the show ID in hidden subitems 1 and 2. Button availability comes
 * from the selection count and the show rights in BelveTro.FSystem.Context.Authorization. Deletion
 * is refused while a show is still referenced from TERMINSKI_PLAN.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace ALTALOR
{
	public class frmPregledEmisija : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button buttDetalji;
		private System.Windows.Forms.Button buttObrisi;
		private System.Windows.Forms.ListView lstDefiniraneEmisije;
		/// <summary>
		/// Placed outside the 178-pixel client width, so it is not visible; as CancelButton it lets
		/// Escape close the form.
		/// </summary>
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmPregledEmisija()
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
			this.buttDetalji = new System.Windows.Forms.Button();
			this.buttObrisi = new System.Windows.Forms.Button();
			this.lstDefiniraneEmisije = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttDetalji
			// 
			this.buttDetalji.Enabled = false;
			this.buttDetalji.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttDetalji.Location = new System.Drawing.Point(92, 316);
			this.buttDetalji.Name = "buttDetalji";
			this.buttDetalji.Size = new System.Drawing.Size(80, 23);
			this.buttDetalji.TabIndex = 26;
			this.buttDetalji.Text = "Detalji...";
			this.buttDetalji.Click += new System.EventHandler(this.buttDetalji_Click);
			// 
			// buttObrisi
			// 
			this.buttObrisi.Enabled = false;
			this.buttObrisi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttObrisi.Location = new System.Drawing.Point(4, 316);
			this.buttObrisi.Name = "buttObrisi";
			this.buttObrisi.Size = new System.Drawing.Size(84, 23);
			this.buttObrisi.TabIndex = 25;
			this.buttObrisi.Text = "Obriši";
			this.buttObrisi.Click += new System.EventHandler(this.buttObrisi_Click);
			// 
			// lstDefiniraneEmisije
			// 
			this.lstDefiniraneEmisije.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstDefiniraneEmisije.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									this.columnHeader1});
			this.lstDefiniraneEmisije.FullRowSelect = true;
			this.lstDefiniraneEmisije.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstDefiniraneEmisije.Location = new System.Drawing.Point(4, 4);
			this.lstDefiniraneEmisije.Name = "lstDefiniraneEmisije";
			this.lstDefiniraneEmisije.Size = new System.Drawing.Size(168, 308);
			this.lstDefiniraneEmisije.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstDefiniraneEmisije.TabIndex = 24;
			this.lstDefiniraneEmisije.View = System.Windows.Forms.View.Details;
			this.lstDefiniraneEmisije.SelectedIndexChanged += new System.EventHandler(this.lstDefiniraneEmisije_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Naziv emisije";
			this.columnHeader1.Width = 160;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(216, 88);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 27;
			this.btnCancel.Text = "button1";
			// 
			// frmPregledEmisija
			// 
			this.AcceptButton = this.buttDetalji;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(178, 344);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.buttDetalji,
																		  this.buttObrisi,
																		  this.lstDefiniraneEmisije});
			this.Name = "frmPregledEmisija";
			this.Text = "Definirane emisije";
			this.Load += new System.EventHandler(this.frmPregledEmisija_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmPregledEmisija_Load(object sender, System.EventArgs e)
		{
			// Stretches the single column to the list's width so the show name fills it.
			this.columnHeader1.Width = lstDefiniraneEmisije.Width;
			GetShowsFromDatabase();
		}

		private void GetShowsFromDatabase()
		{
			this.lstDefiniraneEmisije.Items.Clear();
			OleDbDataReader dtReader = null;
			try
			{
				OleDbCommand sqlComm = BelveTro.FSystem.Context.FireOPS_Database.CreateCommand();
				sqlComm.CommandText = "SELECT * FROM EMISIJE";
				dtReader = sqlComm.ExecuteReader();
				ListViewItem emisija = null;
				while(dtReader.Read())
				{
					// Only the name is shown, since one column exists; the description and the ID
					// from column 0 of SELECT * ride along as subitems read back by position.
					ListViewItem.ListViewSubItem[] subItems = new ListViewItem.ListViewSubItem[3]{
																						   new ListViewItem.ListViewSubItem(null, (string) dtReader["NazivEmisije"]),
																						   new ListViewItem.ListViewSubItem(null, (string) dtReader["OpisEmisije"]),
																						   new ListViewItem.ListViewSubItem(null, dtReader.GetInt32(0).ToString()),																						   
																					   };
					emisija = new ListViewItem(subItems,-1);

					lstDefiniraneEmisije.Items.Add(emisija);
					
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

		private void buttObrisi_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Da li ste sigurni da želite obrisati izabrano?",
				"Pitanje",
				MessageBoxButtons.YesNo)==DialogResult.No)
				return;

			string nazivEmisije, opisEmisije, idEmisije;
			OleDbDataReader dtReader = null;
			int brojac;
			OleDbCommand sqlComm;

			// Each selected show is checked on its own, so with several selected some may be
			// deleted while others are refused.
			foreach (ListViewItem item in lstDefiniraneEmisije.SelectedItems)
			{
				nazivEmisije = item.SubItems[0].Text;
				opisEmisije = item.SubItems[1].Text;
				idEmisije = item.SubItems[2].Text;
				dtReader = null;
				try
				{
					brojac = 0;
					sqlComm = BelveTro.FSystem.Context.FireOPS_Database.CreateCommand();
					sqlComm.CommandText = "SELECT COUNT(*) FROM TERMINSKI_PLAN WHERE TERMINSKI_PLAN.EmisijaID = ?";
					sqlComm.Parameters.Add("@EmisijaID", OleDbType.Integer).Value = int.Parse(idEmisije);
					if (dtReader != null) dtReader.Close();
					// COUNT(*) yields one value, so ExecuteScalar is used and no reader is opened
					// for this check.
					brojac = (int) sqlComm.ExecuteScalar();
                 
					if (brojac > 0)
					{
						MessageBox.Show("Emisija "+nazivEmisije+" se nalazi u "+brojac+" terminskih planova i nije ju moguce izbrisati!",
							"Greška prilikom brisanja emisije",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					else
					{
						if (dtReader != null) dtReader.Close();
						// The command still holds its @EmisijaID parameter, which fills this ?, so
						// the same show is deleted.
						sqlComm.CommandText = "DELETE FROM EMISIJE WHERE EmisijaID = ?";
						sqlComm.ExecuteNonQuery();
						// Reloading after each delete keeps the list in step with the table.
						GetShowsFromDatabase();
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

		private void buttDetalji_Click(object sender, System.EventArgs e)
		{
			if (lstDefiniraneEmisije.SelectedItems.Count != 1)
				return;

			ListViewItem lwItem = lstDefiniraneEmisije.SelectedItems[0];
			string nazivEmisije = lwItem.SubItems[0].Text;
			string opisEmisije = lwItem.SubItems[1].Text;
			string idEmisije = lwItem.SubItems[2].Text;

			// On OK the dialog saves its changes through UpdateDatabase, then the list is reloaded
			// to show them.
			frmEmisija dlgEmisija = new frmEmisija(int.Parse(idEmisije));
			if (dlgEmisija.ShowDialog() == DialogResult.OK)
			{
				dlgEmisija.UpdateDatabase();
				GetShowsFromDatabase();
			}
		}

		private void lstDefiniraneEmisije_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Details needs exactly one selected show and a view right; delete needs at least one
			// selected show and a delete right.
			if (lstDefiniraneEmisije.SelectedItems.Count == 0)
			{
				this.buttDetalji.Enabled = false;
				this.buttObrisi.Enabled = false;
				return;
			} 
			else if (lstDefiniraneEmisije.SelectedItems.Count == 1)
			{
				if (BelveTro.FSystem.Context.Authorization.ViewShows == true ||
					BelveTro.FSystem.Context.Authorization.ViewAllShows == true)
					this.buttDetalji.Enabled = true;
				else
					this.buttDetalji.Enabled = false;
				if (BelveTro.FSystem.Context.Authorization.DeleteShows == true ||
					BelveTro.FSystem.Context.Authorization.DeleteAllShows == true)
					this.buttObrisi.Enabled = true;
				else
					this.buttObrisi.Enabled = false;
			}
			else
			{
				this.buttDetalji.Enabled = false;
				if (BelveTro.FSystem.Context.Authorization.DeleteShows == true ||
					BelveTro.FSystem.Context.Authorization.DeleteAllShows == true)
					this.buttObrisi.Enabled = true;
				else
					this.buttObrisi.Enabled = false;
			}
			return;
		}
	}
}
