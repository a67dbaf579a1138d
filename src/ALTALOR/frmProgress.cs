using System.Windows.Forms;

namespace ALTALOR
{
	/// <summary>
	/// A small window with a message, shown while a longer job runs.
	/// </summary>
	public class frmProgress : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Label lblMessage;
		private System.ComponentModel.Container components = null;

		public frmProgress()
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
				if (components != null) 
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
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmProgress
			// 
			this.ClientSize = new System.Drawing.Size(260, 70);
			this.ControlBox = false;
			this.Controls.Add(this.lblMessage);
			this.Name = "frmProgress";
			this.ResumeLayout(false);

		}
		#endregion

		public string Message
		{
			set
			{
				lblMessage.Text = value;
				lblMessage.Refresh();
			}
		}
	}
}
