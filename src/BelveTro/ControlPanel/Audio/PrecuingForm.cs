/*
 * Lets the user pick the device songs are precued on. BindControls enumerates the devices into
 * dsValues.CueDevice, which InitializeComponent already set as the combo's DataSource showing Text
 * and storing Value. It then binds the combo's SelectedValue to Audio.CuerDevice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.ControlPanel.Audio
{
	/// <summary>
	/// Audio - Precuing: the sound device on which songs are listened to before they go on air
	/// (Audio.CuerDevice, a device's place in the list of sound devices).
	/// </summary>
	public class PrecuingForm : PanelBaseForm
	{
		private System.Windows.Forms.GroupBox grpPreslusavanje;
		private System.Windows.Forms.Label lblCueDevice;
		private System.Windows.Forms.ComboBox cmbCueDevice;
		private System.Windows.Forms.Label lblOpis1;
		private System.ComponentModel.IContainer components = null;

		public PrecuingForm()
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
			this.grpPreslusavanje = new System.Windows.Forms.GroupBox();
			this.lblCueDevice = new System.Windows.Forms.Label();
			this.cmbCueDevice = new System.Windows.Forms.ComboBox();
			this.lblOpis1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			this.grpPreslusavanje.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.lblOpis1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 448);
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 88);
			// 
			// grpPreslusavanje
			// 
			this.grpPreslusavanje.Controls.Add(this.cmbCueDevice);
			this.grpPreslusavanje.Controls.Add(this.lblCueDevice);
			this.grpPreslusavanje.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpPreslusavanje.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpPreslusavanje.Location = new System.Drawing.Point(4, 36);
			this.grpPreslusavanje.Name = "grpPreslusavanje";
			this.grpPreslusavanje.Size = new System.Drawing.Size(616, 72);
			this.grpPreslusavanje.TabIndex = 1;
			this.grpPreslusavanje.TabStop = false;
			this.grpPreslusavanje.Text = "Preslušavanje";
			// 
			// lblCueDevice
			// 
			this.lblCueDevice.Location = new System.Drawing.Point(16, 30);
			this.lblCueDevice.Name = "lblCueDevice";
			this.lblCueDevice.Size = new System.Drawing.Size(220, 20);
			this.lblCueDevice.TabIndex = 0;
			this.lblCueDevice.Text = "Audio uređaj za preslušavanje";
			// 
			// cmbCueDevice
			// 
			this.cmbCueDevice.DataSource = this.dsValues.CueDevice;
			this.cmbCueDevice.DisplayMember = "Text";
			this.cmbCueDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCueDevice.Location = new System.Drawing.Point(240, 26);
			this.cmbCueDevice.Name = "cmbCueDevice";
			this.cmbCueDevice.Size = new System.Drawing.Size(360, 24);
			this.cmbCueDevice.TabIndex = 1;
			this.cmbCueDevice.ValueMember = "Value";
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
			this.lblOpis1.Text = "Odaberite audio uređaj na kojem se zapisi preslušavaju prije nego što krenu u eter.";
			// 
			// PrecuingForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.grpPreslusavanje);
			this.Name = "PrecuingForm";
			this.Text = "Audio - Precuing";
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.grpPreslusavanje, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			this.grpPreslusavanje.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Bind/Update Data
		public override void BindControls()
		{
			// Fills dsValues.CueDevice with the sound devices; the page shows them in its combo only.
			using(ListView devices = new ListView())
			{
				// EnumAudioDevices takes a ListView to fill, so a throwaway one is passed and
				// disposed by the using block, and only the filled dsValues.CueDevice is kept.
				Tools.EnumAudioDevices(this.dsValues, devices);
			}

			// The binding is added after the enumeration so the combo's items exist when the
			// stored Audio.CuerDevice is matched against their Value.
			this.cmbCueDevice.DataBindings.Add(new Binding("SelectedValue", this.dsSettings, "Audio.CuerDevice"));
		}
		#endregion
	}
}
