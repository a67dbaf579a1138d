/*
 * Shows a dialog for editing one song's details and attributes and writes the edits back into the
 * song object it was given. Loading fills the text fields, the main-category list and each
 * attribute control from that object. Saving validates title and performer, copies the fields and
 * control values back, derives quality and automation ID strings, syncs the year, and makes sure
 * the main category also appears among the song's categories. The caller reads the outcome
 * afterwards through the public getters. A BPM tool window can be opened to fill the tempo, and a
 * player can be started for the song.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using BelveTro.XmlIme;
using BelveTro.Common;

namespace ALTALOR
{
	/// <summary>
	/// Dodavanje detalja i parametara pjesmama
	/// </summary>
	public class frmDetaljiPjesma : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox nazivPjesme;
		private System.Windows.Forms.TextBox izvodac;
		private System.Windows.Forms.Button spremi;
		private System.Windows.Forms.Button izlaz;
		/// <summary>
		/// Chooses the player source: zero or more plays by database ID, a negative value plays the
		/// song's file instead.
		/// </summary>
		private int _pjesmaID;
		/// <summary>
		/// Stays null until a save finds a numeric attribute with ID 6; read by the caller through
		/// GetKvalitetaID.
		/// </summary>
		private string _kvalitetaID;
		/// <summary>
		/// Stays null until a save finds a text attribute with ID 10; read by the caller through
		/// GetAutomatikaID.
		/// </summary>
		private string _automatikaID;		
		/// <summary>
		/// Becomes true only after spremi_Click passes validation; loading and cancelling leave it
		/// false.
		/// </summary>
		private bool _spremljeno;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DateTimePicker datunos;
		private System.Windows.Forms.ComboBox kategorija;
		private AtributControl.FixedTextAttributeControl govor;		
		private AtributControl.FixedTextAttributeControl tipIzvodaca;	
		private AtributControl.FixedTextAttributeControl kvaliteta;
		private AtributControl.SimpleNumericAttributeControl godina;
		private AtributControl.SimpleNumericAttributeControl tempo;
		private AtributControl.FixedTextAttributeControl tipSnimke;
		private AtributControl.FixedMultipleTextAttributeControl asocijacije;
		private AtributControl.FixedMultipleTextAttributeControl kategorije;
		private AtributControl.FixedTextAttributeControl automat;
		private System.Windows.Forms.Button ponisti;
		/// <summary>
		/// Set to the same reference as _OriginalSongInfo when the data is loaded, so saving
		/// changes the caller's object directly.
		/// </summary>
		private BelveTro.XmlIme.SongInfo _songInfo;
		private BelveTro.XmlIme.SongInfo _OriginalSongInfo;		
		private BelveTro.XmlIme.AttributeInfoLoader _attrInfoLoader;
		private	System.Windows.Forms.Button cmdBpm;
		private System.Windows.Forms.Button btnPlayer;
		/// <summary>
		/// Created on the first BPM request and then reused; closed together with this form.
		/// </summary>
		private BpmForm _bpmForm = null;
		private System.Windows.Forms.ToolTip toolTip1;
		private AtributControl.FixedTextAttributeControl brzina;
		private System.Windows.Forms.Label duljina;		

		/// <summary>
		/// Passing isInDb as true disables the main-category combo, so a save keeps the song's
		/// existing Category.
		/// </summary>
		public frmDetaljiPjesma(int id, BelveTro.XmlIme.SongInfo si, bool isInDb)
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_pjesmaID = id;				
			_OriginalSongInfo = si;			
			// Built here, before Load, so its AttrInfo is ready when the attribute controls load
			// and save.
			_attrInfoLoader = new AttributeInfoLoader(BelveTro.FSystem.Context.FireOPS_Database);
			if (isInDb) kategorija.Enabled = false;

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


		/// <summary>
		/// Method for initializing components.
		/// </summary>
		private void InitializeComponent()
		{			
			this.components = new System.ComponentModel.Container();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.duljina = new System.Windows.Forms.Label();
			this.kategorija = new System.Windows.Forms.ComboBox();
			this.datunos = new System.Windows.Forms.DateTimePicker();
			this.izvodac = new System.Windows.Forms.TextBox();
			this.nazivPjesme = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.asocijacije = new AtributControl.FixedMultipleTextAttributeControl();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.kategorije = new AtributControl.FixedMultipleTextAttributeControl();
			this.spremi = new System.Windows.Forms.Button();
			this.izlaz = new System.Windows.Forms.Button();
			this.ponisti = new System.Windows.Forms.Button();
			this.govor = new AtributControl.FixedTextAttributeControl();
			this.tipSnimke = new AtributControl.FixedTextAttributeControl();
			this.tipIzvodaca = new AtributControl.FixedTextAttributeControl();
			this.kvaliteta = new AtributControl.FixedTextAttributeControl();
			this.godina = new AtributControl.SimpleNumericAttributeControl();
			this.tempo = new AtributControl.SimpleNumericAttributeControl();
			this.automat = new AtributControl.FixedTextAttributeControl();
			this.cmdBpm = new System.Windows.Forms.Button();
			this.btnPlayer = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.brzina = new AtributControl.FixedTextAttributeControl();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.duljina,
																					this.kategorija,
																					this.datunos,
																					this.izvodac,
																					this.nazivPjesme,
																					this.label5,
																					this.label4,
																					this.label3,
																					this.label2,
																					this.label1});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(312, 120);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Osnovni podaci";
			// 
			// duljina
			// 
			this.duljina.Location = new System.Drawing.Point(88, 88);
			this.duljina.Name = "duljina";
			this.duljina.Size = new System.Drawing.Size(48, 16);
			this.duljina.TabIndex = 6;
			// 
			// kategorija
			// 
			this.kategorija.Location = new System.Drawing.Point(88, 64);
			this.kategorija.Name = "kategorija";
			this.kategorija.Size = new System.Drawing.Size(216, 21);
			this.kategorija.TabIndex = 3;
			// 
			// datunos
			// 
			this.datunos.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datunos.Location = new System.Drawing.Point(216, 88);
			this.datunos.Name = "datunos";
			this.datunos.Size = new System.Drawing.Size(88, 20);
			this.datunos.TabIndex = 5;
			// 
			// izvodac
			// 
			this.izvodac.Location = new System.Drawing.Point(88, 40);
			this.izvodac.Name = "izvodac";
			this.izvodac.Size = new System.Drawing.Size(216, 20);
			this.izvodac.TabIndex = 2;
			this.izvodac.Text = "";
			// 
			// nazivPjesme
			// 
			this.nazivPjesme.Location = new System.Drawing.Point(88, 16);
			this.nazivPjesme.Name = "nazivPjesme";
			this.nazivPjesme.Size = new System.Drawing.Size(216, 20);
			this.nazivPjesme.TabIndex = 1;
			this.nazivPjesme.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(136, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Datum unosa:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Duljina:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Gl. kategorija:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Izvođač:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Naziv pjesme:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.asocijacije});
			this.groupBox2.Location = new System.Drawing.Point(336, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(192, 160);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Asocijacije";
			// 
			// asocijacije
			// 
			this.asocijacije.AttributeID = 3;
			this.asocijacije.Location = new System.Drawing.Point(8, 16);
			this.asocijacije.Name = "asocijacije";
			this.asocijacije.Size = new System.Drawing.Size(176, 136);
			this.asocijacije.TabIndex = 0;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.kategorije});
			this.groupBox3.Location = new System.Drawing.Point(336, 176);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(192, 160);
			this.groupBox3.TabIndex = 11;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Kategorije";
			// 
			// kategorije
			// 
			this.kategorije.AttributeID = 9;
			this.kategorije.Location = new System.Drawing.Point(8, 16);
			this.kategorije.Name = "kategorije";
			this.kategorije.Size = new System.Drawing.Size(176, 136);
			this.kategorije.TabIndex = 0;
			// 
			// spremi
			// 
			this.spremi.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.spremi.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.spremi.Location = new System.Drawing.Point(264, 344);
			this.spremi.Name = "spremi";
			this.spremi.Size = new System.Drawing.Size(128, 32);
			this.spremi.TabIndex = 14;
			this.spremi.Text = "Snimi";
			this.toolTip1.SetToolTip(this.spremi, "Snimi (Enter)");
			this.spremi.Click += new System.EventHandler(this.spremi_Click);
			// 
			// izlaz
			// 
			this.izlaz.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.izlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.izlaz.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.izlaz.Location = new System.Drawing.Point(400, 344);
			this.izlaz.Name = "izlaz";
			this.izlaz.Size = new System.Drawing.Size(120, 32);
			this.izlaz.TabIndex = 15;
			this.izlaz.Text = "Obustavi";
			this.toolTip1.SetToolTip(this.izlaz, "Obustavi (Esc)");
			this.izlaz.Click += new System.EventHandler(this.izlaz_Click);
			// 
			// ponisti
			// 
			this.ponisti.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.ponisti.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ponisti.Location = new System.Drawing.Point(8, 344);
			this.ponisti.Name = "ponisti";
			this.ponisti.Size = new System.Drawing.Size(120, 32);
			this.ponisti.TabIndex = 12;
			this.ponisti.TabStop = false;
			this.ponisti.Text = "Poništi sve promjene";
			this.ponisti.Visible = false;
			this.ponisti.Click += new System.EventHandler(this.ponisti_Click);
			// 
			// govor
			// 
			this.govor.AttributeID = 4;
			this.govor.Location = new System.Drawing.Point(8, 192);
			this.govor.Name = "govor";
			this.govor.Size = new System.Drawing.Size(312, 24);
			this.govor.TabIndex = 4;
			// 
			// tipSnimke
			// 
			this.tipSnimke.AttributeID = 7;
			this.tipSnimke.Location = new System.Drawing.Point(8, 216);
			this.tipSnimke.Name = "tipSnimke";
			this.tipSnimke.Size = new System.Drawing.Size(312, 24);
			this.tipSnimke.TabIndex = 5;
			// 
			// tipIzvodaca
			// 
			this.tipIzvodaca.AttributeID = 11;
			this.tipIzvodaca.Location = new System.Drawing.Point(8, 264);
			this.tipIzvodaca.Name = "tipIzvodaca";
			this.tipIzvodaca.Size = new System.Drawing.Size(312, 24);
			this.tipIzvodaca.TabIndex = 7;
			// 
			// kvaliteta
			// 
			this.kvaliteta.AttributeID = 6;
			this.kvaliteta.Location = new System.Drawing.Point(8, 288);
			this.kvaliteta.Name = "kvaliteta";
			this.kvaliteta.Size = new System.Drawing.Size(312, 24);
			this.kvaliteta.TabIndex = 8;
			// 
			// godina
			// 
			this.godina.AttributeID = 5;
			this.godina.Location = new System.Drawing.Point(8, 240);
			this.godina.Name = "godina";
			this.godina.Size = new System.Drawing.Size(312, 24);
			this.godina.TabIndex = 6;
			// 
			// tempo
			// 
			this.tempo.AttributeID = 1;
			this.tempo.Location = new System.Drawing.Point(8, 144);
			this.tempo.Name = "tempo";
			this.tempo.Size = new System.Drawing.Size(288, 24);
			this.tempo.TabIndex = 1;
			// 
			// automat
			// 
			this.automat.AttributeID = 10;
			this.automat.Location = new System.Drawing.Point(8, 312);
			this.automat.Name = "automat";
			this.automat.Size = new System.Drawing.Size(312, 24);
			this.automat.TabIndex = 9;
			// 
			// cmdBpm
			// 
			this.cmdBpm.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdBpm.Location = new System.Drawing.Point(298, 144);
			this.cmdBpm.Name = "cmdBpm";
			this.cmdBpm.Size = new System.Drawing.Size(20, 20);
			this.cmdBpm.TabIndex = 2;
			this.cmdBpm.Text = "...";
			this.toolTip1.SetToolTip(this.cmdBpm, "Mjerač BPM-a (Alt+B)");
			this.cmdBpm.Click += new System.EventHandler(this.cmdBpm_Click);
			// 
			// btnPlayer
			// 
			this.btnPlayer.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnPlayer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPlayer.Location = new System.Drawing.Point(136, 344);
			this.btnPlayer.Name = "btnPlayer";
			this.btnPlayer.Size = new System.Drawing.Size(120, 32);
			this.btnPlayer.TabIndex = 13;
			this.btnPlayer.Text = "Player";
			this.toolTip1.SetToolTip(this.btnPlayer, "Pokreće Player (F5)");
			this.btnPlayer.Click += new System.EventHandler(this.btnPlayer_Click);
			// 
			// brzina
			// 
			this.brzina.AttributeID = 2;
			this.brzina.Location = new System.Drawing.Point(8, 168);
			this.brzina.Name = "brzina";
			this.brzina.Size = new System.Drawing.Size(312, 24);
			this.brzina.TabIndex = 3;
			// 
			// frmDetaljiPjesma
			// 
			this.AcceptButton = this.spremi;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.izlaz;
			this.ClientSize = new System.Drawing.Size(536, 384);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.brzina,
																		  this.btnPlayer,
																		  this.cmdBpm,
																		  this.automat,
																		  this.tempo,
																		  this.godina,
																		  this.kvaliteta,
																		  this.tipIzvodaca,
																		  this.tipSnimke,
																		  this.govor,
																		  this.ponisti,
																		  this.izlaz,
																		  this.spremi,
																		  this.groupBox2,
																		  this.groupBox1,
																		  this.groupBox3});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDetaljiPjesma";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Detalji o pjesmi";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDetaljiPjesma_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDetaljiPjesma_Closing);
			this.Load += new System.EventHandler(this.frmDetaljiPjesma_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}		


		/// <summary>
		/// Fills the controls from the song. Each attribute control handles the attribute matching
		/// the AttributeID set in InitializeComponent. Also used by the reset button to reload the
		/// fields.
		/// </summary>
		private void unesiPodatke()
		{	
			_songInfo = _OriginalSongInfo;			
			this.nazivPjesme.Clear();
			this.izvodac.Clear();
			this.duljina.Text = "";			
			// Cleared first so repeated loads do not duplicate the category names.
			this.kategorija.Items.Clear();
			nazivPjesme.Text = _songInfo.Title;
			izvodac.Text = _songInfo.Author;			
			duljina.Text = BelveTro.Common.Formatter.FormatDuration(_songInfo.Length.Duration);
			datunos.Value = _songInfo.DateRecorded;
			OleDbCommand cmd = new OleDbCommand("SELECT Naziv FROM KATEGORIJA",BelveTro.FSystem.Context.FireOPS_Database);
			OleDbDataReader reader = cmd.ExecuteReader();
			while (reader.Read()) kategorija.Items.Add(reader.GetString(0));
			// FindStringExact returns -1 when the song's category is not in the table, which
			// leaves nothing selected.
			kategorija.SelectedIndex = kategorija.FindStringExact(_songInfo.Category);
			reader.Close();			
			govor.LoadData(_songInfo,_attrInfoLoader.AttrInfo);			
			brzina.LoadData(_songInfo,_attrInfoLoader.AttrInfo);
			tipSnimke.LoadData(_songInfo,_attrInfoLoader.AttrInfo);
			tipIzvodaca.LoadData(_songInfo,_attrInfoLoader.AttrInfo);
			godina.LoadData(_songInfo,_attrInfoLoader.AttrInfo);
			kvaliteta.LoadData(_songInfo,_attrInfoLoader.AttrInfo);
			tempo.LoadData(_songInfo,_attrInfoLoader.AttrInfo);
			asocijacije.LoadData(_songInfo,_attrInfoLoader.AttrInfo);
			kategorije.LoadData(_songInfo,_attrInfoLoader.AttrInfo);
			automat.LoadData(_songInfo,_attrInfoLoader.AttrInfo);
		}

		private void frmDetaljiPjesma_Load(object sender, System.EventArgs e)
		{
			// An empty result means no song file was found for the name, so the form cancels
			// instead of loading data.
			string FileFullName = FileNameManipulation.FindSongFileNameFromFilenameWithoutExtension(_OriginalSongInfo.Filename);
			if (FileFullName == "")
			{
				MessageBox.Show(this, "Datoteka ne postoji...", "Error", MessageBoxButtons.OK);
				_spremljeno = false;
				// Setting DialogResult on a modal form closes it, so no data is loaded in this
				// case.
				this.DialogResult = DialogResult.Cancel;
				return;
			}

			unesiPodatke();
			_spremljeno = false;
		}

		private void izlaz_Click(object sender, System.EventArgs e)
		{
			Close();
		}	

		private void ponisti_Click(object sender, System.EventArgs e)
		{
			unesiPodatke();
		}

		/// <summary>
		/// Returns before changing anything if the title or performer is empty. Otherwise it writes
		/// all edits into _songInfo, derives the ID strings, updates the change log entry and
		/// closes.
		/// </summary>
		private void spremi_Click(object sender, System.EventArgs e)
		{
            if (nazivPjesme.Text == "")
            {    
                MessageBox.Show(this, "Polje NAZIV PJESME ne može biti prazno", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (izvodac.Text == "")
            {    
                MessageBox.Show(this, "Polje IZVOĐAČ ne može biti prazno", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

			_songInfo.Title = nazivPjesme.Text;
            _songInfo.Author = izvodac.Text;
			_songInfo.DateRecorded = datunos.Value;
			// While the combo is disabled, the stored category stays as it was.
			if (kategorija.Enabled) _songInfo.Category = kategorija.Text;
			govor.SaveData(ref _songInfo,_attrInfoLoader.AttrInfo);
			brzina.SaveData(ref _songInfo,_attrInfoLoader.AttrInfo);
			tipSnimke.SaveData(ref _songInfo,_attrInfoLoader.AttrInfo);
			tipIzvodaca.SaveData(ref _songInfo,_attrInfoLoader.AttrInfo);
			godina.SaveData(ref _songInfo,_attrInfoLoader.AttrInfo);
			kvaliteta.SaveData(ref _songInfo,_attrInfoLoader.AttrInfo);
			tempo.SaveData(ref _songInfo,_attrInfoLoader.AttrInfo);
			asocijacije.SaveData(ref _songInfo,_attrInfoLoader.AttrInfo);
			kategorije.SaveData(ref _songInfo,_attrInfoLoader.AttrInfo);
			automat.SaveData(ref _songInfo,_attrInfoLoader.AttrInfo);	

			_spremljeno = true;
			//Ako je promjenjena kvaliteta pjesme popravi ID kvalitete pjesme
			for (int i = 0; i < _songInfo.AttributeValues.Count; i++)
			{
				// Adds 28 to the attribute value and stores it as text, so a value of 3 gives
				// "31". If no such attribute exists, the previous value is kept.
				if (_songInfo.AttributeValues[i].GetType() == typeof(SimpleNumericAttribute))
				{
					if (((AttributeBase)_songInfo.AttributeValues[i]).ID == 6)
					{
						_kvalitetaID = (((SimpleNumericAttribute)_songInfo.AttributeValues[i]).Value+28).ToString();
					}
				}
				if (_songInfo.AttributeValues[i].GetType() == typeof(SimpleTextAttribute))
				{
					if (((AttributeBase)_songInfo.AttributeValues[i]).ID == 10)
					{
						// The comparison is exact, so any value other than "da" gives "48".
						if (((SimpleTextAttribute)_songInfo.AttributeValues[i]).Value=="da") _automatikaID ="47";
						else _automatikaID = "48";
					}					
				}
			}
			//ak je promijenjena godina
			foreach (AttributeBase ab in _songInfo.AttributeValues)
			{
				// Only the first numeric attribute with ID 5 is checked. Year is overwritten only
				// when it differs, and the loop stops either way.
				if (ab.GetType() == typeof(SimpleNumericAttribute))
				{
					if (ab.ID == 5)
					{
						if (((SimpleNumericAttribute)ab).Value != _songInfo.Year)
						{
							_songInfo.Year = ((SimpleNumericAttribute)ab).Value;
							break;
						}
						else break;
					}
				}
			}
            //Ubacivanje dodatne kategorije u kategorije polje pjesme acco je kreirana
            if (_songInfo.Category != "")
            {
                // Set when the main category is already in the category list or has just been
                // added to it. If it is still false, no ID 9 text-list attribute exists.
                bool isKatufaleti = false;
                foreach (AttributeBase ab in _songInfo.AttributeValues)
                {
                    if (ab.GetType() == typeof(ComplexTextAttribute))
                    {
                        if (ab.ID == 9)
                        {
                            foreach (string s in ((ComplexTextAttribute)ab).Values)
                            {
                                // The match is an exact string comparison, so "Pop" and "pop"
                                // count as different categories.
                                if (s == _songInfo.Category)
                                {
                                    isKatufaleti = true;
                                }                            
                            }
                            if (isKatufaleti)
                            {
                                break;
                            }
                            else
                            {
                                ((ComplexTextAttribute)ab).Values.Add(_songInfo.Category);
                                isKatufaleti = true;
                                break;
                            }
                        }
                    }
                }                
                if (!isKatufaleti)
                {
                    //ako nije zait kreiraj novaj atribut i daj mu fore
                    ComplexTextAttribute cta = new ComplexTextAttribute();
                    // Gives the new attribute the same ID 9 that the loop above looks for, so a
                    // second save finds it and adds nothing more.
                    cta.ID = 9;
                    cta.AttributeName = FindAttributeName(cta.ID);
                    cta.Values.Add(_songInfo.Category);
                    _songInfo.AttributeValues.Add(cta);
                }
            }
			// Called before Close so the change entry is set before the caller reads the song.
			UpdateLogChangesEntry();
			Close();
		}			

		
		/// <summary>
		/// Returns the attribute's Name column, or an empty string when no row matches. OleDb binds
		/// the "?" placeholder by position, not by the parameter name.
		/// </summary>
		private string FindAttributeName(int AttributeID)
		{
			string ret;
			OleDbCommand c = new OleDbCommand(
				"SELECT Name FROM ATTRIBUTES WHERE AttributeID = ?", 
				BelveTro.FSystem.Context.FireOPS_Database);
			c.Parameters.AddWithValue("AttributeID", AttributeID);
			OleDbDataReader r = c.ExecuteReader();
			if (r.Read())
			{
				ret = LoaderHelper.GetStringColumn(r, "Name");
				r.Close();
				c.Dispose();
			}
			else 
			{
				r.Close();
				c.Dispose();
				ret = "";
			}
			return ret;
		}

		/// <summary>
		/// Shows the BPM window and resets it if it is hidden; if it is already visible, it only
		/// brings it to the front.
		/// </summary>
		private void cmdBpm_Click(object sender, System.EventArgs e)
		{
			if (_bpmForm == null)
			{
				_bpmForm = new BpmForm();
				// Making this form the owner keeps the BPM window above it and lets it be closed
				// with this form.
				_bpmForm.Owner = this;
				_bpmForm.Closing +=new CancelEventHandler(_bpmForm_Closing);
			}
			if (!_bpmForm.Visible)
			{
				_bpmForm.Show();
				_bpmForm.Reset();
			}
			else _bpmForm.Activate();
		}

		private void _bpmForm_Closing(object sender, CancelEventArgs e)
		{
			if (_bpmForm._enter)
			{				
				// The measured value is cast to int before it is stored in the tempo control.
				tempo.Value = (int)(_bpmForm._vrijeme);
			}
		}

		private void frmDetaljiPjesma_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing the BPM window here also runs _bpmForm_Closing, which can copy the tempo.
			if (_bpmForm != null) _bpmForm.Close();
		}

		private void btnPlayer_Click(object sender, System.EventArgs e)
		{
			if (_pjesmaID >= 0)
			{
				BelveTro.UI.PlayerForm.Play(BelveTro.FSystem.Context.FireOPS_Database,_pjesmaID);
			}
			else
			{
				BelveTro.UI.PlayerForm.Play(
					BelveTro.XmlIme.FileNameManipulation.FindSongFileNameFromFilenameWithoutExtension(
					_songInfo.Filename),
					_songInfo.Title,
					_songInfo.Author);
			}
		}

		/// <summary>
		/// Only gets keys while a child control has focus because KeyPreview is on. Alt+B opens the
		/// BPM tool and F5 without Alt starts the player; both handlers are called with null
		/// arguments.
		/// </summary>
		private void frmDetaljiPjesma_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Alt)
			{
				if (e.KeyCode == System.Windows.Forms.Keys.B)
				{
					this.cmdBpm_Click(null,null);
				}
			}
			else
			{
				if (e.KeyCode == Keys.F5)
				{
					this.btnPlayer_Click(null,null);
				}
			}
		}

		public bool GetIsSaved()
		{
			return _spremljeno;
		}
		/// <summary>
		/// Returns the same object passed to the constructor once data has been loaded. It is only
		/// changed if GetIsSaved is true.
		/// </summary>
		public BelveTro.XmlIme.SongInfo GetSongInfo()
		{
			return _songInfo;
		}		
	
		public string GetKvalitetaID()
		{
			return _kvalitetaID;
		}

		public string GetAutomatikaID()
		{
			return _automatikaID;
		}

		/// <summary>
		/// Runs only on a successful save. It stamps the entry with the current user and local
		/// time.
		/// </summary>
		private void UpdateLogChangesEntry()
		{
			// The entry is created on first edit, then the user, time and Details action are
			// overwritten on every save.
			if (_songInfo.ChangeEntry==null)
			{
				_songInfo.ChangeEntry = new logChangesEntryType();
			}
			_songInfo.ChangeEntry.UserID = BelveTro.FSystem.Context.User.UserID;
			_songInfo.ChangeEntry.UserName = BelveTro.FSystem.Context.User.Name;
			_songInfo.ChangeEntry.DateTimeChanged = System.DateTime.Now;
			_songInfo.ChangeEntry.ActionType = BelveTro.XmlIme.LogChangesEntryActionType.Details;
		}
	}	
}
