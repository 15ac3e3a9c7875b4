// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100 (the FDT interfaces between a frame
// application, a DTM and its user interface; not served by a package registry). Only the members
// that the suite and the frame stand-in (stubs/FdtFrame) call.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// Tells the frame which user interface class (an ActiveX control) shows a DTM function.
	/// </summary>
	public interface IDtmActiveXInformation
	{
		/// <summary>The CLSID (braced) of the user interface for the function call, or empty when it has none.</summary>
		string GetActiveXGuid(string functionCall);

		/// <summary>The ProgId of the user interface for the function call, or empty when it has none.</summary>
		string GetActiveXProgId(string functionCall);
	}
}
