/*
 * Shows the path of the BelveTro database file from dsSettings in a file-picker text box, with a
 * red warning under it while the database is marked invalid. The base page calls BindControls on
 * Load, before any Load handler runs. The base UpdateData then writes a typed path into
 * dsSettings, because a bound value otherwise reaches the row only when the box loses focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.ControlPanel.Datoteke
{
	/// <summary>
	/// Datoteke - Baza podataka: the database file (FileLocations.BelveTroDb). ControlPanelMainForm
	/// sets DBValid before the page is shown; a new path is saved and the program closes, so that
	/// the next start reads the categories from the new database.
	/// </summary>
	public class BazaPodatakaForm : PanelBaseForm
	{
		private System.Windows.Forms.GroupBox grpBaza;
		private System.Windows.Forms.Label lblBaza;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBelveTroDB;
		private System.Windows.Forms.Label lblNeispravna;
		private System.Windows.Forms.Label lblOpis1;
		private System.Windows.Forms.Label lblOpis2;
		/// <summary>
		/// This is not the base page's private container. It stays null here, so Dispose skips it
		/// and leaves the releasing to base.Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public BazaPodatakaForm()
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
			this.grpBaza = new System.Windows.Forms.GroupBox();
			this.lblBaza = new System.Windows.Forms.Label();
			this.txtBelveTroDB = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblNeispravna = new System.Windows.Forms.Label();
			this.lblOpis1 = new System.Windows.Forms.Label();
			this.lblOpis2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBelveTroDB)).BeginInit();
			this.grpBaza.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.lblOpis2);
			this.ultraGroupBox1.Controls.Add(this.lblOpis1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 448);
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 88);
			// 
			// grpBaza
			// 
			this.grpBaza.Controls.Add(this.lblNeispravna);
			this.grpBaza.Controls.Add(this.txtBelveTroDB);
			this.grpBaza.Controls.Add(this.lblBaza);
			this.grpBaza.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpBaza.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grpBaza.Location = new System.Drawing.Point(4, 36);
			this.grpBaza.Name = "grpBaza";
			this.grpBaza.Size = new System.Drawing.Size(616, 96);
			this.grpBaza.TabIndex = 1;
			this.grpBaza.TabStop = false;
			this.grpBaza.Text = "Baza podataka";
			// 
			// lblBaza
			// 
			this.lblBaza.Location = new System.Drawing.Point(16, 30);
			this.lblBaza.Name = "lblBaza";
			this.lblBaza.Size = new System.Drawing.Size(120, 20);
			this.lblBaza.TabIndex = 0;
			this.lblBaza.Text = "BelveTro baza";
			// 
			// txtBelveTroDB
			// 
			this.formatPainter.SetFormatType(this.txtBelveTroDB, "FilePicker");
			this.txtBelveTroDB.Location = new System.Drawing.Point(140, 26);
			this.txtBelveTroDB.Name = "txtBelveTroDB";
			this.txtBelveTroDB.Size = new System.Drawing.Size(460, 24);
			this.txtBelveTroDB.TabIndex = 1;
			// 
			// lblNeispravna
			// 
			this.lblNeispravna.ForeColor = System.Drawing.Color.Red;
			this.lblNeispravna.Location = new System.Drawing.Point(16, 64);
			this.lblNeispravna.Name = "lblNeispravna";
			this.lblNeispravna.Size = new System.Drawing.Size(584, 20);
			this.lblNeispravna.TabIndex = 2;
			this.lblNeispravna.Text = "Lokacija baze nije ispravna, ili je baza oštećena. Odaberite ispravnu bazu.";
			this.lblNeispravna.Visible = false;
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
			this.lblOpis1.Text = "Baza podataka pjesama (datoteka BelveTro.mdb) iz koje BelveTro čita pjesme i kategorije.";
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
			this.lblOpis2.Text = "Kad promijenite bazu, Control Panel sprema postavke i zatvara se; pokrenite ga ponovo.";
			// 
			// BazaPodatakaForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.grpBaza);
			this.Name = "BazaPodatakaForm";
			this.Text = "Datoteke - Baza podataka";
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.grpBaza, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBelveTroDB)).EndInit();
			this.grpBaza.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Bind/Update Data
		public override void BindControls()
		{
			this.txtBelveTroDB.DataBindings.Add(new Binding("Text", this.dsSettings, "FileLocations.BelveTroDb"));
		}

		/// <summary>
		/// False when the database named by the settings did not load: the page then says so.
		/// </summary>
		public bool DBValid
		{
			// Write-only. Setting false shows lblNeispravna and setting true hides it; the label
			// starts hidden, so a page whose DBValid is never set shows no warning.
			set { this.lblNeispravna.Visible = !value; }
		}
		#endregion
	}
}
