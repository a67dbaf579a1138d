using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.ControlPanel.FireLogMonitor
{
	/// <summary>
	/// Summary description for RdsForm.
	/// </summary>
	public class RdsForm : PanelBaseForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// This form adds nothing to PanelBaseForm except size, name and title. Components stays
		/// null, so Dispose only reaches the base.
		/// </summary>
		public RdsForm()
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
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(704, 468);
			this.Name = "RdsForm";
			this.Text = "RDS & Web - RDS";
		}
		#endregion

	}
}
