/*
 * Binds three resampling settings of dsSettings.Audio to their controls. A check box holds
 * Audio.Resample, and a NumericUpDown limited to 20 to 80 in InitializeComponent holds
 * Audio.ResampleFIRLength. A combo listing dsValues.ResampleOutFreq holds Audio.ResampleOutFreq.
 * BindControls adds these three bindings and nothing else.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.ControlPanel.Audio
{
	/// <summary>
	/// Audio - Resampling: whether the output is resampled (Audio.Resample), the filter length
	/// (Audio.ResampleFIRLength) and the output rate (Audio.ResampleOutFreq).
	/// </summary>
	public class ResamplingForm : PanelBaseForm
	{
		private System.Windows.Forms.GroupBox grpResampling;
		private System.Windows.Forms.CheckBox chkResample;
		private System.Windows.Forms.Label lblFIRLength;
		private System.Windows.Forms.NumericUpDown numResampleFIRLength;
		private System.Windows.Forms.Label lblOutFreq;
		private System.Windows.Forms.ComboBox cmbResampleOutFreq;
		private System.Windows.Forms.Label lblOpis1;
		private System.ComponentModel.IContainer components = null;

		public ResamplingForm()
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
			this.grpResampling = new System.Windows.Forms.GroupBox();
			this.chkResample = new System.Windows.Forms.CheckBox();
			this.lblFIRLength = new System.Windows.Forms.Label();
			this.numResampleFIRLength = new System.Windows.Forms.NumericUpDown();
			this.lblOutFreq = new System.Windows.Forms.Label();
			this.cmbResampleOutFreq = new System.Windows.Forms.ComboBox();
			this.lblOpis1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numResampleFIRLength)).BeginInit();
			this.grpResampling.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.lblOpis1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 448);
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 88);
			// 
			// grpResampling
			// 
			this.grpResampling.Controls.Add(this.cmbResampleOutFreq);
			this.grpResampling.Controls.Add(this.lblOutFreq);
			this.grpResampling.Controls.Add(this.numResampleFIRLength);
			this.grpResampling.Controls.Add(this.lblFIRLength);
			this.grpResampling.Controls.Add(this.chkResample);
			this.grpResampling.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpResampling.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpResampling.Location = new System.Drawing.Point(4, 36);
			this.grpResampling.Name = "grpResampling";
			this.grpResampling.Size = new System.Drawing.Size(616, 134);
			this.grpResampling.TabIndex = 1;
			this.grpResampling.TabStop = false;
			this.grpResampling.Text = "Resampliranje";
			// 
			// chkResample
			// 
			this.chkResample.Location = new System.Drawing.Point(16, 26);
			this.chkResample.Name = "chkResample";
			this.chkResample.Size = new System.Drawing.Size(300, 24);
			this.chkResample.TabIndex = 0;
			this.chkResample.Text = "Resampliranje aktivno";
			// 
			// lblFIRLength
			// 
			this.lblFIRLength.Location = new System.Drawing.Point(16, 64);
			this.lblFIRLength.Name = "lblFIRLength";
			this.lblFIRLength.Size = new System.Drawing.Size(200, 20);
			this.lblFIRLength.TabIndex = 1;
			this.lblFIRLength.Text = "Dužina filtera (FIR)";
			// 
			// numResampleFIRLength
			// 
			this.numResampleFIRLength.Maximum = new System.Decimal(new int[] {80, 0, 0, 0});
			this.numResampleFIRLength.Minimum = new System.Decimal(new int[] {20, 0, 0, 0});
			this.numResampleFIRLength.Location = new System.Drawing.Point(240, 60);
			this.numResampleFIRLength.Name = "numResampleFIRLength";
			this.numResampleFIRLength.Size = new System.Drawing.Size(80, 24);
			this.numResampleFIRLength.TabIndex = 2;
			// 
			// lblOutFreq
			// 
			this.lblOutFreq.Location = new System.Drawing.Point(16, 98);
			this.lblOutFreq.Name = "lblOutFreq";
			this.lblOutFreq.Size = new System.Drawing.Size(200, 20);
			this.lblOutFreq.TabIndex = 3;
			this.lblOutFreq.Text = "Izlazna frekvencija";
			// 
			// cmbResampleOutFreq
			// 
			this.cmbResampleOutFreq.DataSource = this.dsValues.ResampleOutFreq;
			this.cmbResampleOutFreq.DisplayMember = "Text";
			this.cmbResampleOutFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbResampleOutFreq.Location = new System.Drawing.Point(240, 94);
			this.cmbResampleOutFreq.Name = "cmbResampleOutFreq";
			this.cmbResampleOutFreq.Size = new System.Drawing.Size(200, 24);
			this.cmbResampleOutFreq.TabIndex = 4;
			this.cmbResampleOutFreq.ValueMember = "Value";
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
			this.lblOpis1.Text = "Resampliranje pretvara sve zapise na istu izlaznu frekvenciju prije nego što odu na audio uređaj.";
			// 
			// ResamplingForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.grpResampling);
			this.Name = "ResamplingForm";
			this.Text = "Audio - Resampling";
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.grpResampling, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numResampleFIRLength)).EndInit();
			this.grpResampling.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Bind/Update Data
		public override void BindControls()
		{
			this.chkResample.DataBindings.Add(new Binding("Checked", this.dsSettings, "Audio.Resample"));
			// NumericUpDown refuses a Value outside its Minimum and Maximum, so a stored filter
			// length below 20 or above 80 cannot be shown as it is.
			this.numResampleFIRLength.DataBindings.Add(new Binding("Value", this.dsSettings, "Audio.ResampleFIRLength"));
			// SelectedValue is matched against the Value column of dsValues.ResampleOutFreq, while
			// the combo shows its Text column.
			this.cmbResampleOutFreq.DataBindings.Add(new Binding("SelectedValue", this.dsSettings, "Audio.ResampleOutFreq"));
		}
		#endregion
	}
}
