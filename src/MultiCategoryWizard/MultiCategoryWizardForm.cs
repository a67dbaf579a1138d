/*
 * Runs a multi-step dialog that sets one attribute on a group of songs, identified by the IDs
 * passed in. The user first picks an attribute, then edits its value, then reviews a summary
 * before the change is written. The editor shown for the value depends on what the chosen
 * attribute item reports: a grid of texts that can be added or removed, a single pick from a list,
 * or a whole number. The grid's texts and per-song counts are kept in DataSet tables that the
 * summary compares to produce a list of changes. That list, the picked item or the number then
 * drives DELETE and INSERT statements on the VALUES table. Finally, each song is recorded in
 * CHANGED_SONGS_LIST and a modal update form is opened on the same connection.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace MultiCategoryWizard
{
    /// <summary>
    /// Wizard form whose steps are driven by _iWizardState; each button and editor handler checks
    /// the current step before acting.
    /// </summary>
    public class MultiCategoryWizardForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox comboBox;
		/// <summary>
		/// Current step: 0 is attribute choice, 1 is value editing, 2 is the summary and 3 is after
		/// the changes have been written. Back and Next move it by one.
		/// </summary>
		private int _iWizardState;
		/// <summary>
		/// Every command in the form runs on this connection and nothing here opens it, so it must
		/// already be open when it is passed to the constructor.
		/// </summary>
		private System.Data.OleDb.OleDbConnection _Database;
		/// <summary>
		/// Attribute chosen in step 0. Its IsMultiText, IsLookupText and IsNumeric checks pick the
		/// editor, the summary text and the SQL used in later steps.
		/// </summary>
		private AttributeItem _attributeItem;
		/// <summary>
		/// Song IDs, read back as boxed ints. Their count is the value a text's song count must
		/// reach for that text to be marked as shared by every song.
		/// </summary>
		private ArrayList _IDList;
		private System.Windows.Forms.TextBox textBoxSummary;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid;
		private Infragistics.Win.Misc.UltraButton buttonBack;
		private Infragistics.Win.Misc.UltraButton buttonNext;
		private Infragistics.Win.Misc.UltraButton buttonCancel;
        private Infragistics.Win.Misc.UltraLabel labelComboDescription;
		private System.Windows.Forms.Label labelInfo;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxNumeric;
		/// <summary>
		/// Built by FillGridWithValuesInSongs with the tables GridValuesCurrent and
		/// GridValuesOriginal; PrintSummary adds GridValuesChanged to it.
		/// </summary>
		private DataSet dsGridValues;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The attribute list is loaded at once, so the combo is already filled when the dialog
        /// first shows.
        /// </summary>
        public MultiCategoryWizardForm( System.Data.OleDb.OleDbConnection database, ArrayList IDList )
        {
			InitializeComponent();

			// Start at the attribute-choice step. Next stays disabled until a combo item is
			// selected.
			_iWizardState = 0;
			_Database = database;
			_IDList = IDList;
			InitComboWithAttributeNames();
        }

        /// <summary>Clean up any resources being used.</summary>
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

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			Infragistics.Win.Appearance appearanceGrayText = new Infragistics.Win.Appearance("Gray", 99050628);
			Infragistics.Win.Appearance appearanceBlackText = new Infragistics.Win.Appearance("Black", 99094411);
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelInfo = new System.Windows.Forms.Label();
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.ultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.textBoxSummary = new System.Windows.Forms.TextBox();
			this.buttonBack = new Infragistics.Win.Misc.UltraButton();
			this.buttonNext = new Infragistics.Win.Misc.UltraButton();
			this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
			this.labelComboDescription = new Infragistics.Win.Misc.UltraLabel();
			this.textBoxNumeric = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxNumeric)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.buttonCancel,
																				 this.buttonNext,
																				 this.buttonBack});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 279);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(514, 40);
			this.panel1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.comboBox,
																				 this.textBoxNumeric,
																				 this.labelComboDescription,
																				 this.labelInfo,
																				 this.ultraGrid,
																				 this.textBoxSummary});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(514, 279);
			this.panel2.TabIndex = 1;
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point(16, 64);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(480, 23);
			this.labelInfo.TabIndex = 4;
			this.labelInfo.Text = "### INFO ###";
			this.labelInfo.Visible = false;
			// 
			// comboBox
			// 
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.Location = new System.Drawing.Point(16, 32);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(192, 21);
			this.comboBox.TabIndex = 0;
			this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// ultraGrid
			// 
			this.ultraGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			appearanceGrayText.ForeColor = System.Drawing.Color.Gray;
			this.ultraGrid.DisplayLayout.Appearances.AddRange(new Infragistics.Win.Appearance[] {
																									appearanceGrayText,
																									appearanceBlackText});
			this.ultraGrid.DisplayLayout.AutoFitColumns = true;
			this.ultraGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.ultraGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.ultraGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.ultraGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.ultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			this.ultraGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.ultraGrid.Location = new System.Drawing.Point(16, 64);
			this.ultraGrid.Name = "ultraGrid";
			this.ultraGrid.Size = new System.Drawing.Size(480, 200);
			this.ultraGrid.TabIndex = 2;
			this.ultraGrid.Visible = false;
			this.ultraGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ultraGrid_KeyUp);
			// 
			// textBoxSummary
			// 
			this.textBoxSummary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxSummary.Location = new System.Drawing.Point(0, 0);
			this.textBoxSummary.Multiline = true;
			this.textBoxSummary.Name = "textBoxSummary";
			this.textBoxSummary.ReadOnly = true;
			this.textBoxSummary.Size = new System.Drawing.Size(510, 275);
			this.textBoxSummary.TabIndex = 5;
			this.textBoxSummary.Text = "### SUMMARY ###";
			this.textBoxSummary.Visible = false;
			this.textBoxSummary.WordWrap = false;
			// 
			// buttonBack
			// 
			this.buttonBack.Location = new System.Drawing.Point(8, 8);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.TabIndex = 3;
			this.buttonBack.Text = "Back";
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNext.Enabled = false;
			this.buttonNext.Location = new System.Drawing.Point(352, 8);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.TabIndex = 4;
			this.buttonNext.Text = "Next";
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(428, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// labelComboDescription
			// 
			this.labelComboDescription.Location = new System.Drawing.Point(16, 16);
			this.labelComboDescription.Name = "labelComboDescription";
			this.labelComboDescription.Size = new System.Drawing.Size(480, 16);
			this.labelComboDescription.TabIndex = 6;
			this.labelComboDescription.Text = "### DESC ###";
			// 
			// textBoxNumeric
			// 
			this.textBoxNumeric.Location = new System.Drawing.Point(24, 32);
			this.textBoxNumeric.Name = "textBoxNumeric";
			this.textBoxNumeric.Size = new System.Drawing.Size(64, 21);
			this.textBoxNumeric.TabIndex = 7;
			this.textBoxNumeric.ValueChanged += new System.EventHandler(this.textBoxNumeric_TextChanged);
			// 
			// MultiCategoryWizardForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(514, 319);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel2,
																		  this.panel1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "MultiCategoryWizardForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Multi Category Wizard";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxNumeric)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// The same combo holds attribute items in step 0 and value items in step 1, so its meaning
		/// depends on the current step.
		/// </summary>
		private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch( _iWizardState )
			{
				case 0 :
						// In step 0, Next is enabled only while an attribute is selected.
						if( comboBox.SelectedIndex != -1 )		buttonNext.Enabled = true;
						else									buttonNext.Enabled = false;

						break;

				case 1 :
						
						// For a single-pick attribute, a selection is all that Next needs. The
						// value itself is read later from comboBox.Text.
						if( _attributeItem.IsLookupText() == true )
						{
							if( comboBox.SelectedIndex != -1 )		buttonNext.Enabled = true;
							else									buttonNext.Enabled = false;
						}
						else if( _attributeItem.IsMultiText() == true )
						{
							// pocetni provjere
							if( comboBox.SelectedIndex == -1 )			return;

							// For multi-text attributes, choosing a value either revives an
							// existing grid row or appends a new one.
							bool bAlreadyExists = false;
							// Counts table rows so that the grid row with the same index can be
							// recoloured.
							int iRowIndex = 0;

							// pretrazi da li tekst vec postoji
							foreach( DataRow row in dsGridValues.Tables["GridValuesCurrent"].Rows )
							{
								// Matching uses an exact, case-sensitive string comparison between
								// the row text and the selected item's ToString.
								if( (string)row["Text"] == comboBox.SelectedItem.ToString() )
								{
									// Setting the count to the full song count and Status to 1
									// marks the text as present in every song. For example, with 3
									// songs a text found in only 1 song (count 1, Status 0, grey)
									// becomes count 3 and Status 1, shown in black. PrintSummary
									// then reports it as a type 1 change.
									row["BrPjesama"] = _IDList.Count;
									row["Status"] = 1;

									ultraGrid.Rows[iRowIndex].Appearance = ultraGrid.DisplayLayout.Appearances["Black"];

									bAlreadyExists = true;
									break;
								}

								iRowIndex++;
							}

							// nije nasao da postoji pa dodaj novi
							if( bAlreadyExists == false )
							{
								// NewRow leaves Status at its column default of 0 until it is set
								// here. A new text counts as added for every song.
								DataRow row = dsGridValues.Tables["GridValuesCurrent"].NewRow();
								row["Text"] = comboBox.SelectedItem.ToString();
								row["BrPjesama"] = _IDList.Count;
								row["Status"] = 1;

								dsGridValues.Tables["GridValuesCurrent"].Rows.Add( row );

								// The grid is refreshed first so that the new last grid row exists
								// before it is styled.
								ultraGrid.Refresh();
								ultraGrid.Rows[ultraGrid.Rows.Count - 1].Appearance = ultraGrid.DisplayLayout.Appearances["Black"];
							}

						}

						break;
			}
		}

		/// <summary>
		/// Closing from steps 0 to 2 writes nothing, because database changes happen only when Next
		/// is pressed in step 2.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			switch( _iWizardState )
			{
				// The step is advanced before InitAttributeValues runs, so any combo events raised
				// while it fills the values are handled under the step 1 rules.
				case 0 :	_iWizardState++;

							// Combo items in step 0 are always AttributeItem objects added by
							// InitComboWithAttributeNames.
							_attributeItem = (AttributeItem)comboBox.SelectedItem;

							// disable/enable controls
							buttonNext.Enabled = false;
							buttonBack.Enabled = true;

							// ispuni combo sa odabranim vrijednostima za atribut i napiši info stavke 
							InitAttributeValues();

							break;

				// From editing to the summary. Next stays enabled here; PrintSummary disables it
				// again if the attribute kind is not recognised.
				case 1 :	_iWizardState++;

							// disable/enable controls
							buttonNext.Enabled = true;
							buttonNext.Text = "Finish";
							buttonBack.Enabled = true;

							// napravi summary
							PrintSummary();

							break;

				// The final step. Navigation is hidden and Cancel becomes Exit, so the writes
				// cannot be started twice.
				case 2 :	_iWizardState++;

							// apply changes to database
							buttonNext.Visible = false;
							buttonBack.Visible = false;
							buttonCancel.Text = "Exit";

							textBoxSummary.Clear();
							
							// The database is written first. ApplyChangesToFiles then blocks on a
							// modal dialog, so the closing lines of text appear only after that
							// dialog is closed. Nothing here catches exceptions from these calls,
							// so a failed command stops the remaining lines.
							ApplyChangesToDatabase();
							textBoxSummary.Text = "Promjene su snimljene u bazu...\r\n";

							ApplyChangesToFiles();
							textBoxSummary.Text += "\r\n";
							textBoxSummary.Text += "Promjene su zapisane i u svim datotekama vezanim za izabrane pjesme...";
							textBoxSummary.Text += "\r\n";
							textBoxSummary.Text += "Kliknite na Exit za izlaz.";

							break;
			}
		}

		/// <summary>
		/// Back undoes one step. Step 3 has no case because its buttons are hidden.
		/// </summary>
		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			switch( _iWizardState )
			{
				// Returning to attribute choice reloads the attribute list, which replaces the
				// value items and disables Back.
				case 1 :	comboBox.Visible = true;
							ultraGrid.Visible = false;
							textBoxNumeric.Visible = false;
							labelInfo.Visible = false;
							textBoxSummary.Visible = false;

							_iWizardState--;
							buttonNext.Enabled = false;
							buttonBack.Enabled = false;

							InitComboWithAttributeNames();
							
							break;

				// Returning from the summary restores the editor for the attribute kind without
				// reloading anything. The grid, combo items and typed number therefore keep the
				// user's edits.
				case 2 :	buttonNext.Text = "Next";
							comboBox.Visible = false;
							ultraGrid.Visible = false;
							textBoxNumeric.Visible = false;
							labelInfo.Visible = false;
							textBoxSummary.Visible = false;
							labelComboDescription.Visible = true;

							_iWizardState--;
							buttonNext.Enabled = true;
							buttonBack.Enabled = true;

							// These visibility sets repeat the ones in InitAttributeValues and
							// must be kept in step with them.
							if( _attributeItem.IsMultiText() == true )
							{
								comboBox.Visible = true;
								ultraGrid.Visible = true;
								textBoxNumeric.Visible = false;
								labelInfo.Visible = false;
								textBoxSummary.Visible = false;
							}
							else if( _attributeItem.IsLookupText() == true )
							{
								comboBox.Visible = true;
								ultraGrid.Visible = false;
								textBoxNumeric.Visible = false;
								labelInfo.Visible = true;
								textBoxSummary.Visible = false;
							}
							else if( _attributeItem.IsNumeric() == true )
							{
								comboBox.Visible = false;
								ultraGrid.Visible = false;
								textBoxNumeric.Visible = true;
								labelInfo.Visible = true;
								textBoxSummary.Visible = false;
							}
							else
							{
								comboBox.Visible = false;
								ultraGrid.Visible = false;
								textBoxNumeric.Visible = false;
								labelInfo.Visible = false;
								textBoxSummary.Visible = false;
								// An unrecognised attribute kind leaves only this message visible
								// and keeps Next disabled.
								labelComboDescription.Text = "Doslo je do greske, molimo vratite se jedan korak unatrag...";
								buttonNext.Enabled = false;
							}

							break;
			}
		}

		/// <summary>
		/// Enables Next in step 1 only while the text parses as an Int32. For example, "12" enables
		/// it, while "", "12a" or a value beyond the int range throws and disables it.
		/// </summary>
		private void textBoxNumeric_TextChanged(object sender, System.EventArgs e)
		{
 			if( _iWizardState == 1 && _attributeItem.IsNumeric() == true )
			{
				try
				{
					Convert.ToInt32( textBoxNumeric.Text );
					buttonNext.Enabled = true;
				}
				catch
				{
					buttonNext.Enabled = false;
				}
			}
		}

        /// <summary>
        /// Removing a row here only edits GridValuesCurrent. Nothing is written until the final
        /// step.
        /// </summary>
        private void ultraGrid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
			// press Del means remove row
			if( e.KeyCode == Keys.Delete )
			{
				// With no selected row, the key press is ignored.
				if( ultraGrid.Selected.Rows.Count < 1 )			return;
				// The table row bound to the selected grid row is removed. If the removed text
				// is in GridValuesOriginal, the summary reports it as removed, and it is then
				// deleted from every selected song.
				dsGridValues.Tables["GridValuesCurrent"].Rows.Remove( ((DataRowView)ultraGrid.Selected.Rows[0].ListObject).Row );
				ultraGrid.Refresh();
			}
        }

		/// <summary>
		/// Loads every attribute, with its fixed and multiple flags and its type ID, into the combo
		/// as AttributeItem objects.
		/// </summary>
		private void InitComboWithAttributeNames()
		{
			// dohvati sve vrijednosti
			OleDbCommand command = new OleDbCommand("SELECT ATTRIBUTES.AttributeID, ATTRIBUTES.Name, ATTRIBUTES.Fixed, ATTRIBUTES.Multiple, ATTRIBUTE_TYPE.AttrTypeID " +
													"FROM ( ATTRIBUTE_TYPE RIGHT JOIN ATTRIBUTES ON ATTRIBUTE_TYPE.AttrTypeID = ATTRIBUTES.AttrTypeID );", _Database);
			// Kept outside the try so that the finally block can close it even when ExecuteReader
			// throws.
			OleDbDataReader reader = null;

			// fill combo box with data
			try
			{
				// clear all items
				comboBox.Items.Clear();

				// fill with data
				reader = command.ExecuteReader();
				// A read failure, including a null in any read column, throws inside the loop. The
				// empty catch then ends loading and keeps the items added so far.
				while( reader.Read() )
				{
					AttributeItem item = new AttributeItem();
					item.ID			= reader.GetInt32(0);
					item.Name		= reader.GetString(1);
					item.Fixed		= reader.GetBoolean(2);
					item.Multiple	= reader.GetBoolean(3);
					item.Type		= reader.GetByte(4);

					comboBox.Items.Add(item);
				}
			}
			catch
			{
			}
			finally
			{
				// zatvori reader i command
				if( reader != null )
					reader.Close();
				if( command != null )
					command.Dispose();
			}

			// Always run, even after a failed query, so step 0 always shows its prompt with Back
			// disabled.
			labelComboDescription.Text = "Izaberite atribut koji želite mjenjati...";
			buttonBack.Enabled = false;
		}

		/// <summary>
		/// Shows the editor that matches the attribute kind and fills it with the songs' current
		/// values.
		/// </summary>
		private void InitAttributeValues()
		{
			if( _attributeItem.IsMultiText() == true )
			{
				comboBox.Visible = true;
				ultraGrid.Visible = true;
				textBoxNumeric.Visible = false;
				labelInfo.Visible = false;
				textBoxSummary.Visible = false;
				labelComboDescription.Text = "Postavite vrijednosti...";

				// ispuni combo box
				FillComboWithValuesForAttribute();
				// popuni grid vrijednostima 
				FillGridWithValuesInSongs();
				// Next is enabled at once for multi-text attributes, because the summary can be
				// reached even with the grid unchanged.
				buttonNext.Enabled = true;
			}
			else if( _attributeItem.IsLookupText() == true )
			{
				// For a single-pick attribute, Next depends on the combo selection made in
				// SetLabelInfoTextLookup or by the user.
				comboBox.Visible = true;
				ultraGrid.Visible = false;
				textBoxNumeric.Visible = false;
				labelInfo.Visible = false;
				textBoxSummary.Visible = false;
				labelComboDescription.Text = "Izaberite jednu od punuđenih vrijednosti...";

				// ispuni combo box
				FillComboWithValuesForAttribute();
				// popuni info text
				SetLabelInfoTextLookup();
			}
			else if( _attributeItem.IsNumeric() == true )
			{
				// Next for numbers is governed by textBoxNumeric_TextChanged, which checks the
				// text that SetLabelInfoTextNumeric places in the editor.
				comboBox.Visible = false;
				ultraGrid.Visible = false;
				textBoxNumeric.Visible = true;
				labelInfo.Visible = false;
				textBoxSummary.Visible = false;
				labelComboDescription.Text = "Unesite broj...";

				// postavi poruku
				SetLabelInfoTextNumeric();
			}
			else
			{
				comboBox.Visible = false;
				ultraGrid.Visible = false;
				textBoxNumeric.Visible = false;
				labelInfo.Visible = false;
				textBoxSummary.Visible = false;
				labelComboDescription.Text = "Doslo je do greske, molimo vratite se jedan korak unatrag...";
			}
		}

		/// <summary>
		/// Replaces the combo items with the BASE_VALUES rows of the current attribute as
		/// BaseValueItem objects. On a failed query the combo is left cleared or partly filled.
		/// </summary>
		private void FillComboWithValuesForAttribute()
		{
			// dohvati sve vrijednosti
			OleDbCommand command = new OleDbCommand("SELECT BaseValueID, TextVal " +  
													"FROM BASE_VALUES WHERE AttributeID = " + _attributeItem.ID.ToString() + ";" , _Database);
			OleDbDataReader reader = null;

			// fill combo box with data
			try
			{
				// clear all items
				comboBox.Items.Clear();

				// fill with data
				reader = command.ExecuteReader();
				while( reader.Read() )
				{
					BaseValueItem item	= new BaseValueItem();
					item.ID				= reader.GetInt32(0);
					item.Text			= reader.GetString(1);
					comboBox.Items.Add(item);
				}
			}
			catch
			{
			}
			finally
			{
				// zatvori reader i command
				if( reader != null )
					reader.Close();
				if( command != null )
					command.Dispose();
			}
		}

		/// <summary>
		/// Shows whether the songs share one number for the attribute and, if they do, puts that
		/// number in the editor.
		/// </summary>
		private void SetLabelInfoTextNumeric()
		{
			// Builds a comma-separated ID list for the IN clause; for example, IDs 4, 7 and 9 give
			// "4, 7, 9".
			string selString = "";
			foreach( int ID in _IDList )
			{
				if( selString != "" )
					selString += ", ";
				selString += ID.ToString();
			}

			// dohvati sve vrijednosti
			OleDbCommand command = new OleDbCommand(@"SELECT VALUES.IntVal FROM " +
														" ( ATTRIBUTES RIGHT JOIN [VALUES] ON ATTRIBUTES.AttributeID =  VALUES.AttributeID )"+ 	
													" WHERE" +
														" VALUES.PjesmaID IN ( " + selString + " )" + 
													" AND VALUES.AttributeID = " + _attributeItem.ID.ToString(), _Database);
			OleDbDataReader reader = null;

			// sve vrijednosti
			ArrayList arrayValues = new ArrayList();

			// A failed query or a null IntVal ends reading early, and only the values read so far
			// are used below.
			try
			{
				// fill with data
				reader = command.ExecuteReader();
				while( reader.Read() )
				{
					arrayValues.Add( reader.GetInt32(0) );
				}
			}
			catch
			{
			}
			finally
			{
				// zatvori reader i command
				if( reader != null )
					reader.Close();
				if( command != null )
					command.Dispose();
			}

			// postavi vrijednosti
			bool bAllTextMatches = false;

			// check if all are same
			if( arrayValues.Count == _IDList.Count )
			{
				// The first value is stored and each later value is compared with it. For example,
				// [3,3,3] matches, while [3,3,4] stops at the third value.
				int iCursor = 0;
				int iSelectedID = 0;

				// The values are taken as uniform only when there is exactly one value per song.
				// Songs with no value or with two rows make the counts differ, and the values are
				// then reported as mixed.
				bAllTextMatches = true;
				foreach( int ID in arrayValues )
				{
					// check if all values match
					if( (iCursor != 0) && (iSelectedID != ID) )
					{
						bAllTextMatches = false;
						break;
					}

					iSelectedID = ID;
					iCursor++;
				}
			}

			// ispunjava text po varijabli
			if( bAllTextMatches == true )
			{
				labelInfo.Text = "Sve pjesme imaju istu vrijednost atributa : " + arrayValues[0];
				textBoxNumeric.Text = ((int)arrayValues[0]).ToString();
			}
			else
			{
				// niti jedan text nije pronadjen
				if( arrayValues.Count == 0 )
				{
					labelInfo.Text = "Niti jedna od pjesama nema unesenih vrijednosti za izabrani atribut...";
				}
				// ima vise razlicitih text vrijednosti
				else
				{
					labelInfo.Text = "Pjesme imaju razlicite vrijednosti atributa : ";

					// Lists at most four values before the ellipsis. For example, the values
					// 1,2,3,4,5 give "1, 2, 3, 4, ...".
					int iCounter = 0;
					foreach( int ID in arrayValues )
					{
						labelInfo.Text += ID.ToString();
						labelInfo.Text += ", ";

						iCounter++;
						if( iCounter > 3 )
						{
							labelInfo.Text += "...";
							break;
						}
					}
				}
				// A blank editor keeps Next disabled until the user types a valid number.
				textBoxNumeric.Text = "";
			}
			labelInfo.Visible = true;
		}

		/// <summary>
		/// Same check as SetLabelInfoTextNumeric, but for the text of the BASE_VALUES row each
		/// VALUES row's EnumVal points to.
		/// </summary>
		private void SetLabelInfoTextLookup()
		{
			string selString = "";
			foreach( int ID in _IDList )
			{
				if( selString != "" )
					selString += ", ";
				selString += ID.ToString();
			}

			// dohvati sve vrijednosti
			OleDbCommand command = new OleDbCommand(@"SELECT BASE_VALUES.TextVal FROM " +
														" ( ATTRIBUTES RIGHT JOIN [VALUES] ON ATTRIBUTES.AttributeID =  VALUES.AttributeID )"+ 	
													" LEFT JOIN BASE_VALUES ON " +
														" ( VALUES.EnumVal = BASE_VALUES.BaseValueID ) AND " +
														" ( VALUES.AttributeID = BASE_VALUES.AttributeID ) " +
													" WHERE" +
														" VALUES.PjesmaID IN ( " + selString + " )" + 
													" AND VALUES.AttributeID = " + _attributeItem.ID.ToString(), _Database);
			OleDbDataReader reader = null;

			// sve vrijednosti
			ArrayList arrayValues = new ArrayList();

			// A failed query, or a value with no matching BASE_VALUES text (null), ends reading
			// here.
			try
			{
				// fill with data
				reader = command.ExecuteReader();
				while( reader.Read() )
				{
					arrayValues.Add( reader.GetString(0) );
				}
			}
			catch
			{
			}
			finally
			{
				// zatvori reader i command
				if( reader != null )
					reader.Close();
				if( command != null )
					command.Dispose();
			}

			// postavi vrijednosti
			bool bAllTextMatches = false;

			// check if all are same
			if( arrayValues.Count == _IDList.Count )
			{
				int iCursor = 0;
				string strSelectedID = "";

				bAllTextMatches = true;
				foreach( string ID in arrayValues )
				{
					// check if all values match
					if( (iCursor != 0) && (strSelectedID != ID) )
					{
						bAllTextMatches = false;
						break;
					}

					strSelectedID = ID;
					iCursor++;
				}
			}

			// ispunjava text po varijabli
			if( bAllTextMatches == true )
			{
				labelInfo.Text = "Sve pjesme imaju istu vrijednost atributa : " + (string)arrayValues[0];
				// With a drop-down-list combo, setting Text selects the item with that exact text
				// if one exists. That selection then enables Next through the step 1 handler.
				comboBox.Text = (string)arrayValues[0];
			}
			else
			{
				// niti jedan text nije pronadjen
				if( arrayValues.Count == 0 )
				{
					labelInfo.Text = "Niti jedna od pjesama nema unesenih vrijednosti za izabrani atribut...";
				}
				// ima vise razlicitih text vrijednosti
				else
				{
					labelInfo.Text = "Pjesme imaju razlicite vrijednosti atributa : ";

					int iCounter = 0;
					foreach( string strEnumVal in arrayValues )
					{
						labelInfo.Text += strEnumVal;
						labelInfo.Text += ", ";

						iCounter++;
						// Here the limit is three values before the ellipsis, one fewer than in
						// the numeric version.
						if( iCounter > 2 )
						{
							labelInfo.Text += "...";
							break;
						}
					}
				}
				// Clearing the selection when the values are mixed forces the user to pick a value
				// before Next is enabled.
				comboBox.SelectedIndex = -1;
			}
			labelInfo.Visible = true;
		}

        /// <summary>
        /// Builds the grid data: one row per distinct text across the songs, with the number of
        /// songs that hold it. A frozen copy is kept for the summary's comparison. For example,
        /// with songs A {Rock, Pop}, B {Rock} and C {Rock}, Rock gets count 3 and Status 1, and Pop
        /// gets count 1 and Status 0.
        /// </summary>
        private void FillGridWithValuesInSongs()
        {
			// A new DataSet is made on each entry into step 1, so going back to step 0 and forward
			// again discards earlier grid edits.
			dsGridValues = new DataSet("GridValues");

			// Create a DataTable 
			DataTable dTable=new DataTable("GridValuesCurrent");

            // Tell it won't update itself while we construct it. 
            dTable.BeginInit();

            DataColumn dCol; 

            // Add columns. 
            dCol = new DataColumn("Text", System.Type.GetType("System.String")); 
            dTable.Columns.Add(dCol);

            dCol = new DataColumn("BrPjesama", System.Type.GetType("System.Int32")); 
			// The defaults of 0 matter because rows added without a Status value would otherwise
			// hold DBNull, and the later (int) casts would throw.
			dCol.DefaultValue = 0;
			dTable.Columns.Add(dCol); 

			dCol = new DataColumn("Status", System.Type.GetType("System.Int32")); 
			dCol.DefaultValue = 0;
			dTable.Columns.Add(dCol); 

            // Done adding columns. 
            dTable.EndInit(); 

            // Add this data table to the data set.
			dsGridValues.Tables.Add( dTable );



			// create table with original values
			dTable=new DataTable("GridValuesOriginal");

            // Tell it won't update itself while we construct it. 
            dTable.BeginInit();

            // Add columns. 
            dCol = new DataColumn("Text", System.Type.GetType("System.String")); 
            dTable.Columns.Add(dCol);

            dCol = new DataColumn("BrPjesama", System.Type.GetType("System.Int32")); 
			dCol.DefaultValue = 0;
			dTable.Columns.Add(dCol); 

			dCol = new DataColumn("Status", System.Type.GetType("System.Int32")); 
			dCol.DefaultValue = 0;
			dTable.Columns.Add(dCol); 

            // Done adding columns. 
            dTable.EndInit(); 

            // Add this data table to the data set.
			dsGridValues.Tables.Add( dTable );



			// load values into grid from each song
			foreach( int ID in _IDList )
			{
				// dohvati sve vrijednosti
				OleDbCommand command = new OleDbCommand(@"SELECT BASE_VALUES.TextVal FROM " +
															" ( ATTRIBUTES RIGHT JOIN [VALUES] ON ATTRIBUTES.AttributeID =  VALUES.AttributeID )" +		
														" LEFT JOIN BASE_VALUES ON " +
															" ( VALUES.EnumVal = BASE_VALUES.BaseValueID ) AND " +
															" ( VALUES.AttributeID = BASE_VALUES.AttributeID ) " +
														" WHERE" +
															" VALUES.PjesmaID = " + ID + 
														" AND VALUES.AttributeID = " + _attributeItem.ID.ToString(), _Database);
				// One query runs per song, so the counts are per song. A song that holds the same
				// text twice adds 2 to that text's count.
				OleDbDataReader reader = null;

				// create array
				ArrayList arrayValues = new ArrayList();

				try
				{
					// fill with data
					reader = command.ExecuteReader();
					while( reader.Read() )
					{
						arrayValues.Add( reader.GetString(0) );
					}
				}
				catch
				{
				}
				finally
				{
					// zatvori reader i command
					if( reader != null )
						reader.Close();
					if( command != null )
						command.Dispose();
				}
				
				// pretrazi vrijednosti i dodaj
				foreach( string textValue in arrayValues )
				{
					bool bAlreadyExists		= false;

					// pretrazi da li tekst vec postoji
					foreach( DataRow row in dsGridValues.Tables["GridValuesCurrent"].Rows )
					{
						if( (string)row["Text"] == textValue )
						{
							row["BrPjesama"] = (int)row["BrPjesama"] + 1;
							bAlreadyExists = true;
							break;
						}
					}

					// nije nasao da postoji pa dodaj novi
					if( bAlreadyExists == false )
					{
						DataRow row = dsGridValues.Tables["GridValuesCurrent"].NewRow();
						row["Text"]					= textValue;
						row["BrPjesama"]			= 1;

						dsGridValues.Tables["GridValuesCurrent"].Rows.Add( row );
					}
				}
			}

			// postavi statuse
			foreach( DataRow row in dsGridValues.Tables["GridValuesCurrent"].Rows )
			{
				// Status 1 means the text is present in every selected song. Such rows are drawn
				// black; all others are drawn grey.
				if( (int)row["BrPjesama"] == _IDList.Count )
				{
					row["Status"] = 1;
				}

				// napuni origipnalni sa istim vrijednostima
				DataRow rowOrigintal = dsGridValues.Tables["GridValuesOriginal"].NewRow();
				rowOrigintal["Text"]					= row["Text"];
				rowOrigintal["BrPjesama"]				= row["BrPjesama"];
				rowOrigintal["Status"]					= row["Status"];

				dsGridValues.Tables["GridValuesOriginal"].Rows.Add( rowOrigintal );
			}

			// init grid layout
			ultraGrid.DataSource = dsGridValues;
			// Binding here creates the grid rows in table order, which is what the index-based
			// styling loop below relies on.
			ultraGrid.DataMember = "GridValuesCurrent";
			ultraGrid.Refresh();

			ultraGrid.DisplayLayout.Bands[0].Columns["Text"].Header.Caption = "Tekst";
			ultraGrid.DisplayLayout.Bands[0].Columns["BrPjesama"].Header.Caption = "Br. pjesama u kojima postoji";
			// Status is kept only for styling and comparison, so it is hidden from the user.
			ultraGrid.DisplayLayout.Bands[0].Columns["Status"].Hidden = true;

			// set appearence for rows that share values
			int iRowCounter = 0;
			foreach( DataRow row in dsGridValues.Tables["GridValuesCurrent"].Rows )
			{
				if( (int)row["Status"] == 1 )
				{
					ultraGrid.Rows[iRowCounter].Appearance = ultraGrid.DisplayLayout.Appearances["Black"];
				}
				else
				{
					ultraGrid.Rows[iRowCounter].Appearance = ultraGrid.DisplayLayout.Appearances["Gray"];
				}

				iRowCounter++;
			}
        }

		/// <summary>
		/// Replaces the editors with a read-only summary. For multi-text attributes it also fills
		/// GridValuesChanged, which ApplyChangesToDatabase uses as its list of work.
		/// </summary>
		private void PrintSummary()
		{
			comboBox.Visible = false;
			ultraGrid.Visible = false;
			textBoxNumeric.Visible = false;
			labelInfo.Visible = false;
			labelComboDescription.Visible = false;
			textBoxSummary.Visible = true;
			textBoxSummary.Clear();

			if( _attributeItem.IsMultiText() == true )
			{
				textBoxSummary.Text = "Dakle...\r\n";
				textBoxSummary.Text += "\r\n";

				textBoxSummary.Text = textBoxSummary.Text + "Broj pjesama : " + _IDList.Count.ToString() + "\r\n";
				textBoxSummary.Text = textBoxSummary.Text + "Naziv atributa : " + _attributeItem.Name + "\r\n";
				textBoxSummary.Text += "\r\n";

				// create array with changes
				
				// clear data table
				if( dsGridValues.Tables.Contains("GridValuesChanged") == true )
				{
					// The table survives a Back and Next round trip, so it is emptied rather than
					// recreated to avoid listing a change twice.
					dsGridValues.Tables["GridValuesChanged"].Clear();
				}
				else
				{
					// Create a DataTable 
					DataTable dTable = new DataTable("GridValuesChanged");
					dTable.BeginInit();
					DataColumn dCol; 

					// Add columns. 
					dCol = new DataColumn("Value", System.Type.GetType("System.String")); 
					dTable.Columns.Add(dCol);

					dCol = new DataColumn("TypeOfChange", System.Type.GetType("System.Int32")); 
					dCol.DefaultValue = 0;
					dTable.Columns.Add(dCol); 

					// Done adding columns. 
					dTable.EndInit(); 

					// Add this data table to the data set.
					dsGridValues.Tables.Add( dTable );
				}

				// find changes by
				// type	:	changed
				// value:	promjenjen tekst
				// type :	added second time
				// value:	+pojavljivanja
				// type :	added
				// value:	dodan novi tekst za sve pjesme
				// type :	lost
				// value:	nestao tekst za sve pjesme

				// pronadji dodane vrijednosti
				bool bFound;
				// Type 0 (added): the text is in the current table but missing from the original.
				foreach( DataRow row in dsGridValues.Tables["GridValuesCurrent"].Rows )
				{
					bFound = false;
					foreach( DataRow orgRow in dsGridValues.Tables["GridValuesOriginal"].Rows )
					{
						// nadjen isti text
						if( (string)orgRow["Text"] == (string)row["Text"] )
						{
							bFound = true;
							break;
						}
					}

					// nije nadjen original
					//	dodan novi
					if( bFound == false )
					{
						textBoxSummary.Text = textBoxSummary.Text + "Dodana vrijednost za sve pjesme : " + (string)row["Text"] + "\r\n";

						DataRow newRow = dsGridValues.Tables["GridValuesChanged"].NewRow();
						newRow["Value"]			= (string)row["Text"];
						newRow["TypeOfChange"]	= 0;	// added new value

						dsGridValues.Tables["GridValuesChanged"].Rows.Add( newRow );
					}
				}
				textBoxSummary.Text += "\r\n";
				
				// pronadji vrijednosti koje su promjenile broj pojavljivanuja
				foreach( DataRow row in dsGridValues.Tables["GridValuesCurrent"].Rows )
				{
					foreach( DataRow orgRow in dsGridValues.Tables["GridValuesOriginal"].Rows )
					{
						// nadjen isti text
						if( (string)orgRow["Text"] == (string)row["Text"] )
						{
							// Only a change in Status counts, not a change in the count alone.
							// Since the grid can only set Status to 1, a type 1 change means a
							// text that was in some songs is now in all of them.
							if( (int)orgRow["Status"] == (int)row["Status"] )
							{
								break;
							}
							textBoxSummary.Text = textBoxSummary.Text + "Promjenjena vrijednost za sve pjesme : " + (string)row["Text"] + "\r\n";

							DataRow newRow = dsGridValues.Tables["GridValuesChanged"].NewRow();
							newRow["Value"]			= (string)row["Text"];
							newRow["TypeOfChange"]	= 1;	// changed occurrence

							dsGridValues.Tables["GridValuesChanged"].Rows.Add( newRow );
							break;
						}
					}
				}
				textBoxSummary.Text += "\r\n";
				
				// pronadji izgubljene vrijednosti
				foreach( DataRow orgRow in dsGridValues.Tables["GridValuesOriginal"].Rows )
				{
					bFound = false;
					foreach( DataRow row in dsGridValues.Tables["GridValuesCurrent"].Rows )
					{
						// nadjen isti text
						if( (string)orgRow["Text"] == (string)row["Text"] )
						{
							bFound = true;
							break;
						}
					}

					// nije nadjen u trenutnom
					//	obrisan 
					if( bFound == false )
					{
						textBoxSummary.Text = textBoxSummary.Text + "Obrisana vrijednost za sve pjesme : " + (string)orgRow["Text"] + "\r\n";

						DataRow newRow = dsGridValues.Tables["GridValuesChanged"].NewRow();
						newRow["Value"]			= (string)orgRow["Text"];
						newRow["TypeOfChange"]	= 2;	// removed value

						dsGridValues.Tables["GridValuesChanged"].Rows.Add( newRow );
					}
				}
			}
			else if( _attributeItem.IsLookupText() == true )
			{
				textBoxSummary.Text = "Dakle...\r\n";
				textBoxSummary.Text += "\r\n";

				textBoxSummary.Text = textBoxSummary.Text + "Broj pjesama : " + _IDList.Count.ToString() + "\r\n";
				textBoxSummary.Text = textBoxSummary.Text + "Naziv atributa : " + _attributeItem.Name + "\r\n";
				// The value is read from the combo's text, which ApplyChangesToDatabase looks up
				// again in BASE_VALUES.
				textBoxSummary.Text = textBoxSummary.Text + "Nova vrijednost atributa : " + comboBox.Text + "\r\n";
			}
			else if( _attributeItem.IsNumeric() == true )
			{
				textBoxSummary.Text = "Dakle...\r\n";
				textBoxSummary.Text += "\r\n";

				textBoxSummary.Text = textBoxSummary.Text + "Broj pjesama : " + _IDList.Count.ToString() + "\r\n";
				textBoxSummary.Text = textBoxSummary.Text + "Naziv atributa : " + _attributeItem.Name + "\r\n";
				textBoxSummary.Text = textBoxSummary.Text + "Nova vrijednost atributa : " + textBoxNumeric.Text + "\r\n";
			}
			else
			{
				labelComboDescription.Visible = true;
				textBoxSummary.Visible = false;
				labelComboDescription.Text = "Doslo je do greske, molimo vratite se jedan korak unatrag...";
				// For an unrecognised attribute kind, the summary is replaced by the error message
				// and the user can only go back.
				buttonNext.Enabled = false;
			}
		}

		/// <summary>
		/// Writes the reviewed change to the VALUES table for every song, using the approach that
		/// matches the attribute kind.
		/// </summary>
		private void ApplyChangesToDatabase()
		{
			if( _attributeItem.IsMultiText() == true )
			{
				// Each change row is applied to every song, and its base value ID is looked up
				// again for each pair.
				foreach( int ID in _IDList )
				{
					foreach( DataRow row in dsGridValues.Tables["GridValuesChanged"].Rows )
					{
						// find basevalueID
						int iBaseValueID = FindBaseValue( _attributeItem.ID, (string)row["Value"] );

						if( (int)row["TypeOfChange"] == 0 )
						{
							// dodan novi red
							OleDbCommand command = new OleDbCommand("INSERT INTO [VALUES] ( PjesmaID, AttributeID, EnumVal ) " +
																	" VALUES ( " + 
																	ID + ", " +
																	_attributeItem.ID.ToString() + ", " + 
																	iBaseValueID + " ) ", _Database);
							// Adds the text to each song, including songs that already held it.
							command.ExecuteNonQuery();
						}
						else if( (int)row["TypeOfChange"] == 1 )
						{
							// promjenjen broj pojavljivanja - obrisi je a onda dodaj ponovo
							OleDbCommand command = new OleDbCommand(@"DELETE FROM [VALUES] WHERE " +
																		"PjesmaID = " + ID + 
																		" AND AttributeID = " + _attributeItem.ID.ToString() + ""+ 
																		" AND EnumVal = " + iBaseValueID + ";", _Database);
							// Deleting before inserting leaves exactly one row for the text in
							// each song. For example, with 3 songs where only one held the text,
							// each of the 3 ends with one row.
							command.ExecuteNonQuery();
							command.CommandText = "INSERT INTO [VALUES] ( PjesmaID, AttributeID, EnumVal ) " +
																	" VALUES ( " + 
																	ID + ", " +
																	_attributeItem.ID.ToString() + ", " + 
																	iBaseValueID + " ) ";
							command.ExecuteNonQuery();
						}
						else if( (int)row["TypeOfChange"] == 2 )
						{
							// obrisan red
							OleDbCommand command = new OleDbCommand(@"DELETE FROM [VALUES] WHERE " +
																		"PjesmaID = " + ID + 
																		" AND AttributeID = " + _attributeItem.ID.ToString() + ""+ 
																		" AND EnumVal = " + iBaseValueID + ";", _Database);
							command.ExecuteNonQuery();
						}
					}
				}
			}
			else if( _attributeItem.IsLookupText() == true )
			{
				// find basevalueID
				int iBaseValueID = FindBaseValue( _attributeItem.ID, comboBox.Text );

				// The base value ID is found once and then replaces every existing value of the
				// attribute in each song.
				foreach( int ID in _IDList )
				{
					// obrisi sve vrijednosti za atribut 
					OleDbCommand command = new OleDbCommand(@"DELETE FROM [VALUES] WHERE " +
																"PjesmaID = " + ID +
																" AND AttributeID = " + _attributeItem.ID.ToString() +";", _Database);
					command.ExecuteNonQuery();

					// i dodaj novu vrijednost
					command.CommandText =	"INSERT INTO [VALUES] ( PjesmaID, AttributeID, EnumVal ) " +
															" VALUES ( " + 
															ID + ", " +
															_attributeItem.ID.ToString() + ", " + 
															iBaseValueID + " ) ";
					// After the delete, each song holds exactly one value for the attribute.
					command.ExecuteNonQuery();
				}
			}
			else if( _attributeItem.IsNumeric() == true )
			{
				foreach( int ID in _IDList )
				{
					// obrisi sve vrijednosti za atribut 
					OleDbCommand command = new OleDbCommand(@"DELETE FROM [VALUES] WHERE " +
																"PjesmaID = " + ID +
																" AND AttributeID = " + _attributeItem.ID.ToString() + ";", _Database);
					// Existing values are removed first, so each song ends with a single IntVal
					// row. The text is parsed again here; step 1 only let Next through when it
					// parsed as an Int32.
					command.ExecuteNonQuery();

					// i dodaj novu vrijednost
					command.CommandText =	"INSERT INTO [VALUES] ( PjesmaID, AttributeID, IntVal ) " +
															" VALUES ( " + 
															ID + ", " +
															_attributeItem.ID.ToString() + ", " + 
															Convert.ToInt32( textBoxNumeric.Text ).ToString() + " ) ";
					command.ExecuteNonQuery();

					// ako je godina promjeni u tablici LIBRARY_EX
					if( _attributeItem.ID == 5 )
					{
						command = new OleDbCommand(@"UPDATE [LIBRARY_EX] SET Godina = " +
														Convert.ToInt32( textBoxNumeric.Text ).ToString() + 
													" WHERE PjesmaID = " + ID + ";", _Database);
						command.ExecuteNonQuery();
					}
				}
			}
			else
			{
				// An unrecognised attribute kind undoes the hiding done in the final step, so the
				// user can go back. Next stays disabled.
				labelComboDescription.Visible = true;
				textBoxSummary.Visible = false;
				buttonNext.Visible = true;
				buttonBack.Visible = true;
				buttonNext.Enabled = false;
				buttonBack.Enabled = true;
				labelComboDescription.Text = "Doslo je do greske, molimo vratite se jedan korak unatrag...";
			}
		}

		/// <summary>
		/// Returns the ID of the first BASE_VALUES row whose text and attribute match, or -1 when
		/// there is none.
		/// </summary>
		private int FindBaseValue( int AttributeID, string BaseValue )
		{
			OleDbCommand command = new OleDbCommand(@"SELECT BaseValueID FROM BASE_VALUES WHERE TextVal = " + 
														FormatString(BaseValue) + " AND AttributeID = " + AttributeID.ToString(), _Database);

			OleDbDataReader reader = command.ExecuteReader();
			int iBaseValueID;

			if( reader.Read() )
			{
				iBaseValueID = reader.GetInt32(0);
			}
			else
			{
				iBaseValueID = -1;
			}

			reader.Close();
			command.Dispose();

			return iBaseValueID;
		}
        
        /// <summary>
        /// Wraps the text in double quotes and doubles any inner quotes, so ab"c becomes "ab""c". A
        /// null argument throws when Replace is called.
        /// </summary>
        public static string FormatString(string String)
        {
            return "\"" + String.Replace("\"","\"\"") + "\"";
        }

		/// <summary>
		/// Adds each song to CHANGED_SONGS_LIST once, with the current time, then opens a modal
		/// form on the same connection.
		/// </summary>
		private void ApplyChangesToFiles()
		{
			// napravi listu u kojoj se dodaju id svih promjenjenih pjesama
			foreach( int ID in _IDList )
			{
				// dodaj pjesmu ukoliko vec ne postoji
				OleDbCommand command = new OleDbCommand(@"SELECT PjesmaID FROM CHANGED_SONGS_LIST WHERE PjesmaID = " + 
															ID + ";", _Database);
				OleDbDataReader reader = command.ExecuteReader();
				// A song that is already listed is left alone, so repeated runs do not add
				// duplicate rows or update its time.
				if( reader.Read() )
				{
					// ima je u bazi
					reader.Close();
					command.Dispose();
				}
				else
				{
					// nema je u bazi
					reader.Close();
					command.Dispose();

					// dodaj je
					command = new OleDbCommand(@"INSERT INTO CHANGED_SONGS_LIST VALUES ( " + ID + ", " + FormatDateTime( DateTime.Now ) + " );", _Database);
					command.ExecuteNonQuery();
					command.Dispose();
				}
			}
			
			// prikaži dijalog napravi


			// iniciraj update forealz
            BelveTro.UpdateSongXMLForm.UpdateSongXMLForm UpdateSongXML = new BelveTro.UpdateSongXMLForm.UpdateSongXMLForm(_Database);

            // ShowDialog blocks until the update form is closed; only then does the caller add its
            // closing text.
            UpdateSongXML.ShowDialog();
		}

		public static string FormatDateTime( DateTime dt )
		{
			// Builds a #-delimited month-first date literal without zero padding. For example, 14
			// hours, 5 minutes and 7 seconds produce the time part 14:5:7.
			return "#" + dt.Month.ToString() + "/" + dt.Day.ToString() + "/" + dt.Year.ToString() + " " + dt.Hour.ToString() + ":" + dt.Minute.ToString() + ":" + dt.Second.ToString() + "#";
		}
	}
}
