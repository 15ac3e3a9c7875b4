using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Reads the ALVATEC server's revision (GetRevision).
	/// </summary>
	[Serializable()]
	public class GetRevisionRequestItem : AlvatecRequestBase
	{	}
}
