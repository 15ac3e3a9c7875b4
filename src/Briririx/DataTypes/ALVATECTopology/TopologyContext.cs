using System;
using System.Collections.Generic;
using System.Globalization;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// Names an element of an ALVATEC topology by its kind and the positions leading to it, in the
	/// topology revision it was taken from. Its text form is "ALVATEC", then the positions of the
	/// port, ADM, segment and node, separated by '/' ("ALVATEC/1" is the second port, "ALVATEC/1/0/2"
	/// the third segment of its first ADM), "ALVATEC/DGW" the diagnostic gateway port, and "#" with the
	/// revision where one is set; the empty text is the root (nothing selected).
	/// </summary>
	[Serializable]
	public struct TopologyContext
	{
		public enum ContextType
		{
			INVALID,
			Root,
			Alvatec,
			Port,
			Adm,
			Segment,
			FieldDevice,
			DiagnosticPort
		}

		private const string AlvatecName = "ALVATEC";
		private const string DiagnosticPortName = "DGW";

		/// <summary>
		/// The context of nothing selected.
		/// </summary>
		public static readonly TopologyContext Uninitialized = new TopologyContext(ContextType.Root, 0);

		private ContextType _type;
		private byte _portIndex;
		private byte _admIndex;
		private byte _segmentIndex;
		private byte _nodeIndex;
		private ushort _contextRevision;

		public TopologyContext(ContextType type, ushort contextRevision)
		{
			_type = type;
			_contextRevision = contextRevision;
			_portIndex = _admIndex = _segmentIndex = _nodeIndex = 0;
		}

		/// <summary>
		/// The context of the text form; a text that names no element gives the type INVALID.
		/// </summary>
		public TopologyContext(string path)
			: this(ContextType.Root, 0)
		{
			path = path ?? string.Empty;
			int revisionAt = path.IndexOf('#');
			if (revisionAt >= 0)
			{
				if (!ushort.TryParse(path.Substring(revisionAt + 1), NumberStyles.None, CultureInfo.InvariantCulture, out _contextRevision))
				{
					_type = ContextType.INVALID;
					return;
				}
				path = path.Substring(0, revisionAt);
			}
			if (path.Length == 0)
			{
				return;
			}
			string[] parts = path.Split('/');
			if (parts[0] != AlvatecName || parts.Length > 5)
			{
				_type = ContextType.INVALID;
				return;
			}
			_type = ContextType.Alvatec;
			if (parts.Length == 2 && parts[1] == DiagnosticPortName)
			{
				_type = ContextType.DiagnosticPort;
				return;
			}
			byte[] indices = new byte[parts.Length - 1];
			for (int i = 1; i < parts.Length; i++)
			{
				if (!byte.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out indices[i - 1]))
				{
					_type = ContextType.INVALID;
					return;
				}
			}
			_type = (ContextType)((int)ContextType.Alvatec + indices.Length);
			_portIndex = indices.Length > 0 ? indices[0] : (byte)0;
			_admIndex = indices.Length > 1 ? indices[1] : (byte)0;
			_segmentIndex = indices.Length > 2 ? indices[2] : (byte)0;
			_nodeIndex = indices.Length > 3 ? indices[3] : (byte)0;
		}

		public ContextType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public byte PortIndex
		{
			get { return _portIndex; }
			set { _portIndex = value; }
		}

		public byte AdmIndex
		{
			get { return _admIndex; }
			set { _admIndex = value; }
		}

		public byte SegmentIndex
		{
			get { return _segmentIndex; }
			set { _segmentIndex = value; }
		}

		public byte NodeIndex
		{
			get { return _nodeIndex; }
			set { _nodeIndex = value; }
		}

		/// <summary>
		/// The revision of the topology the context was taken from.
		/// </summary>
		public ushort ContextRevision
		{
			get { return _contextRevision; }
			set { _contextRevision = value; }
		}

		/// <summary>
		/// The positions of the child elements from the ALVATEC to the element (none for the
		/// ALVATEC, the root and the diagnostic gateway port).
		/// </summary>
		internal int[] Indices
		{
			get
			{
				List<int> indices = new List<int>();
				byte[] all = { _portIndex, _admIndex, _segmentIndex, _nodeIndex };
				int depth = _type >= ContextType.Port && _type <= ContextType.FieldDevice ? _type - ContextType.Alvatec : 0;
				for (int i = 0; i < depth; i++)
				{
					indices.Add(all[i]);
				}
				return indices.ToArray();
			}
		}

		public override string ToString()
		{
			string path;
			switch (_type)
			{
				case ContextType.Root:
					path = string.Empty;
					break;
				case ContextType.INVALID:
					return "INVALID";
				case ContextType.DiagnosticPort:
					path = AlvatecName + "/" + DiagnosticPortName;
					break;
				default:
					path = AlvatecName;
					foreach (int index in Indices)
					{
						path += "/" + index.ToString(CultureInfo.InvariantCulture);
					}
					break;
			}
			return _contextRevision != 0 ? path + "#" + _contextRevision.ToString(CultureInfo.InvariantCulture) : path;
		}
	}
}
