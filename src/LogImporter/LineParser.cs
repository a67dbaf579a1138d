/*
 * Turns one line of a playback log into a SongData or a SongErrorData, or null. The line starts
 * with fixed-width fields: a 19-character timestamp, then three 3-character codes, each after a
 * comma. Three quoted fields follow, separated by the sequence quote, comma, quote. The import
 * mode decides which record type is wanted, and lines that do not fit come back as null.
 */
using System;
using System.ComponentModel;
using BelveTro.Common;

namespace LogImporter
{
	/// <summary>
	/// Summary description for LineParser.
	/// </summary>
	public class LineParser : System.ComponentModel.Component
	{

		#region Disposing

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructors And Initializers

		public LineParser(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public LineParser()
		{
			InitializeComponent();
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) 
				{ 
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion

		public static object ParseLine(string linija, LogImport.ImportMode mode)
		{
			try
			{
				// Lines under 40 characters, or without commas at positions 19, 23, 27 and 31, are
				// rejected before any substring is taken.
				if (linija.Length < 40) return null;

				if (!(linija[19] == ',' && linija[23] == ',' && linija[27] == ',' && linija[31] == ',')) return null;

				string[] stavke = new string[7];
				stavke[0] = linija.Substring(0, 19); //datum
				stavke[1] = linija.Substring(20, 3); //user function
				stavke[2] = linija.Substring(24, 3); //channel
				stavke[3] = linija.Substring(28, 3); //status
				
				// Starting at 33 skips the comma at 31 and the character at 32, the quote that
				// opens the first field.
				string ljepi = linija.Substring(33);

				// Each field ends at the next quote-comma. Substring(3) then skips the three
				// characters of quote, comma, quote to reach the start of the next field. If a
				// field has no closing quote-comma, IndexOf gives -1 and Substring throws, which
				// the catch turns into null.
				stavke[4] = ljepi.Substring(0, ljepi.IndexOf("\","));
				ljepi = ljepi.Substring(ljepi.IndexOf("\","));
				ljepi = ljepi.Substring(3);

				stavke[5] = ljepi.Substring(0, ljepi.IndexOf("\","));
				ljepi = ljepi.Substring(ljepi.IndexOf("\","));
				ljepi = ljepi.Substring(3);

				// The rest is the path: quotes are removed and doubled backslashes are halved.
				ljepi = ljepi.Replace("\"", "");
				ljepi = ljepi.Replace(@"\\", @"\");
				stavke[6] = ljepi;

				// A path that starts with one backslash gets a second one, so \share\a.mp3 becomes
				// \\share\a.mp3.
				if (stavke[6].Length > 0 && stavke[6].Substring(0,1) == @"\")
				{
					stavke[6] = @"\" + stavke[6];
				}

				if (mode == LogImport.ImportMode.ImportPlayEvents)
				{
					//Takav zapis
					if (stavke[1] == "100" && (stavke[3] == "200" || stavke[3] == "201" || stavke[3] == "202"))
					{
						SongData sd = new SongData();

						sd.title = stavke[4];
						sd.performer = stavke[5];
						sd.pathName = stavke[6];
						sd.playbackTime = DateTime.Parse(stavke[0]);
						// The channel code is stored minus 200, so code 201 gives channel 1.
						sd.channel = int.Parse(stavke[2]) - 200;
						sd.playEvent = (EventType) int.Parse(stavke[3]);
						return sd;
					}
				}
				else if (mode == LogImport.ImportMode.ImportErrors)
				{
					// In error mode the third code must be 500. The fourth code becomes the error
					// type, the first quoted field the reporting user, and the second the
					// description.
					if (stavke[2] == "500")
					{
						SongErrorData sed = new SongErrorData();
						sed.errorType = (SongErrorType) int.Parse(stavke[3]);
						sed.reportUser = stavke[4];
						sed.pathName = stavke[6];
						sed.reportTime = DateTime.Parse(stavke[0]);
						sed.errorDescription = stavke[5];
						return sed;
					}
				}
			}
			catch (Exception e)
			{
				// Any parse failure, including a null line or a bad date or number, is traced and
				// ends in null, like a non-matching line.
				System.Diagnostics.Trace.WriteLine("LINEPARSER: " + e.Message);
			}

			return null;
		}
	}
}
