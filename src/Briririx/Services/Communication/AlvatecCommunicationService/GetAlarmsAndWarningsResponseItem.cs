/*
 * Holds the Alarm array returned for a GetAlarmsAndWarningsRequestItem; readonly fixes only the
 * reference, so its elements can still change.
 */
using System;
using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// The answer to a GetAlarmsAndWarningsRequestItem.
	/// </summary>
	[Serializable()]
	public class GetAlarmsAndWarningsResponseItem : AlvatecResponseBase
	{
		public readonly Alarm[] Alarms;

		public GetAlarmsAndWarningsResponseItem(Alarm[] alarms)
		{
			Alarms = alarms;
		}
	}
}
