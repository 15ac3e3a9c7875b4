/*
 * Maps the primary supply voltage warning band to three device parameters: a low limit, a high
 * limit and a hysteresis. Each value passes through the same chain: the raw U16 becomes a double
 * and is then scaled by 0.1. The three values constrain each other through rules. The low limit's
 * Max comes from the high limit and hysteresis, the high limit's Min from the low limit and
 * hysteresis, and the hysteresis Max from both limits and its own AbsMax.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.System.U_PWR_PRI;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Warning limits and hysteresis for the primary supply voltage. Each value goes to the device
    /// parameter named in its attribute, and writing it triggers a hardware refresh.
    /// </summary>
    public abstract class DmaSystem_U_PWR_PRI : DataObjectContainerBase
    {
        /// <summary>
        /// The device holds a U16 value. Filter 0 turns it into a double and filter 1 scales it by
        /// 0.1, so a raw 245 is shown as 24.5.
        /// </summary>
        [DeviceParameterWritable("C_U_PWR_PRI_MIN")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [AttributeDependency("Max", typeof(WarningMinLimitMaxRule), "WarningHighLimit", "Hysteresis")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public WarningLowLimit WarningLowLimit;

        /// <summary>
        /// This uses the same conversion as the low limit, so a raw 300 reads as 30.0. Its Min
        /// attribute is computed by WarningMaxLimitMinRule from WarningLowLimit and Hysteresis.
        /// Writing Persistent and ProcessClassAttributes as separate attributes means the same as
        /// the combined form on the other two fields.
        /// </summary>
        [DeviceParameterWritable("C_U_PWR_PRI_MAX")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [AttributeDependency("Min", typeof(WarningMaxLimitMinRule), "WarningLowLimit", "Hysteresis")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent]
        [ProcessClassAttributes]
        public WarningHighLimit WarningHighLimit;

        /// <summary>
        /// A raw 20 reads as 2.0. The rule for its Max gets three inputs: both limits, plus
        /// "Hysteresis.AbsMax", which is an attribute of this same field.
        /// </summary>
        [DeviceParameterWritable("C_U_PWR_PRI_HYS")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), "WarningLowLimit", "WarningHighLimit", "Hysteresis.AbsMax")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public Hysteresis Hysteresis;

        /// <summary>
        /// The class is abstract, so only derived containers call this, and it does nothing beyond
        /// the base constructor.
        /// </summary>
        protected DmaSystem_U_PWR_PRI() : base() { }
    }
}
