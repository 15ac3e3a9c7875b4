using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The lowest and the highest value of one kind among the segment's field devices, with the
	/// address of the device that had each.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTPeakValue
	{
		[XmlAttribute]
		public double MinVal;

		[XmlAttribute]
		public byte MinAddress;

		[XmlAttribute]
		public double MaxVal;

		[XmlAttribute]
		public byte MaxAddress;
	}
}
