/*
 * Describes the secondary supply voltage with the same parameter layout and conversion filters as
 * the primary one, plus applicability rules tied to the board type. Actual, both limits and both
 * alarm configs carry DataObjectNotApplicableOnStandaloneBoard and ApplicablePropagationInhibited;
 * the two alarm states and the calculated minimum and maximum do not. The minimum and maximum are
 * derived from Actual rather than read from the device.
 */
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    public class DmaSystemOnline_U_PWR_SEC : DmaSystem_U_PWR_SEC
    {
        #region Data Object Properties

        /// <summary>
        /// The rule for the measured value reads "$.Board.D_BOARD_TYPE", while the limits and
        /// configs below read "$.Board.C_BOARD_TYPE".
        /// </summary>
        [DependencyAttribute(typeof(DataObjectNotApplicableOnStandaloneBoard),
        "$.Board.D_BOARD_TYPE")]
        [DeviceParameter("D_U_PWR_SEC")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), new object[] { 0.1, 1 })]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_SEC.Actual Actual;

        /// <summary>
        /// Applicability comes from the configured board type; the same rule, path and filters
        /// repeat for the low limit.
        /// </summary>
        [DependencyAttribute(typeof(DataObjectNotApplicableOnStandaloneBoard),
        "$.Board.C_BOARD_TYPE")]
        [DeviceParameter("D_U_PWR_SEC_MAX_A")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), new object[] { 0.1, 1 })]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributesAttribute]

        public ParameterTemplates.System.U_PWR_SEC.AlarmHighLimit AlarmHighLimit;

        [DependencyAttribute(typeof(DataObjectNotApplicableOnStandaloneBoard),
        "$.Board.C_BOARD_TYPE")]
        [DeviceParameter("D_U_PWR_SEC_MIN_A")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), new object[] { 0.1, 1 })]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributesAttribute]

        public ParameterTemplates.System.U_PWR_SEC.AlarmLowLimit AlarmLowLimit;

        /// <summary>
        /// Alarm states have no board-type rule, so only the other members are made not applicable
        /// by it.
        /// </summary>
        [DeviceParameter("AD_U_PWR_SEC_LOW")]
        [ProcessClassAttributesAttribute]

        public ParameterTemplates.System.U_PWR_SEC.AlarmLow AlarmLow;

        [DeviceParameter("AD_U_PWR_SEC_HIGH")]
        [ProcessClassAttributesAttribute]

        public ParameterTemplates.System.U_PWR_SEC.AlarmHigh AlarmHigh;


        /// <summary>
        /// Writable with implicit read-back and the OnlyWrite refresh type, and also subject to the
        /// board-type applicability rule; its RESET is started by the supply-voltage session reset.
        /// </summary>
        [DependencyAttribute(typeof(DataObjectNotApplicableOnStandaloneBoard),
        "$.Board.C_BOARD_TYPE")]
        [DeviceParameterWritable("AC_U_PWR_SEC_HIGH", ImplicitReadAfterWrite = true)]
        [ConstantContextEntryAttribute("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlyWrite)]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_SEC.AlarmHighConfigOnline AlarmHighConfig;

        [DependencyAttribute(typeof(DataObjectNotApplicableOnStandaloneBoard),
        "$.Board.C_BOARD_TYPE")]
        [DeviceParameterWritable("AC_U_PWR_SEC_LOW", ImplicitReadAfterWrite = true)]
        [ConstantContextEntryAttribute("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlyWrite)]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_SEC.AlarmLowConfigOnline AlarmLowConfig;

        /// <summary>
        /// Calculated from Actual by DoubleOnlineMinCalcRule, with no board-type rule of its own;
        /// ActualMaximum follows the same pattern with the max rule.
        /// </summary>
        [DependencyAttribute(typeof(DoubleOnlineMinCalcRule),
            "Actual")]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_SEC.ActualMinimum ActualMinimum;

        [DependencyAttribute(typeof(DoubleOnlineMaxCalcRule),
            "Actual")]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_SEC.ActualMaximum ActualMaximum;

        #endregion
    }
}
