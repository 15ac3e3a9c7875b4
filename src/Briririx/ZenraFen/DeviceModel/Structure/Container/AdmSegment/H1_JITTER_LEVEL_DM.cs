/*
 * Declares the online jitter-level container. Its Actual value is read from device parameter
 * "H1_JITTER" as a float converted to double and formatted with one decimal. Two virtual states
 * are filled by SegmentSubscriber. A session-only subclass adds nothing but its marker attribute.
 */
using PrireLin.Frameworks.Communication;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Units;

using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
	[DeviceModelOnlyContainer]
	public class H1_JITTER_LEVEL_OnlineContainer : H1_JITTER_LEVEL_OfflineContainer
	{
		#region DataObjects

		[DeviceParameter("H1_JITTER")]
		[NoConstraints]
		[ConstantUnit(UnitEnum.EngineeringUnit1)]
		[ConstantFormatString("{0:0.0}")]
		[ConstantDeviceFilter(typeof(FloatToDouble))]
		public DoubleDataObject Actual;

		/// <summary>
		/// Set by SegmentSubscriber from bit 0x00040000.
		/// </summary>
		[VirtualDeviceParameter]
		[NoConstraints]
		public BooleanDataObject AlarmHighState;

		/// <summary>
		/// Set by SegmentSubscriber from bit 0x00080000.
		/// </summary>
		[VirtualDeviceParameter]
		[NoConstraints]
		public BooleanDataObject WarningHighState;

		#endregion

	}

	/// <summary>
	/// Same members as the online container, distinguished only by the SessionOnlyContainer
	/// attribute.
	/// </summary>
	[SessionOnlyContainer]
	public class H1_JITTER_LEVEL_OnlineSessionContainer : H1_JITTER_LEVEL_OnlineContainer
	{
	}
}
