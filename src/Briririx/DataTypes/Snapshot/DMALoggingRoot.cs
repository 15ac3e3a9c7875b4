using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// Root of a snapshot document (schema DMALoggingBase): it holds either one snapshot report or a
	/// collection of them. Stored BZip2-compressed in *.dms files and as plain XML text in the
	/// device models' persistence.
	/// </summary>
	[XmlRoot("DMALoggingRoot", Namespace = XmlNamespace, IsNullable = false)]
	[XmlType(Namespace = XmlNamespace)]
	public class DMALoggingRoot
	{
		/// <summary>The namespace of every element of a snapshot document.</summary>
		internal const string XmlNamespace = "http://www.welvonia.com/2005/DMALoggingBase.xsd";

		[XmlElement("Snapshot", typeof(CTDMALoggingReport))]
		[XmlElement("SnapshotCollection", typeof(DMALoggingRootSnapshotCollection))]
		public object Item;
	}
}
