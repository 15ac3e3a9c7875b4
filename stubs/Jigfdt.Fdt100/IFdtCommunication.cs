// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100: the communication channel of a
// parent DTM, on which a child DTM connects to its device and sends its transactions (FDT
// protocol documents, e.g. the FF H1 communication schema); the answers come back on the child's
// IFdtCommunicationEvents.
namespace Jigfdt.Fdt100
{
	public interface IFdtCommunication
	{
		/// <summary>Connects (ConnectRequest document); false where the channel takes no request.</summary>
		bool ConnectRequest(IFdtCommunicationEvents communicationEvents, string invokeId, string protocolId, string xmlDocument);

		/// <summary>A transaction on the connection of the communication reference.</summary>
		bool TransactionRequest(string communicationReference, string invokeId, string xmlDocument);

		/// <summary>Ends the connection of the communication reference (DisconnectRequest document).</summary>
		bool DisconnectRequest(string communicationReference, string invokeId, string xmlDocument);
	}
}
