/*
 * Offers the chosen show's free upcoming slots and hands the picked slot back as a data row. On
 * load it queries TerminskiPlanovi for slots of _EmisijaID that have no sinopsis, starting now.
 * Each slot is shown with its date, start and end time, and its row is kept in the item's Tag.
 * Kopiraj is enabled only while exactly one item is selected. Pressing it or double-clicking an
 * item stores that row and closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using ALTALOR.DbAccess;

namespace ALTALOR
{
	/// <summary>
	/// Picks the slot a sinopsis is copied to: the coming slots of the same show that have no
	/// sinopsis yet, from the time plans (DbAccess.TerminskiPlanovi). The caller sets EmisijaID
	/// and Connection before ShowDialog and reads GetSelected after OK.
	/// </summary>
	public class frmIzborTermina : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView lstTermini;
		private System.Windows.Forms.ColumnHeader colDatum;
		private System.Windows.Forms.ColumnHeader colPocetak;
		private System.Windows.Forms.ColumnHeader colZavrsetak;
		private System.Windows.Forms.CheckBox checkOtvoriSinopsis;
		private System.Windows.Forms.Button buttOK;
		private System.Windows.Forms.Button buttCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stays -1 until the caller sets EmisijaID; the form does not check it before querying.
		/// </summary>
		private long _EmisijaID = -1;
		private OleDbConnection _Connection = null;
		/// <summary>
		/// Stays null unless buttOK_Click accepted a selection, so GetSelected returns null after a
		/// cancel.
		/// </summary>
		private TerminiData.TerminiRow _Odabrani = null;

		public frmIzborTermina()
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
			this.label1 = new System.Windows.Forms.Label();
			this.lstTermini = new System.Windows.Forms.ListView();
			this.colDatum = new System.Windows.Forms.ColumnHeader();
			this.colPocetak = new System.Windows.Forms.ColumnHeader();
			this.colZavrsetak = new System.Windows.Forms.ColumnHeader();
			this.checkOtvoriSinopsis = new System.Windows.Forms.CheckBox();
			this.buttOK = new System.Windows.Forms.Button();
			this.buttCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(284, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Slobodni termini emisije:";
			// 
			// lstTermini
			// 
			this.lstTermini.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstTermini.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colDatum,
																						 this.colPocetak,
																						 this.colZavrsetak});
			this.lstTermini.FullRowSelect = true;
			this.lstTermini.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstTermini.HideSelection = false;
			this.lstTermini.Location = new System.Drawing.Point(4, 24);
			this.lstTermini.MultiSelect = false;
			this.lstTermini.Name = "lstTermini";
			this.lstTermini.Size = new System.Drawing.Size(284, 236);
			this.lstTermini.TabIndex = 1;
			this.lstTermini.View = System.Windows.Forms.View.Details;
			this.lstTermini.SelectedIndexChanged += new System.EventHandler(this.lstTermini_SelectedIndexChanged);
			this.lstTermini.DoubleClick += new System.EventHandler(this.buttOK_Click);
			// 
			// colDatum
			// 
			this.colDatum.Text = "Datum";
			this.colDatum.Width = 120;
			// 
			// colPocetak
			// 
			this.colPocetak.Text = "Početak";
			this.colPocetak.Width = 80;
			// 
			// colZavrsetak
			// 
			this.colZavrsetak.Text = "Završetak";
			this.colZavrsetak.Width = 80;
			// 
			// checkOtvoriSinopsis
			// 
			this.checkOtvoriSinopsis.Location = new System.Drawing.Point(4, 264);
			this.checkOtvoriSinopsis.Name = "checkOtvoriSinopsis";
			this.checkOtvoriSinopsis.Size = new System.Drawing.Size(284, 20);
			this.checkOtvoriSinopsis.TabIndex = 2;
			this.checkOtvoriSinopsis.Text = "Otvori kopirani sinopsis";
			// 
			// buttOK
			// 
			this.buttOK.Enabled = false;
			this.buttOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttOK.Location = new System.Drawing.Point(124, 292);
			this.buttOK.Name = "buttOK";
			this.buttOK.Size = new System.Drawing.Size(80, 23);
			this.buttOK.TabIndex = 3;
			this.buttOK.Text = "Kopiraj";
			this.buttOK.Click += new System.EventHandler(this.buttOK_Click);
			// 
			// buttCancel
			// 
			this.buttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttCancel.Location = new System.Drawing.Point(208, 292);
			this.buttCancel.Name = "buttCancel";
			this.buttCancel.Size = new System.Drawing.Size(80, 23);
			this.buttCancel.TabIndex = 4;
			this.buttCancel.Text = "Odustani";
			// 
			// frmIzborTermina
			// 
			this.AcceptButton = this.buttOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttCancel;
			this.ClientSize = new System.Drawing.Size(292, 322);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttCancel,
																		  this.buttOK,
																		  this.checkOtvoriSinopsis,
																		  this.lstTermini,
																		  this.label1});
			this.Name = "frmIzborTermina";
			this.Text = "Kopiranje sinopsisa";
			this.Load += new System.EventHandler(this.frmIzborTermina_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The show whose slots are offered.
		/// </summary>
		public long EmisijaID
		{
			set
			{
				_EmisijaID = value;
			}
		}

		public OleDbConnection Connection
		{
			set
			{
				_Connection = value;
			}
		}

		/// <summary>
		/// Whether the copy is to be opened in the sinopsis editor.
		/// </summary>
		public bool OtvoriSinopsis
		{
			get
			{
				return this.checkOtvoriSinopsis.Checked;
			}
		}

		/// <summary>
		/// The chosen slot, or null when none was chosen.
		/// </summary>
		public TerminiData.TerminiRow GetSelected()
		{
			return _Odabrani;
		}

		/// <summary>
		/// Lists the show's slots without a sinopsis that start from now on, in time order.
		/// </summary>
		private void frmIzborTermina_Load(object sender, System.EventArgs e)
		{
			this.lstTermini.Items.Clear();
			TerminskiPlanovi planovi = new TerminskiPlanovi(_Connection);
			planovi.EmisijaID = _EmisijaID;
			planovi.OnlyEmptyShows = true;
			// DateTime.Now includes the time of day, so the bound is this moment rather than the
			// start of today.
			planovi.StartDate = DateTime.Now;
			TerminiData termini = planovi.GetData();
			foreach (TerminiData.TerminiRow row in termini.Termini.Rows)
			{
				// The date column shows the abbreviated day name, then the date with dots, in the
				// current culture; both times use the 24-hour clock.
				ListViewItem item = new ListViewItem(new string[] {
																	  row.StartTime.ToString("ddd dd.MM.yyyy"),
																	  row.StartTime.ToString("HH:mm"),
																	  row.StopTime.ToString("HH:mm")});
				// The row itself is stored on the item, so OK can return it without a lookup back
				// into the data set.
				item.Tag = row;
				this.lstTermini.Items.Add(item);
			}
		}

		private void lstTermini_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.buttOK.Enabled = (this.lstTermini.SelectedItems.Count == 1);
		}

		private void buttOK_Click(object sender, System.EventArgs e)
		{
			// Double-click is wired to this handler too and can fire while Kopiraj is disabled, so
			// the selection count is checked again here.
			if (this.lstTermini.SelectedItems.Count != 1)
				return;
			_Odabrani = (TerminiData.TerminiRow)this.lstTermini.SelectedItems[0].Tag;
			// buttOK has no DialogResult of its own, so OK comes only from this line; setting it
			// closes the modal form.
			this.DialogResult = DialogResult.OK;
		}
	}
}
