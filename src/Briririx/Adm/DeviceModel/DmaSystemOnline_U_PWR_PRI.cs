/*
 * Describes the primary supply voltage as online device parameters: the measured value, its alarm
 * limits, alarm states, writable alarm configs and the running minimum and maximum. Measured value
 * and limits are read as 16-bit device values, converted to double and then scaled. The minimum
 * and maximum aren't read from the device; calculation rules derive them from Actual.
 */
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    public class DmaSystemOnline_U_PWR_PRI : DmaSystem_U_PWR_PRI
    {
        #region Data Object Properties

        /// <summary>
        /// Filters apply in index order: U16ToDouble first, then DoubleScaler with arguments 0.1
        /// and 1.
        /// </summary>
        [DeviceParameter("D_U_PWR_PRI")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), new object[] { 0.1, 1 })]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_PRI.Actual Actual;

        [DeviceParameter("D_U_PWR_PRI_MAX_A")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), new object[] { 0.1, 1 })]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_PRI.AlarmHighLimit AlarmHighLimit;

        [DeviceParameter("D_U_PWR_PRI_MIN_A")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), new object[] { 0.1, 1 })]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_PRI.AlarmLowLimit AlarmLowLimit;

        /// <summary>
        /// Alarm states are read without conversion filters, unlike the numeric values above.
        /// </summary>
        [DeviceParameter("AD_U_PWR_PRI_LOW")]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_PRI.AlarmLow AlarmLow;

        [DeviceParameter("AD_U_PWR_PRI_HIGH")]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_PRI.AlarmHigh AlarmHigh;



        /// <summary>
        /// Written with an implicit read-back after each write, and marked with the OnlyWrite
        /// refresh type for the communication service; SupplyVoltageOnlineSessionContainer starts
        /// this record's RESET command.
        /// </summary>
        [DeviceParameterWritable("AC_U_PWR_PRI_HIGH", ImplicitReadAfterWrite = true)]
        [ConstantContextEntryAttribute("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlyWrite)]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_PRI.AlarmHighConfigOnline AlarmHighConfig;

        [DeviceParameterWritable("AC_U_PWR_PRI_LOW", ImplicitReadAfterWrite = true)]
        [ConstantContextEntryAttribute("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlyWrite)]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_PRI.AlarmLowConfigOnline AlarmLowConfig;

        /// <summary>
        /// Computed by DoubleOnlineMinCalcRule from the sibling Actual value; ActualMaximum below
        /// uses the max rule the same way.
        /// </summary>
        [DependencyAttribute(typeof(DoubleOnlineMinCalcRule),
           "Actual")]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_PRI.ActualMinimum ActualMinimum;

        [DependencyAttribute(typeof(DoubleOnlineMaxCalcRule),
           "Actual")]
        [ProcessClassAttributesAttribute]
        public ParameterTemplates.System.U_PWR_PRI.ActualMaximum ActualMaximum;

        #endregion
    }
}
