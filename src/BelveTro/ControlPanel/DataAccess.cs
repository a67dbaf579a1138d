/*
 * Holds an OLE DB adapter for a category table and moves settings between typed datasets and their
 * stores. Both constructors run Init, which builds the list of table names that SaveSettings and
 * LoadSettings pass to the registry helper. The same three tables are also written to or read from
 * their own files, with ";" passed as an argument. LoadCategories points the connection at a
 * chosen database file and fills ButtonCategory through the adapter, whose mapping turns
 * KategorijaID into Value and Naziv into Text. FillValues appends fixed text and value pairs to
 * the lookup tables.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace BelveTro.ControlPanel
{
	public class DataAccess : System.ComponentModel.Component
	{
		private System.Data.OleDb.OleDbDataAdapter daKategorije;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Data.OleDb.OleDbConnection dbConn;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Filled once by Init. SaveSettings and LoadSettings hand this same list to the registry
		/// helper and make one file call for each of its three names.
		/// </summary>
		private ArrayList extables;

		public DataAccess(System.ComponentModel.IContainer container)
		{
			// Adding the component to the container means it is disposed when the container is
			// disposed.
			container.Add(this);

			InitializeComponent();
			// Every constructor must run Init, because SaveSettings and LoadSettings pass extables
			// and it would otherwise still be null.
			Init();
		}
		public DataAccess()
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.daKategorije = new System.Data.OleDb.OleDbDataAdapter();
            this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
            this.dbConn = new System.Data.OleDb.OleDbConnection();
            this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
            // 
            // daKategorije
            // 
            this.daKategorije.DeleteCommand = this.oleDbDeleteCommand1;
            this.daKategorije.InsertCommand = this.oleDbInsertCommand1;
            this.daKategorije.SelectCommand = this.oleDbSelectCommand1;
            this.daKategorije.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									new System.Data.Common.DataTableMapping("Table", "ButtonCategory", new System.Data.Common.DataColumnMapping[] {
																																																	  new System.Data.Common.DataColumnMapping("KategorijaID", "Value"),
																																																	  new System.Data.Common.DataColumnMapping("Naziv", "Text")})});
            this.daKategorije.UpdateCommand = this.oleDbUpdateCommand1;
            // 
            // oleDbDeleteCommand1
            // 
            this.oleDbDeleteCommand1.CommandText = "DELETE FROM KATEGORIJA WHERE (KategorijaID = ?) AND (Naziv = ? OR ? IS NULL AND N" +
                "aziv IS NULL)";
            this.oleDbDeleteCommand1.Connection = this.dbConn;
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_KategorijaID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "KategorijaID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_Naziv", System.Data.OleDb.OleDbType.VarWChar, 20, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Naziv", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_Naziv1", System.Data.OleDb.OleDbType.VarWChar, 20, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Naziv", System.Data.DataRowVersion.Original, null));
            // 
            // dbConn
            // 
            this.dbConn.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database L" +
                "ocking Mode=1;Data Source=\"G:\\database\\BelveTro2kALL.mdb\";Jet OLEDB:Engine Type=" +
                "5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=Fa" +
                "lse;persist security info=False;Extended Properties=;Mode=Share Deny None;Jet OL" +
                "EDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'" +
                "t Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Us" +
                "er ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
            // 
            // oleDbInsertCommand1
            // 
            this.oleDbInsertCommand1.CommandText = "INSERT INTO KATEGORIJA(KategorijaID, Naziv) VALUES (?, ?)";
            this.oleDbInsertCommand1.Connection = this.dbConn;
            this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("KategorijaID", System.Data.OleDb.OleDbType.Integer, 0, "KategorijaID"));
            this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Naziv", System.Data.OleDb.OleDbType.VarWChar, 20, "Naziv"));
            // 
            // oleDbSelectCommand1
            // 
            this.oleDbSelectCommand1.CommandText = "SELECT KategorijaID, Naziv FROM KATEGORIJA";
            this.oleDbSelectCommand1.Connection = this.dbConn;
            // 
            // oleDbUpdateCommand1
            // 
            this.oleDbUpdateCommand1.CommandText = @"UPDATE KATEGORIJA SET KategorijaID = ?, Naziv = ? WHERE (KategorijaID = ?) AND (Naziv = ? OR ? IS NULL AND Naziv IS NULL)";
            this.oleDbUpdateCommand1.Connection = this.dbConn;
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("KategorijaID", System.Data.OleDb.OleDbType.Integer, 0, "KategorijaID"));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Naziv", System.Data.OleDb.OleDbType.VarWChar, 20, "Naziv"));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_KategorijaID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "KategorijaID", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_Naziv", System.Data.OleDb.OleDbType.VarWChar, 20, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Naziv", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_Naziv1", System.Data.OleDb.OleDbType.VarWChar, 20, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Naziv", System.Data.DataRowVersion.Original, null));

        }
		#endregion

		private void Init()
		{
			///Ovdje se spremaju svi DataTable objekti koji ne zele u den pospremat u Registry nego u file
			extables = new ArrayList();
			extables.Add("ReplaceDirPairs");
			extables.Add("HistorySongList");
			extables.Add("HistorySpotList");
		}

		public void SaveSettings(dsSettings ds)
		{
			// The registry call runs first, then the three file writes, each to its own file in a
			// fixed order.
			RegistryLoaderSaver.SaveSettingsToRegistry(ds,extables);
			FileLoaderSaver.SaveToFile(ds, "ReplaceDirPairs",";","filesubstitutions.cfg");
			FileLoaderSaver.SaveToFile(ds, "HistorySongList",";","songlist.cfg");
			FileLoaderSaver.SaveToFile(ds, "HistorySpotList",";","spotlist.cfg");
		}

		public bool LoadSettings(dsSettings ds)
		{
			bool ret;
			// Only the registry result is returned. Whatever the three file loads do is not
			// reflected in ret.
			ret = RegistryLoaderSaver.LoadSettingsFromRegistry(ds,extables);
			FileLoaderSaver.LoadFromFile(ds, "ReplaceDirPairs",";","filesubstitutions.cfg");
			FileLoaderSaver.LoadFromFile(ds, "HistorySongList",";","songlist.cfg");
			FileLoaderSaver.LoadFromFile(ds, "HistorySpotList",";","spotlist.cfg");
			return ret;
		}

		public bool LoadCategories(dsValues ds,string dbname)
		{
			// An empty name or a missing file returns false and leaves both ButtonCategory and the
			// connection string as they were.
			if(dbname!="" && File.Exists(dbname))
			{
				// This replaces the designer connection string, so from here on every adapter
				// command runs against the given file.
				dbConn.ConnectionString="Data Source='"+dbname
					+"';Provider='Microsoft.Jet.OLEDB.4.0';persist security info=False;Mode=Share Deny None;User ID=Admin";
				// Clearing first keeps repeated calls from piling up duplicate rows.
				ds.ButtonCategory.Clear();
				dsValues.ButtonCategoryRow bcr;
				bcr = ds.ButtonCategory.NewButtonCategoryRow();
				// The placeholder row with Value 0 is added before Fill, so it sits first in the
				// table, ahead of the rows read from the database.
				bcr.Text="Ne koristi se";
				bcr.Value=0;
				ds.ButtonCategory.Rows.Add(bcr);
				// Through the adapter's table mapping, KategorijaID goes to Value and Naziv goes
				// to Text. Fill opens the closed connection and closes it again when it is done.
				daKategorije.Fill(ds.ButtonCategory);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Rows are appended without clearing any table, so a second call adds every entry a second
		/// time.
		/// </summary>
		public void FillValues(dsValues ds)
		{
			dsValues.ColorsRow cr;
			// Colors get Values 0 to 5 in the order they are added.
			cr = ds.Colors.NewColorsRow();
			cr.Text="Žuta";
			cr.Value=0;
			ds.Colors.Rows.Add(cr);
			cr = ds.Colors.NewColorsRow();
			cr.Text="Crvena";
			cr.Value=1;
			ds.Colors.Rows.Add(cr);
			cr = ds.Colors.NewColorsRow();
			cr.Text="Narančasta";
			cr.Value=2;
			ds.Colors.Rows.Add(cr);
			cr = ds.Colors.NewColorsRow();
			cr.Text="Zelena";
			cr.Value=3;
			ds.Colors.Rows.Add(cr);
			cr = ds.Colors.NewColorsRow();
			cr.Text="Plava";
			cr.Value=4;
			ds.Colors.Rows.Add(cr);
			cr = ds.Colors.NewColorsRow();
			cr.Text="Cijan";
			cr.Value=5;
			ds.Colors.Rows.Add(cr);

			dsValues.BufferSizeRow bs1;
			bs1 = ds.BufferSize.NewBufferSizeRow();
			bs1.Text="16 k";
			// These values are in bytes with k meaning 1024. For example, 16 k gives 16 × 1024 =
			// 16384.
			bs1.Value=16384;
			ds.BufferSize.Rows.Add(bs1);
			bs1 = ds.BufferSize.NewBufferSizeRow();
			bs1.Text="32 k";
			bs1.Value=32768;
			ds.BufferSize.Rows.Add(bs1);
			bs1 = ds.BufferSize.NewBufferSizeRow();
			bs1.Text="64 k";
			bs1.Value=65536;
			ds.BufferSize.Rows.Add(bs1);
			bs1 = ds.BufferSize.NewBufferSizeRow();
			bs1.Text="128 k";
			bs1.Value=131072;
			ds.BufferSize.Rows.Add(bs1);
			bs1 = ds.BufferSize.NewBufferSizeRow();
			bs1.Text="256 k";
			bs1.Value=262144;
			ds.BufferSize.Rows.Add(bs1);

			dsValues.PreloadFileBufferSizeRow preFileSize;
			preFileSize = ds.PreloadFileBufferSize.NewPreloadFileBufferSizeRow();
			preFileSize.Text="512 k";
			// Unlike BufferSize, these use 1000 as the multiplier. "512 k" is 512 × 1000 = 512000,
			// and "1 M" is 1024 × 1000 = 1024000.
			preFileSize.Value=512000;
			ds.PreloadFileBufferSize.Rows.Add(preFileSize);
			preFileSize = ds.PreloadFileBufferSize.NewPreloadFileBufferSizeRow();
			preFileSize.Text="1 M";
			preFileSize.Value=1024000;
			ds.PreloadFileBufferSize.Rows.Add(preFileSize);
			preFileSize = ds.PreloadFileBufferSize.NewPreloadFileBufferSizeRow();
			preFileSize.Text="2 M";
			preFileSize.Value=2048000;
			ds.PreloadFileBufferSize.Rows.Add(preFileSize);
			preFileSize = ds.PreloadFileBufferSize.NewPreloadFileBufferSizeRow();
			preFileSize.Text="4 M";
			preFileSize.Value=4096000;
			ds.PreloadFileBufferSize.Rows.Add(preFileSize);
			preFileSize = ds.PreloadFileBufferSize.NewPreloadFileBufferSizeRow();
			preFileSize.Text="8 M";
			preFileSize.Value=8192000;
			ds.PreloadFileBufferSize.Rows.Add(preFileSize);

			dsValues.PreloadTotalBufferSizeRow preTotalSize;
			preTotalSize = ds.PreloadTotalBufferSize.NewPreloadTotalBufferSizeRow();
			preTotalSize.Text="10 M";
			// The same scheme applies here: "10 M" is 10 × 1024 × 1000 = 10240000.
			preTotalSize.Value=10240000;
			ds.PreloadTotalBufferSize.Rows.Add(preTotalSize);
			preTotalSize = ds.PreloadTotalBufferSize.NewPreloadTotalBufferSizeRow();
			preTotalSize.Text="20 M";
			preTotalSize.Value=20480000;
			ds.PreloadTotalBufferSize.Rows.Add(preTotalSize);
			preTotalSize = ds.PreloadTotalBufferSize.NewPreloadTotalBufferSizeRow();
			preTotalSize.Text="50 M";
			preTotalSize.Value=51200000;
			ds.PreloadTotalBufferSize.Rows.Add(preTotalSize);
			preTotalSize = ds.PreloadTotalBufferSize.NewPreloadTotalBufferSizeRow();
			preTotalSize.Text="100 M";
			preTotalSize.Value=102400000;
			ds.PreloadTotalBufferSize.Rows.Add(preTotalSize);
			preTotalSize = ds.PreloadTotalBufferSize.NewPreloadTotalBufferSizeRow();
			preTotalSize.Text="200 M";
			preTotalSize.Value=204800000;
			ds.PreloadTotalBufferSize.Rows.Add(preTotalSize);

			dsValues.ResampleOutFreqRow resampleHz;
			resampleHz = ds.ResampleOutFreq.NewResampleOutFreqRow();
			resampleHz.Text="32 kHz";
			resampleHz.Value=32000;
			ds.ResampleOutFreq.Rows.Add(resampleHz);
			resampleHz = ds.ResampleOutFreq.NewResampleOutFreqRow();
			resampleHz.Text="44 kHz";
			// The "44 kHz" label stores 44100, not 44000.
			resampleHz.Value=44100;
			ds.ResampleOutFreq.Rows.Add(resampleHz);

			dsValues.ButtonTypeRow btncf;
			// ButtonType values run from 0 to 3 in the order they are added.
			btncf = ds.ButtonType.NewButtonTypeRow();
			btncf.Text="Ne radi nista";
			btncf.Value=0;
			ds.ButtonType.Rows.Add(btncf);
			btncf = ds.ButtonType.NewButtonTypeRow();
			btncf.Text="Otvara FireLib";
			btncf.Value=1;
			ds.ButtonType.Rows.Add(btncf);
			btncf = ds.ButtonType.NewButtonTypeRow();
			btncf.Text="Direktni pristup disku";
			btncf.Value=2;
			ds.ButtonType.Rows.Add(btncf);
			btncf = ds.ButtonType.NewButtonTypeRow();
			btncf.Text="Otvara FireExplorer";
			btncf.Value=3;
			ds.ButtonType.Rows.Add(btncf);
		
			dsValues.ButtonPicRow bpic;
			// ButtonPic values run from 0 to 5 in the order they are added.
			bpic = ds.ButtonPic.NewButtonPicRow();
			bpic.Text="Blank";
			bpic.Value=0;
			ds.ButtonPic.Rows.Add(bpic);
			bpic = ds.ButtonPic.NewButtonPicRow();
			bpic.Text="Disk";
			bpic.Value=1;
			ds.ButtonPic.Rows.Add(bpic);
			bpic = ds.ButtonPic.NewButtonPicRow();
			bpic.Text="Pjesme";
			bpic.Value=2;
			ds.ButtonPic.Rows.Add(bpic);
			bpic = ds.ButtonPic.NewButtonPicRow();
			bpic.Text="Jinglovi";
			bpic.Value=3;
			ds.ButtonPic.Rows.Add(bpic);
			bpic = ds.ButtonPic.NewButtonPicRow();
			bpic.Text="Vijesti";
			bpic.Value=4;
			ds.ButtonPic.Rows.Add(bpic);
			bpic = ds.ButtonPic.NewButtonPicRow();
			bpic.Text="Reklame";
			bpic.Value=5;
			ds.ButtonPic.Rows.Add(bpic);

		}
	}
}
