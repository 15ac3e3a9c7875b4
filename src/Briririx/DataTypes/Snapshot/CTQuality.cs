using System.Collections.Generic;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The quality limits of a report, one per rated value, found by the value's name.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTQuality
	{
		[XmlElement("QualifiedVar")]
		public List<CTQualifiedVar> QualifiedVar = new List<CTQualifiedVar>();
	}
}
