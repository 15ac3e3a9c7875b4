using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The board type as a snapshot names it.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public enum STEBoardType
	{
		[XmlEnum("500mA non-IS")]
		D_BC_500mA_NONIS,

		[XmlEnum("360mA theoretical")]
		D_BC_360mA_THEORETICAL,

		[XmlEnum("500mA theoretical")]
		D_BC_500mA_THEORETICAL
	}
}
