/*
 * Edits a song's multi-valued text attribute as a list of rows, where each row is picked from the
 * attribute's predefined values. LoadData checks the attribute chosen by AttributeID and builds a
 * one-column DataTable bound to the grid. It then fills the column's dropdown and copies in the
 * song's current values. SaveData writes the distinct non-empty rows back into the song. If
 * LoadData's checks fail, the error label replaces the grid and delete button. The grid handlers
 * keep the cursor on the new-record row, so each pick adds a row.
 */
namespace AtributControl
{
	using System;
	using System.Data;

	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using BelveTro.XmlIme;

	/// <summary>
	/// Inicijalne vrijednosti:
	/// gridLista 
	///		AllowDelete -> True
	///		AutoEdit    -> True
	///		AllowAddNew -> True
	///		ColumnHeaders -> False
	///		DesignTimeLayout ->
	///			<GridEXLayoutData>
	///				<RootTable>
	///					<AllowAddNew>True</AllowAddNew>
	///					<AllowDelete>True</AllowDelete>
	///					<AllowEdit>True</AllowEdit>
	///					<ColumnHeaders>False</ColumnHeaders>
	///					<Columns Collection="true">
	///						<Column0 ID="TextVal">
	///							<DataMember>TextVal</DataMember>
	///							<DefaultGroupInterval></DefaultGroupInterval>
	///							<EditTarget></EditTarget>
	///							<EditType></EditType>
	///							<Key></Key>
	///							<Position></Position>
	///							<CompareTarget></CompareTarget>
	///							<Width></Width>
	///							<HasValueList>True</HasValueList>
	///						</Column0>
	///					</Columns>
	///					<GroupCondition ID="" />
	///				</RootTable>
	///			</GridEXLayoutData>
	/// 
	/// labelHell
	///		Visible -> False
	/// 
	/// 
	/// </summary>
	public class FixedMultipleTextAttributeControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the grid's rows. It stays null until LoadData passes both checks, and SaveData
		/// uses that to skip saving.
		/// </summary>
		private DataTable _dtable;
		/// <summary>
		/// Picks both the attribute definition and the song's ComplexTextAttribute this control
		/// edits, so set it before LoadData.
		/// </summary>
		private int _attributeID;
		[DefaultValue(0)]
		public int AttributeID
		{
			get {return _attributeID;}
			set {_attributeID = value;}
		}


		#region Controls

