/*
 * Extends the offline H1_I container with an online Actual value read from device parameter "H1_I"
 * as a 16-bit value converted to double in current units. It also adds two virtual boolean warning
 * states. Actual and the WarningLow and WarningHigh members all carry the same dependency on the
 * board type two levels up, and the same inhibited applicable propagation.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;
using PrireLin.Frameworks.DataObjects.Filters;

using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
	/// <summary>
	/// The ApplyTo entries attach to WarningLow and WarningHigh the board-type dependency and
	/// propagation inhibition that Actual declares directly.
	/// </summary>
	[DeviceModelOnlyContainer]
    [ApplyTo("WarningLow", typeof(DependencyAttribute),     typeof(NotApplicableOnDartAndStandaloneBoard), "^.^.System.BOARD_TYPE")]
    [ApplyTo("WarningHigh", typeof(DependencyAttribute),    typeof(NotApplicableOnDartAndStandaloneBoard), "^.^.System.BOARD_TYPE")]
    [ApplyTo("WarningHigh", typeof(ApplicablePropagationInhibitedAttribute))]
    [ApplyTo("WarningLow", typeof(ApplicablePropagationInhibitedAttribute))]
	public class H1_I_OnlineContainer : H1_I_OfflineContainer
	{
		[DeviceParameter("H1_I")]
		[NoConstraints]
		[ConstantUnit(UnitEnum.Current)]
		[ConstantDeviceFilter(typeof(U16ToDouble))]
		[Dependency(typeof(NotApplicableOnDartAndStandaloneBoard), "^.^.System.BOARD_TYPE")]
        [ApplicablePropagationInhibited]
		public DoubleDataObject Actual;
		/// <summary>
		/// Has no device parameter of its own; SegmentSubscriber sets it from bit 0x00000080 of the
		/// segment status value.
		/// </summary>
		[NoConstraints]
		[VirtualDeviceParameter]
		public BooleanDataObject WarningLowState;
		/// <summary>
		/// Set by SegmentSubscriber from bit 0x00000040 of the segment status value.
		/// </summary>
		[NoConstraints]
		[VirtualDeviceParameter]
		public BooleanDataObject WarningHighState;
	}
}
