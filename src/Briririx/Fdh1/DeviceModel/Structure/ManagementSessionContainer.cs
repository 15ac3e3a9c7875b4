using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;

using Briririx.DataTypes;
using Briririx.DataTypes.Fdh1;
using Briririx.Adm.DeviceModel.DataObjects;
using static Briririx.Adm.DeviceModel.ParameterTemplates.System;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    /// <summary>
    /// Container class for FDH-1 device management
    /// </summary>
    [SessionOnlyContainer]
    public class ManagementSessionContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Parameter C_FIELDBUS_TYPE
        /// </summary>
        [ProcessClassAttributes()]
        public C_FIELDBUS_TYPE C_FIELDBUS_TYPE;

        /// <summary>
        /// Establish H1 communication
        /// </summary>
        [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings", "EnableCommunication.Help", "f0506f96-5e8a-41c3-8d20-9b61c18cfec7", "Enable FDH-1 fieldbus master", "Device Model Parameter")]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "EnableCommunication.Label", "79afe76e-451d-4b42-b266-0a71623f93ec", "Enable Communication", "Device Model Parameter")]
        [NoConstraints()]
        [DAWritable()]
        [Dependency(typeof(DAWritableIfFalseRule), "$.Information.InternalMasterEnabled")]
        public DeviceModelCommandDataObject EnableCommunication;

        /// <summary>
        /// Stop H1 communication
        /// </summary>
        [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings", "DisableCommunication.Help", "23d0bb4c-4ece-40ce-8f35-152bdc3a36bb", "Disable FDH-1 fieldbus master", "Device Model Parameter")]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "DisableCommunication.Label", "bd074918-5775-4cfd-9aa0-915fb3d85e8e", "Disable Communication", "Device Model Parameter")]
        [NoConstraints()]
        [DAWritable(Initial = false)]
        [Dependency(typeof(DAWritableIfTrueRule), "$.Information.InternalMasterEnabled")]
        public DeviceModelCommandDataObject DisableCommunication;
    }
}
