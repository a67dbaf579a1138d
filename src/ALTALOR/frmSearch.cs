namespace ALTALOR
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// The small window of ListViewSearch that shows the text typed into the list so far.
	/// </summary>
	public class frmSearch : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Label lblSearch;
		public System.Windows.Forms.TextBox textSearch;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSearch()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.lblSearch = new System.Windows.Forms.Label();
			this.textSearch = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblSearch
			// 
			this.lblSearch.Location = new System.Drawing.Point(8, 11);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(40, 16);
			this.lblSearch.TabIndex = 0;
			this.lblSearch.Text = "Traži:";
			// 
			// textSearch
			// 
			this.textSearch.Location = new System.Drawing.Point(52, 8);
			this.textSearch.Name = "textSearch";
			this.textSearch.ReadOnly = true;
			this.textSearch.Size = new System.Drawing.Size(172, 20);
			this.textSearch.TabIndex = 1;
			this.textSearch.Text = "";
			// 
			// frmSearch
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 36);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblSearch,
																		  this.textSearch});
			this.Name = "frmSearch";
			this.Text = "Pretraživanje";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
