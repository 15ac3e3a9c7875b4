using System.Collections.Generic;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// The variables of a frame, in frame order, also reachable by key.
	/// </summary>
	public class PfdcpVariableList : List<PfdcpVariable>
	{
		/// <summary>
		/// The first variable with this key (case-sensitive), or null if there is none.
		/// </summary>
		public PfdcpVariable this[string key]
		{
			get
			{
				foreach (PfdcpVariable variable in this)
				{
					if (variable.Key == key)
					{
						return variable;
					}
				}
				return null;
			}
		}
	}
}
