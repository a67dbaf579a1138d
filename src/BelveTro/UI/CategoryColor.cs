using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.UI
{
	/// <summary>
	/// The categories shown in one playlist colour. Item is the category chosen in the list of
	/// unassigned categories; "Dodaj" takes it into this colour and "Vrati" gives the chosen
	/// one back. Items holds the colour's categories joined by '|'. OnItemsChanged tells the
	/// owner which way a category went, so it can keep its unassigned list in step.
	/// </summary>
	public class CategoryColor : System.Windows.Forms.UserControl
	{
		public enum Action
		{
			/// <summary>The category left the unassigned list for this colour.</summary>
			CategoryRemoved,
			/// <summary>The category went back to the unassigned list.</summary>
			CategoryReturned
		}

		public delegate void ItemsChanged(string item, Action action);

		public event ItemsChanged OnItemsChanged;

		private System.Windows.Forms.ListBox lstItems;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnReturn;
		private string _item = "";
		private System.ComponentModel.Container components = null;

		public CategoryColor()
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstItems = new System.Windows.Forms.ListBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnReturn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstItems
			// 
			this.lstItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstItems.IntegralHeight = false;
			this.lstItems.Location = new System.Drawing.Point(2, 0);
			this.lstItems.Name = "lstItems";
			this.lstItems.Size = new System.Drawing.Size(128, 118);
			this.lstItems.TabIndex = 0;
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAdd.Location = new System.Drawing.Point(2, 122);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(62, 22);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "Dodaj";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnReturn
			// 
			this.btnReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnReturn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnReturn.Location = new System.Drawing.Point(68, 122);
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.Size = new System.Drawing.Size(62, 22);
			this.btnReturn.TabIndex = 2;
			this.btnReturn.Text = "Vrati";
			this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
			// 
			// CategoryColor
			// 
			this.Controls.Add(this.btnReturn);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lstItems);
			this.Name = "CategoryColor";
			this.Size = new System.Drawing.Size(132, 148);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The category chosen in the unassigned list, "" when none is.
		/// </summary>
		public string Item
		{
			get { return this._item; }
			set { this._item = value; }
		}

		/// <summary>
		/// This colour's categories joined by '|'.
		/// </summary>
		public string Items
		{
			get
			{
				string[] names = new string[this.lstItems.Items.Count];
				for(int i = 0; i < names.Length; i++)
				{
					names[i] = this.lstItems.Items[i].ToString();
				}
				return string.Join("|", names);
			}
			set
			{
				this.lstItems.Items.Clear();
				foreach(string name in value.Split('|'))
				{
					if(name != "")
						this.lstItems.Items.Add(name);
				}
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if(this._item == "")
				return;

			string item = this._item;
			this.lstItems.Items.Add(item);
			if(this.OnItemsChanged != null)
				this.OnItemsChanged(item, Action.CategoryRemoved);
		}

		private void btnReturn_Click(object sender, System.EventArgs e)
		{
			if(this.lstItems.SelectedItem == null)
				return;

			string item = this.lstItems.SelectedItem.ToString();
			this.lstItems.Items.Remove(item);
			if(this.OnItemsChanged != null)
				this.OnItemsChanged(item, Action.CategoryReturned);
		}
	}
}
