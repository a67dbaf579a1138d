// Stand-in for Managed DirectX DirectSound (Microsoft.DirectX.DirectSound), written from its callers: the
// Control Panel's Tools.EnumAudioDevices and the demo installer's SetupForm walk a DevicesCollection (Count,
// foreach DeviceInformation with DriverGuid and Description), create a Device for each entry (by its DriverGuid,
// or the default Device when the GUID is empty or the first attempt fails) and list every entry but
// "Primary Sound Driver". A sound device is not rebuilt: the list is the primary driver (empty GUID) followed by
// the sound cards named in /proc/asound/cards, or by one default device when there are none.
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.DirectX.DirectSound
{
	public struct DeviceInformation
	{
		private Guid _driverGuid;
		private string _description;

		internal DeviceInformation(Guid driverGuid, string description)
		{
			_driverGuid = driverGuid;
			_description = description;
		}

		public Guid DriverGuid
		{
			get { return _driverGuid; }
		}

		public string Description
		{
			get { return _description; }
		}
	}

	public class DevicesCollection : IEnumerable
	{
		private const string CardsFile = "/proc/asound/cards";
		private ArrayList _devices = new ArrayList();

		public DevicesCollection()
		{
			_devices.Add(new DeviceInformation(Guid.Empty, "Primary Sound Driver"));
			if (File.Exists(CardsFile))
			{
				// A card's first line reads " 0 [PCH            ]: HDA-Intel - HDA Intel PCH".
				foreach (string line in File.ReadAllLines(CardsFile))
				{
					int open = line.IndexOf('[');
					int close = line.IndexOf("]:");
					if (open < 0 || close < open || line.Substring(0, open).Trim().Length == 0)
						continue;
					string id = line.Substring(open + 1, close - open - 1).Trim();
					string rest = line.Substring(close + 2);
					int dash = rest.IndexOf(" - ");
					string name = dash >= 0 ? rest.Substring(dash + 3).Trim() : rest.Trim();
					_devices.Add(new DeviceInformation(GuidOf("alsa:" + id), name));
				}
			}
			if (_devices.Count == 1)
				_devices.Add(new DeviceInformation(GuidOf("default"), "Default Sound Device"));
		}

		public int Count
		{
			get { return _devices.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _devices.GetEnumerator();
		}

		// The same device gets the same GUID every time.
		private static Guid GuidOf(string key)
		{
			MD5 md5 = MD5.Create();
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
			return new Guid(hash);
		}
	}

	public class Device
	{
		/// <summary>
		/// The default device.
		/// </summary>
		public Device()
		{
		}

		/// <summary>
		/// The device with that driver GUID; a GUID not in the device list throws.
		/// </summary>
		public Device(Guid driverGuid)
		{
			foreach (DeviceInformation info in new DevicesCollection())
			{
				if (info.DriverGuid == driverGuid)
					return;
			}
			throw new ArgumentException("No sound device has the driver GUID " + driverGuid + ".");
		}
	}
}
