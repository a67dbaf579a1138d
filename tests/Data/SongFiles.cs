using System;
using System.IO;
using System.Text;
using BelveTro.XmlIme;

namespace Tests.Data
{
	/// <summary>
	/// Song files as the library finds them: small MPEG-1 Layer III files and their .ime.xml.
	/// </summary>
	internal static class SongFiles
	{
		/// <summary>
		/// Frames of 417 bytes at 128 kbps, 44100 Hz, joint stereo (about 26 ms each, silent),
		/// optionally with a Xing header in the first frame (a variable bitrate file) and an
		/// ID3v1.1 tag at the end: title, artist, album, year, track.
		/// </summary>
		public static void WriteMp3(string path, int frames, bool xing, string[] id3v1)
		{
			using (FileStream fs = File.Create(path))
			{
				for (int i = 0; i < frames; i++)
				{
					byte[] frame = new byte[417];
					frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x40;
					if (xing && i == 0)
					{
						Encoding.ASCII.GetBytes("Xing").CopyTo(frame, 36);
						frame[43] = 3;
						BigEndian(frames).CopyTo(frame, 44);
						BigEndian(frames * 417).CopyTo(frame, 48);
					}
					fs.Write(frame, 0, frame.Length);
				}
				if (id3v1 != null)
				{
					byte[] tag = new byte[128];
					Encoding.ASCII.GetBytes("TAG").CopyTo(tag, 0);
					Encoding.ASCII.GetBytes(id3v1[0]).CopyTo(tag, 3);
					Encoding.ASCII.GetBytes(id3v1[1]).CopyTo(tag, 33);
					Encoding.ASCII.GetBytes(id3v1[2]).CopyTo(tag, 63);
					Encoding.ASCII.GetBytes(id3v1[3]).CopyTo(tag, 93);
					tag[126] = byte.Parse(id3v1[4]);
					tag[127] = 255;
					fs.Write(tag, 0, tag.Length);
				}
			}
		}

		private static byte[] BigEndian(int n)
		{
			return new byte[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n };
		}

		/// <summary>
		/// An .mp3 of about a second with its .ime.xml: title, author and category.
		/// </summary>
		public static void WriteSong(string path, string title, string author, string category)
		{
			WriteMp3(path, 40, false, null);
			SongInfo song = new SongInfo();
			song.Title = title;
			song.Author = author;
			song.Category = category;
			song.DateRecorded = new DateTime(2005, 10, 1);
			song.Filename = path;
			song.LogicalStart = new durationType(0);
			song.ToVocals = new durationType(0);
			song.Length = new durationType(1000);
			song.LogicalEnd = new durationType(1000);
			song.TrackNo = -1;
			new SongInfoXmlWriter().WriteToFile(song, FileNameManipulation.ChangeExtensionToImeXML(path));
		}
	}
}
