/*
 * Checks the song rules against a throwaway database and generated files, each database test in
 * its own disposed AppDatabase. File names are split by FileNameParser and the attribute search
 * panel turns a parameter string into SQL that is run for real. Generated MPEG files are read back
 * through the ID3 reader, and SongInfoDbSaver is checked for what it leaves in the database. The
 * details form and the BPM tapper are driven through the Gui helpers, which answer dialogs and
 * record their texts.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using BelveTro.SongInfoForm;
using BelveTro.UI;
using BelveTro.XmlIme;
using Tests.Data;
using Xunit;

namespace Tests.Songs
{
	/// <summary>
	/// The rules the song jobs rest on: file name parsing, the attribute search SQL, reading
	/// MPEG files, saving a song's details and the details form's check for unsaved changes.
	/// </summary>
	public class SongRulesTests
	{
		[Fact]
		public void FileNamesAreSplitIntoTheirParts()
		{
			// Traced for the full name: "(07)" gives track 7, "[Best of]" the album, the text up
			// to " - " the artist, up to "#" the title, "#123" the ID and ", 1999" the year.
			FileNameParser full = new FileNameParser("/glazba/(07) [Best of] Neki Izvodjac - Neka Pjesma #123, 1999.mp3");
			FileNameParser plain = new FileNameParser("Izvodjac - Pjesma #5, 2001.mp3");
			FileNameParser track = new FileNameParser("(3) Izvodjac - Pjesma #5, 2001.mp3");

			Assert.Equal(new object[] { 7, "Best of", "Neki Izvodjac", "Neka Pjesma", "123", 1999 },
				new object[] { full.TrackNo, full.Album, full.Artist, full.Title, full.ID, full.Year });
			// Without a track number, the artist keeps its first letter.
			Assert.Equal(new object[] { 0, "", "Izvodjac", "Pjesma", "5", 2001 },
				new object[] { plain.TrackNo, plain.Album, plain.Artist, plain.Title, plain.ID, plain.Year });
			// Without an album, the artist starts after the track.
			Assert.Equal(new object[] { 3, "Izvodjac" }, new object[] { track.TrackNo, track.Artist });
		}

		/// <summary>
		/// Database is set before SearchParameters is assigned, as every test here does, so the
		/// panel has a connection when it builds its attribute controls.
		/// </summary>
		private static AttribSearch SearchPanel(AppDatabase d)
		{
			AttribSearch search = new AttribSearch();
			search.Database = d.Connection;
			return search;
		}

		/// <summary>
		/// The appended ORDER BY gives the ids in ascending order, so the boxed ints compare
		/// directly with an object array.
		/// </summary>
		private static ArrayList Ids(AppDatabase d, string sql)
		{
			ArrayList ids = new ArrayList();
			OleDbDataReader r = new OleDbCommand(sql + " ORDER BY LIBRARY.PjesmaID", d.Connection).ExecuteReader();
			while (r.Read())
				ids.Add(r.GetInt32(r.GetOrdinal("PjesmaID")));
			r.Close();
			return ids;
		}

		[Fact]
		public void AttributeSearchJoinsEachChosenAttributeAndFindsItsSongs()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				int rock = d.AddCategory(2, "Rock");
				int da = d.AddValue(4, "Da");
				int ne = d.AddValue(4, "Ne");
				d.AddSongWithFile(1, "Prva", "A", 1, pop);
				d.AddSongWithFile(2, "Druga", "B", 1, pop);
				d.AddSongWithFile(3, "Treca", "C", 1, pop);
				d.AddSongWithFile(4, "Cetvrta", "D", 2, rock);
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (2, 9, ?)", rock);
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (3, 9, ?)", rock);
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (1, 4, ?)", ne);
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (2, 4, ?)", da);
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (3, 4, ?)", ne);
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, IntVal) VALUES (1, 1, 100)");
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, IntVal) VALUES (3, 1, 130)");
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, IntVal) VALUES (4, 1, 140)");
				// Only song 3 matches the first search: song 2 has Da on attribute 4, song 4 has
				// no attribute 4 row and so falls out of the inner join, and song 1 has no Rock
				// row added here.
				AttribSearch search = SearchPanel(d);

				// Pop and Rock both (@), Govor none of Da (!), tempo from 90 to 130.
				search.SearchParameters = "9:@" + pop + "," + rock + ";4:!" + da + ";1:90,130";

				// The getter gives back the assigned string, so the panel's controls hold every
				// part of it.
				Assert.Equal("9:@" + pop + "," + rock + ";4:!" + da + ";1:90,130", search.SearchParameters);
				// Each value under @ gets its own alias, VALUES9_ followed by the value id, so a
				// song must match both. The ! filter becomes Not In, and the range becomes a >=
				// and a <= test, with the joins nested one per alias.
				Assert.Equal("SELECT DISTINCT LIBRARY.PjesmaID  FROM ((((LIBRARY  INNER JOIN [VALUES] AS VALUES9_" + pop + " ON Library.PjesmaID=VALUES9_" + pop + ".PjesmaID)"
					+ " INNER JOIN [VALUES] AS VALUES9_" + rock + " ON Library.PjesmaID=VALUES9_" + rock + ".PjesmaID)"
					+ " INNER JOIN [VALUES] AS VALUES4 ON Library.PjesmaID=VALUES4.PjesmaID)"
					+ " INNER JOIN [VALUES] AS VALUES1 ON Library.PjesmaID=VALUES1.PjesmaID)"
					+ " WHERE ((VALUES9_" + pop + ".AttributeID)=9) AND ((VALUES9_" + pop + ".EnumVal)=" + pop + ")"
					+ " AND ((VALUES9_" + rock + ".AttributeID)=9) AND ((VALUES9_" + rock + ".EnumVal)=" + rock + ")"
					+ " AND ((VALUES4.AttributeID)=4) AND ((VALUES4.EnumVal) Not In (" + da + "))"
					+ " AND ((VALUES1.AttributeID)=1) AND ((VALUES1.IntVal)>=90) AND ((VALUES1.IntVal)<=130)",
					search.QueryStringIDOnly);
				Assert.Equal(new object[] { 3 }, Ids(d, search.QueryStringIDOnly).ToArray());
				// QueryString must find the same songs as the id-only query.
				Assert.Equal(new object[] { 3 }, Ids(d, search.QueryString).ToArray());

				// Any of Pop or Rock, a tempo of at least 120.
				search.SearchParameters = "9:" + pop + "," + rock + ";1:120,";
				Assert.Equal(new object[] { 3, 4 }, Ids(d, search.QueryString).ToArray());
			}
		}

		[Fact]
		public void AttributeSearchRefusesAValueThatIsNoNumber()
		{
			using (AppDatabase d = new AppDatabase())
			{
				d.AddValue(4, "Da");
				AttribSearch search = SearchPanel(d);
				search.SearchParameters = "1:90,130";
				// The range control for attribute 1 is named "attrib1"; its txtMax box is
				// overwritten after the parameters were applied.
				NumericRangeAS tempo = Gui.Find<NumericRangeAS>(search, "attrib1");
				Gui.Find<TextBox>(tempo, "txtMax").Text = "130 OR 1=1";

				// Reading QueryString must throw while parsing the text, so the non-numeric value
				// never reaches SQL.
				Assert.Throws<FormatException>(delegate { string sql = search.QueryString; });
			}
		}

		[Fact]
		public void Id3ReaderReadsTheStreamAndTheId3v1Tag()
		{
			// A unique folder keeps runs apart, and the finally block removes it even when an
			// assert fails.
			string dir = Path.Combine(Path.GetTempPath(), "id3-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				string cbr = Path.Combine(dir, "cbr.mp3");
				string vbr = Path.Combine(dir, "vbr.mp3");
				// 383 frames of 1152 samples at 44100 Hz: 10.005 s.
				SongFiles.WriteMp3(cbr, 383, false, new string[] { "Naslov", "Izvodjac", "Album", "1999", "7" });
				// A null tag list writes no ID3v1 tag, as HasID3v1 confirms below.
				SongFiles.WriteMp3(vbr, 383, true, null);

				FireMP3Tools.FireID3TagReader c = new FireMP3Tools.FireID3TagReader(cbr);
				FireMP3Tools.FireID3TagReader v = new FireMP3Tools.FireID3TagReader(vbr);

				Assert.False(c.GetIsVBREncoded());
				Assert.Equal("44100 Hz", c.GetFrequency());
				Assert.Equal("Joint stereo", c.GetChannelMode());
				Assert.Equal("128 kbps", c.GetBitrate());
				// A constant bitrate length comes from the size: 383 * 417 bytes at 128 kbps.
				Assert.Equal(9982, c.GetLengthInMSec());
				Assert.True(c.HasID3v1());
				Assert.Equal(new object[] { "Naslov", "Izvodjac", "Album", 1999, 7 },
					new object[] { c.GetID3v1SongName(), c.GetID3v1ArtistName(), c.GetID3v1AlbumName(), c.GetID3v1Year(), c.GetID3v1TrackNo() });
				Assert.True(v.GetIsVBREncoded());
				// A variable bitrate length comes from the Xing header's frame count.
				Assert.Equal(10005, v.GetLengthInMSec());
				Assert.False(v.HasID3v1());
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void ASongWhoseDetailsCannotAllBeSavedKeepsItsOldDetails()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				d.AddSongWithFile(1, "Prva", "A", 1, pop);
				SongInfo song = SongJobsTests.Load(d, 1);
				song.Title = "Nova";
				// No attribute with this name is added to the database, so Update must throw
				// NoAttributeException.
				SimpleNumericAttribute unknown = new SimpleNumericAttribute();
				unknown.AttributeName = "Nepostojeci";
				unknown.Value = 1;
				song.AttributeValues.Add(unknown);
				SongInfoDbSaver saver = new SongInfoDbSaver(false, d.UserID, d.UserName);
				saver.DbConnection = d.Connection;

				Assert.Throws<NoAttributeException>(delegate { saver.Update(song); });

				// The unchanged title and a single attribute row show that neither the new title
				// nor the unknown attribute was written.
				Assert.Equal("Prva", d.Value("SELECT Naziv FROM LIBRARY WHERE PjesmaID = 1"));
				Assert.Equal(1, d.Scalar("SELECT COUNT(*) FROM [VALUES] WHERE PjesmaID = 1"));
			}
		}

		[Fact]
		public void ASongWithoutAChangeEntryIsUpdated()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				d.AddSongWithFile(1, "Prva", "A", 1, pop);
				SongInfo song = SongJobsTests.Load(d, 1);
				// The loaded song has no change entry; Update must still write the new title.
				Assert.Null(song.ChangeEntry);
				song.Title = "Nova";
				SongInfoDbSaver saver = new SongInfoDbSaver(false, d.UserID, d.UserName);
				saver.DbConnection = d.Connection;

				saver.Update(song);

				Assert.Equal("Nova", d.Value("SELECT Naziv FROM LIBRARY WHERE PjesmaID = 1"));
			}
		}

		[Fact]
		public void ASongWhoseFileIsMissingLeavesTheMixSongsAsTheyAre()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				string mix = d.AddSongWithFile(2, "Druga", "B", 1, pop);
				// The song's file path names a file the test never creates in the music folder.
				d.AddSong(1, "Prva", "A", 1, pop, Path.Combine(d.Music, "nema"), 9, 500);
				// Song 2 is stored as MixSong1, which must survive the failed save.
				d.Execute("INSERT INTO SYSTEM_PARAMETERS (ParamKey, ParamValue) VALUES ('MixSong1', ?)", mix);

				// Every dialog the form raises is answered with OK and its text recorded.
				Dialogs shown = Gui.ShowDialog(new SongDetailsForm(SongJobsTests.Load(d, 1), d.Connection, d.UserID, d.UserName, true), new string[] { "OK" });

				Assert.Contains("Datoteka ne postoji", shown.AllText);
				Assert.Equal(mix, d.Value("SELECT ParamValue FROM SYSTEM_PARAMETERS WHERE ParamKey = 'MixSong1'"));
			}
		}

		[Fact]
		public void ClosingTheBasicDataUnchangedAsksNothing()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				d.AddSongWithFile(1, "Prva", "A", 1, pop);
				// A song without a track number (-1), as the form itself saves it.
				d.Execute("INSERT INTO LIBRARY_EX (PjesmaID, AutorTekstaID, AutorGlazbeID, AranzerID, AlbumID, Godina, TrackNo) VALUES (1, 0, 0, 0, 0, 0, -1)");
				SongDetailsForm f = new SongDetailsForm(SongJobsTests.Load(d, 1), d.Connection, d.UserID, d.UserName, true);

				Dialogs shown = Gui.ShowDialog(f, new string[] { "No" }, delegate
				{
					// Cancel on unchanged data must close the form without asking anything.
					Gui.Click(f, "buttCancel");
					// Answered No, the form stays: it is closed as if saved.
					if (f.Visible)
					{
						// The private field is set so the forced Close does not raise the
						// unsaved-changes question again; renaming the field breaks this line at
						// run time.
						typeof(SongDetailsForm).GetField("isSaved", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(f, true);
						f.Close();
					}
				});

				// An empty list means no question appeared, so the No answer was never used.
				Assert.Empty(shown.Texts);
			}
		}

		[Fact]
		public void TheBpmTapperCountsEachSpaceOnce()
		{
			// Space pressed three times, 100 ms apart, with the focus on the tap button: 600 BPM.
			ALTALOR.BpmForm f = new ALTALOR.BpmForm();
			Gui.Show(f);
			Button tap = Gui.Find<Button>(f, "buttTap");
			tap.Focus();
			for (int i = 0; i < 3; i++)
			{
				// 0x100 and 0x101 are the Win32 key down and key up messages. The key down goes
				// through PreProcessMessage, while the key up reaches the protected WndProc
				// through reflection.
				Message down = Message.Create(tap.Handle, 0x100, (IntPtr)(int)Keys.Space, IntPtr.Zero);
				tap.PreProcessMessage(ref down);
				Message up = Message.Create(tap.Handle, 0x101, (IntPtr)(int)Keys.Space, IntPtr.Zero);
				typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(tap, new object[] { up });
				// DoEvents lets the form handle whatever the tap queued before the next press.
				Application.DoEvents();
				// Sleeping only between presses gives three taps with two 100 ms gaps.
				if (i < 2)
					System.Threading.Thread.Sleep(100);
			}

			// The result should lie near 600, with slack for Sleep and message timing; a press
			// counted twice would shorten the gaps and raise it above the range.
			Assert.InRange(f._vrijeme, 400, 650);
			f.Dispose();
		}
	}
}
