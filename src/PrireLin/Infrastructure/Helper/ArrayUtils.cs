using System;
using System.Collections;

namespace PrireLin.Infrastructure.Helper
{
	/// <summary>
	/// Provides helper methods for comparing lists.
	/// </summary>
	public class ArrayUtils
	{
		private ArrayUtils()
		{
			// Left empty.
		}

		/// <summary>
		/// Compares the two lists to see if all elements are equal.
		/// </summary>
		/// <param name="a1">List 1.</param>
		/// <param name="a2">List 2.</param>
		/// <returns><code>true</code> if all elements are equal, otherwise <code>false</code>.
		/// If recursion is used to check the equals, the results is propagated.</returns>
		public static bool ArrayEquals(IList a1, IList a2)
		{
			// Two null lists count as equal; a single null does not.
			if ( a1 == null && a2 == null ) return true;
			if ( a1 == null || a2 == null ) return false;
			if ( a1.Count != a2.Count) return false;
			
			for ( int i = 0; i < a1.Count; i++ )
			{
				object o1 = a1[i];
				object o2 = a2[i];

				// Nested lists are compared element by element rather than by reference; if only
				// o2 is a list, object.Equals decides.
				if ( o1 is IList ) 
				{
					if (!ArrayEquals(o1 as IList, o2 as IList) ) return false;
				}
				else if ( !object.Equals(o1, o2) ) return false;
			}
			return true;
		}
	}
}
