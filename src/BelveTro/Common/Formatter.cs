/*
 * Converts durations between integer milliseconds or seconds, float seconds and colon-separated
 * text in the m:ss.mmm, h:mm:ss and hh:mm:ss.ff shapes. The parsers split on ':' and '.' and throw
 * on non-numeric parts.
 */
using System;

namespace BelveTro.Common
{
	public class Formatter
	{
		public Formatter()
		{
		}

		/// <summary>
		/// Converts m:ss.mmm text to seconds: "3:05.250" gives 3*60+5+250/1000 = 185.25. Fewer than
		/// three parts throws.
		/// </summary>
		public static float UnformatDuration(string formatted)
		{
			char[] sep={':','.'};
			string[] ret=formatted.Split(sep);

			return float.Parse(ret[0])*60+float.Parse(ret[1])+float.Parse(ret[2])/1000;
		}
		public static string FormatDuration(float duration)
		{
			string ret;
            ret=String.Format("{0:d}:{1:d2}.{2:d3}",(int)(duration/60),(int)duration%60,(int)(duration*1000)%1000);
			return ret;
		}
		/// <summary>
		/// Same shape in milliseconds: "3:05.250" gives 185250 and "3:05" gives 185000. Any other
		/// part count gives 0.
		/// </summary>
		public static int UnformatDurationAsInt(string formatted)
		{
			char[] sep={':','.'};
			string[] ret=formatted.Split(sep);

			if (ret.Length==3)
			{
				return int.Parse(ret[0])*60000+int.Parse(ret[1])*1000+int.Parse(ret[2]);
			}
			else if (ret.Length==2) 
			{
				return int.Parse(ret[0])*60000+int.Parse(ret[1])*1000;
			}
			else
			{
				return 0;
			}
		}
		public static int UnformatDurationHHMMSSAsInt(string formatted)
		{
			char[] sep={':'};
			string[] ret=formatted.Split(sep);

			return int.Parse(ret[0])*3600000+int.Parse(ret[1])*60000+int.Parse(ret[2])*1000;
		}


		/// <summary>
		/// Milliseconds to m:ss.mmm: 185250 gives "3:05.250".
		/// </summary>
		public static string FormatDuration(int duration)
		{
			string ret=String.Format("{0:d}:{1:d2}.{2:d3}",(duration/60000),(duration/1000)%60,duration%1000);
			return ret;
		}
        

		/// <summary>
		/// Takes seconds, not milliseconds: 3723 gives "1:02:03".
		/// </summary>
		public static string FormatDurationHHMM(int duration)
		{
			string ret=String.Format("{0:d}:{1:d2}:{2:d2}",(duration/3600),(duration/60)%60,duration%60);
			return ret;
		}
        /// <summary>
        /// The last field counts 40 ms units, 25 per second: 3723960 ms gives "01:02:03.24".
        /// </summary>
        public static string TimeFormater(int Miliseconds)
        {
            return String.Format("{0:d2}:{1:d2}:{2:d2}.{3:d2}",Miliseconds/3600000,(Miliseconds%3600000)/60000,(Miliseconds / 1000) % 60, Miliseconds % 1000 /40);
        }

        /// <summary>
        /// Reverses the method above and needs four parts: "01:02:03.24" gives
        /// 3600000+120000+3000+24*40 = 3723960.
        /// </summary>
        public static int TimeFormater(string Time)
        {
            int i=0;
            char[] delimiterChars = { char.Parse(":"), char.Parse(".") };
            string[] words =  Time.Split(delimiterChars);
            foreach(string s in words)
            {
                words[i]=s.PadLeft(2, char.Parse("0"));
                i++;
            }
            return int.Parse(words[0])*3600000+int.Parse(words[1])*60000+int.Parse(words[2])*1000+int.Parse(words[3])*40;
        }

        /// <summary>
        /// Pads each part to two digits: "1:2:3.4" gives "01:02:03.04".
        /// </summary>
        public static string TimeReFormater(string Time)
        {
            int i=0;
            char[] delimiterChars = { char.Parse(":"), char.Parse(".") };
            string[] words =  Time.Split(delimiterChars);
            foreach(string s in words)
            {
                words[i]=s.PadLeft(2, char.Parse("0"));
                i++;
            }
            return (words[0]+":"+words[1]+":"+words[2]+"."+words[3]);

        }
	}
}
