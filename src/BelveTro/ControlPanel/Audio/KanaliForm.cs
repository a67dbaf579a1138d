/*
 * Maps four player channels to sound devices by translating between the per-device counts in
 * dsSettings.Audio row 0 and the per-player array _playerDevices. BindControls lists the devices,
 * expands the counts into the array, then fills and selects each combo. The combos'
 * SelectedIndexChanged handler edits the array, and UpdateData folds the array back into the
 * sixteen counts. Only counts are stored, so players 1 and 2 saved on devices 1 and 0 come back on
 * devices 0 and 1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.ControlPanel.Audio
{
	/// <summary>
	/// Audio - Kanali: which sound device each of the four players (channels) plays on.
	/// Audio.DeviceNActive holds how many players use device N; the players take their devices
	/// in device order, so Device0Active=1 and Device1Active=3 give player 1 device 0 and
	/// players 2 to 4 device 1.
	/// </summary>
	public class KanaliForm : PanelBaseForm
	{
		/// <summary>
		/// Audio.Device0Active to Device15Active.
		/// </summary>
		private const int DeviceCount = 16;
		private const int PlayerCount = 4;

		private System.Windows.Forms.GroupBox grpKanali;
		private System.Windows.Forms.Label lblPlayer1;
		private System.Windows.Forms.Label lblPlayer2;
		private System.Windows.Forms.Label lblPlayer3;
		private System.Windows.Forms.Label lblPlayer4;
		private System.Windows.Forms.ComboBox cmbPlayer1;
		private System.Windows.Forms.ComboBox cmbPlayer2;
		private System.Windows.Forms.ComboBox cmbPlayer3;
		private System.Windows.Forms.ComboBox cmbPlayer4;
		private System.Windows.Forms.GroupBox grpUredaji;
		private System.Windows.Forms.ListView lstAudioDevices;
		private System.Windows.Forms.Label lblOpis1;
		private System.Windows.Forms.Label lblOpis2;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The device of each player, -1 for none. A device that this computer does not list
		/// keeps its player until another device is chosen.
		/// </summary>
		private int[] _playerDevices = new int[] { -1, -1, -1, -1 };

		public KanaliForm()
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
			this.grpKanali = new System.Windows.Forms.GroupBox();
			this.lblPlayer1 = new System.Windows.Forms.Label();
			this.lblPlayer2 = new System.Windows.Forms.Label();
			this.lblPlayer3 = new System.Windows.Forms.Label();
			this.lblPlayer4 = new System.Windows.Forms.Label();
			this.cmbPlayer1 = new System.Windows.Forms.ComboBox();
			this.cmbPlayer2 = new System.Windows.Forms.ComboBox();
			this.cmbPlayer3 = new System.Windows.Forms.ComboBox();
			this.cmbPlayer4 = new System.Windows.Forms.ComboBox();
			this.grpUredaji = new System.Windows.Forms.GroupBox();
			this.lstAudioDevices = new System.Windows.Forms.ListView();
			this.lblOpis1 = new System.Windows.Forms.Label();
			this.lblOpis2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			this.grpKanali.SuspendLayout();
			this.grpUredaji.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.lblOpis2);
			this.ultraGroupBox1.Controls.Add(this.lblOpis1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 448);
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 88);
			// 
			// grpKanali
			// 
			this.grpKanali.Controls.Add(this.cmbPlayer4);
			this.grpKanali.Controls.Add(this.cmbPlayer3);
			this.grpKanali.Controls.Add(this.cmbPlayer2);
			this.grpKanali.Controls.Add(this.cmbPlayer1);
			this.grpKanali.Controls.Add(this.lblPlayer4);
			this.grpKanali.Controls.Add(this.lblPlayer3);
			this.grpKanali.Controls.Add(this.lblPlayer2);
			this.grpKanali.Controls.Add(this.lblPlayer1);
			this.grpKanali.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpKanali.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpKanali.Location = new System.Drawing.Point(4, 36);
			this.grpKanali.Name = "grpKanali";
			this.grpKanali.Size = new System.Drawing.Size(616, 168);
			this.grpKanali.TabIndex = 1;
			this.grpKanali.TabStop = false;
			this.grpKanali.Text = "Kanali";
			// 
			// lblPlayer1
			// 
			this.lblPlayer1.Location = new System.Drawing.Point(16, 30);
			this.lblPlayer1.Name = "lblPlayer1";
			this.lblPlayer1.Size = new System.Drawing.Size(100, 20);
			this.lblPlayer1.TabIndex = 0;
			this.lblPlayer1.Text = "Kanal 1";
			// 
			// lblPlayer2
			// 
			this.lblPlayer2.Location = new System.Drawing.Point(16, 64);
			this.lblPlayer2.Name = "lblPlayer2";
			this.lblPlayer2.Size = new System.Drawing.Size(100, 20);
			this.lblPlayer2.TabIndex = 2;
			this.lblPlayer2.Text = "Kanal 2";
			// 
			// lblPlayer3
			// 
			this.lblPlayer3.Location = new System.Drawing.Point(16, 98);
			this.lblPlayer3.Name = "lblPlayer3";
			this.lblPlayer3.Size = new System.Drawing.Size(100, 20);
			this.lblPlayer3.TabIndex = 4;
			this.lblPlayer3.Text = "Kanal 3";
			// 
			// lblPlayer4
			// 
			this.lblPlayer4.Location = new System.Drawing.Point(16, 132);
			this.lblPlayer4.Name = "lblPlayer4";
			this.lblPlayer4.Size = new System.Drawing.Size(100, 20);
			this.lblPlayer4.TabIndex = 6;
			this.lblPlayer4.Text = "Kanal 4";
			// 
			// cmbPlayer1
			// 
			this.cmbPlayer1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPlayer1.Location = new System.Drawing.Point(120, 26);
			this.cmbPlayer1.Name = "cmbPlayer1";
			this.cmbPlayer1.Size = new System.Drawing.Size(320, 24);
			this.cmbPlayer1.TabIndex = 1;
			// 
			// cmbPlayer2
			// 
			this.cmbPlayer2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPlayer2.Location = new System.Drawing.Point(120, 60);
			this.cmbPlayer2.Name = "cmbPlayer2";
			this.cmbPlayer2.Size = new System.Drawing.Size(320, 24);
			this.cmbPlayer2.TabIndex = 3;
			// 
			// cmbPlayer3
			// 
			this.cmbPlayer3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPlayer3.Location = new System.Drawing.Point(120, 94);
			this.cmbPlayer3.Name = "cmbPlayer3";
			this.cmbPlayer3.Size = new System.Drawing.Size(320, 24);
			this.cmbPlayer3.TabIndex = 5;
			// 
			// cmbPlayer4
			// 
			this.cmbPlayer4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPlayer4.Location = new System.Drawing.Point(120, 128);
			this.cmbPlayer4.Name = "cmbPlayer4";
			this.cmbPlayer4.Size = new System.Drawing.Size(320, 24);
			this.cmbPlayer4.TabIndex = 7;
			// 
			// grpUredaji
			// 
			this.grpUredaji.Controls.Add(this.lstAudioDevices);
			this.grpUredaji.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpUredaji.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpUredaji.Location = new System.Drawing.Point(4, 216);
			this.grpUredaji.Name = "grpUredaji";
			this.grpUredaji.Size = new System.Drawing.Size(616, 176);
			this.grpUredaji.TabIndex = 2;
			this.grpUredaji.TabStop = false;
			this.grpUredaji.Text = "Audio uređaji na ovom računalu";
			// 
			// lstAudioDevices
			// 
			this.lstAudioDevices.Location = new System.Drawing.Point(16, 26);
			this.lstAudioDevices.MultiSelect = false;
			this.lstAudioDevices.Name = "lstAudioDevices";
			this.lstAudioDevices.Size = new System.Drawing.Size(584, 136);
			this.lstAudioDevices.TabIndex = 0;
			this.lstAudioDevices.View = System.Windows.Forms.View.List;
			// 
			// lblOpis1
			// 
			this.lblOpis1.BackColor = System.Drawing.Color.Transparent;
			this.lblOpis1.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblOpis1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.lblOpis1.Location = new System.Drawing.Point(8, 24);
			this.lblOpis1.Name = "lblOpis1";
			this.lblOpis1.Size = new System.Drawing.Size(600, 32);
			this.lblOpis1.TabIndex = 0;
			this.lblOpis1.Text = "Za svaki kanal odaberite audio uređaj na kojem svira. Više kanala može svirati na istom uređaju.";
			// 
			// lblOpis2
			// 
			this.lblOpis2.BackColor = System.Drawing.Color.Transparent;
			this.lblOpis2.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblOpis2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.lblOpis2.Location = new System.Drawing.Point(8, 56);
			this.lblOpis2.Name = "lblOpis2";
			this.lblOpis2.Size = new System.Drawing.Size(600, 20);
			this.lblOpis2.TabIndex = 1;
			this.lblOpis2.Text = "Kanali dobivaju uređaje redom kojim su uređaji navedeni.";
			// 
			// KanaliForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.grpUredaji);
			this.Controls.Add(this.grpKanali);
			this.Name = "KanaliForm";
			this.Text = "Audio - Kanali";
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.grpKanali, 0);
			this.Controls.SetChildIndex(this.grpUredaji, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			this.grpKanali.ResumeLayout(false);
			this.grpUredaji.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Bind/Update Data
		public override void BindControls()
		{
			// Lists the sound devices and fills dsValues.CueDevice with them.
			Tools.EnumAudioDevices(this.dsValues, this.lstAudioDevices);

			// Seats are handed out in device order. For example, Device0Active=2 and
			// Device2Active=3 give players 1 and 2 device 0 and players 3 and 4 device 2, and the
			// fifth seat is dropped. If the counts add up to less than four, the remaining players
			// keep -1.
			int player = 0;
			for(int device = 0; device < DeviceCount && player < PlayerCount; device++)
			{
				int active = (int)this.dsSettings.Audio.Rows[0]["Device" + device.ToString() + "Active"];
				for(int i = 0; i < active && player < PlayerCount; i++)
				{
					this._playerDevices[player] = device;
					player++;
				}
			}

			ComboBox[] combos = this.PlayerCombos();
			for(int i = 0; i < PlayerCount; i++)
			{
				// Item 0 is "no device"; item n + 1 is device n.
				combos[i].Items.Add("(nije dodijeljen)");
				foreach(ListViewItem item in this.lstAudioDevices.Items)
				{
					combos[i].Items.Add(item.Text);
				}
				// A player with -1 also passes this test and lands on item 0.
				if(this._playerDevices[i] < this.lstAudioDevices.Items.Count)
					combos[i].SelectedIndex = this._playerDevices[i] + 1;
				else
					combos[i].SelectedIndex = 0;
				// The handler is attached only after the selection is set, because selecting item
				// 0 for an unlisted device would otherwise run it and overwrite the kept device
				// index with -1.
				combos[i].SelectedIndexChanged += new System.EventHandler(this.cmbPlayer_SelectedIndexChanged);
			}
		}

		public override void UpdateData()
		{
			base.UpdateData();

			// Rebuilds every count, so a device that lost all its players is set back to 0.
			for(int device = 0; device < DeviceCount; device++)
			{
				// For example, _playerDevices {0, 1, 1, -1} gives Device0Active=1, Device1Active=2
				// and 0 for the rest; -1 and indexes from 16 up count toward no device.
				int active = 0;
				for(int player = 0; player < PlayerCount; player++)
				{
					if(this._playerDevices[player] == device)
						active++;
				}
				this.dsSettings.Audio.Rows[0]["Device" + device.ToString() + "Active"] = active;
			}
		}
		#endregion

		private void cmbPlayer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The sender's position among the four combos is the player index, 0 to 3.
			int player = Array.IndexOf(this.PlayerCombos(), sender);
			this._playerDevices[player] = ((ComboBox)sender).SelectedIndex - 1;
		}

		private ComboBox[] PlayerCombos()
		{
			return new ComboBox[] { this.cmbPlayer1, this.cmbPlayer2, this.cmbPlayer3, this.cmbPlayer4 };
		}
	}
}
