/*
 * Round-trips a SongInfo through SongInfoXmlWriter and SongInfoXmlReader in a fresh temporary
 * folder. It checks the file name from ChangeExtensionToImeXML and which fields come back, some of
 * them altered on the way.
 */
using System;
using System.IO;
using BelveTro.XmlIme;
using Xunit;

namespace Tests.XmlIme
{
	public class SongInfoXmlTests
	{
		[Fact]
		public void SongInfoWrittenToItsXmlFileReadsBack()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// Song.mp3 maps to Song.ime.xml in the same folder, as asserted below.
			string xml = FileNameManipulation.ChangeExtensionToImeXML(Path.Combine(dir, "Song.mp3"));

			SongInfo song = new SongInfo();
			song.ID = 7;
			song.Title = "Naslov";
			song.Author = "Izvodjac";
			song.Filename = Path.Combine(dir, "Song.mp3");
			song.Ending = 'R';
			song.LogicalStart = new durationType(500);
			song.LogicalEnd = new durationType(180000);
			// With LogicalStart 500 and LogicalEnd 180000, the read Length is 180000 - 500 =
			// 179500, not the 200000 written here.
			song.Length = new durationType(200000);
			song.ToVocals = new durationType(1000);
			ComplexTextAttribute categories = new ComplexTextAttribute();
			categories.ID = 9;
			categories.Values.Add("Pop");
			categories.Values.Add("Rock");
			song.AttributeValues.Add(categories);

			new SongInfoXmlWriter().WriteToFile(song, xml);
			SongInfo read = new SongInfoXmlReader().ReadFromFile(xml);

			Assert.Equal(Path.Combine(dir, "Song.ime.xml"), xml);
			Assert.Equal(7, read.ID);
			Assert.Equal("Naslov", read.Title);
			Assert.Equal('R', read.Ending);
			// The read Filename comes back without its .mp3 extension.
			Assert.Equal(Path.Combine(dir, "Song"), read.Filename);
			// Length is cut so that it ends at LogicalEnd.
			Assert.Equal(179500, read.Length.Duration);
			ComplexTextAttribute readCategories = (ComplexTextAttribute)read.AttributeValues[0];
			// The values of a complex attribute come back in the order they were added.
			Assert.Equal(new object[] { "Pop", "Rock" }, readCategories.Values.ToArray());
		}
	}
}
