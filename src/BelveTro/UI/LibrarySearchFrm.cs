/*
 * Runs a saved attribute query against an OLE DB connection, fills the typed SearchResultForGrid
 * table bound to the grid, and lets the user check songs for transfer. SongOrder holds the order
 * in which songs were checked, and each row's OrderNo mirrors its place in that list. Database
 * must be set first, and AllowedQueries fills the block combo and loads its first query.
 * ShowResults fills the grid, rebuilds the attribute columns and starts timerGridScan, whose ticks
 * let the file-status and attribute painters work one item at a time. Closing only hides the form,
 * and callers read the checked or selected songs through GetSelected or GetSelectedIDList.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using BelveTro.Common;
using BelveTro.XmlIme;

namespace BelveTro.UI
{
	/// <summary>
	/// Summary description for LibrarySearchForm.
	/// </summary>
	public partial class LibrarySearchFrm : System.Windows.Forms.Form
	{
       
		#region Constructor
        public LibrarySearchFrm(bool HasKeyForFireRec, string usrName, int usrID)
        {
            // InitializeComponent must run first, because the label updates in ZbrojiOznacene and
            // both painters need the grid created by the designer code.
            InitializeComponent();
            this._columnInfo = new ArrayList();
            this._UserName = usrName;
            this._UserID = usrID;
            this._HasKeyForFireRec = HasKeyForFireRec;
            this._itemIDs = new Hashtable();
            // Replaces the designer placeholder texts of lblKomada and lblVrijeme with the real
            // count and time of checked rows.
            this.ZbrojiOznacene();

            // The scanner gets only the grid here; its connection is assigned later by the
            // Database setter.
            LibrarySearchForm.AsyncPainters.FileExists fileScanner = new BelveTro.UI.LibrarySearchForm.AsyncPainters.FileExists();
            fileScanner.Grid = gridRezultati;
            _fileScanner = fileScanner;

            LibrarySearchForm.AsyncPainters.Attributes attributePainter = new BelveTro.UI.LibrarySearchForm.AsyncPainters.Attributes();
            attributePainter.Grid = gridRezultati; 
            // The painter is handed the _columnInfo list created above; SelectColumns fills that
            // list and AddGridColumns reads it.
            attributePainter.ColumnInfo = _columnInfo;
            _attributePainter = attributePainter;
	    }
		#endregion

		#region Dispose
		/// <summary>
		/// Set by Dispose and by the Closing handler, cleared by Activated; while true,
		/// timerFileScan_Elapsed does nothing, so no scanning runs against a hidden form.
		/// </summary>
		private bool _closing = false;
		#endregion

		#region Properties
		public System.Data.OleDb.OleDbConnection Database
		{
			// Passes the one connection to attribSearch, the backing field and the file scanner,
			// then reads the ScanFiles flag from the database configuration. _fileScanner must
			// already exist, which the constructor ensures.
			set
			{
				this.attribSearch.Database = value;
				this._Database = value;
				_fileScanner.Database = value;
				DbConfigJet config = new DbConfigJet(value);
				// This flag decides whether ShowResults and the scan timer run the file scanner at
				// all.
				_scanFiles = (bool)config.GetValue("ScanFiles",typeof(bool));
			}
			get
			{
				return this._Database;
			}
		}

		/// <summary>
		/// Read only by EnableButtons on Load, to show or hide the "Osnovni podaci" menu item.
		/// </summary>
		private bool _HasKeyForFireRec;
		private string _UserName;
		private int _UserID;
		private bool _scanFiles;
		
		private SavedQueries  _AllowedQueries;
		private ArrayList _columnInfo = null;
		public SavedQueries AllowedQueries
		{
			get 
			{
				return this._AllowedQueries;
			}
			// Rebuilds the combo from the SAVED_QUERIES rows, recording in _itemIDs which
			// SavedQueryID belongs to each combo index.
			set
			{
				this._AllowedQueries = value;
				this.cbBlokovi.Items.Clear();
				
				foreach (SavedQueries.SAVED_QUERIESRow row in this._AllowedQueries.Tables["SAVED_QUERIES"].Rows)
				{
					// Items.Add returns the index of the new item, so three rows give indices 0, 1
					// and 2 as keys of _itemIDs.
					int i =	this.cbBlokovi.Items.Add(row.Title);
					this._itemIDs[i] = row.SavedQueryID;
				}
				if (this.cbBlokovi.Items.Count>0)
				{
					// Setting SelectedItem from code does not raise SelectionChangeCommitted, so
					// the handler is called directly to load the first block's query into
					// attribSearch.
					this.cbBlokovi.SelectedItem = this.cbBlokovi.Items[0];
					this.cbBlokovi_SelectionChangeCommitted(this,new EventArgs());
				}
			}
		}

		/// <summary>
		/// ID of the block whose results are shown, set by ShowResults from the combo at search
		/// time, or -1. GetSelected stamps it on each result row, so picking another block without
		/// searching again does not change it.
		/// </summary>
		private int _searchedQueryID = -1;

		public delegate void AddEvent();
		/// <summary>
		/// Raised by both transfer buttons and carries no arguments.
		/// </summary>
		public event AddEvent OnAdd;
		#region SavedQueryID
		public int SavedQueryID
		{
			get 
			{
				return this._SavedQueryID;
			}
			// Searches _itemIDs for the given ID; on a match it selects that combo item, loads its
			// query and stores the value. An unknown ID changes nothing, so the getter keeps
			// returning the last ID that was found.
			set
			{
				for (int i=0;i<this.cbBlokovi.Items.Count;i++)
					if ((int)this._itemIDs[i] == value)
					{
						this.cbBlokovi.SelectedItem = this.cbBlokovi.Items[i];
						this.cbBlokovi_SelectionChangeCommitted(this,new EventArgs());
						_SavedQueryID = value;
						return;
					}
			}
		}
		#endregion
		
		public delegate void WindowSwitchEvent();
		/// <summary>
		/// Raised by the F6 key in LibrarySearchForm_KeyDown.
		/// </summary>
		public event WindowSwitchEvent OnWindowSwitch;

		/// <summary>
		/// SongOrderItem entries in the order their songs were checked. The entry at index i should
		/// carry OrderNo i + 1, equal to OrderNo of its dataset row, and unchecked rows have
		/// OrderNo 0.
		/// </summary>
		private ArrayList SongOrder = new ArrayList();

        /// <summary>
        /// Toggled by clicks on the Selected column header: true after numbering all rows, false
        /// after deselecting all.
        /// </summary>
        private bool _selectionAll = false;

		#region DatumPocetka
		/// <summary>
		/// Passed to SongHistoryForm in cmdSongInfo_Click; it defaults to the moment the form was
		/// created.
		/// </summary>
		private DateTime _datumPocetka = DateTime.Now;
		public DateTime DatumPocetka
		{
			get
			{
				return _datumPocetka;
			}
			set
			{
				_datumPocetka = value;
			}
		}
		#endregion
		
		#region ShowDetails
		public delegate void ShowDetails(int SongID, SearchResultForGrid.SEARCH_RESULT_FOR_GRIDRow GridRow);
		public event ShowDetails OnShowDetails;
		#endregion

		#endregion

		/* -------------------------------- HANDLERS -------------------------------------- */

		private void cbBlokovi_Enter(object sender, System.EventArgs e)
		{
			// While the left panel has focus, Enter runs the search; gridRezultati_Enter switches
			// it to the transfer button.
			SetEnterButton(this.cmdPopuni);
		}

		private void attribSearch_Enter(object sender, System.EventArgs e)
		{
			SetEnterButton(this.cmdPopuni);
		}

		private void gridRezultati_Enter(object sender, System.EventArgs e)
		{
			SetEnterButton(this.cmdPrebaci);
		}

		private void cmdPretrazi_Click(object sender, System.EventArgs e)
		{
			ShowResults();
		}

		private void cmdSlucajniOdabir_Click(object sender, System.EventArgs e)
		{
            
			// Checks random rows until the dialog's target is met: either a number of songs or a
			// total duration, both counted on top of an empty selection.
			RandomSelectForm newform = new RandomSelectForm();
			newform.Owner = this;
			if (newform.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// Clears all checks and order numbers; its call to ZbrojiOznacene also resets
				// _checkedItemsCount to 0, which the loop condition counts from.
				DeselectAllItems();

				float ukupnoTrajanje = 0;
				System.Random r = new Random(System.DateTime.Now.Second);
				int selektiranaStaza;
				// The time target is in seconds from the hours and minutes of timeVrijeme: 1:30
				// gives (30 + 90) ... that is (30 + 1 * 60) * 60 = 5400. The RowCount bound stops
				// the loop once every row is checked even if the target is larger.
				while(((newform.rbKomada.Checked && this._checkedItemsCount < System.Int32.Parse(newform.txtKomada.Text)) ||
					(newform.rbVrijeme.Checked && ukupnoTrajanje < ((newform.timeVrijeme.Value.Minute + newform.timeVrijeme.Value.Hour * 60) * 60))) &&
					this._checkedItemsCount<this.gridRezultati.RowCount)
				{
					selektiranaStaza = r.Next(this.gridRezultati.RowCount);
					// A random index that is already checked is skipped, so each row is counted
					// once toward the target.
					if (!gridRezultati.GetRow(selektiranaStaza).IsChecked) 
					{ 
						gridRezultati.GetRow(selektiranaStaza).IsChecked = true; 
						ukupnoTrajanje += GetLength(gridRezultati.GetRow(selektiranaStaza)); 
						_checkedItemsCount++;

						// Selected is the selector column in the layout, so it reflects the check
						// set above; when true, the row gets the next order number and is appended
						// to SongOrder.
						bool izabrana = (bool)gridRezultati.GetRow(selektiranaStaza).Cells["Selected"].Value;
						if (izabrana)
						{
							int pjesmaID = (int) gridRezultati.GetRow(selektiranaStaza).Cells["PjesmaID"].Value;
							SearchResultForGrid.SEARCH_RESULT_FOR_GRIDRow dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID(pjesmaID);
							dr.OrderNo = this.SongOrder.Count + 1;
							this.SongOrder.Add(new SongOrderItem(pjesmaID, this.SongOrder.Count + 1));
						}
					}
				}
			
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			// Runs also when the dialog is cancelled; the timer recomputes the labels from the
			// grid's actual checked rows.
			TrebaZbrojit();

		}

		private void cbBlokovi_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Maps the combo index back to its SavedQueryID and takes the first SAVED_QUERIES row
			// with that ID, for example with the filter "SavedQueryID=5".
			string sqlID = this._itemIDs[this.cbBlokovi.SelectedIndex].ToString();
			string dsFilter = "SavedQueryID=" + sqlID;
			SavedQueries.SAVED_QUERIESRow savedRow = (this._AllowedQueries.Tables["SAVED_QUERIES"].Select(dsFilter)[0]) as SavedQueries.SAVED_QUERIESRow;
			// Only loads and locks the block's parameters; the grid is not refilled until
			// ShowResults runs through the "Popuni s rezultatima" button.
			this.attribSearch.SearchParameters = savedRow.QueryData;
			this.attribSearch.Locked = true;
		}

		private void cmdPrebaci_Click(object sender, System.EventArgs e)
		{
			if (this.OnAdd != null)
				this.OnAdd();
		}

		private void cmdPrebaciZatvori_Click(object sender, System.EventArgs e)
		{
			if (this.OnAdd!=null)
				this.OnAdd();
			// Close is turned into a hide by LibrarySearchForm_Closing, so this form instance and
			// its results remain available.
			base.Close();
		}

		private void cmdToPlayer_Click(object sender, System.EventArgs e)
		{
			// Works on the first selected row; the file scanner updates that row before its
			// PjesmaID is sent to the player.
			int ItemIndex = this.gridRezultati.SelectedItems[0].GetRow().Position;
			this._fileScanner.ScanItem(ItemIndex);
            int songID = (int)this.gridRezultati.GetRow(ItemIndex).Cells["PjesmaID"].Value;
            PlayerForm.Play(Database, songID);
        }

		private void LibrarySearchForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling the close keeps the form, its results and its checks for the next time it
			// is shown; the owner is activated so focus returns to it.
			this.Hide();
			if (base.Owner!=null) base.Owner.Activate();
			e.Cancel = true;
			// Stops timerFileScan_Elapsed from doing work until Activated clears the flag again.
			_closing = true;
		}

		private void timerCheck_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// timerCheck is single-shot and synchronised with this form, so each Start in
			// TrebaZbrojit leads to one recount on the UI thread after the click or key that
			// changed a check has been handled.
			ZbrojiOznacene();
		}

		private void gridRezultati_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			// OnDiskStatus holds an index into ilIcons, which is shown as the cell's image.
			e.Row.Cells["OnDiskStatus"].ImageIndex = (int)e.Row.Cells["OnDiskStatus"].Value;
			e.Row.Cells["Length"].Text = Formatter.FormatDuration(this.GetLength(e.Row));
			// An OrderNo of 0 means the row is not in SongOrder and is shown blank instead of 0.
			if ((int)e.Row.Cells["OrderNo"].Value == 0)
				e.Row.Cells["OrderNo"].Text = "";
		}

		private void gridRezultati_KeyPress(object sender, KeyPressEventArgs e)
		{
			TrebaZbrojit();
		}

		private void gridRezultati_MouseUp(object sender, MouseEventArgs e)
		{
			TrebaZbrojit();
		}

		private void gridRezultati_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			// Length is an unbound column in the layout, so its value is set here for record rows
			// only; LengthSort depends on it.
			if (e.Row.RowType == Janus.Windows.GridEX.RowType.Record)
			{
				float length = GetLength(e.Row);
				e.Row.Cells["Length"].Value = length;
			}
		}

		private void gridRezultati_SortKeysChanged(object sender, System.EventArgs e)
		{
			System.Diagnostics.Trace.WriteLine("SortKeysChanged");
		}

		private void LibrarySearchForm_Activated(object sender, System.EventArgs e)
		{
			// Reactivating the form clears the closing flag and restarts the scan timer, so
			// scanning resumes after the form was hidden.
			_closing = false;
			this.timerGridScan.Start();
		}

		private void gridRezultati_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Keeps the current cell in the Selected column whatever cell the user moves to.
			if (gridRezultati.CurrentColumn != gridRezultati.CurrentTable.Columns["Selected"])
				gridRezultati.CurrentColumn = gridRezultati.CurrentTable.Columns["Selected"];
		}

		private void cmdSakrij_Click(object sender, System.EventArgs e)
		{
			DoSakrij();
		}

		private void LibrarySearchForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is set on the form, so these keys reach it before the focused control.
			switch  (e.KeyCode)
			{

				// Close is cancelled by the Closing handler, so Escape only hides the form.
				case (Keys.Escape):
					base.Close();
					e.Handled = true;
					break;
				case (Keys.F) :
					if (e.Control) DoFilter();
					e.Handled = true;
					break;
				case (Keys.G):
					if (e.Control) DoSearch();
					e.Handled = true;
					break;
				case (Keys.F9) :
				{
				   // F9 shows the left panel when it is hidden and moves focus to the block combo;
				   // unlike the other keys it does not mark the key handled.
				   if (!this.panelLijevi.Visible)
                       DoSakrij();
                   cbBlokovi.Focus();
				   break;
				}
				case (Keys.F10) :
				{
					DoSakrij();
					e.Handled = true;
					break;
				}
				case (Keys.F11) :
				{
					ToggleTitlePerformerSort();
					e.Handled = true;
					break;
				}
				case (Keys.F12) :
				{
					ToggleDateLengthSort();
					e.Handled = true;
					break;
				}
				case (Keys.F6) :
				{
					if (this.OnWindowSwitch!=null)
						this.OnWindowSwitch();
					break;
				}
				// F7 and F8 fall through to a break and do nothing here.
				case (Keys.F7) :
				case (Keys.F8) :
					break;
			}
		}

		private void cmdFilter_Click(object sender, System.EventArgs e)
		{
			DoFilter();
		}

		private void cmdPretrazivanje_Click(object sender, System.EventArgs e)
		{
			DoSearch();
		}

		private void LibrarySearchForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// A letter or digit typed in the grid opens a quick search only when the first
				// sort key is Title or Performer; otherwise the key goes on to the grid.
				if (gridRezultati.Focused && char.IsLetterOrDigit(e.KeyChar))
				{
					bool hit = false;
					if (SortedBy() == SortBy.sortByTitle)
					{
						this._quickSearch = new QuickSearchForm();
						this._quickSearch.Sort = QuickSearchForm.SortBy.sortByTitle;
						hit = true;
					}
					else if (SortedBy() == SortBy.sortByPerformer)
					{
						this._quickSearch = new QuickSearchForm();
						this._quickSearch.Sort = QuickSearchForm.SortBy.sortByPerformer;
						hit = true;
					}
					if (hit)
					{
						e.Handled = true;
						// The typed character seeds the dialog, and on OK the first row whose
						// title or performer contains the entered text is selected and scrolled to
						// the top.
						this._quickSearch.SetFirstLetter(new String(e.KeyChar,1));
						if (this._quickSearch.ShowDialog() == DialogResult.OK)
						{
							if (this._quickSearch.Sort == QuickSearchForm.SortBy.sortByTitle)
							{
								SearchByTitle(this._quickSearch.SearchText);
								MakeSelectedFirst();
							}
							else if (this._quickSearch.Sort == QuickSearchForm.SortBy.sortByPerformer)
							{
								SearchByPerformer(this._quickSearch.SearchText);
								MakeSelectedFirst();
							}
						}
					}
				}
			}
				catch{}
		}

		private void cmdSongInfo_Click(object sender, System.EventArgs e)
		{
			// Opens a modeless history window owned by this form for the first selected row; it
			// expects a selected row.
			SongHistoryForm history = new SongHistoryForm();
			int row = gridRezultati.SelectedItems[0].GetRow().Position;
			history.Database = _Database;
			history.PjesmaID = (int)this.gridRezultati.GetRow(row).Cells["PjesmaID"].Value;
			history.Title = (string)this.gridRezultati.GetRow(row).Cells["Title"].Value;
			history.Performer = (string)this.gridRezultati.GetRow(row).Cells["Performer"].Value;
			history.DatumPocetka = this._datumPocetka;

				history.Owner = this;
				history.Show();
		}

		private void btnDetalji_Click(object sender, System.EventArgs e)
		{
			DetaljiPjesme();
		}

		private void mnuDetaljiPjesme_Click(object sender, System.EventArgs e)
		{
			DetaljiPjesme();
		}

		private void gridRezultati_SelectAll()
		{
            SearchResultForGrid.SEARCH_RESULT_FOR_GRIDRow dr;
			int pjesmaID = 0;
			// Does not check rows itself; it gives the next order number to each row whose OrderNo
			// is not a positive int, appending them to SongOrder in grid order. Rows already
			// numbered keep their numbers.
			foreach(Janus.Windows.GridEX.GridEXRow row in this.gridRezultati.GetRows())
			{
				if (row.Cells["OrderNo"].Value.GetType() != typeof(System.Int32) || (int)row.Cells["OrderNo"].Value <= 0)
				{
					pjesmaID = (int)row.Cells["PjesmaID"].Value;
					dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID(pjesmaID);
					dr.OrderNo = this.SongOrder.Count + 1;
					this.SongOrder.Add(new SongOrderItem(pjesmaID, this.SongOrder.Count + 1));
				}
			}
        }

		private void gridRezultati_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			try
			{
				if (gridRezultati.SelectedItems.Count>0)
				{
                    SearchResultForGrid.SEARCH_RESULT_FOR_GRIDRow dr;
                    // The changed row is taken as the first selected row, and its Selected cell
                    // tells whether the edit checked or unchecked it.
                    int ItemIndex = this.gridRezultati.SelectedItems[0].GetRow().Position;
					bool izabrana = (bool)this.gridRezultati.GetRow(ItemIndex).Cells["Selected"].Value;
					int pjesmaID = (int)this.gridRezultati.GetRow(ItemIndex).Cells["PjesmaID"].Value;
						
					//Promjena je posljedica checkiranja ili unchekiranja?
					if (izabrana)
					{
						// A newly checked row gets number Count + 1 and goes to the end of
						// SongOrder.
						dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID(pjesmaID);
						dr.OrderNo = this.SongOrder.Count + 1;
						this.SongOrder.Add(new SongOrderItem(pjesmaID, this.SongOrder.Count + 1));
					}
					else
					{
						//hendlanje brisanja odabira
						int staroMjesto = (int)this.gridRezultati.GetRow(ItemIndex).Cells["OrderNo"].Value;
						// The last entry's row is cleared here and rewritten by the renumbering
						// loop below. Example: A=1, B=2, C=3 and B is unchecked: C's row goes to
						// 0, B is removed, then A stays 1 and C becomes 2.
						SongOrderItem soi = (SongOrderItem)this.SongOrder[this.SongOrder.Count - 1];
						dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID(soi.SongID);
						dr.OrderNo = 0;
						for (int i = 0; i <= this.SongOrder.Count - 1; i++)
						{
							soi = (SongOrderItem)this.SongOrder[i];
							// With only one entry, that entry is removed when it holds the
							// unchecked number.
							if (this.SongOrder.Count == 1 && soi.OrderNo == staroMjesto) 
							{
								dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID(soi.SongID);
								dr.OrderNo = 0;
								this.SongOrder.Remove(soi);
							}
							else if (soi.OrderNo == staroMjesto) 
							{  
								dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID(soi.SongID);
								dr.OrderNo = 0;
								this.SongOrder.Remove(soi);
								break;
							}
						}
						// Renumbers from 1 by list position and writes the rows whose number
						// changed, and the last entry, whose number was cleared above.
						for (int i = 0; i <= this.SongOrder.Count - 1; i++)
						{
							soi = (SongOrderItem)this.SongOrder[i];
							// The second condition writes the last entry even when its number did
							// not change, because its row was cleared above; unchecking C from
							// A=1, C=3 leaves A rewritten as 1.
							if (soi.OrderNo != i + 1 || i == this.SongOrder.Count - 1)
							{
								soi.OrderNo = i + 1;
								dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID(soi.SongID);
								dr.OrderNo = soi.OrderNo;
							}
						}
					}
				}
			}
			catch{}
		}
		
		private void menuItemOsnovniPodaci_Click(object sender, System.EventArgs e)
		{
		    OsnovniPodaci();	
		}

		private void LibrarySearchForm_Load(object sender, System.EventArgs e)
		{
            // Applies the rights given to the constructor once the form's controls exist.
            EnableButtons();
        }

        private void btnKolone_Click(object sender, EventArgs e)
        {
            SelectColumns();
        }

		private void SetEnterButton(Button b)
		{
			// The accept button is the one pressed by Enter on the form.
			this.AcceptButton = b;
		}

        /* -------------------------------------- SUBROUTINES -------------------- */

        public void DeselectAllItems()
        {
            // Unchecks every row, then clears the order number of each SongOrder entry before
            // emptying the list, and recomputes the labels.
            this.gridRezultati.UnCheckAllRecords();

            for (int i = 0; i <= SongOrder.Count - 1; i++)
            {
                SongOrderItem soi = (SongOrderItem)this.SongOrder[i];

                SearchResultForGrid.SEARCH_RESULT_FOR_GRIDRow dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID(soi.SongID);
                dr.OrderNo = 0;
            }
            this.SongOrder.Clear();
            this.gridRezultati.Refresh();
            ZbrojiOznacene();

        }

        /// <summary>
        /// Count of checked rows, rewritten by ZbrojiOznacene and increased directly by the random
        /// selection loop.
        /// </summary>
        private int _checkedItemsCount = 0;
        private float _checkedItemsTotalTime = 0;
        
        /// <summary>
        /// Recomputes count and total time from the grid's checked rows, not from SongOrder.
        /// </summary>
        private void ZbrojiOznacene()
        {
            Janus.Windows.GridEX.GridEXRow[] oznaceni = this.gridRezultati.GetCheckedRows();
            this._checkedItemsCount = oznaceni.Length;
            this._checkedItemsTotalTime = 0;
            foreach (Janus.Windows.GridEX.GridEXRow red in oznaceni)
            {
                this._checkedItemsTotalTime += this.GetLength(red);
            }
            this.lblKomada.Text = this._checkedItemsCount.ToString();
            // Seconds are split into h:mm:ss; a total of 3725.4 gives 1:02:05.
            this.lblVrijeme.Text = String.Format("{0:d}:{1:d2}:{2:d2}",
                (int)(this._checkedItemsTotalTime / 3600),
                (int)(this._checkedItemsTotalTime / 60) % 60,
                (int)this._checkedItemsTotalTime % 60);
        }

        /// <summary>
        /// Defers the recount to timerCheck instead of summing directly in the input handlers.
        /// </summary>
        private void TrebaZbrojit()
        {
            this.timerCheck.Start();
        }

        public SearchResult GetSelected()
        {
            // Returns null when the search produced no rows.
            if (this.searchResultForGrid.SEARCH_RESULT_FOR_GRID.Count == 0) return null;
            SearchResult f = new SearchResult();

            SearchResult.SEARCH_RESULTRow red;
            SearchResultForGrid.SEARCH_RESULT_FOR_GRIDRow dr;
            // With any row checked, the result lists the SongOrder entries in check order; with
            // none checked, it holds only the first selected row.
            if (this.gridRezultati.GetCheckedRows().Length != 0)
            {
                foreach (SongOrderItem soi in this.SongOrder)
                {
                    red = f.SEARCH_RESULT.NewSEARCH_RESULTRow();
                    dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID(soi.SongID);
                    red.PjesmaID = dr.PjesmaID;
                    if (dr.IsNazivNull()) red.Title = "";
                    else red.Title = dr.Naziv;
                    if (dr.IsAutorNull()) red.Performer = "";
                    else red.Performer = dr.Autor;
                    // Length is whole seconds plus milliseconds, 215 and 480 giving 215.48; unlike
                    // GetLength, StartCue is not subtracted here.
                    if (dr.IsDuzinaMsecNull()) red.Length = dr.Duzina;
                    else red.Length = dr.Duzina + dr.DuzinaMsec / 1000f;
                    red.BlokID = this._searchedQueryID;
                    red.BlokName = GetSearchedBlokName();
                    f.SEARCH_RESULT.AddSEARCH_RESULTRow(red);
                }

                // After building the result, order numbers and SongOrder are cleared, while the
                // grid's checks stay as they are.
                for (int i = 0; i <= SongOrder.Count - 1; i++)
                {
                    SongOrderItem soi = (SongOrderItem)this.SongOrder[i];
                    dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID(soi.SongID);
                    dr.OrderNo = 0;
                }
                this.SongOrder.Clear();
            }
            else
            {
                red = f.SEARCH_RESULT.NewSEARCH_RESULTRow();
                Janus.Windows.GridEX.GridEXRow gridRow = this.gridRezultati.SelectedItems[0].GetRow();
                dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID((int)gridRow.Cells["PjesmaID"].Value);
                red.PjesmaID = dr.PjesmaID;
                if (dr.IsNazivNull()) red.Title = "";
                else red.Title = dr.Naziv;
                if (dr.IsAutorNull()) red.Performer = "";
                else red.Performer = dr.Autor;
                if (dr.IsDuzinaMsecNull()) red.Length = dr.Duzina;
                else red.Length = dr.Duzina + dr.DuzinaMsec / 1000f;
                red.BlokID = this._searchedQueryID;
                red.BlokName = GetSearchedBlokName();
                f.SEARCH_RESULT.AddSEARCH_RESULTRow(red);
            }

            return f;
        }

        private string GetSearchedBlokName()
        {
            // Returns an empty string when _searchedQueryID is -1 or matches no allowed block.
            SavedQueries.SAVED_QUERIESRow blok = _AllowedQueries.SAVED_QUERIES.FindBySavedQueryID(this._searchedQueryID);
            return blok != null ? blok.Title : "";
        }

        public ArrayList GetSelectedIDList()
        {
            // Same choice as GetSelected, checked songs in check order or else the first selected
            // row, but SongOrder and order numbers are left unchanged.
            if (this.searchResultForGrid.SEARCH_RESULT_FOR_GRID.Count == 0) return null;
            ArrayList f = new ArrayList();

            if (this.gridRezultati.GetCheckedRows().Length != 0)
            {
                foreach (SongOrderItem soi in this.SongOrder)
                {
                    f.Add(soi.SongID);
                }
            }
            else
            {
                Janus.Windows.GridEX.GridEXRow gridRow = this.gridRezultati.SelectedItems[0].GetRow();
                f.Add((int)gridRow.Cells["PjesmaID"].Value);
            }
           

            return f;
        }

		public void ShowResults()
		{
		    // The table is refilled below, so the order list is emptied to match.
		    SongOrder.Clear();
            // The DoEvents calls let the form repaint and the wait cursor show during the fill and
            // column rebuild.
            System.Windows.Forms.Application.DoEvents();
            System.Diagnostics.Trace.WriteLine(this.attribSearch.QueryString);
			// The SQL comes from attribSearch as built from the current block parameters, run on
			// the connection set through Database.
			System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(this.attribSearch.QueryString, this._Database);
			this.searchResultForGrid.Clear();
			System.Windows.Forms.Cursor oldCursor = this.Cursor;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			System.Windows.Forms.Application.DoEvents(); 
            adapter.Fill(this.searchResultForGrid.SEARCH_RESULT_FOR_GRID);
			this.gridRezultati.Refetch();
			System.Windows.Forms.Application.DoEvents(); 
			// Runs after the fill so the attribute columns are added to the new rows with their
			// default "-", and the attribute painter is given the current query.
			this.AddGridColumns(true);
            System.Windows.Forms.Application.DoEvents();
			// The scan timer is only started when file scanning is enabled and the scanner reports
			// an item to scan.
			if (this._scanFiles && this._fileScanner.FindNextToScan())
			{
				this.timerGridScan.Start();
			}

			this.lblPronadjenih.Text = searchResultForGrid.SEARCH_RESULT_FOR_GRID.Count.ToString();
			this.ZbrojiOznacene();
			// Records which block produced these results, or -1 when nothing is selected in the
			// combo.
			if (cbBlokovi.SelectedIndex != -1 && this._itemIDs.Count>0)
				this._searchedQueryID = (int)this._itemIDs[cbBlokovi.SelectedIndex];
			else this._searchedQueryID = -1;
			this.Cursor = oldCursor;
			this.gridRezultati.Focus();
            System.Windows.Forms.Application.DoEvents();
        }

		private void MakeSelectedFirst()
		{
			try
			{
				// Scrolls so the selected row is the first visible one; with no selection the
				// exception is swallowed.
				int selIndex = gridRezultati.SelectedItems[0].GetRow().Position;
				gridRezultati.FirstRow = selIndex;
			}
			catch{}
		}

		private void SearchByTitle(string title)
		{
			try
			{
				// Selects the first row whose Title contains the text without filtering out other
				// rows; errors are ignored.
				Janus.Windows.GridEX.GridEXFilterCondition filter = 
					new Janus.Windows.GridEX.GridEXFilterCondition(gridRezultati.CurrentTable.Columns["Title"],
					Janus.Windows.GridEX.ConditionOperator.Contains,title);
				gridRezultati.Find(filter,-1,1);
			}
			catch{}
		}

		private void SearchByPerformer(string performer)
		{
			try
			{
				// Same as SearchByTitle, on the Performer column.
				Janus.Windows.GridEX.GridEXFilterCondition filter = 
					new Janus.Windows.GridEX.GridEXFilterCondition(gridRezultati.CurrentTable.Columns["Performer"],
					Janus.Windows.GridEX.ConditionOperator.Contains,performer);
				gridRezultati.Find(filter,-1,1);
			}
			catch{}
		}

		private void DoSearch()
		{
            try
            {
                SearchKeywordsForm s = new SearchKeywordsForm();
                if (s.ShowDialog() == DialogResult.OK)
                {
                    // Title and Performer conditions are joined with And, so a row must contain
                    // both texts to be found.
                    Janus.Windows.GridEX.GridEXFilterCondition filter =
                        new Janus.Windows.GridEX.GridEXFilterCondition(
                            gridRezultati.CurrentTable.Columns["Title"],
                        Janus.Windows.GridEX.ConditionOperator.Contains, s.txtTitle.Text);
                    filter.AddCondition(Janus.Windows.GridEX.LogicalOperator.And,
                        new Janus.Windows.GridEX.GridEXFilterCondition(
                            gridRezultati.CurrentTable.Columns["Performer"],
                            Janus.Windows.GridEX.ConditionOperator.Contains, s.txtArtist.Text));
                    gridRezultati.Find(filter, -1, 1);
                    MakeSelectedFirst();
                    // Restarts the scan timer so painting continues for the rows now in view.
                    this.timerGridScan.Start();
                }
            }
            catch{}
		}

		/// <summary>
		/// Remembered between calls so the filter dialog opens with the previous texts.
		/// </summary>
		private string _filterTitle = "", _filterArtist = "";
		private void DoFilter()
		{
			FilterKeywordsForm filter = new FilterKeywordsForm();
			filter.txtArtist.Text = this._filterArtist;
			filter.txtTitle.Text = this._filterTitle;
			if (filter.ShowDialog() == DialogResult.OK)
			{
				this._filterArtist = filter.txtArtist.Text;
				this._filterTitle = filter.txtTitle.Text;
				// Unlike DoSearch, this sets the table's filter, so rows whose Title and Performer
				// do not both begin with the texts are hidden, and the found label shows the
				// visible row count.
				Janus.Windows.GridEX.GridEXFilterCondition cond = 
                        new Janus.Windows.GridEX.GridEXFilterCondition(
                            gridRezultati.CurrentTable.Columns["Title"],
						Janus.Windows.GridEX.ConditionOperator.BeginsWith, _filterTitle);
                    cond.AddCondition(Janus.Windows.GridEX.LogicalOperator.And,
                        new Janus.Windows.GridEX.GridEXFilterCondition(
                            gridRezultati.CurrentTable.Columns["Performer"],
						Janus.Windows.GridEX.ConditionOperator.BeginsWith, _filterArtist));
				this.gridRezultati.CurrentTable.FilterCondition =  cond;
				this.lblPronadjenih.Text = gridRezultati.RowCount.ToString();
				timerGridScan.Start();
			}
		}

        private float GetLength(Janus.Windows.GridEX.GridEXRow row)
        {
            // Playing length in seconds: Duzina plus DuzinaMsec as a fraction, minus StartCue as
            // whole seconds; 215, 480 and 5 give 210.48.
            return (int)row.Cells["Duzina"].Value +
                (int)row.Cells["DuzinaMsec"].Value / 1000f -
                (int)row.Cells["StartCue"].Value;
        }

        private void DoSakrij()
        {
            // When hiding, MinimumSize is lowered first so the width can shrink below the old
            // minimum, and Left moves right so the results panel stays in place; a minimum of 692
            // with a 248 panel becomes 444.
            if (this.panelLijevi.Visible)
            {
                Size s = new Size(this.MinimumSize.Width - this.panelLijevi.Width, this.MinimumSize.Height);
                this.MinimumSize = s;
                this.Width -= this.panelLijevi.Width;
                this.panelLijevi.SuspendLayout();
                this.panelLijevi.Hide();
                this.cmdSakrij.Text = "<< Pokaži";
                this.panelLijevi.ResumeLayout();
                this.Left += this.panelLijevi.Width;
            }
            else
            {
                // When showing, the form moves left and widens before MinimumSize is raised, so
                // the new minimum never exceeds the current width.
                this.Left -= this.panelLijevi.Width;
                this.Width += this.panelLijevi.Width;
                Size s = new Size(this.MinimumSize.Width + this.panelLijevi.Width, this.MinimumSize.Height);
                this.MinimumSize = s;
                this.panelLijevi.SuspendLayout();
                this.panelLijevi.Show();
                this.cmdSakrij.Text = ">> Sakrij";
                this.panelLijevi.ResumeLayout();
            }
        }

        public void FocusToGrid()
        {
            this.gridRezultati.Focus();
        }

        private void DetaljiPjesme()
        {
            if (this.gridRezultati.RowCount > 0)
            {
                // Uses the grid's current row; cell 3 is PjesmaID in the layout, and both the ID
                // and its dataset row go to OnShowDetails.
                Janus.Windows.GridEX.GridEXRow row = this.gridRezultati.GetRow(this.gridRezultati.Row);
                SearchResultForGrid.SEARCH_RESULT_FOR_GRIDRow dr = searchResultForGrid.SEARCH_RESULT_FOR_GRID.FindByPjesmaID((int)row.Cells[3].Value);
                if (this.OnShowDetails != null)
                    this.OnShowDetails((int)row.Cells[3].Value, dr);
            }
        }

		private void OsnovniPodaci()
		{
                // The current grid row is edited; with no current row nothing happens.
                int r = this.gridRezultati.Row;
                if (r == -1) return;
            int pjesmaID = (int)this.gridRezultati.GetRow(r).Cells["PjesmaID"].Value;
            SongInfo inf;
            SongInfoDbLoader ldr = new SongInfoDbLoader();
            ldr.DbConnection = this.Database;
            inf = ldr.LoadByID(pjesmaID);
            BelveTro.SongInfoForm.SongDetailsForm f = new BelveTro.SongInfoForm.SongDetailsForm(inf, this.Database, _UserID, _UserName, true);
			if (f.ShowDialog() == DialogResult.OK)
			{
                inf = f.GetSongInfo();
                SongInfoDbSaver svr = new SongInfoDbSaver(false, this._UserID, this._UserName);
                svr.DbConnection = this.Database;
                // On OK the edited info is saved to the database and written to an XML file named
                // from the song's file name.
                svr.Update(inf);
                SongInfoXmlWriter xmlSvr = new SongInfoXmlWriter();
                xmlSvr.WriteToFile(inf, BelveTro.XmlIme.FileNameManipulation.ChangeExtensionToImeXML(inf.Filename));
				this.gridRezultati.GetRow(r).Cells["Title"].Value = inf.Title;
				this.gridRezultati.GetRow(r).Cells["Performer"].Value = inf.Author;
                // Duration and logical start are in milliseconds and split into seconds and the
                // remainder: 210480 and 5000 give Duzina 215 and DuzinaMsec 480.
                this.gridRezultati.GetRow(r).Cells["Duzina"].Value = (int)(inf.Length.Duration+
                inf.LogicalStart.Duration)/1000;
                this.gridRezultati.GetRow(r).Cells["DuzinaMsec"].Value = (int)(inf.Length.Duration+
                    inf.LogicalStart.Duration)%1000;
                ZbrojiOznacene();
                this.gridRezultati.Refresh();
			}
		}



		private void EnableButtons()
		{
            // The "Osnovni podaci" menu item is shown only when the form was created with
            // HasKeyForFireRec true.
            if (this._HasKeyForFireRec)
            {
                menuItemOsnovniPodaci.Visible = true;
            }
            else
            {
                menuItemOsnovniPodaci.Visible = false;
            }
		}

		/*----------------- PUBLIC SUBROUTINES -------------*/
		public int GetSelectedSongIndex()
		{
			// Returns the grid's current row index, or -1 when there is none.
			if (this.gridRezultati.Row >=0) 
			{
                return this.gridRezultati.Row;
            }
			return -1;
		}

        public int GetSelectedSongID()
        {
            // Returns the current row's PjesmaID, or -1 when there is no current row.
            int r = this.gridRezultati.Row;
            if (r < 0) return -1;
            return (int)this.gridRezultati.GetRow(r).Cells["PjesmaID"].Value;
        }

        public void SetContextMenu(ContextMenu cntx)
        {
            // Replaces the designer menu, and with it the song info, details, player and random
            // selection items.
            this.gridRezultati.ContextMenu = cntx;
        }

        public void HideUnusedButtons()
        {
            this.cmdPrebaci.Visible = false;
            this.cmdPrebaciZatvori.Visible = false;
        }

        public class AttributeColumnData
        {
            /// <summary>
            /// One entry per ATTRIBUTES row; Checked decides in AddGridColumns whether that
            /// attribute gets a grid column, and the list is given to SelectColumnsForm.
            /// </summary>
            public string ColumnName;
            public bool Checked;
            public int AttributeID;

            public AttributeColumnData() { }
        }

        private void SelectColumns()
        {

            // The attribute list is read once and reused; if the query fails, the empty catch
            // leaves it as read so far, and an empty list is read again on the next call.
            if (this._columnInfo.Count == 0)
            {
                OleDbCommand cmd = null;
                OleDbDataReader rdr = null;
                try
                {
                    cmd = new OleDbCommand("SELECT AttributeID, Name FROM ATTRIBUTES;",
                        this._Database);
                    rdr = cmd.ExecuteReader();

                    while (rdr.Read())
                    {
                        AttributeColumnData d = new AttributeColumnData();
                        d.AttributeID = rdr.GetInt32(0);
                        d.ColumnName = rdr.GetString(1);
                        d.Checked = false;

                        this._columnInfo.Add(d);
                    }
                }
                catch { }
                finally
                {
                    if (rdr != null) rdr.Close();
                    if (cmd != null) cmd.Dispose();
                }
            }

            LibrarySearchForm.SelectColumnsForm f = new LibrarySearchForm.SelectColumnsForm(this._columnInfo);

            if (f.ShowDialog() == DialogResult.OK)
            {
                // On OK the attribute columns are rebuilt and the scan timer restarted so the
                // painter fills them.
                AddGridColumns(true);
                this.timerGridScan.Start();
            }
        }

        public void AddGridColumns(bool refreshDataSet)
        {
            // The dataset keeps its 11 bound columns and the grid its 12 layout columns, the extra
            // one being the unbound Length; everything after them is an attribute column from an
            // earlier call.
            while (this.searchResultForGrid.SEARCH_RESULT_FOR_GRID.Columns.Count > 11)
            {
                this.searchResultForGrid.SEARCH_RESULT_FOR_GRID.Columns.RemoveAt(11);
            }
            while (this.gridRezultati.RootTable.Columns.Count > 12)
            {
                this.gridRezultati.RootTable.Columns.RemoveAt(12);
            }
            
            // With refreshDataSet true the attribute painter gets the ID-only query and the
            // connection, then is initialised.
            if (refreshDataSet)
            {
                ((LibrarySearchForm.AsyncPainters.Attributes)this._attributePainter).Query = this.attribSearch.QueryStringIDOnly;
                ((LibrarySearchForm.AsyncPainters.Attributes)this._attributePainter).Database = this._Database;
                this._attributePainter.Initialize();
            }

            int j;
            int addedColumns = 0;
            for (j = 0; j < this._columnInfo.Count; j++)
            {
                AttributeColumnData d = (AttributeColumnData) this._columnInfo[j];
                if (d.Checked)
                {
                    // Each checked attribute gets a string column named after it, with "-" as
                    // value until the painter fills it, and a read-only grid column bound to that
                    // name.
                    System.Data.DataColumn c =
                        new System.Data.DataColumn(d.ColumnName, System.Type.GetType("System.String"));
                    c.DefaultValue = "-";
                    c.AllowDBNull = false;
                    this.searchResultForGrid.SEARCH_RESULT_FOR_GRID.BeginInit();
                    this.searchResultForGrid.SEARCH_RESULT_FOR_GRID.Columns.Add(c);
                    this.searchResultForGrid.SEARCH_RESULT_FOR_GRID.EndInit();

                    Janus.Windows.GridEX.GridEXColumn col = new Janus.Windows.GridEX.GridEXColumn();
                    col.Key = d.ColumnName;
                    col.Caption = d.ColumnName;
                    col.EditType = Janus.Windows.GridEX.EditType.NoEdit;
                    col.Width = 50;
                    col.DataMember = d.ColumnName;
                    this.gridRezultati.RootTable.Columns.Add(col);
                    addedColumns++;
                }
            }
        }

		private void gridRezultati_ColumnHeaderClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
            // AutomaticSort is off in the designer, so header clicks sort only through these
            // cases; other headers do nothing.
            switch (e.Column.Key){
                case("Title") :
                {
                    TitleSort();
                    break;
                }
                case("Performer") :
                {
                    PerformerSort();
                    break;
                }
                case("Length") :
                {
                    LengthSort();
                    break;
                }
                case("Datum") :
                {
                    DateSort();
                    break;
                }
                case("Selected") :
                {
                    // The Selected header toggles between clearing all checks and numbering every
                    // row.
                    if (this._selectionAll)
                    {
                        this.DeselectAllItems();
                        this._selectionAll = false;;
                    }
                    else
                    {
                        this.gridRezultati_SelectAll();
                        this._selectionAll = true;
                    }
                    break;
                }
            }
        }

        private void TitleSort()
        {
            // Sorts by Title with Performer as the second key; PerformerSort is the reverse.
            this.gridRezultati.CurrentTable.SortKeys.Clear();
            this.gridRezultati.CurrentTable.SortKeys.Add(new Janus.Windows.GridEX.GridEXSortKey(gridRezultati.CurrentTable.Columns["Title"], Janus.Windows.GridEX.SortOrder.Ascending));
            this.gridRezultati.CurrentTable.SortKeys.Add(new Janus.Windows.GridEX.GridEXSortKey(gridRezultati.CurrentTable.Columns["Performer"], Janus.Windows.GridEX.SortOrder.Ascending));
        }

        private void PerformerSort()
        {
            this.gridRezultati.CurrentTable.SortKeys.Clear();
            this.gridRezultati.CurrentTable.SortKeys.Add(new Janus.Windows.GridEX.GridEXSortKey(gridRezultati.CurrentTable.Columns["Performer"], Janus.Windows.GridEX.SortOrder.Ascending));
            this.gridRezultati.CurrentTable.SortKeys.Add(new Janus.Windows.GridEX.GridEXSortKey(gridRezultati.CurrentTable.Columns["Title"], Janus.Windows.GridEX.SortOrder.Ascending));
        }

        private void LengthSort()
        {
            this.gridRezultati.CurrentTable.SortKeys.Clear();
            this.gridRezultati.CurrentTable.SortKeys.Add(new Janus.Windows.GridEX.GridEXSortKey(gridRezultati.CurrentTable.Columns["Length"], Janus.Windows.GridEX.SortOrder.Ascending));
        }

        private void DateSort()
        {
            this.gridRezultati.CurrentTable.SortKeys.Clear();
            // Sorts by date descending, so the newest entries come first.
            this.gridRezultati.CurrentTable.SortKeys.Add(new Janus.Windows.GridEX.GridEXSortKey(gridRezultati.CurrentTable.Columns["Datum"], Janus.Windows.GridEX.SortOrder.Descending));

        }

        /// <summary>
        /// The sort named by the grid's first sort key, as found by SortedBy.
        /// </summary>
        private enum SortBy
        {
            notSorted,
            sortByTitle,
            sortByPerformer,
            sortByLength,
            sortByDate
        }

        private SortBy SortedBy()
        {
            // Only the first sort key counts, so TitleSort gives sortByTitle and PerformerSort
            // gives sortByPerformer.
            if (this.gridRezultati.CurrentTable.SortKeys.Count == 0)
                return SortBy.notSorted;
            if (this.gridRezultati.CurrentTable.SortKeys[0].Column.Key == "Title")
                return SortBy.sortByTitle;
            if (this.gridRezultati.CurrentTable.SortKeys[0].Column.Key == "Performer")
                return SortBy.sortByPerformer;
            if (this.gridRezultati.CurrentTable.SortKeys[0].Column.Key == "Length")
                return SortBy.sortByLength;
            if (this.gridRezultati.CurrentTable.SortKeys[0].Column.Key == "Datum")
                return SortBy.sortByDate;
            else
                return SortBy.notSorted;
        }

        private void ToggleTitlePerformerSort()
        {
            // F11 switches from title to performer order; from any other state, including none, it
            // sorts by title. The message is shown and painted before the sort runs.
            if (SortedBy() == SortBy.sortByTitle)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                InfoBox box = new InfoBox(this);
                box.ShowMessage("Sortirano po izvođaču");
                Application.DoEvents();
                PerformerSort();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                InfoBox box = new InfoBox(this);
                box.ShowMessage("Sortirano po nazivu pjesme");
                Application.DoEvents();
                TitleSort();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void ToggleDateLengthSort()
        {
            // F12 switches from date to length order; from any other state it sorts by date.
            if (SortedBy() == SortBy.sortByDate)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                InfoBox box = new InfoBox(this);
                box.ShowMessage("Sortirano po trajanju pjesme");
                Application.DoEvents();
                LengthSort();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                InfoBox box = new InfoBox(this);
                box.ShowMessage("Sortirano po datumu unosa");
                Application.DoEvents();
                DateSort();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void timerFileScan_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Each tick lets each painter handle at most one item and restarts the single-shot
            // timer only when either had work, so painting advances one item per tick and stops
            // when both report nothing.
            if (!this._closing)
            {
                bool scannerRunning = false;
                // FirstRow -1 means the grid shows no rows, and then nothing is scanned.
                if (this.gridRezultati.FirstRow != -1)
                {
                    if (this._scanFiles && this._fileScanner.FindNextToScan())
                    {
                        this._fileScanner.ScanItem(this._fileScanner.ItemtoScan);
                        scannerRunning = true;
                    }
                    if (this._attributePainter.FindNextToScan())
                    {
                        this._attributePainter.ScanItem(this._attributePainter.ItemtoScan);
                        scannerRunning = true;
                    }
                }
                if (scannerRunning) this.timerGridScan.Start();
            }
        }

        private void gridRezultati_Scroll(object sender, System.EventArgs e)
        {
            // Scrolling and resizing change which rows are shown, so scanning is started again.
            timerGridScan.Start();
        }

        private void gridRezultati_SizeChanged(object sender, System.EventArgs e)
        {
            timerGridScan.Start();
        }

        #region FilterOptions
        /// <summary>
        /// Maps each combo index to its SavedQueryID, filled by the AllowedQueries setter.
        /// </summary>
        private Hashtable _itemIDs;
        #endregion

        /// <summary>
        /// Last value accepted by the SavedQueryID setter.
        /// </summary>
        private int _SavedQueryID;

        private LibrarySearchForm.AsyncPainters.IAsyncPainter _fileScanner;

        /// <summary>
        /// Kept as the interface type; AddGridColumns casts it back to the Attributes painter to
        /// set its query and connection.
        /// </summary>
        private LibrarySearchForm.AsyncPainters.IAsyncPainter _attributePainter;

        /// <summary>
        /// A new dialog is created for each quick search.
        /// </summary>
        private QuickSearchForm _quickSearch;

    }
}
