using AttribSearchComponents = BelveTro.UI;
namespace BelveTro.UI
{
    partial class LibrarySearchFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            _closing = true;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout gridRezultati_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LibrarySearchFrm));
            this.label1 = new System.Windows.Forms.Label();
            this.cbBlokovi = new System.Windows.Forms.ComboBox();
            this.attribSearch = new AttribSearchComponents.AttribSearch();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnKolone = new System.Windows.Forms.Button();
            this.btnDetalji = new System.Windows.Forms.Button();
            this.cmdPretrazivanje = new System.Windows.Forms.Button();
            this.cmdFilter = new System.Windows.Forms.Button();
            this.cmdSakrij = new System.Windows.Forms.Button();
            this.gridRezultati = new Janus.Windows.GridEX.GridEX();
            this.listMenu = new System.Windows.Forms.ContextMenu();
            this.cmdSongInfo = new System.Windows.Forms.MenuItem();
            this.mnuDetaljiPjesme = new System.Windows.Forms.MenuItem();
            this.menuItemOsnovniPodaci = new System.Windows.Forms.MenuItem();
            this.cmdToPlayer = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.cmdSlucajniOdabir = new System.Windows.Forms.MenuItem();
            this.searchResultForGrid = new BelveTro.UI.SearchResultForGrid();
            this.ilIcons = new System.Windows.Forms.ImageList(this.components);
            this.lblPronadjenih = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblVrijeme = new System.Windows.Forms.Label();
            this.lblKomada = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmdPrebaciZatvori = new System.Windows.Forms.Button();
            this.cmdPrebaci = new System.Windows.Forms.Button();
            this.cmdPopuni = new System.Windows.Forms.Button();
            this.panelLijevi = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.timerGridScan = new System.Timers.Timer();
            this.timerCheck = new System.Timers.Timer();
            this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRezultati)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultForGrid)).BeginInit();
            this.panelLijevi.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerGridScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerCheck)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.SystemColors.Highlight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(232, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = " Blokovi na raspolaganju:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.UseMnemonic = false;
            // 
            // cbBlokovi
            // 
            this.cbBlokovi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBlokovi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBlokovi.Location = new System.Drawing.Point(4, 28);
            this.cbBlokovi.Name = "cbBlokovi";
            this.cbBlokovi.Size = new System.Drawing.Size(232, 21);
            this.cbBlokovi.TabIndex = 4;
            this.cbBlokovi.Enter += new System.EventHandler(this.cbBlokovi_Enter);
            this.cbBlokovi.SelectionChangeCommitted += new System.EventHandler(this.cbBlokovi_SelectionChangeCommitted);
            // 
            // attribSearch
            // 
            this.attribSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.attribSearch.AutoScroll = true;
            this.attribSearch.Database = null;
            this.attribSearch.Location = new System.Drawing.Point(4, 76);
            this.attribSearch.Name = "attribSearch";
            this.attribSearch.SearchFields = null;
            this.attribSearch.SearchParameters = "";
            this.attribSearch.Size = new System.Drawing.Size(232, 540);
            this.attribSearch.TabIndex = 5;
            this.attribSearch.Enter += new System.EventHandler(this.attribSearch_Enter);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BackColor = System.Drawing.SystemColors.Highlight;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label3.Location = new System.Drawing.Point(4, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(232, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = " Postavke pretraživanja:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.UseMnemonic = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnKolone);
            this.panel1.Controls.Add(this.btnDetalji);
            this.panel1.Controls.Add(this.cmdPretrazivanje);
            this.panel1.Controls.Add(this.cmdFilter);
            this.panel1.Controls.Add(this.cmdSakrij);
            this.panel1.Controls.Add(this.gridRezultati);
            this.panel1.Controls.Add(this.lblPronadjenih);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.lblVrijeme);
            this.panel1.Controls.Add(this.lblKomada);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.cmdPrebaciZatvori);
            this.panel1.Controls.Add(this.cmdPrebaci);
            this.panel1.Location = new System.Drawing.Point(4, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 648);
            this.panel1.TabIndex = 9;
            // 
            // btnKolone
            // 
            this.btnKolone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnKolone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnKolone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKolone.ImageIndex = 0;
            this.btnKolone.Location = new System.Drawing.Point(308, 616);
            this.btnKolone.Name = "btnKolone";
            this.btnKolone.Size = new System.Drawing.Size(68, 23);
            this.btnKolone.TabIndex = 58;
            this.btnKolone.Text = "Kolone";
            this.toolTip.SetToolTip(this.btnKolone, "Otvara prozor za definiranje filtera (Ctrl+F)");
            this.btnKolone.Click += new System.EventHandler(this.btnKolone_Click);
            // 
            // btnDetalji
            // 
            this.btnDetalji.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDetalji.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDetalji.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDetalji.ImageIndex = 0;
            this.btnDetalji.Location = new System.Drawing.Point(236, 616);
            this.btnDetalji.Name = "btnDetalji";
            this.btnDetalji.Size = new System.Drawing.Size(68, 23);
            this.btnDetalji.TabIndex = 57;
            this.btnDetalji.Text = "Detalji";
            this.toolTip.SetToolTip(this.btnDetalji, "Otvara prozor za definiranje filtera (Ctrl+F)");
            this.btnDetalji.Click += new System.EventHandler(this.btnDetalji_Click);
            // 
            // cmdPretrazivanje
            // 
            this.cmdPretrazivanje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdPretrazivanje.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdPretrazivanje.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPretrazivanje.ImageIndex = 1;
            this.cmdPretrazivanje.Location = new System.Drawing.Point(148, 616);
            this.cmdPretrazivanje.Name = "cmdPretrazivanje";
            this.cmdPretrazivanje.Size = new System.Drawing.Size(84, 23);
            this.cmdPretrazivanje.TabIndex = 56;
            this.cmdPretrazivanje.Text = "Pretraživanje...";
            this.toolTip.SetToolTip(this.cmdPretrazivanje, "Otvara prozor za definiranje pretrage (Ctrl+G)");
            this.cmdPretrazivanje.Click += new System.EventHandler(this.cmdPretrazivanje_Click);
            // 
            // cmdFilter
            // 
            this.cmdFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdFilter.ImageIndex = 0;
            this.cmdFilter.Location = new System.Drawing.Point(76, 616);
            this.cmdFilter.Name = "cmdFilter";
            this.cmdFilter.Size = new System.Drawing.Size(68, 23);
            this.cmdFilter.TabIndex = 55;
            this.cmdFilter.Text = "Filtriranje...";
            this.toolTip.SetToolTip(this.cmdFilter, "Otvara prozor za definiranje filtera (Ctrl+F)");
            this.cmdFilter.Click += new System.EventHandler(this.cmdFilter_Click);
            // 
            // cmdSakrij
            // 
            this.cmdSakrij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdSakrij.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdSakrij.Location = new System.Drawing.Point(4, 616);
            this.cmdSakrij.Name = "cmdSakrij";
            this.cmdSakrij.Size = new System.Drawing.Size(68, 23);
            this.cmdSakrij.TabIndex = 4;
            this.cmdSakrij.Text = ">> Sakrij";
            this.toolTip.SetToolTip(this.cmdSakrij, "Sakriva lijevu stranu prozora odgovornu za upis parametara pretraživanja");
            this.cmdSakrij.Click += new System.EventHandler(this.cmdSakrij_Click);
            // 
            // gridRezultati
            // 
            this.gridRezultati.AcceptsEscape = false;
            this.gridRezultati.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridRezultati.AutomaticSort = false;
            this.gridRezultati.ColumnAutoResize = true;
            this.gridRezultati.ContextMenu = this.listMenu;
            this.gridRezultati.DataSource = this.searchResultForGrid.SEARCH_RESULT_FOR_GRID;
            gridRezultati_DesignTimeLayout.LayoutString = @"<GridEXLayoutData><RootTable><Caption>SEARCH_RESULT_FOR_GRID</Caption><Columns Collection=""true""><Column0 ID=""Selected""><ColumnType>CheckBox</ColumnType><DataMember>Selected</DataMember><EditType>CheckBox</EditType><Key>Selected</Key><Position>0</Position><Width>28</Width><ActAsSelector>True</ActAsSelector><CellStyle><Font>Tahoma, 12pt, style=Bold</Font></CellStyle></Column0><Column1 ID=""OrderNo""><DataMember>OrderNo</DataMember><EditType>NoEdit</EditType><Key>OrderNo</Key><Position>1</Position><TextAlignment>Center</TextAlignment><Width>32</Width><CellStyle><Font>Tahoma, 9.75pt, style=Bold</Font><ForeColor>Blue</ForeColor></CellStyle></Column1><Column2 ID=""OnDiskStatus""><ColumnType>Image</ColumnType><DataMember>OnDiskStatus</DataMember><EditType>NoEdit</EditType><ImageIndex>0</ImageIndex><Key>OnDiskStatus</Key><Position>2</Position><Width>24</Width></Column2><Column3 ID=""PjesmaID""><Caption>PjesmaID</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>PjesmaID</DataMember><Key>PjesmaID</Key><Position>3</Position><Visible>False</Visible></Column3><Column4 ID=""Title""><Caption>Naziv</Caption><DataMember>Naziv</DataMember><EditType>NoEdit</EditType><Key>Title</Key><Position>4</Position><Width>170</Width></Column4><Column5 ID=""Performer""><Caption>Izvođač</Caption><DataMember>Autor</DataMember><EditType>NoEdit</EditType><Key>Performer</Key><Position>5</Position><Width>122</Width></Column5><Column6 ID=""Length""><Bound>False</Bound><Caption>Trajanje</Caption><EditTarget>Text</EditTarget><EditType>NoEdit</EditType><Key>Length</Key><Position>6</Position><Width>69</Width></Column6><Column7 ID=""Duzina""><DataMember>Duzina</DataMember><EditTarget>Text</EditTarget><EditType>NoEdit</EditType><Key>Duzina</Key><Position>7</Position><Visible>False</Visible><Width>111</Width></Column7><Column8 ID=""DuzinaMsec""><DataMember>DuzinaMsec</DataMember><Key>DuzinaMsec</Key><Position>8</Position><Visible>False</Visible></Column8><Column9 ID=""Path""><DataMember>Path</DataMember><Key>Path</Key><Position>9</Position><Visible>False</Visible></Column9><Column10 ID=""StartCue""><DataMember>StartCue</DataMember><Key>StartCue</Key><Position>10</Position><Visible>False</Visible></Column10><Column11 ID=""Datum""><Caption>Datum</Caption><DataMember>Datum</DataMember><EditType>NoEdit</EditType><Key>Datum</Key><Position>11</Position><Width>83</Width></Column11></Columns><GroupCondition ID="""" /><Key>SEARCH_RESULT_FOR_GRID</Key><RowHeight>18</RowHeight><StoredFilters Collection=""true""><StoredFilter0 ID=""Title""><FilterCondition><ColumnIndex>4</ColumnIndex><ConditionOperator>Contains</ConditionOperator></FilterCondition><Key>Title</Key></StoredFilter0><StoredFilter1 ID=""Performer""><FilterCondition><ColumnIndex>5</ColumnIndex><ConditionOperator>Contains</ConditionOperator></FilterCondition><Key>Performer</Key></StoredFilter1></StoredFilters></RootTable></GridEXLayoutData>";
            this.gridRezultati.DesignTimeLayout = gridRezultati_DesignTimeLayout;
            this.gridRezultati.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridRezultati.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.ControlCharacter;
            this.gridRezultati.ExternalImageList = this.ilIcons;
            this.gridRezultati.FilterRowInfoText = "Filtriranje zapisa";
            this.gridRezultati.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridRezultati.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
            this.gridRezultati.GroupByBoxVisible = false;
            this.gridRezultati.Location = new System.Drawing.Point(4, 20);
            this.gridRezultati.Name = "gridRezultati";
            this.gridRezultati.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridRezultati.Size = new System.Drawing.Size(532, 592);
            this.gridRezultati.TabIndex = 0;
            this.gridRezultati.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.NextControl;
            this.gridRezultati.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridRezultati_FormattingRow);
            this.gridRezultati.ColumnHeaderClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridRezultati_ColumnHeaderClick);
            this.gridRezultati.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridRezultati_LoadingRow);
            this.gridRezultati.SortKeysChanged += new System.EventHandler(this.gridRezultati_SortKeysChanged);
            this.gridRezultati.Enter += new System.EventHandler(this.gridRezultati_Enter);
            this.gridRezultati.SizeChanged += new System.EventHandler(this.gridRezultati_SizeChanged);
            this.gridRezultati.CurrentCellChanged += new System.EventHandler(this.gridRezultati_CurrentCellChanged);
            this.gridRezultati.Scroll += new System.EventHandler(this.gridRezultati_Scroll);
            this.gridRezultati.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridRezultati_CellValueChanged);
            this.gridRezultati.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridRezultati_MouseUp);
            this.gridRezultati.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridRezultati_KeyPress);
            // 
            // listMenu
            // 
            this.listMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmdSongInfo,
            this.mnuDetaljiPjesme,
            this.menuItemOsnovniPodaci,
            this.cmdToPlayer,
            this.menuItem1,
            this.cmdSlucajniOdabir});
            // 
            // cmdSongInfo
            // 
            this.cmdSongInfo.Index = 0;
            this.cmdSongInfo.Shortcut = System.Windows.Forms.Shortcut.ShiftF5;
            this.cmdSongInfo.Text = "Info o pjesmi...";
            this.cmdSongInfo.Click += new System.EventHandler(this.cmdSongInfo_Click);
            // 
            // mnuDetaljiPjesme
            // 
            this.mnuDetaljiPjesme.Index = 1;
            this.mnuDetaljiPjesme.Text = "Detalji pjesme";
            this.mnuDetaljiPjesme.Click += new System.EventHandler(this.mnuDetaljiPjesme_Click);
            // 
            // menuItemOsnovniPodaci
            // 
            this.menuItemOsnovniPodaci.Index = 2;
            this.menuItemOsnovniPodaci.Text = "Osnovni podaci";
            this.menuItemOsnovniPodaci.Click += new System.EventHandler(this.menuItemOsnovniPodaci_Click);
            // 
            // cmdToPlayer
            // 
            this.cmdToPlayer.Index = 3;
            this.cmdToPlayer.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.cmdToPlayer.Text = "Na player";
            this.cmdToPlayer.Click += new System.EventHandler(this.cmdToPlayer_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 4;
            this.menuItem1.Text = "-";
            // 
            // cmdSlucajniOdabir
            // 
            this.cmdSlucajniOdabir.Index = 5;
            this.cmdSlucajniOdabir.Text = "Slučajni odabir...";
            this.cmdSlucajniOdabir.Click += new System.EventHandler(this.cmdSlucajniOdabir_Click);
            // 
            // searchResultForGrid
            // 
            this.searchResultForGrid.DataSetName = "SearchResultForGrid";
            this.searchResultForGrid.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // ilIcons
            // 
            this.ilIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.ilIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.ilIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIcons.ImageStream")));
            this.ilIcons.TransparentColor = System.Drawing.Color.White;
            // 
            // lblPronadjenih
            // 
            this.lblPronadjenih.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPronadjenih.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPronadjenih.Location = new System.Drawing.Point(68, 4);
            this.lblPronadjenih.Name = "lblPronadjenih";
            this.lblPronadjenih.Size = new System.Drawing.Size(40, 16);
            this.lblPronadjenih.TabIndex = 54;
            this.lblPronadjenih.Text = "0";
            // 
            // label8
            // 
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.Location = new System.Drawing.Point(4, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 16);
            this.label8.TabIndex = 53;
            this.label8.Text = "Pronađenih:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblVrijeme
            // 
            this.lblVrijeme.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblVrijeme.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVrijeme.Location = new System.Drawing.Point(344, 4);
            this.lblVrijeme.Name = "lblVrijeme";
            this.lblVrijeme.Size = new System.Drawing.Size(64, 16);
            this.lblVrijeme.TabIndex = 52;
            this.lblVrijeme.Text = "55:30";
            // 
            // lblKomada
            // 
            this.lblKomada.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblKomada.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblKomada.Location = new System.Drawing.Point(212, 4);
            this.lblKomada.Name = "lblKomada";
            this.lblKomada.Size = new System.Drawing.Size(36, 16);
            this.lblKomada.TabIndex = 51;
            this.lblKomada.Text = "10";
            // 
            // label6
            // 
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(248, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 16);
            this.label6.TabIndex = 50;
            this.label6.Text = "Vrijeme označenih:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(112, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 16);
            this.label5.TabIndex = 49;
            this.label5.Text = "Ukupno označenih:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmdPrebaciZatvori
            // 
            this.cmdPrebaciZatvori.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdPrebaciZatvori.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdPrebaciZatvori.Location = new System.Drawing.Point(452, 616);
            this.cmdPrebaciZatvori.Name = "cmdPrebaciZatvori";
            this.cmdPrebaciZatvori.Size = new System.Drawing.Size(84, 23);
            this.cmdPrebaciZatvori.TabIndex = 3;
            this.cmdPrebaciZatvori.Text = "Prebaci i zatvori";
            this.toolTip.SetToolTip(this.cmdPrebaciZatvori, "Prebacuje na playlistu i zatvara prozor");
            this.cmdPrebaciZatvori.Click += new System.EventHandler(this.cmdPrebaciZatvori_Click);
            // 
            // cmdPrebaci
            // 
            this.cmdPrebaci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdPrebaci.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdPrebaci.Location = new System.Drawing.Point(380, 616);
            this.cmdPrebaci.Name = "cmdPrebaci";
            this.cmdPrebaci.Size = new System.Drawing.Size(68, 23);
            this.cmdPrebaci.TabIndex = 2;
            this.cmdPrebaci.Text = "Prebaci";
            this.toolTip.SetToolTip(this.cmdPrebaci, "Prebacuje označene pjesme na playlistu");
            this.cmdPrebaci.Click += new System.EventHandler(this.cmdPrebaci_Click);
            // 
            // cmdPopuni
            // 
            this.cmdPopuni.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdPopuni.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdPopuni.Location = new System.Drawing.Point(4, 628);
            this.cmdPopuni.Name = "cmdPopuni";
            this.cmdPopuni.Size = new System.Drawing.Size(112, 23);
            this.cmdPopuni.TabIndex = 1;
            this.cmdPopuni.Text = "Popuni s rezultatima";
            this.toolTip.SetToolTip(this.cmdPopuni, "Popunjava tablicu s rezultatima u skladu sa odabranim kriterijima");
            this.cmdPopuni.Click += new System.EventHandler(this.cmdPretrazi_Click);
            // 
            // panelLijevi
            // 
            this.panelLijevi.BackColor = System.Drawing.Color.Transparent;
            this.panelLijevi.Controls.Add(this.panel2);
            this.panelLijevi.Controls.Add(this.cmdPopuni);
            this.panelLijevi.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLijevi.Location = new System.Drawing.Point(0, 0);
            this.panelLijevi.Name = "panelLijevi";
            this.panelLijevi.Size = new System.Drawing.Size(248, 658);
            this.panelLijevi.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.attribSearch);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cbBlokovi);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Location = new System.Drawing.Point(4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(244, 620);
            this.panel2.TabIndex = 10;
            // 
            // timerGridScan
            // 
            this.timerGridScan.AutoReset = false;
            this.timerGridScan.Interval = 10D;
            this.timerGridScan.SynchronizingObject = this;
            this.timerGridScan.Elapsed += new System.Timers.ElapsedEventHandler(this.timerFileScan_Elapsed);
            // 
            // timerCheck
            // 
            this.timerCheck.AutoReset = false;
            this.timerCheck.SynchronizingObject = this;
            this.timerCheck.Elapsed += new System.Timers.ElapsedEventHandler(this.timerCheck_Elapsed);
            // 
            // oleDbDataAdapter1
            // 
            this.oleDbDataAdapter1.DeleteCommand = this.oleDbDeleteCommand1;
            this.oleDbDataAdapter1.InsertCommand = this.oleDbInsertCommand1;
            this.oleDbDataAdapter1.SelectCommand = this.oleDbSelectCommand1;
            this.oleDbDataAdapter1.UpdateCommand = this.oleDbUpdateCommand1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(248, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(552, 658);
            this.panel3.TabIndex = 0;
            // 
            // LibrarySearchFrm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(800, 658);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelLijevi);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(692, 384);
            this.Name = "LibrarySearchFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pretraživanje biblioteke pjesama";
            this.Activated += new System.EventHandler(this.LibrarySearchForm_Activated);
            this.Load += new System.EventHandler(this.LibrarySearchForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.LibrarySearchForm_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LibrarySearchForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LibrarySearchForm_KeyPress);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRezultati)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultForGrid)).EndInit();
            this.panelLijevi.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timerGridScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerCheck)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private AttribSearchComponents.AttribSearch attribSearch;
		private System.Data.OleDb.OleDbConnection _Database;
		private System.Windows.Forms.ComboBox cbBlokovi;
		private System.Windows.Forms.Button cmdPrebaciZatvori;
		private System.Windows.Forms.Button cmdPrebaci;
		private System.Windows.Forms.ContextMenu listMenu;
		private System.Windows.Forms.MenuItem cmdSlucajniOdabir;
		private System.Windows.Forms.ImageList ilIcons;
		private System.Timers.Timer timerGridScan;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblKomada;
		private System.Windows.Forms.Label lblVrijeme;
		private System.Timers.Timer timerCheck;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblPronadjenih;
		private Janus.Windows.GridEX.GridEX gridRezultati;
		private SearchResultForGrid searchResultForGrid;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		private System.Windows.Forms.Panel panelLijevi;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button cmdSakrij;
		private System.Windows.Forms.Button cmdPopuni;
		private System.Windows.Forms.Button cmdFilter;
		private System.Windows.Forms.Button cmdPretrazivanje;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem cmdToPlayer;
		private System.Windows.Forms.MenuItem cmdSongInfo;
		private System.Windows.Forms.Button btnDetalji;
		private System.Windows.Forms.MenuItem mnuDetaljiPjesme;
		private System.Windows.Forms.MenuItem menuItemOsnovniPodaci;
        private System.Windows.Forms.Button btnKolone;
    }
}
