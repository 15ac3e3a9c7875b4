using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Base of the requests to the ALVATEC server that an AlvatecTransactionRequest carries to the
	/// ALVATEC communication server, which handles each by its type.
	/// </summary>
	[Serializable()]
	public abstract class AlvatecRequestBase
	{
	}
}
