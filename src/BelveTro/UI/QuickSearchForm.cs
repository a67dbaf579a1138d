/*
 * Asks for text to find in the column named by Sort, which defaults to title and also sets the
 * label. SetFirstLetter can prefill the box, and SearchText returns whatever is typed. Traži or
 * Enter close with OK, while Odustani or Esc close with Cancel. Nothing here does the search
 * itself.
 */
using System.Windows.Forms;

namespace BelveTro.UI
{
	/// <summary>
	/// Brzo traženje: the text to find in the column the results are sorted by (title or
	/// performer). It opens with the letter typed in the grid.
	/// </summary>
	public class QuickSearchForm : System.Windows.Forms.Form
	{
		public enum SortBy
		{
			sortByTitle,
			sortByPerformer
		}

		private System.Windows.Forms.Label labelStupac;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdOdustani;
		private System.ComponentModel.Container components = null;
		private SortBy _sort;

		public QuickSearchForm()
		{
			InitializeComponent();
			// Goes through the property rather than the field, so labelStupac gets its text; the
			// designer leaves it empty.
			Sort = SortBy.sortByTitle;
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
		private void InitializeComponent()
		{
			this.labelStupac = new System.Windows.Forms.Label();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdOdustani = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelStupac
			// 
			this.labelStupac.Location = new System.Drawing.Point(8, 12);
			this.labelStupac.Name = "labelStupac";
			this.labelStupac.Size = new System.Drawing.Size(64, 16);
			this.labelStupac.TabIndex = 0;
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(72, 8);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(224, 20);
			this.txtSearch.TabIndex = 1;
			this.txtSearch.Text = "";
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(140, 40);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "Traži";
			// 
			// cmdOdustani
			// 
			this.cmdOdustani.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOdustani.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOdustani.Location = new System.Drawing.Point(220, 40);
			this.cmdOdustani.Name = "cmdOdustani";
			this.cmdOdustani.TabIndex = 3;
			this.cmdOdustani.Text = "Odustani";
			// 
			// QuickSearchForm
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOdustani;
			this.ClientSize = new System.Drawing.Size(304, 72);
			this.Controls.Add(this.cmdOdustani);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.labelStupac);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QuickSearchForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Brzo traženje";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The column searched; the label names it.
		/// </summary>
		public SortBy Sort
		{
			get { return _sort; }
			set
			{
				_sort = value;
				// Any value other than sortByTitle labels the box as the performer column.
				if (_sort == SortBy.sortByTitle)
					labelStupac.Text = "Naziv:";
				else
					labelStupac.Text = "Izvođač:";
			}
		}

		/// <summary>
		/// Starts the text with the typed letter; typing goes on after it.
		/// </summary>
		public void SetFirstLetter(string letter)
		{
			txtSearch.Text = letter;
			// Puts the caret after the prefilled text so the next key is appended. For example,
			// "a" gives SelectionStart 1.
			txtSearch.SelectionStart = letter.Length;
		}

		public string SearchText
		{
			get { return txtSearch.Text; }
		}
	}
}
