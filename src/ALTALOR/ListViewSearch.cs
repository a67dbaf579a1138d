/*
 * Adds type-ahead search to a ListView: key presses on the list are collected into the text box of
 * a separate frmSearch window, which appears on the first printable character. Enter jumps to the
 * first item whose text in the last clicked column sorts at or after the typed text, while
 * Backspace edits and Escape cancels. When the search window is activated it hands activation back
 * to the list's form, and every key press ends by refocusing the list, so typing keeps reaching
 * the list's handler. ControledListView must be set before keys are typed or the search window is
 * activated.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALTALOR
{
	public class ListViewSearch : System.ComponentModel.Component
	{
		#region Code
		private frmSearch _searchForm;
		private System.Windows.Forms.ListView _ListView;
		/// <summary>
		/// Column searched on Enter; it stays 0, the first column, until a column header is
		/// clicked.
		/// </summary>
		private int _column;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;



		public ListViewSearch(System.ComponentModel.IContainer container) {				
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();

			_searchForm = new frmSearch();
			// Returning activation to the list's form keeps keyboard input on the ListView even
			// after the search window is shown.
			_searchForm.Activated += new EventHandler(frmSearch_Activated);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ListViewSearch() {				
		
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_searchForm = new frmSearch();
			_searchForm.Activated += new EventHandler(frmSearch_Activated);
		
		}


		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}

		private void frmSearch_Activated(object sender,EventArgs e){
			_ListView.FindForm().Activate();
		}

		/// <summary>
		/// Assign ListView to be controled
		/// </summary>
		public System.Windows.Forms.ListView ControledListView {
			get {
				return _ListView;
			}
			set {
				_ListView = value;
				// Hooks the list's key and header events; nothing searches until this setter has
				// run.
				_ListView.KeyPress+=new KeyPressEventHandler(listView_KeyPress);
				_ListView.ColumnClick+=new ColumnClickEventHandler(listView_ColumnClick);
			}
		}

		/// <summary>
		/// Remember last clicked column
		/// </summary>
		private void listView_ColumnClick(object sender, ColumnClickEventArgs e) {
			_column = e.Column;
		}

		/// <summary>
		/// Handle keyboard input
		/// </summary>
		private void listView_KeyPress(Object sender, KeyPressEventArgs e) {
			// Whether the search text was empty before this key decides if the window must be
			// shown and whether a leading space is accepted.
			bool empty = (_searchForm.textSearch.Text=="");

			switch(e.KeyChar)
			{
				case (char)(uint)Keys.Back:
					e.Handled=true;
					// Backspace drops the last character but leaves the window open even when the
					// text becomes empty.
					if(!empty)
						_searchForm.textSearch.Text=_searchForm.textSearch.Text.Substring(0,_searchForm.textSearch.Text.Length-1);
					break;
				case (char)(uint)Keys.Enter:
					e.Handled=true;
					if(!empty)
					{
						int i=0;
						CaseInsensitiveComparer comparer = new CaseInsensitiveComparer();
						// Compares case-insensitively and stops at the first item whose text is
						// equal or greater, so on a list sorted ascending by that column this is
						// the first match or the next entry; typing "ab" against "aa", "Abc", "b"
						// stops at "Abc".
						for(;i<_ListView.Items.Count;i++)
						{
							String str = _ListView.Items[i].SubItems[_column].Text;
							if(comparer.Compare(_searchForm.textSearch.Text,str)<=0)
								break;
						}
						// If every item sorts before the typed text, nothing is focused and the
						// window stays open with its text.
						if(i<_ListView.Items.Count)
						{
							_ListView.Items[i].Focused = true;
							_searchForm.textSearch.Text="";
							_searchForm.Hide();
						}
					}
					break;
				case (char)(uint)Keys.Escape:
					e.Handled=true;
					_searchForm.textSearch.Text="";
					_searchForm.Hide();
					break;
				default:
					// Accepts characters above space, and space only after the first character, so
					// a leading space never opens the search window.
					if(e.KeyChar>(char)(uint)Keys.Space ||(!empty && e.KeyChar == (char)(uint)Keys.Space))
					{
						e.Handled=true;
						_searchForm.textSearch.Text+=e.KeyChar;
						// On the first character the window is owned by the list's form, shown,
						// and the caret moved to the end of the text.
						if(empty){
							_searchForm.Owner=_ListView.FindForm();
							_searchForm.Show();
							_searchForm.textSearch.Select(_searchForm.textSearch.Text.Length,0);
						}
					}
					break;
			}
			// Focus returns to the list after every key so the next key press comes back here.
			_ListView.Focus();
		}	
		#endregion //Code
	}
}
