using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Frameworks.DataObjects.Filters;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MAX;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Custom signal average 1s level high segment data object
    /// </summary>
    public abstract class DmaSegment_SIGNAL_LEVEL_High : DataObjectContainerBase
    {
        #region Data Objects

        /// <summary>
        /// Hysteresis. Unit: same as the unit of the C_H1_SIGNAL_LEVEL_MAX_A and C_H1_SIGNAL_LEVEL_MAX_W.
        /// </summary>
        [DeviceParameterWritable("C_H1_SIGNAL_LEVEL_HYS_MAX")]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Primary)]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [Persistent]
        [ProcessClassAttributes]
        [AttributeDependency("Max", typeof(HysteresisHighWarningRule), nameof(WarningHighLimit), nameof(Hysteresis) + "." + nameof(Hysteresis.AbsMax))]
        public Hysteresis Hysteresis;

        /// <summary>
        /// Upper alarm limit. Unit: same as the unit of the C_H1_SIGNAL_LEVEL_MAX_A and C_H1_SIGNAL_LEVEL_MAX_W.
        /// </summary>
        [DeviceParameterWritable("C_H1_SIGNAL_LEVEL_MAX_A")]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [Persistent]
        [ProcessClassAttributes]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        public AlarmHighLimit AlarmHighLimit;

        /// <summary>
        /// Upper warning limit. Unit: same as the unit of the C_H1_SIGNAL_LEVEL_MAX_A and C_H1_SIGNAL_LEVEL_MAX_W.
        /// </summary>
        [DeviceParameterWritable("C_H1_SIGNAL_LEVEL_MAX")]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Primary)]
        [Persistent]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [ProcessClassAttributes]
        [AttributeDependency("Min", typeof(AdmMaxCalcDependency), nameof(WarningHighLimit) + "." + nameof(WarningHighLimit.AbsMin), nameof(Hysteresis))]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        public WarningHighLimit WarningHighLimit;

        #endregion
    }
}
