/*
 * Collects a new password, typed twice, and in User mode the current one as well. The dialog
 * checks only that the two new entries match. The old password is not verified here but handed
 * back through OldPassword, and UserName only fills the label naming the account. A match closes
 * the dialog with DialogResult.OK.
 */
using System.Windows.Forms;

namespace ALTALOR
{
	/// <summary>
	/// Password change. FormType.User asks for the old password as well; FormType.Admin only sets a
	/// new one. The new password must be typed twice.
	/// </summary>
	public class frmPromjenaLozinke : ALTALOR.frmPopupTemplate
	{
		public enum FormType
		{
			User,
			Admin
		}

		private System.Windows.Forms.Label lblKorisnik;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblOld;
		private System.Windows.Forms.TextBox txtOld;
		private System.Windows.Forms.Label lblNew;
		private System.Windows.Forms.TextBox txtNew;
		private System.Windows.Forms.Label lblConfirm;
		private System.Windows.Forms.TextBox txtConfirm;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmPromjenaLozinke(FormType type)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// In Admin mode the old-password box is disabled and cannot be typed into, so
			// OldPassword stays empty.
			txtOld.Enabled = (type == FormType.User);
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblKorisnik = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblOld = new System.Windows.Forms.Label();
			this.txtOld = new System.Windows.Forms.TextBox();
			this.lblNew = new System.Windows.Forms.Label();
			this.txtNew = new System.Windows.Forms.TextBox();
			this.lblConfirm = new System.Windows.Forms.Label();
			this.txtConfirm = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblKorisnik
			// 
			this.lblKorisnik.Location = new System.Drawing.Point(12, 12);
			this.lblKorisnik.Name = "lblKorisnik";
			this.lblKorisnik.Size = new System.Drawing.Size(110, 20);
			this.lblKorisnik.Text = "Korisnik:";
			// 
			// lblUserName
			// 
			this.lblUserName.Location = new System.Drawing.Point(126, 12);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(160, 20);
			// 
			// lblOld
			// 
			this.lblOld.Location = new System.Drawing.Point(12, 42);
			this.lblOld.Name = "lblOld";
			this.lblOld.Size = new System.Drawing.Size(110, 20);
			this.lblOld.Text = "Stara lozinka:";
			// 
			// txtOld
			// 
			this.txtOld.Location = new System.Drawing.Point(126, 40);
			this.txtOld.Name = "txtOld";
			this.txtOld.PasswordChar = '*';
			this.txtOld.Size = new System.Drawing.Size(160, 20);
			this.txtOld.TabIndex = 0;
			// 
			// lblNew
			// 
			this.lblNew.Location = new System.Drawing.Point(12, 72);
			this.lblNew.Name = "lblNew";
			this.lblNew.Size = new System.Drawing.Size(110, 20);
			this.lblNew.Text = "Nova lozinka:";
			// 
			// txtNew
			// 
			this.txtNew.Location = new System.Drawing.Point(126, 70);
			this.txtNew.Name = "txtNew";
			this.txtNew.PasswordChar = '*';
			this.txtNew.Size = new System.Drawing.Size(160, 20);
			this.txtNew.TabIndex = 1;
			// 
			// lblConfirm
			// 
			this.lblConfirm.Location = new System.Drawing.Point(12, 102);
			this.lblConfirm.Name = "lblConfirm";
			this.lblConfirm.Size = new System.Drawing.Size(110, 20);
			this.lblConfirm.Text = "Potvrda lozinke:";
			// 
			// txtConfirm
			// 
			this.txtConfirm.Location = new System.Drawing.Point(126, 100);
			this.txtConfirm.Name = "txtConfirm";
			this.txtConfirm.PasswordChar = '*';
			this.txtConfirm.Size = new System.Drawing.Size(160, 20);
			this.txtConfirm.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(126, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "U redu";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(211, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Odustani";
			// 
			// frmPromjenaLozinke
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(300, 172);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblKorisnik,
																		  this.lblUserName,
																		  this.lblOld,
																		  this.txtOld,
																		  this.lblNew,
																		  this.txtNew,
																		  this.lblConfirm,
																		  this.txtConfirm,
																		  this.btnOK,
																		  this.btnCancel});
			this.Name = "frmPromjenaLozinke";
			this.Text = "Promjena lozinke";
			this.ResumeLayout(false);

		}
		#endregion

		public string UserName
		{
			set { lblUserName.Text = value; }
		}

		public string OldPassword
		{
			get { return txtOld.Text; }
		}

		public string Password
		{
			get { return txtNew.Text; }
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// This is plain string equality, so letter case counts and two empty entries match.
			if(txtNew.Text != txtConfirm.Text)
			{
				MessageBox.Show("Nova lozinka i potvrda se ne podudaraju.", "Promjena lozinke", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
