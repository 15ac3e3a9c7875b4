using System;
using System.Collections.Generic;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// An element of an ALVATEC topology tree, with its child elements in order; a TopologyContext
	/// names an element by the positions leading to it.
	/// </summary>
	[Serializable]
	public abstract class TopologyElementBase
	{
		private readonly List<TopologyElementBase> _childElements = new List<TopologyElementBase>();

		public TopologyElementBase Parent { get; private set; }

		public TopologyElementBase[] ChildElements
		{
			get { return _childElements.ToArray(); }
		}

		protected void AddChild(TopologyElementBase child)
		{
			child.Parent = this;
			_childElements.Add(child);
		}
	}
}
