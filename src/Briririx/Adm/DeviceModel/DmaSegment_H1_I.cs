using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Frameworks.DataObjects.Filters;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_I;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Diverse 1s average current segment data object
    /// </summary>
    public abstract class DmaSegment_H1_I : DataObjectContainerBase
    {
        #region Data Objects

        /// <summary>
        /// Hysteresis. Unit: A.
        /// </summary>
        [Dependency(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard),
            "$.Board.C_BOARD_TYPE")]
        [ApplicablePropagationInhibited]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), nameof(WarningLowLimit), nameof(WarningHighLimit), nameof(Hysteresis) + "." + nameof(Hysteresis.AbsMax))]
        [DeviceParameterWritable("C_H1_I_HYS")]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Primary)]
        [ProcessClassAttributes]
        [Persistent]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        public Hysteresis Hysteresis;

        /// <summary>
        /// Lower warning limit. Unit: A.
        /// </summary>
        [DeviceParameterWritable("C_H1_I_MIN")]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Primary)]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [ProcessClassAttributes]
        [Persistent]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [AttributeDependency("Max", typeof(WarningMinLimitMaxRule), nameof(WarningHighLimit), nameof(Hysteresis))]
        [Dependency(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard),
            "$.Board.C_BOARD_TYPE")]
        [ApplicablePropagationInhibited]
        public WarningLowLimit WarningLowLimit;

        /// <summary>
        /// Upper warning limit. Unit: A.
        /// </summary>
        [Dependency(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard),
            "$.Board.C_BOARD_TYPE")]
        [DeviceParameterWritable("C_H1_I_MAX")]
        [ApplicablePropagationInhibited]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Primary)]
        [AttributeDependency("Min", typeof(WarningMaxLimitMinRule), nameof(WarningLowLimit), nameof(Hysteresis))]
        [Persistent]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [ProcessClassAttributes]
        public WarningHighLimit WarningHighLimit;

        #endregion
    }
}
