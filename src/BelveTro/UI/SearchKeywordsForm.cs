/*
 * A fixed-size search dialog that collects a title string and a performer string; Enter confirms
 * through cmdOK with DialogResult.OK and Esc closes through cmdOdustani with DialogResult.Cancel.
 */
using System.Windows.Forms;

namespace BelveTro.UI
{
	/// <summary>
	/// Pretraživanje: the title and performer text to find in the results (Contains, both must match).
	/// </summary>
	public class SearchKeywordsForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.Label label2;
		/// <summary>
		/// Both text boxes are public so the caller can read the typed text directly once the
		/// dialog returns OK.
		/// </summary>
		public System.Windows.Forms.TextBox txtTitle;
		public System.Windows.Forms.TextBox txtArtist;
		protected System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdOdustani;
		private System.ComponentModel.Container components = null;

		public SearchKeywordsForm()
		{
			InitializeComponent();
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.txtArtist = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdOdustani = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Naziv sadrži:";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(88, 8);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(208, 20);
			this.txtTitle.TabIndex = 1;
			this.txtTitle.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Izvođač sadrži:";
			// 
			// txtArtist
			// 
			this.txtArtist.Location = new System.Drawing.Point(88, 36);
			this.txtArtist.Name = "txtArtist";
			this.txtArtist.Size = new System.Drawing.Size(208, 20);
			this.txtArtist.TabIndex = 3;
			this.txtArtist.Text = "";
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(140, 68);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 4;
			this.cmdOK.Text = "Traži";
			// 
			// cmdOdustani
			// 
			this.cmdOdustani.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOdustani.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOdustani.Location = new System.Drawing.Point(220, 68);
			this.cmdOdustani.Name = "cmdOdustani";
			this.cmdOdustani.TabIndex = 5;
			this.cmdOdustani.Text = "Odustani";
			// 
			// SearchKeywordsForm
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOdustani;
			this.ClientSize = new System.Drawing.Size(304, 100);
			this.Controls.Add(this.cmdOdustani);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.txtArtist);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchKeywordsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pretraživanje";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
