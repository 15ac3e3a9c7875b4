using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The device a snapshot was taken with: its module type, serial number, software revision,
	/// name, the DTM revision that read it, and the snapshot protocol revision and capabilities.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTDevice
	{
		/// <summary>The module type as the snapshot stores name it (e.g. "HD2-DM-A"; other files name their own).</summary>
		[XmlAttribute]
		public string ModuleType;

		[XmlAttribute]
		public string SerialNumber;

		[XmlAttribute]
		public string SWRevision;

		[XmlAttribute]
		public string DeviceName;

		[XmlAttribute]
		public string DTMRevision;

		[XmlAttribute]
		public uint ProtocolRevision;

		[XmlAttribute]
		public ulong Capabilities;
	}
}
