namespace AtributControl
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;


	using BelveTro.XmlIme;

	/// <summary>
	/// Editor of one numeric attribute (not fixed, not multiple, AttrTypeID 0), kept in the song
	/// as a SimpleNumericAttribute.
	/// Inicijalne vrijednosti:
	///	label
	///		Text -> AttributeName
	///	labelHell
	///		Visible -> False
	///	textBox
	///		Text -> "" (the song has no value)
	/// </summary>
	public class SimpleNumericAttributeControl : System.Windows.Forms.UserControl
	{
		#region Controls
		private System.Windows.Forms.Label label;
		#endregion

		private int _attributeID;
		[DefaultValue(0)]
		public int AttributeID
		{
			get {return _attributeID;}
			set {_attributeID = value;}
		}

		/// <summary>
		/// The number in the box; an empty box or one that holds no number reads as 0.
		/// </summary>
		[Browsable(false)]
		public int Value
		{
			get
			{
				try
				{
					return System.Convert.ToInt32(textBox.Text);
				}
				catch
				{
					return 0;
				}
			}
			set {textBox.Text = value.ToString();}
		}

		System.Windows.Forms.Label labelHell;
		System.Windows.Forms.TextBox textBox;


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SimpleNumericAttributeControl()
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
			this.textBox = new System.Windows.Forms.TextBox();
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
			this.label.Text = "SimpleNumericAttributeControl";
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
			// textBox
			// 
			this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox.Location = new System.Drawing.Point(80, 0);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(176, 20);
			this.textBox.TabIndex = 3;
			this.textBox.Text = "";
			// 
			// SimpleNumericAttributeControl
			// 
			this.Controls.Add(this.textBox);
			this.Controls.Add(this.label);
			this.Controls.Add(this.labelHell);
			this.Name = "SimpleNumericAttributeControl";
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
			textBox.Visible = false;
		}
		private void ShowData()
		{
			labelHell.Visible = false;
			label.Visible = true;
			textBox.Visible = true;
		}
		#endregion

		public void LoadData(SongInfo songInfo, AttributeInfo attrInfo)
		{
			if(attrInfo.Attributes.FindByAttributeID(_attributeID)==null)
			{
				this.ShowLabelError("Atribut sa attributeID = " + _attributeID.ToString() + " ne postoji u bazi");
				return;
			}
			if(attrInfo.Attributes.FindByAttributeID(_attributeID).Fixed || attrInfo.Attributes.FindByAttributeID(_attributeID).Multiple || attrInfo.Attributes.FindByAttributeID(_attributeID).AttrTypeID != 0)
			{
				this.ShowLabelError("Krivi attributeID za ovu kontrolu");
				return;
			}

			label.Text = attrInfo.Attributes.FindByAttributeID(_attributeID).Name + ":";

			// A song without this attribute shows an empty box.
			textBox.Text = "";
			for (int i = 0; i < songInfo.AttributeValues.Count; i++)
			{
				if (songInfo.AttributeValues[i].GetType() == typeof(SimpleNumericAttribute)
					&& ((SimpleNumericAttribute)songInfo.AttributeValues[i]).ID == _attributeID)
				{
					textBox.Text = ((SimpleNumericAttribute)songInfo.AttributeValues[i]).Value.ToString();
					break;
				}
			}

			this.ShowData();
		}

		/// <summary>
		/// An existing value takes the number in the box (0 when it is emptied); a new attribute
		/// is added only when the box holds something.
		/// </summary>
		public void SaveData(ref SongInfo songInfo, AttributeInfo attrInfo)
		{
			bool postoji = false;

			for (int i = 0; i < songInfo.AttributeValues.Count; i++)
			{
				if (songInfo.AttributeValues[i].GetType() == typeof(SimpleNumericAttribute)
					&& ((SimpleNumericAttribute)songInfo.AttributeValues[i]).ID == _attributeID)
				{
					postoji = true;
					((SimpleNumericAttribute)songInfo.AttributeValues[i]).Value = Value;
					break;
				}
			}
			if (!postoji && textBox.Text.Length != 0)
			{
				SimpleNumericAttribute simn = new SimpleNumericAttribute();
				simn.AttributeName = attrInfo.Attributes.FindByAttributeID(_attributeID).Name;
				simn.ID = _attributeID;
				simn.Value = Value;
				songInfo.AttributeValues.Add(simn);
			}
		}
		#endregion
	}
}
