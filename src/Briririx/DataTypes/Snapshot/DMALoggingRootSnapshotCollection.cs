using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// Two or more snapshot reports under one root.
	/// </summary>
	[XmlType(AnonymousType = true, Namespace = DMALoggingRoot.XmlNamespace)]
	public class DMALoggingRootSnapshotCollection
	{
		[XmlElement("Snapshot")]
		public CTDMALoggingReport[] Snapshot;
	}
}
