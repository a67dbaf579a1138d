/*
 * Shows the play list folder from dsSettings in a text box that formatPainter turns into a
 * directory picker. Like the other pages, it is bound on Load by the base page and written back by
 * the base UpdateData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.ControlPanel.Datoteke
{
	/// <summary>
	/// Datoteke - Direktoriji: the play list folder (FileLocations.PlayListDir).
	/// </summary>
	public class DirektorijiForm : PanelBaseForm
	{
		private System.Windows.Forms.GroupBox grpDirektoriji;
		private System.Windows.Forms.Label lblPlayListDir;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPlayListDir;
		private System.Windows.Forms.Label lblOpis1;
		private System.ComponentModel.IContainer components = null;

		public DirektorijiForm()
		{
			// The base constructor has already created dsSettings, formatPainter and
			// ultraGroupBox1, which InitializeComponent fills and uses.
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
			this.grpDirektoriji = new System.Windows.Forms.GroupBox();
			this.lblPlayListDir = new System.Windows.Forms.Label();
			this.txtPlayListDir = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblOpis1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPlayListDir)).BeginInit();
			this.grpDirektoriji.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.lblOpis1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 448);
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 88);
			// 
			// grpDirektoriji
			// 
			this.grpDirektoriji.Controls.Add(this.txtPlayListDir);
			this.grpDirektoriji.Controls.Add(this.lblPlayListDir);
			this.grpDirektoriji.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpDirektoriji.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpDirektoriji.Location = new System.Drawing.Point(4, 36);
			this.grpDirektoriji.Name = "grpDirektoriji";
			this.grpDirektoriji.Size = new System.Drawing.Size(616, 68);
			this.grpDirektoriji.TabIndex = 1;
			this.grpDirektoriji.TabStop = false;
			this.grpDirektoriji.Text = "Direktoriji";
			// 
			// lblPlayListDir
			// 
			this.lblPlayListDir.Location = new System.Drawing.Point(16, 30);
			this.lblPlayListDir.Name = "lblPlayListDir";
			this.lblPlayListDir.Size = new System.Drawing.Size(120, 20);
			this.lblPlayListDir.TabIndex = 0;
			this.lblPlayListDir.Text = "PlayList direktorij";
			// 
			// txtPlayListDir
			// 
			this.formatPainter.SetFormatType(this.txtPlayListDir, "DirectoryPicker");
			this.txtPlayListDir.Location = new System.Drawing.Point(140, 26);
			this.txtPlayListDir.Name = "txtPlayListDir";
			this.txtPlayListDir.Size = new System.Drawing.Size(460, 24);
			this.txtPlayListDir.TabIndex = 1;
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
			this.lblOpis1.Text = "Direktorij u koji BelveTro sprema playliste i iz kojeg ih otvara.";
			// 
			// DirektorijiForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.grpDirektoriji);
			this.Name = "DirektorijiForm";
			this.Text = "Datoteke - Direktoriji";
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.grpDirektoriji, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPlayListDir)).EndInit();
			this.grpDirektoriji.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Bind/Update Data
		public override void BindControls()
		{
			// A second call would add a second Text binding to the same box, which WinForms
			// rejects, so this relies on the base calling it once.
			this.txtPlayListDir.DataBindings.Add(new Binding("Text", this.dsSettings, "FileLocations.PlayListDir"));
		}
		#endregion
	}
}
