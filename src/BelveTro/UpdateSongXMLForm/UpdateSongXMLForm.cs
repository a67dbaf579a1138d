/*
 * Regenerates XML files for songs queued in CHANGED_SONGS_LIST and shows progress in a small modal
 * dialog. When the dialog loads, the scan is queued with BeginInvoke, so it runs on the window's
 * thread after loading ends. It reads all queued IDs first. For each ID it loads the song from the
 * database, writes the XML file and then deletes the row. A song whose load, write or delete
 * throws keeps its row.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using System.Data.OleDb;
using System.Data;
using System.Threading;

namespace BelveTro.UpdateSongXMLForm
{
	public class UpdateSongXMLForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBarUpdateStatus;
		private System.Windows.Forms.Button buttExit;

		private OleDbConnection _connection;
		/// <summary>
		/// Set by the cancel button and checked before each song, so a song already in progress
		/// always finishes.
		/// </summary>
		private bool bStopScan;

		private System.ComponentModel.Container components = null;

		public UpdateSongXMLForm(OleDbConnection conn)
		{
			InitializeComponent();
			_connection= conn;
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

		private void InitializeComponent()
		{
			this.ultraProgressBarUpdateStatus = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.buttExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ultraProgressBarUpdateStatus
			// 
			this.ultraProgressBarUpdateStatus.Location = new System.Drawing.Point(16, 16);
			this.ultraProgressBarUpdateStatus.Name = "ultraProgressBarUpdateStatus";
			this.ultraProgressBarUpdateStatus.Size = new System.Drawing.Size(360, 24);
			this.ultraProgressBarUpdateStatus.SupportThemes = false;
			this.ultraProgressBarUpdateStatus.TabIndex = 37;
			this.ultraProgressBarUpdateStatus.Text = "[Formatted]";
			// 
			// buttExit
			// 
			this.buttExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttExit.Location = new System.Drawing.Point(296, 56);
			this.buttExit.Name = "buttExit";
			this.buttExit.TabIndex = 38;
			this.buttExit.Text = "Odustani";
			this.buttExit.Click += new System.EventHandler(this.buttExit_Click);
			// 
			// UpdateSongXMLForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttExit;
			this.ClientSize = new System.Drawing.Size(392, 94);
			this.ControlBox = false;
			this.Controls.Add(this.buttExit);
			this.Controls.Add(this.ultraProgressBarUpdateStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpdateSongXMLForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Update XML datoteka u tijeku...";
			this.Load += new System.EventHandler(this.frmUpdateSongXML_Load);
			this.ResumeLayout(false);

		}


		private void StartUpdate()
		{
			// Scan changes the window's controls, so it runs on the window's own thread.
			BeginInvoke(new MethodInvoker(Scan));
		}


		private void Scan()
		{
			OleDbCommand myCommandID = new OleDbCommand("SELECT PjesmaID FROM CHANGED_SONGS_LIST;", _connection);
			OleDbDataReader myDataReaderID= myCommandID.ExecuteReader();

			ArrayList IDList= new ArrayList();

			while (myDataReaderID.Read())
			{
				IDList.Add(myDataReaderID.GetInt32(0).ToString());
			}

			myDataReaderID.Close();
			myCommandID.Dispose();

			bStopScan = false;

			ultraProgressBarUpdateStatus.Maximum= IDList.Count;
			ultraProgressBarUpdateStatus.Value	= 0;

			BelveTro.XmlIme.SongInfoDbLoader dbLoader = new BelveTro.XmlIme.SongInfoDbLoader();
			dbLoader.DbConnection = _connection;

			BelveTro.XmlIme.SongInfoXmlWriter xmlWriter = new BelveTro.XmlIme.SongInfoXmlWriter();
			BelveTro.XmlIme.SongInfo song;

			foreach (string value in IDList)
			{
				if (bStopScan) break;
				try
				{
					song = dbLoader.LoadByID(Convert.ToInt32(value));

					xmlWriter.WriteToFile(song, BelveTro.XmlIme.FileNameManipulation.ChangeExtensionToImeXML(song.Filename));

					myCommandID = new OleDbCommand("DELETE FROM CHANGED_SONGS_LIST WHERE PjesmaID = ?;", _connection);
					myCommandID.Parameters.AddWithValue("@PjesmaID", Convert.ToInt32(value));
					myCommandID.ExecuteNonQuery();
					myCommandID.Dispose();
				}
				catch
				{
				}

				ultraProgressBarUpdateStatus.Value += 1;				
				string ts = ultraProgressBarUpdateStatus.Value.ToString() + " / " + IDList.Count.ToString() + "   ( ";
				// With 3 of 8 done, integer division gives "3 / 8   ( 37% )". The count is never
				// zero inside the loop.
				ts += (ultraProgressBarUpdateStatus.Value * 100 / IDList.Count); 
				ts += "% )";

				ultraProgressBarUpdateStatus.Text = ts;
				// Lets the progress bar repaint and the cancel click run while this loop holds the
				// window's thread.
				Application.DoEvents();
			}
			// Also reached after cancel, and at once if the list was empty.
			this.Close();
		}

		/// <summary>
		/// The update starts once the window is there, so that its Close at the end finds the
		/// window to close.
		/// </summary>
		private void frmUpdateSongXML_Load(object sender, System.EventArgs e)
		{
			StartUpdate();
		}

		private void buttExit_Click(object sender, System.EventArgs e)
		{
			// The flag makes the loop stop once DoEvents returns control to Scan.
			bStopScan = true;
			this.Close();
		}
	}
}
