using System.Collections;

namespace BelveTro.Common
{
	/// <summary>
	/// Implements useful math functions
	/// </summary>
	public class SimpleMath
	{
		/// <summary>
		/// Holds no members.
		/// </summary>
		public SimpleMath()
		{
		}

		/// <summary>
		/// The greatest common divisor of the whole numbers in the list (int), the largest number
		/// they can all be divided by: 60, 20 and 20 give 20. An empty list, or one of zeros
		/// only, gives 1.
		/// </summary>
		public static int LCD(ArrayList Numbers)
		{
			int result = 0;
			foreach(int number in Numbers)
			{
				int a = result;
				int b = number < 0 ? -number : number;
				while(b != 0)
				{
					int rest = a % b;
					a = b;
					b = rest;
				}
				result = a;
			}
			return result == 0 ? 1 : result;
		}
	}
}
