using System.Windows.Forms;

namespace FenteLor
{
	/// <summary>
	/// Summary description for UserControl1.
	/// </summary>
	public partial class UserControl1 : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Empty placeholder control that holds only the designer's component container.
		/// </summary>
		public UserControl1()
		{
			components = null;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
