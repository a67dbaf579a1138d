/*
 * Lets the user pick one value for a song's single text attribute from a dropdown of that
 * attribute's predefined values. LoadData checks the attribute chosen by AttributeID, captions the
 * control with its name, fills the dropdown and selects the song's current value. SaveData writes
 * the dropdown text back to the matching SimpleTextAttribute or appends a new one. When a check
 * fails, the error label replaces the caption and dropdown.
 */
namespace AtributControl
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;


	using BelveTro.XmlIme;

	/// <summary>
	/// Inicijalne vrijednosti:
	///	label
	///		Text -> AttributeName
	///	labelHell
	///		Visible -> False
	///	comboBox
	///		DropDownStyle -> DropDownList
	///		 
	/// </summary>
	public class FixedTextAttributeControl : System.Windows.Forms.UserControl
	{
		#region Controls
		private System.Windows.Forms.Label label;
		#endregion

		/// <summary>
		/// Picks both the attribute definition and the song's SimpleTextAttribute this control
		/// edits, so set it before LoadData.
		/// </summary>
		private int _attributeID;
		[DefaultValue(0)]
		public int AttributeID
		{
			get {return _attributeID;}
			set {_attributeID = value;}
		}

		System.Windows.Forms.Label labelHell;
		System.Windows.Forms.ComboBox comboBox;


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FixedTextAttributeControl()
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
				if (components != null) 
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
			this.label = new System.Windows.Forms.Label();
			this.labelHell = new System.Windows.Forms.Label();
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label.Location = new System.Drawing.Point(0, 0);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(80, 16);
			this.label.TabIndex = 0;
			this.label.Text = "FixedTextAttributeControl";
			// 
			// labelHell
			// 
			this.labelHell.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.labelHell.Location = new System.Drawing.Point(0, 0);
			this.labelHell.Name = "labelHell";
			this.labelHell.Size = new System.Drawing.Size(248, 16);
			this.labelHell.TabIndex = 2;
			this.labelHell.Visible = false;
			// 
			// comboBox
			// 
			this.comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.Location = new System.Drawing.Point(80, 0);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(176, 21);
			this.comboBox.TabIndex = 3;
			// 
			// FixedTextAttributeControl
			// 
			this.Controls.Add(this.comboBox);
			this.Controls.Add(this.label);
			this.Controls.Add(this.labelHell);
			this.Name = "FixedTextAttributeControl";
			this.Size = new System.Drawing.Size(256, 24);
			this.ResumeLayout(false);

		}
		#endregion

		#region ImePjesme contract

		#region Private
		
		private void ShowLabelError(string s)
		{
			labelHell.Visible = true;
			labelHell.Text = s;
			label.Visible = false;
			comboBox.Visible = false;
		}
		private void ShowData()
		{
			labelHell.Visible = false;
			label.Visible = true;
			comboBox.Visible = true;
		}
		#endregion

		public void LoadData(SongInfo songInfo, AttributeInfo attrInfo)
		{
			if(attrInfo.Attributes.FindByAttributeID(_attributeID)==null)
			{
				this.ShowLabelError("Atribut sa attributeID = " + _attributeID.ToString() + " ne postoji u bazi");
				return;
			}
			// The error is shown only when the attribute is not fixed, is multiple and its type ID
			// is not 1.
			if(!attrInfo.Attributes.FindByAttributeID(_attributeID).Fixed && attrInfo.Attributes.FindByAttributeID(_attributeID).Multiple && attrInfo.Attributes.FindByAttributeID(_attributeID).AttrTypeID != 1)
			{
				this.ShowLabelError("Krivi attributeID za ovu kontrolu");
				return;
			}

			label.Text = attrInfo.Attributes.FindByAttributeID(_attributeID).Name + ":";

			// The list is cleared first so a repeated LoadData does not duplicate items.
			comboBox.Items.Clear();
			foreach(AttributeInfo.BaseValuesRow row in
					attrInfo.Attributes.FindByAttributeID(_attributeID).GetBaseValuesRows())
			{
				comboBox.Items.Add(row.TextVal);
			}
			
			for (int i = 0; i < songInfo.AttributeValues.Count; i++)
			{
				if (songInfo.AttributeValues[i].GetType() == typeof(SimpleTextAttribute)
					&& ((SimpleTextAttribute)songInfo.AttributeValues[i]).ID == _attributeID)
				{
					// If the stored value is not among the base values, FindStringExact returns -1
					// and the selection is cleared.
					comboBox.SelectedIndex = comboBox.FindStringExact(((SimpleTextAttribute)songInfo.AttributeValues[i]).Value);
					break;
				}
			}

			this.ShowData();

		}
		public void SaveData(ref SongInfo songInfo, AttributeInfo _attrInfo)
		{
			bool postoji = false;

			for (int i = 0; i < songInfo.AttributeValues.Count; i++)
			{
				if (songInfo.AttributeValues[i].GetType() == typeof(SimpleTextAttribute)
					&& ((SimpleTextAttribute)songInfo.AttributeValues[i]).ID == _attributeID)
				{
					postoji = true;
					((SimpleTextAttribute)songInfo.AttributeValues[i]).Value = comboBox.Text;
					break;
				}
			}
			// A new entry is added only for a non-empty choice, so an unloaded or unselected
			// control adds nothing.
			if (!postoji && comboBox.Text.Length != 0)
			{
				SimpleTextAttribute simt=new SimpleTextAttribute();
				simt.AttributeName = _attrInfo.Attributes.FindByAttributeID(_attributeID)["Name"].ToString();
				simt.ID = _attributeID;
				simt.Value = comboBox.Text;
				songInfo.AttributeValues.Add(simt);
			}
		}
		#endregion
	}
}
