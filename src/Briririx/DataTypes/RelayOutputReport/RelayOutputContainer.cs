using System;
using System.Xml.Serialization;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>
	/// The relay output reports of a snapshot store, as one XML document (root element
	/// RelayOutputContainer, one RelayOutputReport element a report).
	/// </summary>
	[Serializable]
	[XmlRoot("RelayOutputContainer", Namespace = XmlNamespace, IsNullable = false)]
	[XmlType(Namespace = XmlNamespace)]
	public class RelayOutputContainer
	{
		/// <summary>The namespace of a relay output report document.</summary>
		public const string XmlNamespace = "http://www.welvonia.com/2005/RelayOutputReport.xsd";

		[XmlElement("RelayOutputReport")]
		public ROReport[] RelayOutputReport;
	}
}
