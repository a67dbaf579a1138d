// Stand-in for the Infragistics NetAdvantage WinForms library (namespace
// Infragistics.Win.UltraWinTabControl): the tab control, built on the Windows Forms TabControl,
// its tabs and tab pages. Written from the callers in this repository.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public enum UltraTabControlStyle
	{
		Flat,
		Office2000
	}

	public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);

	public class SelectedTabChangingEventArgs : CancelEventArgs
	{
		private UltraTab tab;

		internal SelectedTabChangingEventArgs(UltraTab tab)
		{
			this.tab = tab;
		}

		/// <summary>
		/// The tab about to be selected.
		/// </summary>
		public UltraTab Tab
		{
			get { return this.tab; }
		}
	}

	/// <summary>
	/// A tab: its key, caption and tag, and the page shown while it is selected.
	/// </summary>
	public class UltraTab
	{
		private string key = "";
		private string text = "";
		private object tag;
		private UltraTabPageControl tabPage;

		public string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value;
				if (this.tabPage != null)
					this.tabPage.Text = value;
			}
		}

		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		public UltraTabPageControl TabPage
		{
			get { return this.tabPage; }
			set
			{
				this.tabPage = value;
				if (value != null)
				{
					value.tab = this;
					value.Text = this.text;
				}
			}
		}
	}

	public class UltraTabsCollection : CollectionBase
	{
		private UltraTabControl owner;

		internal UltraTabsCollection(UltraTabControl owner)
		{
			this.owner = owner;
		}

		public UltraTab this[string key]
		{
			get
			{
				foreach (UltraTab tab in this.InnerList)
				{
					if (string.Compare(tab.Key, key, true) == 0)
						return tab;
				}
				throw new ArgumentException("Key not found: " + key, "key");
			}
		}

		public void AddRange(UltraTab[] tabs)
		{
			foreach (UltraTab tab in tabs)
				this.InnerList.Add(tab);
			this.owner.ArrangePages();
		}
	}

	/// <summary>
	/// The page of one tab.
	/// </summary>
	public class UltraTabPageControl : TabPage
	{
		internal UltraTab tab;

		public UltraTab Tab
		{
			get { return this.tab; }
		}
	}

	/// <summary>
	/// The page of controls shared by all tabs (the forms leave it empty).
	/// </summary>
	public class UltraTabSharedControlsPage : Panel
	{
	}

	/// <summary>
	/// A tab control whose tabs (UltraTab) each show their UltraTabPageControl; changing the
	/// selected tab raises SelectedTabChanging, which can cancel it.
	/// </summary>
	public class UltraTabControl : TabControl, ISupportInitialize
	{
		private UltraTabsCollection tabs;
		private UltraTabSharedControlsPage sharedControlsPage;
		private UltraTabControlStyle style;
		private bool selecting;

		public event SelectedTabChangingEventHandler SelectedTabChanging;

		public UltraTabControl()
		{
			this.tabs = new UltraTabsCollection(this);
		}

		/// <summary>
		/// Takes the tab pages (and keeps the shared page aside, as it is no tab).
		/// </summary>
		private class PageCollection : TabControl.ControlCollection
		{
			private UltraTabControl owner;

			internal PageCollection(UltraTabControl owner) : base(owner)
			{
				this.owner = owner;
			}

			public override void Add(Control value)
			{
				UltraTabSharedControlsPage shared = value as UltraTabSharedControlsPage;
				if (shared != null)
				{
					this.owner.sharedControlsPage = shared;
					return;
				}
				base.Add(value);
			}
		}

		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new PageCollection(this);
		}

		public UltraTabsCollection Tabs
		{
			get { return this.tabs; }
		}

		public UltraTabSharedControlsPage SharedControlsPage
		{
			get { return this.sharedControlsPage; }
			set { this.sharedControlsPage = value; }
		}

		public UltraTabControlStyle Style
		{
			get { return this.style; }
			set
			{
				this.style = value;
				this.Appearance = value == UltraTabControlStyle.Flat ? TabAppearance.FlatButtons : TabAppearance.Normal;
			}
		}

		public new UltraTab SelectedTab
		{
			get
			{
				UltraTabPageControl page = base.SelectedTab as UltraTabPageControl;
				return page == null ? null : page.Tab;
			}
			set
			{
				if (value == null || value.TabPage == null || value.TabPage == base.SelectedTab)
					return;
				if (this.RaiseChanging(value))
					return;
				this.selecting = true;
				try
				{
					base.SelectedTab = value.TabPage;
				}
				finally
				{
					this.selecting = false;
				}
			}
		}

		/// <summary>
		/// Raises SelectedTabChanging; true when a handler cancelled the change.
		/// </summary>
		private bool RaiseChanging(UltraTab tab)
		{
			if (this.SelectedTabChanging == null)
				return false;
			SelectedTabChangingEventArgs e = new SelectedTabChangingEventArgs(tab);
			this.SelectedTabChanging(this, e);
			return e.Cancel;
		}

		protected override void OnSelecting(TabControlCancelEventArgs e)
		{
			if (!this.selecting)
			{
				UltraTabPageControl page = e.TabPage as UltraTabPageControl;
				if (page != null && page.Tab != null && this.RaiseChanging(page.Tab))
					e.Cancel = true;
			}
			base.OnSelecting(e);
		}

		/// <summary>
		/// Puts the tab pages in the order of the tabs.
		/// </summary>
		internal void ArrangePages()
		{
			this.SuspendLayout();
			this.selecting = true;
			try
			{
				ArrayList pages = new ArrayList();
				foreach (UltraTab tab in this.tabs)
				{
					if (tab.TabPage != null)
						pages.Add(tab.TabPage);
				}
				this.TabPages.Clear();
				foreach (UltraTabPageControl page in pages)
					this.TabPages.Add(page);
			}
			finally
			{
				this.selecting = false;
				this.ResumeLayout();
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
