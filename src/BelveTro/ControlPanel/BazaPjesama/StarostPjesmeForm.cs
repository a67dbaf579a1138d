/*
 * Binds the three song history intervals of dsSettings.SongHistory to three NumericUpDown
 * controls, each limited to 1 to 999 in InitializeComponent. BindControls adds one Value binding
 * per control and nothing else, so reading and writing the settings goes through those bindings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.ControlPanel.BazaPjesama
{
	/// <summary>
	/// Baza pjesama - Starost pjesme: the three history intervals
	/// (SongHistory.SongHistoryInterval0 to 2, each 1 to 999).
	/// </summary>
	public class StarostPjesmeForm : PanelBaseForm
	{
		private System.Windows.Forms.GroupBox grpInterval;
		private System.Windows.Forms.Label lblInterval1;
		private System.Windows.Forms.NumericUpDown numHistoryInterval1;
		private System.Windows.Forms.Label lblInterval2;
		private System.Windows.Forms.NumericUpDown numHistoryInterval2;
		private System.Windows.Forms.Label lblInterval3;
		private System.Windows.Forms.NumericUpDown numHistoryInterval3;
		private System.Windows.Forms.Label lblOpis1;
		private System.ComponentModel.IContainer components = null;

		public StarostPjesmeForm()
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
			this.grpInterval = new System.Windows.Forms.GroupBox();
			this.lblInterval1 = new System.Windows.Forms.Label();
			this.numHistoryInterval1 = new System.Windows.Forms.NumericUpDown();
			this.lblInterval2 = new System.Windows.Forms.Label();
			this.numHistoryInterval2 = new System.Windows.Forms.NumericUpDown();
			this.lblInterval3 = new System.Windows.Forms.Label();
			this.numHistoryInterval3 = new System.Windows.Forms.NumericUpDown();
			this.lblOpis1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval3)).BeginInit();
			this.grpInterval.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.lblOpis1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 448);
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 88);
			// 
			// grpInterval
			// 
			this.grpInterval.Controls.Add(this.numHistoryInterval3);
			this.grpInterval.Controls.Add(this.lblInterval3);
			this.grpInterval.Controls.Add(this.numHistoryInterval2);
			this.grpInterval.Controls.Add(this.lblInterval2);
			this.grpInterval.Controls.Add(this.numHistoryInterval1);
			this.grpInterval.Controls.Add(this.lblInterval1);
			this.grpInterval.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpInterval.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpInterval.Location = new System.Drawing.Point(4, 36);
			this.grpInterval.Name = "grpInterval";
			this.grpInterval.Size = new System.Drawing.Size(616, 134);
			this.grpInterval.TabIndex = 1;
			this.grpInterval.TabStop = false;
			this.grpInterval.Text = "History interval";
			// 
			// lblInterval1
			// 
			this.lblInterval1.Location = new System.Drawing.Point(16, 30);
			this.lblInterval1.Name = "lblInterval1";
			this.lblInterval1.Size = new System.Drawing.Size(200, 20);
			this.lblInterval1.TabIndex = 0;
			this.lblInterval1.Text = "Interval 1";
			// 
			// numHistoryInterval1
			// 
			this.numHistoryInterval1.Maximum = new System.Decimal(new int[] {999, 0, 0, 0});
			this.numHistoryInterval1.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.numHistoryInterval1.Location = new System.Drawing.Point(240, 26);
			this.numHistoryInterval1.Name = "numHistoryInterval1";
			this.numHistoryInterval1.Size = new System.Drawing.Size(80, 24);
			this.numHistoryInterval1.TabIndex = 1;
			// 
			// lblInterval2
			// 
			this.lblInterval2.Location = new System.Drawing.Point(16, 64);
			this.lblInterval2.Name = "lblInterval2";
			this.lblInterval2.Size = new System.Drawing.Size(200, 20);
			this.lblInterval2.TabIndex = 2;
			this.lblInterval2.Text = "Interval 2";
			// 
			// numHistoryInterval2
			// 
			this.numHistoryInterval2.Maximum = new System.Decimal(new int[] {999, 0, 0, 0});
			this.numHistoryInterval2.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.numHistoryInterval2.Location = new System.Drawing.Point(240, 60);
			this.numHistoryInterval2.Name = "numHistoryInterval2";
			this.numHistoryInterval2.Size = new System.Drawing.Size(80, 24);
			this.numHistoryInterval2.TabIndex = 3;
			// 
			// lblInterval3
			// 
			this.lblInterval3.Location = new System.Drawing.Point(16, 98);
			this.lblInterval3.Name = "lblInterval3";
			this.lblInterval3.Size = new System.Drawing.Size(200, 20);
			this.lblInterval3.TabIndex = 4;
			this.lblInterval3.Text = "Interval 3";
			// 
			// numHistoryInterval3
			// 
			this.numHistoryInterval3.Maximum = new System.Decimal(new int[] {999, 0, 0, 0});
			this.numHistoryInterval3.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.numHistoryInterval3.Location = new System.Drawing.Point(240, 94);
			this.numHistoryInterval3.Name = "numHistoryInterval3";
			this.numHistoryInterval3.Size = new System.Drawing.Size(80, 24);
			this.numHistoryInterval3.TabIndex = 5;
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
			this.lblOpis1.Text = "Tri intervala po kojima baza pjesama pokazuje koliko je davno pjesma zadnji put svirala.";
			// 
			// StarostPjesmeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.grpInterval);
			this.Name = "StarostPjesmeForm";
			this.Text = "Baza pjesama - Starost pjesme";
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.grpInterval, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval3)).EndInit();
			this.grpInterval.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Bind/Update Data
		public override void BindControls()
		{
			// Controls are numbered from 1 and settings from 0: numHistoryInterval1 holds
			// SongHistoryInterval0, numHistoryInterval2 holds SongHistoryInterval1 and
			// numHistoryInterval3 holds SongHistoryInterval2. A stored interval outside 1 to 999
			// cannot be shown as it is, since NumericUpDown refuses a Value outside its Minimum
			// and Maximum.
			this.numHistoryInterval1.DataBindings.Add(new Binding("Value", this.dsSettings, "SongHistory.SongHistoryInterval0"));
			this.numHistoryInterval2.DataBindings.Add(new Binding("Value", this.dsSettings, "SongHistory.SongHistoryInterval1"));
			this.numHistoryInterval3.DataBindings.Add(new Binding("Value", this.dsSettings, "SongHistory.SongHistoryInterval2"));
		}
		#endregion
	}
}
