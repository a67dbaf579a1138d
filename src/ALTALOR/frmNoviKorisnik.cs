/*
 * Collects the data for a new user in a modal dialog. The constructor fills the role list from the
 * caller's group names. The OK handler checks the fields in a fixed order and closes with
 * DialogResult.OK only when every check passes; the caller then reads Login, UserName, Password
 * and MainRole. Cancel closes with DialogResult.Cancel through the designer settings.
 */
using System.Collections;
using System.Windows.Forms;

namespace ALTALOR
{
	/// <summary>
	/// Asks for a new user's login, name, password (typed twice) and main role.
	/// </summary>
	public class frmNoviKorisnik : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Label lblLogin;
		private System.Windows.Forms.TextBox txtLogin;
		private System.Windows.Forms.Label lblIme;
		private System.Windows.Forms.TextBox txtIme;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblConfirm;
		private System.Windows.Forms.TextBox txtConfirm;
		private System.Windows.Forms.Label lblMainRole;
		private System.Windows.Forms.ComboBox cmbMainRole;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmNoviKorisnik(ICollection groups)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Every element of groups must be a string, because any other element makes the
			// foreach cast throw InvalidCastException.
			foreach(string group in groups)
				cmbMainRole.Items.Add(group);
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
			this.lblLogin = new System.Windows.Forms.Label();
			this.txtLogin = new System.Windows.Forms.TextBox();
			this.lblIme = new System.Windows.Forms.Label();
			this.txtIme = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblConfirm = new System.Windows.Forms.Label();
			this.txtConfirm = new System.Windows.Forms.TextBox();
			this.lblMainRole = new System.Windows.Forms.Label();
			this.cmbMainRole = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLogin
			// 
			this.lblLogin.Location = new System.Drawing.Point(12, 14);
			this.lblLogin.Name = "lblLogin";
			this.lblLogin.Size = new System.Drawing.Size(110, 20);
			this.lblLogin.Text = "Korisničko ime:";
			// 
			// txtLogin
			// 
			this.txtLogin.Location = new System.Drawing.Point(126, 12);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.Size = new System.Drawing.Size(160, 20);
			this.txtLogin.TabIndex = 0;
			// 
			// lblIme
			// 
			this.lblIme.Location = new System.Drawing.Point(12, 44);
			this.lblIme.Name = "lblIme";
			this.lblIme.Size = new System.Drawing.Size(110, 20);
			this.lblIme.Text = "Ime i prezime:";
			// 
			// txtIme
			// 
			this.txtIme.Location = new System.Drawing.Point(126, 42);
			this.txtIme.Name = "txtIme";
			this.txtIme.Size = new System.Drawing.Size(160, 20);
			this.txtIme.TabIndex = 1;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 74);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(110, 20);
			this.lblPassword.Text = "Lozinka:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(126, 72);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(160, 20);
			this.txtPassword.TabIndex = 2;
			// 
			// lblConfirm
			// 
			this.lblConfirm.Location = new System.Drawing.Point(12, 104);
			this.lblConfirm.Name = "lblConfirm";
			this.lblConfirm.Size = new System.Drawing.Size(110, 20);
			this.lblConfirm.Text = "Potvrda lozinke:";
			// 
			// txtConfirm
			// 
			this.txtConfirm.Location = new System.Drawing.Point(126, 102);
			this.txtConfirm.Name = "txtConfirm";
			this.txtConfirm.PasswordChar = '*';
			this.txtConfirm.Size = new System.Drawing.Size(160, 20);
			this.txtConfirm.TabIndex = 3;
			// 
			// lblMainRole
			// 
			this.lblMainRole.Location = new System.Drawing.Point(12, 134);
			this.lblMainRole.Name = "lblMainRole";
			this.lblMainRole.Size = new System.Drawing.Size(110, 20);
			this.lblMainRole.Text = "Glavna uloga:";
			// 
			// cmbMainRole
			// 
			this.cmbMainRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMainRole.Location = new System.Drawing.Point(126, 131);
			this.cmbMainRole.Name = "cmbMainRole";
			this.cmbMainRole.Size = new System.Drawing.Size(160, 21);
			this.cmbMainRole.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(126, 166);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "U redu";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(211, 166);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Odustani";
			// 
			// frmNoviKorisnik
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(300, 202);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblLogin,
																		  this.txtLogin,
																		  this.lblIme,
																		  this.txtIme,
																		  this.lblPassword,
																		  this.txtPassword,
																		  this.lblConfirm,
																		  this.txtConfirm,
																		  this.lblMainRole,
																		  this.cmbMainRole,
																		  this.btnOK,
																		  this.btnCancel});
			this.Name = "frmNoviKorisnik";
			this.Text = "Novi korisnik";
			this.ResumeLayout(false);

		}
		#endregion

		public string Login
		{
			// The login is trimmed, so " abc " gives "abc" and a login of only spaces counts as
			// empty in btnOK_Click.
			get { return txtLogin.Text.Trim(); }
		}

		public string UserName
		{
			get { return txtIme.Text; }
		}

		public string Password
		{
			get { return txtPassword.Text; }
		}

		public string MainRole
		{
			// This is null until a role is picked, and the drop-down list style allows only the
			// names added in the constructor.
			get { return (string)cmbMainRole.SelectedItem; }
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Only the first failing check is reported, in this order: an empty login, then
			// differing passwords, then no role. Two empty password fields pass.
			string problem = null;
			if(Login.Length == 0)
				problem = "Upišite korisničko ime.";
			else if(txtPassword.Text != txtConfirm.Text)
				problem = "Lozinka i potvrda se ne podudaraju.";
			else if(cmbMainRole.SelectedItem == null)
				problem = "Odaberite glavnu ulogu.";
			if(problem != null)
			{
				MessageBox.Show(problem, "Novi korisnik", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
