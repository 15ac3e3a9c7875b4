using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>The polarity of a field device's signal as a snapshot records it.</summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public enum STEPolarity
	{
		Normal,
		Inverse
	}
}
