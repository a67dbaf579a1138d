/*
 * Lists each LibrarySearchFrm.AttributeColumnData entry by ColumnName, ticked as its Checked is.
 * On OK it copies each tick back into the entry at the same index. The caller's entries themselves
 * are changed, so the caller sees the new choice without asking the form for it.
 */
using System.Collections;
using System.Windows.Forms;

namespace BelveTro.UI.LibrarySearchForm
{
	/// <summary>
	/// Kolone: which attributes to show as extra columns of the results. OK writes the choice
	/// back into the entries' Checked; Odustani leaves them as they were.
	/// </summary>
	public class SelectColumnsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox lbKolone;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdOdustani;
		private System.ComponentModel.Container components = null;
		private ArrayList _columnInfo;

		/// <param name="columnInfo">The attributes, as LibrarySearchFrm.AttributeColumnData.</param>
		public SelectColumnsForm(ArrayList columnInfo)
		{
			InitializeComponent();
			_columnInfo = columnInfo;
			// Items are added in the entries' order, so list index i stays paired with
			// _columnInfo[i] for cmdOK_Click.
			foreach (LibrarySearchFrm.AttributeColumnData d in _columnInfo)
			{
				lbKolone.Items.Add(d.ColumnName, d.Checked);
			}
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
			this.lbKolone = new System.Windows.Forms.CheckedListBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdOdustani = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Atributi prikazani u rezultatima:";
			// 
			// lbKolone
			// 
			this.lbKolone.CheckOnClick = true;
			this.lbKolone.Location = new System.Drawing.Point(8, 28);
			this.lbKolone.Name = "lbKolone";
			this.lbKolone.Size = new System.Drawing.Size(208, 184);
			this.lbKolone.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(60, 220);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdOdustani
			// 
			this.cmdOdustani.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOdustani.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOdustani.Location = new System.Drawing.Point(140, 220);
			this.cmdOdustani.Name = "cmdOdustani";
			this.cmdOdustani.TabIndex = 3;
			this.cmdOdustani.Text = "Odustani";
			// 
			// SelectColumnsForm
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOdustani;
			this.ClientSize = new System.Drawing.Size(224, 252);
			this.Controls.Add(this.cmdOdustani);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.lbKolone);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectColumnsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kolone";
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Reached by the OK button or by Enter, since cmdOK is the AcceptButton. The loop runs
			// before the dialog closes with the button's OK result.
			for (int i = 0; i < _columnInfo.Count; i++)
			{
				((LibrarySearchFrm.AttributeColumnData)_columnInfo[i]).Checked = lbKolone.GetItemChecked(i);
			}
		}
	}
}
