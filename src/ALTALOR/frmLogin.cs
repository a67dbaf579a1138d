/*
 * Reads the logon profiles from a text file beside the program and lets the user pick one and type
 * a login and password. It exposes the picked profile's three fields and the typed credentials.
 * _profiles and the combo are filled in the same order, so the combo index finds the matching
 * string array. ShowDialog wraps the base dialog: it loads profiles first, opens frmDbConfig when
 * there are none, and checks the database file after OK.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace ALTALOR
{
	/// <summary>
	/// Logon dialog. The profiles come from firebase.cfg beside the program, one a line as
	/// "name;database;playlist folder", and are edited in frmDbConfig.
	/// </summary>
	public class frmLogin : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Label lblProfil;
		private System.Windows.Forms.ComboBox cmbProfil;
		private System.Windows.Forms.Label lblLogin;
		private System.Windows.Forms.TextBox txtLogin;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnPostavke;
		private System.ComponentModel.Container components = null;

		// One string[3] a profile: name, database, playlist folder.
		private ArrayList _profiles = new ArrayList();

		public frmLogin()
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
			this.lblProfil = new System.Windows.Forms.Label();
			this.cmbProfil = new System.Windows.Forms.ComboBox();
			this.lblLogin = new System.Windows.Forms.Label();
			this.txtLogin = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnPostavke = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProfil
			// 
			this.lblProfil.Location = new System.Drawing.Point(12, 15);
			this.lblProfil.Name = "lblProfil";
			this.lblProfil.Size = new System.Drawing.Size(80, 20);
			this.lblProfil.Text = "Radio:";
			// 
			// cmbProfil
			// 
			this.cmbProfil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProfil.Location = new System.Drawing.Point(96, 12);
			this.cmbProfil.Name = "cmbProfil";
			this.cmbProfil.Size = new System.Drawing.Size(180, 21);
			this.cmbProfil.TabIndex = 0;
			// 
			// lblLogin
			// 
			this.lblLogin.Location = new System.Drawing.Point(12, 47);
			this.lblLogin.Name = "lblLogin";
			this.lblLogin.Size = new System.Drawing.Size(80, 20);
			this.lblLogin.Text = "Korisnik:";
			// 
			// txtLogin
			// 
			this.txtLogin.Location = new System.Drawing.Point(96, 44);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.Size = new System.Drawing.Size(180, 20);
			this.txtLogin.TabIndex = 1;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 79);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(80, 20);
			this.lblPassword.Text = "Lozinka:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(96, 76);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(180, 20);
			this.txtPassword.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "U redu";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(201, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Odustani";
			// 
			// btnPostavke
			// 
			this.btnPostavke.Location = new System.Drawing.Point(12, 112);
			this.btnPostavke.Name = "btnPostavke";
			this.btnPostavke.Size = new System.Drawing.Size(90, 23);
			this.btnPostavke.TabIndex = 5;
			this.btnPostavke.Text = "Postavke...";
			this.btnPostavke.Click += new System.EventHandler(this.btnPostavke_Click);
			// 
			// frmLogin
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(290, 147);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblProfil,
																		  this.cmbProfil,
																		  this.lblLogin,
																		  this.txtLogin,
																		  this.lblPassword,
																		  this.txtPassword,
																		  this.btnOK,
																		  this.btnCancel,
																		  this.btnPostavke});
			this.Name = "frmLogin";
			this.Text = "FireOps II - prijava";
			this.ResumeLayout(false);

		}
		#endregion

		public string ProfileName
		{
			get { return SelectedProfile[0]; }
		}

		public string DatabasePath
		{
			get { return SelectedProfile[1]; }
		}

		public string PlayListPath
		{
			get { return SelectedProfile[2]; }
		}

		public string Login
		{
			get { return txtLogin.Text; }
		}

		public string Password
		{
			get { return txtPassword.Text; }
		}

		private string[] SelectedProfile
		{
			// With no selection the index is -1, and the ArrayList indexer throws
			// ArgumentOutOfRangeException.
			get { return (string[])_profiles[cmbProfil.SelectedIndex]; }
		}

		/// <summary>
		/// Reads the profiles and shows the dialog; with no profile the profile editor opens first.
		/// Throws DbNotDefinedException when there is still no profile, or when the chosen
		/// profile's database file does not exist.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			// This method is declared with new, so it runs only when called through a frmLogin
			// reference; a call through Form skips the profile loading and the file check.
			LoadProfiles();
			if(_profiles.Count == 0)
			{
				new frmDbConfig().ShowDialog();
				LoadProfiles();
				if(_profiles.Count == 0)
					throw new DbNotDefinedException("Nije zadan niti jedan profil.");
			}
			// The login is kept between showings, but the password is cleared each time.
			txtPassword.Text = "";
			DialogResult result = base.ShowDialog();
			if(result == DialogResult.OK && !File.Exists(DatabasePath))
				throw new DbNotDefinedException(DatabasePath);
			return result;
		}

		private void LoadProfiles()
		{
			// The previous choice is remembered by name, so that a reload after editing keeps it
			// if it still exists.
			string selected = cmbProfil.Text;
			_profiles.Clear();
			cmbProfil.Items.Clear();
			string file = Path.Combine(Application.StartupPath, "firebase.cfg");
			if(File.Exists(file))
			{
				StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
				string line;
				while((line = sr.ReadLine()) != null)
				{
					// Lines with fewer than three fields are skipped, and fields after the third
					// are ignored; "A;db;pl" gives one profile and "A;db" gives none.
					string[] param = line.Split(';');
					if(param.Length > 2)
					{
						_profiles.Add(new string[] { param[0], param[1], param[2] });
						cmbProfil.Items.Add(param[0]);
					}
				}
				sr.Close();
			}
			if(cmbProfil.Items.Count > 0)
			{
				// IndexOf returns -1 for a name no longer present, and Math.Max turns that into
				// the first profile.
				cmbProfil.SelectedIndex = Math.Max(0, cmbProfil.Items.IndexOf(selected));
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// btnOK sets DialogResult to OK by itself; resetting it to None keeps the dialog open
			// while no profile is chosen.
			if(cmbProfil.SelectedIndex < 0)
				this.DialogResult = DialogResult.None;
		}

		private void btnPostavke_Click(object sender, System.EventArgs e)
		{
			new frmDbConfig().ShowDialog(this);
			// Reloading shows profiles added or renamed in the editor at once, and keeps the
			// current profile by name.
			LoadProfiles();
		}
	}
}
