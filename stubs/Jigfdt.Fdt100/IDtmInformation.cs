// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100 (the FDT interfaces between a frame
// application, a DTM and its user interface; not served by a package registry). Only the members
// that the suite and the frame stand-in (stubs/FdtFrame) call.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// What a DTM tells of itself before it is placed in a project: its name, vendor and version
	/// and the device types it serves.
	/// </summary>
	public interface IDtmInformation
	{
		/// <summary>The DTMInformationSchema document: DtmInfo with the DTM's fdt:VersionInformation and its fdt:DtmDeviceType(s).</summary>
		string GetInformation(string parameterPath);
	}
}
