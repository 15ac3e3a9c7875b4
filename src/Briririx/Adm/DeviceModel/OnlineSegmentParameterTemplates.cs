/*
 * Online templates that bind segment and node parameters to device parameter names. For jitter,
 * the raw reading passes through a two-step filter chain, an alarm threshold is read, and a
 * configurable threshold is written with a read afterwards. Minimum and maximum are then derived
 * from Actual by rules. The communication flag goes through U16ToBoolean, shows an ok or failure
 * icon, and also has derived minimum and maximum values.
 */
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DmaStructure;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
	#region H1_JITTER_LEVEL


	public class DmaSegmentOnline_H1_JITTER_LEVEL : DmaSegment_H1_JITTER_LEVEL
	{
		[ProcessClassAttributes]
		[ConstantDeviceFilter(0, typeof (U16ToDouble))]
		[ConstantDeviceFilter(1, typeof (DoubleScaler), 0.1, 1)]
		[NoConstraints]
		[DeviceParameter("D_H1_JITTER_LEVEL")]
		public ParameterTemplates.Segment.H1_JITTER_LEVEL.Actual Actual;

		[ProcessClassAttributes]
		[DeviceParameter("AD_H1_JITTER_HIGH")]
		public ParameterTemplates.Segment.H1_JITTER_LEVEL.AlarmHigh AlarmHigh;

		[ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.AllExceptLithiumAndBattery)]
		[DeviceParameterWritable("AC_H1_JITTER_HIGH", ImplicitReadAfterWrite=true)]
		[ProcessClassAttributes]
		public ParameterTemplates.Segment.H1_JITTER_LEVEL.AlarmHighConfigOnline AlarmHighConfig;

		[ProcessClassAttributes]
		[Dependency(typeof (DoubleOnlineMinCalcRule), "Actual")]
		public ParameterTemplates.Segment.H1_JITTER_LEVEL.ActualMinimum ActualMinimum;

		[ProcessClassAttributes]
		[Dependency(typeof (DoubleOnlineMaxCalcRule), "Actual")]
		public ParameterTemplates.Segment.H1_JITTER_LEVEL.ActualMaximum ActualMaximum;
	}
	#endregion H1_JITTER_LEVEL

	#region H1_COMMUNICATION_ACTIVE


	public class DmaSegmentOnline_H1_COMMUNICATION_ACTIVE : DataObjectContainerBase
	{
		[DeviceParameter("D_H1_COMMUNICATION_ACTIVE")]
		[ConstantDeviceFilter(typeof (U16ToBoolean))]
		[ConstantFalseImage("Namur.Icons", "DeviceStatus.Failure", "a5e0abe5-0824-44d9-9970-265fdc974014")]
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_COMMUNICATION_ACTIVE.Label", "59c8f74e-0476-476e-aecb-d6e41cd65a1f", "Communication Active", "Device Model Parameter")]
		[ConstantTrueImage("Namur.Icons", "DeviceStatus.Ok", "7f359300-6af2-4947-a6a7-fd620c6576ae")]
		[NoConstraints]
		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_COMMUNICATION_ACTIVE.Help", "10bef3ec-41e5-4678-b235-b817bd7f8686", "Segment Communication Active", "Device Model Parameter")]
		public BooleanDataObject Actual;

		/// <summary>
		/// Defaults of true for the minimum and false for the maximum are the neutral starting
		/// values for tracking a boolean minimum and maximum, where false sorts below true.
		/// </summary>
		[ConstantBooleanDefault(true)]
		[NoConstraints]
		[Dependency(typeof (BooleanOnlineMinCalcRule), "Actual")]
		public BooleanDataObject ActualMinimum;

		[NoConstraints]
		[ConstantBooleanDefault(false)]
		[Dependency(typeof (BooleanOnlineMaxCalcRule), "Actual")]
		public BooleanDataObject ActualMaximum;
	}
	#endregion H1_COMMUNICATION_ACTIVE

	#region Node JITTER_LEVEL

	public class DmaNodeOnline_JITTER_LEVEL : DataObjectContainerBase
	{
		/// <summary>
		/// Actual is applicable only through the two flags two levels up, IsListEntryValid and
		/// IsListEntryInRefList.
		/// </summary>
		[NodeItemApplicable("^.^.IsListEntryValid", "^.^.IsListEntryInRefList")]
		[ProcessClassAttributes]
		[NoConstraints]
		public ParameterTemplates.Node.JITTER_LEVEL.Actual Actual;
	}
	#endregion Node JITTER_LEVEL

}
