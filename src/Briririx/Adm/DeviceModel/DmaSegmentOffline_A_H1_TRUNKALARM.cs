/*
 * Declares the offline segment's trunk alarm configuration as a single data object bound to a
 * device parameter.
 */
#region Using Directives

using Briririx.Adm.DeviceModel.DataObjects;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.A_H1_TRUNKALARM;
using PrireLin.Frameworks.DataObjects;

using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
#endregion

namespace Briririx.Adm.DeviceModel
{

    public class DmaSegmentOffline_A_H1_TRUNKALARM : DataObjectContainerBase
    {
        /// <summary>
        /// The attribute ties applicability and device access to two arguments: trunk alarm support
        /// and the board configuration. The field is written to the device parameter
        /// AC_H1_TRUNKALARM.
        /// </summary>
        [ApplicableAndDeviceAccessIfArgumentsAreApplicable(
            "$.DeviceIdentification.SupportsTrunkAlarms",
            "$.Board.IsNotDartOrStandaloneBoardConfigured"),
        DeviceParameterWritable("AC_H1_TRUNKALARM"),
        ProcessClassAttributes]
        public AlarmConfigLabeledOffline AlarmConfig;
    }
}