		System.Windows.Forms.Label labelHell;
		System.Windows.Forms.Button obrisi;
		Janus.Windows.GridEX.GridEX gridLista;
		#endregion
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FixedMultipleTextAttributeControl()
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
			Janus.Windows.GridEX.GridEXLayout gridLista_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			this.gridLista = new Janus.Windows.GridEX.GridEX();
			this.labelHell = new System.Windows.Forms.Label();
			this.obrisi = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gridLista)).BeginInit();
			this.SuspendLayout();
			// 
			// gridLista
			// 
			this.gridLista.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.gridLista.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.gridLista.AutoEdit = true;
			this.gridLista.ColumnAutoResize = true;
			gridLista_DesignTimeLayout.LayoutString = @"<GridEXLayoutData><RootTable><AllowAddNew>True</AllowAddNew><AllowDelete>True</AllowDelete><AllowEdit>True</AllowEdit><ColumnHeaders>False</ColumnHeaders><Columns Collection=""true""><Column0 ID=""TextVal""><DataMember>TextVal</DataMember><DefaultGroupInterval>Text</DefaultGroupInterval><EditTarget>Text</EditTarget><EditType>DropDownList</EditType><Key>TextVal</Key><Position>0</Position><CompareTarget>Text</CompareTarget><Width>97</Width><HasValueList>True</HasValueList></Column0></Columns><GroupCondition ID="""" /></RootTable></GridEXLayoutData>";
			this.gridLista.DesignTimeLayout = gridLista_DesignTimeLayout;
			this.gridLista.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.gridLista.FocusStyle = Janus.Windows.GridEX.FocusStyle.Default;
			this.gridLista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.gridLista.GroupByBoxVisible = false;
			this.gridLista.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.gridLista.Location = new System.Drawing.Point(8, 0);
			this.gridLista.Name = "gridLista";
			this.gridLista.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.gridLista.Size = new System.Drawing.Size(136, 80);
			this.gridLista.TabIndex = 0;
			this.gridLista.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.NextControl;
			this.gridLista.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridLista_CellValueChanged);
			this.gridLista.Leave += new System.EventHandler(this.gridLista_Leave);
			this.gridLista.DropDownHide += new Janus.Windows.GridEX.DropDownHideEventHandler(this.gridLista_DropDownHide);
			this.gridLista.Enter += new System.EventHandler(this.gridLista_Enter);
			// 
			// labelHell
			// 
			this.labelHell.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.labelHell.Location = new System.Drawing.Point(8, 0);
			this.labelHell.Name = "labelHell";
			this.labelHell.Size = new System.Drawing.Size(136, 116);
			this.labelHell.TabIndex = 1;
			this.labelHell.Visible = false;
			// 
			// obrisi
			// 
			this.obrisi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.obrisi.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.obrisi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.obrisi.Location = new System.Drawing.Point(88, 84);
			this.obrisi.Name = "obrisi";
			this.obrisi.Size = new System.Drawing.Size(56, 24);
			this.obrisi.TabIndex = 3;
			this.obrisi.Text = "Obriši";
			this.obrisi.Click += new System.EventHandler(this.minus_Click);
			// 
			// FixedMultipleTextAttributeControl
			// 
			this.Controls.Add(this.obrisi);
			this.Controls.Add(this.gridLista);
			this.Controls.Add(this.labelHell);
			this.Name = "FixedMultipleTextAttributeControl";
			this.Size = new System.Drawing.Size(152, 116);
			((System.ComponentModel.ISupportInitialize)(this.gridLista)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region ImePjesme contract

		#region Private
		/// <summary>
		/// The error label sits where the grid is, so the grid and button are hidden while it
		/// shows; ShowData reverses this.
		/// </summary>
		private void ShowLabelError(string s)
		{
			labelHell.Text = s;
			labelHell.Visible = true;
			gridLista.Visible = false;
			obrisi.Visible = false;
		}
		private void ShowData()
		{
			labelHell.Visible = false;
			gridLista.Visible = true;
			obrisi.Visible = true;
		}
		#endregion

		public void LoadData(SongInfo songInfo, AttributeInfo attrInfo)
		{
			if(attrInfo.Attributes.FindByAttributeID(_attributeID)==null)
			{
				this.ShowLabelError("Atribut sa attributeID = " + _attributeID.ToString() + " ne postoji u bazi");
				return;
			}
			// The error is shown only when the attribute is neither fixed nor multiple and its
			// type ID is not 1; any one of those lets it through.
			if(!attrInfo.Attributes.FindByAttributeID(_attributeID).Fixed && !attrInfo.Attributes.FindByAttributeID(_attributeID).Multiple && attrInfo.Attributes.FindByAttributeID(_attributeID).AttrTypeID != 1)
			{
				this.ShowLabelError("Krivi attributeID za ovu kontrolu");
				return;
			}

			_dtable = new DataTable("atributi");
			_dtable.Columns.AddRange(new System.Data.DataColumn[1] {new DataColumn("Vrijednosti", typeof(System.String))});
			
			gridLista.SetDataBinding(_dtable, "");
			// RetrieveStructure creates the grid column from the table, so the column settings
			// below must follow it.
			gridLista.RetrieveStructure();

			gridLista.RootTable.Columns[0].HasValueList = true;
			gridLista.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;           
			gridLista.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
			gridLista.AutoEdit = true;
			gridLista.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			gridLista.RootTable.Columns[0].EditType = Janus.Windows.GridEX.EditType.DropDownList;
			gridLista.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;

			AttributeInfo lista = new AttributeInfo();
			Janus.Windows.GridEX.GridEXValueListItemCollection lst =
				gridLista.RootTable.Columns[0].ValueList;
			// Each base value is both the stored value and the displayed text of a dropdown item,
			// so the saved string is exactly the base value text.
			foreach(AttributeInfo.BaseValuesRow row in
					attrInfo.Attributes.FindByAttributeID(_attributeID).GetBaseValuesRows())
			{
				lst.Add(new Janus.Windows.GridEX.GridEXValueListItem(
					row.TextVal, row.TextVal));
				
			}
			lst.Sort();
			
			for (int i = 0; i < songInfo.AttributeValues.Count; i++)
			{
				// The type comparison is exact, so subclasses do not match, and only the first
				// matching entry is loaded.
				if (songInfo.AttributeValues[i].GetType() == typeof(ComplexTextAttribute)
					&& ((ComplexTextAttribute)songInfo.AttributeValues[i]).ID == _attributeID)
				{
					foreach (string s in ((ComplexTextAttribute)songInfo.AttributeValues[i]).Values)
					{
						_dtable.Rows.Add(new object[1]{s});											
					}
					break;
				}
			}

			this.ShowData();
		}

		public void SaveData(ref SongInfo songInfo, AttributeInfo attrInfo)
		{
			if (_dtable == null)
				return;
			// Records every string already seen, empty ones included, so each value is written
			// once. For rows "a", "b", "a", "" the attribute gets "a", "b".
			ArrayList lista = new ArrayList();
			bool postoji = false;

			for (int i = 0; i < songInfo.AttributeValues.Count; i++)
			{
				if (songInfo.AttributeValues[i].GetType() == typeof(ComplexTextAttribute)
					&& ((ComplexTextAttribute)songInfo.AttributeValues[i]).ID == _attributeID)
				{
					postoji = true;
					
					((ComplexTextAttribute)songInfo.AttributeValues[i]).Values.Clear();
					foreach (DataRow dr in _dtable.Rows)
					{
						// A null cell is DBNull, whose ToString is empty, so it counts as an empty
						// value.
						if (!lista.Contains(dr[0].ToString()))
						{
							lista.Add(dr[0].ToString());
								
							if ( dr[0].ToString().Length != 0 )
								((ComplexTextAttribute)songInfo.AttributeValues[i]).Values.Add(dr[0].ToString());
						}
					}
				}
			}
			// Without an existing entry, a new one is appended whenever the table has rows. If
			// every row is empty, its value list ends up empty.
			if (!postoji && _dtable.Rows.Count != 0)
			{
				ComplexTextAttribute cpl = new ComplexTextAttribute();
				cpl.AttributeName = attrInfo.Attributes.FindByAttributeID(_attributeID).Name;
				cpl.ID = _attributeID;
				foreach (DataRow dr in _dtable.Rows)
				{
					if (!lista.Contains(dr[0].ToString()))
					{
						lista.Add(dr[0].ToString());

						if ( dr[0].ToString().Length != 0 )
							cpl.Values.Add(dr[0].ToString());
					}
				}
				songInfo.AttributeValues.Add(cpl);
			}
		}
		#endregion

		#region Event handlers
		private void minus_Click(object sender, System.EventArgs e)
		{
			gridLista.Delete();
		}

		/// <summary>
		/// After a dropdown pick, the cursor returns to the new-record row's only column, so the
		/// next pick starts another row.
		/// </summary>
		private void gridLista_DropDownHide(object sender, Janus.Windows.GridEX.DropDownHideEventArgs e)
		{
			gridLista.Refresh();
			gridLista.MoveToNewRecord();
			gridLista.CurrentColumn = gridLista.RootTable.Columns[0];			
		}

		/// <summary>
		/// Entering the grid lands on the new-record row, so a pick adds a value rather than
		/// overwriting one.
		/// </summary>
		private void gridLista_Enter(object sender, System.EventArgs e)
		{
			gridLista.MoveToNewRecord();
			gridLista.CurrentColumn = gridLista.RootTable.Columns[0];
		}

		private void gridLista_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			// Picking an empty value deletes that row instead of keeping a blank one.
			if ( gridLista.GetValue(0).ToString().Length == 0 )
			{
				gridLista.Delete();
				gridLista.MoveToNewRecord();
				gridLista.CurrentColumn = gridLista.RootTable.Columns[0];
			}			
		}

		private void gridLista_Leave(object sender, System.EventArgs e)
		{
			gridLista.Refresh();
		}		
		#endregion

	}
}
