using PrireLin.Frameworks.DataObjects.DefaultTrees;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// Root of an offline session of an FF device model (its block containers are fields of the
	/// derived class).
	/// </summary>
	public abstract class FFOfflineSessionBase : OfflineSessionBase
	{
	}
}
