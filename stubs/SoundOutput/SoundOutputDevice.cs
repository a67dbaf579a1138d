// Stands in for the sound card output that BelveTro.Common.SimpleAudioPlayer plays a file
// through. A device is not rebuilt: nothing is heard. Like an output device it plays in real
// time, so its position advances with the clock while it runs, and the level it reports is
// that of the silence it puts out.
using System.Diagnostics;

namespace SoundOutput
{
	public class SoundOutputDevice
	{
		private int _startPosition = 0;
		private Stopwatch _clock = new Stopwatch();

		/// <summary>
		/// Starts playing the file at the position, in ms.
		/// </summary>
		public void Start(string fileName, int position)
		{
			_startPosition = position;
			_clock.Reset();
			_clock.Start();
		}

		/// <summary>
		/// Stops playing; the position stays where playing stopped.
		/// </summary>
		public void Stop()
		{
			_startPosition = Position;
			_clock.Reset();
		}

		public bool Running
		{
			get { return _clock.IsRunning; }
		}

		/// <summary>
		/// The position in the file, in ms.
		/// </summary>
		public int Position
		{
			get { return _startPosition + (int)_clock.ElapsedMilliseconds; }
		}

		/// <summary>
		/// The output level of each channel, 0..32768.
		/// </summary>
		public void GetLevel(ref int left, ref int right)
		{
			left = 0;
			right = 0;
		}
	}
}
