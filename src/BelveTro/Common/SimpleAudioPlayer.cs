using System;
using System.ComponentModel;

namespace BelveTro.Common
{
	/// <summary>
	/// Plays one audio file (.mp3, .mp2) through the sound output, with positions in ms. The
	/// length is read from the file when it is set; playing stops by itself at the end of the
	/// file, and Stop goes back to the start.
	/// </summary>
	public class SimpleAudioPlayer : System.ComponentModel.Component
	{
		private string _fileName = "";
		private int _length = 0;
		private int _position = 0;
		private SoundOutput.SoundOutputDevice _output = new SoundOutput.SoundOutputDevice();

		public SimpleAudioPlayer(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// Stops and takes the file; "" leaves the player without a file.
		/// </summary>
		public void SetFile(string fileName)
		{
			Stop();
			_fileName = fileName;
			_length = 0;
			if (_fileName != "")
				_length = (int)new FireMP3Tools.FireID3TagReader(_fileName).GetLengthInMSec();
		}

		/// <summary>
		/// Plays from the current position; does nothing without a file or while playing.
		/// </summary>
		public void Play()
		{
			if (_fileName == "" || IsPlaying())
				return;
			_output.Start(_fileName, _position);
		}

		public void Stop()
		{
			_output.Stop();
			_position = 0;
		}

		public bool IsPlaying()
		{
			if (_output.Running && _output.Position >= _length)
				Stop();
			return _output.Running;
		}

		public int GetLength()
		{
			return _length;
		}

		public int GetPosition()
		{
			if (!IsPlaying())
				return _position;
			return _output.Position;
		}

		/// <summary>
		/// Moves to the position, in ms; playing goes on from there.
		/// </summary>
		public void Seek(int position)
		{
			_position = Math.Max(0, Math.Min(position, _length));
			if (IsPlaying())
				_output.Start(_fileName, _position);
		}

		/// <summary>
		/// The current level of each channel, 0..32768.
		/// </summary>
		public void GetEnergy(ref int left, ref int right)
		{
			_output.GetLevel(ref left, ref right);
		}
	}
}
