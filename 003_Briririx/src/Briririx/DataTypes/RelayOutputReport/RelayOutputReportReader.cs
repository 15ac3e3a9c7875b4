using BrinoLin.Infrastructure.Localization;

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
	}
}
