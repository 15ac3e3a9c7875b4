using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Frameworks.DataObjects.Filters;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Custom signal 1s average level low segment data object
    /// </summary>
    public abstract class DmaSegment_SIGNAL_LEVEL_Low : DataObjectContainerBase
    {
        #region Data Objects

        /// <summary>
        /// Hysteresis. Unit: same as the unit of the C_H1_SIGNAL_LEVEL_MIN_A and C_H1_SIGNAL_LEVEL_MIN_W .
        /// </summary>
        [DeviceParameterWritable("C_H1_SIGNAL_LEVEL_HYS_MIN")]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
		[Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Primary)]
        [Persistent]
        [ProcessClassAttributes]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        public Hysteresis Hysteresis ;

        /// <summary>
        /// Lower alarm limit. Unit: same as the unit of the C_H1_SIGNAL_LEVEL_MIN_A and C_H1_SIGNAL_LEVEL_MIN_W.
        /// </summary>
		[ProcessClassAttributes]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [Persistent]
        [DeviceParameterWritable("C_H1_SIGNAL_LEVEL_MIN_A")]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        public AlarmLowLimit AlarmLowLimit;

        /// <summary>
        /// Lower warning limit. Unit: same as the unit of the C_H1_SIGNAL_LEVEL_MIN_A and C_H1_SIGNAL_LEVEL_MIN_W.
        /// </summary>
		[ProcessClassAttributes]
        [DeviceParameterWritable("C_H1_SIGNAL_LEVEL_MIN")]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Primary)]
        [Persistent]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        public WarningLowLimit WarningLowLimit;

        #endregion
    }
}
