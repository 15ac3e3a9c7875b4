using System;
using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// The answer to a ScanPortRequestItem: one result a scanned port.
	/// </summary>
	[Serializable()]
	public class ScanPortResponseItem : AlvatecResponseBase
	{
		public readonly ScanPortResult[] Results;

		public ScanPortResponseItem(ScanPortResult[] results)
		{
			Results = results;
		}
	}
}
