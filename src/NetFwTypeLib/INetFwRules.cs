using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
	/// <summary>
	/// Collection of firewall rules (INetFwServiceRestriction.Rules). Its members are not called
	/// here.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("9C4C6277-5027-441E-AFAE-CA1F542DA009")]
	[ComVisible(true)]
	public interface INetFwRules
	{
	}
}
