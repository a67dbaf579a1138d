using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace ALTALOR
{
	/// <summary>
	/// Summary description for frmTerminski.
	/// </summary>
	public class frmTerminski : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ComboBox comboEmisije;
		private System.Windows.Forms.TextBox txtOpisEmisije;
		private System.Windows.Forms.Button buttObustavi;
		private System.Windows.Forms.Button buttOK;
		private System.Windows.Forms.CheckBox checkNe;
		private System.Windows.Forms.CheckBox checkSu;
		private System.Windows.Forms.CheckBox checkPe;
		private System.Windows.Forms.CheckBox checkCe;
		private System.Windows.Forms.CheckBox checkSri;
		private System.Windows.Forms.CheckBox checkUt;
		private System.Windows.Forms.CheckBox checkPon;
		private System.Windows.Forms.ListView listPlanovi;
		private System.Windows.Forms.Button buttObrisi;
		private System.Windows.Forms.Button buttDodajNovi;		
		private System.Windows.Forms.DateTimePicker timeVrijemePocetka;
		private System.Windows.Forms.DateTimePicker dateZadnjiDan;
		private System.Windows.Forms.DateTimePicker datePrviDan;
		private System.Windows.Forms.DateTimePicker timeVrijemeZavrsetka;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkAll;
		private System.Data.DataSet _dsTermPlanovi = null;
		private System.Data.OleDb.OleDbDataAdapter _TermPlanAdapter = null;
		private System.Data.OleDb.OleDbCommandBuilder _TermPlanCB = null;
		private clsValidator _Validator = null;
		private long _TermID = -1;
		private long _EmisijaID = -1;
		private bool bModify = false;
		private int oldIndex = -1;
		private long dbIndex = -1;
		

		private System.ComponentModel.Container components = null;

		public frmTerminski(long TermID, long EmisijaID):this()
		{			
			_TermID = TermID;
			_EmisijaID = EmisijaID;
		}

		public frmTerminski()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
						
			_TermID = -1;
			_EmisijaID = -1;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboEmisije = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtOpisEmisije = new System.Windows.Forms.TextBox();
			this.buttObustavi = new System.Windows.Forms.Button();
			this.buttOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.timeVrijemeZavrsetka = new System.Windows.Forms.DateTimePicker();
			this.timeVrijemePocetka = new System.Windows.Forms.DateTimePicker();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dateZadnjiDan = new System.Windows.Forms.DateTimePicker();
			this.datePrviDan = new System.Windows.Forms.DateTimePicker();
			this.label11 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.checkAll = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.checkNe = new System.Windows.Forms.CheckBox();
			this.checkSu = new System.Windows.Forms.CheckBox();
			this.checkPe = new System.Windows.Forms.CheckBox();
			this.checkCe = new System.Windows.Forms.CheckBox();
			this.checkSri = new System.Windows.Forms.CheckBox();
			this.checkUt = new System.Windows.Forms.CheckBox();
			this.checkPon = new System.Windows.Forms.CheckBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.listPlanovi = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.buttObrisi = new System.Windows.Forms.Button();
			this.buttDodajNovi = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboEmisije
			// 
			this.comboEmisije.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEmisije.Items.AddRange(new object[] {
															  "Djurasik shejn",
															  "Dodavanje nove ...",
															  "Elektro-tehno-tamburica pank",
															  "Emisija ona",
															  "Emisija ova",
															  "Pjesme sviraj u srce me diraj"});
			this.comboEmisije.Location = new System.Drawing.Point(68, 4);
			this.comboEmisije.Name = "comboEmisije";
			this.comboEmisije.Size = new System.Drawing.Size(332, 21);
			this.comboEmisije.Sorted = true;
			this.comboEmisije.TabIndex = 0;
			this.comboEmisije.SelectedIndexChanged += new System.EventHandler(this.comboEmisije_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Emisija:";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.Highlight;
			this.label3.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.label3.Location = new System.Drawing.Point(8, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(388, 17);
			this.label3.TabIndex = 20;
			this.label3.Text = "Opis emisije";
			// 
			// txtOpisEmisije
			// 
			this.txtOpisEmisije.Location = new System.Drawing.Point(8, 48);
			this.txtOpisEmisije.Multiline = true;
			this.txtOpisEmisije.Name = "txtOpisEmisije";
			this.txtOpisEmisije.ReadOnly = true;
			this.txtOpisEmisije.Size = new System.Drawing.Size(388, 60);
			this.txtOpisEmisije.TabIndex = 25;
			this.txtOpisEmisije.Text = "Emisija ovakva onakva";
			// 
			// buttObustavi
			// 
			this.buttObustavi.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttObustavi.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttObustavi.Location = new System.Drawing.Point(320, 548);
			this.buttObustavi.Name = "buttObustavi";
			this.buttObustavi.TabIndex = 27;
			this.buttObustavi.Text = "Obustavi";
			// 
			// buttOK
			// 
			this.buttOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttOK.Location = new System.Drawing.Point(240, 548);
			this.buttOK.Name = "buttOK";
			this.buttOK.TabIndex = 26;
			this.buttOK.Text = "OK";
			this.buttOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttOK_MouseDown);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.timeVrijemeZavrsetka);
			this.panel1.Controls.Add(this.timeVrijemePocetka);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Location = new System.Drawing.Point(8, 116);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(148, 80);
			this.panel1.TabIndex = 42;
			// 
			// timeVrijemeZavrsetka
			// 
			this.timeVrijemeZavrsetka.CustomFormat = "HH:mm";
			this.timeVrijemeZavrsetka.Enabled = false;
			this.timeVrijemeZavrsetka.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.timeVrijemeZavrsetka.Location = new System.Drawing.Point(88, 48);
			this.timeVrijemeZavrsetka.Name = "timeVrijemeZavrsetka";
			this.timeVrijemeZavrsetka.ShowUpDown = true;
			this.timeVrijemeZavrsetka.Size = new System.Drawing.Size(56, 20);
			this.timeVrijemeZavrsetka.TabIndex = 47;
			this.timeVrijemeZavrsetka.ValueChanged += new System.EventHandler(this.timeVrijemeZavrsetka_ValueChanged);
			// 
			// timeVrijemePocetka
			// 
			this.timeVrijemePocetka.CustomFormat = "HH:mm";
			this.timeVrijemePocetka.Enabled = false;
			this.timeVrijemePocetka.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.timeVrijemePocetka.Location = new System.Drawing.Point(88, 24);
			this.timeVrijemePocetka.Name = "timeVrijemePocetka";
			this.timeVrijemePocetka.ShowUpDown = true;
			this.timeVrijemePocetka.Size = new System.Drawing.Size(56, 20);
			this.timeVrijemePocetka.TabIndex = 46;
			this.timeVrijemePocetka.ValueChanged += new System.EventHandler(this.timeVrijemePocetka_ValueChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.SystemColors.Highlight;
			this.label8.Dock = System.Windows.Forms.DockStyle.Top;
			this.label8.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.label8.Location = new System.Drawing.Point(0, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(146, 17);
			this.label8.TabIndex = 45;
			this.label8.Text = "U danu";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(76, 16);
			this.label5.TabIndex = 43;
			this.label5.Text = "Vrijeme kraja:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 28);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(92, 16);
			this.label4.TabIndex = 41;
			this.label4.Text = "Vrijeme početka:";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.dateZadnjiDan);
			this.panel2.Controls.Add(this.datePrviDan);
			this.panel2.Controls.Add(this.label11);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.label6);
			this.panel2.Location = new System.Drawing.Point(164, 116);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(232, 80);
			this.panel2.TabIndex = 44;
			// 
			// dateZadnjiDan
			// 
			this.dateZadnjiDan.Enabled = false;
			this.dateZadnjiDan.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateZadnjiDan.Location = new System.Drawing.Point(128, 48);
			this.dateZadnjiDan.Name = "dateZadnjiDan";
			this.dateZadnjiDan.Size = new System.Drawing.Size(92, 20);
			this.dateZadnjiDan.TabIndex = 46;
			this.dateZadnjiDan.ValueChanged += new System.EventHandler(this.dateZadnjiDan_ValueChanged);
			// 
			// datePrviDan
			// 
			this.datePrviDan.Enabled = false;
			this.datePrviDan.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePrviDan.Location = new System.Drawing.Point(128, 24);
			this.datePrviDan.Name = "datePrviDan";
			this.datePrviDan.Size = new System.Drawing.Size(92, 20);
			this.datePrviDan.TabIndex = 45;
			this.datePrviDan.ValueChanged += new System.EventHandler(this.datePrviDan_ValueChanged);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.SystemColors.Highlight;
			this.label11.Dock = System.Windows.Forms.DockStyle.Top;
			this.label11.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.label11.Location = new System.Drawing.Point(0, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(230, 17);
			this.label11.TabIndex = 44;
			this.label11.Text = "U kalendaru";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 52);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(116, 20);
			this.label7.TabIndex = 39;
			this.label7.Text = "Zadnji dan izvođenja:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 28);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 16);
			this.label6.TabIndex = 37;
			this.label6.Text = "Prvi dan izvođenja:";
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.checkAll);
			this.panel3.Controls.Add(this.label12);
			this.panel3.Controls.Add(this.checkNe);
			this.panel3.Controls.Add(this.checkSu);
			this.panel3.Controls.Add(this.checkPe);
			this.panel3.Controls.Add(this.checkCe);
			this.panel3.Controls.Add(this.checkSri);
			this.panel3.Controls.Add(this.checkUt);
			this.panel3.Controls.Add(this.checkPon);
			this.panel3.Location = new System.Drawing.Point(8, 204);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(388, 76);
			this.panel3.TabIndex = 46;
			// 
			// checkAll
			// 
			this.checkAll.Checked = true;
			this.checkAll.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.checkAll.Enabled = false;
			this.checkAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkAll.Location = new System.Drawing.Point(336, 48);
			this.checkAll.Name = "checkAll";
			this.checkAll.Size = new System.Drawing.Size(40, 24);
			this.checkAll.TabIndex = 47;
			this.checkAll.Text = "svi";
			this.checkAll.ThreeState = true;
			this.checkAll.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkAll_KeyPress);
			this.checkAll.Click += new System.EventHandler(this.checkAll_Click);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.SystemColors.Highlight;
			this.label12.Dock = System.Windows.Forms.DockStyle.Top;
			this.label12.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.label12.Location = new System.Drawing.Point(0, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(386, 17);
			this.label12.TabIndex = 46;
			this.label12.Text = "U tjednu";
			// 
			// checkNe
			// 
			this.checkNe.Enabled = false;
			this.checkNe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkNe.Location = new System.Drawing.Point(92, 48);
			this.checkNe.Name = "checkNe";
			this.checkNe.TabIndex = 6;
			this.checkNe.Text = "Nedjelja";
			this.checkNe.CheckedChanged += new System.EventHandler(this.checkNe_CheckedChanged);
			// 
			// checkSu
			// 
			this.checkSu.Enabled = false;
			this.checkSu.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkSu.Location = new System.Drawing.Point(8, 48);
			this.checkSu.Name = "checkSu";
			this.checkSu.Size = new System.Drawing.Size(68, 24);
			this.checkSu.TabIndex = 5;
			this.checkSu.Text = "Subota";
			this.checkSu.CheckedChanged += new System.EventHandler(this.checkSu_CheckedChanged);
			// 
			// checkPe
			// 
			this.checkPe.Enabled = false;
			this.checkPe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkPe.Location = new System.Drawing.Point(292, 20);
			this.checkPe.Name = "checkPe";
			this.checkPe.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkPe.Size = new System.Drawing.Size(84, 24);
			this.checkPe.TabIndex = 4;
			this.checkPe.Text = "Petak";
			this.checkPe.CheckedChanged += new System.EventHandler(this.checkPe_CheckedChanged);
			// 
			// checkCe
			// 
			this.checkCe.Enabled = false;
			this.checkCe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkCe.Location = new System.Drawing.Point(220, 20);
			this.checkCe.Name = "checkCe";
			this.checkCe.Size = new System.Drawing.Size(68, 24);
			this.checkCe.TabIndex = 3;
			this.checkCe.Text = "Četvrtak";
			this.checkCe.CheckedChanged += new System.EventHandler(this.checkCe_CheckedChanged);
			// 
			// checkSri
			// 
			this.checkSri.Enabled = false;
			this.checkSri.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkSri.Location = new System.Drawing.Point(156, 20);
			this.checkSri.Name = "checkSri";
			this.checkSri.Size = new System.Drawing.Size(60, 24);
			this.checkSri.TabIndex = 2;
			this.checkSri.Text = "Srijeda";
			this.checkSri.CheckedChanged += new System.EventHandler(this.checkSri_CheckedChanged);
			// 
			// checkUt
			// 
			this.checkUt.Enabled = false;
			this.checkUt.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkUt.Location = new System.Drawing.Point(92, 20);
			this.checkUt.Name = "checkUt";
			this.checkUt.Size = new System.Drawing.Size(60, 24);
			this.checkUt.TabIndex = 1;
			this.checkUt.Text = "Utorak";
			this.checkUt.CheckedChanged += new System.EventHandler(this.checkUt_CheckedChanged);
			// 
			// checkPon
			// 
			this.checkPon.Enabled = false;
			this.checkPon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkPon.Location = new System.Drawing.Point(8, 20);
			this.checkPon.Name = "checkPon";
			this.checkPon.Size = new System.Drawing.Size(84, 24);
			this.checkPon.TabIndex = 0;
			this.checkPon.Text = "Ponedjeljak";
			this.checkPon.CheckedChanged += new System.EventHandler(this.checkPon_CheckedChanged);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.SystemColors.Highlight;
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel5.Controls.Add(this.label2);
			this.panel5.Controls.Add(this.listPlanovi);
			this.panel5.Location = new System.Drawing.Point(8, 288);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(388, 252);
			this.panel5.TabIndex = 50;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.Highlight;
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(386, 17);
			this.label2.TabIndex = 52;
			this.label2.Text = "Termini";
			// 
			// listPlanovi
			// 
			this.listPlanovi.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listPlanovi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader1,
																						  this.columnHeader2,
																						  this.columnHeader3,
																						  this.columnHeader4,
																						  this.columnHeader5});
			this.listPlanovi.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.listPlanovi.FullRowSelect = true;
			this.listPlanovi.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listPlanovi.HideSelection = false;
			this.listPlanovi.Location = new System.Drawing.Point(0, 20);
			this.listPlanovi.Name = "listPlanovi";
			this.listPlanovi.Size = new System.Drawing.Size(386, 230);
			this.listPlanovi.TabIndex = 51;
			this.listPlanovi.View = System.Windows.Forms.View.Details;
			this.listPlanovi.SelectedIndexChanged += new System.EventHandler(this.listPlanovi_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Početak";
			this.columnHeader1.Width = 40;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Kraj";
			this.columnHeader2.Width = 40;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Od";
			this.columnHeader3.Width = 70;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Do";
			this.columnHeader4.Width = 70;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "U tjednu";
			this.columnHeader5.Width = 154;
			// 
			// buttObrisi
			// 
			this.buttObrisi.Enabled = false;
			this.buttObrisi.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttObrisi.Location = new System.Drawing.Point(8, 540);
			this.buttObrisi.Name = "buttObrisi";
			this.buttObrisi.Size = new System.Drawing.Size(48, 23);
			this.buttObrisi.TabIndex = 52;
			this.buttObrisi.Text = "Obriši";
			this.buttObrisi.Click += new System.EventHandler(this.buttObrisi_Click);
			// 
			// buttDodajNovi
			// 
			this.buttDodajNovi.Enabled = false;
			this.buttDodajNovi.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttDodajNovi.Location = new System.Drawing.Point(56, 540);
			this.buttDodajNovi.Name = "buttDodajNovi";
			this.buttDodajNovi.TabIndex = 53;
			this.buttDodajNovi.Text = "Dodaj novi";
			this.buttDodajNovi.Click += new System.EventHandler(this.buttDodajNovi_Click);
			// 
			// frmTerminski
			// 
			this.AcceptButton = this.buttOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttObustavi;
			this.ClientSize = new System.Drawing.Size(406, 584);
			this.Controls.Add(this.buttDodajNovi);
			this.Controls.Add(this.buttObrisi);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.buttObustavi);
			this.Controls.Add(this.buttOK);
			this.Controls.Add(this.txtOpisEmisije);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboEmisije);
			this.Name = "frmTerminski";
			this.Text = "Položaj emisije u terminskom planu";
			this.Load += new System.EventHandler(this.frmTerminski_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region EventHandlers
		private void frmTerminski_Load(object sender, System.EventArgs e)
		{
			txtOpisEmisije.Text = "";
			ResetDani();
			ResetDatumi();
			DisableAllDays();
			listPlanovi.Items.Clear();
		
			GetEmisije();
			GetTermPlanovi();
			
			if(_TermID != -1 && _EmisijaID != -1)
			{
				clsEmisija emis;
				foreach(Object obj in comboEmisije.Items)
				{
					emis = (clsEmisija) obj;
					if(emis.IDEmisije == _EmisijaID)
					{
						comboEmisije.SelectedItem = obj;
						break;
					}
				}
			}	
		}
		
		private void comboEmisije_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboEmisije.SelectedIndex != -1)
			{
				if(BelveTro.FSystem.Context.Authorization.ModifyAllTermPlans ||
					BelveTro.FSystem.Context.Authorization.ModifyTermplans ||
					BelveTro.FSystem.Context.Authorization.AddTermplans)
				{
					buttDodajNovi.Enabled = true;
				}
				else
				{
					buttDodajNovi.Enabled = false;
				}
				if(comboEmisije.SelectedIndex == oldIndex)
				{
					return;
				}	
				foreach(ListViewItem l in listPlanovi.Items)
				{
					if((l.SubItems[4].Text == ""))
					{
						MessageBox.Show("Odaberite barem jedan dan za terminski plan", "Neispravan terminski plan", MessageBoxButtons.OK, MessageBoxIcon.Information);
						comboEmisije.SelectedIndex = oldIndex;
						return;
					}
				}
					
				if(UpdateDataSet() == false)
				{
					comboEmisije.SelectedIndex = oldIndex;
					return;
				}

				txtOpisEmisije.Text = "";
				ResetDani();
				ResetDatumi();
				DisableAllDays();
				EnableFields(false);				
				buttDodajNovi.Enabled = BelveTro.FSystem.Context.Authorization.ModifyAllTermPlans ||
					BelveTro.FSystem.Context.Authorization.ModifyTermplans ||
					BelveTro.FSystem.Context.Authorization.AddTermplans;
	
				clsEmisija emis = null;
				listPlanovi.Items.Clear();
				emis = (clsEmisija) comboEmisije.SelectedItem;
				txtOpisEmisije.Text = emis.OpisEmisije;

				DataRow[] rows = _dsTermPlanovi.Tables["Terminski_plan"].Select("EmisijaID="+emis.IDEmisije);
				ListViewItem litem;
				foreach(DataRow r in rows)
				{					
					litem = Baza2ViewItem(r);
					listPlanovi.Items.Add(litem);
					if(_TermID != -1 && int.Parse(litem.SubItems[5].Text) == _TermID)
					{
						litem.Selected = true;
						_TermID = -1;
					}
				}
				
				oldIndex = comboEmisije.SelectedIndex;
				
				return;
			}
			txtOpisEmisije.Text = "";
			buttObrisi.Enabled = false;
			checkPon.Enabled = false;
			checkUt.Enabled = false;
			checkSri.Enabled = false;
			checkCe.Enabled = false;
			checkPe.Enabled = false;
			checkSu.Enabled = false;
			checkNe.Enabled = false;
			checkAll.Enabled = false;
			datePrviDan.Enabled = false;
			dateZadnjiDan.Enabled = false;
			timeVrijemePocetka.Enabled = false;
			timeVrijemeZavrsetka.Enabled = false;
			oldIndex = -1;
		}

		private void EnableFields(bool IsEnabled)
		{
			if(BelveTro.FSystem.Context.Authorization.ModifyAllTermPlans ||
				BelveTro.FSystem.Context.Authorization.ModifyTermplans ||
				BelveTro.FSystem.Context.Authorization.AddTermplans)
			{
				buttDodajNovi.Enabled = IsEnabled;
				buttObrisi.Enabled = IsEnabled;
				datePrviDan.Enabled = IsEnabled;
				dateZadnjiDan.Enabled = IsEnabled;
				timeVrijemePocetka.Enabled = IsEnabled;
				timeVrijemeZavrsetka.Enabled = IsEnabled;
				checkPon.Enabled = IsEnabled;
				checkUt.Enabled = IsEnabled;
				checkSri.Enabled = IsEnabled;
				checkCe.Enabled = IsEnabled;
				checkPe.Enabled = IsEnabled;
				checkSu.Enabled = IsEnabled;
				checkNe.Enabled = IsEnabled;
				checkAll.Enabled = IsEnabled;
			}
			else
			{
				buttDodajNovi.Enabled = false;
				buttObrisi.Enabled = false;
				datePrviDan.Enabled = false;
				dateZadnjiDan.Enabled = false;
				timeVrijemePocetka.Enabled = false;
				timeVrijemeZavrsetka.Enabled = false;
				checkPon.Enabled = false;
				checkUt.Enabled = false;
				checkSri.Enabled = false;
				checkCe.Enabled = false;
				checkPe.Enabled = false;
				checkSu.Enabled = false;
				checkNe.Enabled = false;
				checkAll.Enabled = false;				
			}
		}
		#endregion

		#region DataBase_Retrivals
		private void GetEmisije()
		{
			comboEmisije.Items.Clear();			
			clsEmisija emis = null;
			OleDbDataReader dr = null;
			try
			{
				OleDbCommand cmd = BelveTro.FSystem.Context.FireOPS_Database.CreateCommand();
				cmd.CommandText = "SELECT * FROM EMISIJE";
				dr = cmd.ExecuteReader();
				while(dr.Read()) 
				{
					emis = new clsEmisija();							
					emis.NazivEmisije = dr["NazivEmisije"].ToString();
					emis.OpisEmisije = dr["OpisEmisije"].ToString();
					emis.IDEmisije = dr.GetInt32(0); // ID Emisije je Prvo polje											
					comboEmisije.Items.Add(emis);
				}
			}
			catch(OleDbException ode)
			{
				MessageBox.Show(ode.Message);
			}
			finally
			{
				if(dr != null)
				{
					dr.Close();
				}
			}
		}

		private void GetTermPlan(long IDEmisije)
		{
			if(_dsTermPlanovi == null)
			{
				_dsTermPlanovi = new DataSet();			
			}
			
			if(_TermPlanAdapter == null)
			{
				_TermPlanAdapter = new OleDbDataAdapter("SELECT * FROM TERMINSKI_PLAN", BelveTro.FSystem.Context.FireOPS_Database);
				_TermPlanAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
			}
			if(_TermPlanCB == null)
			{
				_TermPlanCB = new OleDbCommandBuilder(_TermPlanAdapter);
				_TermPlanCB.GetInsertCommand();
			}
			_TermPlanAdapter.SelectCommand.CommandText = "SELECT * FROM TERMINSKI_PLAN WHERE EmisijaID=" + IDEmisije;
			bool bExists = false;
			if(_dsTermPlanovi.Tables.Contains("Terminski_plan"))
			{
				foreach(DataRow r in _dsTermPlanovi.Tables["Terminski_plan"].Rows)
				{
					if(int.Parse(r["EmisijaID"].ToString()) == IDEmisije)
					{
						bExists = true;
						break;
					}
				}
			}
			if(!bExists)
			{
				_TermPlanAdapter.Fill(_dsTermPlanovi, "Terminski_plan");
			}
		}

		private void GetTermPlanovi()
		{
			try
			{
				if(_dsTermPlanovi == null)
				{
					_dsTermPlanovi = new DataSet();			
				}
			
				if(_TermPlanAdapter == null)
				{
					_TermPlanAdapter = new OleDbDataAdapter("SELECT * FROM TERMINSKI_PLAN", BelveTro.FSystem.Context.FireOPS_Database);
					_TermPlanAdapter.RowUpdated += new OleDbRowUpdatedEventHandler(OnTermPlanRowUpdated);
					_TermPlanAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				}
				if(_TermPlanCB == null)
				{
					_TermPlanCB = new OleDbCommandBuilder(_TermPlanAdapter);
					_TermPlanCB.GetInsertCommand();
				}
				_TermPlanAdapter.Fill(_dsTermPlanovi, "Terminski_plan");
				_Validator = new clsValidator(_dsTermPlanovi.Tables["Terminski_plan"]);
			}
			catch(OleDbException ode)
			{
				MessageBox.Show(ode.Message, "Pogreška pri učitavanju", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion	
		
		#region Metode_za_GUI_manipulaciju	
		private void listPlanovi_SelectedIndexChanged(object sender, System.EventArgs e)
		{						
			if(listPlanovi.SelectedItems.Count == 1)
			{
				EnableFields(true);
				ViewItem2Ekran(listPlanovi.SelectedItems[0]);								
				bModify = true;								
			}
			else if(listPlanovi.SelectedItems.Count == 0)
			{
				ResetDani();
				ResetDatumi();
				EnableFields(false);
				buttDodajNovi.Enabled = true;				
				bModify = false;
			}
			else
			{
				bModify = false;
			}
		}	
		
		private void buttObrisi_Click(object sender, System.EventArgs e)
		{
			if(listPlanovi.SelectedItems.Count>0)
			{
				string pitaj;
				foreach(ListViewItem item in listPlanovi.SelectedItems)
				{
					pitaj = "Brisanjem terminskog plana emisije obrisat će se i svi potencijalni sinopsisi za tu emisiju. Želite li doista obrisati terminski plan?";
					if(MessageBox.Show(pitaj, "Brisanje terminskog plana", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
						listPlanovi.Items.Remove(item);												
				}
			}
		}

		private void buttDodajNovi_Click(object sender, System.EventArgs e)
		{
			DateTime time = new DateTime(2002, 1, 1, 12, 0, 0, 0);
			DateTime time2 = time.AddHours(1);
			DateTime ddate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			DateTime ddate2 = ddate.AddDays(7);
			ListViewItem item = Ekran2ViewItem(time, time2, ddate, ddate2, false, false, false, false, false, false, false);
			listPlanovi.Items.Add(item);
			listPlanovi.SelectedItems.Clear();
			listPlanovi.Items[listPlanovi.Items.Count-1].Selected = true;
		}
		
		#endregion

		#region Konverzije_forme		
		private ListViewItem Baza2ViewItem(DataRow r)
		{
			ListViewItem item = Ekran2ViewItem((DateTime)r["PocetnoVrijeme"], (DateTime)r["ZavrsnoVrijeme"], (DateTime)r["PocetniDatum"], (DateTime)r["ZavrsniDatum"], (bool)r["Pon"], (bool)r["Ut"], (bool)r["Sri"], (bool)r["Čet"], (bool)r["Pet"], (bool)r["Su"], (bool)r["Ne"]);			
			item.SubItems[5].Text = r["TermPlanStavkaID"].ToString();
			return item;
		}

		private ListViewItem Ekran2ViewItem(DateTime pocVr, DateTime zavVr, DateTime pocDat, DateTime zavDat, bool bPon, bool bUt, bool bSri, bool bCet, bool bPet, bool bSu, bool bNe)
		{
			string vpocetak = pocVr.ToShortTimeString();
			string vzavrsetak = zavVr.ToShortTimeString();
			string dpocetak = pocDat.ToShortDateString();
			string dzavrsetak = zavDat.ToShortDateString();
			string dani = "";
			if(bPon)
				dani += "Pon, ";
			if(bUt)
				dani += "Uto, ";
			if(bSri)
				dani += "Sri, ";
			if(bCet)
				dani += "Čet, ";
			if(bPet)
				dani += "Pet, ";
			if(bSu)
				dani += "Sub, ";
			if(bNe)
				dani += "Ned, ";
			dani = dani.Trim();
			if(dani.Length>0)
				dani = dani.Remove(dani.Length-1, 1);

			ListViewItem item = new ListViewItem( new ListViewItem.ListViewSubItem[] {
																						 new ListViewItem.ListViewSubItem(null, vpocetak), 
																						 new ListViewItem.ListViewSubItem(null, vzavrsetak),
																						 new ListViewItem.ListViewSubItem(null, dpocetak),
																						 new ListViewItem.ListViewSubItem(null, dzavrsetak),
																						 new ListViewItem.ListViewSubItem(null, dani),
																						 new ListViewItem.ListViewSubItem(null, dbIndex.ToString())
																					 },-1);			
			dbIndex--;
			return item;
		}

		private void ModifyListItem(ListViewItem i)
		{
			ListViewItem newItem = Ekran2ViewItem(timeVrijemePocetka.Value, 
				timeVrijemeZavrsetka.Value, 
				datePrviDan.Value, 
				dateZadnjiDan.Value, 
				checkPon.Checked, 
				checkUt.Checked, 
				checkSri.Checked, 
				checkCe.Checked, 
				checkPe.Checked, 
				checkSu.Checked, 
				checkNe.Checked);
			i.SubItems[0].Text = newItem.SubItems[0].Text;
			i.SubItems[1].Text = newItem.SubItems[1].Text;
			i.SubItems[2].Text = newItem.SubItems[2].Text;
			i.SubItems[3].Text = newItem.SubItems[3].Text;
			i.SubItems[4].Text = newItem.SubItems[4].Text;
		}

		private void UpdateCheckAll()
		{
			
			if(checkPon.Checked == true && checkUt.Checked == true && checkSri.Checked == true && checkCe.Checked == true 
				&& checkPe.Checked == true && checkSu.Checked == true && checkNe.Checked == true)
			{	
				checkAll.CheckState = CheckState.Checked;				
				return;
			}		
			if(checkPon.Checked == false && checkUt.Checked == false && checkSri.Checked == false && checkCe.Checked == false 
				&& checkPe.Checked == false && checkSu.Checked == false && checkNe.Checked == false)
			{	
				checkAll.CheckState = CheckState.Unchecked;				
				return;
			}
			checkAll.CheckState = CheckState.Indeterminate;
		}
		
		private void ModifySelectedItem()
		{	
			UpdateCheckAll();
			if(listPlanovi.SelectedItems.Count == 1 && bModify)
			{
				ListView.SelectedListViewItemCollection list = listPlanovi.SelectedItems;
				ModifyListItem(list[0]);
			}
		}

		private string DaniBaza2daniStr(DataRow r)
		{
			string dani = "";
			if((bool)r["Pon"])
				dani += "Pon, ";
			if((bool)r["Ut"])
				dani += "Uto, ";
			if((bool)r["Sri"])
				dani += "Sri, ";
			if((bool)r["Čet"])
				dani += "Čet, ";
			if((bool)r["Pet"])
				dani += "Pet, ";
			if((bool)r["Su"])
				dani += "Sub, ";
			if((bool)r["Ne"])
				dani += "Ned, ";
			dani = dani.Trim();
			if(dani.Length>0)
				dani = dani.Remove(dani.Length-1, 1);
			return dani;
		}

		private void ViewItem2Ekran(ListViewItem i)
		{
			string vp = i.SubItems[0].Text;
			string vz = i.SubItems[1].Text;
			string dp = i.SubItems[2].Text;
			string dz = i.SubItems[3].Text;
			string dani = i.SubItems[4].Text;
		
			// The texts were written by ToShortTimeString/ToShortDateString, so they are read back
			// in the same culture.
			timeVrijemePocetka.Value = new DateTime(2002, 1, 1) + DateTime.Parse(vp).TimeOfDay;

			timeVrijemeZavrsetka.Value = new DateTime(2002, 1, 1) + DateTime.Parse(vz).TimeOfDay;

			datePrviDan.Value = DateTime.Parse(dp);

			dateZadnjiDan.Value = DateTime.Parse(dz);
			
   			string[] dlm = dani.Split(new char[] {','}, 7);	
			ResetDani();
			foreach(string dn in dlm)
			{
				switch(dn.Trim())
				{
					case "Pon":
						checkPon.Checked = true;
						break;
					case "Uto":
						checkUt.Checked = true;
						break;
					case "Sri":
						checkSri.Checked = true;
						break;
					case "Čet":
						checkCe.Checked = true;
						break;
					case "Pet":
						checkPe.Checked = true;
						break;
					case "Sub":
						checkSu.Checked = true;
						break;
					case "Ned":
						checkNe.Checked = true;
						break;
				}
			}
		}		
		#endregion
		
		#region Konverzije_dataset
		private DataRow ViewItem2Baza(ListViewItem i)
		{
			DataRow r = _dsTermPlanovi.Tables["Terminski_plan"].NewRow();
			string vpocetak = i.SubItems[0].Text;
			string vzavrsetak = i.SubItems[1].Text;
			string dpocetak = i.SubItems[2].Text;
			string dzavrsetak = i.SubItems[3].Text;
			string dani = i.SubItems[4].Text;
			string index = i.SubItems[5].Text;
			
			// Read back in the culture that ToShortTimeString/ToShortDateString wrote them in.
			r["PocetnoVrijeme"] = new DateTime(2002, 1, 1) + DateTime.Parse(vpocetak).TimeOfDay;
			
			r["ZavrsnoVrijeme"] = new DateTime(2002, 1, 1) + DateTime.Parse(vzavrsetak).TimeOfDay;

			r["PocetniDatum"] = DateTime.Parse(dpocetak);

			r["ZavrsniDatum"] = DateTime.Parse(dzavrsetak);

			string[] delim = dani.Split(new char[] {','}, 7);
			r["Pon"] = false;
			r["Ut"] = false;
			r["Sri"] = false;
			r["Čet"] = false;
			r["Pet"] = false;
			r["Su"] = false;
			r["Ne"] = false;
			foreach(string d in delim)
			{
				switch(d.Trim())
				{
					case "Pon":
						r["Pon"] = true;
						break;
					case "Uto":
						r["Ut"] = true;
						break;
					case "Sri":
						r["Sri"] = true;
						break;
					case "Čet":
						r["Čet"] = true;
						break;
					case "Pet":
						r["Pet"] = true;
						break;
					case "Sub":
						r["Su"] = true;
						break;
					case "Ned":
						r["Ne"] = true;
						break;
				}
			}
			r["TermPlanStavkaID"] = int.Parse(index);
			clsEmisija emis = (clsEmisija)comboEmisije.Items[oldIndex];
			r["EmisijaID"] = emis.IDEmisije; 
			r["VlasnikID"] = BelveTro.FSystem.Context.User.UserID;
			return r;
		}

		private bool ModifyRowWithViewItem(DataRow r, ListViewItem i)
		{
			bool retval = false;
			DataRow temp = ViewItem2Baza(i);

			if(_Validator.Validate(temp) == false)
			{
				r["PocetnoVrijeme"] = temp["PocetnoVrijeme"];
				r["ZavrsnoVrijeme"] = temp["ZavrsnoVrijeme"]; 
				r["PocetniDatum"] = temp["PocetniDatum"];
				r["ZavrsniDatum"] = temp["ZavrsniDatum"];
				r["Pon"] = temp["Pon"];
				r["Ut"] = temp["Ut"]; 
				r["Sri"] = temp["Sri"]; 
				r["Čet"] = temp["Čet"]; 
				r["Pet"] = temp["Pet"]; 
				r["Su"] = temp["Su"]; 
				r["Ne"] = temp["Ne"]; 
				retval = true;
			}
			else
			{
				retval = false;
				//novi podatak je u konfliktu začeg se ne modificira
				string emis = "???";
				foreach(Object obj in comboEmisije.Items)
				{
					clsEmisija emObj = (clsEmisija)obj;
					if(emObj.IDEmisije == int.Parse(temp["EmisijaID"].ToString()))
						emis = emObj.NazivEmisije;
				}
				string dan = DaniBaza2daniStr(temp);
				string message = "Za terminski plan emisije " + emis + ": " 
					+ ((DateTime)temp["PocetniDatum"]).ToShortDateString() + " - " + ((DateTime)temp["ZavrsniDatum"]).ToShortDateString()
					+ ", " + ((DateTime)temp["PocetnoVrijeme"]).ToShortTimeString() + " - " +  ((DateTime)temp["ZavrsnoVrijeme"]).ToShortTimeString()
					+ " (" + dan + ") pronađena je jedna ili više konfliktnih situacija. Zbog toga plan ne može biti dodan u bazu!";
				MessageBox.Show(message, "Konfliktna situacija", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return retval;
		}
		#endregion
		
		#region ItemModifiedEventHandler
		private void datePrviDan_ValueChanged(object sender, System.EventArgs e)
		{
			dateZadnjiDan.MinDate = datePrviDan.Value;
			EnableTimePeriod(datePrviDan.Value, dateZadnjiDan.Value);
			ModifySelectedItem();
		}

		private void ResetDani()
		{
			checkPon.Checked = false;
			checkUt.Checked = false;
			checkSri.Checked = false;
			checkCe.Checked = false;
			checkPe.Checked = false;
			checkSu.Checked = false;
			checkNe.Checked = false;
		}

		private void ResetDatumi()
		{
			timeVrijemePocetka.Value = new DateTime(2002, 1, 1, 12, 0, 0, 0);
			timeVrijemeZavrsetka.Value = timeVrijemePocetka.Value.AddHours(1);
			DateTime ddate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			datePrviDan.Value = ddate;
			dateZadnjiDan.MinDate = datePrviDan.Value;
			dateZadnjiDan.Value = datePrviDan.Value.AddDays(7);
			EnableTimePeriod(datePrviDan.Value, dateZadnjiDan.Value);
		}
		
		private void DisableAllDays()
		{
			checkPon.Enabled = false;
			checkUt.Enabled = false;
			checkSri.Enabled = false;
			checkCe.Enabled = false;
			checkPe.Enabled = false;
			checkSu.Enabled = false;
			checkNe.Enabled = false;
			checkAll.Enabled = false;
		}

		private void EnableDay(DayOfWeek day)
		{
			if(BelveTro.FSystem.Context.Authorization.ModifyAllTermPlans ||
				BelveTro.FSystem.Context.Authorization.ModifyTermplans)
			{
				switch(day)
				{
					case DayOfWeek.Monday:
						checkPon.Enabled = true;
						break;
					case DayOfWeek.Tuesday:
						checkUt.Enabled = true;
						break;
					case DayOfWeek.Wednesday:
						checkSri.Enabled = true;
						break;
					case DayOfWeek.Thursday:
						checkCe.Enabled = true;
						break;
					case DayOfWeek.Friday:
						checkPe.Enabled = true;
						break;
					case DayOfWeek.Saturday:
						checkSu.Enabled = true;
						break;
					case DayOfWeek.Sunday:
						checkNe.Enabled = true;
						break;
				}
			}
		}

		private void EnableAllDays()
		{
			EnableDay(DayOfWeek.Monday);
			EnableDay(DayOfWeek.Tuesday);
			EnableDay(DayOfWeek.Wednesday);
			EnableDay(DayOfWeek.Thursday);
			EnableDay(DayOfWeek.Saturday);
			EnableDay(DayOfWeek.Friday);
			EnableDay(DayOfWeek.Sunday);
			checkAll.Enabled = true;
		}

		private void dateZadnjiDan_ValueChanged(object sender, System.EventArgs e)
		{
			EnableTimePeriod(datePrviDan.Value, dateZadnjiDan.Value);
			ModifySelectedItem();
		}
		
		private void EnableTimePeriod(DateTime start, DateTime end)
		{
			
			int j = 0;
			if(start <= end)
			{
				TimeSpan span = end - start;
				if(span > TimeSpan.FromDays(7))
				{
					EnableAllDays();
					return;
				}
				DateTime cur = new DateTime(start.Year, start.Month, start.Day);
				DisableAllDays();
				EnableDay(cur.DayOfWeek);
				while(!cur.Year.Equals(end.Year) || !cur.Month.Equals(end.Month) || !cur.Day.Equals(end.Day))
				{
					cur = cur.AddDays(1);
					EnableDay(cur.DayOfWeek);
					j++;
					if(j>8)
						break;
				}
				EnableDay(end.DayOfWeek);
			}
			if(checkPon.Enabled == true && checkUt.Enabled == true && checkSri.Enabled == true && checkCe.Enabled == true 
				&& checkPe.Enabled == true && checkSu.Enabled == true && checkNe.Enabled == true)
				checkAll.Enabled = true;
			else
				checkAll.Enabled = false;

		}

		private void timeVrijemePocetka_ValueChanged(object sender, System.EventArgs e)
		{
			ModifySelectedItem();
		}

		private void timeVrijemeZavrsetka_ValueChanged(object sender, System.EventArgs e)
		{
			ModifySelectedItem();
		}

		private void checkPon_CheckedChanged(object sender, System.EventArgs e)
		{			
			ModifySelectedItem();
		}

		private void checkUt_CheckedChanged(object sender, System.EventArgs e)
		{
			ModifySelectedItem();
		}

		private void checkSri_CheckedChanged(object sender, System.EventArgs e)
		{
			ModifySelectedItem();
		}

		private void checkCe_CheckedChanged(object sender, System.EventArgs e)
		{
			ModifySelectedItem();
		}

		private void checkPe_CheckedChanged(object sender, System.EventArgs e)
		{
			ModifySelectedItem();
		}

		private void checkSu_CheckedChanged(object sender, System.EventArgs e)
		{
			ModifySelectedItem();
		}

		private void checkNe_CheckedChanged(object sender, System.EventArgs e)
		{
			ModifySelectedItem();
		}
		#endregion

		#region TermPlan_Stuff
		
		private bool UpdateDataSet()
		{
			bool success = true;
			ListViewItem nWrong = null;
			clsEmisija emis = null;
			if(oldIndex != -1)
			{
				emis = (clsEmisija)comboEmisije.Items[oldIndex];
				bool found = false;
				DataRow[] rows = _dsTermPlanovi.Tables["Terminski_plan"].Select("EmisijaID = " + emis.IDEmisije);
				for(int i = 0; i<rows.Length; i++)
				{
					found = false;
					DataRow r = rows[i];
					if(r.RowState != System.Data.DataRowState.Deleted)
					{
						foreach(ListViewItem litem in listPlanovi.Items)
						{
							ListViewItem viewItem = Baza2ViewItem(r);
							if(viewItem.SubItems[5].Text == litem.SubItems[5].Text)
							{
								found = true;
								break;
							}
						}
						if(!found)
						{
							if(int.Parse(r["TermPlanStavkaID"].ToString()) < 0)
							{
								_dsTermPlanovi.Tables["Terminski_plan"].Rows.Remove(r);
							}
							else
							{								
								r.Delete();
							}
						}
					}
				}

				foreach(ListViewItem item in listPlanovi.Items)
				{
					long OldId = emis.IDEmisije;
					long LastID = int.Parse(item.SubItems[5].Text);					
					DataRow updateRow = null;
					updateRow = _dsTermPlanovi.Tables["Terminski_plan"].Rows.Find(new object[] {LastID, OldId});
						
					if(updateRow != null && updateRow.RowState != System.Data.DataRowState.Deleted)
					{
						if(!ModifyRowWithViewItem(updateRow, item))
						{
							success = false;
							nWrong = item; 
							break;
						}
					}
					else
					{
						DataRow insertRow = ViewItem2Baza(item);
						insertRow["EmisijaID"] = emis.IDEmisije;

						if(_Validator.Validate(insertRow) == false)
						{
							_dsTermPlanovi.Tables["Terminski_plan"].Rows.Add(insertRow);
						}
						else
						{
							string emisija = "???";
							foreach(object obj in comboEmisije.Items)
							{
								clsEmisija emisObj = (clsEmisija)obj;
								if(emisObj.IDEmisije == int.Parse(insertRow["EmisijaID"].ToString()))
									emisija = emisObj.NazivEmisije;
							}
							string dan = DaniBaza2daniStr(insertRow);
							string message = "Za terminski plan emisije " + emisija + ": " 
								+ ((DateTime)insertRow["PocetniDatum"]).ToShortDateString() + " - " + ((DateTime)insertRow["ZavrsniDatum"]).ToShortDateString()
								+ ", " + ((DateTime)insertRow["PocetnoVrijeme"]).ToShortTimeString() + " - " +  ((DateTime)insertRow["ZavrsnoVrijeme"]).ToShortTimeString()
								+ " (" + dan + ") pronađena je jedna ili više konfliktnih situacija. Zbog toga plan ne može biti dodan u bazu!";
							MessageBox.Show(message, "Konfliktna situacija", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							success = false;
							nWrong = item;
							break;
						}
					}
				}
				if(!success)
				{
					listPlanovi.SelectedItems.Clear();
					listPlanovi.Items[nWrong.Index].Selected = true;			
				}
			}
			return success;
		}
		#region OleDbEventHandlers
		protected void OnTermPlanRowUpdated(Object sender, OleDbRowUpdatedEventArgs args)
		{
			string message;
			if(args.Status == UpdateStatus.ErrorsOccurred)
			{					
				if(args.StatementType == StatementType.Insert)
				{
					message = "Neuspjelo dodavanje stavke terminskog plana za emisiju" + args.Row["EmisijaID"] + "!";
					args.Row.RowError = message;
					args.Status = UpdateStatus.SkipCurrentRow;
					return;
				}
				else if(args.StatementType == StatementType.Update)
				{
					message = "Neuspjelo ažuriranje stavke terminskog plana za emisiju" + args.Row["EmisijaID"] + "!";
					args.Row.RowError = message;
					args.Status = UpdateStatus.SkipCurrentRow;
					return;
				}
				else
				{
					args.Status = UpdateStatus.SkipCurrentRow;
				}
			}
			else
			{
				//kod inserta se dohvaca Identity key serije
				int id = 0;
				OleDbCommand id_cmd = new OleDbCommand("SELECT @@IDENTITY", BelveTro.FSystem.Context.FireOPS_Database);
				if(args.StatementType == StatementType.Insert)
				{
					id = (int)id_cmd.ExecuteScalar();
					args.Row["TermPlanStavkaID"] = id;
				}
			}
		}
		#endregion

		public void UpdateDatabase()
		{
			try
			{
				_TermPlanAdapter.Update(_dsTermPlanovi.Tables["Terminski_plan"]);
			}
			catch(OleDbException ode)
			{
				MessageBox.Show(ode.Message, "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(_dsTermPlanovi.Tables["Terminski_plan"].HasErrors)
				{
					string message = "Pogreške pri upisivanju u bazu: \r\n";
					foreach(DataRow row in _dsTermPlanovi.Tables["Terminski_plan"].Rows)
					{
						if(row.RowState != DataRowState.Deleted)
						{
							if(row.HasErrors)
							{
								message = message + row.RowError + "\r\n";
							}
						}
					}

					MessageBox.Show(message , "Popis pogrešak", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		#endregion

		private bool NadjiKonflikte(DataRow novi, DataRow stari)
		{
			string NoviDatumIzmedju = "(((PocetniDatum <= '" + novi["PocetniDatum"].ToString() + "') AND (ZavrsniDatum >= '" 
				+ novi["PocetniDatum"].ToString() + "')) OR ((PocetniDatum <= '" 
				+ novi["ZavrsniDatum"].ToString() + "') AND (ZavrsniDatum >= '" 
				+ novi["ZavrsniDatum"].ToString() + "')))";

			string NoviDaniTrue="";
			if((bool)novi["Pon"] == true)
				NoviDaniTrue += "(Pon = true) OR ";
			if((bool)novi["Ut"] == true)
				NoviDaniTrue += "(Ut = true) OR ";
			if((bool)novi["Sri"] == true)
				NoviDaniTrue += "(Sri = true) OR ";
			if((bool)novi["Čet"] == true)
				NoviDaniTrue += "(Čet = true) OR ";
			if((bool)novi["Pet"] == true)
				NoviDaniTrue += "(Pet = true) OR ";
			if((bool)novi["Su"] == true)
				NoviDaniTrue += "(Su = true) OR ";
			if((bool)novi["Ne"] == true)
				NoviDaniTrue += "(Ne = true) OR ";
			NoviDaniTrue = NoviDaniTrue.Trim();
			NoviDaniTrue = NoviDaniTrue.Remove(NoviDaniTrue.Length-3, 3);

			string NoviVrijemeIzmedju = "((PocetnoVrijeme <= '" + novi["PocetnoVrijeme"].ToString() + "') AND (ZavrsnoVrijeme > '"
				+ novi["PocetnoVrijeme"].ToString() + "'))";

			string NoviVrijemeIzmedju1 = "((PocetnoVrijeme < '" + novi["ZavrsnoVrijeme"].ToString() + "') AND (ZavrsnoVrijeme >= '"
				+ novi["ZavrsnoVrijeme"].ToString() + "'))";

			string NoviVrijemeObuhvatio = "((('" + novi["PocetnoVrijeme"].ToString() + "'<= PocetnoVrijeme)  AND  ('" 
				+ novi["ZavrsnoVrijeme"].ToString() + "' > PocetnoVrijeme)) OR " 
				+ NoviVrijemeIzmedju + ")";
				
			string NoviVrijemeObuhvatio1 = "(((ZavrsnoVrijeme > '" + novi["PocetnoVrijeme"].ToString() + "') AND (ZavrsnoVrijeme <= '"
				+ novi["ZavrsnoVrijeme"].ToString() + "')) OR " + NoviVrijemeIzmedju1 + ")";
			
			string NoviDaniTrueString2 = "";
			string NoviDatumIzmedju2 = "";
			if((DateTime)novi["PocetnoVrijeme"] > (DateTime)novi["ZavrsnoVrijeme"])
			{
				NoviDatumIzmedju2 = "(((PocetniDatum <= '" + ((DateTime)novi["PocetniDatum"]).AddDays(1) + "') AND (ZavrsniDatum >= '" 
					+ ((DateTime)novi["PocetniDatum"]).AddDays(1) + "')) OR ((PocetniDatum <= '" 
					+ ((DateTime)novi["ZavrsniDatum"]).AddDays(1) + "') AND (ZavrsniDatum >= '" 
					+ ((DateTime)novi["ZavrsniDatum"]).AddDays(1) + "')))";

				if((bool)novi["Pon"] == true)
					NoviDaniTrueString2 += "(Ut = true) OR ";
				if((bool)novi["Ut"] == true)
					NoviDaniTrueString2 += "(Sri = true) OR ";
				if((bool)novi["Sri"] == true)
					NoviDaniTrueString2 += "(Čet = true) OR ";
				if((bool)novi["Čet"] == true)
					NoviDaniTrueString2 += "(Pet = true) OR ";
				if((bool)novi["Pet"] == true)
					NoviDaniTrueString2 += "(Su = true) OR ";
				if((bool)novi["Su"] == true)
					NoviDaniTrueString2 += "(Ne = true) OR ";
				if((bool)novi["Ne"] == true)
					NoviDaniTrueString2 += "(Pon = true) OR ";
				NoviDaniTrueString2 = NoviDaniTrueString2.Trim();
				NoviDaniTrueString2 = NoviDaniTrueString2.Remove(NoviDaniTrueString2.Length-3, 3);
				
			}
			else
			{
				NoviDaniTrueString2 = NoviDaniTrue;
				NoviDatumIzmedju2 = NoviDatumIzmedju;
			
			}

			string total = "((" + NoviDatumIzmedju + ") AND (" + NoviDaniTrue + ") AND (" 
				+ NoviVrijemeObuhvatio + ")) OR ((" 
				+ NoviDatumIzmedju2 + ") AND (" + NoviDaniTrueString2 + ") AND (" + NoviVrijemeObuhvatio1 + "))";
			DataRow[] preklapajuRetci = _dsTermPlanovi.Tables["Terminski_plan"].Select(total, "ZavrsniDatum DESC");

		
			if(preklapajuRetci.Length > 0)
			{
				for (int i = 0; i< preklapajuRetci.Length; i++)
				{
					if(preklapajuRetci[i].RowState != DataRowState.Deleted)
					{
						if(!preklapajuRetci[i].Equals(stari))
						{
							string n1 = ((DateTime)novi["PocetniDatum"]).ToShortDateString() + ", " + ((DateTime)novi["ZavrsniDatum"]).ToShortDateString() + ", " 
								+ ((DateTime)novi["PocetnoVrijeme"]).ToShortTimeString() + ", " + ((DateTime)novi["ZavrsnoVrijeme"]).ToShortTimeString() + ", " + DaniBaza2daniStr(novi);
							string n2 = ((DateTime)preklapajuRetci[i]["PocetniDatum"]).ToShortDateString() + ", " + ((DateTime)preklapajuRetci[i]["ZavrsniDatum"]).ToShortDateString() + ", " 
								+ ((DateTime)preklapajuRetci[i]["PocetnoVrijeme"]).ToShortTimeString() + ", " + ((DateTime)preklapajuRetci[i]["ZavrsnoVrijeme"]).ToShortTimeString() + ", " + DaniBaza2daniStr(preklapajuRetci[i]);

							TimeSpan t = (DateTime)novi["ZavrsniDatum"] - (DateTime)novi["PocetniDatum"];
							DateTime p = ((DateTime)preklapajuRetci[i]["ZavrsniDatum"]).AddDays(1);
							DateTime d = p.AddDays((double)t.Days);
							novi["PocetniDatum"] = p;
							novi["ZavrsniDatum"] = d;
							
							MessageBox.Show("Pronadjen konflikt za emisije: " + novi["EmisijaID"].ToString() + " (" + n1 + ") sa " + preklapajuRetci[i]["EmisijaID"].ToString() + " (" 
								+ n2 + "). Zbog toga je otkazano dodavanje novog plana!", "Konfliktna situacija", MessageBoxButtons.OK, MessageBoxIcon.Information);

							return true;
						}
					}
				}
			}
			return false;
		}

		private void buttOK_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			foreach(ListViewItem l in listPlanovi.Items)
			{
				if((l.SubItems[4].Text == ""))
				{
					MessageBox.Show("Odaberite barem jedan dan za terminski plan", "Neispravan terminski plan", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			if(comboEmisije.SelectedIndex != -1)
			{
				if(UpdateDataSet() == false)
					return;
			}
			buttOK.DialogResult = DialogResult.OK;
		}

		private class clsEmisija
		{
			private string _NazivEmisije;
			private long _IDEmisije;
			private string _OpisEmisije;

			public clsEmisija()
			{
			}

			[System.Diagnostics.DebuggerStepThrough()]
			public override string ToString()
			{
				return _NazivEmisije; 
			}

			#region Getters_and_Setters			
			public string NazivEmisije
			{
				get
				{
					return _NazivEmisije;
				}
				set
				{
					_NazivEmisije = value;
				}
			}

			public string OpisEmisije
			{
				get
				{
					return _OpisEmisije;
				}
				set
				{
					_OpisEmisije = value;
				}
			}

			public long IDEmisije
			{
				get
				{
					return _IDEmisije;
				}
				set
				{
					_IDEmisije = value;
				}
			}
			#endregion
		}

		private class clsValidator
		{
			private DataRow _row;
			private DataTable _table;
			private bool _neprijelazni = false;
			public clsValidator(DataTable t)
			{
				_table = t;
			}

			public bool Validate(DataRow r)
			{
				bool retval = false;
				_row = r;
				if((DateTime)r["PocetnoVrijeme"] < (DateTime)r["ZavrsnoVrijeme"])
				{
					_neprijelazni = true;
				}
				else
				{
					_neprijelazni = false;
				}
				if (_neprijelazni)
				{
					retval = NadjiKonfliktZaNeprijelazni();
				}
				else
				{
					retval = NadjiKonfliktZaPrijelazni();
				}

				return retval;
			}
			#region PrijelazniFunkcije
			private bool NadjiKonfliktZaPrijelazni()
			{
				bool retval = false;

				DateTime pocDatum = (DateTime)_row["PocetniDatum"];
				DateTime zavDatum = (DateTime)_row["ZavrsniDatum"];

				DateTime pocVri = (DateTime)_row["PocetnoVrijeme"];
				DateTime zavVri = (DateTime)_row["ZavrsnoVrijeme"];

				DataRow[] rows;

				rows = DajNeprijelazne(pocDatum, zavDatum, (bool)_row["Pon"], (bool)_row["Ut"], (bool)_row["Sri"], (bool)_row["Čet"], (bool)_row["Pet"], (bool)_row["Su"], (bool)_row["Ne"]);
				for(int i = 0; i<rows.Length; i++)
				{
					if(pocVri < (DateTime)rows[i]["ZavrsnoVrijeme"])
						return true;
				}

				rows = DajNeprijelazne(pocDatum, zavDatum.AddDays(1), (bool)_row["Ne"], (bool)_row["Pon"], (bool)_row["Ut"], (bool)_row["Sri"], (bool)_row["Čet"], (bool)_row["Pet"], (bool)_row["Su"]);
				for(int i = 0; i<rows.Length; i++)
				{
					if(zavVri > (DateTime)rows[i]["PocetnoVrijeme"])
						return true;
				}
				
				rows = DajPrijelazne(pocDatum.AddDays(-1), zavDatum, (bool)_row["Ut"], (bool)_row["Sri"], (bool)_row["Čet"], (bool)_row["Pet"], (bool)_row["Su"], (bool)_row["Ne"], (bool)_row["Pon"]);
				for(int i = 0; i<rows.Length; i++)
				{
					if(pocVri < (DateTime)rows[i]["ZavrsnoVrijeme"])
						return true;
				}

				rows = DajPrijelazne(pocDatum, zavDatum, (bool)_row["Pon"], (bool)_row["Ut"], (bool)_row["Sri"], (bool)_row["Čet"], (bool)_row["Pet"], (bool)_row["Su"], (bool)_row["Ne"]);
				if(rows.Length > 0)
					return true;

				rows = DajPrijelazne(pocDatum, zavDatum.AddDays(1), (bool)_row["Ne"], (bool)_row["Pon"], (bool)_row["Ut"], (bool)_row["Sri"], (bool)_row["Čet"], (bool)_row["Pet"], (bool)_row["Su"]);
				for(int i = 0; i<rows.Length; i++)
				{
					if(zavVri > (DateTime)rows[i]["PocetnoVrijeme"])
						return true;
				}
				return retval;
			}

			#endregion
			
			#region NePrijelazniFunkcije
			private bool NadjiKonfliktZaNeprijelazni()
			{
				bool retval = false;
				DateTime pocDatum = (DateTime)_row["PocetniDatum"];
				DateTime zavDatum = (DateTime)_row["ZavrsniDatum"];

				DateTime pocVri = (DateTime)_row["PocetnoVrijeme"];
				DateTime zavVri = (DateTime)_row["ZavrsnoVrijeme"];
				
				DataRow[] rows;
				#region testNeprijelazni1
				rows = DajNeprijelazne(pocDatum, zavDatum, (bool)_row["Pon"], (bool)_row["Ut"], (bool)_row["Sri"], (bool)_row["Čet"], (bool)_row["Pet"], (bool)_row["Su"], (bool)_row["Ne"]);
				for(int i = 0; i<rows.Length; i++)
				{
					if(c_between_o(pocVri, (DateTime)rows[i]["PocetnoVrijeme"], (DateTime)rows[i]["ZavrsnoVrijeme"]) 
						|| o_between_c(zavVri, (DateTime)rows[i]["PocetnoVrijeme"], (DateTime)rows[i]["ZavrsnoVrijeme"]) 
						|| (pocVri < (DateTime)rows[i]["ZavrsnoVrijeme"] && zavVri > (DateTime)rows[i]["PocetnoVrijeme"]))
						return true;
				}
				#endregion

				#region testNeprijelazni3
				rows = DajPrijelazne(pocDatum.AddDays(-1), zavDatum, (bool)_row["Ut"], (bool)_row["Sri"], (bool)_row["Čet"], (bool)_row["Pet"], (bool)_row["Su"], (bool)_row["Ne"], (bool)_row["Pon"]);
				for(int i = 0; i<rows.Length; i++)
				{
					if(pocVri < (DateTime)rows[i]["ZavrsnoVrijeme"])
						return true;
				}
				#endregion

				#region testNeprijelazni4
				rows = DajPrijelazne(pocDatum, zavDatum, (bool)_row["Pon"], (bool)_row["Ut"], (bool)_row["Sri"], (bool)_row["Čet"], (bool)_row["Pet"], (bool)_row["Su"], (bool)_row["Ne"]);
				for(int i = 0; i<rows.Length; i++)
				{
					if(zavVri > (DateTime)rows[i]["PocetnoVrijeme"])
						return true;
				}
			
				#endregion
				

				return retval;
			}


			private bool c_between_c(DateTime a, DateTime lb, DateTime ub)
			{
				return (a>=lb && a<=ub);
			}

			private bool o_between_o(DateTime a, DateTime lb, DateTime ub)
			{
				return (a>lb && a<ub);
			}

			private bool c_between_o(DateTime a, DateTime lb, DateTime ub)
			{
				return (a>=lb && a<ub);
			}

			private bool o_between_c(DateTime a, DateTime lb, DateTime ub)
			{
				return (a>lb && a<=ub);
			}


			#endregion

			#region Concatenation_Helpers
			private DataRow[] DajPrijelazne(DateTime poc, DateTime kraj, bool pon, bool ut, bool sri, bool cet, bool pet, bool su, bool ne)
			{
				DataRow[] rows = null;
				string dani = DaniBool2String(pon, ut, sri, cet, pet, su, ne);
				string search = "(PocetnoVrijeme >= ZavrsnoVrijeme) AND (PocetniDatum <='" 
					+ kraj.ToString() + "' AND ZavrsniDatum >='" + poc.ToString() + "') AND (" 
					+ dani + ") AND (TermPlanStavkaID <>'" + _row["TermPlanStavkaID"].ToString() + "')";				
			#if DEBUG
				System.Diagnostics.Trace.WriteLine(search);
			#endif
				rows = _table.Select(search, "ZavrsniDatum DESC");
				return rows;

			}

			private DataRow[] DajNeprijelazne(DateTime poc, DateTime kraj, bool pon, bool ut, bool sri, bool cet, bool pet, bool su, bool ne)
			{
				DataRow[] rows = null;
				string dani = DaniBool2String(pon, ut, sri, cet, pet, su, ne);
				string search = "(PocetnoVrijeme < ZavrsnoVrijeme) AND (PocetniDatum <='" 
					+ kraj.ToString() + "' AND ZavrsniDatum >='" + poc.ToString() + "') AND (" 
					+ dani + ") AND (TermPlanStavkaID <>'" + _row["TermPlanStavkaID"].ToString() + "')";
			#if DEBUG
				System.Diagnostics.Trace.WriteLine(search);
			#endif
				rows = _table.Select(search, "ZavrsniDatum DESC");
				return rows;
			}

			private string DaniBool2String(bool pon, bool ut, bool sri, bool cet, bool pet, bool su, bool ne)
			{
				string dani = "";
				if(pon == true)
					dani += "(Pon = true) OR ";
				if(ut == true)
					dani += "(Ut = true) OR ";
				if(sri == true)
					dani += "(Sri = true) OR ";
				if(cet == true)
					dani += "(Čet = true) OR ";
				if(pet == true)
					dani += "(Pet = true) OR ";
				if(su == true)
					dani += "(Su = true) OR ";
				if(ne == true)
					dani += "(Ne = true) OR ";
				dani = dani.Trim();
				dani = dani.Remove(dani.Length-3, 3);				
				return dani;
			}

		
			#endregion
		}

		private void checkAll_Click(object sender, System.EventArgs e)
		{
			if(checkAll.CheckState == CheckState.Indeterminate)
			{
				checkAll.CheckState = CheckState.Unchecked;
			}
			if(checkAll.CheckState == CheckState.Checked)
			{
				checkPon.Checked = true;
				checkUt.Checked = true;
				checkSri.Checked = true;
				checkCe.Checked = true;
				checkPe.Checked = true;
				checkSu.Checked = true;
				checkNe.Checked = true;
				return;
			}
			if(checkAll.CheckState == CheckState.Unchecked)
			{
				checkPon.Checked = false;
				checkUt.Checked = false;
				checkSri.Checked = false;
				checkCe.Checked = false;
				checkPe.Checked = false;
				checkSu.Checked = false;
				checkNe.Checked = false;
				return;
			}
		}

		private void checkAll_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			checkAll_Click(this, e);
		}
	
	}
}
