// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100: the frame's side of a DTM's user
// interfaces, through which a DTM asks the frame to open the user interface of a function (one its
// GUI or another DTM started); the frame then creates it as for its own call (IDtmActiveXInformation).
namespace Jigfdt.Fdt100
{
	public interface IFdtActiveX
	{
		bool OpenActiveXControlRequest(string systemTag, string functionCall);
	}
}
