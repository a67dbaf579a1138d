/*
 * A modal dialog that fills a category drop-down from the KATEGORIJA table and collects optional
 * Album, Izvodjac and Godina text. When it closes, the chosen category and the text of each ticked
 * field are copied into public string fields for the caller to read. Typing in a text box ticks
 * its matching check box, so an edited field is kept unless the user unticks it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace ALTALOR.RecAndScan
{
	public class SelectCategoryForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button buttOk;
        private System.Windows.Forms.Button buttCancel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboKategorija;
        private System.Windows.Forms.TextBox txtAlbum;
        private System.Windows.Forms.TextBox txtIzvodjac;
        private System.Windows.Forms.TextBox txtGodina;
        private System.Windows.Forms.CheckBox checkAlbum;
        private System.Windows.Forms.CheckBox checkIzvodjac;
        private System.Windows.Forms.CheckBox checkGodina;

        /// <summary>
        /// Filled in SelectCategoryForm_Closed, which runs on every close, Cancel included; read
        /// these after ShowDialog returns.
        /// </summary>
        public string strSelectedCategory;
        public string strAlbum;
        public string strIzvodjac;
        public string strGodina;

        private System.ComponentModel.Container components = null;

        public SelectCategoryForm()
		{
			InitializeComponent();
            // Empty strings stand for fields the user left unticked, since the Closed handler only
            // overwrites ticked ones.
            this.strSelectedCategory = "";
            this.strAlbum = "";
            this.strIzvodjac = "";
            this.strGodina = "";
			
            // Must follow InitializeComponent, because it fills comboKategorija, which that call
            // creates.
            this.InitUI();
            
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.buttOk = new System.Windows.Forms.Button();
            this.buttCancel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.comboKategorija = new System.Windows.Forms.ComboBox();
            this.checkAlbum = new System.Windows.Forms.CheckBox();
            this.checkIzvodjac = new System.Windows.Forms.CheckBox();
            this.checkGodina = new System.Windows.Forms.CheckBox();
            this.txtAlbum = new System.Windows.Forms.TextBox();
            this.txtIzvodjac = new System.Windows.Forms.TextBox();
            this.txtGodina = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttOk
            // 
            this.buttOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttOk.Location = new System.Drawing.Point(112, 128);
            this.buttOk.Name = "buttOk";
            this.buttOk.TabIndex = 3;
            this.buttOk.Text = "Prihvati";
            // 
            // buttCancel
            // 
            this.buttCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttCancel.Location = new System.Drawing.Point(192, 128);
            this.buttCancel.Name = "buttCancel";
            this.buttCancel.TabIndex = 4;
            this.buttCancel.Text = "Odustani";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 23);
            this.label5.TabIndex = 42;
            this.label5.Text = "Kategorija:";
            // 
            // comboKategorija
            // 
            this.comboKategorija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKategorija.Location = new System.Drawing.Point(80, 8);
            this.comboKategorija.Name = "comboKategorija";
            this.comboKategorija.Size = new System.Drawing.Size(184, 21);
            this.comboKategorija.TabIndex = 41;
            // 
            // checkAlbum
            // 
            this.checkAlbum.Location = new System.Drawing.Point(8, 64);
            this.checkAlbum.Name = "checkAlbum";
            this.checkAlbum.Size = new System.Drawing.Size(72, 24);
            this.checkAlbum.TabIndex = 43;
            this.checkAlbum.Text = "Album";
            // 
            // checkIzvodjac
            // 
            this.checkIzvodjac.Location = new System.Drawing.Point(8, 40);
            this.checkIzvodjac.Name = "checkIzvodjac";
            this.checkIzvodjac.Size = new System.Drawing.Size(72, 24);
            this.checkIzvodjac.TabIndex = 44;
            this.checkIzvodjac.Text = "Izvođač";
            // 
            // checkGodina
            // 
            this.checkGodina.Location = new System.Drawing.Point(8, 88);
            this.checkGodina.Name = "checkGodina";
            this.checkGodina.Size = new System.Drawing.Size(72, 24);
            this.checkGodina.TabIndex = 45;
            this.checkGodina.Text = "Godina";
            // 
            // txtAlbum
            // 
            this.txtAlbum.Location = new System.Drawing.Point(80, 64);
            this.txtAlbum.Name = "txtAlbum";
            this.txtAlbum.Size = new System.Drawing.Size(184, 21);
            this.txtAlbum.TabIndex = 1;
            this.txtAlbum.Text = "";
            this.txtAlbum.TextChanged += new System.EventHandler(this.txtAlbum_TextChanged);
            // 
            // txtIzvodjac
            // 
            this.txtIzvodjac.Location = new System.Drawing.Point(80, 40);
            this.txtIzvodjac.Name = "txtIzvodjac";
            this.txtIzvodjac.Size = new System.Drawing.Size(184, 21);
            this.txtIzvodjac.TabIndex = 0;
            this.txtIzvodjac.Text = "";
            this.txtIzvodjac.TextChanged += new System.EventHandler(this.txtIzvodjac_TextChanged);
            // 
            // txtGodina
            // 
            this.txtGodina.Location = new System.Drawing.Point(80, 88);
            this.txtGodina.Name = "txtGodina";
            this.txtGodina.Size = new System.Drawing.Size(80, 21);
            this.txtGodina.TabIndex = 2;
            this.txtGodina.Text = "";
            this.txtGodina.TextChanged += new System.EventHandler(this.txtGodina_TextChanged);
            // 
            // SelectCategoryForm
            // 
            this.AcceptButton = this.buttOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.buttCancel;
            this.ClientSize = new System.Drawing.Size(274, 160);
            this.Controls.Add(this.txtGodina);
            this.Controls.Add(this.txtIzvodjac);
            this.Controls.Add(this.txtAlbum);
            this.Controls.Add(this.checkGodina);
            this.Controls.Add(this.checkIzvodjac);
            this.Controls.Add(this.checkAlbum);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboKategorija);
            this.Controls.Add(this.buttCancel);
            this.Controls.Add(this.buttOk);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectCategoryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unesite podatke";
            this.Closed += new System.EventHandler(this.SelectCategoryForm_Closed);
            this.ResumeLayout(false);

        }

        private void txtAlbum_TextChanged(object sender, System.EventArgs e)
        {
            // Any edit ticks the box, even one that clears the text.
            this.checkAlbum.Checked = true;
        }

        private void txtIzvodjac_TextChanged(object sender, System.EventArgs e)
        {
            this.checkIzvodjac.Checked = true;
        }

        private void txtGodina_TextChanged(object sender, System.EventArgs e)
        {
            this.checkGodina.Checked = true;
        }

        private void SelectCategoryForm_Closed(object sender, System.EventArgs e)
        {
            // In a DropDownList combo with no rows, nothing is selected and Text is empty.
            this.strSelectedCategory = this.comboKategorija.Text;

            if (this.checkAlbum.Checked == true)
                this.strAlbum = this.txtAlbum.Text;

            if (this.checkIzvodjac.Checked == true)
                this.strIzvodjac = this.txtIzvodjac.Text;

            if (this.checkGodina.Checked == true)
                this.strGodina = this.txtGodina.Text;
        }

        private void InitUI()
        {

            System.Data.OleDb.OleDbCommand	sqlC = new System.Data.OleDb.OleDbCommand("SELECT Naziv FROM KATEGORIJA",BelveTro.FSystem.Context.FireOPS_Database);
            System.Data.OleDb.OleDbDataReader dr = sqlC.ExecuteReader();
            
            while (dr.Read() == true)
            {
                comboKategorija.Items.Add(dr.GetString(0));
            }
            
            dr.Close();

            // Preselects the first name, so a category is chosen whenever the table returned any
            // rows.
            if (comboKategorija.Items.Count > 0)
                comboKategorija.SelectedIndex = 0;
        }
	}
}
