using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Refresh parameters a diverse segment with DC unbalance alarm.
    /// </summary>
    public abstract class DmaSegment_H1_DC_UNBALANCE : DataObjectContainerBase
    {
        #region Data Objects

        /// <summary>
        /// Hysteresis. Unit: same as C_H1_DC_UNBALANCE_MIN, _MAX, _MIN_A, _MAX_A.
        /// </summary>
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
        [DeviceParameterWritable("C_H1_DC_UNBALANCE_HYS")]
        [ProcessClassAttributes]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Primary)]
        [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), nameof(WarningLowLimit), nameof(WarningHighLimit), nameof(Hysteresis) + "." + nameof(Hysteresis.AbsMax))]
        [ApplicablePropagationInhibited]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [Persistent]
        public Hysteresis Hysteresis;

        /// <summary>
        /// Lower alarm limit. Unit: same as C_H1_DC_UNBALANCE_MIN, _MAX, _MIN_A, _MAX_A.
        /// </summary>
        [DeviceParameterWritable("C_H1_DC_UNBALANCE_MIN_A")]
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [ConstantDeviceFilter(0, typeof(U16ToI16))]
        [ConstantDeviceFilter(1, typeof(I16ToDouble))]
        [Persistent]
        public AlarmLowLimit AlarmLowLimit;

        /// <summary>
        /// Upper alarm limit. Unit: same as C_H1_DC_UNBALANCE_MIN, _MAX, _MIN_A, _MAX_A.
        /// </summary>
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
        [DeviceParameterWritable("C_H1_DC_UNBALANCE_MAX_A")]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        [Persistent]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [ConstantDeviceFilter(0, typeof(U16ToI16))]
        [ConstantDeviceFilter(1, typeof(I16ToDouble))]
        public AlarmHighLimit AlarmHighLimit;

        /// <summary>
        /// Lower warning limit. Unit: same as C_H1_DC_UNBALANCE_MIN, _MAX, _MIN_A, _MAX_A.
        /// </summary>
        [DeviceParameterWritable("C_H1_DC_UNBALANCE_MIN")]
        [ApplicablePropagationInhibited]
        [ConstantDeviceFilter(0, typeof(U16ToI16))]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Primary)]
        [ProcessClassAttributes]
        [Persistent]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [ConstantDeviceFilter(1, typeof(I16ToDouble))]
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
        [AttributeDependency("Max", typeof(WarningMinLimitMaxRule), nameof(WarningHighLimit), nameof(Hysteresis))]
        public WarningLowLimit WarningLowLimit;

        /// <summary>
        /// Upper warning limit. Unit: same as C_H1_DC_UNBALANCE_MIN, _MAX, _MIN_A, _MAX_A.
        /// </summary>
        [DeviceParameterWritable("C_H1_DC_UNBALANCE_MAX")]
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.EConfigDevice)]
        [ConstantDeviceFilter(0, typeof(U16ToI16))]
        [ApplicablePropagationInhibited]
        [ConstantDeviceFilter(1, typeof(I16ToDouble))]
        [ProcessClassAttributes]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Primary)]
        [AttributeDependency("Min", typeof(WarningMaxLimitMinRule), nameof(WarningLowLimit), nameof(Hysteresis))]
        [Persistent]
        public WarningHighLimit WarningHighLimit;

        #endregion

    }
}
