using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Reads the ALVATEC server's alarms and warnings (GetAlarmsAndWarnings).
	/// </summary>
	[Serializable()]
	public class GetAlarmsAndWarningsRequestItem : AlvatecRequestBase
	{	}
}
