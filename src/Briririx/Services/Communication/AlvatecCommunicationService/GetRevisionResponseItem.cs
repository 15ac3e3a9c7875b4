using System;
using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// The answer to a GetRevisionRequestItem.
	/// </summary>
	[Serializable()]
	public class GetRevisionResponseItem : AlvatecResponseBase
	{
		public readonly Revision Revision;

		public GetRevisionResponseItem(Revision revision)
		{
			Revision = revision;
		}
	}
}
