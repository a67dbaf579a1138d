/*
 * Two search-input controls share the IAttribSearchChild members SetFieldData, SearchParam and
 * Locked, and each turns its UI state into a parameter string and back. FieldPickerMultipleAS
 * lists an attribute's base values as checkboxes and encodes the checked ones as their IDs, with a
 * leading "@" when "Sve" is chosen. SetFieldData must fill it before SearchParam is assigned,
 * because the setter looks up list positions by ID. NumericRangeAS carries two free-text bounds as
 * "min,max".
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelveTro.UI
{
	/// <summary>
	/// Summary description for FieldPickerMultiple.
	/// </summary>
	public class FieldPickerMultipleAS : System.Windows.Forms.UserControl, IAttribSearchChild
	{
		private const int MaxHeight = 8;

		private System.Windows.Forms.CheckedListBox lbItems;
		private System.Windows.Forms.RadioButton rbSve;
		private System.Windows.Forms.RadioButton rbBiloKoja;
		/// <summary>
		/// Two-way lookup between list positions and BaseValueIDs, rebuilt together by
		/// SetFieldData: _itemIDs maps index to ID, and _IDsOfItems maps ID to index.
		/// </summary>
		Hashtable _itemIDs;
		Hashtable _IDsOfItems;

		bool _Locked;

		private System.ComponentModel.Container components = null;

		public FieldPickerMultipleAS()
		{
			InitializeComponent();

			_itemIDs = new Hashtable();
			_IDsOfItems = new Hashtable();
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
			this.lbItems = new System.Windows.Forms.CheckedListBox();
			this.rbSve = new System.Windows.Forms.RadioButton();
			this.rbBiloKoja = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// lbItems
			// 
			lbItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lbItems.CheckOnClick = true;
			lbItems.Location = new System.Drawing.Point(4, 24);
			lbItems.Name = "lbItems";
			lbItems.Size = new System.Drawing.Size(208, 122);
			lbItems.TabIndex = 2;
			// 
			// rbSve
			// 
			rbSve.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			rbSve.Location = new System.Drawing.Point(108, 0);
			rbSve.Name = "rbSve";
			rbSve.TabIndex = 1;
			rbSve.Text = "Sve";
			// 
			// rbBiloKoja
			// 
			rbBiloKoja.Checked = true;
			rbBiloKoja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			rbBiloKoja.Location = new System.Drawing.Point(4, 0);
			rbBiloKoja.Name = "rbBiloKoja";
			rbBiloKoja.TabIndex = 0;
			rbBiloKoja.TabStop = true;
			rbBiloKoja.Text = "Bilo koja";

			this.Controls.Add(this.lbItems);
			this.Controls.Add(this.rbSve);
			this.Controls.Add(this.rbBiloKoja);
			this.Name = "FieldPickerMultipleAS";
			this.Size = new System.Drawing.Size(216, 152);
			this.ResumeLayout(false);

		}
		#endregion

		public void SetFieldData(AttributeInfo.BASE_VALUESDataTable table, int AttributeID)
		{
			lbItems.Items.Clear();
			_itemIDs.Clear();
			_IDsOfItems.Clear();

			// Rows are filtered by AttributeID and sorted by TextVal, so list indices follow that
			// order; a repeated BaseValueID keeps only its last index in _IDsOfItems.
			foreach (AttributeInfo.BASE_VALUESRow TDR in table.Select("AttributeID=" + AttributeID.ToString(), "TextVal ASC"))
			{
				int itemNo = lbItems.Items.Add(TDR.TextVal);
				_itemIDs[itemNo] = TDR.BaseValueID;
				_IDsOfItems[TDR.BaseValueID] = itemNo;
			}

			// Lists with fewer than MaxHeight items shrink to fit, and longer ones keep the
			// designer height. For example, with ItemHeight 13 and 3 items the list is 45 high and
			// the control 73, where the extra 28 covers the radio-button row above it.
			if (lbItems.Items.Count < MaxHeight)
			{
				int h = lbItems.ItemHeight * lbItems.Items.Count + 6; // (2 : za border) + (4 : za neki padding)
				lbItems.Height = h;
				Size s = Size;
				s.Height = h + 28; // ukupna visina
				Size = s;
			}
		}

		public string SearchParam
		{
			get
			{
				string s = "";
				// For example, "Sve" checked with the entries for IDs 5 and 9 ticked gives "@5,9";
				// with nothing ticked the result is "@" or an empty string.
				if (rbSve.Checked)
				{
					s += "@";
				}
				foreach (int no in lbItems.CheckedIndices)
				{
					string l = _itemIDs[no].ToString() + ",";
					s += l;
				}
				// Drops the trailing comma left by the loop; a lone "@" is untouched.
				if ((s.Length > 0) && (s[s.Length-1] == ','))
				{
					s = s.Remove(s.Length - 1, 1);
				}
				return s;
			}
			set
			{
				if ((value.Length > 0) && (value[0] == '@'))
				{
					rbSve.Checked = true;
					value = value.Remove(0, 1);
				}
				else
				{
					rbBiloKoja.Checked = true;
				}
				string[] dodijeljeno = value.Split(',');
				// All boxes are cleared first, so the new value replaces the previous selection
				// rather than adding to it.
				for (int i = 0; i < lbItems.Items.Count; i++)
				{
					lbItems.SetItemChecked(i, false);
				}
				// An empty value splits into one empty element, so this check skips parsing it.
				if (value.Length > 0)
				{
					foreach (string st in dodijeljeno)
					{
						// Each part must parse as an integer and be an ID loaded by SetFieldData;
						// otherwise int.Parse throws, or casting the missing null entry to int
						// throws.
						lbItems.SetItemChecked((int)(_IDsOfItems[int.Parse(st)]), true);
					}
				}
			}
		}

		#region IAttribSearchChild Members

		public bool Locked
		{
			get
			{
				return _Locked;
			}
			set
			{
				// Locking disables the inputs but keeps their state, so SearchParam still reads
				// the current selection.
				rbBiloKoja.Enabled = !value;
				rbSve.Enabled = !value;
				lbItems.Enabled = !value;
				_Locked = value;
			}
		}

		#endregion
	}



	/// <summary>
	/// Summary description for NumericRange.
	/// </summary>
	public class NumericRangeAS : System.Windows.Forms.UserControl, IAttribSearchChild
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtMin;
		private System.Windows.Forms.TextBox txtMax;
		bool _Locked;

		private System.ComponentModel.Container components = null;

		public NumericRangeAS()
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtMin = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtMax = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			label1.Location = new System.Drawing.Point(4, 4);
			label1.Name = "label1";
			label1.Text = "Između:";
			label1.TabIndex = 0;
			label1.Size = new System.Drawing.Size(44, 16);
			// 
			// txtMin
			// 
			txtMin.Location = new System.Drawing.Point(52, 0);
			txtMin.Name = "txtMin";
			txtMin.TabIndex = 1;
			txtMin.Text = "";
			txtMin.Size = new System.Drawing.Size(56, 20);
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(112, 4);
			label2.Name = "label2";
			label2.Text = "i";
			label2.TabIndex = 2;
			label2.Size = new System.Drawing.Size(8, 16);
			// 
			// txtMax
			// 
			txtMax.Location = new System.Drawing.Point(124, 0);
			txtMax.Name = "txtMax";
			txtMax.TabIndex = 3;
			txtMax.Text = "";
			txtMax.Size = new System.Drawing.Size(56, 20);
			// 
			// NumericRangeAS
			// 
			this.Controls.Add(this.txtMax);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtMin);
			this.Controls.Add(this.label1);
			this.Name = "NumericRangeAS";
			this.Size = new System.Drawing.Size(184, 24);
			this.ResumeLayout(false);

		}
		#endregion

		public string SearchParam
		{
			get
			{
				// The bounds are joined without checks, so empty boxes give "," and non-numeric
				// text passes through.
				return txtMin.Text + "," + txtMax.Text;
			}
			set
			{
				// Splits at the first comma only, so "1,2,3" sets min to "1" and max to "2,3"; the
				// value must contain a comma, since s[1] is always read.
				string[] s = value.Split(new char[] { ',' }, 2);
				txtMin.Text = s[0];
				txtMax.Text = s[1];
			}
		}

		#region IAttribSearchChild Members

		public void SetFieldData(AttributeInfo.BASE_VALUESDataTable table, int AttributeID)
		{
		}

		public bool Locked
		{
			get
			{
				return _Locked;
			}
			set
			{
				txtMin.Enabled = !value;
				txtMax.Enabled = !value;
				label1.Enabled = !value;
				_Locked = value;
			}
		}

		#endregion
	}
}
