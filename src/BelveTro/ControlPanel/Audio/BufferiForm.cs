/*
 * Edits five audio buffer settings with two spin boxes and three drop-down lists. The lists take
 * their rows from tables of dsValues, showing the Text column and keeping the Value column.
 * BindControls ties all five controls to columns of the Audio table in dsSettings, so that table
 * must have these column names. ultraGroupBox1, dsValues and dsSettings are inherited from
 * PanelBaseForm, and this form only adds the two description labels to that group box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.ControlPanel.Audio
{
	/// <summary>
	/// Audio - Bufferi: the output buffers (Audio.BufferCount, OutputBufferSize) and the preload
	/// buffers (Audio.PreloadConcurrentCount, PreloadFileBufferSize, PreloadTotalBufferSize).
	/// </summary>
	public class BufferiForm : PanelBaseForm
	{
		private System.Windows.Forms.GroupBox grpBufferi;
		private System.Windows.Forms.Label lblBufferCount;
		/// <summary>
		/// Accepts 2 to 100, while numPreloadBuffers accepts 0 to 10 because its Minimum keeps the
		/// default.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numBuffers;
		private System.Windows.Forms.Label lblBufferSize;
		private System.Windows.Forms.ComboBox cmbBufferSize;
		private System.Windows.Forms.GroupBox grpPreload;
		private System.Windows.Forms.Label lblPreloadCount;
		private System.Windows.Forms.NumericUpDown numPreloadBuffers;
		private System.Windows.Forms.Label lblPreloadFileBufferSize;
		private System.Windows.Forms.ComboBox cmbPreloadFileBufferSize;
		private System.Windows.Forms.Label lblPreloadTotalBufferSize;
		private System.Windows.Forms.ComboBox cmbPreloadTotalBufferSize;
		private System.Windows.Forms.Label lblOpis1;
		private System.Windows.Forms.Label lblOpis2;
		private System.ComponentModel.IContainer components = null;

		public BufferiForm()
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
			this.grpBufferi = new System.Windows.Forms.GroupBox();
			this.lblBufferCount = new System.Windows.Forms.Label();
			this.numBuffers = new System.Windows.Forms.NumericUpDown();
			this.lblBufferSize = new System.Windows.Forms.Label();
			this.cmbBufferSize = new System.Windows.Forms.ComboBox();
			this.grpPreload = new System.Windows.Forms.GroupBox();
			this.lblPreloadCount = new System.Windows.Forms.Label();
			this.numPreloadBuffers = new System.Windows.Forms.NumericUpDown();
			this.lblPreloadFileBufferSize = new System.Windows.Forms.Label();
			this.cmbPreloadFileBufferSize = new System.Windows.Forms.ComboBox();
			this.lblPreloadTotalBufferSize = new System.Windows.Forms.Label();
			this.cmbPreloadTotalBufferSize = new System.Windows.Forms.ComboBox();
			this.lblOpis1 = new System.Windows.Forms.Label();
			this.lblOpis2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBuffers)).BeginInit();
			this.grpBufferi.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPreloadBuffers)).BeginInit();
			this.grpPreload.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.lblOpis2);
			this.ultraGroupBox1.Controls.Add(this.lblOpis1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 448);
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 88);
			// 
			// grpBufferi
			// 
			this.grpBufferi.Controls.Add(this.cmbBufferSize);
			this.grpBufferi.Controls.Add(this.lblBufferSize);
			this.grpBufferi.Controls.Add(this.numBuffers);
			this.grpBufferi.Controls.Add(this.lblBufferCount);
			this.grpBufferi.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpBufferi.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpBufferi.Location = new System.Drawing.Point(4, 36);
			this.grpBufferi.Name = "grpBufferi";
			this.grpBufferi.Size = new System.Drawing.Size(616, 100);
			this.grpBufferi.TabIndex = 1;
			this.grpBufferi.TabStop = false;
			this.grpBufferi.Text = "Bufferi";
			// 
			// lblBufferCount
			// 
			this.lblBufferCount.Location = new System.Drawing.Point(16, 30);
			this.lblBufferCount.Name = "lblBufferCount";
			this.lblBufferCount.Size = new System.Drawing.Size(200, 20);
			this.lblBufferCount.TabIndex = 0;
			this.lblBufferCount.Text = "Broj buffera";
			// 
			// numBuffers
			// 
			this.numBuffers.Maximum = new System.Decimal(new int[] {100, 0, 0, 0});
			this.numBuffers.Minimum = new System.Decimal(new int[] {2, 0, 0, 0});
			this.numBuffers.Location = new System.Drawing.Point(240, 26);
			this.numBuffers.Name = "numBuffers";
			this.numBuffers.Size = new System.Drawing.Size(80, 24);
			this.numBuffers.TabIndex = 1;
			// 
			// lblBufferSize
			// 
			this.lblBufferSize.Location = new System.Drawing.Point(16, 64);
			this.lblBufferSize.Name = "lblBufferSize";
			this.lblBufferSize.Size = new System.Drawing.Size(200, 20);
			this.lblBufferSize.TabIndex = 2;
			this.lblBufferSize.Text = "Veličina buffera";
			// 
			// cmbBufferSize
			// 
			this.cmbBufferSize.DataSource = this.dsValues.BufferSize;
			this.cmbBufferSize.DisplayMember = "Text";
			this.cmbBufferSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBufferSize.Location = new System.Drawing.Point(240, 60);
			this.cmbBufferSize.Name = "cmbBufferSize";
			this.cmbBufferSize.Size = new System.Drawing.Size(200, 24);
			this.cmbBufferSize.TabIndex = 3;
			this.cmbBufferSize.ValueMember = "Value";
			// 
			// grpPreload
			// 
			this.grpPreload.Controls.Add(this.cmbPreloadTotalBufferSize);
			this.grpPreload.Controls.Add(this.lblPreloadTotalBufferSize);
			this.grpPreload.Controls.Add(this.cmbPreloadFileBufferSize);
			this.grpPreload.Controls.Add(this.lblPreloadFileBufferSize);
			this.grpPreload.Controls.Add(this.numPreloadBuffers);
			this.grpPreload.Controls.Add(this.lblPreloadCount);
			this.grpPreload.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpPreload.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpPreload.Location = new System.Drawing.Point(4, 148);
			this.grpPreload.Name = "grpPreload";
			this.grpPreload.Size = new System.Drawing.Size(616, 134);
			this.grpPreload.TabIndex = 2;
			this.grpPreload.TabStop = false;
			this.grpPreload.Text = "Bufferi za preload";
			// 
			// lblPreloadCount
			// 
			this.lblPreloadCount.Location = new System.Drawing.Point(16, 30);
			this.lblPreloadCount.Name = "lblPreloadCount";
			this.lblPreloadCount.Size = new System.Drawing.Size(200, 20);
			this.lblPreloadCount.TabIndex = 0;
			this.lblPreloadCount.Text = "Broj buffera";
			// 
			// numPreloadBuffers
			// 
			this.numPreloadBuffers.Maximum = new System.Decimal(new int[] {10, 0, 0, 0});
			this.numPreloadBuffers.Location = new System.Drawing.Point(240, 26);
			this.numPreloadBuffers.Name = "numPreloadBuffers";
			this.numPreloadBuffers.Size = new System.Drawing.Size(80, 24);
			this.numPreloadBuffers.TabIndex = 1;
			// 
			// lblPreloadFileBufferSize
			// 
			this.lblPreloadFileBufferSize.Location = new System.Drawing.Point(16, 64);
			this.lblPreloadFileBufferSize.Name = "lblPreloadFileBufferSize";
			this.lblPreloadFileBufferSize.Size = new System.Drawing.Size(200, 20);
			this.lblPreloadFileBufferSize.TabIndex = 2;
			this.lblPreloadFileBufferSize.Text = "Veličina buffera za datoteke";
			// 
			// cmbPreloadFileBufferSize
			// 
			this.cmbPreloadFileBufferSize.DataSource = this.dsValues.PreloadFileBufferSize;
			this.cmbPreloadFileBufferSize.DisplayMember = "Text";
			this.cmbPreloadFileBufferSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPreloadFileBufferSize.Location = new System.Drawing.Point(240, 60);
			this.cmbPreloadFileBufferSize.Name = "cmbPreloadFileBufferSize";
			this.cmbPreloadFileBufferSize.Size = new System.Drawing.Size(200, 24);
			this.cmbPreloadFileBufferSize.TabIndex = 3;
			this.cmbPreloadFileBufferSize.ValueMember = "Value";
			// 
			// lblPreloadTotalBufferSize
			// 
			this.lblPreloadTotalBufferSize.Location = new System.Drawing.Point(16, 98);
			this.lblPreloadTotalBufferSize.Name = "lblPreloadTotalBufferSize";
			this.lblPreloadTotalBufferSize.Size = new System.Drawing.Size(200, 20);
			this.lblPreloadTotalBufferSize.TabIndex = 4;
			this.lblPreloadTotalBufferSize.Text = "Ukupna veličina buffera";
			// 
			// cmbPreloadTotalBufferSize
			// 
			this.cmbPreloadTotalBufferSize.DataSource = this.dsValues.PreloadTotalBufferSize;
			this.cmbPreloadTotalBufferSize.DisplayMember = "Text";
			this.cmbPreloadTotalBufferSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPreloadTotalBufferSize.Location = new System.Drawing.Point(240, 94);
			this.cmbPreloadTotalBufferSize.Name = "cmbPreloadTotalBufferSize";
			this.cmbPreloadTotalBufferSize.Size = new System.Drawing.Size(200, 24);
			this.cmbPreloadTotalBufferSize.TabIndex = 5;
			this.cmbPreloadTotalBufferSize.ValueMember = "Value";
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
			this.lblOpis1.Text = "Bufferi određuju koliko se zvuka unaprijed priprema za audio uređaj.";
			// 
			// lblOpis2
			// 
			this.lblOpis2.BackColor = System.Drawing.Color.Transparent;
			this.lblOpis2.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblOpis2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.lblOpis2.Location = new System.Drawing.Point(8, 44);
			this.lblOpis2.Name = "lblOpis2";
			this.lblOpis2.Size = new System.Drawing.Size(600, 20);
			this.lblOpis2.TabIndex = 1;
			this.lblOpis2.Text = "Bufferi za preload drže datoteke koje će uskoro svirati učitane u memoriju.";
			// 
			// BufferiForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.grpPreload);
			this.Controls.Add(this.grpBufferi);
			this.Name = "BufferiForm";
			this.Text = "Audio - Bufferi";
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.grpBufferi, 0);
			this.Controls.SetChildIndex(this.grpPreload, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBuffers)).EndInit();
			this.grpBufferi.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numPreloadBuffers)).EndInit();
			this.grpPreload.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Bind/Update Data
		/// <summary>
		/// Each call adds new bindings, so it should run only once per form, since WinForms throws
		/// when a second binding targets the same property of a control.
		/// </summary>
		public override void BindControls()
		{
			this.numBuffers.DataBindings.Add(new Binding("Value", this.dsSettings, "Audio.BufferCount"));
			// SelectedValue is bound, so the setting holds the Value of the chosen row, not its
			// Text.
			this.cmbBufferSize.DataBindings.Add(new Binding("SelectedValue", this.dsSettings, "Audio.OutputBufferSize"));
			this.numPreloadBuffers.DataBindings.Add(new Binding("Value", this.dsSettings, "Audio.PreloadConcurrentCount"));
			this.cmbPreloadFileBufferSize.DataBindings.Add(new Binding("SelectedValue", this.dsSettings, "Audio.PreloadFileBufferSize"));
			this.cmbPreloadTotalBufferSize.DataBindings.Add(new Binding("SelectedValue", this.dsSettings, "Audio.PreloadTotalBufferSize"));
		}
		#endregion
	}
}
