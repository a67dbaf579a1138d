/*
 * Builds SQL literal text by concatenation. Strings are quoted with their inner quotes doubled,
 * and dates and numbers are written in fixed separator layouts.
 */
using System;

namespace BelveTro.Common
{
	public class SQLFormatter
	{
		/// <summary>
		/// Pairs with FormatStringNull: a null or empty string is compared with " Is " against
		/// Null, anything else with "=".
		/// </summary>
		public static string FormatEqNull(string String) 
		{ 
			if (null == String) return " Is ";
			if (String.Length == 0) return " Is ";
			return "=";
		}
		
		/// <summary>
		/// ab"c becomes "ab""c". FormatString2 does the same with apostrophes.
		/// </summary>
		public static string FormatString(string String) 
		{
			return '"' + String.Replace("\"","\"\"") + '"'; 
		}
		public static string FormatString2(string String) 
		{
            return '\'' + String.Replace("'", "''") + '\'';
		}
		public static string FormatStringNull(string String) 
		{ 
			if (null == String) return "Null";
			if (String.Length == 0) return "Null";
			return '"' + String.Replace("\"","\"\"") + '"'; 
		}
		/// <summary>
		/// No field is zero-padded, so a single-digit month, day, hour, minute or second appears as
		/// one digit.
		/// </summary>
		public static string FormatDateTime(DateTime dt) 
		{ 
			return '#' + dt.Month.ToString() 
				+ '/' + dt.Day.ToString()
				+ '/' + dt.Year.ToString()
				+ ' ' + dt.Hour.ToString()
				+ ':' + dt.Minute.ToString()
				+ ':' + dt.Second.ToString()
				+ '#';
		}
		public static string FormatDateTimeSQL(DateTime dt) 
		{ 
			return '\'' + dt.Year.ToString() 
				+ '-' + dt.Month.ToString()
				+ '-' + dt.Day.ToString()
				+ ' ' + dt.Hour.ToString()
				+ ':' + dt.Minute.ToString()
				+ ':' + dt.Second.ToString()
				+ '\'';
		}
			
		/// <summary>
		/// Turns a comma decimal separator into a period: 1,5 becomes 1.5.
		/// </summary>
		public static string FormatDouble(double val)
		{
			return val.ToString().Replace(',','.');
		}
		public static string FormatDate(DateTime dt) 
		{ 
			return '\'' + dt.Year.ToString() 
				+ '-' + dt.Month.ToString()
				+ '-' + dt.Day.ToString()
				+ '\'';
		}
	}
}
