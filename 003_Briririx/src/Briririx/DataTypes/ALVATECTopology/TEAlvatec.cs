using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// Root of an ALVATEC topology: the ALVATEC with its ports. The revision counts the changes made to
	/// the tree as a whole.
	/// </summary>
	[Serializable]
	public class TEAlvatec : TopologyElementBase, ICloneable
	{
		private int _revision;

		public int Revision
		{
			get { return _revision; }
		}

		public void IncreaseRevision()
		{
			_revision++;
		}

		public void AddPort(TEPort port)
		{
			AddChild(port);
		}

		/// <summary>
		/// The element the context names, or null when the context is not of an ALVATEC topology or a
		/// position is out of range.
		/// </summary>
		public TopologyElementBase Get(TopologyContext context)
		{
			if (context.Type != TopologyContext.ContextType.ALVATEC)
			{
				return null;
			}
			TopologyElementBase element = this;
			foreach (int index in context.Indices)
			{
				TopologyElementBase[] children = element.ChildElements;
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
			using (MemoryStream stream = new MemoryStream())
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream, this);
				stream.Position = 0;
				return formatter.Deserialize(stream);
			}
		}
	}
}
