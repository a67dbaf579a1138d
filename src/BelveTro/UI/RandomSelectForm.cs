/*
 * The caller reads the public controls after OK: rbKomada with the count typed in txtKomada
 * (default "10"), or rbVrijeme with timeVrijeme's hours and minutes. The form itself neither
 * checks nor parses these values.
 */
using System.Windows.Forms;

namespace BelveTro.UI
{
	/// <summary>
	/// Slučajni odabir: how many songs to mark at random, by count (rbKomada, txtKomada) or by
	/// total time (rbVrijeme, timeVrijeme as hours and minutes).
	/// </summary>
	public class RandomSelectForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.RadioButton rbKomada;
		public System.Windows.Forms.RadioButton rbVrijeme;
		public System.Windows.Forms.TextBox txtKomada;
		public System.Windows.Forms.DateTimePicker timeVrijeme;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdOdustani;
		private System.ComponentModel.Container components = null;

		public RandomSelectForm()
		{
			// timeVrijeme shows only HH:mm, so today's midnight plus one hour displays as 01:00.
			InitializeComponent();
			// One hour.
			timeVrijeme.Value = System.DateTime.Today.AddHours(1);
		}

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
		private void InitializeComponent()
		{
			this.rbKomada = new System.Windows.Forms.RadioButton();
			this.rbVrijeme = new System.Windows.Forms.RadioButton();
			this.txtKomada = new System.Windows.Forms.TextBox();
			this.timeVrijeme = new System.Windows.Forms.DateTimePicker();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdOdustani = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rbKomada
			// 
			this.rbKomada.Checked = true;
			this.rbKomada.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbKomada.Location = new System.Drawing.Point(8, 8);
			this.rbKomada.Name = "rbKomada";
			this.rbKomada.Size = new System.Drawing.Size(120, 20);
			this.rbKomada.TabIndex = 0;
			this.rbKomada.TabStop = true;
			this.rbKomada.Text = "Broj pjesama:";
			// 
			// txtKomada
			// 
			this.txtKomada.Location = new System.Drawing.Point(136, 8);
			this.txtKomada.Name = "txtKomada";
			this.txtKomada.Size = new System.Drawing.Size(80, 20);
			this.txtKomada.TabIndex = 1;
			this.txtKomada.Text = "10";
			// 
			// rbVrijeme
			// 
			this.rbVrijeme.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbVrijeme.Location = new System.Drawing.Point(8, 36);
			this.rbVrijeme.Name = "rbVrijeme";
			this.rbVrijeme.Size = new System.Drawing.Size(120, 20);
			this.rbVrijeme.TabIndex = 2;
			this.rbVrijeme.Text = "Ukupno vrijeme:";
			// 
			// timeVrijeme
			// 
			this.timeVrijeme.CustomFormat = "HH:mm";
			this.timeVrijeme.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.timeVrijeme.Location = new System.Drawing.Point(136, 36);
			this.timeVrijeme.Name = "timeVrijeme";
			this.timeVrijeme.ShowUpDown = true;
			this.timeVrijeme.Size = new System.Drawing.Size(80, 20);
			this.timeVrijeme.TabIndex = 3;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(64, 68);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 4;
			this.cmdOK.Text = "Odaberi";
			// 
			// cmdOdustani
			// 
			this.cmdOdustani.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOdustani.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOdustani.Location = new System.Drawing.Point(144, 68);
			this.cmdOdustani.Name = "cmdOdustani";
			this.cmdOdustani.TabIndex = 5;
			this.cmdOdustani.Text = "Odustani";
			// 
			// RandomSelectForm
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOdustani;
			this.ClientSize = new System.Drawing.Size(224, 100);
			this.Controls.Add(this.cmdOdustani);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.timeVrijeme);
			this.Controls.Add(this.rbVrijeme);
			this.Controls.Add(this.txtKomada);
			this.Controls.Add(this.rbKomada);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RandomSelectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Slučajni odabir";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
