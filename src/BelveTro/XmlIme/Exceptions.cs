/*
 * Exceptions thrown when saving or loading song info: a song already stored under a file name, a
 * song ID not found, and an unknown category or attribute, the last two keeping the missing name
 * in a public field.
 */
using System;

namespace BelveTro.XmlIme
{
	public class SongInfoExistsException : ApplicationException
	{
		public SongInfoExistsException(string message) : base(message)
		{}
	}

	public class NoCategoryException : ApplicationException
	{
		public NoCategoryException (string message, string category)
			: base (message)
		{
			Category = category;
		}
		public string Category;
	}

	public class NoAttributeException : ApplicationException
	{
		public NoAttributeException (string message, string attribute)
			: base (message)
		{
			Attribute = attribute;
		}
		public string Attribute;
	}

	public class SongInfoNotExistsException : ApplicationException
	{
		public SongInfoNotExistsException(string message) : base(message)
		{}
	}
}
