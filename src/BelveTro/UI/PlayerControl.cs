using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelveTro.UI
{
	public class PlayerControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label SongFileName;
		private BelveTro.Common.SimpleAudioPlayer Player1;
		private Infragistics.Win.Misc.UltraButton cmdPlay;
		private Infragistics.Win.Misc.UltraButton cmdStop;
		private System.Timers.Timer timer;
		private System.Windows.Forms.ProgressBar tracker;
		private Infragistics.Win.Misc.UltraLabel position;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public PlayerControl()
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
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PlayerControl));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			this.SongFileName = new System.Windows.Forms.Label();
			this.Player1 = new BelveTro.Common.SimpleAudioPlayer(this.components);
			this.cmdPlay = new Infragistics.Win.Misc.UltraButton();
			this.cmdStop = new Infragistics.Win.Misc.UltraButton();
			this.tracker = new System.Windows.Forms.ProgressBar();
			this.timer = new System.Timers.Timer();
			this.position = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.timer)).BeginInit();
			this.SuspendLayout();
			// 
			// SongFileName
			// 
			this.SongFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.SongFileName.BackColor = System.Drawing.SystemColors.Control;
			this.SongFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.SongFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.SongFileName.ForeColor = System.Drawing.Color.MidnightBlue;
			this.SongFileName.Location = new System.Drawing.Point(4, 4);
			this.SongFileName.Name = "SongFileName";
			this.SongFileName.Size = new System.Drawing.Size(244, 30);
			this.SongFileName.TabIndex = 44;
			this.SongFileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.SongFileName.UseMnemonic = false;
			// 
			// cmdPlay
			// 
			this.cmdPlay.AcceptsFocus = false;
			this.cmdPlay.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			this.cmdPlay.Appearance = appearance1;
			this.cmdPlay.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			this.cmdPlay.HotTrackAppearance = appearance2;
			this.cmdPlay.HotTracking = true;
			this.cmdPlay.ImageSize = new System.Drawing.Size(24, 24);
			this.cmdPlay.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmdPlay.Location = new System.Drawing.Point(252, 4);
			this.cmdPlay.Name = "cmdPlay";
			this.cmdPlay.Size = new System.Drawing.Size(32, 32);
			this.cmdPlay.SupportThemes = false;
			this.cmdPlay.TabIndex = 45;
			this.cmdPlay.TabStop = false;
			this.cmdPlay.Click += new System.EventHandler(this.cmdPlay_Click);
			// 
			// cmdStop
			// 
			this.cmdStop.AcceptsFocus = false;
			this.cmdStop.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			this.cmdStop.Appearance = appearance3;
			this.cmdStop.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			this.cmdStop.HotTrackAppearance = appearance4;
			this.cmdStop.HotTracking = true;
			this.cmdStop.ImageSize = new System.Drawing.Size(24, 24);
			this.cmdStop.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cmdStop.Location = new System.Drawing.Point(284, 4);
			this.cmdStop.Name = "cmdStop";
			this.cmdStop.Size = new System.Drawing.Size(32, 32);
			this.cmdStop.SupportThemes = false;
			this.cmdStop.TabIndex = 46;
			this.cmdStop.TabStop = false;
			this.cmdStop.Click += new System.EventHandler(this.cmdStop_Click);
			// 
			// tracker
			// 
			this.tracker.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tracker.Location = new System.Drawing.Point(4, 36);
			this.tracker.Name = "tracker";
			this.tracker.Size = new System.Drawing.Size(380, 8);
			this.tracker.TabIndex = 47;
			this.tracker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tracker_MouseUp);
			// 
			// timer
			// 
			this.timer.Enabled = true;
			this.timer.SynchronizingObject = this;
			this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
			// 
			// position
			// 
			this.position.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			appearance5.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance5.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.position.Appearance = appearance5;
			this.position.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.position.Location = new System.Drawing.Point(316, 4);
			this.position.Name = "position";
			this.position.Size = new System.Drawing.Size(68, 32);
			this.position.TabIndex = 48;
			this.position.Text = "00:00";
			// 
			// PlayerControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.position);
			this.Controls.Add(this.tracker);
			this.Controls.Add(this.cmdStop);
			this.Controls.Add(this.cmdPlay);
			this.Controls.Add(this.SongFileName);
			this.Name = "PlayerControl";
			this.Size = new System.Drawing.Size(388, 48);
			((System.ComponentModel.ISupportInitialize)(this.timer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private System.Data.OleDb.OleDbConnection _database;
		public System.Data.OleDb.OleDbConnection Database
		{
			get
			{
				return this._database;
			}

			set
			{
				this._database = value;
			}
		}

		/// <summary>
		/// Returns true only when a row matches and FindPath finds a file. Path is left unchanged
		/// when no row matches and becomes null when no file is found. Title and Author are set
		/// from any matching row, even when false is returned.
		/// </summary>
		public static bool FindSong( System.Data.OleDb.OleDbConnection Database, int SongID, ref string Path, ref string Title, ref string Author )
		{
			string serverPath = "";

			try 
			{
				// Create adapter
				string sql = "SELECT PjesmaID, ServerPath, Directory, FileName, Naziv, Autor FROM LIBRARY WHERE PjesmaID = ?";
				System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(sql, Database);
				// OleDb binds parameters to the ? marks by position, so the name is not used for
				// matching.
				adapter.SelectCommand.Parameters.AddWithValue("@PjesmaID", SongID);
				
				//  Setup and load Datatable.
				System.Data.DataTable dt = new System.Data.DataTable();
				adapter.Fill(dt);

				//  Only one row should be returned....
				if ( dt.Rows.Count > 0 )
				{
					System.Data.DataRow datarow = dt.Rows[0];

					// Slijedi dohvat puta do sample pjesme
					serverPath = datarow["ServerPath"].ToString() + System.IO.Path.DirectorySeparatorChar + datarow["Directory"] + System.IO.Path.DirectorySeparatorChar + datarow["FileName"];

					// Slijede ostali podaci o pjesmi
					Title = datarow["Naziv"] as string;
					Author = datarow["Autor"] as string;
				}
			}
			catch (System.Data.OleDb.OleDbException e)
			{
				//  Handle error
				MessageBox.Show(e.Message);
			}

			// Still empty when no row matched or the query threw.
			if ( serverPath == "" )
			{
				// Pjesma sigurno nije u library, vrati false
				return false;						
			}

			Path = FindPath( serverPath );
			if ( Path == null )
			{
				// Pjesma sigurno nije na serveru, vrati false
				return false;						
			}

			return true;
		}
		
		public void ToPlayer( string Path, string Title, string Author )
		{
			SongFileName.Text = Title + ", " + Author;
			Player1.SetFile( Path );
		}

		/// <summary>
		/// The stored name is tried as it is, then with .mp3, .mp2 and .wav in that order. The
		/// first existing file wins, and null is returned if none exists.
		/// </summary>
		private static string FindPath( string path )
		{
			if ( System.IO.File.Exists( path ) )
			{
				return path;
			}
			if ( System.IO.File.Exists( path + ".mp3" ) )
			{
				return path + ".mp3";
			}
			if ( System.IO.File.Exists( path + ".mp2" ) )
			{
				return path + ".mp2";
			}
			if ( System.IO.File.Exists( path + ".wav" ) )
			{
				return path + ".wav";
			}
			return null;
		}

		#region Handlers
		private void cmdPlay_Click(object sender, System.EventArgs e)
		{
			Player1.Play();
		}

		private void cmdStop_Click(object sender, System.EventArgs e)
		{
			Player1.Stop();
		}
		#endregion

		/// <summary>
		/// SynchronizingObject is this control, so ticks run on the UI thread and may touch the
		/// controls. Any exception is only traced.
		/// </summary>
		private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			System.Diagnostics.Trace.Write(".");
			try
			{
			if( Player1 != null && Player1.IsPlaying() )
			{
				tracker.Minimum = 0;
				int l = Player1.GetLength();
				int p = Player1.GetPosition();
				System.Diagnostics.Trace.WriteLine(l.ToString() + ", " + p.ToString());
				// Maximum is set before Value, because a ProgressBar rejects a Value outside
				// Minimum..Maximum.
				tracker.Maximum = Player1.GetLength();
				tracker.Value = Player1.GetPosition();
				// Position is read as milliseconds: 125000 gives 125000/60000 = 2 minutes and 125
				// % 60 = 5 seconds, shown as "02:05".
				position.Text = String.Format("{0:d2}:{1:d2}", Player1.GetPosition()/60000, Player1.GetPosition()/1000 % 60);
			}
			else
			{
				tracker.Value = 0;
				position.Text = "--:--";
			}
			}
			catch (System.Exception exc)
			{
				System.Diagnostics.Trace.WriteLine(exc.Message);
			}
		}

		private void tracker_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Left )
			{
				// The mouse can be released outside the bar, so the ratio is clamped to 0..1 of
				// the width. With width 380 and X 95 the ratio is 0.25, so a length of 200000
				// seeks to 50000.
				double ratio = (double)e.X / tracker.Width;
				if ( ratio < 0 )
				{
					ratio = 0;
				}
				if ( ratio > 1 )
				{
					ratio = 1;
				}
				// Seeking only applies while a song is playing.
				if ( Player1.IsPlaying() )
				{
					Player1.Seek((int)((float)Player1.GetLength() * ratio));
				}
			}
		}
	}
}
