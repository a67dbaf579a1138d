/*
 * Event handlers and helpers for the settings window: they load the stored settings into controls,
 * let the user edit them, and write some derived values back into the settings data sets.
 * MainForm_Load shows button images, turns the stored per-device counts into player-slot
 * assignments, binds controls to dsSettings and dvButtons, and splits the color categories.
 * Players 1–4 get audio devices by drag and drop, and the shared dragSender field tells each drop
 * target where a drag came from. The assignedDevices slot map is shared by those handlers. Each
 * change to it is rendered and then turned back into per-device counts in the Audio row. Color
 * category lists round-trip between comma-separated IDs and pipe-separated names.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

using Infragistics.Win.UltraWinTabControl;
using static Components.FormatPainter;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;



namespace BelveTro.ControlPanel
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// STAThread puts the UI thread in a single-threaded apartment, which Windows Forms needs
        /// for OLE drag and drop and the common file and folder dialogs used here. The theme name
        /// is set before the window is created.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.DoEvents();

            FormatSettings.ThemeName = "ControlPanel";
            Application.Run(new ControlPanelMainForm());
        }

        /// <summary>
        /// Step order matters: LoadImages already selects a library button through lblButton_Click.
        /// Player slots are built from the Audio row before bindings exist. The color lists need
        /// dsSettings.PlayItemColors and dsValues.ButtonCategory to be filled.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            LoadImages();

            LoadAudioDeviceSettings();
            BindControls();

            LoadColorCategories();

            // This overrides the button that LoadImages just highlighted and filtered on. Only the
            // field changes here; the border and the dvButtons filter still follow lblButton0.
            activeButton = lblButton1;
        }

        /// <summary>
        /// Shared by every editor that has a folder button. The sender tells which editor gets the
        /// chosen path, and a cancelled dialog leaves the text unchanged.
        /// </summary>
        private void FolderBrowser_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            if (folderBrowser.ShowDialog() == DialogResult.OK)
                ((UltraTextEditor)sender).Text = folderBrowser.SelectedPath;
        }

        /// <summary>
        /// Shared by file-picking editors. The chosen file name is written to whichever editor
        /// raised the event.
        /// </summary>
        private void FileBrowser_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            if (fileBrowser.ShowDialog() == DialogResult.OK)
            {
                ((UltraTextEditor)sender).Text = this.fileBrowser.FileName;

                // Only the database path editor has a side effect: the button categories are
                // reloaded from the newly chosen file into dsValues, so the category combos and
                // lists can use them.
                if (((UltraTextEditor)sender).Name == "txtBelveTroDB" && txtBelveTroDB.Text != "")
                {
                    // If the file does not exist, a warning is shown instead. The path stays in
                    // the editor.
                    if (File.Exists(txtBelveTroDB.Text) == true)
                    {
                        DataAccess da = new DataAccess();
                        da.LoadCategories(dsValues, txtBelveTroDB.Text);
                    }
                    else
                        MessageBox.Show("Lokacija baze (datoteka BelveTro2k.mdb) nije ispravna, ili je baza oštećena.\nMolimo, na kartici (tabu) \"Lokacije direktorija/datoteka\" odaberite ispravnu bazu.", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// F1 anywhere on the form opens the help table of contents and marks the key as handled so
        /// it goes no further.
        /// </summary>
        private void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                HtmlHelp(this.Handle, HelpFile, HH_DISPLAY_TOC, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Adds an empty directory-replacement pair and moves the currency manager onto it, so the
        /// two bound text boxes edit the new row.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Commits any pending edit of the current pair first, so the values typed into the
            // text boxes are not lost when the position moves.
            cmReplaceDirPairs.EndCurrentEdit();
            dsSettings.ReplaceDirPairsRow dr = this.dsSettings.ReplaceDirPairs.NewReplaceDirPairsRow();
            this.dsSettings.ReplaceDirPairs.Rows.Add(dr);
            // The new row is the last one, so Count - 1 is its position. With two existing pairs,
            // the new row is at position 2.
            cmReplaceDirPairs.Position = this.dsSettings.ReplaceDirPairs.Count - 1;
            this.cmReplaceDirPairs.Refresh();
        }

        /// <summary>
        /// Deletes the current replacement pair after a Yes answer. The Position &gt;= 0 test skips
        /// the removal when the table is empty and the position is -1, though the question is still
        /// asked.
        /// </summary>
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Želite li obrisati stavku u zamjeni direktorija?", "Obrisati", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && cmReplaceDirPairs.Position >= 0)
                cmReplaceDirPairs.RemoveAt(cmReplaceDirPairs.Position);
        }

        /// <summary>
        /// lasttab holds the text of the tab being left. Only the directory-replacement tab has a
        /// leave check.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
        {
            if (lasttab == "Zamjena direktorija")
            {
                // If the current pair is incomplete, the change is cancelled so the user stays on
                // the tab. lasttab is updated only when the switch goes ahead, so the check runs
                // again on the next attempt.
                e.Cancel = !(CheckReplacePairs());
                if (!e.Cancel) lasttab = e.Tab.Text;
            }
            else
                lasttab = e.Tab.Text;
        }

        /// <summary>
        /// Whether closing goes ahead depends only on the cancel field, which is set elsewhere.
        /// </summary>
        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = cancel;
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            HtmlHelp(this.Handle, HelpFile, HH_DISPLAY_TOC, 0);
        }

        /// <summary>
        /// A left-button drag from the device list carries the list item's index as an Int32. That
        /// index is the device index stored in assignedDevices. dragSender is set first so drop
        /// targets can reject drags from the wrong source.
        /// </summary>
        private void lstAudioDevices_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.dragSender = "lstAudioDevices";
                DoDragDrop(((ListViewItem)e.Item).Index, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Starts a drag of a player label so its device can be dropped on the recycle label. The
        /// payload is the player number, not a device index.
        /// </summary>
        private void lblPlayer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                UltraLabel ul = (UltraLabel)sender;
                // The player number is the last character of the control name, for example
                // lblPlayer3 gives 3. This works only for single-digit suffixes.
                int id = Int16.Parse(ul.Name.Substring(ul.Name.Length - 1, 1));

                switch (id)
                {
                    case 1:
                        // A player with no device name shown has nothing to give back, so no drag
                        // starts.
                        if (labelDevice1.Text == "") return;
                        break;
                    case 2:
                        if (labelDevice2.Text == "") return;
                        break;
                    case 3:
                        if (labelDevice3.Text == "") return;
                        break;
                    case 4:
                        if (labelDevice4.Text == "") return;
                        break;
                }

                this.dragSender = "lblPlayer";
                (sender as UltraLabel).DoDragDrop(id, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// A player label accepts a move only for Int32 data that did not come from another player
        /// label, which in practice means a device dragged from the list. The border highlight
        /// marks it as the target.
        /// </summary>
        private void lblPlayer_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            UltraLabel ul = (UltraLabel)sender;
            int id = Int16.Parse(ul.Name.Substring(ul.Name.Length - 1, 1));

            if (e.Data.GetDataPresent("System.Int32") == true && this.dragSender != "lblPlayer")
            {
                e.Effect = DragDropEffects.Move;
                ul.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
                ul.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Removes the drop-target highlight that DragEnter added.
        /// </summary>
        private void lblPlayer_DragLeave(object sender, System.EventArgs e)
        {
            UltraLabel ul = (UltraLabel)sender;
            ul.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            ul.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
        }

        /// <summary>
        /// The payload is the device's list index, set by lstAudioDevices_ItemDrag.
        /// </summary>
        private void lblPlayer_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            int deviceId = Int32.Parse(e.Data.GetData("System.Int32").ToString());

            UltraLabel ul = (UltraLabel)sender;
            int id = Int16.Parse(ul.Name.Substring(ul.Name.Length - 1, 1));

            if (e.Data.GetDataPresent("System.Int32", false) == true)
            {
                // Slot keys are zero-based while label numbers start at 1. Dropping device 2 on
                // lblPlayer3 stores assignedDevices[2] = 2.
                assignedDevices[id-1] = deviceId;

                // An occupied player stops accepting drops until its device is recycled. Showing
                // the usage again also rewrites the per-device counts in the Audio row.
                ul.AllowDrop = false;
                ShowAudioDevicesUsage();
            }

            ul.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            ul.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
        }

        /// <summary>
        /// The recycle label accepts only drags that did not start in the device list, so its
        /// payload is always a player number from lblPlayer_MouseDown.
        /// </summary>
        private void lblRecycle_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Int32") == true && this.dragSender != "lstAudioDevices")
            {
                e.Effect = DragDropEffects.Move;
                lblRecycle.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
                lblRecycle.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        private void lblRecycle_DragLeave(object sender, System.EventArgs e)
        {
            lblRecycle.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            lblRecycle.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
        }

        /// <summary>
        /// Frees a player slot: the dropped integer is a player number, 1 to 4, not a device index.
        /// </summary>
        private void lblRecycle_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            int deviceId = Int32.Parse(e.Data.GetData("System.Int32").ToString());
            // FindPlayer maps that number back to its label, for example 2 to lblPlayer2.
            UltraLabel ul = FindPlayer(deviceId);

            if (e.Data.GetDataPresent("System.Int32", false) == true)
            {
                // The freed player can accept a device again. Its zero-based slot key, taken from
                // the label name, is removed from the map, so the slot reads as unassigned.
                ul.AllowDrop = true;
                assignedDevices.Remove(Int16.Parse(ul.Name.Substring(ul.Name.Length - 1, 1)) - 1);
                ShowAudioDevicesUsage();
            }

            lblRecycle.AllowDrop = true;
            lblRecycle.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            lblRecycle.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
        }

        /// <summary>
        /// Makes the clicked library button the active one. It clears the highlight from all six
        /// buttons, highlights the sender, and filters dvButtons to that button's row.
        /// </summary>
        private void lblButton_Click(object sender, System.EventArgs e)
        {
            lblButton0.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            lblButton0.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;

            lblButton1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            lblButton1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;

            lblButton2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            lblButton2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;

            lblButton3.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            lblButton3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;

            lblButton4.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            lblButton4.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;

            lblButton5.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            lblButton5.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;

            UltraLabel ul = (UltraLabel)sender;
            ul.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            ul.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.activeButton = (UltraLabel)sender;

            string buttonNo = activeButton.Name.Substring(activeButton.Name.Length - 1, 1);
            // The digit at the end of the name selects the settings row. lblButton3 gives the
            // filter "ButtonNo = 3", and the controls bound to dvButtons then show and edit only
            // that row.
            dvButtons.RowFilter = "ButtonNo = " + buttonNo;
        }

        private void cmbButtonType_ValueChanged(object sender, System.EventArgs e)
        {
            EnableButtonFields(int.Parse(cmbButtonType.Value.ToString()));
        }

        /// <summary>
        /// Previews the chosen picture on the active button at once, using the image index from the
        /// selected row's Value cell.
        /// </summary>
        private void cmbButtonPic_ValueChanged(object sender, System.EventArgs e)
        {
            activeButton.Appearance.Image = cmbButtonPic.SelectedRow.Cells["Value"].Value;
        }

        /// <summary>
        /// Enables the button detail fields by command type. Type 1 uses category and picture, type
        /// 2 only picture, and type 3 all fields including the two directories. Any other value
        /// disables everything. Whenever the directory editors are disabled, their text is also
        /// cleared, so no stale directory stays shown for a type that does not use it.
        /// </summary>
        private void EnableButtonFields(int item)
        {
            switch (item)
            {
                case 1:
                    txtStartButtonDir.Enabled = false;
                    txtButtonDir.Enabled = false;

                    txtStartButtonDir.Text = "";
                    txtButtonDir.Text = "";

                    cmbButtonCategory.Enabled = true;
                    cmbButtonPic.Enabled = true;
                    break;
                case 2:
                    cmbButtonPic.Enabled = true;

                    txtStartButtonDir.Enabled = false;
                    txtButtonDir.Enabled = false;

                    txtStartButtonDir.Text = "";
                    txtButtonDir.Text = "";

                    cmbButtonCategory.Enabled = false;
                    break;
                case 3:
                    cmbButtonCategory.Enabled = true;
                    cmbButtonPic.Enabled = true;

                    txtStartButtonDir.Enabled = true;
                    txtButtonDir.Enabled = true;
                    break;
                default:
                    cmbButtonCategory.Enabled = false;
                    cmbButtonPic.Enabled = false;

                    txtStartButtonDir.Enabled = false;
                    txtButtonDir.Enabled = false;

                    txtStartButtonDir.Text = "";
                    txtButtonDir.Text = "";
                    break;
            }
        }

        /// <summary>
        /// Fills the list of free categories and the five color lists. Each color list receives the
        /// names of its stored category IDs. GetCategoryItems removes each of those names from
        /// lstKategorije, so only categories not assigned to any color stay free.
        /// </summary>
        private void LoadColorCategories()
        {
            // Only categories with a positive Value are offered. Entries at zero or below never
            // appear in the free list.
            foreach (dsValues.ButtonCategoryRow dr in this.dsValues.ButtonCategory.Rows)
            {
                if (dr.Value > 0) lstKategorije.Items.Add(dr.Text);
            }

            // All color settings live in the first PlayItemColors row, so that row must exist.
            categoryColor0.Items = GetCategoryItems(((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color0Index);
            categoryColor1.Items = GetCategoryItems(((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color1Index);
            categoryColor2.Items = GetCategoryItems(((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color2Index);
            categoryColor3.Items = GetCategoryItems(((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color3Index);
            categoryColor4.Items = GetCategoryItems(((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color4Index);
        }

        /// <summary>
        /// Reverse of LoadColorCategories: turns each color list's pipe-separated names back into
        /// comma-separated IDs in the first PlayItemColors row.
        /// </summary>
        private void GetColorCategories()
        {
            ((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color0Index = GetColorCategoryIDs(categoryColor0.Items);
            ((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color1Index = GetColorCategoryIDs(categoryColor1.Items);
            ((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color2Index = GetColorCategoryIDs(categoryColor2.Items);
            ((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color3Index = GetColorCategoryIDs(categoryColor3.Items);
            ((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color4Index = GetColorCategoryIDs(categoryColor4.Items);
        }

        /// <summary>
        /// Turns stored IDs into display names, for example "3,7," into "Rock|Jazz" when those are
        /// the names of IDs 3 and 7. Empty pieces, such as a trailing comma, are skipped.
        /// </summary>
        private string GetCategoryItems(string data)
        {
            string category = "";
            string result = "";

            try
            {
                string[] arCategories = data.Split(',');
                foreach (string s in arCategories)
                {
                    if (s != "")
                    {
                        category = GetCategoryByID(int.Parse(s));
                        if (result.Length == 0) result += category;
                        else result = result + "|" + category;
                        // Each category named here leaves the free list, so a category belongs
                        // either to one color or to the free pool.
                        lstKategorije.Items.Remove(category);
                    }
                }
            }
            catch
            {
                // If any ID is not a number, the whole list comes back empty, even names already
                // resolved. Names removed from the free list before the failure stay removed.
                return "";
            }
            return result;
        }

        /// <summary>
        /// Linear search over the category table. An unknown ID gives a fixed placeholder text, not
        /// an exception.
        /// </summary>
        private string GetCategoryByID(int id)
        {
            foreach (dsValues.ButtonCategoryRow dr in this.dsValues.ButtonCategory.Rows)
            {
                if (dr.Value == id)
                    return dr.Text;
            }

            return "Kategorija ne postoji";
        }

        /// <summary>
        /// Turns "Rock|Jazz" back into "3,7". The first non-empty name is written without a comma,
        /// later ones get a leading comma, and empty pieces are skipped.
        /// </summary>
        private string GetColorCategoryIDs(string data)
        {
            string[] arCategories = data.Split('|');
            string categoryIDs = "";

            foreach (string s in arCategories)
            {
                if (categoryIDs.Length == 0)
                {
                    if (s != "") categoryIDs += GetCategoryIDByName(s).ToString();
                }
                else
                    if (s != "") categoryIDs = categoryIDs + "," + GetCategoryIDByName(s).ToString();
            }

            return categoryIDs;
        }

        /// <summary>
        /// Returns the ID of the first category with exactly this text. If no name matches, 0 is
        /// returned, which the free list never shows since it lists only positive IDs.
        /// </summary>
        private int GetCategoryIDByName(string category)
        {
            foreach (dsValues.ButtonCategoryRow dr in this.dsValues.ButtonCategory.Rows)
            {
                if (dr.Text == category)
                    return dr.Value;
            }

            return 0;
        }

        /// <summary>
        /// Shows each picture combo row and each color combo row with the image at the same index
        /// in its image list, so each list needs at least as many images as its combo has rows.
        /// </summary>
        private void LoadImages()
        {
            for (int i = 0; i <= cmbButtonPic.Rows.Count - 1; i++)
            {
                cmbButtonPic.Rows[i].Appearance.Image = ilGumbi.Images[i];
            }

            for (int i = 0; i <= cmbColorDefault.Rows.Count - 1; i++)
            {
                cmbColorDefault.Rows[i].Appearance.Image = ilColors.Images[i];
            }

            // The six library buttons show the image index stored in ButtonXIndex of
            // LibraryButtons rows 0 to 5, in the same order as FindButton.
            for (int i = 0; i <= 5; i++)
                this.FindButton(i).Appearance.Image = int.Parse(this.dsSettings.LibraryButtons.Rows[i]["ButtonXIndex"].ToString());

            lblButton_Click(lblButton0, null);
        }

        /// <summary>
        /// Builds the player-slot map from per-device counts in the Audio row. Each device takes as
        /// many consecutive slots as its DeviceNActive value, up to four slots in total.
        /// </summary>
        private void LoadAudioDeviceSettings()
        {
            int player = 0;
            int active;

            // The loop bound is HH_HELP_CONTEXT, the same constant used by
            // UpdateAudioDevicesUsage, so both walk the same DeviceNActive columns. Example:
            // Device0Active = 1 and Device1Active = 2 give slots 0→0, 1→1 and 2→1.
            for (int i = 0; i <= HH_HELP_CONTEXT; i++)
            {
                active = int.Parse(this.dsSettings.Audio.Rows[0]["Device" + i.ToString() + "Active"].ToString());

                if (active > 0)
                {
                    for (int j = 1; j <= active; j++)
                    {
                        // Add inserts a new slot key. The map must be empty on entry, which holds
                        // when this runs once from MainForm_Load.
                        this.assignedDevices.Add(player, i);
                        player++;
                        // When all four players are filled, later devices and any extra counts are
                        // ignored, and the display is refreshed before leaving early.
                        if (player == 4)
                        {
                            ShowAudioDevicesUsage();
                            return;
                        }
                    }
                }
            }

            ShowAudioDevicesUsage();
        }

        /// <summary>
        /// Shows each player's device from the slot map. Every label is cleared first, so a freed
        /// slot reads as empty.
        /// </summary>
        private void ShowAudioDevicesUsage()
        {
            labelDevice1.Text = "";
            labelDevice2.Text = "";
            labelDevice3.Text = "";
            labelDevice4.Text = "";

            for (int i = 0; i <= 4; i++)
            {
                int deviceID = 0;
                string deviceName = "";

                // A missing slot key reads as null here and counts as empty.
                if (assignedDevices[i] != null)
                {
                    deviceID = (int)assignedDevices[i];
                    // A device index past the end of the device list is treated as unnamed, so
                    // that player shows the empty image.
                    if (deviceID < lstAudioDevices.Items.Count) deviceName = lstAudioDevices.Items[deviceID].Text;
                }

                switch (i)
                {
                    case 0:
                        labelDevice1.Text = deviceName;
                        // Image indices 0 to 3 are the assigned pictures of players 1 to 4, and 4
                        // to 7 their empty pictures, so player n uses n - 1 or n + 3.
                        if (deviceName == "") lblPlayer1.Appearance.Image = 4;
                        else lblPlayer1.Appearance.Image = 0;
                        break;
                    case 1:
                        labelDevice2.Text = deviceName;
                        if (deviceName == "") lblPlayer2.Appearance.Image = 5;
                        else lblPlayer2.Appearance.Image = 1;
                        break;
                    case 2:
                        labelDevice3.Text = deviceName;
                        if (deviceName == "") lblPlayer3.Appearance.Image = 6;
                        else lblPlayer3.Appearance.Image = 2;
                        break;
                    case 3:
                        labelDevice4.Text = deviceName;
                        if (deviceName == "") lblPlayer4.Appearance.Image = 7;
                        else lblPlayer4.Appearance.Image = 3;
                        break;
                }
            }

            UpdateAudioDevicesUsage();
        }

        /// <summary>
        /// Derives each device's active count from the four slots and stores it in the Audio row.
        /// This is the reverse of LoadAudioDeviceSettings, so slots {0:0, 1:1, 2:1} give
        /// Device0Active = 1, Device1Active = 2 and 0 for the others.
        /// </summary>
        private void UpdateAudioDevicesUsage()
        {
            for (int i = 0; i <= HH_HELP_CONTEXT; i++)
            {
                int deviceCnt = 0;

                for (int j = 0; j < 4; j++)
                {
                    if (assignedDevices[j] != null)
                    {
                        if (i == (int)assignedDevices[j])
                            deviceCnt += 1;
                    }
                }

                this.dsSettings.Audio.Rows[0]["Device" + i.ToString() + "Active"] = deviceCnt;
            }
        }

        /// <summary>
        /// Adding a binding to a property that is already bound throws, so this must run only once;
        /// MainForm_Load calls it.
        /// </summary>
        private void BindControls()
        {
            // This currency manager holds the current pair for both replacement text boxes, and
            // btnAdd, btnRemove and CheckReplacePairs move or commit through it.
            cmReplaceDirPairs = (CurrencyManager)this.BindingContext[this.dsSettings, "ReplaceDirPairs"];
            this.txtReplaceWith.DataBindings.Add("Text", this.dsSettings, "ReplaceDirPairs.ReplacementDir");
            // The button detail controls bind to the filtered dvButtons view, so they edit
            // whichever row lblButton_Click filtered to.
            this.cmbButtonPic.DataBindings.Add("Value", this.dvButtons, "ButtonXIndex");
            this.cmbButtonCategory.DataBindings.Add("Value", this.dvButtons, "ButtonXCategoryID");
            this.cmbButtonType.DataBindings.Add("Value", this.dvButtons, "ButtonXCommandType");
            this.txtButtonDir.DataBindings.Add("Value", this.dvButtons, "ButtonXDirectory");
            this.txtStartButtonDir.DataBindings.Add("Value", this.dvButtons, "ButtonXStartDirectory");
            // The remaining controls bind to single-row settings tables through the data set, and
            // edits go to the current row of each table.
            this.cmbColorDefault.DataBindings.Add("Value", this.dsSettings, "PlayItemColors.DefaultColor");
            this.chkShowSaveButton.DataBindings.Add("Checked", this.dsSettings, "Options.ShowSaveButton");
            this.chkAutoStart.DataBindings.Add("Checked", this.dsSettings, "Options.AutoStart");
            this.chkAskPlaylistName.DataBindings.Add("Checked", this.dsSettings, "Options.AskPlaylistName");
            this.chkFireLibMoveable.DataBindings.Add("Checked", this.dsSettings, "Options.FireLibMoveable");
            this.chkPlayListAutomatic.DataBindings.Add("Checked", this.dsSettings, "Options.PlayListAutomatic");
            this.chkDIsableShutDown.DataBindings.Add("Checked", this.dsSettings, "Options.DisableShutdown");
            this.txtReplaceInDB.DataBindings.Add("Text", this.dsSettings, "ReplaceDirPairs.OriginalDir");
            this.txtPlayListDIr.DataBindings.Add("Text", this.dsSettings, "FileLocations.PlayListDir");
            this.txtBelveTroDB.DataBindings.Add("Text", this.dsSettings, "FileLocations.BelveTroDb");
            this.chkCutListSupport.DataBindings.Add("Checked", this.dsSettings, "Audio.CutListSupport");
            this.numDefaultFadeOut.DataBindings.Add("Value", this.dsSettings, "Audio.DefaultFadeOut");
            this.numBuffers.DataBindings.Add("Value", this.dsSettings, "Audio.BufferCount");
            this.cmbBufferSize.DataBindings.Add("Value", this.dsSettings, "Audio.OutputBufferSize");
            this.numResampleFIRLength.DataBindings.Add("Value", this.dsSettings, "Audio.ResampleFIRLength");
            this.cmbPreloadTotalBufferSize.DataBindings.Add("Value", this.dsSettings, "Audio.PreloadTotalBufferSize");
            this.cmbPreloadFileBufferSize.DataBindings.Add("Value", this.dsSettings, "Audio.PreloadFileBufferSize");
            this.numPreloadBuffers.DataBindings.Add("Value", this.dsSettings, "Audio.PreloadConcurrentCount");
            this.chkResampleActive.DataBindings.Add("Checked", this.dsSettings, "Audio.Resample");
            this.cmbResampleOutFreq.DataBindings.Add("Value", this.dsSettings, "Audio.ResampleOutFreq");
            this.cmbCueDevice.DataBindings.Add("Value", this.dsSettings, "Audio.CuerDevice");
            this.numHistoryInterval1.DataBindings.Add("Value", this.dsSettings, "SongHistory.SongHistoryInterval0");
            this.numHistoryInterval2.DataBindings.Add("Value", this.dsSettings, "SongHistory.SongHistoryInterval1");
            this.numHistoryInterval3.DataBindings.Add("Value", this.dsSettings, "SongHistory.SongHistoryInterval2");
            this.txtTimeSyncServer.DataBindings.Add("Text", this.dsSettings, "Options.TimeSyncServer");
            this.txtFileScanLimit.DataBindings.Add("Value", this.dsSettings, "Options.FileScanLimit");
            this.chCtrlClickEndChannel.DataBindings.Add("Checked", this.dsSettings, "Options.CtrlClickStop");
            this.chSameChannelPlay.DataBindings.Add("Checked", this.dsSettings, "Options.ChannelBlink");
        }

        /// <summary>
        /// The control's Tag holds a help context ID as text. If it has one, that topic opens.
        /// Otherwise the table of contents opens. The Tag must be a string or null, since another
        /// object type fails the cast.
        /// </summary>
        private void ShowHelp(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Control ctrl = (Control)sender;
            if ((string)ctrl.Tag != "")
            {
                int levelId = System.Convert.ToInt32(ctrl.Tag);
                HtmlHelp(this.Handle, HelpFile, HH_HELP_CONTEXT, levelId);
            }
            else
                HtmlHelp(this.Handle, HelpFile, HH_DISPLAY_TOC, 0);

            hlpevent.Handled = true;
        }

        /// <summary>
        /// Decides whether the replacement tab may be left. If both boxes are filled, the edit is
        /// committed and the answer is true. If either is empty while pairs exist, a warning is
        /// shown and the answer is false. An empty table with empty boxes is accepted.
        /// </summary>
        private bool CheckReplacePairs()
        {
            if (txtReplaceInDB.Text != "" && txtReplaceWith.Text != "")
                cmReplaceDirPairs.EndCurrentEdit();
            else if (this.dsSettings.ReplaceDirPairs.Rows.Count > 0)
            {
                MessageBox.Show("Morate odabrati oba direktorija za zamjenu!", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps a player number, 1 to 4, to its label. Any other number gives null.
        /// </summary>
        private UltraLabel FindPlayer(int id)
        {
            switch (id)
            {
                case 1:
                    return lblPlayer1;
                case 2:
                    return lblPlayer2;
                case 3:
                    return lblPlayer3;
                case 4:
                    return lblPlayer4;
            }
            return null;
        }

        /// <summary>
        /// Maps a library button index, 0 to 5, to its label, matching the LibraryButtons row
        /// order. Any other index gives null.
        /// </summary>
        private UltraLabel FindButton(int id)
        {
            switch (id)
            {
                case 0:
                    return lblButton0;
                case 1:
                    return lblButton1;
                case 2:
                    return lblButton2;
                case 3:
                    return lblButton3;
                case 4:
                    return lblButton4;
                case 5:
                    return lblButton5;
            }
            return null;
        }
    }
}
