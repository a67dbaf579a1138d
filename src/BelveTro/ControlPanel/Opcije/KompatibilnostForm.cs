/*
 * Binds twelve settings columns to one page: three check boxes for the Compatibility table, and
 * nine controls for the Options table split into an "Ostalo" group and a "FireExplorer" group.
 * Every binding names its column as table.column on the shared dsSettings. The form's
 * BindingContext therefore keeps one current row per table, and the base UpdateData ends both
 * rows' edits through any control bound to them. The page has no logic of its own beyond
 * BindControls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.ControlPanel.Opcije
{
	/// <summary>
	/// Opcije - Kompatibilnost: the Compatibility switches (PreloadEnabled, FindMusicFile,
	/// PrazneKucice, kept as 0 or 1) and the player's other options (Options: ShowSaveButton,
	/// AutoStart, AskPlaylistName, FireLibMoveable, PlayListAutomatic, DisableShutdown,
	/// CtrlClickStop, ChannelBlink, FileScanLimit).
	/// </summary>
	public class KompatibilnostForm : PanelBaseForm
	{
		private System.Windows.Forms.GroupBox grpKompatibilnost;
		private System.Windows.Forms.CheckBox chkPreloadEnabled;
		private System.Windows.Forms.CheckBox chkFindMusicFile;
		private System.Windows.Forms.CheckBox chkPrazneKucice;
		private System.Windows.Forms.GroupBox grpOstalo;
		private System.Windows.Forms.CheckBox chkShowSaveButton;
		private System.Windows.Forms.CheckBox chkAutoStart;
		private System.Windows.Forms.CheckBox chkAskPlaylistName;
		private System.Windows.Forms.CheckBox chkFireLibMoveable;
		private System.Windows.Forms.CheckBox chkPlayListAutomatic;
		private System.Windows.Forms.CheckBox chkDisableShutdown;
		private System.Windows.Forms.GroupBox grpFireExplorer;
		private System.Windows.Forms.CheckBox chkCtrlClickStop;
		private System.Windows.Forms.CheckBox chkChannelBlink;
		private System.Windows.Forms.Label lblFileScanLimit;
		/// <summary>
		/// A plain TextBox, unlike the picker editors on the file pages, so it does not keep the
		/// user to digits.
		/// </summary>
		private System.Windows.Forms.TextBox txtFileScanLimit;
		/// <summary>
		/// Only a unit label shown after the number box. It is not bound to any setting.
		/// </summary>
		private System.Windows.Forms.Label lblIdTagova;
		private System.Windows.Forms.Label lblOpis1;
		private System.ComponentModel.IContainer components = null;

		public KompatibilnostForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.grpKompatibilnost = new System.Windows.Forms.GroupBox();
			this.chkPreloadEnabled = new System.Windows.Forms.CheckBox();
			this.chkFindMusicFile = new System.Windows.Forms.CheckBox();
			this.chkPrazneKucice = new System.Windows.Forms.CheckBox();
			this.grpOstalo = new System.Windows.Forms.GroupBox();
			this.chkShowSaveButton = new System.Windows.Forms.CheckBox();
			this.chkAutoStart = new System.Windows.Forms.CheckBox();
			this.chkAskPlaylistName = new System.Windows.Forms.CheckBox();
			this.chkFireLibMoveable = new System.Windows.Forms.CheckBox();
			this.chkPlayListAutomatic = new System.Windows.Forms.CheckBox();
			this.chkDisableShutdown = new System.Windows.Forms.CheckBox();
			this.grpFireExplorer = new System.Windows.Forms.GroupBox();
			this.chkCtrlClickStop = new System.Windows.Forms.CheckBox();
			this.chkChannelBlink = new System.Windows.Forms.CheckBox();
			this.lblFileScanLimit = new System.Windows.Forms.Label();
			this.txtFileScanLimit = new System.Windows.Forms.TextBox();
			this.lblIdTagova = new System.Windows.Forms.Label();
			this.lblOpis1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			this.grpKompatibilnost.SuspendLayout();
			this.grpOstalo.SuspendLayout();
			this.grpFireExplorer.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.lblOpis1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 448);
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 88);
			// 
			// grpKompatibilnost
			// 
			this.grpKompatibilnost.Controls.Add(this.chkPrazneKucice);
			this.grpKompatibilnost.Controls.Add(this.chkFindMusicFile);
			this.grpKompatibilnost.Controls.Add(this.chkPreloadEnabled);
			this.grpKompatibilnost.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpKompatibilnost.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpKompatibilnost.Location = new System.Drawing.Point(4, 36);
			this.grpKompatibilnost.Name = "grpKompatibilnost";
			this.grpKompatibilnost.Size = new System.Drawing.Size(616, 104);
			this.grpKompatibilnost.TabIndex = 1;
			this.grpKompatibilnost.TabStop = false;
			this.grpKompatibilnost.Text = "Kompatibilnost";
			// 
			// chkPreloadEnabled
			// 
			this.chkPreloadEnabled.Location = new System.Drawing.Point(16, 26);
			this.chkPreloadEnabled.Name = "chkPreloadEnabled";
			this.chkPreloadEnabled.Size = new System.Drawing.Size(300, 24);
			this.chkPreloadEnabled.TabIndex = 0;
			this.chkPreloadEnabled.Text = "Preload uključen";
			// 
			// chkFindMusicFile
			// 
			this.chkFindMusicFile.Location = new System.Drawing.Point(16, 50);
			this.chkFindMusicFile.Name = "chkFindMusicFile";
			this.chkFindMusicFile.Size = new System.Drawing.Size(300, 24);
			this.chkFindMusicFile.TabIndex = 1;
			this.chkFindMusicFile.Text = "Traži glazbenu datoteku";
			// 
			// chkPrazneKucice
			// 
			this.chkPrazneKucice.Location = new System.Drawing.Point(16, 74);
			this.chkPrazneKucice.Name = "chkPrazneKucice";
			this.chkPrazneKucice.Size = new System.Drawing.Size(300, 24);
			this.chkPrazneKucice.TabIndex = 2;
			this.chkPrazneKucice.Text = "Prazne kućice";
			// 
			// grpOstalo
			// 
			this.grpOstalo.Controls.Add(this.chkDisableShutdown);
			this.grpOstalo.Controls.Add(this.chkPlayListAutomatic);
			this.grpOstalo.Controls.Add(this.chkFireLibMoveable);
			this.grpOstalo.Controls.Add(this.chkAskPlaylistName);
			this.grpOstalo.Controls.Add(this.chkAutoStart);
			this.grpOstalo.Controls.Add(this.chkShowSaveButton);
			this.grpOstalo.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpOstalo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpOstalo.Location = new System.Drawing.Point(4, 148);
			this.grpOstalo.Name = "grpOstalo";
			this.grpOstalo.Size = new System.Drawing.Size(300, 182);
			this.grpOstalo.TabIndex = 2;
			this.grpOstalo.TabStop = false;
			this.grpOstalo.Text = "Ostalo";
			// 
			// chkShowSaveButton
			// 
			this.chkShowSaveButton.Location = new System.Drawing.Point(16, 26);
			this.chkShowSaveButton.Name = "chkShowSaveButton";
			this.chkShowSaveButton.Size = new System.Drawing.Size(270, 24);
			this.chkShowSaveButton.TabIndex = 0;
			this.chkShowSaveButton.Text = "Prikaži gumbić Spremi";
			// 
			// chkAutoStart
			// 
			this.chkAutoStart.Location = new System.Drawing.Point(16, 50);
			this.chkAutoStart.Name = "chkAutoStart";
			this.chkAutoStart.Size = new System.Drawing.Size(270, 24);
			this.chkAutoStart.TabIndex = 1;
			this.chkAutoStart.Text = "Auto. pokretanje sviranja";
			// 
			// chkAskPlaylistName
			// 
			this.chkAskPlaylistName.Location = new System.Drawing.Point(16, 74);
			this.chkAskPlaylistName.Name = "chkAskPlaylistName";
			this.chkAskPlaylistName.Size = new System.Drawing.Size(270, 24);
			this.chkAskPlaylistName.TabIndex = 2;
			this.chkAskPlaylistName.Text = "Pitaj za ime PlayListe";
			// 
			// chkFireLibMoveable
			// 
			this.chkFireLibMoveable.Location = new System.Drawing.Point(16, 98);
			this.chkFireLibMoveable.Name = "chkFireLibMoveable";
			this.chkFireLibMoveable.Size = new System.Drawing.Size(270, 24);
			this.chkFireLibMoveable.TabIndex = 3;
			this.chkFireLibMoveable.Text = "FireLib se može samo micati";
			// 
			// chkPlayListAutomatic
			// 
			this.chkPlayListAutomatic.Location = new System.Drawing.Point(16, 122);
			this.chkPlayListAutomatic.Name = "chkPlayListAutomatic";
			this.chkPlayListAutomatic.Size = new System.Drawing.Size(270, 24);
			this.chkPlayListAutomatic.TabIndex = 4;
			this.chkPlayListAutomatic.Text = "Automatika uključena";
			// 
			// chkDisableShutdown
			// 
			this.chkDisableShutdown.Location = new System.Drawing.Point(16, 146);
			this.chkDisableShutdown.Name = "chkDisableShutdown";
			this.chkDisableShutdown.Size = new System.Drawing.Size(270, 24);
			this.chkDisableShutdown.TabIndex = 5;
			this.chkDisableShutdown.Text = "Onemogući gašenje";
			// 
			// grpFireExplorer
			// 
			this.grpFireExplorer.Controls.Add(this.lblIdTagova);
			this.grpFireExplorer.Controls.Add(this.txtFileScanLimit);
			this.grpFireExplorer.Controls.Add(this.lblFileScanLimit);
			this.grpFireExplorer.Controls.Add(this.chkChannelBlink);
			this.grpFireExplorer.Controls.Add(this.chkCtrlClickStop);
			this.grpFireExplorer.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpFireExplorer.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpFireExplorer.Location = new System.Drawing.Point(312, 148);
			this.grpFireExplorer.Name = "grpFireExplorer";
			this.grpFireExplorer.Size = new System.Drawing.Size(308, 182);
			this.grpFireExplorer.TabIndex = 3;
			this.grpFireExplorer.TabStop = false;
			this.grpFireExplorer.Text = "FireExplorer";
			// 
			// chkCtrlClickStop
			// 
			this.chkCtrlClickStop.Location = new System.Drawing.Point(16, 26);
			this.chkCtrlClickStop.Name = "chkCtrlClickStop";
			this.chkCtrlClickStop.Size = new System.Drawing.Size(280, 24);
			this.chkCtrlClickStop.TabIndex = 0;
			this.chkCtrlClickStop.Text = "Ctrl+Click gasi kanal";
			// 
			// chkChannelBlink
			// 
			this.chkChannelBlink.Location = new System.Drawing.Point(16, 50);
			this.chkChannelBlink.Name = "chkChannelBlink";
			this.chkChannelBlink.Size = new System.Drawing.Size(280, 40);
			this.chkChannelBlink.TabIndex = 1;
			this.chkChannelBlink.Text = "Jingle ponovo svira na istom kanalu";
			// 
			// lblFileScanLimit
			// 
			this.lblFileScanLimit.Location = new System.Drawing.Point(16, 100);
			this.lblFileScanLimit.Name = "lblFileScanLimit";
			this.lblFileScanLimit.Size = new System.Drawing.Size(152, 20);
			this.lblFileScanLimit.TabIndex = 2;
			this.lblFileScanLimit.Text = "Učitavanje maksimalno";
			// 
			// txtFileScanLimit
			// 
			this.txtFileScanLimit.Location = new System.Drawing.Point(172, 96);
			this.txtFileScanLimit.Name = "txtFileScanLimit";
			this.txtFileScanLimit.Size = new System.Drawing.Size(60, 24);
			this.txtFileScanLimit.TabIndex = 3;
			// 
			// lblIdTagova
			// 
			this.lblIdTagova.Location = new System.Drawing.Point(236, 100);
			this.lblIdTagova.Name = "lblIdTagova";
			this.lblIdTagova.Size = new System.Drawing.Size(64, 20);
			this.lblIdTagova.TabIndex = 4;
			this.lblIdTagova.Text = "id-tagova";
			// 
			// lblOpis1
			// 
			this.lblOpis1.BackColor = System.Drawing.Color.Transparent;
			this.lblOpis1.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblOpis1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.lblOpis1.Location = new System.Drawing.Point(8, 24);
			this.lblOpis1.Name = "lblOpis1";
			this.lblOpis1.Size = new System.Drawing.Size(600, 20);
			this.lblOpis1.TabIndex = 0;
			this.lblOpis1.Text = "Kompatibilnost s ranijim načinom rada playera i ostale opcije rada.";
			// 
			// KompatibilnostForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.grpFireExplorer);
			this.Controls.Add(this.grpOstalo);
			this.Controls.Add(this.grpKompatibilnost);
			this.Name = "KompatibilnostForm";
			this.Text = "Opcije - Kompatibilnost";
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.grpKompatibilnost, 0);
			this.Controls.SetChildIndex(this.grpOstalo, 0);
			this.Controls.SetChildIndex(this.grpFireExplorer, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			this.grpKompatibilnost.ResumeLayout(false);
			this.grpOstalo.ResumeLayout(false);
			this.grpFireExplorer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Bind/Update Data
		public override void BindControls()
		{
			// These three checkboxes bind to the Compatibility row. Their Checked state goes to
			// the row when a box loses focus, or when the base UpdateData runs for the focused
			// one.
			this.chkPreloadEnabled.DataBindings.Add(new Binding("Checked", this.dsSettings, "Compatibility.PreloadEnabled"));
			this.chkFindMusicFile.DataBindings.Add(new Binding("Checked", this.dsSettings, "Compatibility.FindMusicFile"));
			this.chkPrazneKucice.DataBindings.Add(new Binding("Checked", this.dsSettings, "Compatibility.PrazneKucice"));
			// From here on every binding targets the Options row. A new Options control needs its
			// column in dsSettings, or the Binding cannot find the path.
			this.chkShowSaveButton.DataBindings.Add(new Binding("Checked", this.dsSettings, "Options.ShowSaveButton"));
			this.chkAutoStart.DataBindings.Add(new Binding("Checked", this.dsSettings, "Options.AutoStart"));
			this.chkAskPlaylistName.DataBindings.Add(new Binding("Checked", this.dsSettings, "Options.AskPlaylistName"));
			this.chkFireLibMoveable.DataBindings.Add(new Binding("Checked", this.dsSettings, "Options.FireLibMoveable"));
			this.chkPlayListAutomatic.DataBindings.Add(new Binding("Checked", this.dsSettings, "Options.PlayListAutomatic"));
			this.chkDisableShutdown.DataBindings.Add(new Binding("Checked", this.dsSettings, "Options.DisableShutdown"));
			this.chkCtrlClickStop.DataBindings.Add(new Binding("Checked", this.dsSettings, "Options.CtrlClickStop"));
			this.chkChannelBlink.DataBindings.Add(new Binding("Checked", this.dsSettings, "Options.ChannelBlink"));
			// FileScanLimit is bound through Text rather than Checked. The typed string must be
			// converted to the column's type when it is written, and the box itself does not check
			// it.
			this.txtFileScanLimit.DataBindings.Add(new Binding("Text", this.dsSettings, "Options.FileScanLimit"));
		}
		#endregion
	}
}
