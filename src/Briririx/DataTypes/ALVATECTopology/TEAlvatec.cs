using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// Root of an ALVATEC topology: the ALVATEC with its ports and its diagnostic gateway port. The revision counts the changes made to
	/// the tree as a whole; contexts taken from the tree carry it.
	/// </summary>
	[Serializable]
	public class TEAlvatec : TopologyElement, ICloneable
	{
		private ushort _revision;
		private readonly List<TEPort> _ports = new List<TEPort>();
		private readonly TEDiagnosticGatewayPort _diagnosticGatewayPort = new TEDiagnosticGatewayPort();

		public TEAlvatec()
		{
			_diagnosticGatewayPort.Parent = this;
		}

		public ushort Revision
		{
			get { return _revision; }
			set { _revision = value; }
		}

		/// <summary>
		/// The configuration type the ALVATEC server is given with the topology (Default unless set,
		/// e.g. the PRM settings of the AlvatecForPrm device model).
		/// </summary>
		public AlleLix.ConfigType ConfigType { get; set; }

		public void IncreaseRevision()
		{
			_revision++;
		}

		public TEPort[] Ports
		{
			get { return _ports.ToArray(); }
			set
			{
				_ports.Clear();
				foreach (TEPort port in value ?? new TEPort[0])
				{
					AddPort(port);
				}
			}
		}

		/// <summary>
		/// The number of ADMs on all ports.
		/// </summary>
		public int TotalAdmCount
		{
			get { return _ports.Sum(port => port.ADMs.Length); }
		}

		/// <summary>
		/// The port of the tag, or null.
		/// </summary>
		public TEPort FindPortByTag(string tag)
		{
			return _ports.Find(port => port.Tag == tag);
		}

		/// <summary>
		/// The first tag "Port n" (n from 1) that no port has.
		/// </summary>
		public string GetNextFreePortTag()
		{
			for (int n = 1; ; n++)
			{
				string tag = "Port " + n.ToString(CultureInfo.InvariantCulture);
				if (FindPortByTag(tag) == null)
				{
					return tag;
				}
			}
		}

		/// <summary>
		/// The lowest serial port number (1 to 255) that no serial port of the ALVATEC has, as
		/// address text; null when all are taken.
		/// </summary>
		public string GetNextFreePortAddress()
		{
			for (int n = 1; n <= 255; n++)
			{
				string address = n.ToString(CultureInfo.InvariantCulture);
				if (FindPortByAddress(new PortAddress(address, PortAddress.EnumPortType.SerialPort)) == null)
				{
					return address;
				}
			}
			return null;
		}

		/// <summary>
		/// Takes a port, or an ADM from its port, out of the tree; false for any other element or one
		/// not in the tree.
		/// </summary>
		public bool RemoveItem(TopologyElement item)
		{
			TEPort port = item as TEPort;
			if (port != null)
			{
				return _ports.Remove(port);
			}
			TEAdm adm = item as TEAdm;
			TEPort parent = adm != null ? adm.Parent as TEPort : null;
			return parent != null && _ports.Contains(parent) && parent.RemoveAdm(adm);
		}

		/// <summary>
		/// The ports, then the diagnostic gateway port (not one of the Ports).
		/// </summary>
		public override TopologyElement[] ChildElements
		{
			get { return Ports.Concat(new TopologyElement[] { _diagnosticGatewayPort }).ToArray(); }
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
		/// The topology as the ALVATEC server's configuration: its tag and revision, a port entry
		/// for each port (name "COMn", URL or IP address) with its ADMs, their segment tags and the
		/// field devices of each segment.
		/// </summary>
		public AlleLix.ALVATECConfig GetALVATECConfiguration()
		{
			List<AlleLix.ConfigPort> ports = new List<AlleLix.ConfigPort>();
			foreach (TEPort port in _ports)
			{
				List<AlleLix.DmaHandle> dmas = new List<AlleLix.DmaHandle>();
				foreach (TEAdm adm in port.ADMs)
				{
					AlleLix.Node[][] nodes = new AlleLix.Node[4][];
					for (int i = 0; i < nodes.Length; i++)
					{
						TENode[] segmentNodes = i < adm.Segments.Length ? adm.Segments[i].Nodes : new TENode[0];
						nodes[i] = Array.ConvertAll(segmentNodes, node => new AlleLix.Node(node.Address, node.Tag, node.DeviceId, (uint)node.DeviceStatus));
					}
					dmas.Add(new AlleLix.DmaHandle(adm.Address, adm.Tag, adm.SegmentTags, nodes[0], nodes[1], nodes[2], nodes[3]));
				}
				ports.Add(new AlleLix.ConfigPort(new AlleLix.PortHandle(port.Address.CombinedAddress, port.Tag), dmas.ToArray()));
			}
			return new AlleLix.ALVATECConfig(Tag, _revision, ConfigType, ports.ToArray());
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
		/// or a position out of range).
		/// </summary>
		public TopologyElement Get(TopologyContext context)
		{
			if (context.Type == TopologyContext.ContextType.DiagnosticPort)
			{
				return _diagnosticGatewayPort;
			}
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
