/*
 * Gives each module a component that the host reaches through a shared register. Constructing one
 * adds it to ModuleManager.GetRegister(), so ModuleManager.CompanyChanged fans a company ID out to
 * every controller's subscribers. It also holds the toolbar manager and relays tool clicks to
 * ToolClicked subscribers.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;


namespace Modules
{
	public class ModuleController : Component
	{
		// Company changed delegate and private instance.
		public delegate void OnCompanyChanged(int CompanyID);
		/// <summary>
		/// Backing delegate for CompanyChangedEvent. It is null until the first handler is added.
		/// </summary>
		private OnCompanyChanged o = null;

		// Constructor
		public ModuleController(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			// Both constructors register, so every instance is reached by
			// ModuleRegister.CompanyChanged, even one that is never used otherwise.
			RegisterController();
		}		

		public ModuleController()
		{
			InitializeComponent();
			RegisterController();
		}

		private void RegisterController() {
			ModuleRegister reg = ModuleManager.GetRegister();
			reg.Add(this);
		}

		#region Component Designer generated code

		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region CompanyChanged Event
		public event OnCompanyChanged CompanyChangedEvent {
			add { o += value; }
			remove { o -= value; }
		}
		
		/// <summary>
		/// ModuleRegister calls this for each registered controller. With no subscribers it does
		/// nothing.
		/// </summary>
		public void CompanyChanged(int CompanyID) {
			if (o != null) {
				o(CompanyID);
			}
		}
		#endregion

		#region Tools Property
		private UltraToolbarsManager _tools;
		/// <summary>
		/// Tools
		/// </summary>
		public UltraToolbarsManager Tools {
			get { return _tools; }
			set { _tools = value; }
		}
		#endregion
		
		#region ToolClicked Event
		public delegate void OnToolClicked(ToolClickEventArgs e);
		
		private OnToolClicked p;
		public event OnToolClicked ToolClicked {
			add { p += value; }
			remove { p -= value; }
		}
		
		/// <summary>
		/// Nothing in this class raises it. A caller passes the toolbar's click args here to reach
		/// the ToolClicked subscribers.
		/// </summary>
		public void RaiseToolClicked(ToolClickEventArgs e) {
			if (p != null) {
				p(e);
			}
		}
		#endregion
	}
}
