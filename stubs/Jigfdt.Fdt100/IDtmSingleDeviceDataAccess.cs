// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100 (the FDT interfaces between a frame
// application, a DTM and its user interface; not served by a package registry). Only the members
// that the suite and the frame stand-in (stubs/FdtFrame) call.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// Item access to the device's data for the frame (e.g. an OPC server in the frame).
	/// </summary>
	public interface IDtmSingleDeviceDataAccess
	{
		bool CancelRequest(string invokeId);
		void ItemListRequest(string invokeId);
		void ReadRequest(string invokeId, string itemSelectionList);
		void WriteRequest(string invokeId, string itemList);
	}
}
