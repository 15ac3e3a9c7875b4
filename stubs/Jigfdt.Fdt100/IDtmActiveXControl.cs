// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100 (the FDT interfaces between a frame
// application, a DTM and its user interface; not served by a package registry). Only the members
// that the suite and the frame stand-in (stubs/FdtFrame) call.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// A DTM user interface that the frame creates from the CLSID the DTM named and embeds.
	/// </summary>
	public interface IDtmActiveXControl
	{
		/// <summary>Binds the control to its DTM and the function it shows.</summary>
		bool Init(IDtm dtm, string functionCall);

		/// <summary>Asks the control to end its function before the frame removes it.</summary>
		bool PrepareToRelease();
	}
}
