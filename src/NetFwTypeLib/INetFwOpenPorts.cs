using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
	/// <summary>
	/// Collection of the ports a firewall service opens (INetFwService.GloballyOpenPorts). Its
	/// members are not called here.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("C0E9D7FA-E07E-430A-B19A-090CE82D92E2")]
	[ComVisible(true)]
	public interface INetFwOpenPorts
	{
	}
}
