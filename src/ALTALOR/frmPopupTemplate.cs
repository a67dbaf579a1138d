namespace ALTALOR
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for frmPopupTemplate.
	/// </summary>
	public class frmPopupTemplate : System.Windows.Forms.Form
	{
		/// <summary>
		/// This form adds no designer components, so components stays null and Dispose only
		/// releases the base form.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Fixed-size popup without minimize or maximize box or taskbar entry, centred on screen.
		/// </summary>
		public frmPopupTemplate()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPopupTemplate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmPopupTemplate";
		}
		#endregion
	}
}
