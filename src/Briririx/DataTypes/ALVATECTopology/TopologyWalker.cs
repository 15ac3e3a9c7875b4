using System;
using System.Collections;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// Walks the elements below an element, depth first (each element before its children); the
	/// element itself is not part of the walk. The depth is how far down it goes: the children only
	/// (Ports, of an ALVATEC) or all levels (Full).
	/// </summary>
	public class TopologyWalker : IEnumerable
	{
		public enum WalkingDepth
		{
			Ports,
			Full,
			// the names the device model's sessions give the walk of all levels
			All = Full,
			recursive = Full,
			// the configuration evaluation's walk down to the parameters of every element
			Parameters = Full
		}

		private readonly TopologyElement _start;
		private readonly WalkingDepth _depth;

		public TopologyWalker(TopologyElement start)
			: this(start, WalkingDepth.Full)
		{
		}

		public TopologyWalker(TopologyElement start, WalkingDepth depth)
		{
			_start = start;
			_depth = depth;
		}

		public IEnumerator GetEnumerator()
		{
			return Walk(_start).GetEnumerator();
		}

		private System.Collections.Generic.IEnumerable<TopologyElement> Walk(TopologyElement element)
		{
			foreach (TopologyElement child in element.ChildElements)
			{
				yield return child;
				if (_depth == WalkingDepth.Full)
				{
					foreach (TopologyElement below in Walk(child))
					{
						yield return below;
					}
				}
			}
		}
	}
}
