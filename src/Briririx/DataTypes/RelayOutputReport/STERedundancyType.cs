using System.Xml.Serialization;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>Whether the ADM's board of a relay output report is redundant.</summary>
	[XmlType(Namespace = RelayOutputContainer.XmlNamespace)]
	public enum STERedundancyType
	{
		NON_REDUNDANT,
		REDUNDANT
	}
}
