// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100: the answers of a parent DTM's
// communication channel to the child DTM that sent the requests (IFdtCommunication), each with the
// request's invokeId and the answer document.
namespace Jigfdt.Fdt100
{
	public interface IFdtCommunicationEvents
	{
		void OnConnectResponse(string invokeId, string response);

		void OnTransactionResponse(string invokeId, string response);

		void OnDisconnectResponse(string invokeId, string response);
	}
}
