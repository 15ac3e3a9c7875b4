using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Services.Application.DataAccess.PrintService
{
	/// <summary>
	/// Public interface for a concrete implementation of the service print.
	/// The concrete client implementation has to implement one of the following methods:
	/// - ReceiveResponse for synchronous message delivery
	/// - ReceiveRequest for asynchronous message delivery
	/// </summary>
	public interface IPrintClient: BrinoLin.Services.AbstractService.IAbstractClient
	{
		/// <summary>
		/// Returns the print data as a tree with rootNode at the top; result reports a failure for
		/// the request.
		/// </summary>
		void GetPrintDataResponse(int requestId, CoDIAException result, PrintTreenode rootNode);
	}
}
