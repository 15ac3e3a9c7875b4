using PrireLin.Frameworks.DataObjects.DefaultTrees;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// Root of the online device model of an FF device: its blocks (fields of the derived class)
	/// and its address on the link.
	/// </summary>
	public abstract class FFOnlineDeviceModelBase : OnlineDeviceModelBase
	{
		public FFAddressContainer FFAddress;
	}
}
