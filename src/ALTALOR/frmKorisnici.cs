/*
 * Edits the cached users' names, passwords, main roles, additional roles, additional rights and
 * denied rights. It works on a clsCachedUsers built over a clsCachedGroups cache. The user list
 * holds logins, and SelectedUser looks the user up again on every access. ShowUser redraws the
 * name, the main role and the three checked lists while _loading is set, and each change handler
 * writes its edit straight into the cached user. Changes to the main role or to additional roles
 * alter what the roles grant. For those changes, ShowUser is queued through BeginInvoke so the
 * lists are rebuilt after the current event finishes.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace ALTALOR
{
	/// <summary>
	/// User rights editor over the user cache: each user's main role, additional roles, additional
	/// rights and explicitly denied rights; users are added and removed here too. Nothing is written
	/// until the caller calls CurrUsers.Update() after OK.
	/// </summary>
	public class frmKorisnici : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.ListBox lstUsers;
		private System.Windows.Forms.Button btnDodaj;
		private System.Windows.Forms.Button btnObrisi;
		private System.Windows.Forms.Label lblIme;
		private System.Windows.Forms.TextBox txtIme;
		private System.Windows.Forms.Button btnLozinka;
		private System.Windows.Forms.Label lblMainRole;
		private System.Windows.Forms.ComboBox cmbMainRole;
		private System.Windows.Forms.Label lblRoles;
		private System.Windows.Forms.CheckedListBox lstRoles;
		private System.Windows.Forms.Label lblRights;
		private System.Windows.Forms.CheckedListBox lstRights;
		private System.Windows.Forms.Label lblDenys;
		private System.Windows.Forms.CheckedListBox lstDenys;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		private clsCachedGroups _groups;
		private clsCachedUsers _users;
		private StringDictionary _allKeys;
		// Set while the lists are filled, so that their check events change nothing.
		private bool _loading = false;

		public frmKorisnici()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_groups = new clsCachedGroups();
			_users = new clsCachedUsers(_groups);
			// This is the full key set from which the rights list and the deny list are built for
			// each user.
			_allKeys = BelveTro.FSystem.Context.User.GetAllKeys();

			foreach(string group in _groups.AllGroups.Keys)
				cmbMainRole.Items.Add(group);
			// This must follow the filling of cmbMainRole, because showing a user selects its main
			// role in that combo.
			FillUsers();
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
			this.lstUsers = new System.Windows.Forms.ListBox();
			this.btnDodaj = new System.Windows.Forms.Button();
			this.btnObrisi = new System.Windows.Forms.Button();
			this.lblIme = new System.Windows.Forms.Label();
			this.txtIme = new System.Windows.Forms.TextBox();
			this.btnLozinka = new System.Windows.Forms.Button();
			this.lblMainRole = new System.Windows.Forms.Label();
			this.cmbMainRole = new System.Windows.Forms.ComboBox();
			this.lblRoles = new System.Windows.Forms.Label();
			this.lstRoles = new System.Windows.Forms.CheckedListBox();
			this.lblRights = new System.Windows.Forms.Label();
			this.lstRights = new System.Windows.Forms.CheckedListBox();
			this.lblDenys = new System.Windows.Forms.Label();
			this.lstDenys = new System.Windows.Forms.CheckedListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstUsers
			// 
			this.lstUsers.Location = new System.Drawing.Point(8, 8);
			this.lstUsers.Name = "lstUsers";
			this.lstUsers.Size = new System.Drawing.Size(150, 342);
			this.lstUsers.Sorted = true;
			this.lstUsers.TabIndex = 0;
			this.lstUsers.SelectedIndexChanged += new System.EventHandler(this.lstUsers_SelectedIndexChanged);
			// 
			// btnDodaj
			// 
			this.btnDodaj.Location = new System.Drawing.Point(8, 356);
			this.btnDodaj.Name = "btnDodaj";
			this.btnDodaj.Size = new System.Drawing.Size(72, 23);
			this.btnDodaj.TabIndex = 1;
			this.btnDodaj.Text = "Dodaj...";
			this.btnDodaj.Click += new System.EventHandler(this.btnDodaj_Click);
			// 
			// btnObrisi
			// 
			this.btnObrisi.Location = new System.Drawing.Point(86, 356);
			this.btnObrisi.Name = "btnObrisi";
			this.btnObrisi.Size = new System.Drawing.Size(72, 23);
			this.btnObrisi.TabIndex = 2;
			this.btnObrisi.Text = "Obriši";
			this.btnObrisi.Click += new System.EventHandler(this.btnObrisi_Click);
			// 
			// lblIme
			// 
			this.lblIme.Location = new System.Drawing.Point(170, 11);
			this.lblIme.Name = "lblIme";
			this.lblIme.Size = new System.Drawing.Size(90, 20);
			this.lblIme.Text = "Ime i prezime:";
			// 
			// txtIme
			// 
			this.txtIme.Location = new System.Drawing.Point(264, 8);
			this.txtIme.Name = "txtIme";
			this.txtIme.Size = new System.Drawing.Size(200, 20);
			this.txtIme.TabIndex = 3;
			this.txtIme.TextChanged += new System.EventHandler(this.txtIme_TextChanged);
			// 
			// btnLozinka
			// 
			this.btnLozinka.Location = new System.Drawing.Point(474, 7);
			this.btnLozinka.Name = "btnLozinka";
			this.btnLozinka.Size = new System.Drawing.Size(90, 23);
			this.btnLozinka.TabIndex = 4;
			this.btnLozinka.Text = "Lozinka...";
			this.btnLozinka.Click += new System.EventHandler(this.btnLozinka_Click);
			// 
			// lblMainRole
			// 
			this.lblMainRole.Location = new System.Drawing.Point(170, 39);
			this.lblMainRole.Name = "lblMainRole";
			this.lblMainRole.Size = new System.Drawing.Size(90, 20);
			this.lblMainRole.Text = "Glavna uloga:";
			// 
			// cmbMainRole
			// 
			this.cmbMainRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMainRole.Location = new System.Drawing.Point(264, 36);
			this.cmbMainRole.Name = "cmbMainRole";
			this.cmbMainRole.Size = new System.Drawing.Size(200, 21);
			this.cmbMainRole.Sorted = true;
			this.cmbMainRole.TabIndex = 5;
			this.cmbMainRole.SelectedIndexChanged += new System.EventHandler(this.cmbMainRole_SelectedIndexChanged);
			// 
			// lblRoles
			// 
			this.lblRoles.Location = new System.Drawing.Point(170, 68);
			this.lblRoles.Name = "lblRoles";
			this.lblRoles.Size = new System.Drawing.Size(130, 16);
			this.lblRoles.Text = "Dodatne uloge:";
			// 
			// lstRoles
			// 
			this.lstRoles.CheckOnClick = true;
			this.lstRoles.Location = new System.Drawing.Point(170, 86);
			this.lstRoles.Name = "lstRoles";
			this.lstRoles.Size = new System.Drawing.Size(130, 259);
			this.lstRoles.Sorted = true;
			this.lstRoles.TabIndex = 6;
			this.lstRoles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstRoles_ItemCheck);
			// 
			// lblRights
			// 
			this.lblRights.Location = new System.Drawing.Point(306, 68);
			this.lblRights.Name = "lblRights";
			this.lblRights.Size = new System.Drawing.Size(150, 16);
			this.lblRights.Text = "Dodatna prava:";
			// 
			// lstRights
			// 
			this.lstRights.CheckOnClick = true;
			this.lstRights.Location = new System.Drawing.Point(306, 86);
			this.lstRights.Name = "lstRights";
			this.lstRights.Size = new System.Drawing.Size(150, 259);
			this.lstRights.Sorted = true;
			this.lstRights.TabIndex = 7;
			this.lstRights.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstRights_ItemCheck);
			// 
			// lblDenys
			// 
			this.lblDenys.Location = new System.Drawing.Point(462, 68);
			this.lblDenys.Name = "lblDenys";
			this.lblDenys.Size = new System.Drawing.Size(150, 16);
			this.lblDenys.Text = "Zabranjena prava:";
			// 
			// lstDenys
			// 
			this.lstDenys.CheckOnClick = true;
			this.lstDenys.Location = new System.Drawing.Point(462, 86);
			this.lstDenys.Name = "lstDenys";
			this.lstDenys.Size = new System.Drawing.Size(150, 259);
			this.lstDenys.Sorted = true;
			this.lstDenys.TabIndex = 8;
			this.lstDenys.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstDenys_ItemCheck);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(456, 356);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "U redu";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(537, 356);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Odustani";
			// 
			// frmKorisnici
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(622, 388);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lstUsers,
																		  this.btnDodaj,
																		  this.btnObrisi,
																		  this.lblIme,
																		  this.txtIme,
																		  this.btnLozinka,
																		  this.lblMainRole,
																		  this.cmbMainRole,
																		  this.lblRoles,
																		  this.lstRoles,
																		  this.lblRights,
																		  this.lstRights,
																		  this.lblDenys,
																		  this.lstDenys,
																		  this.btnOK,
																		  this.btnCancel});
			this.Name = "frmKorisnici";
			this.Text = "Prava korisnika";
			this.ResumeLayout(false);

		}
		#endregion

		public clsCachedUsers CurrUsers
		{
			get { return _users; }
		}

		private clsCachedUser SelectedUser
		{
			get
			{
				if(lstUsers.SelectedItem == null)
					return null;
				return _users.GetUser((string)lstUsers.SelectedItem);
			}
		}

		private void FillUsers()
		{
			lstUsers.Items.Clear();
			foreach(string login in _users.Users.Keys)
				lstUsers.Items.Add(login);
			// Setting index 0 raises SelectedIndexChanged, which calls ShowUser. With no users
			// nothing can be selected, so ShowUser is called directly to blank the fields.
			if(lstUsers.Items.Count > 0)
				lstUsers.SelectedIndex = 0;
			else
				ShowUser();
		}

		/// <summary>
		/// Shows the selected user: the rights lists leave out what the user's roles already give.
		/// </summary>
		private void ShowUser()
		{
			_loading = true;
			clsCachedUser user = SelectedUser;
			lstRoles.Items.Clear();
			lstRights.Items.Clear();
			lstDenys.Items.Clear();
			txtIme.Text = (user == null) ? "" : user.Name;
			cmbMainRole.SelectedItem = (user == null) ? null : user.MainRole;
			if(user != null)
			{
				foreach(string group in _groups.AllGroups.Keys)
				{
					// The user's main role is left out of the additional roles it could be given.
					if(!group.Equals(user.MainRole))
						lstRoles.Items.Add(group, user.AdditionalRoles.Contains(group));
				}
				StringDictionary roleKeys = _groups.GetAllKeys(user);
				foreach(string key in _allKeys.Keys)
				{
					// A key that a role already grants can only be denied, and any other key can
					// only be granted extra. For example, if the roles give key A but not key B, A
					// appears in the deny list and B in the rights list. When roleKeys is null,
					// every key goes to the rights list.
					if(roleKeys != null && roleKeys.ContainsKey(key))
						lstDenys.Items.Add(key, user.ExplicitDensy.Contains(key));
					else
						lstRights.Items.Add(key, user.AdditionalRights.Contains(key));
				}
			}
			// _loading is reset only after all three lists are filled, so the events raised while
			// filling are ignored by every handler.
			_loading = false;
		}

		private void lstUsers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ShowUser();
		}

		private void txtIme_TextChanged(object sender, System.EventArgs e)
		{
			if(!_loading && SelectedUser != null)
				SelectedUser.Name = txtIme.Text;
		}

		private void cmbMainRole_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Besides the loading guard, this also ignores the cleared combo that ShowUser leaves
			// when there is no user.
			if(_loading || SelectedUser == null || cmbMainRole.SelectedItem == null)
				return;
			SelectedUser.MainRole = (string)cmbMainRole.SelectedItem;
			// A new main role drops out of the additional-role list and changes which keys the
			// roles grant, so the lists are redrawn; BeginInvoke runs the redraw after this event
			// returns.
			BeginInvoke(new MethodInvoker(ShowUser));
		}

		private void lstRoles_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if(_loading)
				return;
			string group = (string)lstRoles.Items[e.Index];
			// ItemCheck fires before the check state changes, so the new state is read from
			// e.NewValue and not from the list.
			if(e.NewValue == CheckState.Checked)
				SelectedUser.AddAdditionalRole(group);
			else
				SelectedUser.RemoveAdditionalRole(group);
			// ShowUser is queued rather than called, because it clears lstRoles, which must not
			// happen while the list is still applying this check.
			BeginInvoke(new MethodInvoker(ShowUser));
		}

		private void lstRights_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if(_loading)
				return;
			// Additional rights do not change what the roles grant, so no redraw follows.
			string key = (string)lstRights.Items[e.Index];
			if(e.NewValue == CheckState.Checked)
				SelectedUser.AddAdditionalRight(key);
			else
				SelectedUser.RemoveAdditionalRight(key);
		}

		private void lstDenys_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if(_loading)
				return;
			string key = (string)lstDenys.Items[e.Index];
			if(e.NewValue == CheckState.Checked)
				SelectedUser.AddExplicitDeny(key);
			else
				SelectedUser.RemoveExplicitDeny(key);
		}

		private void btnLozinka_Click(object sender, System.EventArgs e)
		{
			if(SelectedUser == null)
				return;
			frmPromjenaLozinke fPassword = new frmPromjenaLozinke(frmPromjenaLozinke.FormType.Admin);
			fPassword.UserName = SelectedUser.Name;
			// The new password is kept on the cached user only when the dialog returns OK.
			if(fPassword.ShowDialog(this) == DialogResult.OK)
				SelectedUser.Password = fPassword.Password;
		}

		/// <summary>
		/// A new user needs a login not yet used, a password and a main role.
		/// </summary>
		private void btnDodaj_Click(object sender, System.EventArgs e)
		{
			frmNoviKorisnik fNew = new frmNoviKorisnik(cmbMainRole.Items);
			if(fNew.ShowDialog(this) != DialogResult.OK)
				return;
			// A login that already exists stops the add with a warning, and nothing is changed.
			if(_users.GetUser(fNew.Login) != null)
			{
				MessageBox.Show("Korisnik " + fNew.Login + " već postoji.", "Korisnici", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			clsCachedUser user = new clsCachedUser();
			user.Login = fNew.Login;
			user.Name = fNew.UserName;
			user.Password = fNew.Password;
			user.MainRole = fNew.MainRole;
			_users.AddUser(user);
			lstUsers.Items.Add(user.Login);
			// Selecting the new login raises the selection handler, which shows the user; because
			// lstUsers is sorted, the login sits in alphabetical order.
			lstUsers.SelectedItem = user.Login;
		}

		private void btnObrisi_Click(object sender, System.EventArgs e)
		{
			if(SelectedUser == null)
				return;
			_users.RemoveUser((string)lstUsers.SelectedItem);
			// Refilling resets the selection to the first remaining user, or blanks the fields
			// when no user remains.
			FillUsers();
		}
	}
}
