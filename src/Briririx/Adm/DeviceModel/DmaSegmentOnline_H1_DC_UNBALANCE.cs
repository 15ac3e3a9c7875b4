/*
 * Adds a segment's online DC-unbalance objects to its base type: a filtered measured value,
 * writable high and low alarm configurations with their alarm states, and a minimum and maximum
 * derived from the measured value. All but the two derived values carry device parameter names and
 * appear in the snapshot subscription list.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.Implementation.Application.Communication;
using CoDIA;

using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
	public class DmaSegmentOnline_H1_DC_UNBALANCE : DmaSegment_H1_DC_UNBALANCE
	{
		/// <summary>
		/// Two filters indexed 0 and 1 take the raw device value through two steps to the double
		/// Actual. Actual's dependency watches $.Board.D_BOARD_TYPE, whereas the two configurations
		/// below watch $.Board.C_BOARD_TYPE.
		/// </summary>
		[DeviceParameter("D_H1_DC_UNBALANCE")]
        [ConstantDeviceFilter(0, typeof(U16ToI16))]
        [ConstantDeviceFilter(1, typeof(I16ToDouble))]
		[ProcessClassAttributes()] // Service Parameter
		[ApplicablePropagationInhibited]
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.D_BOARD_TYPE")]
		public ParameterTemplates.Segment.H1_DC_UNBALANCE.Actual Actual;

		[DeviceParameterWritable("AC_H1_DC_UNBALANCE_HIGH", ImplicitReadAfterWrite = true)]
		[ProcessClassAttributes()] // Service Parameter
		[ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.SubscriptionBased)]
		[ApplicablePropagationInhibited]
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
		public ParameterTemplates.Segment.H1_DC_UNBALANCE.AlarmHighConfigOnline AlarmHighConfig;

		/// <summary>
		/// The alarm states carry no dependency or propagation attribute, unlike their
		/// configurations.
		/// </summary>
		[DeviceParameter("AD_H1_DC_UNBALANCE_HIGH")]
		[ProcessClassAttributes()] // Service Parameter
		public ParameterTemplates.Segment.H1_DC_UNBALANCE.AlarmHigh AlarmHigh;

		[DeviceParameterWritable("AC_H1_DC_UNBALANCE_LOW", ImplicitReadAfterWrite = true)]
		[ProcessClassAttributes()] // Service Parameter
		[ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.SubscriptionBased)]
		[ApplicablePropagationInhibited]
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
		public ParameterTemplates.Segment.H1_DC_UNBALANCE.AlarmLowConfigOnline AlarmLowConfig;

		[DeviceParameter("AD_H1_DC_UNBALANCE_LOW")]
		[ProcessClassAttributes()] // Service Parameter
		public ParameterTemplates.Segment.H1_DC_UNBALANCE.AlarmLow AlarmLow;

		/// <summary>
		/// Computed by a rule from Actual rather than read from the device, so it has no device
		/// parameter name; the same holds for ActualMaximum.
		/// </summary>
		[Dependency(typeof(DoubleOnlineMinCalcRule), "Actual")]
		[ProcessClassAttributes()] // Service Parameter
		public ParameterTemplates.Segment.H1_DC_UNBALANCE.ActualMinimum ActualMinimum;

		[Dependency(typeof(DoubleOnlineMaxCalcRule), "Actual")]
        [ProcessClassAttributes()] // Service Parameter
		public ParameterTemplates.Segment.H1_DC_UNBALANCE.ActualMaximum ActualMaximum;
	}
}
