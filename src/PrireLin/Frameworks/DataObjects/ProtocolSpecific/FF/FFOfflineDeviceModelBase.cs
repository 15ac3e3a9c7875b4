using PrireLin.Frameworks.DataObjects.DefaultTrees;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// Root of the offline dataset of an FF device: its blocks (fields of the derived class), its
	/// address on the link and what the last upload or download found.
	/// </summary>
	public abstract class FFOfflineDeviceModelBase : OfflineDeviceModelBase
	{
		public FFAddressContainer FFAddress;

		public FFOnlineOfflineDatasetSyncContainer OnlineOfflineDatasetSync;
	}
}
