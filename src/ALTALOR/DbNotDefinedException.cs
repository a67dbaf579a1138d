using System;

namespace ALTALOR
{
	/// <summary>
	/// Thrown by frmLogin when no profile names a database that can be logged into.
	/// </summary>
	public class DbNotDefinedException : Exception
	{
		public DbNotDefinedException(string message) : base(message)
		{
		}
	}
}
