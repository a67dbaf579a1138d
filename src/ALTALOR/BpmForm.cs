namespace ALTALOR
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Mjerač BPM-a: the user taps the beat (Space or the button) and the tempo is the average
	/// over the taps. Enter takes the tempo (_enter), Esc leaves without it. Closing only hides
	/// the window, so the owner can show it again; Reset starts a new measurement.
	/// </summary>
	public class BpmForm : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Label labelUpute;
		private System.Windows.Forms.Label labelBpm;
		private System.Windows.Forms.Button buttTap;
		private System.Windows.Forms.Button buttPrihvati;
		private System.Windows.Forms.Button buttOdustani;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// True when the tempo was taken with Enter.
		/// </summary>
		public bool _enter;
		/// <summary>
		/// The tempo in beats per minute; 0 until two taps are made.
		/// </summary>
		public double _vrijeme;

		private int _brojUdaraca;
		private DateTime _prviUdarac;

		public BpmForm()
		{
			InitializeComponent();
			Reset();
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelUpute = new System.Windows.Forms.Label();
			this.labelBpm = new System.Windows.Forms.Label();
			this.buttTap = new System.Windows.Forms.Button();
			this.buttPrihvati = new System.Windows.Forms.Button();
			this.buttOdustani = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelUpute
			// 
			this.labelUpute.Location = new System.Drawing.Point(8, 8);
			this.labelUpute.Name = "labelUpute";
			this.labelUpute.Size = new System.Drawing.Size(224, 32);
			this.labelUpute.TabIndex = 0;
			this.labelUpute.Text = "Tipkajte razmaknicu u ritmu pjesme. Enter prihvaća, Esc odustaje.";
			// 
			// labelBpm
			// 
			this.labelBpm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBpm.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
			this.labelBpm.Location = new System.Drawing.Point(8, 44);
			this.labelBpm.Name = "labelBpm";
			this.labelBpm.Size = new System.Drawing.Size(136, 40);
			this.labelBpm.TabIndex = 1;
			this.labelBpm.Text = "0";
			this.labelBpm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttTap
			// 
			this.buttTap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttTap.Location = new System.Drawing.Point(152, 44);
			this.buttTap.Name = "buttTap";
			this.buttTap.Size = new System.Drawing.Size(80, 40);
			this.buttTap.TabIndex = 2;
			this.buttTap.Text = "Udarac";
			this.buttTap.Click += new System.EventHandler(this.buttTap_Click);
			// 
			// buttPrihvati
			// 
			this.buttPrihvati.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttPrihvati.Location = new System.Drawing.Point(72, 92);
			this.buttPrihvati.Name = "buttPrihvati";
			this.buttPrihvati.Size = new System.Drawing.Size(76, 23);
			this.buttPrihvati.TabIndex = 3;
			this.buttPrihvati.Text = "Prihvati";
			this.buttPrihvati.Click += new System.EventHandler(this.buttPrihvati_Click);
			// 
			// buttOdustani
			// 
			this.buttOdustani.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttOdustani.Location = new System.Drawing.Point(156, 92);
			this.buttOdustani.Name = "buttOdustani";
			this.buttOdustani.Size = new System.Drawing.Size(76, 23);
			this.buttOdustani.TabIndex = 4;
			this.buttOdustani.Text = "Odustani";
			this.buttOdustani.Click += new System.EventHandler(this.buttOdustani_Click);
			// 
			// BpmForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 124);
			this.Controls.Add(this.buttOdustani);
			this.Controls.Add(this.buttPrihvati);
			this.Controls.Add(this.buttTap);
			this.Controls.Add(this.labelBpm);
			this.Controls.Add(this.labelUpute);
			this.Name = "BpmForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mjerač BPM-a";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Starts a new measurement.
		/// </summary>
		public void Reset()
		{
			_enter = false;
			_vrijeme = 0;
			_brojUdaraca = 0;
			labelBpm.Text = "0";
		}

		/// <summary>
		/// One beat. With n taps over t ms the tempo is (n - 1) * 60000 / t; e.g. 5 taps over
		/// 2000 ms give 120.
		/// </summary>
		private void Udarac()
		{
			DateTime sada = DateTime.Now;
			if (_brojUdaraca == 0)
				_prviUdarac = sada;
			_brojUdaraca++;
			double ms = (sada - _prviUdarac).TotalMilliseconds;
			if (_brojUdaraca > 1 && ms > 0)
			{
				_vrijeme = (_brojUdaraca - 1) * 60000.0 / ms;
				labelBpm.Text = _vrijeme.ToString("0.0");
			}
		}

		private void buttTap_Click(object sender, System.EventArgs e)
		{
			Udarac();
		}

		private void buttPrihvati_Click(object sender, System.EventArgs e)
		{
			_enter = true;
			Close();
		}

		private void buttOdustani_Click(object sender, System.EventArgs e)
		{
			_enter = false;
			Close();
		}

		/// <summary>
		/// Space, Enter and Esc act here, before the focused button can take them.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Space:
					Udarac();
					return true;
				case Keys.Enter:
					buttPrihvati_Click(null, null);
					return true;
				case Keys.Escape:
					buttOdustani_Click(null, null);
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// The release of Space is kept from the focused button: Mono's button takes it as a click,
		/// which would count the beat twice (or press Prihvati).
		/// </summary>
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == 0x101 && (Keys)(int)(long)m.WParam == Keys.Space)
				return true;
			return base.ProcessKeyPreview(ref m);
		}

		/// <summary>
		/// The Closing handlers (the owner reads _enter and _vrijeme there) run, and the window is
		/// hidden instead of closed.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			e.Cancel = true;
			Hide();
		}
	}
}
