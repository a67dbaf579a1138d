/*
 * Wraps a ListView in a bordered panel under a highlighted title label, and exposes the title,
 * columns, items and selected items to the form that hosts it. Selection changes go to a
 * ctlListOwner given through the constructor or SetCtrlOwner, so an owner must be in place before
 * the user can select in the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALTALOR
{
	public class ctlList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel2;
		private ctlListOwner controlOwner;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctlList(ctlListOwner owner)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			controlOwner = owner;
		}
		/// <summary>
		/// This constructor leaves controlOwner unset, so SetCtrlOwner has to supply one before any
		/// selection change reaches SelectedIndexChanged.
		/// </summary>
		public ctlList()
		{
			// This call is required by the Windows.Forms Designer.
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
			this.listView1 = new System.Windows.Forms.ListView();
			this.label4 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(0, 16);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(358, 266);
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.TabIndex = 2;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.SystemColors.Highlight;
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(358, 16);
			this.label4.TabIndex = 1;
			this.label4.Text = "Naslov liste";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.listView1,
																				 this.label4});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(360, 284);
			this.panel2.TabIndex = 6;
			// 
			// ctlList
			// 
			this.Controls.AddRange(	new System.Windows.Forms.Control[] {this.panel2});
			this.Name = "ctlList";
			this.Size = new System.Drawing.Size(360, 284);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The owner gets no sender or event data, so it has to query this control, for example
			// through SelectedItems, to learn what changed.
			controlOwner.SelectedIndexChanged();
		}

		public void SetCtrlOwner(ctlListOwner owner)
		{
			controlOwner = owner;
		}

		/// <summary>
		/// Naziv is the text of the title strip above the list.
		/// </summary>
		[Category("Appearance")]
		public string Naziv
		{
			get
			{
				return label4.Text;	
			}
			set
			{
				label4.Text = value;
			}
			
		}
		/// <summary>
		/// Content serialization makes the designer write out the columns added at design time
		/// instead of the collection reference.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		public System.Windows.Forms.ListView.ColumnHeaderCollection Columns
		{
			get
			{
				return listView1.Columns;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		public System.Windows.Forms.ListView.ListViewItemCollection Items
		{
			get
			{
				return listView1.Items;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		public System.Windows.Forms.ListView.SelectedListViewItemCollection SelectedItems
		{
			get
			{
				return listView1.SelectedItems;
			}
		}
	} //class ctlList
} //namespace ALTALOR
