using System;
using System.Collections.Generic;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// Root of an ALVATEC topology: the ALVATEC with its ports. The revision counts the changes made to
	/// the tree as a whole; contexts taken from the tree carry it.
	/// </summary>
	[Serializable]
	public class TEAlvatec : TopologyElement, ICloneable
	{
		private ushort _revision;
		private readonly List<TEPort> _ports = new List<TEPort>();

		public ushort Revision
		{
			get { return _revision; }
			set { _revision = value; }
		}

		public void IncreaseRevision()
		{
			_revision++;
		}

		public TEPort[] Ports
		{
			get { return _ports.ToArray(); }
		}

		public override TopologyElement[] ChildElements
		{
			get { return Ports; }
		}

		public void AddPort(TEPort port)
		{
			port.Parent = this;
			_ports.Add(port);
		}

		public void RemoveAllPorts()
		{
			_ports.Clear();
		}

		/// <summary>
		/// The port of the id, or null.
		/// </summary>
		public TEPort FindPort(Guid id)
		{
			return _ports.Find(port => port.Id == id);
		}

		/// <summary>
		/// The port at the address, or null.
		/// </summary>
		public TEPort FindPortByAddress(PortAddress address)
		{
			return _ports.Find(port => port.Address.Equals(address));
		}

		/// <summary>
		/// The element of the id in the tree down to the depth (the ALVATEC itself included), or
		/// null.
		/// </summary>
		public TopologyElement FindItem(Guid id, TopologyWalker.WalkingDepth depth = TopologyWalker.WalkingDepth.Full)
		{
			if (Id == id)
			{
				return this;
			}
			foreach (TopologyElement element in new TopologyWalker(this, depth))
			{
				if (element.Id == id)
				{
					return element;
				}
			}
			return null;
		}

		/// <summary>
		/// The context of the ALVATEC in this revision.
		/// </summary>
		public TopologyContext GetContext()
		{
			return new TopologyContext(TopologyContext.ContextType.Alvatec, _revision);
		}

		/// <summary>
		/// The element the context names, or null when it names none (the root, an invalid context,
		/// the diagnostic gateway port, or a position out of range).
		/// </summary>
		public TopologyElement Get(TopologyContext context)
		{
			if (context.Type < TopologyContext.ContextType.Alvatec || context.Type > TopologyContext.ContextType.FieldDevice)
			{
				return null;
			}
			TopologyElement element = this;
			foreach (int index in context.Indices)
			{
				TopologyElement[] children = element.ChildElements;
				if (index >= children.Length)
				{
					return null;
				}
				element = children[index];
			}
			return element;
		}

		/// <summary>
		/// A deep copy of the tree.
		/// </summary>
		public object Clone()
		{
			return Copy();
		}
	}
}
