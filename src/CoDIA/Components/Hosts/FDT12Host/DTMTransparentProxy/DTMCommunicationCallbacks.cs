using BrinoLin.Infrastructure.DesignByContract;
using Jigfdt.Fdt100;

namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// The communication of a DTM with its device through its parent DTM's channel: each request
	/// goes on to the parent's IFdtCommunication. A DTM may refuse or check a request first
	/// (DTMTransparentProxyBase.GetCommunicationCallbacks gives its own callbacks).
	/// </summary>
	public class DTMCommunicationCallbacks : IFdtCommunication
	{
		/// <summary>The parent DTM's channel.</summary>
		protected readonly IFdtCommunication _communication;

		public DTMCommunicationCallbacks(IFdtCommunication communication, DTMTransparentProxyBase dtmCallback)
		{
			DbC.RequireParameterNotNull(this, communication, dtmCallback);
			_communication = communication;
		}

		public virtual bool ConnectRequest(IFdtCommunicationEvents callBack, string invokeId, string protocolId, string fieldbusFrame)
		{
			return _communication.ConnectRequest(callBack, invokeId, protocolId, fieldbusFrame);
		}

		public virtual bool TransactionRequest(string communicationReference, string invokeId, string xmlDocument)
		{
			return _communication.TransactionRequest(communicationReference, invokeId, xmlDocument);
		}

		public virtual bool DisconnectRequest(string communicationReference, string invokeId, string xmlDocument)
		{
			return _communication.DisconnectRequest(communicationReference, invokeId, xmlDocument);
		}
	}
}
