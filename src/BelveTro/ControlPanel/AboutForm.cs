/*
 * Fills its labels from the assembly's attributes when the form loads, so the labels stay empty in
 * the designer and until Load runs. AboutForm_Load creates one AssemblyInfo and copies six of its
 * values into the labels. The single OK button is both AcceptButton and CancelButton, so Enter and
 * Escape both close the dialog with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.ControlPanel
{
	/// <summary>
	/// The about box (Ctrl+Alt+F1 in the Control Panel): the program's name, version,
	/// description, company, product and copyright, read by AssemblyInfo from the assembly's
	/// attributes.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Button btnOK;
		private System.ComponentModel.Container components = null;

		public AboutForm()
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblCompany = new System.Windows.Forms.Label();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Myriad Web", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(336, 24);
			this.lblTitle.TabIndex = 0;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(12, 40);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(336, 18);
			this.lblVersion.TabIndex = 1;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(12, 62);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(336, 36);
			this.lblDescription.TabIndex = 2;
			// 
			// lblCompany
			// 
			this.lblCompany.Location = new System.Drawing.Point(12, 102);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(336, 18);
			this.lblCompany.TabIndex = 3;
			// 
			// lblProduct
			// 
			this.lblProduct.Location = new System.Drawing.Point(12, 124);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(336, 18);
			this.lblProduct.TabIndex = 6;
			// 
			// lblCopyright
			// 
			this.lblCopyright.Location = new System.Drawing.Point(12, 146);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(336, 18);
			this.lblCopyright.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(273, 174);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(360, 210);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblCompany);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "O programu";
			this.Load += new System.EventHandler(this.AboutForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void AboutForm_Load(object sender, System.EventArgs e)
		{
			AssemblyInfo info = new AssemblyInfo();
			this.lblTitle.Text = info.Title;
			this.lblVersion.Text = "Verzija " + info.Version;
			this.lblDescription.Text = info.Description;
			this.lblCompany.Text = "Tvrtka: " + info.Company;
			this.lblProduct.Text = "Proizvod: " + info.Product;
			this.lblCopyright.Text = "Autorska prava: " + info.Copyright;
		}
	}
}
