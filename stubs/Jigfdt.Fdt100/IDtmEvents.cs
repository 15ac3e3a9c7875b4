// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100 (the FDT interfaces between a frame
// application, a DTM and its user interface; not served by a package registry). Only the members
// that the suite and the frame stand-in (stubs/FdtFrame) call.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// Callbacks of a DTM to its frame application.
	/// </summary>
	public interface IDtmEvents
	{
		/// <summary>The DTM reports an error to the user through the frame.</summary>
		void OnErrorMessage(string systemTag, string errorMessage);

		/// <summary>An upload the frame started (IDtmOnlineParameter.UploadRequest) has ended.</summary>
		void OnUploadFinished(string systemTag, string invokeId, bool success);

		/// <summary>A download the frame started (IDtmOnlineParameter.DownloadRequest) has ended.</summary>
		void OnDownloadFinished(string systemTag, string invokeId, bool success);

		/// <summary>A function the frame invoked (IDtm.InvokeFunctionRequest) has ended.</summary>
		void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success);
	}
}
