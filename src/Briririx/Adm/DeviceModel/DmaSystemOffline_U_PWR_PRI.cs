/*
 * Declares the offline objects of the primary supply voltage, extending DmaSystem_U_PWR_PRI with
 * alarm high and low switches, an alarm low limit and an alarm high limit. Only the two switches
 * carry a writable device parameter name; the high limit is tied through a dependency attribute to
 * board and segment module settings.
 */
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.System.U_PWR_PRI;

namespace Briririx.Adm.DeviceModel
{
    #region U_PWR_PRI offline data objects

    /// <summary>
    ///   The offline data objects of the primary supply voltage.
    /// </summary>
    public class DmaSystemOffline_U_PWR_PRI : DmaSystem_U_PWR_PRI
    {
        #region DataObjects

        // measured data configuration limits - A
        [DeviceParameterWritable("AC_U_PWR_PRI_HIGH")]
        [ProcessClassAttributes]
        public AlarmHighConfigOffline AlarmHighConfig;

        /// <summary>
        /// The low switch has its own device parameter name, so it is written separately from the
        /// high switch.
        /// </summary>
        [DeviceParameterWritable("AC_U_PWR_PRI_LOW")]
        [ProcessClassAttributes]
        public AlarmLowConfigOffline AlarmLowConfig;

        // measured data configuration lower limits - A
        [ProcessClassAttributes]
        public AlarmLowLimit AlarmLowLimit;

        /// <summary>
        /// SupplyVoltageHighSpecificationRule takes its ten arguments from C_BOARD_TYPE,
        /// C_BOARD_RED and module types A and B of segments 0 to 3, in that order.
        /// </summary>
        [ProcessClassAttributes]
        [NonExistingArgumentTolerantDependency(typeof(SupplyVoltageHighSpecificationRule),
            "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED",
            "$.Segment[0].Module.C_H1_MODULE_TYPE_A", "$.Segment[0].Module.C_H1_MODULE_TYPE_B",
            "$.Segment[1].Module.C_H1_MODULE_TYPE_A", "$.Segment[1].Module.C_H1_MODULE_TYPE_B",
            "$.Segment[2].Module.C_H1_MODULE_TYPE_A", "$.Segment[2].Module.C_H1_MODULE_TYPE_B",
            "$.Segment[3].Module.C_H1_MODULE_TYPE_A", "$.Segment[3].Module.C_H1_MODULE_TYPE_B")]
        public AlarmHighLimit AlarmHighLimit;

        #endregion

    }

    #endregion
}
