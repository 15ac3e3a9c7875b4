/*
 * Declares the online variant of the device signal level container, adding one double value that
 * is read per device from a "DEVICE_{0}_SIGNAL_LEVEL" parameter and shown in power units.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.Communication;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmNode
{
	/// <summary>
	/// Inherits everything from the offline container and adds only Actual, whose name pattern has
	/// a format slot filled per device.
	/// </summary>
	public class DeviceSignalLevelOnlineContainer : DeviceSignalLevelOfflineContainer
	{
		/// <summary>
		/// signal level of all devices on fieldbus segment
		/// </summary>
		[DeviceParameter("DEVICE_{0}_SIGNAL_LEVEL", DeviceAccessFilter = typeof(FDDynamicDeviceAccessFilter))]
		[NoConstraints]
		[ConstantUnit(UnitEnum.Power)]
		[ConstantDeviceFilter(typeof(U16ToDouble))]
		public DoubleDataObject Actual;
	}
}
