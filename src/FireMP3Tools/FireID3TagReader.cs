using System;

namespace FireMP3Tools
{
	/// <summary>
	/// Reads what the programs need from an MPEG audio file (.mp3, .mp2): the stream
	/// properties of its first audio frame, its length and its ID3v1 tag. Everything is read
	/// once, in the constructor; TagLib# does the reading.
	/// </summary>
	public class FireID3TagReader
	{
		private bool _isVBR;
		private int _frequency;
		private string _channelMode;
		private int _bitrate;
		private long _lengthInMSec;
		private TagLib.Tag _id3v1;

		public FireID3TagReader(string fileName)
		{
			TagLib.File file = TagLib.File.Create(fileName);
			try
			{
				foreach (TagLib.ICodec codec in file.Properties.Codecs)
				{
					if (codec is TagLib.Mpeg.AudioHeader)
					{
						TagLib.Mpeg.AudioHeader header = (TagLib.Mpeg.AudioHeader)codec;
						// A Xing or VBRI header in the first frame marks a variable bitrate
						// stream; LAME's "Info" header of a constant bitrate stream does not.
						_isVBR = header.XingHeader.Present || header.VBRIHeader.Present;
						_channelMode = ChannelModeName(header.ChannelMode);
					}
				}
				_frequency = file.Properties.AudioSampleRate;
				_bitrate = file.Properties.AudioBitrate;
				_lengthInMSec = (long)file.Properties.Duration.TotalMilliseconds;
				// TagLib# adds an empty ID3v1 tag in memory to every MPEG file, so only a tag
				// that is on disk counts.
				if ((file.TagTypesOnDisk & TagLib.TagTypes.Id3v1) != 0)
					_id3v1 = file.GetTag(TagLib.TagTypes.Id3v1, false);
			}
			finally
			{
				file.Dispose();
			}
		}

		private static string ChannelModeName(TagLib.Mpeg.ChannelMode mode)
		{
			switch (mode)
			{
				case TagLib.Mpeg.ChannelMode.Stereo:
					return "Stereo";
				case TagLib.Mpeg.ChannelMode.JointStereo:
					return "Joint stereo";
				case TagLib.Mpeg.ChannelMode.DualChannel:
					return "Dual channel";
				default:
					return "Mono";
			}
		}

		public bool GetIsVBREncoded()
		{
			return _isVBR;
		}

		/// <summary>
		/// The sampling frequency, e.g. "44100 Hz".
		/// </summary>
		public string GetFrequency()
		{
			return _frequency.ToString() + " Hz";
		}

		public string GetChannelMode()
		{
			return _channelMode;
		}

		/// <summary>
		/// The bitrate, e.g. "128 kbps"; the average one for a variable bitrate stream.
		/// </summary>
		public string GetBitrate()
		{
			return _bitrate.ToString() + " kbps";
		}

		public long GetLengthInMSec()
		{
			return _lengthInMSec;
		}

		public bool HasID3v1()
		{
			return _id3v1 != null;
		}

		public string GetID3v1SongName()
		{
			return _id3v1.Title;
		}

		public string GetID3v1ArtistName()
		{
			return _id3v1.JoinedPerformers;
		}

		public string GetID3v1AlbumName()
		{
			return _id3v1.Album;
		}

		/// <summary>
		/// 0 when the tag holds no year.
		/// </summary>
		public int GetID3v1Year()
		{
			return (int)_id3v1.Year;
		}

		/// <summary>
		/// 0 when the tag holds no track number (an ID3v1.0 tag never does).
		/// </summary>
		public int GetID3v1TrackNo()
		{
			return (int)_id3v1.Track;
		}
	}
}
