/*
 * Hosts two views in one window: a weekly broadcast calendar and a song-library search panel.
 * Expanding an explorer-bar group swaps which one is shown. Main runs a login loop, opens the
 * database and checks its version, then runs the form. RefreshCalendar turns each planned show
 * into an appointment whose Appearance, one of three named appearances, marks its kind: show
 * without a sinopsis, upcoming sinopsis or past sinopsis. Its Tag holds the ids, and
 * FromType/FromApp map between kind and appearance so every menu and button handler can decide
 * what is allowed. Authorization flags in FSystem.Context gate the commands, and the fSinopsis
 * field tracks the single non-modal sinopsis editor.
 */
namespace ALTALOR
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinSchedule;
	using BelveTro;
	using FSystem = BelveTro.FSystem;
	using BelveTro.UI;
	using BelveTro.User;
	using BelveTro.Managers;
	using DbAccess;
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;
	using BelveTro.SongInfoForm;
	using BelveTro.XmlIme;

	/// <summary>
	/// Main application window.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form, ICmdManager
	{
		/// <summary>
		/// Types used  when filling calendar with appointments colors
		/// </summary>
		private enum AppType{empty, showNew, sinopsisNew, sinopsisPast};
		#region variables
		/// <summary>
		/// Shared by the month view and the day view. It holds every appointment plus the three
		/// named appearances whose identity is the only marker of an appointment's kind.
		/// </summary>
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
		private System.Windows.Forms.MenuItem menuItem8;
		/// <summary>
		/// Created in ShowLibrarySearch and placed where labelSubstitute was, inside panelSongView.
		/// The song handlers read the current selection from it.
		/// </summary>
		private LibrarySearchFrm _LibrarySearch;
		private System.Windows.Forms.MenuItem cmdSinopsisCopy;
		private Infragistics.Win.UltraWinSchedule.UltraCalendarLook ultraCalendarLook1;
		private System.Windows.Forms.MenuItem cmdRefresh;
		private System.Windows.Forms.MenuItem cmdSinopsisExport;
		/// <summary>
		/// Sits at the same location as panelSongView. ShowCalendar and ShowSongGrid make exactly
		/// one of the two visible.
		/// </summary>
		private System.Windows.Forms.Panel panelDayView;
		private System.Windows.Forms.Panel panelSongView;
		/// <summary>
		/// Context menu handed to the search panel. Its items act on the song selected there, not
		/// on calendar appointments.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem menuItem10;
		private Janus.Windows.ExplorerBar.ExplorerBar commands;
		private System.Windows.Forms.MenuItem menuItemOsnovniPodaci;
		private System.Windows.Forms.MenuItem cmnuZamjeni;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.MenuItem menuItem9;
		/// <summary>
		/// Placeholder that marks where the search panel goes. After construction it is replaced
		/// and no longer used.
		/// </summary>
		private System.Windows.Forms.Label labelSubstitute;		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The open non-modal sinopsis editor, or null. A non-null value blocks opening a second
		/// editor and cancels closing the main window. Only frmSinopsis_OnUpdateChanges and
		/// frmSinopsis_OnClosed reset it.
		/// </summary>
		private frmSinopsis fSinopsis = null;
		private System.Windows.Forms.MenuItem MultiCategory;
		/// <summary>
		/// Static because Main sets it from the login dialog before any frmMain exists.
		/// frmMain_Load then puts it in the window title.
		/// </summary>
		private static string strProfileName;

		#endregion
		#region constructors etc.

		/// <summary>
		/// Initializes a new instance of the <see cref="frmMain"/> class.
		/// </summary>
		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			
			// Must follow InitializeComponent, because it needs contextMenu2 and labelSubstitute
			// to exist already.
			ShowLibrarySearch();
		}
		/// <summary>
		/// Builds the search panel from the current user's name, id and the "firerec" key. It then
		/// binds the panel to the database, loads its saved queries, shows results and swaps the
		/// panel in for the placeholder label.
		/// </summary>
		private void ShowLibrarySearch ()
		{
			//initialize search panel
			_LibrarySearch = new BelveTro.UI.LibrarySearchFrm ( FSystem.Context.Authorization.HasKey("firerec"),FSystem.Context.User.Name,(int)FSystem.Context.User.UserID);						
			_LibrarySearch.Database = FSystem.Context.FireOPS_Database;											
			_LibrarySearch.SetContextMenu (contextMenu2);			
			_LibrarySearch.HideUnusedButtons();			
			SetAllowedQueries();			
			_LibrarySearch.ShowResults();			
			//add search panel
			BelveTro.UI.FormUtils.ReplaceControl(labelSubstitute, _LibrarySearch);			
		}
		/// <summary>
		/// Reads every row of SAVED_QUERIES into a new SavedQueries dataset and gives it to the
		/// search panel. ShowSongGrid calls it again, so the list is reloaded each time the song
		/// view is shown.
		/// </summary>
		private void SetAllowedQueries ()
		{
			//load saved queries from db
			string prepSQL = @"SELECT SAVED_QUERIES.* ";
			prepSQL += "FROM SAVED_QUERIES";
			OleDbDataAdapter da = new OleDbDataAdapter (prepSQL, FSystem.Context.FireOPS_Database);			
			BelveTro.UI.SavedQueries fsaved = new BelveTro.UI.SavedQueries();
			// With constraints off, Fill does not throw when loaded rows break the typed dataset's
			// keys or relations.
			fsaved.EnforceConstraints = false;			
			// Fill opens the shared connection for the read if it is closed and leaves it as it
			// found it.
			da.Fill(fsaved.Tables["SAVED_QUERIES"]);
			_LibrarySearch.AllowedQueries = fsaved;
		}
		#endregion cons

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose, not from the
			// finalizer path.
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
		/// Builds the controls, appearances and event wiring. The calendar appearances are added
		/// under the names "Nove emisije", "Gotovi sinopsisi" and "Odsvirani sinopsisi", which
		/// FromType looks up by string, so renaming one here breaks kind detection. Every day,
		/// including Saturday and Sunday, is a work day from 6:00 to 22:00. contextMenu1 item
		/// indexes are: 0 menuItem1, 1 menuItem4, 2 menuItem2, 3 menuItem8, 4 cmdSinopsisCopy, 5
		/// cmdSinopsisExport, 6 menuItem5, 7 menuItem6, 8 menuItem3, 9 menuItem7, 10 menuItem9, 11
		/// cmdRefresh. contextMenu1_Popup addresses items by these numbers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance _newAppearance = new Infragistics.Win.Appearance("Nove emisije", 8162219);
			Infragistics.Win.Appearance _sinopsisAppearance = new Infragistics.Win.Appearance("Gotovi sinopsisi", 8162844);
			Infragistics.Win.Appearance _sinopsisoldAppearance = new Infragistics.Win.Appearance("Odsvirani sinopsisi", 8163579);
			Infragistics.Win.UltraWinSchedule.DayOfWeek _Sunday = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Sunday);
			Infragistics.Win.UltraWinSchedule.DayOfWeek _Monday = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Monday);
			Infragistics.Win.UltraWinSchedule.DayOfWeek _Tuesday = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Tuesday);
			Infragistics.Win.UltraWinSchedule.DayOfWeek _Wednesday = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Wednesday);
			Infragistics.Win.UltraWinSchedule.DayOfWeek _Thursday = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Thursday);
			Infragistics.Win.UltraWinSchedule.DayOfWeek _Friday = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Friday);
			Infragistics.Win.UltraWinSchedule.DayOfWeek _Saturday = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Saturday);
			Infragistics.Win.Appearance _DayAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _aptAppDay = new Infragistics.Win.Appearance("Day", 9820876);
			Infragistics.Win.Appearance _aptAppNWH = new Infragistics.Win.Appearance("NonWorkingHours", 6014516);
			Infragistics.Win.Appearance _aptAppTSD = new Infragistics.Win.Appearance("TimeSlotDescriptorAppearance", 6931610);
			Infragistics.Win.Appearance _aptAppWH = new Infragistics.Win.Appearance("WorkingHours", 7098782);
			Infragistics.Win.Appearance _aptAppSAD = new Infragistics.Win.Appearance("SelectedAllDay", 7374376);
			Infragistics.Win.Appearance _aptAppADA = new Infragistics.Win.Appearance("AllDayArea", 7375001);
			Infragistics.Win.Appearance _aptAppApp = new Infragistics.Win.Appearance("Odsvirani sinopsisi", 7375594);
			Janus.Windows.ExplorerBar.ExplorerBarGroup gp = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarItem Item1 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttDefineBlock = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttViewBlock = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem Item2 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttShowDefine = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttShowView = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttTermplanAdd = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem Item3 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttSinopsisAdd = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttSinopsisModify = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttSinopsisDelete = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttSinopsisPrint = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem Item4 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttPlayListe = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarGroup gp2 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttSongView = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttAttrChange = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttOsnovniPodaci = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttLocalProccessing = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttInsertIntoDatabase = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttMainCategories = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem btnSongErrors = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarGroup grIzvjestaji = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttIzradaSinopsisa = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarGroup gpKorisnici = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttPassword = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttUsers = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem buttRoles = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.ultraCalendarInfo1 = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(this.components);
			this.ultraMonthViewMulti1 = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
			this.ultraCalendarLook1 = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook(this.components);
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
			this.panelDayView = new System.Windows.Forms.Panel();
			this.panelSongView = new System.Windows.Forms.Panel();
			this.labelSubstitute = new System.Windows.Forms.Label();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItemOsnovniPodaci = new System.Windows.Forms.MenuItem();
			this.cmnuZamjeni = new System.Windows.Forms.MenuItem();
			this.MultiCategory = new System.Windows.Forms.MenuItem();
			this.commands = new Janus.Windows.ExplorerBar.ExplorerBar();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewMulti1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDayView1)).BeginInit();
			this.panelDayView.SuspendLayout();
			this.panelSongView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commands)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraCalendarInfo1
			// 
			_newAppearance.BackColor = System.Drawing.Color.DarkGoldenrod;
			_newAppearance.BackColor2 = System.Drawing.Color.Goldenrod;
			_newAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Circular;
			_newAppearance.ForeColor = System.Drawing.Color.White;
			_newAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
			_sinopsisAppearance.BackColor = System.Drawing.Color.SteelBlue;
			_sinopsisAppearance.BackColor2 = System.Drawing.Color.RoyalBlue;
			_sinopsisAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Circular;
			_sinopsisAppearance.ForeColor = System.Drawing.Color.White;
			_sinopsisAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
			_sinopsisoldAppearance.BackColor = System.Drawing.Color.Lavender;
			_sinopsisoldAppearance.BackColor2 = System.Drawing.Color.LightSteelBlue;
			_sinopsisoldAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Circular;
			_sinopsisoldAppearance.ForeColor = System.Drawing.Color.Gray;
			_sinopsisoldAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
			this.ultraCalendarInfo1.Appearances.Add(_newAppearance);
			this.ultraCalendarInfo1.Appearances.Add(_sinopsisAppearance);
			this.ultraCalendarInfo1.Appearances.Add(_sinopsisoldAppearance);
			_Sunday.IsWorkDay = true;
			_Sunday.WorkDayEndTime = new System.DateTime(2001, 12, 31, 22, 0, 0, 0);
			_Sunday.WorkDayStartTime = new System.DateTime(2001, 12, 31, 6, 0, 0, 0);
			_Monday.WorkDayEndTime = new System.DateTime(2001, 12, 31, 22, 0, 0, 0);
			_Monday.WorkDayStartTime = new System.DateTime(2001, 12, 31, 6, 0, 0, 0);
			_Tuesday.WorkDayEndTime = new System.DateTime(2001, 12, 31, 22, 0, 0, 0);
			_Tuesday.WorkDayStartTime = new System.DateTime(2001, 12, 31, 6, 0, 0, 0);
			_Wednesday.WorkDayEndTime = new System.DateTime(2001, 12, 31, 22, 0, 0, 0);
			_Wednesday.WorkDayStartTime = new System.DateTime(2001, 12, 31, 6, 0, 0, 0);
			_Thursday.WorkDayEndTime = new System.DateTime(2001, 12, 31, 22, 0, 0, 0);
			_Thursday.WorkDayStartTime = new System.DateTime(2001, 12, 31, 6, 0, 0, 0);
			_Friday.WorkDayEndTime = new System.DateTime(2001, 12, 31, 22, 0, 0, 0);
			_Friday.WorkDayStartTime = new System.DateTime(2001, 12, 31, 6, 0, 0, 0);
			_Saturday.IsWorkDay = true;
			_Saturday.WorkDayEndTime = new System.DateTime(2001, 12, 31, 22, 0, 0, 0);
			_Saturday.WorkDayStartTime = new System.DateTime(2001, 12, 31, 6, 0, 0, 0);
			this.ultraCalendarInfo1.DaysOfWeek.Add(_Sunday);
			this.ultraCalendarInfo1.DaysOfWeek.Add(_Monday);
			this.ultraCalendarInfo1.DaysOfWeek.Add(_Tuesday);
			this.ultraCalendarInfo1.DaysOfWeek.Add(_Wednesday);
			this.ultraCalendarInfo1.DaysOfWeek.Add(_Thursday);
			this.ultraCalendarInfo1.DaysOfWeek.Add(_Friday);
			this.ultraCalendarInfo1.DaysOfWeek.Add(_Saturday);
			this.ultraCalendarInfo1.AfterSelectedAppointmentsChange += new System.EventHandler(this.ultraCalendarInfo1_AfterSelectedAppointmentsChange);
			// 
			// ultraMonthViewMulti1
			// 
			this.ultraMonthViewMulti1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			_DayAppearance.BackColor = System.Drawing.Color.LightSteelBlue;
			_DayAppearance.BackColor2 = System.Drawing.Color.Lavender;
			_DayAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			_DayAppearance.FontData.BoldAsString = "True";
			_DayAppearance.FontData.SizeInPoints = 7.5F;
			this.ultraMonthViewMulti1.Appearance = _DayAppearance;
			this.ultraMonthViewMulti1.BackColor = System.Drawing.SystemColors.Window;
			this.ultraMonthViewMulti1.CalendarInfo = this.ultraCalendarInfo1;
			this.ultraMonthViewMulti1.CalendarLook = this.ultraCalendarLook1;
			this.ultraMonthViewMulti1.FlatMode = true;
			this.ultraMonthViewMulti1.Location = new System.Drawing.Point(636, 4);
			this.ultraMonthViewMulti1.Name = "ultraMonthViewMulti1";
			this.ultraMonthViewMulti1.Size = new System.Drawing.Size(144, 128);
			this.ultraMonthViewMulti1.TabIndex = 4;
			// 
			// ultraCalendarLook1
			// 
			_aptAppDay.BackColor = System.Drawing.Color.Blue;
			_aptAppDay.BackColor2 = System.Drawing.Color.MidnightBlue;
			_aptAppDay.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			_aptAppDay.BorderColor = System.Drawing.Color.Transparent;
			_aptAppDay.FontData.BoldAsString = "True";
			_aptAppDay.ForeColor = System.Drawing.Color.White;
			this.ultraCalendarLook1.Appearances.Add(_aptAppDay);
			this.ultraCalendarLook1.DayHeaderAppearance = new Infragistics.Win.LinkedAppearance(9820876);
			// 
			// ultraDayView1
			// 
			this.ultraDayView1.AllDayEventAreaAppearance = new Infragistics.Win.LinkedAppearance(7375001);
			this.ultraDayView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ultraDayView1.Appearance = new Infragistics.Win.LinkedAppearance(7375594);
			_aptAppNWH.BackColor = System.Drawing.Color.SteelBlue;
			_aptAppNWH.BackColor2 = System.Drawing.Color.DodgerBlue;
			_aptAppNWH.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			_aptAppTSD.BackColor = System.Drawing.Color.SlateBlue;
			_aptAppTSD.BackColor2 = System.Drawing.Color.Navy;
			_aptAppTSD.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
			_aptAppTSD.BackColorDisabled = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
			_aptAppTSD.BackColorDisabled2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			_aptAppTSD.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			_aptAppTSD.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			_aptAppTSD.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			_aptAppTSD.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			_aptAppTSD.ForeColor = System.Drawing.Color.White;
			_aptAppWH.BackColor = System.Drawing.Color.LightBlue;
			_aptAppWH.BackColor2 = System.Drawing.Color.LightSkyBlue;
			_aptAppWH.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			_aptAppSAD.BackColor = System.Drawing.Color.SkyBlue;
			_aptAppSAD.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
			_aptAppADA.BackColor = System.Drawing.Color.MidnightBlue;
			_aptAppADA.BackColor2 = System.Drawing.Color.RoyalBlue;
			_aptAppADA.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			_aptAppApp.BackColor = System.Drawing.Color.PowderBlue;
			_aptAppApp.BackColor2 = System.Drawing.Color.LightSteelBlue;
			_aptAppApp.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
			_aptAppApp.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			_aptAppApp.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
			this.ultraDayView1.Appearances.Add(_aptAppNWH);
			this.ultraDayView1.Appearances.Add(_aptAppTSD);
			this.ultraDayView1.Appearances.Add(_aptAppWH);
			this.ultraDayView1.Appearances.Add(_aptAppSAD);
			this.ultraDayView1.Appearances.Add(_aptAppADA);
			this.ultraDayView1.Appearances.Add(_aptAppApp);
			this.ultraDayView1.AutoAppointmentDialog = false;
			this.ultraDayView1.CalendarInfo = this.ultraCalendarInfo1;
			this.ultraDayView1.CalendarLook = this.ultraCalendarLook1;
			this.ultraDayView1.ContextMenu = this.contextMenu1;
			this.ultraDayView1.EditAppearance = new Infragistics.Win.LinkedAppearance(7375594);
			this.ultraDayView1.FlatMode = true;
			this.ultraDayView1.Location = new System.Drawing.Point(0, 0);
			this.ultraDayView1.Name = "ultraDayView1";
			this.ultraDayView1.NonWorkingHourTimeSlotAppearance = new Infragistics.Win.LinkedAppearance(6014516);
			this.ultraDayView1.SelectedVisibleDayAppearance = new Infragistics.Win.LinkedAppearance(7374376);
			this.ultraDayView1.Size = new System.Drawing.Size(630, 600);
			this.ultraDayView1.TabIndex = 5;
			this.ultraDayView1.Text = "ultraDayView1";
			this.ultraDayView1.TimeSlotDescriptorAppearance = new Infragistics.Win.LinkedAppearance(6931610);
			this.ultraDayView1.TimeSlotInterval = Infragistics.Win.UltraWinSchedule.TimeSlotInterval.ThirtyMinutes;
			this.ultraDayView1.WorkingHourTimeSlotAppearance = new Infragistics.Win.LinkedAppearance(7098782);
			this.ultraDayView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraDayView1_MouseDown);
			this.ultraDayView1.DoubleClick += new System.EventHandler(this.ultraDayView1_DoubleClick);
			this.ultraDayView1.Click += new System.EventHandler(this.ultraDayView1_Click);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1,
																						 this.menuItem4,
																						 this.menuItem2,
																						 this.menuItem8,
																						 this.cmdSinopsisCopy,
																						 this.cmdSinopsisExport,
																						 this.menuItem5,
																						 this.menuItem6,
																						 this.menuItem3,
																						 this.menuItem7,
																						 this.menuItem9,
																						 this.cmdRefresh});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Izrada sinopsisa";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "Izmjena sinopsisa";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "Brisanje sinopsisa";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 3;
			this.menuItem8.Text = "Ispis sinopsisa";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// cmdSinopsisCopy
			// 
			this.cmdSinopsisCopy.Index = 4;
			this.cmdSinopsisCopy.Text = "Kopiranje sinopsisa...";
			this.cmdSinopsisCopy.Click += new System.EventHandler(this.cmdSinopsisCopy_Click);
			// 
			// cmdSinopsisExport
			// 
			this.cmdSinopsisExport.Index = 5;
			this.cmdSinopsisExport.Text = "Prebacivanje u BelveTro...";
			this.cmdSinopsisExport.Click += new System.EventHandler(this.cmdSinopsisExport_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 6;
			this.menuItem5.Text = "-";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 7;
			this.menuItem6.Text = "Dodaj emisiju";
			this.menuItem6.Visible = false;
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 8;
			this.menuItem3.Text = "Izmijeni emisiju";
			this.menuItem3.Visible = false;
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 9;
			this.menuItem7.Text = "Obriši emisiju";
			this.menuItem7.Visible = false;
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 10;
			this.menuItem9.Text = "-";
			this.menuItem9.Visible = false;
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.Index = 11;
			this.cmdRefresh.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.cmdRefresh.Text = "Osvježi pogled";
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// panelDayView
			// 
			this.panelDayView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelDayView.Controls.Add(this.ultraDayView1);
			this.panelDayView.Location = new System.Drawing.Point(4, 4);
			this.panelDayView.Name = "panelDayView";
			this.panelDayView.Size = new System.Drawing.Size(630, 600);
			this.panelDayView.TabIndex = 7;
			// 
			// panelSongView
			// 
			this.panelSongView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelSongView.BackColor = System.Drawing.Color.LightGreen;
			this.panelSongView.Controls.Add(this.labelSubstitute);
			this.panelSongView.Location = new System.Drawing.Point(4, 4);
			this.panelSongView.Name = "panelSongView";
			this.panelSongView.Size = new System.Drawing.Size(630, 604);
			this.panelSongView.TabIndex = 8;
			this.panelSongView.Visible = false;
			// 
			// labelSubstitute
			// 
			this.labelSubstitute.BackColor = System.Drawing.Color.LimeGreen;
			this.labelSubstitute.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSubstitute.Location = new System.Drawing.Point(0, 0);
			this.labelSubstitute.Name = "labelSubstitute";
			this.labelSubstitute.Size = new System.Drawing.Size(630, 604);
			this.labelSubstitute.TabIndex = 12;
			this.labelSubstitute.Text = "labelSubstitute";
			// 
			// contextMenu2
			// 
			this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem10,
																						 this.menuItemOsnovniPodaci,
																						 this.cmnuZamjeni,
																						 this.MultiCategory});
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 0;
			this.menuItem10.Text = "Na player";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			// 
			// menuItemOsnovniPodaci
			// 
			this.menuItemOsnovniPodaci.Index = 1;
			this.menuItemOsnovniPodaci.Text = "Osnovni podaci";
			this.menuItemOsnovniPodaci.Click += new System.EventHandler(this.menuItemOsnovniPodaci_Click);
			// 
			// cmnuZamjeni
			// 
			this.cmnuZamjeni.Index = 2;
			this.cmnuZamjeni.Text = "Zamijeni";
			this.cmnuZamjeni.Click += new System.EventHandler(this.cmnuZamjeni_Click);
			// 
			// MultiCategory
			// 
			this.MultiCategory.Index = 3;
			this.MultiCategory.Text = "MultiCategory";
			this.MultiCategory.Click += new System.EventHandler(this.MultiCategory_Click);
			// 
			// commands
			// 
			this.commands.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right));
			gp.Expanded = false;
			gp.FormatStyle.BackColor = System.Drawing.Color.White;
			gp.FormatStyle.BackColorGradient = System.Drawing.Color.LightSteelBlue;
			gp.FormatStyle.BackgrodunGradientMode = Janus.Windows.ExplorerBar.BackgroundGradientMode.ForwardDiagonal;
			gp.FormatStyle.ForegroundThemeStyle = Janus.Windows.ExplorerBar.ForegroundThemeStyle.Shaded;
			Item1.FormatStyle.ForeColor = System.Drawing.Color.Black;
			Item1.ItemType = Janus.Windows.ExplorerBar.ItemType.Label;
			Item1.Key = "Item2";
			Item1.Text = "Blokovi";
			buttDefineBlock.Indent = 8;
			buttDefineBlock.Key = "buttDefineBlock";
			buttDefineBlock.Text = "Novi blok glazbe";
			buttViewBlock.Indent = 8;
			buttViewBlock.Key = "buttViewBlock";
			buttViewBlock.Text = "Pregled blokova glazbe";
			Item2.FormatStyle.ForeColor = System.Drawing.Color.Black;
			Item2.ItemType = Janus.Windows.ExplorerBar.ItemType.Label;
			Item2.Key = "Item3";
			Item2.Text = "Emisije";
			buttShowDefine.Indent = 8;
			buttShowDefine.Key = "buttShowDefine";
			buttShowDefine.Text = "Nova emisija";
			buttShowView.Indent = 8;
			buttShowView.Key = "buttShowView";
			buttShowView.Text = "Pregled emisija";
			buttTermplanAdd.Indent = 8;
			buttTermplanAdd.Key = "buttTermplanAdd";
			buttTermplanAdd.Text = "Terminski planovi";
			Item3.FormatStyle.ForeColor = System.Drawing.Color.Black;
			Item3.ItemType = Janus.Windows.ExplorerBar.ItemType.Label;
			Item3.Key = "Item1";
			Item3.Text = "Sinopsisi";
			buttSinopsisAdd.Indent = 8;
			buttSinopsisAdd.Key = "buttSinopsisAdd";
			buttSinopsisAdd.Text = "Izrada sinopsisa";
			buttSinopsisModify.Indent = 8;
			buttSinopsisModify.Key = "buttSinopsisModify";
			buttSinopsisModify.Text = "Izmjena sinopsisa";
			buttSinopsisDelete.Indent = 8;
			buttSinopsisDelete.Key = "buttSinopsisDelete";
			buttSinopsisDelete.Text = "Brisanje sinopsisa";
			buttSinopsisPrint.Indent = 8;
			buttSinopsisPrint.Key = "buttSinopsisPrint";
			buttSinopsisPrint.Text = "Ispis sinopsisa";
			Item4.FormatStyle.ForeColor = System.Drawing.Color.Black;
			Item4.ItemType = Janus.Windows.ExplorerBar.ItemType.Label;
			Item4.Key = "Item4";
			Item4.Text = "BelveTro";
			buttPlayListe.Indent = 8;
			buttPlayListe.Key = "buttPlayListe";
			buttPlayListe.Text = "Export playliste";
			gp.Items.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarItem[] {
																				  Item1,
																				  buttDefineBlock,
																				  buttViewBlock,
																				  Item2,
																				  buttShowDefine,
																				  buttShowView,
																				  buttTermplanAdd,
																				  Item3,
																				  buttSinopsisAdd,
																				  buttSinopsisModify,
																				  buttSinopsisDelete,
																				  buttSinopsisPrint,
																				  Item4,
																				  buttPlayListe});
			gp.ItemsFormatStyle.BackColor = System.Drawing.Color.LightSteelBlue;
			gp.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.Lavender;
			gp.ItemsFormatStyle.BackgrodunGradientMode = Janus.Windows.ExplorerBar.BackgroundGradientMode.ForwardDiagonal;
			gp.ItemsFormatStyle.ForeColor = System.Drawing.Color.DarkBlue;
			gp.Key = "grpPlaniranje";
			gp.Text = "Planiranje";
			gp2.Expanded = false;
			gp2.FormatStyle.BackColor = System.Drawing.Color.White;
			gp2.FormatStyle.BackColorGradient = System.Drawing.Color.LightGreen;
			gp2.FormatStyle.BackgrodunGradientMode = Janus.Windows.ExplorerBar.BackgroundGradientMode.ForwardDiagonal;
			buttSongView.Indent = 8;
			buttSongView.Key = "buttSongView";
			buttSongView.Text = "Detalji o pjesmi";
			buttAttrChange.Indent = 8;
			buttAttrChange.Key = "buttAttrChange";
			buttAttrChange.Text = "Ažuriranje atributa";
			buttOsnovniPodaci.Indent = 8;
			buttOsnovniPodaci.Key = "buttOsnovniPodaci";
			buttOsnovniPodaci.Text = "Osnovni Podaci";
			buttLocalProccessing.Indent = 8;
			buttLocalProccessing.Key = "buttLocalProccessing";
			buttLocalProccessing.Text = "Lokalna obrada";
			buttInsertIntoDatabase.Indent = 8;
			buttInsertIntoDatabase.Key = "buttInsertIntoDatabase";
			buttInsertIntoDatabase.Text = "Dodavanje u bazu";
			buttMainCategories.Indent = 8;
			buttMainCategories.Key = "buttMainCategories";
			buttMainCategories.Text = "Glavne kategorije";
			btnSongErrors.Indent = 8;
			btnSongErrors.Key = "btnSongErrors";
			btnSongErrors.Text = "Pregled pogrešaka";
			gp2.Items.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarItem[] {
																				   buttSongView,
																				   buttAttrChange,
																				   buttOsnovniPodaci,
																				   buttLocalProccessing,
																				   buttInsertIntoDatabase,
																				   buttMainCategories,
																				   btnSongErrors});
			gp2.ItemsFormatStyle.BackColor = System.Drawing.Color.LightGreen;
			gp2.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.PaleGreen;
			gp2.ItemsFormatStyle.BackgrodunGradientMode = Janus.Windows.ExplorerBar.BackgroundGradientMode.ForwardDiagonal;
			gp2.ItemsFormatStyle.ForeColor = System.Drawing.Color.DarkGreen;
			gp2.Key = "grpBaza";
			gp2.Text = "Baza pjesama";
			grIzvjestaji.Expanded = false;
			grIzvjestaji.FormatStyle.BackColor = System.Drawing.Color.White;
			grIzvjestaji.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			grIzvjestaji.FormatStyle.BackgrodunGradientMode = Janus.Windows.ExplorerBar.BackgroundGradientMode.ForwardDiagonal;
			buttIzradaSinopsisa.Indent = 8;
			buttIzradaSinopsisa.Key = "buttIzradaSinopsisa";
			buttIzradaSinopsisa.Text = "Izrada sinopsisa";
			grIzvjestaji.Items.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarItem[] {
																							buttIzradaSinopsisa});
			grIzvjestaji.ItemsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			grIzvjestaji.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.Yellow;
			grIzvjestaji.ItemsFormatStyle.ForeColor = System.Drawing.Color.Black;
			grIzvjestaji.Key = "grpIzvjestaji";
			grIzvjestaji.Text = "Izvještaji";
			gpKorisnici.Expanded = false;
			gpKorisnici.FormatStyle.BackColor = System.Drawing.Color.White;
			gpKorisnici.FormatStyle.BackColorGradient = System.Drawing.Color.Moccasin;
			gpKorisnici.FormatStyle.BackgrodunGradientMode = Janus.Windows.ExplorerBar.BackgroundGradientMode.ForwardDiagonal;
			buttPassword.Indent = 8;
			buttPassword.Key = "buttPassword";
			buttPassword.Text = "Promjena šifre";
			buttUsers.Indent = 8;
			buttUsers.Key = "buttUsers";
			buttUsers.Text = "Prava korisnika";
			buttRoles.Indent = 8;
			buttRoles.Key = "buttRoles";
			buttRoles.Text = "Grupe korisnika";
			gpKorisnici.Items.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarItem[] {
																						   buttPassword,
																						   buttUsers,
																						   buttRoles});
			gpKorisnici.ItemsFormatStyle.BackColor = System.Drawing.Color.Moccasin;
			gpKorisnici.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.OldLace;
			gpKorisnici.ItemsFormatStyle.BackgrodunGradientMode = Janus.Windows.ExplorerBar.BackgroundGradientMode.ForwardDiagonal;
			gpKorisnici.Key = "grpKorisnici";
			gpKorisnici.Text = "Korisnici";
			this.commands.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
																							   gp,
																							   gp2,
																							   grIzvjestaji,
																							   gpKorisnici});
			this.commands.GroupSeparation = 8;
			this.commands.HoverItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.commands.HoverItemFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.commands.ItemsFormatStyle.Blend = 0.55F;
			this.commands.Location = new System.Drawing.Point(638, 136);
			this.commands.Name = "commands";
			this.commands.Size = new System.Drawing.Size(144, 468);
			this.commands.TabIndex = 9;
			this.commands.Text = "commands";
			this.commands.ThemedAreas = ((Janus.Windows.ExplorerBar.ThemedArea)((((((Janus.Windows.ExplorerBar.ThemedArea.ClientArea | Janus.Windows.ExplorerBar.ThemedArea.GroupCaptions) 
				| Janus.Windows.ExplorerBar.ThemedArea.Groups) 
				| Janus.Windows.ExplorerBar.ThemedArea.CaptionText) 
				| Janus.Windows.ExplorerBar.ThemedArea.UIStatusBar) 
				| Janus.Windows.ExplorerBar.ThemedArea.UIGroupBox)));
			this.commands.GroupCollapsed += new Janus.Windows.ExplorerBar.GroupEventHandler(this.commands_GroupCollapsed);
			this.commands.GroupExpanded += new Janus.Windows.ExplorerBar.GroupEventHandler(this.commands_GroupExpanded);
			this.commands.ItemClick += new Janus.Windows.ExplorerBar.ItemEventHandler(this.commands_ItemClick);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "Sound Files(*.mp3;*.mp2)|*.mp3;*.mp2";
			this.openFileDialog.Title = "Izaberite pjesmu...";
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.SlateBlue;
			this.ClientSize = new System.Drawing.Size(784, 606);
			this.Controls.Add(this.panelSongView);
			this.Controls.Add(this.ultraMonthViewMulti1);
			this.Controls.Add(this.panelDayView);
			this.Controls.Add(this.commands);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(680, 640);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FireOps II";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewMulti1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDayView1)).EndInit();
			this.panelDayView.ResumeLayout(false);
			this.panelSongView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.commands)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region Application's main entry point

		/// <summary>
		/// Runs the login loop, opens the database, authorizes the user and checks the schema
		/// version. Only if all of these succeed does it run the main form.
		/// </summary>
		[STAThread]
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		/// <param name="cmdlineargs">The cmdlineargs.</param>
		static void Main (string[] cmdlineargs) 
		{			
			bool auto = false;
			if( cmdlineargs.Length > 0 )
			{
				foreach( string cmdline in cmdlineargs )
				{					
					switch( cmdline )
					{
						case "auto" :
							auto = true;
							break;
					}
				}
			}
			{
			{
				string dbpath = "";
				
				// Visual styles take effect only if enabled before the first control is created,
				// so this precedes the login dialog.
				System.Windows.Forms.Application.EnableVisualStyles();
				System.Windows.Forms.Application.DoEvents ();
								
				bool logged = false;
				DialogResult dr = DialogResult.None;
				
				frmLogin f;

				// One dialog object is reused, so every retry shows the same instance again.
				f = new frmLogin ();
				
				// Repeats until a logon succeeds or the dialog returns Cancel. A result that is
				// neither OK nor Cancel simply shows the dialog again.
				while ( !logged ) 
				{
					try {
						dr = f.ShowDialog ();
					}
					catch (DbNotDefinedException) {
						MessageBox.Show ("Baza podataka nije pronadjena...", "Greška", 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
						System.Windows.Forms.Application.Exit();
						return;
					}

					if( dr == DialogResult.OK )
					{
						strProfileName = f.ProfileName;

						dbpath = f.DatabasePath;
						// Each attempt replaces the context user with a fresh clsUser for the
						// chosen path. After the loop, the context reflects only the last attempt.
						FSystem.Context.User = new clsUser( dbpath );
						FSystem.Context.BelveTro_Database = dbpath;
						FSystem.Context.PlayListExportPath = f.PlayListPath;
                    
						// Logon sets Status, and the switch below reads it. Only UserOK ends the
						// loop; every other status shows a message and retries.
						FSystem.Context.User.Logon (f.Login, f.Password);
                    
						switch( FSystem.Context.User.Status )
						{
							case clsUser.UserStatus.UserOK :
							{								
								logged = true;								
								break;
							}
							case clsUser.UserStatus.BadPassword:
							{
								MessageBox.Show( "Pogrešna lozinka!", "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
								break;
							}
							case clsUser.UserStatus.NoUser :
							{
								MessageBox.Show( "Nepostojeći korisnik!", "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
								break;
							}
							case clsUser.UserStatus.Undefined:
							{
								MessageBox.Show( "Neuspjelo logiranje!", "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
								break;
							}							
						}
					}
					else
					{
						// Cancel leaves the loop. The context user may then be null or hold a
						// failed attempt, which the status check below filters out.
						if( dr == DialogResult.Cancel )
							break;
					}
				}

				// Reached after the loop ends either way. Only a user whose last logon succeeded
				// continues.
				if ( FSystem.Context.User != null && FSystem.Context.User.Status == clsUser.UserStatus.UserOK )
				{
					// try opening the access 2K database
					try 
					{	
						// If opening fails, the message is shown and Main returns, so no main
						// window appears.
						FSystem.Context.OpenAccess2kDatabase( dbpath );	
					}
					catch( Exception ex )
					{
						MessageBox.Show( ex.Message );
						return;
					}

					// Must exist before frmMain is constructed. The constructor's search panel and
					// EnableButtons both read FSystem.Context.Authorization.
					FSystem.Context.Authorization = new clsAuthorization ( FSystem.Context.User );
					
					// create an instance of the configuration class to check the db version					
					BelveTro.Common.DbConfigJet dbConfig = new BelveTro.Common.DbConfigJet( FSystem.Context.FireOPS_Database );
					// -1 stands until the read succeeds. Any exception from GetValue, including a
					// missing key, is treated as a database without a version.
					int iDbVersion = -1;
					try
					{
						iDbVersion = ( int ) dbConfig.GetValue( "db_version", typeof(int) );
					}
					catch
					{
						MessageBox.Show( "Baza podataka nema verziju. Potrebna verzija baze podataka: 1","Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
						System.Windows.Forms.Application.Exit();
						return;
					}
					// Only version 1 is accepted. A readable value of 0 or 2, for example, stops
					// the program with the message below.
					if (iDbVersion != 1)
					{
						MessageBox.Show( "Baza podataka nije ispravne verzije, Potrebna verzija baze podataka: 1","Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
						System.Windows.Forms.Application.Exit();
						return;
					}						
					// Blocks until the main window closes, and then Main returns.
					System.Windows.Forms.Application.Run( new frmMain() );					
				}
            }
			}
		}
		#endregion		
		/// <summary>
		/// Deletes the sinopsis of given id.
		/// </summary>
		/// <param name="SinopsisID">The sinopsis ID.</param>
		private void DeleteSinopsis( long SinopsisID ) 
		{
			// Deletes one SINOPSIS row by id inside its own transaction. On an OleDbException it
			// rolls back and shows a message instead of throwing. Callers refresh the calendar
			// whether or not the delete succeeded.
			OleDbDataReader dr = null;
			OleDbTransaction trans = null;

			string prepSQL = "";

			try {
				// OleDb binds ? placeholders by position, so the parameter name below is only a
				// label.
				OleDbCommand cmd = FSystem.Context.FireOPS_Database.CreateCommand();
				prepSQL = @"DELETE FROM SINOPSIS WHERE SinopsisID = ?";

				cmd.CommandText = prepSQL;
				cmd.Parameters.AddWithValue("SinopsisID", SinopsisID);

				// The transaction starts after the command is built. The command is then attached
				// to it, because OleDb refuses to run a command without Transaction set while its
				// connection has a pending transaction.
				trans = FSystem.Context.FireOPS_Database.BeginTransaction();
				cmd.Transaction = trans;
				cmd.ExecuteNonQuery();
				trans.Commit();
			}
			catch (OleDbException ex) {
				trans.Rollback();
				ex.Message.ToString();
				MessageBox.Show("Pogreška prilikom brisanja sinopsisa", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
				if (dr != null)
					dr.Close ();
			}
		}
		/// <summary>
		/// Deletes the show of given id.
		/// </summary>
		/// <param name="TermID">The term ID/terminskiplanstavkaid.</param>
		private void DeleteShow (long TermID) 
		{
			// Same pattern as DeleteSinopsis, applied to the TERMINSKI_PLAN row with the given
			// TermPlanStavkaID.
			OleDbDataReader dr = null;
			OleDbTransaction trans = null;

			string prepSQL = "";

			try {
				OleDbCommand cmd = FSystem.Context.FireOPS_Database.CreateCommand();
				prepSQL =  @"DELETE FROM TERMINSKI_PLAN WHERE TermPlanStavkaID = ?";

				cmd.CommandText = prepSQL;
				cmd.Parameters.AddWithValue("TermPlanStavkaID", TermID);

				trans = FSystem.Context.FireOPS_Database.BeginTransaction();
				cmd.Transaction = trans;
				cmd.ExecuteNonQuery();
				trans.Commit();
			}
			catch (OleDbException ex) {
				trans.Rollback();
				ex.Message.ToString();
				MessageBox.Show("Pogreška prilikom brisanja emisije iz terminskog plana", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
				if (dr != null)
					dr.Close ();
			}
		}		
		/// <summary>
		/// Refreshes the calendar.
		/// </summary>
		private void RefreshCalendar()
		{
			// clear the calendar
			ultraCalendarInfo1.Appointments.Clear();			
			// The appointments were cleared above, so each call rebuilds the whole calendar from
			// the database. Selections and any appointment references held elsewhere become stale.
			Appointment dapp = null;

            // use the TerminskiPlanoviReader class to fill the calendar
            TerminskiPlanoviReader.TerminskiPlanoviReader r =
                new TerminskiPlanoviReader.TerminskiPlanoviReader(FSystem.Context.FireOPS_Database);
			// ImportEmisija fills EMISIJE with one row per planned show, carrying times, names,
			// ids and whether a sinopsis exists.
			TerminskiPlanoviReader.EmisijeDS eds = new TerminskiPlanoviReader.EmisijeDS();
			r.ImportEmisija(eds);    						            
            // add values to calendar
            foreach(TerminskiPlanoviReader.EmisijeDS.EMISIJERow re in eds.EMISIJE.Rows)
            {                
                // An end that is not after the start is taken as crossing midnight, and one day is
                // added. For example, start 10th 23:00 with end 10th 01:00 becomes 10th 23:00 to
                // 11th 01:00. Equal start and end give a 24-hour appointment.
                if (re.Pocetak < re.Zavrsetak)
                {
                    dapp = new Appointment(re.Pocetak, re.Zavrsetak);
                }
                else
                {
                    DateTime newEnd = re.Zavrsetak.AddDays(1);
                    dapp = new Appointment(re.Pocetak, newEnd);
                }
                // A sinopsis counts as past once its start is at or before now, even while the
                // show is still running.
                if (re.SinopsisExist)
                {
                    if (dapp.StartDateTime <= DateTime.Now)
                    {                                                
                        dapp.Appearance = FromType(AppType.sinopsisPast);                                                
                        dapp.Subject = re.Naziv + "\n" + "(" + re.SongsInSinopsis + " pjesama, " + re.TimeOccupied + " glazbe)\n" + re.Urednik;
                    }
                    else
                    {
                        dapp.Appearance = FromType(AppType.sinopsisNew);
                        dapp.Subject = re.Naziv + "\n" + "(" + re.SongsInSinopsis + " pjesama, " + re.TimeOccupied + " glazbe)\n" + re.Urednik;                        
                    }
                    // Locked so the user cannot drag or resize the appointment; its times come
                    // only from the database.
                    dapp.Locked = true;
                    // A sinopsis appointment's Tag is the bare sinopsis id, which GetSinopsisID
                    // parses. A show appointment's Tag is "TermPlanStavkaID;EmisijaID", which
                    // AddSinopsis, menuItem3_Click and menuItem7_Click split.
                    dapp.Tag = re.SinopsisID.ToString();
                }
                else
                {
                    dapp.Appearance = FromType(AppType.showNew);                    
                    dapp.Locked = true;
                    dapp.Subject = re.Naziv + "\n(nenapravljena emisija)";
                    dapp.Tag = re.TermPlanStavkaID.ToString() + ";" + re.EmisijaID.ToString();
                }
                ultraCalendarInfo1.Appointments.Add(dapp);
            }	 
		}

		/// <summary>
		/// Sets visibility and enabled state of explorer-bar groups and items, plus some menu
		/// items, from the current authorization flags and keys. It runs at load and again after
		/// user rights are saved in ShowUsers.
		/// </summary>
		private void EnableButtons() 
		{
			clsAuthorization auth = FSystem.Context.Authorization;			

			// The planning group is shown if the user holds any block, show, term plan or sinopsis
			// permission, and hidden otherwise.
			if (  auth.AddBlocks || auth.DeleteAllBlocks || auth.DeleteBlocks || auth.ModifyAllBlocks || 
				auth.ModifyBlocks     || auth.ViewAllBlocks    || auth.ViewBlocks   || auth.AddShows || 
				auth.DeleteAllShows   || auth.DeleteShows      || auth.ModifyAllShows   || auth.ModifyShows  || 
				auth.ViewAllShows               || auth.ViewShows        || auth.AddTermplans  || 
				auth.DeleteTermplans    || auth.DeleteAllTermplans    || auth.ModifyAllTermPlans    || 
				auth.ModifyTermplans  || auth.ViewAllTermplans    || auth.ViewTermplans    || auth.AddSinopsis  || 
				auth.DeleteAllSinopsis    || auth.DeleteSinopsis    || auth.ModifyAllSinopsis    || auth.ModifySinopsis  || 
				auth.ViewAllSinopsis    || auth.ViewSinopsis    ||	auth.ExportAllSinopsis    || auth.ExportSinopsis)  {
				
				commands.Groups["grpPlaniranje"].Visible = true;
			} 
			else {
				commands.Groups["grpPlaniranje"].Visible = false;
			}

			if ( FSystem.Context.Authorization.AddBlocks) {			
				commands.Groups["grpPlaniranje"].Items["buttDefineBlock"].Enabled = true;
			}
			else {
				commands.Groups["grpPlaniranje"].Items["buttDefineBlock"].Enabled = false;
			}

			if ( FSystem.Context.Authorization.ViewBlocks || FSystem.Context.Authorization.ViewAllBlocks ) {
				commands.Groups["grpPlaniranje"].Items["buttViewBlock"].Enabled = true;
			}
			else {
				commands.Groups["grpPlaniranje"].Items["buttViewBlock"].Enabled = false;
			}

			if ( FSystem.Context.Authorization.AddShows) {
				commands.Groups["grpPlaniranje"].Items["buttShowDefine"].Enabled = true;
			}
			else {
				commands.Groups["grpPlaniranje"].Items["buttShowDefine"].Enabled = false;
			}
			if ( FSystem.Context.Authorization.ViewShows || FSystem.Context.Authorization.ViewAllShows ) {
				commands.Groups["grpPlaniranje"].Items["buttShowView"].Enabled = true;
			}
			else {
				commands.Groups["grpPlaniranje"].Items["buttShowView"].Enabled = false;
			}
			if ( FSystem.Context.Authorization.ViewTermplans || FSystem.Context.Authorization.ViewAllTermplans) {
				commands.Groups["grpPlaniranje"].Items["buttTermplanAdd"].Enabled = true;
			}
			else {
				commands.Groups["grpPlaniranje"].Items["buttTermplanAdd"].Enabled = false;
			}

			if (FSystem.Context.Authorization.AddSinopsis == true)
				commands.Groups["grpPlaniranje"].Items["buttSinopsisAdd"].Enabled = true;
			else
				commands.Groups["grpPlaniranje"].Items["buttSinopsisAdd"].Enabled = false;

			commands.Groups["grpPlaniranje"].Items["buttSinopsisAdd"].Enabled = false;

			if (FSystem.Context.Authorization.DeleteSinopsis == true || FSystem.Context.Authorization.DeleteAllSinopsis == true)
				commands.Groups["grpPlaniranje"].Items["buttSinopsisDelete"].Enabled = true;
			else
				commands.Groups["grpPlaniranje"].Items["buttSinopsisDelete"].Enabled = false;

			commands.Groups["grpPlaniranje"].Items["buttSinopsisDelete"].Enabled = false;

			if (FSystem.Context.Authorization.ModifySinopsis == true || FSystem.Context.Authorization.ModifyAllSinopsis == true)
				commands.Groups["grpPlaniranje"].Items["buttSinopsisModify"].Enabled = true;
			else
				commands.Groups["grpPlaniranje"].Items["buttSinopsisModify"].Enabled = false;

			commands.Groups["grpPlaniranje"].Items["buttSinopsisModify"].Enabled = false;

			// Print starts disabled. UpdateSinopsisGumbi enables it once a single sinopsis
			// appointment is selected.
			commands.Groups["grpPlaniranje"].Items["buttSinopsisPrint"].Enabled = false;

			if (FSystem.Context.Authorization.ExportSinopsis == true || FSystem.Context.Authorization.ExportAllSinopsis == true)
				commands.Groups["grpPlaniranje"].Items["buttPlayListe"].Enabled = true;
			else
				commands.Groups["grpPlaniranje"].Items["buttPlayListe"].Enabled = false;

			// Copy is hidden, not just disabled. contextMenu1_Popup still sets its Enabled state
			// separately on each popup.
			if (FSystem.Context.Authorization.CopySinopsis == true)
				cmdSinopsisCopy.Visible = true;
			else
				cmdSinopsisCopy.Visible = false;

			// These two lines only ever hide the items; nothing here sets them visible again.
			if ( FSystem.Context.Authorization.ViewUsers == false )
				commands.Groups["grpKorisnici"].Items["buttUsers"].Visible = false;

			if ( FSystem.Context.Authorization.HasKey("view_roles") == false ) 
				commands.Groups["grpKorisnici"].Items["buttRoles"].Visible = false;

			// With none of the three song keys, the song group is hidden and the planning group is
			// marked not expandable.
			if
			(
				FSystem.Context.Authorization.HasKey("song_view") == false &&
				FSystem.Context.Authorization.HasKey("song_edit") == false &&
				FSystem.Context.Authorization.HasKey("attribute_edit") == false
			)
			{
				commands.Groups["grpBaza"].Visible = false;
				commands.Groups["grpPlaniranje"].Expandable = false;
			}

			else
			{				
				// Reached when at least one song key is held, for example song_view alone, which
				// still disables the details button because that needs song_edit.
				if ( FSystem.Context.Authorization.HasKey("song_edit") == false )
					commands.Groups["grpBaza"].Items["buttSongView"].Enabled = false;				

				if ( FSystem.Context.Authorization.HasKey("attribute_edit") == false )
					commands.Groups["grpBaza"].Items["buttAttrChange"].Enabled = false;
				
			}	

			if ( FSystem.Context.Authorization.HasKey( "sinopsis_reports" ) == true)
				commands.Groups["grpIzvjestaji"].Visible = true;
			else
				commands.Groups["grpIzvjestaji"].Visible = false;

			if( FSystem.Context.Authorization.HasKey ( "local_edit" ) == true )
				commands.Groups["grpBaza"].Items["buttLocalProccessing"].Visible = true;
			else
				commands.Groups["grpBaza"].Items["buttLocalProccessing"].Visible = false;

			if( FSystem.Context.Authorization.HasKey ( "database_insert" ) == true )
				commands.Groups["grpBaza"].Items["buttInsertIntoDatabase"].Visible = true;
			else
				commands.Groups["grpBaza"].Items["buttInsertIntoDatabase"].Visible = false;

			if( FSystem.Context.Authorization.HasKey ( "category_edit" ) == true )
				commands.Groups["grpBaza"].Items["buttMainCategories"].Visible = true;
			else
				commands.Groups["grpBaza"].Items["buttMainCategories"].Visible = false;
			// The same "firerec" key also sets the first constructor argument of the search panel
			// in ShowLibrarySearch.
			if (FSystem.Context.Authorization.HasKey("firerec")==true)
			{
				menuItemOsnovniPodaci.Visible = true;
				commands.Groups["grpBaza"].Items["buttOsnovniPodaci"].Visible = true;
			}
			else
			{
				menuItemOsnovniPodaci.Visible = false;
				commands.Groups["grpBaza"].Items["buttOsnovniPodaci"].Visible = false;
			}
			if (FSystem.Context.Authorization.HasKey("zamjena_pjesama")==true)
				cmnuZamjeni.Visible = true;
			else
				cmnuZamjeni.Visible = false;
		}
		/// <summary>
		/// Sets the title, applies permissions, selects the current Monday-to-Sunday week in the
		/// calendar, then loads appointments.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)		
		{
			this.Text = "FireOps II - " + frmMain.strProfileName;
			EnableButtons();

			// Postavimo kalendaru trenutak					
			DateTime begin;

			// Steps back to the Monday of the current week. Thursday goes back 3 days; Sunday goes
			// back 6 days, so Sunday belongs to the week that started the previous Monday. All
			// seven days have a case, so the default branch never runs.
			switch ( DateTime.Today.DayOfWeek )
			{
				case System.DayOfWeek.Monday :
					begin = DateTime.Today;					
					break;
				case System.DayOfWeek.Tuesday :
					begin = DateTime.Today.AddDays(-1);					
					break;
				case System.DayOfWeek.Wednesday :
					begin = DateTime.Today.AddDays(-2);					
					break;
				case System.DayOfWeek.Thursday :
					begin = DateTime.Today.AddDays(-3);					
					break;
				case System.DayOfWeek.Friday :
					begin = DateTime.Today.AddDays(-4);					
					break;
				case System.DayOfWeek.Saturday :
					begin = DateTime.Today.AddDays(-5);					
					break;
				case System.DayOfWeek.Sunday :
					begin = DateTime.Today.AddDays(-6);					
					break;
				default :
					begin = DateTime.Today;					
					break;
			}


			ultraCalendarInfo1.SelectedDateRanges.Clear();
			// Selects seven days, from begin through begin plus 6. Starting Monday the 4th, the
			// range is the 4th to the 10th.
			ultraCalendarInfo1.SelectedDateRanges.Add( begin, begin.AddDays( 6 ) );			
			RefreshCalendar();
		}

		/// <summary>
		/// Plays the song selected in the search results.
		/// </summary>
		private void SetPlayerControlFile()
		{
			// -1 means nothing is selected in the search results, and then nothing is played.
			if( _LibrarySearch.GetSelectedSongIndex() != -1 )
			{
				PlayerForm.Play( FSystem.Context.FireOPS_Database, _LibrarySearch.GetSelectedSongID() );
			}
		}

		#region ICmdManager Members

		/// <summary>
		/// Re-enables the whole window when a process reports it has finished.
		/// </summary>
		void ICmdManager.OnProcessFinished(object sender, EventArgs e)
		{
			this.Enabled = true;
		}

		#endregion
		/// <summary>
		/// Contexts the menu1_ popup.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// Every popup starts from all relevant items disabled and no default item. The
			// branches below enable only what the single selected appointment's kind and the
			// user's rights allow.
			this.contextMenu1.MenuItems[0].Enabled = false;
			this.contextMenu1.MenuItems[1].Enabled = false;
			this.contextMenu1.MenuItems[2].Enabled = false;
			this.contextMenu1.MenuItems[3].Enabled = false;
			this.contextMenu1.MenuItems[5].Enabled = false;
			this.contextMenu1.MenuItems[6].Enabled = false;
			this.contextMenu1.MenuItems[7].Enabled = false;
			this.cmdSinopsisCopy.Enabled = false;
			this.menuItem1.DefaultItem = false;
			this.menuItem4.DefaultItem = false;
			this.cmdSinopsisExport.Enabled = false;

			// Nothing is enabled unless exactly one appointment is selected. With several
			// selected, the menu opens with these items disabled.
			if ( this.ultraCalendarInfo1.SelectedAppointments.Count > 0 )
            {                
                if (ultraCalendarInfo1.SelectedAppointments.Count == 1)
                {
                    // The kind is read by comparing the appointment's Appearance with the named
                    // appearance FromType fetches from ultraCalendarInfo1.Appearances.
                    if (ultraCalendarInfo1.SelectedAppointments[0].Appearance == FromType(AppType.showNew))
                    {
                        if (FSystem.Context.Authorization.AddSinopsis == true)
                            this.contextMenu1.MenuItems[0].Enabled = true;

                        this.contextMenu1.MenuItems[1].Enabled = false;
                        this.contextMenu1.MenuItems[2].Enabled = false;
                        this.contextMenu1.MenuItems[5].Enabled = false;

                        if (FSystem.Context.Authorization.ModifyShows == true || FSystem.Context.Authorization.ModifyAllShows == true)
                            this.contextMenu1.MenuItems[6].Enabled = true;

                        if (FSystem.Context.Authorization.DeleteAllShows == true || FSystem.Context.Authorization.DeleteShows == true)
                            this.contextMenu1.MenuItems[7].Enabled = true;

                        // The default item is drawn in bold, marking creation as the main action
                        // for a show without a sinopsis.
                        this.menuItem1.DefaultItem = true;
                    }
                    else if (ultraCalendarInfo1.SelectedAppointments[0].Appearance == FromType(AppType.sinopsisNew))
                    {
                        this.contextMenu1.MenuItems[0].Enabled = false;

                        if (FSystem.Context.Authorization.ModifySinopsis == true || FSystem.Context.Authorization.ModifyAllSinopsis == true)
                            this.contextMenu1.MenuItems[1].Enabled = true;

                        if (FSystem.Context.Authorization.DeleteSinopsis == true || FSystem.Context.Authorization.DeleteAllSinopsis == true)
                            this.contextMenu1.MenuItems[2].Enabled = true;

                        this.contextMenu1.MenuItems[3].Enabled = true;
                        this.contextMenu1.MenuItems[5].Enabled = false;
                        this.contextMenu1.MenuItems[6].Enabled = false;
                        this.contextMenu1.MenuItems[7].Enabled = false;
                        this.cmdSinopsisCopy.Enabled = true;
                        // For either sinopsis kind, editing becomes the default item, and copy and
                        // export are enabled without a permission check.
                        this.menuItem4.DefaultItem = true;
                        this.cmdSinopsisExport.Enabled = true;
                    }
                    else if (ultraCalendarInfo1.SelectedAppointments[0].Appearance == FromType(AppType.sinopsisPast))
                    {
                        this.contextMenu1.MenuItems[0].Enabled = false;

                        if (FSystem.Context.Authorization.ModifySinopsis == true || FSystem.Context.Authorization.ModifyAllSinopsis == true)
                            this.contextMenu1.MenuItems[1].Enabled = true;

                        if (FSystem.Context.Authorization.DeleteSinopsis == true || FSystem.Context.Authorization.DeleteAllSinopsis == true)
                            this.contextMenu1.MenuItems[2].Enabled = true;

                        this.contextMenu1.MenuItems[3].Enabled = true;
                        this.contextMenu1.MenuItems[5].Enabled = false;
                        this.contextMenu1.MenuItems[6].Enabled = false;
                        this.contextMenu1.MenuItems[7].Enabled = false;
                        this.cmdSinopsisCopy.Enabled = true;
                        this.menuItem4.DefaultItem = true;
                        this.cmdSinopsisExport.Enabled = true;
                    }
                    else
                        MessageBox.Show("Nepoznata vrsta stavke u kalendaru", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
		}

		/// <summary>
		/// Disables the sinopsis gumbi.
		/// </summary>
		private void DisableSinopsisGumbi()
		{
			// Disables the four sinopsis buttons. Called when nothing is under the pointer and
			// after any change that rebuilds the calendar, because the earlier selection no longer
			// refers to a live appointment.
			commands.Groups["grpPlaniranje"].Items["buttSinopsisAdd"].Enabled = false;		
			commands.Groups["grpPlaniranje"].Items["buttSinopsisDelete"].Enabled = false;			
			commands.Groups["grpPlaniranje"].Items["buttSinopsisModify"].Enabled = false;			
			commands.Groups["grpPlaniranje"].Items["buttSinopsisPrint"].Enabled = false;
            
		}

		/// <summary>
		/// DayView items [Mouse] Event handler.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		private void ultraDayView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Right-click clears the selection and then selects only the appointment under the
			// pointer. The context menu and its handlers therefore act on what was clicked, and
			// the selection-change event updates the buttons.
			if ( e.Button == MouseButtons.Right )
			{
				this.ultraCalendarInfo1.SelectedAppointments.Clear();
				Appointment CurrentApp = this.ultraDayView1.GetAppointmentFromPoint(e.X, e.Y);
				if ( CurrentApp == null )
				{
					// Right-click on empty space leaves the selection empty and turns the sinopsis
					// buttons off.
					this.DisableSinopsisGumbi();
				}
				else
				{
					this.ultraCalendarInfo1.SelectedAppointments.Add(CurrentApp);
				}
			}
			// Left-click leaves selection to the control and only disables the buttons when no
			// appointment is under the pointer.
			if ( e.Button == MouseButtons.Left )
			{
				Appointment CurrentApp = this.ultraDayView1.GetAppointmentFromPoint(e.X, e.Y);
				if( CurrentApp == null)
					this.DisableSinopsisGumbi();
			}
		}

		/// <summary>
		/// Adds the sinopsis.
		/// </summary>
		private void AddSinopsis()
		{
			// Opens a new sinopsis editor for one selected show without a sinopsis. Any other
			// selection does nothing.
			if ( this.ultraCalendarInfo1.SelectedAppointments.Count == 1 )
			{
                Appointment SelFireApp = this.ultraCalendarInfo1.SelectedAppointments[0];
				if ( SelFireApp.Appearance == this.FromType(AppType.showNew) )
				{
                    // get the first element of the tag [terminskiplanid;emisijaid]
                    string tagVal = ( string ) SelFireApp.Tag;
                    char[] delimiterChars = { ';' };
                    // With a limit of 2, a tag such as "12;34" yields ["12", "34"]. Only the first
                    // part, the term plan item id 12, is needed here.
                    string[] idparts = tagVal.Split( delimiterChars, 2 );
                    Int64 imIdTp = int.Parse( idparts[ 0 ] );

					// modals lebovski
					if( this.fSinopsis != null )
					{
						System.Windows.Forms.MessageBox.Show(this, "Već imate otvoren prozor sinopsis.", "Greska", MessageBoxButtons.OK, MessageBoxIcon.Information);			
						return;
					}

					// submit cursor as hourglass
					Cursor = Cursors.WaitCursor;

					// We instance our master sinopsis db editing form here
					this.fSinopsis = new frmSinopsis( imIdTp, frmSinopsis.FormType.New);				
					
					// gimme start and stop time
					this.fSinopsis.Pocetak = SelFireApp.StartDateTime;
					// The editor gets the appointment's own times, including the extra day added
					// for shows that cross midnight.
					this.fSinopsis.Zavrsetak = SelFireApp.EndDateTime;
					// If loading fails, frmSinopsis_OnClosed disposes the editor and clears the
					// field, so another editor can be opened later.
					if ( ! this.fSinopsis.GetSinopsisRelatedData() )
					{
						MessageBox.Show( "Pogreska prilikom učitavanja podataka potrebnih za definiranje/mijenjanje sinopsisa. Pokušajte ponovno.", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Information);			
						this.frmSinopsis_OnClosed();
						Cursor = Cursors.Default;
						return;
					}
					// Handlers are attached only after a successful load. Show is non-modal, so
					// results return later through OnUpdateChanges or OnClosed rather than a
					// return value.
					this.fSinopsis.OnUpdateChanges += new frmSinopsis.UpdateChanges(this.frmSinopsis_OnUpdateChanges);
					this.fSinopsis.OnClosed += new frmSinopsis.Closed(this.frmSinopsis_OnClosed);
					this.fSinopsis.Show();				

					Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Buttons the play liste_ click.
		/// </summary>
		private void buttPlayListe_Click () {
			// Opens the playlist export dialog modally with no preset range.
			// cmdSinopsisExport_Click opens the same form preset from a selected sinopsis.
			frmPlaylist fPlaylist = new frmPlaylist ();
			fPlaylist.Owner = this;
			fPlaylist.ShowDialog();
		}
		/// <summary>
		/// Froms the type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		private Infragistics.Win.Appearance FromType(AppType type)
		{
			// Returns the stored appearance object registered under that kind's name. For empty,
			// it returns a new Appearance each call, which matches no appointment.
			Infragistics.Win.Appearance ret = new Infragistics.Win.Appearance ();
			switch (type)
			{			    
			    case AppType.showNew:
			        ret = this.ultraCalendarInfo1.Appearances["Nove emisije"];
			        break;
			    case AppType.sinopsisNew:
			        ret = this.ultraCalendarInfo1.Appearances["Gotovi sinopsisi"];
			        break;
			    case AppType.sinopsisPast:
			        ret= this.ultraCalendarInfo1.Appearances["Odsvirani sinopsisi"];
			        break;
                case AppType.empty:
			        break;
			}
			return ret;
		}
		/// <summary>
		/// Froms the app.
		/// </summary>
		/// <param name="app">The app.</param>
		/// <returns></returns>
		private AppType FromApp(Appointment app)
		{
			// Inverse of FromType by checking identity against each named appearance. Null input
			// and any unrecognized appearance both give empty.
			AppType ret = AppType.empty;
            if (app == null)
                ret = AppType.empty;
            else if (app.Appearance == FromType(AppType.showNew))
			    ret = AppType.showNew;
			else if (app.Appearance == FromType(AppType.sinopsisNew))
			    ret = AppType.sinopsisNew;
			else if (app.Appearance == FromType(AppType.sinopsisPast))
			    ret = AppType.sinopsisPast;
            return ret;
		}
		/// <summary>
		/// Gets the sinopsis ID.
		/// </summary>
		/// <param name="app">The app.</param>
		/// <returns></returns>
		private Int64 GetSinopsisID(Appointment app)
		{
			// Expects a tag holding only digits, as written for sinopsis appointments. A show tag
			// such as "12;34" would throw FormatException, so callers check the kind first.
			return int.Parse((string)app.Tag);
		}
		/// <summary>
		/// Buttons the sinopsis modify_ click.
		/// </summary>
		private void buttSinopsisModify_Click() 
		{
			// Opens the selected sinopsis in Update mode. It follows the same steps and failure
			// handling as AddSinopsis, and the same steps as menuItem4_Click.
			if (this.ultraCalendarInfo1.SelectedAppointments.Count != 1)
				return;

            Appointment app = ultraCalendarInfo1.SelectedAppointments[ 0 ];
            // A show without a sinopsis has a "TermPlanStavkaID;EmisijaID" tag, which
            // GetSinopsisID could not parse, so it is rejected first.
            if (!IsSinopsis(app))
                return; 

            // modals lebovski
			if( this.fSinopsis != null )
			{
				System.Windows.Forms.MessageBox.Show(this, "Već imate otvoren prozor sinopsis.", "Greska", MessageBoxButtons.OK, MessageBoxIcon.Information);			
				return;
			}

			// submit cursor as hourglass
			Cursor = Cursors.WaitCursor;

			// We instance our master sinopsis db editing form here
			this.fSinopsis = new frmSinopsis(GetSinopsisID(app), frmSinopsis.FormType.Update);

			// gimme start and stop time
			this.fSinopsis.Pocetak = app.StartDateTime;
			this.fSinopsis.Zavrsetak = app.EndDateTime;

			if( ! this.fSinopsis.GetSinopsisRelatedData() )
			{
				MessageBox.Show( "Pogreška prilikom učitavanja podataka potrebnih za definiranje/mijenjanje sinopsisa. Pokušajte ponovno.", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Information);			
				this.frmSinopsis_OnClosed();
				Cursor = Cursors.Default;
				return;
			}
			this.fSinopsis.OnUpdateChanges += new frmSinopsis.UpdateChanges(this.frmSinopsis_OnUpdateChanges);
			this.fSinopsis.OnClosed += new frmSinopsis.Closed(this.frmSinopsis_OnClosed);
			this.fSinopsis.Show();				

			Cursor = Cursors.Default;
		}

        /// <summary>
        /// True for upcoming and past sinopses alike. It calls FromApp twice, and the result is the
        /// same both times.
        /// </summary>
        private bool IsSinopsis(Appointment app)
        {
            return ((FromApp(app) == AppType.sinopsisNew) || (FromApp(app) == AppType.sinopsisPast));
        }

		/// <summary>
		/// Buttons the sinopsis delete_ click.
		/// </summary>
		private void buttSinopsisDelete_Click() 
		{
			// Deletes the one selected sinopsis after a Yes/No confirmation, then rebuilds the
			// calendar and disables the buttons.
			if (ultraCalendarInfo1.SelectedAppointments.Count != 1)
				return;

            Appointment app = ultraCalendarInfo1.SelectedAppointments[ 0 ];
            if (!IsSinopsis(app))
                return;

			Int64 sinopsisID = GetSinopsisID ( app );
			if( MessageBox.Show(  "Želite li doista izbrisati odabrani sinopsis?", "Brisanje odabranog sinopsisa", MessageBoxButtons.YesNo , MessageBoxIcon.Question ) == DialogResult.Yes ) {
				DeleteSinopsis(sinopsisID);
				RefreshCalendar();
				DisableSinopsisGumbi();
			}
		}

		private void ultraDayView1_Click(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Manages enables/disables sinopsis buttons for next action in left menu.
		/// </summary>
		private void UpdateSinopsisGumbi()
		{
            // Only a single selection changes button states. With zero or several selected, the
            // buttons keep whatever state they had.
            if (ultraCalendarInfo1.SelectedAppointments.Count == 1)
		    {
                Appointment frmSelApp = ultraCalendarInfo1.SelectedAppointments[0];
                // Delete and modify depend on the user's own-or-all rights. Print is enabled for
                // any selected sinopsis.
                if ((frmSelApp.Appearance == this.FromType(AppType.sinopsisNew)) ||
                    (frmSelApp.Appearance == this.FromType(AppType.sinopsisPast)))
                {
                    if (FSystem.Context.Authorization.DeleteSinopsis == true || FSystem.Context.Authorization.DeleteAllSinopsis == true)
                        this.commands.Groups["grpPlaniranje"].Items["buttSinopsisDelete"].Enabled = true;
                    else
                        this.commands.Groups["grpPlaniranje"].Items["buttSinopsisDelete"].Enabled = false;

                    if (FSystem.Context.Authorization.ModifySinopsis == true || FSystem.Context.Authorization.ModifyAllSinopsis == true)
                        this.commands.Groups["grpPlaniranje"].Items["buttSinopsisModify"].Enabled = true;
                    else
                        this.commands.Groups["grpPlaniranje"].Items["buttSinopsisModify"].Enabled = false;

                    this.commands.Groups["grpPlaniranje"].Items["buttSinopsisPrint"].Enabled = true;
                }
                else
                {
                    this.commands.Groups["grpPlaniranje"].Items["buttSinopsisDelete"].Enabled = false;
                    this.commands.Groups["grpPlaniranje"].Items["buttSinopsisModify"].Enabled = false;
                    this.commands.Groups["grpPlaniranje"].Items["buttSinopsisPrint"].Enabled = false;
                }

                // Create is enabled only for a show that has no sinopsis yet and a user holding
                // AddSinopsis. Any other kind disables it.
                if (frmSelApp.Appearance == this.FromType(AppType.showNew))
                {
                    if (FSystem.Context.Authorization.AddSinopsis == true)
                        this.commands.Groups["grpPlaniranje"].Items["buttSinopsisAdd"].Enabled = true;
                    else
                        this.commands.Groups["grpPlaniranje"].Items["buttSinopsisAdd"].Enabled = false;
                }
                else
                {
                    this.commands.Groups["grpPlaniranje"].Items["buttSinopsisAdd"].Enabled = false;
                }
			}
		}

		/// <summary>
		/// Events for change of appointments selection.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ultraCalendarInfo1_AfterSelectedAppointmentsChange(object sender, System.EventArgs e)
		{
			// Fires for every selection change, including the clear and add done on right-click,
			// so the buttons always follow the current selection.
			this.UpdateSinopsisGumbi();
		}

		/// <summary>
		/// The context menu's create item runs the same path as the explorer-bar create button.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.AddSinopsis();
		}

		/// <summary>
		/// Context-menu edit. Its steps are the same as buttSinopsisModify_Click: one sinopsis
		/// selected, no editor open, load data, then show non-modally.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			if (ultraCalendarInfo1.SelectedAppointments.Count != 1)
				return;

            Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
            if (!IsSinopsis(app))
                return;

			// modals lebovski
			if( this.fSinopsis != null )
			{
				System.Windows.Forms.MessageBox.Show(this, "Već imate otvoren prozor sinopsis.", "Greska", MessageBoxButtons.OK, MessageBoxIcon.Information);			
				return;
			}

			// submit cursor as hourglass
			Cursor = Cursors.WaitCursor;

			// We instance our master sinopsis db editing form here
            this.fSinopsis = new frmSinopsis(GetSinopsisID(app), frmSinopsis.FormType.Update);

			// gimme start and stop time
			this.fSinopsis.Pocetak = app.StartDateTime;
			this.fSinopsis.Zavrsetak = app.EndDateTime;

			if( ! this.fSinopsis.GetSinopsisRelatedData() )
			{
				MessageBox.Show( "Pogreska prilikom učitavanja podataka potrebnih za definiranje/mijenjanje sinopsisa. Pokušajte ponovno.", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Information);			
				this.frmSinopsis_OnClosed();
				Cursor = Cursors.Default;
				return;
			}
			this.fSinopsis.OnUpdateChanges += new frmSinopsis.UpdateChanges(this.frmSinopsis_OnUpdateChanges);
			this.fSinopsis.OnClosed += new frmSinopsis.Closed(this.frmSinopsis_OnClosed);
			this.fSinopsis.Show();				

			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Events for update changes in sinopsis form.
		/// </summary>
		/// <param name="updatedb">if set to <c>true</c> [updatedb].</param>
		private void frmSinopsis_OnUpdateChanges( bool updatedb )
		{			
			// Callback from the editor. When updatedb is true, it saves first, because
			// UpdateDatabase is called on the editor that is disposed right after, then rebuilds
			// the calendar. In both cases the editor is disposed and the field cleared, which
			// re-enables opening another one.
			if( updatedb )
			{
				this.fSinopsis.UpdateDatabase();
				this.RefreshCalendar();
				this.DisableSinopsisGumbi();				
			}

			this.fSinopsis.Dispose();
			this.fSinopsis = null;
		}

		/// <summary>
		/// Events for frmSinopsis on closed error.
		/// </summary>
		private void frmSinopsis_OnClosed()
		{
			// Disposes and forgets the editor without saving. Also called directly when
			// GetSinopsisRelatedData fails, before the editor was ever shown.
			this.fSinopsis.Dispose();
			this.fSinopsis = null;
		}

        /// <summary>
        /// Context-menu delete. It mirrors buttSinopsisDelete_Click: checks kind, confirms,
        /// deletes, refreshes and disables the buttons.
        /// </summary>
        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            if (ultraCalendarInfo1.SelectedAppointments.Count != 1)
                return;

            Appointment app = ultraCalendarInfo1.SelectedAppointments[0];
            if (!IsSinopsis(app))
                return;

            Int64 sinopsisID = GetSinopsisID(app);
            if (MessageBox.Show("Želite li doista izbrisati odabrani sinopsis?", "Brisanje odabranog sinopsisa", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DeleteSinopsis(sinopsisID);
                this.RefreshCalendar();
                DisableSinopsisGumbi();
            }   
        }

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// Edits the term plan item behind a show without a sinopsis. The tag "12;34" gives
		/// TermPlanStavkaID 12 and EmisijaID 34 for frmTerminski. Only an OK result saves and
		/// refreshes.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			if (ultraCalendarInfo1.SelectedAppointments.Count != 1)
				return;

            Appointment app = ultraCalendarInfo1.SelectedAppointments[ 0 ];
            if ( FromApp ( app ) != AppType.showNew )
                return;

            // get the elements of the tag [terminskiplanid;emisijaid]
            string tagVal = ( string ) app.Tag;
            char[] delimiterChars = { ';' };
            string[] idparts = tagVal.Split( delimiterChars, 2 );

			Int64 imIdTp = int.Parse(  idparts[ 0 ] );
			Int64 imIdE = int.Parse( idparts[ 1 ] );
			frmTerminski fTerm = new frmTerminski(imIdTp, imIdE);
			
			fTerm.Owner = this;
			if( fTerm.ShowDialog() == DialogResult.OK )
			{
				fTerm.UpdateDatabase();
				this.RefreshCalendar();
			}
		}

		/// <summary>
		/// Removes the selected show's term plan item. Only Yes deletes; both No and Cancel leave
		/// it.
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			if (ultraCalendarInfo1.SelectedAppointments.Count != 1)
				return;

			Appointment app = ultraCalendarInfo1.SelectedAppointments[ 0 ];
            if ( FromApp ( app ) != AppType.showNew )
                return;

		    // get the first element of the tag [terminskiplanid;emisijaid]
			string tagVal = ( string ) app.Tag;
			char[] delimiterChars = { ';' };
			string[] idparts = tagVal.Split( delimiterChars, 2 );
			
			Int64 imIdTp = int.Parse(  idparts[ 0 ] );
						
			if (MessageBox.Show( "Želite li doista izbrisati odabrani terminski plan za emisiju? (Brisanjem terminskog plana bit će pobrisani svi rasporedi i izrađeni sinopsisi)", 
                "Brisanje odabrane emisije", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question ) == DialogResult.Yes)
			{
				this.DeleteShow ( imIdTp );
			    this.RefreshCalendar();
                this.DisableSinopsisGumbi();
			}
		}
		/// <summary>
		/// Loads the sinopsis.
		/// </summary>
		/// <param name="SinopsisID">The ID of the sinopsis.</param>
		/// <returns></returns>
		private dsSinopsis LoadSinopsis (int SinopsisID) 
		{
			// Loads the master and detail rows for one sinopsis into a dsSinopsis for the report.
			// Each detail row's PocetnoVrijeme is recomputed from the master start.
			dsSinopsis ds = new dsSinopsis ();

			OleDbDataAdapter da = new OleDbDataAdapter ("SELECT * FROM rptSinopsisMaster WHERE SinopsisID = ?", FSystem.Context.FireOPS_Database);
			da.SelectCommand.Parameters.AddWithValue ("SinopsisID", SinopsisID);
			da.Fill (ds, "rptSinopsisMaster");
			da.Dispose ();
			da = new OleDbDataAdapter ("SELECT * FROM rptSinopsisDetail WHERE SinopsisID = ?", FSystem.Context.FireOPS_Database);
			da.SelectCommand.Parameters.AddWithValue ("SinopsisID", SinopsisID);
			da.Fill (ds, "rptSinopsisDetail");
			da.Dispose ();

			DateTime cumtime;
			cumtime = new DateTime ();
			// Indexing row 0 throws if the query returned no master row.
			cumtime = ds.rptSinopsisMaster[0].PocetnoVrijeme;
			// Running start times follow the order rows came back in, since the query has no ORDER
			// BY. For master start 20:00:00 and durations 180 and 240 seconds, rows get 20:00:00
			// and 20:03:00, and a third row would get 20:07:00.
			foreach (dsSinopsis.rptSinopsisDetailRow dr in ds.rptSinopsisDetail.Rows) {
				dr.PocetnoVrijeme = cumtime;
				cumtime = cumtime.AddSeconds (dr.DuzinaSec);
			}

		    return ds;
		}
		/// <summary>
		/// SinoBttons the psis print_ click.
		/// </summary>
		private void buttPrintSinopsis_Click() 
		{
			// Prints the single selected sinopsis: loads its data, binds it to the Sinopsis
			// report, shows the viewer modally, then disposes all three once the viewer closes.
			if (this.ultraCalendarInfo1.SelectedAppointments.Count == 1) 
			{
                Appointment app = ultraCalendarInfo1.SelectedAppointments[ 0 ];
                if ((FromApp( app ) == AppType.sinopsisNew) ||
				    (FromApp( app ) == AppType.sinopsisPast)) 
				{

					Int64 sinopsisID = GetSinopsisID (app);

					// The id is narrowed to int because LoadSinopsis takes an int parameter.
					dsSinopsis ds = this.LoadSinopsis( (int) sinopsisID );

					Sinopsis rep = new Sinopsis ();
					rep.SetDataSource ( ds );
			
					frmReportViewer fsin = new frmReportViewer ();
					fsin.Report = rep;
					fsin.ShowDialog (this);

					ds.Dispose ();
					rep.Dispose ();
					fsin.Dispose ();
				}
			}
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			this.buttPrintSinopsis_Click ();
		}

		/// <summary>
		/// Copies the selected sinopsis onto another term of the same show and, if asked, opens the
		/// copy for editing.
		/// </summary>
		private void cmdSinopsisCopy_Click(object sender, System.EventArgs e)
		{
		    if ( ultraCalendarInfo1.SelectedAppointments.Count != 1 )
            {
                // With any count other than one, Trace reports an assertion failure and the method
                // returns without copying.
                Trace.Assert(false, "nije bio samo jedan selektiran, nisam ni trebao tu uletit");
                return;
            }

            Appointment app = ultraCalendarInfo1.SelectedAppointments[ 0 ];
            long sinopsisID = GetSinopsisID ( app );
            Sinopsisi sinibaza = new Sinopsisi( FSystem.Context.FireOPS_Database );
            // The show id is passed to the term picker below, which receives the database
            // connection too.
            long emisijaID = sinibaza.EmisijaIDFromSinopsisID( sinopsisID );

            frmIzborTermina frTermSelect = new frmIzborTermina( );
            frTermSelect.EmisijaID = emisijaID;
            frTermSelect.Connection = FSystem.Context.FireOPS_Database;
            DialogResult druser = frTermSelect.ShowDialog( );

            // Cancel, or a closed picker with nothing chosen, ends here without changes.
            if ( druser != DialogResult.OK )
                return;

            if ( frTermSelect.GetSelected() == null )
                return;

            long newSinopsisID;
            try
            {
                // Copies onto the chosen term plan item for the date part of its start, recorded
                // under the current user. Any exception is shown with its message and nothing else
                // happens.
                newSinopsisID = sinibaza.KopirajSinopsis( sinopsisID, frTermSelect.GetSelected().TermPlanStavkaID, frTermSelect.GetSelected().StartTime.Date, FSystem.Context.User.UserID );
            }
            catch( Exception ex )
            {
                MessageBox.Show(ex.Message, "Kopiranje nije uspjelo");
                return;
            }

            if ( frTermSelect.OtvoriSinopsis )
            {
                // This local variable shadows the field. The modal editor here is not tracked by
                // fSinopsis and does not block or get blocked by the non-modal one.
                frmSinopsis fSinopsis = new frmSinopsis( newSinopsisID, frmSinopsis.FormType.Update );
                fSinopsis.Owner = this;
                fSinopsis.Pocetak = frTermSelect.GetSelected().StartTime;
                fSinopsis.Zavrsetak = frTermSelect.GetSelected().StopTime;
                if ( ! fSinopsis.GetSinopsisRelatedData() )
                {
                    MessageBox.Show( "Pogreška prilikom učitavanja podataka potrebnih za definiranje/mijenjanje sinopsisa. Pokušajte ponovno.", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Information);			
                    // The copy already exists at this point. Returning here skips the refresh, so
                    // the copy appears at the next refresh.
                    return;
                }
                if ( fSinopsis.ShowDialog() == DialogResult.OK )
                    fSinopsis.UpdateDatabase();
            }
            // Runs whether or not the copy was opened, so the new sinopsis shows up in the
            // calendar.
            this.RefreshCalendar();
            DisableSinopsisGumbi();
            return;
		}

		/// <summary>
		/// Buttons the sinopsis add_ click handler. "Novi sinopsis" button.
		/// </summary>
		private void buttSinopsisAdd_Click() 
		{
			AddSinopsis();
		}

		private void buttShowView_Click () {
			frmPregledEmisija fEmisije = new frmPregledEmisija ();
			fEmisije.Owner = this;
			fEmisije.ShowDialog();
		}

		/// <summary>
		/// Creates a new term plan. Only an OK result saves it and rebuilds the calendar.
		/// </summary>
		private void buttTermplanAdd_Click () {
			frmTerminski fNoviTerm = new frmTerminski ();
			fNoviTerm.Owner = this;
			if (fNoviTerm.ShowDialog()==DialogResult.OK) {
				fNoviTerm.UpdateDatabase ();
				this.RefreshCalendar ();
			}
		}

		/// <summary>
		/// Shows the password dialog for the current user. On OK, a false result from
		/// ChangePassword shows a failure message.
		/// </summary>
		private void ChangePassword () 
		{
			frmPromjenaLozinke fPassword = new frmPromjenaLozinke ( frmPromjenaLozinke.FormType.User );
			fPassword.Owner = this;
			fPassword.UserName = FSystem.Context.User.Name;
			if (fPassword.ShowDialog()==DialogResult.OK) {
				if (! FSystem.Context.User.ChangePassword ( fPassword.OldPassword, fPassword.Password ) )
					MessageBox.Show ("Neuspjela promjena lozinke");
			}
		}

		/// <summary>
		/// Edits user rights. On OK, the changes are saved while a progress window is shown.
		/// </summary>
		private void ShowUsers () 
		{
			frmKorisnici fUsers = new frmKorisnici ();
			fUsers.Owner = this;
			if (fUsers.ShowDialog()==DialogResult.OK) 
			{
				frmProgress fProgress = new frmProgress ();
				fProgress.Text = "Ažuriranje izmjena";
				fProgress.Message = "Ažuriram...";
				
				fProgress.Show ();
				fUsers.CurrUsers.Update ();
				fProgress.Hide ();
				// Keys are reloaded before EnableButtons so the buttons reflect the rights just
				// saved.
				FSystem.Context.Authorization.InitKeys ();
				this.EnableButtons ();
			}
		}

		/// <summary>
		/// Buttons the sinopsis reports_ click.
		/// </summary>
		private void ShowSinopsisReports ()
		{
			// Opens the sinopsis report form on the shared database connection.
			IzradeniSinopsisiForm isf = new IzradeniSinopsisiForm( FSystem.Context.FireOPS_Database );
			isf.ShowDialog();
		}

		private void buttViewBlock_Click () {
			frmPregledBlokova fShowBlocks = new frmPregledBlokova ();
			fShowBlocks.Owner = this;
			fShowBlocks.ShowDialog();
		}

		/// <summary>
		/// Defines a new music block. It saves only on OK, and the dialog is disposed in both
		/// cases.
		/// </summary>
		private void buttDefineBlock_Click () {
			frmBlok fDefineBlock = new frmBlok ();
			fDefineBlock.Owner = this; 
			if (fDefineBlock.ShowDialog()==DialogResult.OK) {
				fDefineBlock.UpdateDatabase ();
			}
			fDefineBlock.Dispose ();
		}

		/// <summary>
		/// Defines a new show. It saves on OK, but does not refresh the calendar.
		/// </summary>
		private void buttShowDefine_Click () {
			frmEmisija fShowDef = new frmEmisija ();
			fShowDef.Owner = this;
			if (fShowDef.ShowDialog()==DialogResult.OK) {
				fShowDef.UpdateDatabase ();
			}
		}
		/// <summary>
		/// DayView items [DblClick] Event handler.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ultraDayView1_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click edits a selected sinopsis or creates one for a show without one. The
			// two kinds exclude each other, so at most one branch runs.
			if (this.ultraCalendarInfo1.SelectedAppointments.Count == 1) 
			{
				Appointment app = this.ultraCalendarInfo1.SelectedAppointments[ 0 ];
                if ( this.IsSinopsis( app ) ) 
				{
					this.buttSinopsisModify_Click();
				}
				if ( app.Appearance == this.FromType( AppType.showNew ) ) 
				{
					this.AddSinopsis();
				}
			}
		}

		/// <summary>
		/// Rebuilds the calendar from the database.
		/// </summary>
		private void cmdRefresh_Click(object sender, System.EventArgs e)
		{
			this.RefreshCalendar();
		}

		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Asks an open sinopsis editor to close. If fSinopsis is still set after Close
			// returns, the main window stays open, so it closes only after the editor's callbacks
			// have cleared the field.
			if ( this.fSinopsis != null )
				this.fSinopsis.Close();
			if ( this.fSinopsis != null )
				e.Cancel = true;
		}

		/// <summary>
		/// Opens the playlist export preset to the selected sinopsis's time range and id.
		/// </summary>
		private void cmdSinopsisExport_Click(object sender, System.EventArgs e)
		{
			if (this.ultraCalendarInfo1.SelectedAppointments.Count == 1) 
			{
                Appointment app = ultraCalendarInfo1.SelectedAppointments[ 0 ];
                if ((FromApp( app ) == AppType.sinopsisNew) ||
                    (FromApp( app ) == AppType.sinopsisPast)) 
				{
					frmPlaylist fp = new frmPlaylist ();
					fp.Owner = this;
				    // One second is taken off the end. A 20:00–21:00 appointment exports 20:00:00
				    // to 20:59:59.
				    fp.SetExportDateAndTime( app.StartDateTime, app.EndDateTime - new System.TimeSpan(0, 0, 1), (int)GetSinopsisID( app ) );
					fp.ShowDialog();
				}
			}				
		}

		/// <summary>
		/// Shows the calendar panel and hides the song panel; both occupy the same area.
		/// </summary>
		private void ShowCalendar () {
			this.panelDayView.Visible = true;
			this.panelSongView.Visible = false;
		}
		/// <summary>
		/// Shows the song panel and reloads the saved queries each time, so queries saved since the
		/// last visit appear.
		/// </summary>
		private void ShowSongGrid () 
		{
			this.panelDayView.Visible = false;
			this.panelSongView.Visible = true;
			this.SetAllowedQueries ();			
		}


		/// <summary>
		/// Otvoris the detalje.
		/// </summary>
		private void otvoriDetalje()
		{
			// Opens the details editor for the selected song. A negative index means no selection,
			// and nothing happens.
			int iIndex = _LibrarySearch.GetSelectedSongIndex();
			if( iIndex < 0 )
				return;

			int songID = _LibrarySearch.GetSelectedSongID();

			// Get songinfo of song from database
			BelveTro.XmlIme.SongInfoDbLoader loader = new BelveTro.XmlIme.SongInfoDbLoader();
			loader.DbConnection = FSystem.Context.FireOPS_Database;
			BelveTro.XmlIme.SongInfo currentSong =  loader.LoadByID( songID );

			// Create dialog for editing
			frmDetaljiPjesma frmEdit = new frmDetaljiPjesma(songID, currentSong, true  );

			// show modal dialog
			frmEdit.ShowDialog();
			// Only a saved dialog writes back. The database row is updated first, then the XML
			// file at the path ChangeExtensionToImeXML derives from the song's Filename is
			// rewritten.
			if( frmEdit.GetIsSaved() )
			{
				// Get songinfo object ref from details form
				currentSong = frmEdit.GetSongInfo();
				BelveTro.XmlIme.SongInfoDbSaver dbSaver = new BelveTro.XmlIme.SongInfoDbSaver( false, (int) FSystem.Context.User.UserID, FSystem.Context.User.Name );
				dbSaver.DbConnection = FSystem.Context.FireOPS_Database;
				dbSaver.Update( currentSong );
				BelveTro.XmlIme.SongInfoXmlWriter writer = new BelveTro.XmlIme.SongInfoXmlWriter();
				writer.WriteToFile( currentSong, BelveTro.XmlIme.FileNameManipulation.ChangeExtensionToImeXML( currentSong.Filename ) );
			}

		}

		/// <summary>
		/// Buttons the det_ click for details button.
		/// </summary>
		private void buttDet_Click()
		{
			// Handler for the "buttSongView" item; it opens the song details.
			otvoriDetalje();
		}

		/// <summary>
		/// Atributes the change for attributes editing window.
		/// </summary>
		private void AttrChange() 
		{
			// Opens the base-values editor modally.
			frmBaseValues frmBase = new frmBaseValues ();
			frmBase.ShowDialog();
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			// Plays the song selected in the search results, if any.
			SetPlayerControlFile();
		}

		/// <summary>
		/// Dispatches explorer-bar clicks by item Key. Keys must match those set in
		/// InitializeComponent. Label items and any other keys fall through with no action.
		/// </summary>
		private void commands_ItemClick(object sender, Janus.Windows.ExplorerBar.ItemEventArgs e)
		{
			switch( e.Item.Key )
			{
				case "buttDefineBlock" :
					{
						this.buttDefineBlock_Click();
						break;
					}
				case "buttViewBlock" :
					{
						this.buttViewBlock_Click();
						break;
					}
				case "buttShowDefine" :
					{
						this.buttShowDefine_Click();
						break;
					}
				case "buttShowView" :
					{
						this.buttShowView_Click();
						break;
					}
				case "buttTermplanAdd" :
					{
						this.buttTermplanAdd_Click();
						break;
					}
				case "buttSinopsisAdd" :
					{
						this.buttSinopsisAdd_Click();
						break;
					}
				case "buttSinopsisModify" :
					{
						this.buttSinopsisModify_Click();
						break;
					}
				case "buttSinopsisDelete" :
					{
						this.buttSinopsisDelete_Click();
						break;
					}
				case "buttSinopsisPrint" :
					{
						this.buttPrintSinopsis_Click();
						break;
					}
				case "buttPlayListe" :
					{
						this.buttPlayListe_Click();
						break;
					}

					// trazilica
				case "buttSongView" :
					{
						this.buttDet_Click();
						break;
					}
				case "buttAttrChange" :
					{
						this.AttrChange();
						break;
					}
				case "buttPassword" :
					{
						this.ChangePassword();
						break;
					}
				case "buttUsers" :
				{
					this.ShowUsers();
					break;
				}
				case "buttRoles" :
				{
					new frmGrupe().ShowDialog(this);
					break;
				}
				case "buttIzradaSinopsisa" :
				{
					this.ShowSinopsisReports();
					break;
				}
				case "buttOsnovniPodaci" :
				{
					this.OsnovniPodaci();
					break;
				}				
				case "buttLocalProccessing" :
				{
					this.LocalProccessing();
					break;
				}
				case "buttInsertIntoDatabase" :
				{
					this.InsertIntoDatabase();
					break;
				}
				case "buttMainCategories" :
				{
					this.MainCategories();
					break;
				}
				case "btnSongErrors" :
				{
					this.SongErrors();
					break;
				}
			}
		}

		/// <summary>
		/// Expanding one of the two main groups collapses the other and switches the visible panel:
		/// planning shows the calendar, the song database shows the search grid. Other groups do
		/// not affect the panels.
		/// </summary>
		private void commands_GroupExpanded(object sender, Janus.Windows.ExplorerBar.GroupEventArgs e)
		{
			switch( e.Group.Key )
			{
				case "grpPlaniranje" :
				{
					commands.Groups["grpBaza"].Expanded = false;
					ShowCalendar();
					break;
				}
				case "grpBaza" :
				{
					commands.Groups["grpPlaniranje"].Expanded = false;
					ShowSongGrid();					
					break;
				}
			}
		}



		/// <summary>
		/// Re-entry guard for commands_GroupCollapsed. Expanding the other group runs
		/// commands_GroupExpanded, which collapses this one again and could otherwise raise
		/// GroupCollapsed while the first call is still running.
		/// </summary>
		bool _collapsing = false;
		/// <summary>
		/// Collapsing either main group expands the other, so the view switches instead of leaving
		/// neither group open.
		/// </summary>
		private void commands_GroupCollapsed(object sender, Janus.Windows.ExplorerBar.GroupEventArgs e)
		{
			if( _collapsing == false )
			{
				_collapsing = true;
				switch( e.Group.Key )
				{
					case "grpPlaniranje" :
						{
							commands.Groups["grpBaza"].Expanded = true;
							break;
						}
					case "grpBaza" :
						{
							commands.Groups["grpPlaniranje"].Expanded = true;
							break;
						}
				}

				_collapsing = false;
			}

		}

		/// <summary>
		/// Shift+Alt+K runs four statements directly on the shared connection without a
		/// transaction. KeyPreview is set in InitializeComponent, so the form sees the keys before
		/// the focused control does.
		/// </summary>
		private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//special hotkey
			if( e.KeyCode == Keys.K && e.Shift && e.Alt )			
			{
				// The adapter only holds each command before it is executed; no data is filled or
				// updated through it.
				OleDbDataAdapter m_commAdapter = new OleDbDataAdapter ();
				System.Data.OleDb.OleDbCommand CommandObject = new OleDbCommand (
					"DELETE VALUES.AttributeID FROM [VALUES] WHERE (((VALUES.AttributeID)=9))");
				CommandObject.Connection = FSystem.Context.FireOPS_Database; 
				m_commAdapter.DeleteCommand = CommandObject; 
				m_commAdapter.DeleteCommand.ExecuteNonQuery ();

				CommandObject = new OleDbCommand (
					"DELETE BASE_VALUES.AttributeID FROM BASE_VALUES WHERE (((BASE_VALUES.AttributeID)=9))");
				CommandObject.Connection = FSystem.Context.FireOPS_Database; 
				m_commAdapter.DeleteCommand = CommandObject; 
				m_commAdapter.DeleteCommand.ExecuteNonQuery ();

				// BASE_VALUES is refilled from KATEGORIJA before VALUES is rebuilt, because the
				// next insert joins on BASE_VALUES.TextVal. Two categories with the same Naziv
				// would each match, giving a song two rows.
				CommandObject = new OleDbCommand (
					"INSERT INTO BASE_VALUES ( TextVal, AttributeID ) SELECT KATEGORIJA.Naziv, 9 AS Expr1 FROM KATEGORIJA");
				CommandObject.Connection = FSystem.Context.FireOPS_Database; 
				m_commAdapter.InsertCommand = CommandObject; 
				m_commAdapter.InsertCommand.ExecuteNonQuery ();

				CommandObject = new OleDbCommand (@"INSERT INTO [VALUES] ( PjesmaID, EnumVal, AttributeID )
				SELECT LIBRARY.PjesmaID, BASE_VALUES.BaseValueID, 9 AS Expr1
				FROM (LIBRARY INNER JOIN KATEGORIJA ON LIBRARY.KategorijaID = KATEGORIJA.KategorijaID) 
				INNER JOIN BASE_VALUES ON KATEGORIJA.Naziv = BASE_VALUES.TextVal");
				CommandObject.Connection = FSystem.Context.FireOPS_Database; 
				m_commAdapter.InsertCommand = CommandObject; 
				m_commAdapter.InsertCommand.ExecuteNonQuery ();
				
				MessageBox.Show( "Query se uspješno izvršio!", "Obavijest.", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Marks the key as handled so the focused control does not also receive it.
				e.Handled = true;				
			}
		}
		/// <summary>
		/// Context-menu entry for the same song-details editing as the "buttOsnovniPodaci" button.
		/// </summary>
		private void menuItemOsnovniPodaci_Click(object sender, System.EventArgs e)
		{
			OsnovniPodaci ();
		}
		/// <summary>
		/// Edits the selected song in SongDetailsForm. On OK, it updates the database row and then
		/// rewrites the song's XML file, in the same order as otvoriDetalje.
		/// </summary>
		private void OsnovniPodaci() 
		{
			int iIndex = this._LibrarySearch.GetSelectedSongIndex();
			if( iIndex < 0 )
				return;
			
			int songID = _LibrarySearch.GetSelectedSongID();

			// Get songinfo of song from database
			BelveTro.XmlIme.SongInfoDbLoader loader = new BelveTro.XmlIme.SongInfoDbLoader();
			loader.DbConnection = FSystem.Context.FireOPS_Database;
			BelveTro.XmlIme.SongInfo currentSong =  loader.LoadByID( songID );

			// Create dialog for editing
			SongDetailsForm frmDetails = new SongDetailsForm( currentSong, FSystem.Context.FireOPS_Database, ( int ) FSystem.Context.User.UserID, FSystem.Context.User.Name, true );
			// show modal
			if ( frmDetails.ShowDialog() == DialogResult.OK ) 
			{				
				currentSong = frmDetails.GetSongInfo();
				BelveTro.XmlIme.SongInfoDbSaver dbSaver = new BelveTro.XmlIme.SongInfoDbSaver( false, (int) FSystem.Context.User.UserID, FSystem.Context.User.Name );
				dbSaver.DbConnection = FSystem.Context.FireOPS_Database;
				dbSaver.Update( currentSong );
				BelveTro.XmlIme.SongInfoXmlWriter writer = new BelveTro.XmlIme.SongInfoXmlWriter();
				writer.WriteToFile( currentSong, BelveTro.XmlIme.FileNameManipulation.ChangeExtensionToImeXML( currentSong.Filename ) );
			}
		}
		/// <summary>
		/// Buttons the local proccessing_ click.
		/// </summary>
		private void LocalProccessing() 
		{
			// Opens the local processing form modally.
			ALTALOR.RecAndScan.LocalProccessingForm localForm = new ALTALOR.RecAndScan.LocalProccessingForm();
			localForm.ShowDialog();
		}
		/// <summary>
		/// Buttons the insert into database_ click.
		/// </summary>
		private void InsertIntoDatabase() 
		{
			// Opens the form for adding to the database modally.
			ALTALOR.RecAndScan.InsertIntoDatabaseForm insertIntoDatabase = new ALTALOR.RecAndScan.InsertIntoDatabaseForm();
			insertIntoDatabase.ShowDialog();
		}
		/// <summary>
		/// Buttons the main categories_ click.
		/// </summary>
		private void MainCategories() 
		{
			// Opens the main categories form modally.
			ALTALOR.RecAndScan.MainCategoriesForm mainCategoriesForm = new ALTALOR.RecAndScan.MainCategoriesForm();
			mainCategoriesForm.ShowDialog();
		}
		/// <summary>
		/// Buttons the song errors_ click.
		/// </summary>
		private void SongErrors() 
		{
			// Opens the song error list modally.
			ALTALOR.SongErrorReporting.SongErrorsForm form = new ALTALOR.SongErrorReporting.SongErrorsForm();
			form.ShowDialog();
		}
		private void cmnuZamjeni_Click(object sender, System.EventArgs e)
		{
			// Replaces the audio file of the selected song with a file the user picks, then offers
			// the song details for editing. Nothing happens unless both the picked file and the
			// song's current file exist.
			int songindex = _LibrarySearch.GetSelectedSongIndex();
			if( songindex < 0 )
				return;
			if( openFileDialog.ShowDialog() == DialogResult.OK)
			{

				string fileFrom = openFileDialog.FileName;
				if( File.Exists( fileFrom ) )
				{
					string fileTo = FileNameManipulation.GetFileNameFromSongID( _LibrarySearch.GetSelectedSongID(), FSystem.Context.FireOPS_Database );
					if( File.Exists(fileTo) )
					{
						// The destination is derived from the current file and the picked one by
						// GetPathAndFilenameFromOneAndExtensionFromOtherFilename.
						string newFilePath = FileNameManipulation.GetPathAndFilenameFromOneAndExtensionFromOtherFilename( fileTo, fileFrom );
						//make backup file
						try
						{
							string backupfile = FileNameManipulation.GetBackupName(fileTo);
							// The current file is moved to its backup name first. If that fails,
							// nothing has changed and the method returns.
							File.Move( fileTo, backupfile );
						}
						catch
						{
							MessageBox.Show("Kopiranje datoteke nije uspjelo.\n\rProvjerite imate li potrebna korisnička prava za pristup pjesmama na serveru.","Error",MessageBoxButtons.OK);
							return;
						}
						// The copy overwrites an existing file at the destination. If it fails
						// after the move, the backup stays and the message below is shown.
						try
						{
							//move newfile on proper location
							File.Copy( fileFrom, newFilePath, true );
						}
						catch
						{
							MessageBox.Show("Kopiranje datoteke nije uspjelo.\n\rProvjerite imate li potrebna korisnička prava za pristup pjesmama na serveru.","Error",MessageBoxButtons.OK);
							return;
						}
						//start detail form
						BelveTro.XmlIme.SongInfoDbLoader loader = new BelveTro.XmlIme.SongInfoDbLoader();
						loader.DbConnection = FSystem.Context.FireOPS_Database;
						BelveTro.XmlIme.SongInfo currentSong =  loader.LoadByID( _LibrarySearch.GetSelectedSongID() );

						// Create dialog for editing
						SongDetailsForm frmDetails = new SongDetailsForm( currentSong, FSystem.Context.FireOPS_Database, ( int ) FSystem.Context.User.UserID, FSystem.Context.User.Name, true );
						// show modal
						if ( frmDetails.ShowDialog() == DialogResult.OK ) 
						{				
							currentSong = frmDetails.GetSongInfo();
							BelveTro.XmlIme.SongInfoDbSaver dbSaver = new BelveTro.XmlIme.SongInfoDbSaver( false, (int) FSystem.Context.User.UserID, FSystem.Context.User.Name );
							dbSaver.DbConnection = FSystem.Context.FireOPS_Database;
							dbSaver.Update( currentSong );
							BelveTro.XmlIme.SongInfoXmlWriter writer = new BelveTro.XmlIme.SongInfoXmlWriter();
							writer.WriteToFile( currentSong, BelveTro.XmlIme.FileNameManipulation.ChangeExtensionToImeXML( currentSong.Filename ) );
						}
					}
				}
			}
			return;
		}

		private void MultiCategory_Click(object sender, System.EventArgs e)
		{
			MultiCategoryWizard.MultiCategoryWizardForm multiCategoryForm;
				
			
			// Passes the search panel's list of selected ids to the wizard, with no check for an
			// empty selection.
			multiCategoryForm= new MultiCategoryWizard.MultiCategoryWizardForm( FSystem.Context.FireOPS_Database, this._LibrarySearch.GetSelectedIDList() );			
			multiCategoryForm.ShowDialog();
		}
	}

}
