/*
 * Session-only container that holds a single alarm configuration object for trunk alarms during
 * commissioning.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
	[SessionOnlyContainer]
	public class Commissioning_A_H1_TRUNKALARM: DataObjectContainerBase
	{
		/// <summary>
		/// Applicability and device access depend on two referenced paths: trunk alarm support in
		/// the device identification, and a board-detection flag.
		/// </summary>
		[global::Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.ApplicableAndDeviceAccessIfArgumentsAreApplicable("$.DeviceIdentification.SupportsTrunkAlarms", "$.Board.IsNotDartOrStandaloneBoardDetected")]
	    [ProcessClassAttributes]
	    public ParameterTemplates.Segment.A_H1_TRUNKALARM.AlarmConfigLabeledOffline AlarmConfig;
	}
}
