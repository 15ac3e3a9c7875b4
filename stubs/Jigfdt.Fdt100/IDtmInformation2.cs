// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100 (the FDT interfaces between a frame
// application, a DTM and its user interface; not served by a package registry). Only the members
// that the suite and the frame stand-in (stubs/FdtFrame) call.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// The device identification a DTM supports for a protocol.
	/// </summary>
	public interface IDtmInformation2
	{
		string GetDeviceIdentificationInformation(string request, string protocolId);
	}
}
