// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100 (the FDT interfaces between a frame
// application, a DTM and its user interface; not served by a package registry). Only the members
// that the suite and the frame stand-in (stubs/FdtFrame) call.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// Upload and download of the device's parameters, started by the frame.
	/// </summary>
	public interface IDtmOnlineParameter
	{
		bool CancelAction(string invokeId);
		bool DownloadRequest(string invokeId, string parameterPath);
		bool UploadRequest(string invokeId, string parameterPath);
	}
}
