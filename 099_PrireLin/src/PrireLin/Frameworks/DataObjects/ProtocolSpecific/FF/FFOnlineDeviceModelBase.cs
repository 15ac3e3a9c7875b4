using PrireLin.Frameworks.DataObjects.DefaultTrees;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// Root of the online device model of an FF device: its blocks (fields of the derived class).
	/// </summary>
	public abstract class FFOnlineDeviceModelBase : OnlineDeviceModelBase
	{
	}
}
