/*
 * Hosts a PlayerControl in a fixed, top-most tool window, with a status label below it. The static
 * Play overloads do not show this form: they resolve a file and pass it to a new ExternalPlayer.
 * Static fields keep the last song.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelveTro.UI
{
	public class PlayerForm : System.Windows.Forms.Form
	{
		private BelveTro.UI.PlayerControl playerControl;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// These are static, so all instances share them. They serve as the ref targets for
		/// FindSong.
		/// </summary>
		private static string Path;
		private static string Title;
		private static string Author;

		public PlayerForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.playerControl = new BelveTro.UI.PlayerControl();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label1.Location = new System.Drawing.Point(0, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(346, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "PLAYER PRIVREMENO NE RADI!!!";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// playerControl
			// 
			this.playerControl.BackColor = System.Drawing.SystemColors.Control;
			this.playerControl.Database = null;
			this.playerControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.playerControl.Location = new System.Drawing.Point(0, 0);
			this.playerControl.Name = "playerControl";
			this.playerControl.Size = new System.Drawing.Size(346, 48);
			this.playerControl.TabIndex = 2;
			// 
			// PlayerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(346, 64);
			this.Controls.Add(this.playerControl);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "PlayerForm";
			this.Text = "FireOps Audio player";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only Title and Author reach the display; ToPlayer ignores Path.
		/// </summary>
		public void SetSong( string Path, string Title, string Author )
		{
			playerControl.ToPlayer( Path, Title, Author );
		}

		/// <summary>
		/// On failure the static fields may still change: Title and Author come from the row, and
		/// Path may be null.
		/// </summary>
		public static bool Play( System.Data.OleDb.OleDbConnection Database, int SongID )
		{
			if ( PlayerControl.FindSong( Database, SongID, ref Path, ref Title, ref Author ) == false )
			{
				return false;
			}
			BelveTro.UI.ExternalPlayer p = new ExternalPlayer();
			p.Play( Path, Title, Author );
			return true;
		}

		/// <summary>
		/// The fields are replaced before the existence check, so a failed call still overwrites
		/// them. Unlike the ID overload, no extensions are tried.
		/// </summary>
		public static bool Play( string strFileName, string strTitle, string strAuthor )
		{
			Path = strFileName;
			Title = strTitle;
			Author = strAuthor;
			if ( System.IO.File.Exists( Path ) == false )
			{
				return false;
			}
			BelveTro.UI.ExternalPlayer p = new ExternalPlayer();
			p.Play( Path, Title, Author );
			return true;
		}
	}
}
