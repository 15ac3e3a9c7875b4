// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100 (the FDT interfaces between a frame
// application, a DTM and its user interface; not served by a package registry). Only the members
// that the suite and the frame stand-in (stubs/FdtFrame) call.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// The frame's callbacks for the answers to a DTM's IDtmSingleDeviceDataAccess requests, each
	/// with the invokeId of its request and the answer as FDT item XML.
	/// </summary>
	public interface IDtmSingleDeviceDataAccessEvents
	{
		void OnItemListResponse(string invokeId, string response);
		void OnReadResponse(string invokeId, string response);
		void OnWriteResponse(string invokeId, string response);
	}
}
