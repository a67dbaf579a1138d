/*
 * Hosts a calendar-driven main window, with a static entry routine that repeats a login dialog
 * until logon succeeds or is cancelled, stores the user and paths in the shared Context, opens the
 * database and runs the main form. On load the window selects the Monday-to-Sunday week containing
 * today and RefreshCalendar builds every appointment from schedule rows joined to shows, matched
 * against an in-memory table of sinopsis rows. Each appointment's Appearance object marks it as an
 * unfilled show slot, an upcoming sinopsis or a past one, and its Description carries the IDs that
 * the handlers parse back. Permission flags in Context.Authorization decide panel visibility,
 * button state and context-menu items. Most edit dialogs that return OK save themselves and are
 * followed by RefreshCalendar, which replaces every appointment.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using BelveTro.FSystem;
using BelveTro.User;
using BelveTro.Managers;
using Janus.Windows.ExplorerBar;
using DayOfWeek = System.DayOfWeek;

namespace ALTALOR
{
	/// <summary>
	/// Main window; as an ICmdManager it is re-enabled when the command manager reports a finished
	/// process.
	/// </summary>
	public class frmMain2 : System.Windows.Forms.Form, ICmdManager
	{
		#region ControlsDefinition

		/// <summary>
		/// Appointment kinds, recognised by Appearance; empty is what FromApp returns for null or
		/// for an appearance matching none of the three named ones.
		/// </summary>
		private enum AppType
		{
			empty, showNew, sinopsisNew, sinopsisPast
		}

		private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo ultraCalendarInfo1;
		private Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti ultraMonthViewMulti1;
		private Infragistics.Win.UltraWinSchedule.UltraDayView ultraDayView1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem7;
		
		private BelveTro.Managers.CommandPromptManager pManager;
		private System.Windows.Forms.Button buttDefineBlock;
		private System.Windows.Forms.Button buttViewBlock;
		private System.Windows.Forms.Button buttShowDefine;
		private System.Windows.Forms.Button buttShowView;
		private System.Windows.Forms.Button buttTermplanAdd;
		private System.Windows.Forms.Button buttSinopsisAdd;
		private System.Windows.Forms.Button buttSinopsisModify;
		private System.Windows.Forms.Button buttSinopsisDelete;
		private System.Windows.Forms.Button buttUsersView;
		private System.Windows.Forms.Button buttPlayListe;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.Button buttSinopsisPrint;
		private System.Windows.Forms.Panel panelCommands;
		private System.Windows.Forms.Panel panelBlokovi;
		private System.Windows.Forms.Panel panelEmisije;
		private System.Windows.Forms.Panel panelTerminski;
		private System.Windows.Forms.Panel panelSinopsisi;
		private System.Windows.Forms.Panel panelPlayList;
		private System.Windows.Forms.Panel panelAdmin;
		private System.Windows.Forms.MenuItem cmdSinopsisCopy;
		private Infragistics.Win.UltraWinSchedule.UltraCalendarLook ultraCalendarLook1;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem cmdRefresh;
		private System.Windows.Forms.MenuItem cmdSinopsisExport;
		private Janus.Windows.ExplorerBar.ExplorerBar explorerBar1;
		private System.Windows.Forms.ImageList imgExplorerBar;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.ComponentModel.IContainer components;

		#endregion

		/// <summary>
		/// Only builds controls and the command prompt manager; permissions and calendar data are
		/// applied in frmMain_Load.
		/// </summary>
		public frmMain2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			pManager = new BelveTro.Managers.CommandPromptManager();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose; base.Dispose runs in both
			// cases.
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
            this.components = new System.ComponentModel.Container();
            this.ultraCalendarInfo1 = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo();
            this.ultraMonthViewMulti1 = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
            this.ultraCalendarLook1 = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook();
            this.ultraDayView1 = new Infragistics.Win.UltraWinSchedule.UltraDayView();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.cmdSinopsisCopy = new System.Windows.Forms.MenuItem();
            this.cmdSinopsisExport = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.cmdRefresh = new System.Windows.Forms.MenuItem();
            this.panelCommands = new System.Windows.Forms.Panel();
            this.panelAdmin = new System.Windows.Forms.Panel();
            this.buttUsersView = new System.Windows.Forms.Button();
            this.panelPlayList = new System.Windows.Forms.Panel();
            this.buttPlayListe = new System.Windows.Forms.Button();
            this.panelSinopsisi = new System.Windows.Forms.Panel();
            this.buttSinopsisPrint = new System.Windows.Forms.Button();
            this.buttSinopsisAdd = new System.Windows.Forms.Button();
            this.buttSinopsisDelete = new System.Windows.Forms.Button();
            this.buttSinopsisModify = new System.Windows.Forms.Button();
            this.panelTerminski = new System.Windows.Forms.Panel();
            this.buttTermplanAdd = new System.Windows.Forms.Button();
            this.panelEmisije = new System.Windows.Forms.Panel();
            this.buttShowDefine = new System.Windows.Forms.Button();
            this.buttShowView = new System.Windows.Forms.Button();
            this.panelBlokovi = new System.Windows.Forms.Panel();
            this.buttViewBlock = new System.Windows.Forms.Button();
            this.buttDefineBlock = new System.Windows.Forms.Button();
            this.explorerBar1 = new Janus.Windows.ExplorerBar.ExplorerBar();
            this.imgExplorerBar = new System.Windows.Forms.ImageList(this.components);
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDayView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraMonthViewMulti1
            // 
            this.ultraMonthViewMulti1.BackColor = System.Drawing.SystemColors.Window;
            this.ultraMonthViewMulti1.Location = new System.Drawing.Point(0, 0);
            this.ultraMonthViewMulti1.Name = "ultraMonthViewMulti1";
            this.ultraMonthViewMulti1.Size = new System.Drawing.Size(146, 130);
            this.ultraMonthViewMulti1.TabIndex = 4;
            // 
            // ultraDayView1
            // 
            this.ultraDayView1.Location = new System.Drawing.Point(328, 268);
            this.ultraDayView1.Name = "ultraDayView1";
            this.ultraDayView1.TabIndex = 3;
            // 
            // menuItem1
            // 
            this.menuItem1.Index = -1;
            this.menuItem1.Text = "";
            // 
            // menuItem4
            // 
            this.menuItem4.Index = -1;
            this.menuItem4.Text = "";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = -1;
            this.menuItem2.Text = "";
            // 
            // menuItem8
            // 
            this.menuItem8.Index = -1;
            this.menuItem8.Text = "";
            // 
            // cmdSinopsisCopy
            // 
            this.cmdSinopsisCopy.Index = -1;
            this.cmdSinopsisCopy.Text = "";
            // 
            // cmdSinopsisExport
            // 
            this.cmdSinopsisExport.Index = -1;
            this.cmdSinopsisExport.Text = "";
            // 
            // menuItem5
            // 
            this.menuItem5.Index = -1;
            this.menuItem5.Text = "";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = -1;
            this.menuItem6.Text = "";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = -1;
            this.menuItem3.Text = "";
            // 
            // menuItem7
            // 
            this.menuItem7.Index = -1;
            this.menuItem7.Text = "";
            // 
            // menuItem9
            // 
            this.menuItem9.Index = -1;
            this.menuItem9.Text = "";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Index = -1;
            this.cmdRefresh.Text = "";
            // 
            // panelCommands
            // 
            this.panelCommands.Location = new System.Drawing.Point(180, 124);
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.TabIndex = 2;
            // 
            // panelAdmin
            // 
            this.panelAdmin.Location = new System.Drawing.Point(0, 0);
            this.panelAdmin.Name = "panelAdmin";
            this.panelAdmin.TabIndex = 0;
            // 
            // buttUsersView
            // 
            this.buttUsersView.Location = new System.Drawing.Point(0, 0);
            this.buttUsersView.Name = "buttUsersView";
            this.buttUsersView.TabIndex = 0;
            // 
            // panelPlayList
            // 
            this.panelPlayList.Location = new System.Drawing.Point(0, 0);
            this.panelPlayList.Name = "panelPlayList";
            this.panelPlayList.TabIndex = 0;
            // 
            // buttPlayListe
            // 
            this.buttPlayListe.Location = new System.Drawing.Point(0, 0);
            this.buttPlayListe.Name = "buttPlayListe";
            this.buttPlayListe.TabIndex = 0;
            // 
            // panelSinopsisi
            // 
            this.panelSinopsisi.Location = new System.Drawing.Point(0, 0);
            this.panelSinopsisi.Name = "panelSinopsisi";
            this.panelSinopsisi.TabIndex = 0;
            // 
            // buttSinopsisPrint
            // 
            this.buttSinopsisPrint.Location = new System.Drawing.Point(0, 0);
            this.buttSinopsisPrint.Name = "buttSinopsisPrint";
            this.buttSinopsisPrint.TabIndex = 0;
            // 
            // buttSinopsisAdd
            // 
            this.buttSinopsisAdd.Location = new System.Drawing.Point(0, 0);
            this.buttSinopsisAdd.Name = "buttSinopsisAdd";
            this.buttSinopsisAdd.TabIndex = 0;
            // 
            // buttSinopsisDelete
            // 
            this.buttSinopsisDelete.Location = new System.Drawing.Point(0, 0);
            this.buttSinopsisDelete.Name = "buttSinopsisDelete";
            this.buttSinopsisDelete.TabIndex = 0;
            // 
            // buttSinopsisModify
            // 
            this.buttSinopsisModify.Location = new System.Drawing.Point(0, 0);
            this.buttSinopsisModify.Name = "buttSinopsisModify";
            this.buttSinopsisModify.TabIndex = 0;
            // 
            // panelTerminski
            // 
            this.panelTerminski.Location = new System.Drawing.Point(0, 0);
            this.panelTerminski.Name = "panelTerminski";
            this.panelTerminski.TabIndex = 0;
            // 
            // buttTermplanAdd
            // 
            this.buttTermplanAdd.Location = new System.Drawing.Point(0, 0);
            this.buttTermplanAdd.Name = "buttTermplanAdd";
            this.buttTermplanAdd.TabIndex = 0;
            // 
            // panelEmisije
            // 
            this.panelEmisije.Location = new System.Drawing.Point(0, 0);
            this.panelEmisije.Name = "panelEmisije";
            this.panelEmisije.TabIndex = 0;
            // 
            // buttShowDefine
            // 
            this.buttShowDefine.Location = new System.Drawing.Point(0, 0);
            this.buttShowDefine.Name = "buttShowDefine";
            this.buttShowDefine.TabIndex = 0;
            // 
            // buttShowView
            // 
            this.buttShowView.Location = new System.Drawing.Point(0, 0);
            this.buttShowView.Name = "buttShowView";
            this.buttShowView.TabIndex = 0;
            // 
            // panelBlokovi
            // 
            this.panelBlokovi.Location = new System.Drawing.Point(0, 0);
            this.panelBlokovi.Name = "panelBlokovi";
            this.panelBlokovi.TabIndex = 0;
            // 
            // buttViewBlock
            // 
            this.buttViewBlock.Location = new System.Drawing.Point(0, 0);
            this.buttViewBlock.Name = "buttViewBlock";
            this.buttViewBlock.TabIndex = 0;
            // 
            // buttDefineBlock
            // 
            this.buttDefineBlock.Location = new System.Drawing.Point(0, 0);
            this.buttDefineBlock.Name = "buttDefineBlock";
            this.buttDefineBlock.TabIndex = 0;
            // 
            // explorerBar1
            // 
            this.explorerBar1.ItemsFormatStyle.Blend = 0.55F;
            this.explorerBar1.Location = new System.Drawing.Point(0, 0);
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.TabIndex = 1;
            // 
            // imgExplorerBar
            // 
            this.imgExplorerBar.ImageSize = new System.Drawing.Size(16, 16);
            this.imgExplorerBar.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolBar1
            // 
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(824, 42);
            this.toolBar1.TabIndex = 0;
            // 
            // frmMain2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.SlateBlue;
            this.ClientSize = new System.Drawing.Size(824, 584);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.explorerBar1);
            this.Controls.Add(this.panelCommands);
            this.Controls.Add(this.ultraDayView1);
            this.Controls.Add(this.ultraMonthViewMulti1);
            this.Name = "frmMain2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FireOps II";
            ((System.ComponentModel.ISupportInitialize)(this.ultraDayView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms dialogs need a single-threaded apartment, which STAThread gives the entry
		/// thread.
		/// </summary>
		[STAThread]
		static void Main2() 
		{
			// Show login form
			string databasepath = "";

			// IsLogged becomes true only when Logon reports UserOK; the same login form is shown
			// again after each failed attempt.
			bool IsLogged = false;
			DialogResult result = DialogResult.None;
			frmLogin frm = new frmLogin();

			// A dialog result other than OK or Cancel leaves IsLogged false, so the dialog simply
			// reappears.
			while(!IsLogged)
			{
				result = frm.ShowDialog();
				if(result == DialogResult.OK)
				{
					databasepath = frm.DatabasePath;
					
					// A new user object is created on every OK, so Context.User always reflects
					// the latest attempt; the database and playlist paths are stored before Logon
					// and stay set whatever its outcome.
					BelveTro.FSystem.Context.User = new BelveTro.User.clsUser(databasepath);
					BelveTro.FSystem.Context.BelveTro_Database = databasepath;
					BelveTro.FSystem.Context.PlayListExportPath = frm.PlayListPath;
					BelveTro.FSystem.Context.User.Logon(frm.Login, frm.Password);

					// Only UserOK ends the loop; each other status shows its error and returns to
					// the dialog.
					switch(BelveTro.FSystem.Context.User.Status)
					{
						case clsUser.UserStatus.UserOK:
							IsLogged = true;
							break;
						case clsUser.UserStatus.BadPassword:
							MessageBox.Show("Pogrešna lozinka!", "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
							break;
						case clsUser.UserStatus.NoUser:
							MessageBox.Show("Nepostojeći korisnik!", "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
							break;
						case clsUser.UserStatus.Undefined:
							MessageBox.Show("Neuspjelo logiranje!", "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
							break;
					}
				}
				else if(result == DialogResult.Cancel)
				{
					// Cancel leaves the loop without a successful logon, so the status check below
					// stops startup and the routine returns.
					break;
				}
			}

			// If correct username and password enter
			if(BelveTro.FSystem.Context.User != null)
			{
				// Startup continues only for a user whose last logon succeeded.
				if(BelveTro.FSystem.Context.User.Status == clsUser.UserStatus.UserOK)
				{
					try
					{
						// If the database cannot be opened, its message is shown and the routine
						// returns without any main window.
						BelveTro.FSystem.Context.OpenAccess2kDatabase(databasepath);
					}
					catch(Exception e)
					{
						MessageBox.Show(e.Message);
						return;
					}
					// Authorization is derived from the logged-on user before the main form runs,
					// because EnableButtons and every handler read it from Context.
					BelveTro.FSystem.Context.Authorization = new clsAuthorization(BelveTro.FSystem.Context.User);
					// Application.Run blocks until the main form closes, which ends the routine.
					Application.Run(new frmMain());
				}
			}
			// If Username or Password are wrong, or someone canceled login
			// just close application
		}

		#region UTIL METHODS

		/// <summary>
		/// Removes one SINOPSIS row by ID inside a transaction committed right after the delete; an
		/// OleDbException rolls back and shows an error, and callers refresh the calendar whichever
		/// way it ends.
		/// </summary>
		private void DeleteSinopsis(long SinopsisID)
		{
			OleDbDataReader Reader = null;
			OleDbTransaction trans = null;

			try
			{
				OleDbCommand query;
				query = BelveTro.FSystem.Context.FireOPS_Database.CreateCommand();
				query.CommandText = "DELETE FROM SINOPSIS WHERE SinopsisID ="+SinopsisID;
				// The transaction has to be attached to the command before ExecuteNonQuery, since
				// OleDb refuses a command on a connection with a pending local transaction unless
				// it is enlisted.
				trans = BelveTro.FSystem.Context.FireOPS_Database.BeginTransaction();
				query.Transaction = trans;
				query.ExecuteNonQuery();
				trans.Commit();
			}
			catch(OleDbException e)
			{
				trans.Rollback();
				string s = e.Message.ToString();
				MessageBox.Show("Pogreška prilikom brisanja sinopsisa", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
			} 
			finally
			{
				if(Reader != null)
				{
					Reader.Close();
				}
			}
		}

		/// <summary>
		/// Same transaction pattern as DeleteSinopsis, removing the TERMINSKI_PLAN row with the
		/// given TermPlanStavkaID; this method issues only that single DELETE.
		/// </summary>
		private void DeleteShow(long TermID)
		{
			OleDbDataReader Reader = null;
			OleDbTransaction trans = null;

			try
			{
				OleDbCommand query;
				query = BelveTro.FSystem.Context.FireOPS_Database.CreateCommand();
				query.CommandText = "DELETE FROM TERMINSKI_PLAN WHERE TermPlanStavkaID=" + TermID;
				trans = BelveTro.FSystem.Context.FireOPS_Database.BeginTransaction();
				query.Transaction = trans;
				query.ExecuteNonQuery();
				trans.Commit();
			}
			catch(OleDbException e)
			{
				trans.Rollback();
				string s = e.Message.ToString();
				MessageBox.Show("Pogreška prilikom brisanja emisije iz terminskog plana", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
			} 
			finally
			{
				if(Reader != null)
				{
					Reader.Close();
				}
			}
		}
		
		/// <summary>
		/// Rebuilds all appointments: first every sinopsis row, joined with its owner's name as
		/// Urednik, is loaded into a DataSet, then each schedule row joined to its show is read and
		/// one appointment is made for each date in its range whose weekday flag is set. A sinopsis
		/// with the same schedule item ID and date turns that slot into a sinopsis appointment;
		/// otherwise it becomes an unfilled show slot.
		/// </summary>
		private void RefreshCalendar()
		{
			OleDbDataReader Reader = null;
			DateTime TermStart = new DateTime(2002, 10, 21);
			DateTime TermEnd;
			DateTime TimeStart, TimeEnd;
			string ShowTitle;
			// These values change only when a matching sinopsis is found and are not reset between
			// slots, but they are read only in the matched branch, right after being set.
			string ContainedPartNum="0", ContainedComTime="00:00:00", ContainedEditors="";

			// Clear all the current appointments since we are going to refresh them
			this.ultraCalendarInfo1.Appointments.Clear();
			
			try
			{
				DataSet sinopsisi = new DataSet();
				string SQLSinopsis = 
					"SELECT SINOPSIS.*, USERS.Ime AS Urednik ";
				// USERS is the left side of the join, so users without any sinopsis add rows with
				// null sinopsis columns; those rows cannot satisfy the TermPlanID filter used
				// below.
				SQLSinopsis += "FROM USERS LEFT JOIN SINOPSIS ON USERS.UserID = SINOPSIS.VlasnikID";
				OleDbDataAdapter pAdapterSinopsisi = new OleDbDataAdapter(SQLSinopsis, BelveTro.FSystem.Context.FireOPS_Database);
				// AddWithKey copies primary-key information into the table schema along with the
				// columns.
				pAdapterSinopsisi.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				// The table is named "Sinopsis" here but looked up as "sinopsis" below; DataSet
				// lookup ignores case when only one table matches.
				pAdapterSinopsisi.Fill(sinopsisi, "Sinopsis");

				// Create Data Reader for query to execute
				OleDbCommand query;
				query = BelveTro.FSystem.Context.FireOPS_Database.CreateCommand();
				// One row per schedule item, carrying the show title and the date range, time
				// range and weekday flags the loop needs.
				query.CommandText = "SELECT * FROM TERMINSKI_PLAN INNER JOIN EMISIJE ON TERMINSKI_PLAN.EmisijaID = EMISIJE.EmisijaID";
				Reader = query.ExecuteReader();

				// Loop through all the terminski plan records
				while(Reader.Read())
				{
					// Get current terminski plan values
					TermStart = (DateTime)Reader["PocetniDatum"];
					// The date range is walked inclusively, and only the hour and minute of the
					// two time columns are used.
					TermEnd = (DateTime)Reader["ZavrsniDatum"];
					TimeStart = (DateTime)Reader["PocetnoVrijeme"];
					TimeEnd = (DateTime)Reader["ZavrsnoVrijeme"];
					ShowTitle = Reader["NazivEmisije"].ToString();

					// Loop thought all the days of current show
					// start with fiorst, increase until reach last date
					for(DateTime ShowDate = TermStart; ShowDate <= TermEnd; ShowDate = ShowDate.AddDays(1))
					{
						// Each weekday is paired with its own boolean column on the row, and a
						// date is skipped unless that column is true. Example: a Monday-to-Friday
						// range with only the Monday and Wednesday columns set gives two
						// appointments.
						if(
							(ShowDate.DayOfWeek == DayOfWeek.Monday && (bool) Reader["Pon"] == true) ||
							(ShowDate.DayOfWeek == DayOfWeek.Tuesday && (bool) Reader["Ut"] == true) ||
							(ShowDate.DayOfWeek == DayOfWeek.Wednesday && (bool) Reader["Sri"] == true) ||
							(ShowDate.DayOfWeek == DayOfWeek.Thursday && (bool) Reader["Čet"] == true) ||
							(ShowDate.DayOfWeek == DayOfWeek.Friday && (bool) Reader["Pet"] == true) ||
							(ShowDate.DayOfWeek == DayOfWeek.Saturday && (bool) Reader["Su"] == true) || 
							(ShowDate.DayOfWeek == DayOfWeek.Sunday && (bool) Reader["Ne"] == true)
							)
						{
							bool DoubleExists = false;
							// Matches on schedule item ID and date; ShowDate is turned into text
							// with its default formatting inside the filter, and DataTable.Select
							// parses it back for the comparison against Datum.
							DataRow[] rows = sinopsisi.Tables["sinopsis"].Select(
								"TermPlanID = " + (Reader["TermPlanStavkaID"]) + " AND Datum ='"
								+ ShowDate + "'");
							// If several rows match, only the first supplies the counts, owner and
							// ID.
							if(rows.Length > 0)
							{
								DoubleExists = true;
								ContainedPartNum = rows[0]["BrojPjesamauSin"].ToString();
								ContainedComTime = rows[0]["ZauzetoVremena"].ToString();
								ContainedEditors = (string)rows[0]["Urednik"];
							}

							Appointment newApp;

							// A start earlier than the end stays on ShowDate; otherwise the slot
							// is treated as crossing midnight and ends on the next day. Example:
							// 22:00 to 01:30 on the 5th becomes 22:00 on the 5th to 01:30 on the
							// 6th. Equal times also take the else branch and give a 24-hour slot.
							if(TimeStart < TimeEnd)
							{
								newApp = new Appointment(
									ShowDate.AddHours(TimeStart.Hour).AddMinutes(TimeStart.Minute),
									ShowDate.AddHours(TimeEnd.Hour).AddMinutes(TimeEnd.Minute)
									);
							}
							else
							{
								DateTime dtTommorow = ShowDate.AddDays((double)1);
								newApp = new Appointment(
									ShowDate.AddHours(TimeStart.Hour).AddMinutes(TimeStart.Minute),
									dtTommorow.AddHours(TimeEnd.Hour).AddMinutes(TimeEnd.Minute)
									);
							}

							// Sinopsis slots are split by whether they have already started at the
							// current clock time; both kinds show the song count, music time and
							// owner name.
							if(DoubleExists)
							{
								if(
									newApp.StartDateTime <= DateTime.Now
									)
								{
									newApp.Appearance = FromType(AppType.sinopsisPast);
									newApp.Subject = 
										ShowTitle
										+ "\n(" + ContainedPartNum
										+ " pjesama, " + ContainedComTime
										+ " glazbe)\n" + ContainedEditors;
								}
								else
								{
									newApp.Appearance = FromType(AppType.sinopsisNew);
									newApp.Subject = 
										ShowTitle
										+ "\n(" + ContainedPartNum 
										+ " pjesama, " + ContainedComTime 
										+ " glazbe)\n" + ContainedEditors;
								}
								
								// Every appointment built here is locked, so it cannot be changed
								// directly in the calendar.
								newApp.Locked = true; 
								// A sinopsis appointment's Description is the bare SinopsisID,
								// which GetSinopsisID parses back.
								newApp.Description = rows[0]["SinopsisID"].ToString();
							}
							else
							{
								newApp.Appearance = FromType(AppType.showNew);
								newApp.Locked = true;
								newApp.Subject = ShowTitle + "\n(nenapravljena emisija)";
								// An unfilled slot's Description is "TermPlanStavkaID;EmisijaID",
								// split on the first semicolon by AddSinopsis, menuItem3_Click and
								// menuItem7_Click. The show ID column is read with its table
								// prefix because both joined tables contain EmisijaID.
								newApp.Description = Reader["TermPlanStavkaID"].ToString()+";"+Reader["TERMINSKI_PLAN.EmisijaID"].ToString();
							}
							
							this.ultraCalendarInfo1.Appointments.Add(newApp);
						}
					}
				}
			}
			catch(OleDbException e)
			{
				// Only OleDbException is caught; the calendar then keeps the appointments added
				// before the failure.
				MessageBox.Show(e.Message);
			} 
			finally
			{
				if(Reader != null)
				{
					Reader.Close();
				}
			}
		}

		/// <summary>
		/// Applies Context.Authorization to the UI: a panel is visible when any permission in its
		/// group is granted, each button follows its specific add, view or export permission, and
		/// the copy menu item is hidden without copy rights. Runs on load and again after user
		/// rights are saved in buttUsersView_Click.
		/// </summary>
		private void EnableButtons()
		{
			BelveTro.User.clsAuthorization A = BelveTro.FSystem.Context.Authorization;

			// Blokovi
			if(A.AddBlocks || A.DeleteAllBlocks || A.DeleteBlocks || A.ModifyAllBlocks || A.ModifyBlocks || A.ViewAllBlocks || A.ViewBlocks)
			{
				this.panelBlokovi.Visible = true;
			}
			else
			{
				this.panelBlokovi.Visible = false;
			}

			// Emisije
			if(A.AddShows || A.DeleteAllShows || A.DeleteShows || A.ModifyAllShows || A.ModifyShows || A.ViewAllShows || A.ViewShows)
			{
				this.panelEmisije.Visible = true;
			}
			else
			{
				this.panelEmisije.Visible = false;
			}

			// Termin
			if(A.AddTermplans || A.DeleteTermplans || A.DeleteAllTermplans || A.ModifyAllTermPlans || A.ModifyTermplans || A.ViewAllTermplans || A.ViewTermplans)
			{
				this.panelTerminski.Visible = true;
			}
			else
			{
				this.panelTerminski.Visible = false;
			}

			// Sinopsis
			if(A.AddSinopsis || A.DeleteAllSinopsis || A.DeleteSinopsis || A.ModifyAllSinopsis || A.ModifySinopsis || A.ViewAllSinopsis || A.ViewSinopsis)
			{
				this.panelSinopsisi.Visible = true;
			}
			else
			{
				this.panelSinopsisi.Visible = false;
			}

			// Playlist
			if(A.ExportAllSinopsis || A.ExportSinopsis)
			{
				this.panelPlayList.Visible = true;
			}
			else
			{
				this.panelPlayList.Visible = false;
			}

			// KONFIGURACIONO PODRUCJE
			if(A.AddBlocks)
			{
				this.buttDefineBlock.Enabled = true;
			}
			else
			{
				this.buttDefineBlock.Enabled = false;
			}
			if(A.ViewBlocks || A.ViewAllBlocks )
			{
				this.buttViewBlock.Enabled = true;
			}
			else
			{
				this.buttViewBlock.Enabled = false;
			}

			if(
				A.AddShows
				)
			{
				this.buttShowDefine.Enabled = true;
			}
			else
			{
				this.buttShowDefine.Enabled = false;
			}
			if(A.ViewShows || A.ViewAllShows )
			{
				this.buttShowView.Enabled = true;
			}
			else
			{
				this.buttShowView.Enabled = false;
			}

			if(A.ViewTermplans || A.ViewAllTermplans )
			{
				this.buttTermplanAdd.Enabled = true;
			}
			else
			{
				this.buttTermplanAdd.Enabled = false;
			}

			// KONTROLNO PODRUCJE
			if(
				A.AddSinopsis
				)
			{
				this.buttSinopsisAdd.Enabled = true;
			}
			else
			{
				this.buttSinopsisAdd.Enabled = false;
			}
			// Whatever the check above decided, the add button ends up disabled;
			// UpdateSinopsisGumbi enables it once a suitable appointment is selected.
			this.buttSinopsisAdd.Enabled = false;

			if(
				A.DeleteSinopsis || 
				A.DeleteAllSinopsis
				)
			{
				this.buttSinopsisDelete.Enabled = true;
			}
			else
			{
				this.buttSinopsisDelete.Enabled = false;
			}
			// Delete likewise ends disabled until a sinopsis is selected.
			this.buttSinopsisDelete.Enabled = false;

			if(
				A.ModifySinopsis ||
				A.ModifyAllSinopsis
				)
			{
				this.buttSinopsisModify.Enabled = true;
			}
			else
			{
				this.buttSinopsisModify.Enabled = false;
			}
			// Modify and print also start disabled, as they need a selected sinopsis.
			this.buttSinopsisModify.Enabled = false;
			this.buttSinopsisPrint.Enabled = false;


			if(
				A.ExportSinopsis ||
				A.ExportAllSinopsis
				)
			{
				this.buttPlayListe.Enabled = true;
			}
			else
			{
				this.buttPlayListe.Enabled = false;
			}

			// Without ViewUsers the button stays enabled but is relabelled for a password change;
			// buttUsersView_Click chooses its dialog by the same flag.
			if(A.ViewUsers)
			{
				this.buttUsersView.Enabled = true;
			}
			else
			{
				// stavi promjenu lozinke
				this.buttUsersView.Enabled = true;
				this.buttUsersView.Text = "Promjena lozinke";
			}


			// Menu
			if(A.CopySinopsis)
			{
				// Copy is controlled by visibility here, while contextMenu1_Popup controls whether
				// it is enabled.
				this.cmdSinopsisCopy.Visible = true;
			}
			else
			{
				this.cmdSinopsisCopy.Visible = false;
			}
		}

		#endregion

		#region Events and Handlers

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// Permissions are applied before the first calendar load.
			EnableButtons();

			// Configure calendar
			DateTime weekBegin;

			// Finds the Monday of the current week; on a Thursday, for example, three days are
			// subtracted. The seven cases cover every DayOfWeek value, so the default branch is
			// not reached.
			switch(DateTime.Today.DayOfWeek)
			{
				case DayOfWeek.Monday:
					weekBegin = DateTime.Today;
					break;
				case DayOfWeek.Tuesday:
					weekBegin = DateTime.Today.AddDays(-1);
					break;
				case DayOfWeek.Wednesday:
					weekBegin = DateTime.Today.AddDays(-2);
					break;
				case DayOfWeek.Thursday:
					weekBegin = DateTime.Today.AddDays(-3);
					break;
				case DayOfWeek.Friday:
					weekBegin = DateTime.Today.AddDays(-4);
					break;
				case DayOfWeek.Saturday:
					weekBegin = DateTime.Today.AddDays(-5);
					break;
				case DayOfWeek.Sunday:
					weekBegin = DateTime.Today.AddDays(-6);
					break;
				default:
					weekBegin = DateTime.Today;
					break;
			}

			this.ultraCalendarInfo1.SelectedDateRanges.Clear();


			// Selects seven days, Monday through Sunday inclusive, then loads the appointments.
			this.ultraCalendarInfo1.SelectedDateRanges.Add(weekBegin, weekBegin.AddDays(6));
			RefreshCalendar();
		}

		private void ultraDayView1_BeforeTimeSlotSelectionChanged_1(object sender, BeforeTimeSlotSelectionChangedEventArgs e)
		{

		}

		#region ICmdManager Members

		/// <summary>
		/// Explicit interface implementation, callable only through an ICmdManager reference; it
		/// re-enables the whole form.
		/// </summary>
		void BelveTro.Managers.ICmdManager.OnProcessFinished(object sender, System.EventArgs e)
		{
			this.Enabled = true;
		}
		#endregion


		private void ultraCalendarInfo1_InitializeDay(object sender, Infragistics.Win.UltraWinSchedule.InitializeDayEventArgs e)
		{
		}

		/// <summary>
		/// Starts with every action disabled, then enables items by the kind of the single selected
		/// appointment and the user's rights. Items are addressed by position, so the order in
		/// MenuItems matters: 0 is enabled only for an unfilled slot with AddSinopsis, 1 to 3 only
		/// for a sinopsis, 6 and 7 only for an unfilled slot, and index 4 is never changed here.
		/// </summary>
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			this.contextMenu1.MenuItems[0].Enabled = false;
			this.contextMenu1.MenuItems[1].Enabled = false;
			this.contextMenu1.MenuItems[2].Enabled = false;
			this.contextMenu1.MenuItems[3].Enabled = false;
			this.contextMenu1.MenuItems[5].Enabled = false;
			this.contextMenu1.MenuItems[6].Enabled = false;
			this.contextMenu1.MenuItems[7].Enabled = false;
			cmdSinopsisCopy.Enabled = false;
			this.menuItem1.DefaultItem = false;
			this.menuItem4.DefaultItem = false;
			cmdSinopsisExport.Enabled = false;

			// The two conditions reduce to exactly one selection; with none or several, every item
			// stays disabled.
			if(ultraCalendarInfo1.SelectedAppointments.Count > 0 &&
				ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				// The kind is recognised by comparing the appointment's Appearance with the named
				// appearance FromType returns, the same entry RefreshCalendar assigned.
				if(ultraCalendarInfo1.SelectedAppointments[0].Appearance == FromType(AppType.showNew))
				{
					if(BelveTro.FSystem.Context.Authorization.AddSinopsis)
					{
						this.contextMenu1.MenuItems[0].Enabled = true;
					}
					this.contextMenu1.MenuItems[1].Enabled = false;
					this.contextMenu1.MenuItems[2].Enabled = false;
					this.contextMenu1.MenuItems[5].Enabled = false;
					if(
						 BelveTro.FSystem.Context.Authorization.ModifyShows || 
						 BelveTro.FSystem.Context.Authorization.ModifyAllShows
						)
					{
					   this.contextMenu1.MenuItems[6].Enabled = true;
					}
					if(
						BelveTro.FSystem.Context.Authorization.DeleteAllShows ||
						BelveTro.FSystem.Context.Authorization.DeleteShows
						)
					{
						this.contextMenu1.MenuItems[7].Enabled = true;
					}
					// menuItem1 becomes the default item for an unfilled slot, and menuItem4 for a
					// sinopsis.
					this.menuItem1.DefaultItem = true;
				}
				else if(ultraCalendarInfo1.SelectedAppointments[0].Appearance == FromType(AppType.sinopsisNew))
				{
					// stvarno je sinopsis
					this.contextMenu1.MenuItems[0].Enabled = false;
					
					if(	BelveTro.FSystem.Context.Authorization.ModifySinopsis ||
						BelveTro.FSystem.Context.Authorization.ModifyAllSinopsis
						)
					{
					    this.contextMenu1.MenuItems[1].Enabled = true;
					}
					if(
						BelveTro.FSystem.Context.Authorization.DeleteSinopsis ||
						BelveTro.FSystem.Context.Authorization.DeleteAllSinopsis
						)
					{
						this.contextMenu1.MenuItems[2].Enabled = true;
					} 
					this.contextMenu1.MenuItems[3].Enabled = true;
					this.contextMenu1.MenuItems[5].Enabled = false;
					this.contextMenu1.MenuItems[6].Enabled = false;
					this.contextMenu1.MenuItems[7].Enabled = false;
					cmdSinopsisCopy.Enabled = true;
					this.menuItem4.DefaultItem = true;
					cmdSinopsisExport.Enabled = true;					 
				}
					// STARI SINOPSISI 
				else if(ultraCalendarInfo1.SelectedAppointments[0].Appearance == FromType(AppType.sinopsisPast))
				{
					// stvarno je sinopsis
					this.contextMenu1.MenuItems[0].Enabled = false;
					
					// Past sinopsis get exactly the same menu rights as upcoming ones.
					if(	BelveTro.FSystem.Context.Authorization.ModifySinopsis ||
						BelveTro.FSystem.Context.Authorization.ModifyAllSinopsis
					)
					{
						this.contextMenu1.MenuItems[1].Enabled = true;
					}
					if(
						BelveTro.FSystem.Context.Authorization.DeleteSinopsis ||
						BelveTro.FSystem.Context.Authorization.DeleteAllSinopsis
					)
					{
						this.contextMenu1.MenuItems[2].Enabled = true;
					} 
					this.contextMenu1.MenuItems[3].Enabled = true;
					this.contextMenu1.MenuItems[5].Enabled = false;
					this.contextMenu1.MenuItems[6].Enabled = false;
					this.contextMenu1.MenuItems[7].Enabled = false;
					cmdSinopsisCopy.Enabled = true;
					this.menuItem4.DefaultItem = true;
					cmdSinopsisExport.Enabled = true;					 
				}
				else
				{
					// An appearance matching none of the three kinds leaves every item disabled
					// and shows a warning.
					MessageBox.Show("Nepoznata vrsta stavke u kalendaru", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			
		}

		/// <summary>
		/// Turns off the four sinopsis buttons; used when a click hits empty space and after
		/// changes that run RefreshCalendar, which replaces every appointment object.
		/// </summary>
		private void DisableSinopsisGumbi()
		{
			// Sinopsis
			this.buttSinopsisAdd.Enabled = false;
			this.buttSinopsisDelete.Enabled = false;
			this.buttSinopsisModify.Enabled = false;
			this.buttSinopsisPrint.Enabled = false;}

		/// <summary>
		/// A right click makes the appointment under the pointer the selection the context menu
		/// works on; a click on empty space with either button disables the sinopsis buttons.
		/// </summary>
		private void ultraDayView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			if(e.Button == MouseButtons.Right)
			{
				// Clearing first leaves the right-clicked appointment as the only selection, which
				// the popup and menu handlers require.
				this.ultraCalendarInfo1.SelectedAppointments.Clear();
				Appointment app = this.ultraDayView1.GetAppointmentFromPoint(e.X, e.Y);
				if(app == null)
				{
					DisableSinopsisGumbi();
				}
				else
				{
					this.ultraCalendarInfo1.SelectedAppointments.Add(app);
				}
			}
			if(e.Button == MouseButtons.Left)
			{
				Appointment app = this.ultraDayView1.GetAppointmentFromPoint(e.X, e.Y);
				if(app == null)
				{
					DisableSinopsisGumbi();
				}
			}
		}

		/// <summary>
		/// Opens a new-sinopsis dialog for a single selected unfilled slot, passing its schedule
		/// item ID and its start and end times; on OK the dialog saves itself and the calendar is
		/// rebuilt.
		/// </summary>
		private void AddSinopsis(object sender, System.EventArgs e)
		{
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				if(app.Appearance == FromType(AppType.showNew))
				{
					// A split limit of 2 yields the schedule item ID and the show ID; "12;5" gives
					// 12 and 5.
					string[] IDs = app.Description.Split(new char[] {';'},2);
					long i = int.Parse(IDs[0]);
					int j = int.Parse(IDs[1]);
					
					frmSinopsis frm = new frmSinopsis(i, frmSinopsis.FormType.New);
					frm.Owner = this;
					frm.Pocetak = app.StartDateTime;
					frm.Zavrsetak = app.EndDateTime;

					// Related data must load before the dialog is shown; if it fails the user is
					// told and the method returns without refreshing.
					if(!frm.GetSinopsisRelatedData())
					{
						MessageBox.Show("Pogreska prilikom učitavanja podataka potrebnih za definiranje/mijenjanje sinopsisa. Pokušajte ponovno.", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					if(frm.ShowDialog() == DialogResult.OK)
					{
						// The dialog writes its own changes; this form only reloads the calendar
						// afterwards.
						frm.UpdateDatabase();

						RefreshCalendar();
						DisableSinopsisGumbi();
					}

					frm.Dispose();
				}
			}
		}
		private void buttPlayListe_Click(object sender, System.EventArgs e)
		{
				// Opens the playlist dialog with no preset range, unlike cmdSinopsisExport_Click,
				// which presets one sinopsis.
				frmPlaylist frm = new frmPlaylist();
				frm.Owner = this;

				frm.ShowDialog();
		}
		

		/// <summary>
		/// Returns the calendar's shared named Appearance for a kind, so comparing an appointment's
		/// Appearance with the result identifies its kind; empty falls through to a fresh unnamed
		/// Appearance that no appointment carries.
		/// </summary>
		private Infragistics.Win.Appearance FromType(AppType type)
		{
			Infragistics.Win.Appearance app = new Infragistics.Win.Appearance();

			switch(type)
			{
				case AppType.showNew:
					app = ultraCalendarInfo1.Appearances["Nove emisije"];
					break;
				case AppType.sinopsisNew:
					app = ultraCalendarInfo1.Appearances["Gotovi sinopsisi"];
					break;
				case AppType.sinopsisPast:
					app = ultraCalendarInfo1.Appearances["Odsvirani sinopsisi"];
					break;
				default:
					break;
			}

			return app;
		}

		/// <summary>
		/// Reverse of FromType, used by IsSinopsis and the schedule menu handlers.
		/// </summary>
		private AppType FromApp(Appointment app)
		{
			AppType ret = AppType.empty;
			if(app == null)
			{
				ret = AppType.empty;
			}
			else if(app.Appearance == FromType(AppType.showNew))
			{
				ret = AppType.showNew;
			}
			else if(app.Appearance == FromType(AppType.sinopsisNew))
			{
				ret = AppType.sinopsisNew;
			}
			else if(app.Appearance == FromType(AppType.sinopsisPast))
			{
				ret = AppType.sinopsisPast;
			}

			return ret;
		}

		/// <summary>
		/// Valid only for sinopsis appointments, whose Description is a bare number; the "id;id"
		/// form of an unfilled slot would make int.Parse throw.
		/// </summary>
		private long GetSinopsisID(Appointment app)
		{
				return int.Parse(app.Description);
		}
		
		// modify sinopsis
		private void buttSinopsisModify_Click(object sender, System.EventArgs e)
		{
			// Edits the single selected sinopsis in update mode with its slot times;
			// ultraDayView1_DoubleClick also routes sinopsis appointments here.
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				if(IsSinopsis(app))
				{
					frmSinopsis frm = new frmSinopsis(GetSinopsisID(app), frmSinopsis.FormType.Update);
					frm.Owner = this;
					frm.Pocetak = app.StartDateTime;
					frm.Zavrsetak = app.EndDateTime;

					if(!frm.GetSinopsisRelatedData())
					{
						MessageBox.Show("Pogreška prilikom učitavanja podataka potrebnih za definiranje/mijenjanje sinopsisa. Pokušajte ponovno.", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					if(frm.ShowDialog() == DialogResult.OK)
					{
						frm.UpdateDatabase();
						RefreshCalendar();
						DisableSinopsisGumbi();
					}

					frm.Dispose();
				}
			}
		}

		/// <summary>
		/// True for both upcoming and past sinopsis, so past ones can still be edited, deleted,
		/// printed and exported.
		/// </summary>
		private bool IsSinopsis(Appointment app)
		{
			if(FromApp(app) == AppType.sinopsisNew || FromApp(app) == AppType.sinopsisPast)
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// The ID is read before the prompt; only Yes deletes, while No and Cancel both leave
		/// everything as it was.
		/// </summary>
		private void buttSinopsisDelete_Click(object sender, System.EventArgs e)
		{
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				if(IsSinopsis(app))
				{
					long SinopsisID = GetSinopsisID(app);
					if(MessageBox.Show("Želite li doista izbrisati odabrani sinopsis?", "Brisanje odabranog sinopsisa", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						DeleteSinopsis(SinopsisID);
						RefreshCalendar();
						DisableSinopsisGumbi();
					}
				}
			}
		}

		private void ultraMonthViewMulti1_VisibleChanged(object sender, System.EventArgs e)
		{
			int i = 0;
			i++;
		}

		private void ultraDayView1_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Sets the sinopsis buttons from the single selected appointment and the user's rights;
		/// with no selection or several, nothing changes and the buttons keep their last state.
		/// </summary>
		private void UpdateSinopsisGumbi()
		{
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				if(IsSinopsis(app))
				{
					if( BelveTro.FSystem.Context.Authorization.DeleteSinopsis || 
						BelveTro.FSystem.Context.Authorization.DeleteAllSinopsis
						)
					{
						this.buttSinopsisDelete.Enabled = true;
					}
					else
					{
						this.buttSinopsisDelete.Enabled = false;
					}

					if( BelveTro.FSystem.Context.Authorization.ModifySinopsis || 
						BelveTro.FSystem.Context.Authorization.ModifyAllSinopsis
						)
					{
						this.buttSinopsisModify.Enabled = true;
					}
					else
					{
						this.buttSinopsisModify.Enabled = false;
					}

					// Printing needs no permission beyond the selection being a sinopsis.
					this.buttSinopsisPrint.Enabled = true;
				}
				else
				{
					this.buttSinopsisDelete.Enabled = false;
					this.buttSinopsisModify.Enabled = false;
					this.buttSinopsisPrint.Enabled = false;
				}
				
				// Adding is possible only on an unfilled slot, and only with AddSinopsis.
				if(app.Appearance == FromType(AppType.showNew))
				{
					if(BelveTro.FSystem.Context.Authorization.AddSinopsis)
					{
						this.buttSinopsisAdd.Enabled = true;
					}
					else
					{
						this.buttSinopsisAdd.Enabled = false;
					}
				}
				else
				{
					this.buttSinopsisAdd.Enabled = false;
				}
			}		
		}

		private void ultraCalendarInfo1_AfterSelectedAppointmentsChange(object sender, System.EventArgs e)
		{
			// Runs on every selection change so the buttons follow the current selection.
			UpdateSinopsisGumbi();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Context-menu route to the same add logic as the button.
			AddSinopsis(sender, e);
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			// Context-menu route for editing, with the same steps as buttSinopsisModify_Click.
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				if(IsSinopsis(app))
				{
					frmSinopsis frm = new frmSinopsis(GetSinopsisID(app), frmSinopsis.FormType.Update);
					frm.Owner = this;
					frm.Pocetak = app.StartDateTime;
					frm.Zavrsetak = app.EndDateTime;

					if(!frm.GetSinopsisRelatedData())
					{
						MessageBox.Show("Pogreska prilikom učitavanja podataka potrebnih za definiranje/mijenjanje sinopsisa. Pokušajte ponovno.", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					if(frm.ShowDialog() == DialogResult.OK)
					{
						frm.UpdateDatabase();
						RefreshCalendar();
						DisableSinopsisGumbi();
					}

					frm.Dispose();
				}
			}
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Context-menu delete, with the same confirmation and refresh as
			// buttSinopsisDelete_Click.
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				if(IsSinopsis(app))
				{
					long SinopsisID = GetSinopsisID(app);
					if(MessageBox.Show("Želite li doista izbrisati odabrani sinopsis?", "Brisanje odabranog sinopsisa", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						DeleteSinopsis(SinopsisID);
						RefreshCalendar();
						DisableSinopsisGumbi();
					}
				}
			}
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
		
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{

			// Opens the schedule dialog for the schedule item behind a selected unfilled slot,
			// using both IDs from its Description; sinopsis appointments are skipped because their
			// Description has no show ID.
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				if(this.FromApp(app) == AppType.showNew)
				{
					string[] IDs = app.Description.Split(new char[] {';'},2);
					long TermPlanId = int.Parse(IDs[0]);
					long EmisijaId = int.Parse(IDs[1]);

					frmTerminski frm = new frmTerminski(TermPlanId, EmisijaId);
					frm.Owner = this;

					if(frm.ShowDialog() == DialogResult.OK)
					{
						frm.UpdateDatabase();
						RefreshCalendar();
					}
				}
			}
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			// Deletes the whole schedule item behind the selected unfilled slot, so after the
			// refresh every day generated from it disappears, not only the clicked one.
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				if(this.FromApp(app) == AppType.showNew)
				{
					string[] IDs = app.Description.Split(new char[] {';'},2);
					long TermId = int.Parse(IDs[0]);
					int EmisId = int.Parse(IDs[1]);


					if(
						MessageBox.Show(
						"Želite li doista izbrisati odabrani terminski plan za emisiju? (Brisanjem " +
						"terminskog plana bit će pobrisani svi rasporedi i izrađeni sinopsisi)", 
						"Brisanje odabrane emisije", 
						MessageBoxButtons.YesNoCancel, 
						MessageBoxIcon.Question) == DialogResult.Yes
						)
					{
						DeleteShow(TermId);
						RefreshCalendar();
						DisableSinopsisGumbi();
					}
				}
			}
		}

		/// <summary>
		/// Fills a typed dataset with the master and detail rows of one sinopsis for the report,
		/// then recomputes each detail row's start time: the first starts at the master start and
		/// each later one when the previous ends. Example: master start 20:00:00 with durations 180
		/// and 240 seconds gives 20:00:00, 20:03:00 and 20:07:00.
		/// </summary>
		private dsSinopsis LoadSinopsis(int SinopsisID, OleDbConnection database)
		{
			dsSinopsis data = new dsSinopsis();

			// Query string
			OleDbDataAdapter pAdapter = new OleDbDataAdapter("SELECT * FROM rptSinopsisMaster WHERE SinopsisID=" + SinopsisID, BelveTro.FSystem.Context.FireOPS_Database);
			pAdapter.Fill(data, "rptSinopsisMaster");
			pAdapter.Dispose();

			pAdapter = new OleDbDataAdapter("SELECT * FROM rptSinopsisDetail WHERE SinopsisID=" + SinopsisID, BelveTro.FSystem.Context.FireOPS_Database);
			pAdapter.Fill(data, "rptSinopsisDetail");
			pAdapter.Dispose();

			// Post fill bug-fix
			//
			DateTime time = new DateTime();
			// The master query must return at least one row, since row 0 supplies the starting
			// time.
			time = data.rptSinopsisMaster[0].PocetnoVrijeme;

			// Rows are processed in the order the adapter returned them, and that order decides
			// the running times.
			foreach(dsSinopsis.rptSinopsisDetailRow row in data.rptSinopsisDetail.Rows)
			{
				row.PocetnoVrijeme = time;
				time = time.AddSeconds(row.DuzinaSec);
			}

			return data;
		}
		private void buttPrintSinopsis_Click(object sender, System.EventArgs e)
		{
			// Builds the report from LoadSinopsis, shows it modally with this form as owner, then
			// disposes the dataset, report and viewer.
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				if(IsSinopsis(app))
				{
					long lSinopsisId = GetSinopsisID(app);

					dsSinopsis dataSet = this.LoadSinopsis((int)lSinopsisId, BelveTro.FSystem.Context.FireOPS_Database);

					Sinopsis report = new Sinopsis();
					report.SetDataSource(dataSet);

					frmReportViewer frm = new frmReportViewer();
					frm.Report = report;
					frm.ShowDialog(this);
					dataSet.Dispose();
					report.Dispose();
					frm.Dispose();
				}
			}
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			// Context-menu route to printing.
			buttPrintSinopsis_Click(sender, e);
		}

		private void cmdSinopsisCopy_Click(object sender, System.EventArgs e)
		{
			// Copies the selected sinopsis to another slot of the same show: its show ID is looked
			// up, frmIzborTermina offers slots for that show, and KopirajSinopsis creates the copy
			// for the chosen schedule item and date, owned by the current user. The copy can then
			// be opened for editing, and the calendar is refreshed after any successful copy.
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				// The popup enables this item only for sinopsis appointments, so Description holds
				// a bare ID here.
				long lSinopsisId = this.GetSinopsisID(app);

				//EmisijaID od selektiranog sinopsisa
				DbAccess.Sinopsisi pSinopsisi = new DbAccess.Sinopsisi(BelveTro.FSystem.Context.FireOPS_Database);
				long lEmisijaID = pSinopsisi.EmisijaIDFromSinopsisID(lSinopsisId);


				frmIzborTermina frm = new frmIzborTermina();
				frm.EmisijaID = lEmisijaID;
				frm.Connection = BelveTro.FSystem.Context.FireOPS_Database;
				
				if(frm.ShowDialog() == DialogResult.OK)
				{
					long lNoviSinopsisId = 0;
					try
					{
						// Only the date part of the chosen slot's start is passed, matching the
						// date-based lookup RefreshCalendar uses to pair sinopsis with slots.
						lNoviSinopsisId = pSinopsisi.KopirajSinopsis(
							lSinopsisId,		// Id sinopsisa koji ide u kopiranje
							frm.GetSelected().TermPlanStavkaID,	// na koji termin se sinopsis kopira
							frm.GetSelected().StartTime.Date,		// datum termina
							BelveTro.FSystem.Context.User.UserID				// id usera koji je kopira 
							);
					}
					catch(Exception exc)
					{
						// A failed copy shows its message and returns before any refresh.
						MessageBox.Show(exc.Message, "Kopiranje nije uspjelo");
						return;
					}

					// Otvori sinopsis
					if(frm.OtvoriSinopsis)
					{
						frmSinopsis SinopsisFrm = new frmSinopsis(lNoviSinopsisId, frmSinopsis.FormType.Update);
						SinopsisFrm.Owner = this;
						SinopsisFrm.Pocetak = frm.GetSelected().StartTime;
						SinopsisFrm.Zavrsetak = frm.GetSelected().StopTime;

						// If the copy's data cannot be loaded the method returns before
						// refreshing, so the new copy appears only on a later refresh.
						if(!SinopsisFrm.GetSinopsisRelatedData())
						{
							MessageBox.Show("Pogreška prilikom učitavanja podataka potrebnih za definiranje/mijenjanje sinopsisa. Pokušajte ponovno.", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}

						if(SinopsisFrm.ShowDialog() == DialogResult.OK)
						{
							SinopsisFrm.UpdateDatabase();
						}
					}

					RefreshCalendar();
					DisableSinopsisGumbi();

				}
			}
			else
			{
				// Reached only without exactly one selection; Trace.Assert with false reports the
				// message through the trace listeners.
				System.Diagnostics.Trace.Assert(false, "nije bio samo jedan selektiran, nisam ni trebao tu uletit");
			}
		}

		// MAIN
		private void buttSinopsisAdd_Click(object sender, System.EventArgs e)
		{
			AddSinopsis(sender, e);
		}

		private void buttShowView_Click(object sender, System.EventArgs e)
		{
			// Read-only browsing of shows; nothing is saved or refreshed here.
			frmPregledEmisija frm = new frmPregledEmisija();
			frm.Owner = this;
			
			frm.ShowDialog();
		}

		private void buttTermplanAdd_Click(object sender, System.EventArgs e)
		{
			// A new schedule item adds slots, so the calendar reloads after the dialog saves.
			frmTerminski frm = new frmTerminski();
			frm.Owner = this;
			
			if(frm.ShowDialog() == DialogResult.OK)
			{
				frm.UpdateDatabase();
				RefreshCalendar();
			}
		}


		private void buttUsersView_Click(object sender, System.EventArgs e)
		{
			
			// Users with ViewUsers manage accounts; after saving, rights are reloaded and
			// EnableButtons runs again because the current user's own permissions may have
			// changed. Everyone else can change only their own password.
			if(BelveTro.FSystem.Context.Authorization.ViewUsers)
			{
				frmKorisnici frm = new frmKorisnici();
				frm.Owner = this;
				if(frm.ShowDialog() == DialogResult.OK)
				{
					frmProgress progress = new frmProgress();
					progress.Text = "Ažuriranje izmjena";
					progress.Message = "Ažuriram...";
					// The progress window is modeless and shown only around the Update call.
					progress.Show();
					frm.CurrUsers.Update();
					progress.Hide();
					
					BelveTro.FSystem.Context.Authorization.InitKeys();
					EnableButtons();
				}
			}
			else
			{
				frmPromjenaLozinke frm = new frmPromjenaLozinke(frmPromjenaLozinke.FormType.User);
				frm.Owner = this;

				frm.UserName = BelveTro.FSystem.Context.User.Name;

				if(frm.ShowDialog() == DialogResult.OK)
				{
					bool Success = BelveTro.FSystem.Context.User.ChangePassword(frm.OldPassword, frm.Password);
					if(!Success)
					{
						MessageBox.Show("Neuspjela promjena lozinke");
					}
				}
			}
		}

		private void buttViewBlock_Click(object sender, System.EventArgs e)
		{
			// Read-only browsing of blocks.
			frmPregledBlokova frm = new frmPregledBlokova();
			frm.Owner = this;
			frm.ShowDialog();
		}

		private void buttDefineBlock_Click(object sender, System.EventArgs e)
		{
			frmBlok frm = new frmBlok();
			frm.Owner = this;
			// RefreshCalendar reads no block data, so no reload follows the save.
			if(frm.ShowDialog() == DialogResult.OK)
			{
				frm.UpdateDatabase();
			}
			frm.Dispose();
		}

		private void buttShowDefine_Click(object sender, System.EventArgs e)
		{
			// RefreshCalendar reaches shows only through schedule rows, so saving a show triggers
			// no reload.
			frmEmisija frm = new frmEmisija();
			frm.Owner = this;
			if(frm.ShowDialog() == DialogResult.OK)
			{
				frm.UpdateDatabase();
			}
		}

		private void ultraDayView1_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click edits a sinopsis or starts one on an unfilled slot; an appointment has
			// a single appearance, so at most one branch runs.
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				if(IsSinopsis(app))
				{
					buttSinopsisModify_Click(sender, e);
				}
				if(app.Appearance == FromType(AppType.showNew))
				{
					AddSinopsis(sender, e);
				}
			}
		}

		private void cmdRefresh_Click(object sender, System.EventArgs e)
		{
			// Manual reload that rebuilds every appointment from the database.
			RefreshCalendar();
		}

		private void cmdSinopsisExport_Click(object sender, System.EventArgs e)
		{
			// Exports one sinopsis through the playlist dialog with a preset range ending one
			// second before the slot's end; 20:00 to 21:00 passes 20:00:00 to 20:59:59, so the end
			// boundary itself is left out.
			if(ultraCalendarInfo1.SelectedAppointments.Count == 1)
			{
				Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
				if(this.IsSinopsis(app))
				{
					frmPlaylist frmP = new frmPlaylist();
					frmP.Owner = this;
					frmP.SetExportDateAndTime(app.StartDateTime, app.EndDateTime - new TimeSpan(0 ,0 , 1), (int)this.GetSinopsisID(app));
					
					frmP.ShowDialog();
				}
			}
		}


		#endregion
	}
}
