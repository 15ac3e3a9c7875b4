namespace Briririx.Adm.DeviceModel
{
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using BrinoLin.BasicDataTypes;

    /// <summary>
    /// Container for communication infromation.
    /// </summary>
    public class DmaCommunicationInformationContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Modbus Device Address
        /// </summary>
        [Persistent, DAWritable, ToplevelContextInformation("Adm.ModbusAddress")]
        [ConstantU8Default(1), ConstantU8Min(1), ConstraintAttribute(typeof(MinMaxConstraint))]
        [ConstantLabel("Briririx.Adm.DeviceModel", "MODBUS_ADDRESS",
        "85835a1e-c515-464c-ba4b-8f6afe38b96c", "Device Address", "Label of modbus address")]
        public U8DataObject MODBUS_ADDRESS;
    }
}
