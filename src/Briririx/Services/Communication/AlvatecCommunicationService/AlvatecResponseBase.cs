using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Base of the answers of the ALVATEC server that an AlvatecTransactionResponse carries back
	/// from the ALVATEC communication server, one type a request type.
	/// </summary>
	[Serializable()]
	public abstract class AlvatecResponseBase
	{
	}
}
