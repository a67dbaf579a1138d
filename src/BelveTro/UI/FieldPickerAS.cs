/*
 * Provides a single-choice lookup editor for AttribSearch that lists one attribute's BASE_VALUES
 * texts in a checked list. It reports the ticked entries as BaseValueIDs, prefixed with '!' when
 * rbNijednaOd is selected. SetFieldData must run before SearchParam is used, because it fills the
 * hashtables that map list index to BaseValueID and back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
namespace BelveTro.UI 
{
	public class FieldPickerAS : System.Windows.Forms.UserControl, BelveTro.UI.IAttribSearchChild
	{
		/// <summary>
		/// Lists with fewer items than this are shrunk to fit; longer lists keep the designer
		/// height.
		/// </summary>
		const int MaxHeight = 8; // pri toliko visine u bazi novi prozorchic otvori bez scroll bara

		private System.Windows.Forms.RadioButton rbJednaOd;
		private System.Windows.Forms.RadioButton rbNijednaOd;
		private System.Windows.Forms.CheckedListBox lbItems;
		/// <summary>
		/// _itemIDs maps list index to BaseValueID and _IDsOfItems maps BaseValueID back to list
		/// index.
		/// </summary>
		private Hashtable _itemIDs;
		private Hashtable _IDsOfItems;
		private bool _Locked;

		#region Kostur
		private System.ComponentModel.Container components = null;

		public FieldPickerAS()
		{
			InitializeComponent();
			_itemIDs = new Hashtable();
			_IDsOfItems = new Hashtable();
		}
		#endregion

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
		private void InitializeComponent()
		{
			this.rbJednaOd = new System.Windows.Forms.RadioButton();
			this.rbNijednaOd = new System.Windows.Forms.RadioButton();
			this.lbItems = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// rbJednaOd
			// 
			this.rbJednaOd.Checked = true;
			this.rbJednaOd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbJednaOd.Location = new System.Drawing.Point(4, 0);
			this.rbJednaOd.Name = "rbJednaOd";
			this.rbJednaOd.TabIndex = 0;
			this.rbJednaOd.TabStop = true;
			this.rbJednaOd.Text = "Jedna od";
			// 
			// rbNijednaOd
			// 
			this.rbNijednaOd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbNijednaOd.Location = new System.Drawing.Point(108, 0);
			this.rbNijednaOd.Name = "rbNijednaOd";
			this.rbNijednaOd.TabIndex = 1;
			this.rbNijednaOd.Text = "Niti jedna od";
			// 
			// lbItems
			// 
			this.lbItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbItems.CheckOnClick = true;
			this.lbItems.Location = new System.Drawing.Point(4, 24);
			this.lbItems.Name = "lbItems";
			this.lbItems.Size = new System.Drawing.Size(208, 122);
			this.lbItems.TabIndex = 2;
			// 
			// FieldPickerAS
			// 
			this.Controls.Add(this.lbItems);
			this.Controls.Add(this.rbNijednaOd);
			this.Controls.Add(this.rbJednaOd);
			this.Name = "FieldPickerAS";
			this.Size = new System.Drawing.Size(216, 152);
			this.ResumeLayout(false);

		}
		#endregion
		public void SetFieldData(AttributeInfo.BASE_VALUESDataTable table, int AttributeID)
		{
			lbItems.Items.Clear();
			_itemIDs.Clear();
            _IDsOfItems.Clear();
			// Sorted by TextVal so the stored indexes follow display order; e.g. a first item with
			// BaseValueID 17 gives _itemIDs[0]=17 and _IDsOfItems[17]=0.
			foreach (System.Data.DataRow r in table.Select("AttributeID=" + AttributeID.ToString(), "TextVal ASC")) {
				AttributeInfo.BASE_VALUESRow x = (AttributeInfo.BASE_VALUESRow)r;
				int index = lbItems.Items.Add(x.TextVal);
				_itemIDs[index] = x.BaseValueID;
				_IDsOfItems[x.BaseValueID] = index;				
			}
			if (lbItems.Items.Count < MaxHeight) {
				// E.g. 3 items of height 13 give a list height of 45 and a control height of 73.
				int Index = lbItems.ItemHeight * lbItems.Items.Count + 6;
				lbItems.Height = Index;
				System.Drawing.Size S = Size;
				S.Height = Index + 28;
				Size = S;
			}
		}
		public string SearchParam
		{
			// Writes '!' first when excluding, then the ticked IDs joined by commas; with
			// exclusion and nothing ticked the result is just "!".
			get {
				string sOut = "";
				if (rbNijednaOd.Checked) { sOut += "!"; }
				foreach (int index in lbItems.CheckedIndices) {
					sOut += _itemIDs[index].ToString() + ",";
				}
				if ((sOut.Length > 0) && (sOut[sOut.Length - 1] == ',')) {
					sOut = sOut.Remove(sOut.Length - 1, 1);
				}
				return sOut;
			}
			// Clears every tick, then ticks each listed ID through _IDsOfItems; an ID that
			// SetFieldData did not load makes the unboxing cast throw.
			set {
				if ((value.Length > 0) && (value[0] == '!')) {
					rbNijednaOd.Checked = true;
					value = value.Remove(0, 1);
				} else {
					rbJednaOd.Checked = true;
				}
				string s = value;
				string[] sarr = s.Split(',');
				int i;
				for (i = 0; i < lbItems.Items.Count; i++) {
					lbItems.SetItemChecked(i, false);
				}
				if (value.Length > 0) {
					foreach (string t in sarr) {
						lbItems.SetItemChecked((int)_IDsOfItems[int.Parse(t)], true);
					}
				}
			}
		}
		/// <summary>
		/// Disables or enables both radio buttons and the list together.
		/// </summary>
		public bool Locked {
			get { return _Locked; }
			set {
				rbJednaOd.Enabled = !value;
				rbNijednaOd.Enabled = !value;
				lbItems.Enabled = !value;
				_Locked = value;
			}
		}
	}
}
