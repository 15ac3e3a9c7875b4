using System;

namespace Briririx.DataTypes.Reports
{
	/// <summary>
	/// Result of a report wizard's run, stored SOAP serialized in the wizard's report data.
	/// </summary>
	[Serializable]
	public class ReportResult
	{
	}
}
