namespace BelveTro.ControlPanel
{
	using System;
	using System.Runtime.InteropServices;
	using Microsoft.DirectX.DirectSound;  // Directx - Audio device 
	using System.Windows.Forms;

	public class Tools
	{
		public Tools()
		{
		}

		

		public static void EnumAudioDevices (dsValues ds, ListView lst)
		{//dohvati sve aktivne audio urejaje na komp
			// Counts only listed devices, so each row's Value matches its position in the list
			// view.
			int count = 0;
			ds.CueDevice.Clear();
			DevicesCollection dc = new DevicesCollection ();
			foreach(DeviceInformation dev in dc)
			{//iteriraj kroz sve aktivne aud uredaje
			DeviceDescription devd = new DeviceDescription (dev); // Paketiraj sve u 1 parametar "desc"
				// A device is created for each entry, using the default device when the driver has
				// no GUID.
				if (Guid.Empty==devd.info.DriverGuid)
					new Device ();
				else
				{
					try
					{//kreiraj device sa sreedjenim parametrima
						new Device (devd.info.DriverGuid);
					}
					catch
					{//ako je ipak doslo do problema kreiraj device sa default paranetrima
						new Device ();
					}
				}
				// The "Primary Sound Driver" entry is left out, so it never takes an index.
				if (devd.info.Description != "Primary Sound Driver")
				{//ako je opis uredaja razlicit od "Primary Sound Driver"
                    lst.Items.Add (devd.info.Description,0);
					dsValues.CueDeviceRow row = ds.CueDevice.NewCueDeviceRow();
					row.Text = devd.info.Description;
					row.Value = count;
					ds.CueDevice.Rows.Add (row);
					count ++;
				}
			}
		}

		private struct DeviceDescription
		{//description je struktura sa svim info o device
			public DeviceInformation info;
			public override string ToString() 
			{
				return info.Description;
			}

			public DeviceDescription (DeviceInformation d)
			{
				this.info = d;
			}
		}

 
	}
}
