// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100 (the FDT interfaces between a frame
// application, a DTM and its user interface; not served by a package registry). Only the members
// that the suite and the frame stand-in (stubs/FdtFrame) call.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// The frame application as handed to a DTM by IDtm.Environment; the frame also implements
	/// the callback interfaces (IDtmEvents).
	/// </summary>
	public interface IFdtContainer
	{
	}
}
