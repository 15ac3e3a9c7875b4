using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>
	/// Gives the relay output report template the report it shows.
	/// </summary>
	public class RelayOutputReportReader
	{
		public readonly ROReport Report;

		public RelayOutputReportReader(ROReport report, IResourceManager resourceManager)
		{
			Report = report;
		}

		/// <summary>The relay output reports as an XML document's text.</summary>
		public static string Serialize(RelayOutputContainer container)
		{
			XmlSerializer serializer = PrecompiledXmlSerializer.CreateSerializer(typeof(RelayOutputContainer));
			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				serializer.Serialize(writer, container);
				return writer.ToString();
			}
		}
	}
}
