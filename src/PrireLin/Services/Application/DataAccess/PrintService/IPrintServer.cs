namespace PrireLin.Services.Application.DataAccess.PrintService
{
	/// <summary>
	/// Public interface for a concrete implementation of the service print
	/// The concrete server implementation has to implement one of the following methods:
	/// - SendResponse for immediate replying
	/// - SendAsyncResponse to buffer one response
	/// - SendErrorResponse if an internal error had happend
	/// </summary>
	public interface IPrintServer: BrinoLin.Services.AbstractService.IAbstractServer
	{
		/// <summary>
		/// Requests the print data tree; the only argument is the requestId used to match the
		/// response.
		/// </summary>
		void GetPrintDataRequest(int requestId);
	}
}
