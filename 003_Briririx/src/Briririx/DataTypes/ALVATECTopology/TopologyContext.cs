using System;
using System.Collections.Generic;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// Names an element of a topology by a path: the kind of topology, then the positions of the
	/// child elements leading to the element, separated by '/' ("ALVATEC/1" is the second port of an
	/// ALVATEC topology, "ALVATEC" the ALVATEC itself).
	/// </summary>
	public struct TopologyContext
	{
		public enum ContextType
		{
			INVALID,
			ALVATEC
		}

		private readonly ContextType _type;
		private readonly int[] _indices;

		public TopologyContext(string path)
		{
			string[] parts = (path ?? string.Empty).Split('/');
			List<int> indices = new List<int>();
			_type = parts[0] == "ALVATEC" ? ContextType.ALVATEC : ContextType.INVALID;
			for (int i = 1; i < parts.Length && _type != ContextType.INVALID; i++)
			{
				int index;
				if (!int.TryParse(parts[i], out index) || index < 0)
				{
					_type = ContextType.INVALID;
				}
				indices.Add(index);
			}
			_indices = indices.ToArray();
		}

		public ContextType Type
		{
			get { return _type; }
		}

		/// <summary>
		/// The positions of the child elements from the root to the element.
		/// </summary>
		public int[] Indices
		{
			get { return _indices ?? new int[0]; }
		}
	}
}
