/*
 * Checks that a song saved by SongInfoDbSaver into a fresh TestDatabase comes back through
 * SongInfoDbLoader with its fields and attributes, and that a song whose category has no
 * KATEGORIJA row is refused with nothing written to LIBRARY. NewSong builds a song with every
 * field set and an empty file at its path, and Attribute picks one of its attributes by name. Each
 * test makes its own database and gives the saver and the loader its open connection.
 */
using System;
using System.IO;
using BelveTro.XmlIme;
using Xunit;

namespace Tests.Data
{
	public class SongInfoDbTests
	{
		static SongInfo NewSong(string file, string title, string category)
		{
			// An empty file is put at the song's path, so the Filename the saver is given names a
			// file that exists.
			File.WriteAllText(file, "");
			SongInfo song = new SongInfo();
			song.Title = title;
			song.Author = "Izvodjac";
			song.Category = category;
			song.Filename = file;
			song.Ending = 'R';
			song.DateRecorded = new DateTime(2005, 3, 4, 5, 6, 7);
			// The durations differ from one another (1500, 170000, 160000, 8000), so a field
			// loaded into the wrong property fails its assertion.
			song.LogicalStart = new durationType(1500);
			song.LogicalEnd = new durationType(170000);
			song.Length = new durationType(160000);
			song.ToVocals = new durationType(8000);
			song.Year = 1999;
			song.TrackNo = 3;
			song.Album = new albumType();
			song.Album.Title = "Album";
			song.Album.Year = 1999;
			song.LyricsAuthor = new personType();
			song.LyricsAuthor.FirstName = "Ivo";
			song.LyricsAuthor.LastName = "Ivic";
			ComplexTextAttribute categories = new ComplexTextAttribute();
			categories.AttributeName = "Kategorije";
			categories.Values.Add("Pop");
			categories.Values.Add("Rock");
			song.AttributeValues.Add(categories);
			SimpleNumericAttribute tempo = new SimpleNumericAttribute();
			tempo.AttributeName = "Tempo";
			tempo.Value = 120;
			song.AttributeValues.Add(tempo);
			return song;
		}

		/// <summary>
		/// Returns the first attribute with that name, or null when none has it; a cast of that
		/// null then fails on its Values or Value.
		/// </summary>
		static AttributeBase Attribute(SongInfo song, string name)
		{
			foreach(AttributeBase attribute in song.AttributeValues)
			{
				if(attribute.AttributeName == name)
					return attribute;
			}
			return null;
		}

		[Fact]
		public void SavedSongsLoadBack()
		{
			using(TestDatabase db = new TestDatabase())
			{
				// Category 'Pop' with ID 1 must exist before any save; the refusal test leaves
				// this row out.
				db.Execute("INSERT INTO KATEGORIJA (KategorijaID, Naziv) VALUES (1, 'Pop')");
				SongInfoDbSaver saver = new SongInfoDbSaver(false, 0, "");
				saver.DbConnection = db.Connection;
				saver.Save(NewSong(db.PathOf("a.mp3"), "Prva", "Pop"));
				int first = saver.SongID;
				saver.Save(NewSong(db.PathOf("b.mp3"), "Druga", "Pop"));
				int second = saver.SongID;

				SongInfoDbLoader loader = new SongInfoDbLoader();
				loader.DbConnection = db.Connection;
				SongInfo a = loader.LoadByID(first);
				SongInfo b = loader.LoadByID(second);

				// In an empty database the saver numbers songs from 1, and SongID holds the ID of
				// the song it last saved.
				Assert.Equal(new int[] { 1, 2 }, new int[] { first, second });
				Assert.Equal("Prva", a.Title);
				Assert.Equal("Druga", b.Title);
				// The loaded Filename, made absolute, is expected to be the saved path without its
				// .mp3 extension.
				Assert.Equal(db.PathOf("b"), Path.GetFullPath(b.Filename));
				Assert.Equal("Izvodjac", a.Author);
				Assert.Equal("Pop", a.Category);
				Assert.Equal(new DateTime(2005, 3, 4, 5, 6, 7), a.DateRecorded);
				Assert.Equal('R', a.Ending);
				Assert.Equal(1500, a.LogicalStart.Duration);
				Assert.Equal(170000, a.LogicalEnd.Duration);
				Assert.Equal(160000, a.Length.Duration);
				Assert.Equal(8000, a.ToVocals.Duration);
				Assert.Equal(1999, a.Year);
				Assert.Equal(3, a.TrackNo);
				Assert.Equal("Album", a.Album.Title);
				Assert.Equal("Ivic", a.LyricsAuthor.LastName);
				// MusicAuthor was never set, so it loads as null.
				Assert.Null(a.MusicAuthor);
				// The attributes are read from the second song.
				Assert.Equal(new object[] { "Pop", "Rock" }, ((ComplexTextAttribute)Attribute(b, "Kategorije")).Values.ToArray());
				Assert.Equal(120, ((SimpleNumericAttribute)Attribute(b, "Tempo")).Value);
			}
		}

		[Fact]
		public void ASongOfAnUnknownCategoryIsRefused()
		{
			using(TestDatabase db = new TestDatabase())
			{
				SongInfoDbSaver saver = new SongInfoDbSaver(false, 0, "");
				saver.DbConnection = db.Connection;

				// No KATEGORIJA row was inserted here, so 'Jazz' matches none, and the exception
				// text names it.
				NoCategoryException e = Assert.Throws<NoCategoryException>(delegate { saver.Save(NewSong(db.PathOf("c.mp3"), "Treca", "Jazz")); });

				Assert.Contains("Jazz", e.Message);
				// The refusal comes before any LIBRARY row is written.
				Assert.Equal(0, (int)db.Scalar("SELECT COUNT(*) FROM LIBRARY"));
			}
		}
	}
}
