/*
 * Shows a borderless note with the given text, placed over the centre of the owner's client area,
 * and closes it on the first tick of its one-second timer. The tick handler stops the timer before
 * Close, so the tick fires only once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.UI
{
	/// <summary>
	/// A short note shown over the middle of the owner, which closes by itself after a second.
	/// </summary>
	public class InfoBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelPoruka;
		private System.Windows.Forms.Timer timerZatvori;
		private System.ComponentModel.IContainer components;
		private Form _owner;

		public InfoBox(Form owner)
		{
			InitializeComponent();
			_owner = owner;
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
			this.components = new System.ComponentModel.Container();
			this.labelPoruka = new System.Windows.Forms.Label();
			this.timerZatvori = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelPoruka
			// 
			this.labelPoruka.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPoruka.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelPoruka.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelPoruka.Location = new System.Drawing.Point(0, 0);
			this.labelPoruka.Name = "labelPoruka";
			this.labelPoruka.Size = new System.Drawing.Size(240, 40);
			this.labelPoruka.TabIndex = 0;
			this.labelPoruka.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timerZatvori
			// 
			this.timerZatvori.Interval = 1000;
			this.timerZatvori.Tick += new System.EventHandler(this.timerZatvori_Tick);
			// 
			// InfoBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(240, 40);
			this.Controls.Add(this.labelPoruka);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "InfoBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);

		}
		#endregion

		public void ShowMessage(string message)
		{
			labelPoruka.Text = message;
			// The owner may sit inside another window, so its place is taken on the screen.
			Rectangle r = _owner.RectangleToScreen(_owner.ClientRectangle);
			// StartPosition is Manual, so this Location is where the form appears. For an owner
			// client area at (100, 200) sized 400 by 300, this 240 by 40 box lands at (100 + 80,
			// 200 + 130) = (180, 330).
			Location = new Point(r.Left + (r.Width - Width) / 2, r.Top + (r.Height - Height) / 2);
			Show();
			timerZatvori.Start();
		}

		private void timerZatvori_Tick(object sender, System.EventArgs e)
		{
			timerZatvori.Stop();
			Close();
		}
	}
}
