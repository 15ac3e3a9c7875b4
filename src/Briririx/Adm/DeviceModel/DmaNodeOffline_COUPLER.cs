/*
 * Offline node container with a single alarm-configuration parameter. Its attributes bind the
 * parameter to the device parameter AC_NODE_COUPLER_ERROR and request a first-time refresh. They
 * also pass the write-baudrate capability and a relative path to IsListEntryValid to the
 * NodeItemApplicable rule.
 */
using PrireLin.Frameworks.DataObjects;

using Briririx.DataTypes;

using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel
{
	public class DmaNodeOffline_COUPLER : DataObjectContainerBase
	{
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritableAttribute("AC_NODE_COUPLER_ERROR"),
		PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.FirstTime),
		PrireLin.Frameworks.DataObjects.ProcessClassAttributesAttribute(),
		Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.NodeItemApplicable(AdmCapabilities.WRITE_BAUDRATE_SUPPORTED,
																	   "^.^.IsListEntryValid")]
		public Briririx.Adm.DeviceModel.ParameterTemplates.Node.COUPLER.AlarmConfigLabeledOffline AlarmConfig;
	}
}
