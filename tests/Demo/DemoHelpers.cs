using System;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using BelveTroDemo;
using Tests.Data;

namespace Tests.Demo
{
	/// <summary>
	/// An install folder laid out as the demo setup copies it before its installer runs: the
	/// database (made from the shipped schema, holding the demo's song in the library folder
	/// DEMO and a programme list on 30 Oct 2005 at 01:00), FireOpsII, OnAir\Lists,
	/// OnAir\Jingles, OnAir\Log and, with the demo's songs, Audio. Dispose removes it.
	/// </summary>
	internal class DemoFolder : IDisposable
	{
		public readonly string Folder;

		public DemoFolder(bool audio)
		{
			Folder = Path.Combine(Path.GetTempPath(), "belvetro-demo " + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(Folder, "Database"));
			Directory.CreateDirectory(Path.Combine(Folder, "FireOpsII"));
			Directory.CreateDirectory(Path.Combine(Folder, "OnAir", "Lists"));
			Directory.CreateDirectory(Path.Combine(Folder, "OnAir", "Jingles"));
			Directory.CreateDirectory(Path.Combine(Folder, "OnAir", "Log"));
			if (audio)
				Directory.CreateDirectory(Path.Combine(Folder, "Audio"));

			using (TestDatabase db = new TestDatabase())
			{
				db.Execute("INSERT INTO KATEGORIJA (KategorijaID, Naziv) VALUES (?, ?)", 1, "Pop");
				db.Execute("INSERT INTO LIBRARY (PjesmaID, Naziv, Autor, KategorijaID, Duzina, DuzinaMsec, ServerPath, Directory, FileName, Pocetak, Zavrsetak, StartCue, EndCue) VALUES (1, ?, ?, 1, 200, 0, ?, 'DEMO', 'song1', 5.0, 'F', 0.5, 199.5)",
					"Demo pjesma", "Demo izvodjac", @"C:\Demo");
				db.Execute("INSERT INTO LIBRARY (PjesmaID, Naziv, Autor, KategorijaID, Duzina, DuzinaMsec, ServerPath, Directory, FileName, Pocetak, Zavrsetak, StartCue, EndCue) VALUES (2, ?, ?, 1, 100, 0, ?, 'OTHER', 'song2', 0, 'F', 0, 100)",
					"Druga", "Netko", @"C:\Other");
				db.Execute("INSERT INTO EMISIJE (NazivEmisije, OpisEmisije, VlasnikID) VALUES (?, ?, 1)", "Noc", "Demo");
				db.Execute("INSERT INTO TERMINSKI_PLAN (EmisijaID, VlasnikID, PocetniDatum, ZavrsniDatum, PocetnoVrijeme, ZavrsnoVrijeme, Ne) VALUES (1, 1, ?, ?, ?, ?, 1)",
					new DateTime(2005, 10, 30), new DateTime(2005, 10, 30), new DateTime(2002, 1, 1, 1, 0, 0), new DateTime(2002, 1, 1, 2, 0, 0));
				db.Execute("INSERT INTO SINOPSIS (VlasnikID, TermPlanID, Datum, BrojPjesamauSin, ZauzetoVremena) VALUES (1, 1, ?, 1, '00:03:20')", new DateTime(2005, 10, 30));
				db.Execute("INSERT INTO STAVKA_SINOPSIS (SinopsisID, BlokID, PlayItemID) VALUES (1, 0, 1)");
				// A copy of the whole database at the place the installer expects it.
				db.Execute("VACUUM INTO ?", Database);
			}
		}

		public string Database
		{
			get { return Path.Combine(Folder, "Database", "BelveTro.mdb"); }
		}

		/// <summary>
		/// A value read from the install folder's database.
		/// </summary>
		public object Scalar(string sql, params object[] values)
		{
			OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Database);
			connection.Open();
			try
			{
				OleDbCommand command = new OleDbCommand(sql, connection);
				foreach (object value in values)
					command.Parameters.AddWithValue("?", value);
				return command.ExecuteScalar();
			}
			finally
			{
				connection.Close();
			}
		}

		/// <summary>
		/// The installer as the host starts it: its Context names the installer assembly in
		/// the install folder.
		/// </summary>
		public DemoInstall Host()
		{
			DemoInstall installer = new DemoInstall();
			installer.Context = new System.Configuration.Install.InstallContext();
			installer.Context.Parameters["assemblypath"] = Path.Combine(Folder, "ALTALOR.exe");
			return installer;
		}

		/// <summary>
		/// A FireScan.exe in the install folder that writes the arguments it got, one a line,
		/// to FireScan.args beside it.
		/// </summary>
		public string PutFireScan()
		{
			string program = Path.Combine(Folder, "FireScan.exe");
			File.WriteAllText(program, "#!/bin/sh\nfor a in \"$@\"; do echo \"$a\"; done > \"$(dirname \"$0\")/FireScan.args\"\n");
			Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();
			return Path.Combine(Folder, "FireScan.args");
		}

		public void Dispose()
		{
			Directory.Delete(Folder, true);
		}
	}
}
