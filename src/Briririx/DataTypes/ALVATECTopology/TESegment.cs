/*
 * A segment keeps its channel and its field devices; assigning Nodes makes the segment each node's
 * parent, and ChildElements hands that same array to tree walks.
 */
using System;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// A segment of an ADM (its channel, 1 to 4) with the field devices on it.
	/// </summary>
	[Serializable]
	public class TESegment : TopologyElement
	{
		private byte _channel;
		private TENode[] _nodes = new TENode[0];
		private PropertyFlags _channelFlags;

		public TESegment(int channel)
			: this((byte)channel, string.Empty)
		{
		}

		public TESegment(byte channel, string tag)
		{
			_channel = channel;
			Tag = tag;
		}

		public byte Channel
		{
			get { return _channel; }
			set { _channel = value; }
		}

		public PropertyFlags ChannelFlags
		{
			get { return _channelFlags; }
			set { _channelFlags = value; }
		}

		public override PropertyFlags SumPropertyFlags
		{
			get { return base.SumPropertyFlags | _channelFlags; }
		}

		public TENode[] Nodes
		{
			get { return _nodes; }
			set
			{
				// Null becomes an empty array, so ChildElements and GetALVATECConfiguration never
				// read a null node list.
				_nodes = value ?? new TENode[0];
				foreach (TENode node in _nodes)
				{
					// Null entries stay in the array; only the other nodes get this segment as
					// parent.
					if (node != null)
					{
						node.Parent = this;
					}
				}
			}
		}

		public override TopologyElement[] ChildElements
		{
			get { return _nodes; }
		}
	}
}
