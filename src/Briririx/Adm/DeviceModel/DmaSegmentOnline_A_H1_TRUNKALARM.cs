/*
 * Declares a segment's online trunk-alarm pair: a writable alarm configuration and the alarm state
 * read from the device, both tied to the same two applicability paths.
 */
using System.Xml.Serialization;

using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Implementation.Application.Communication;
using CoDIA;
using BrinoLin.Infrastructure.Logging;

using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
	public class DmaSegmentOnline_A_H1_TRUNKALARM : DataObjectContainerBase
	{
		/// <summary>
		/// Of the pair, only the writable configuration carries a subscription-based RefreshType
		/// entry; both fields are in the snapshot subscription list.
		/// </summary>
		[DeviceParameterWritable("AC_H1_TRUNKALARM", ImplicitReadAfterWrite = true)]
		[ProcessClassAttributes()] // Service Parameter
		[ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.SubscriptionBased)]
		[ApplicableAndDeviceAccessIfArgumentsAreApplicable("$.DeviceIdentification.SupportsTrunkAlarms", "$.Board.IsNotDartOrStandaloneBoardConfigured")]
		public ParameterTemplates.Segment.A_H1_TRUNKALARM.AlarmConfigLabeledOnline AlarmConfig;

		/// <summary>
		/// The alarm state is read-only and carries no context entry, unlike AlarmConfig.
		/// </summary>
		[DeviceParameter("AD_H1_TRUNKALARM")]
		[ProcessClassAttributes()] // Service Parameter
		[ApplicableAndDeviceAccessIfArgumentsAreApplicable("$.DeviceIdentification.SupportsTrunkAlarms", "$.Board.IsNotDartOrStandaloneBoardConfigured")]
		public ParameterTemplates.Segment.A_H1_TRUNKALARM.AlarmLabeledOnline Alarm;
	}
}
