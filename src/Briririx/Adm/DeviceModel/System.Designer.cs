namespace Briririx.Adm.DeviceModel
{
    using System;
    using System.Reflection;

    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Filters;
    using PrireLin.Services.Units;
    using PrireLin.Services.Implementation.Application.Communication;

    using Briririx.Adm.DeviceModel.DataObjects;
    using Briririx.DataTypes;
    using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
    
    /// <summary>
    ///  Partial private System Device parameter
    /// </summary>
    public static partial class ParameterTemplates
    {
        /// <summary>
        /// Template Private System Namespace
        /// </summary>
        public static partial class System
        {
            /// <summary>
            ///  Board Type
            /// </summary>
            [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshSmallCycle)]
            [DeviceParameterWritable("C_BOARD_TYPE")]
            [DAWritable]
            [Persistent]
            [ProcessClassAttributes]
            [ConstantDeviceFilter(typeof(U16ToI32))]
            public class C_BOARD_TYPE : BoardTypeDataObject
            {
            }


            /// <summary>
            ///  Board Redundancy
            /// </summary>
            [DeviceParameterWritable("C_BOARD_RED")]
            [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshSmallCycle)]
            [NoConstraints]
            [Persistent]
            [ProcessClassAttributes]
            [ConstantDeviceFilter(typeof(U16ToI32))]
            public class C_BOARD_RED : BoardRedDataObject
            {
            }

            /// <summary>
            /// Board type and board redundancy
            /// </summary>
            [DAWritable]
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_EXT_BOARD_TYPE.Label", "5bdaf573-23f8-4466-97fa-9918ed04cda6", "Board type", "Device Model Parameter")]
            [ConstantEnumerationDefault(65535)]
            [ConstantHelp("Briririx.Adm.DeviceModel", "C_EXT_BOARD_TYPE.Help", "716ed0ce-2620-49f6-98eb-7578da083e89", "Board type and board redundancy", "Device Model Parameter")]
            [VirtualDeviceParameter]
            [NoConstraints]
            public class C_EXT_BOARD_TYPE : BoardCombinedTypeDataObject
            {
            }

            /// <summary>
            ///  Fieldbus Type (Associated to C_FIELDBUS_TYPE)
            /// </summary>
            [DeviceParameterWritable("C_FIELDBUS_TYPE")]
            [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshSmallCycle)]
            [ConstantHelp("Briririx.Adm.DeviceModel", "C_FIELDBUS_TYPE.Help", "67f082d1-fb28-46a9-aa35-a04ce3ba55f1", "Fieldbus Type", "Device Model Parameter")] 
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_FIELDBUS_TYPE.Label", "e750aed8-dbdd-4f65-bb65-b32a5b4962c8", "Fieldbus Type", "Device Model Parameter")]   
            [NoConstraints]
            [ConstantDeviceFilter(typeof(U16ToI32))]
            [DAWritable]
            [Persistent]
            [ConstantEnumerationDefault(1)]
            public class C_FIELDBUS_TYPE : GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>
            {
            }

            /// <summary>
            ///  Module Type (A)
            /// </summary>
            [DeviceParameterWritable("C_H1_MODULE_TYPE_A")]
            [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshSmallCycle)]
            [DynamicEnumerationEnum(typeof(ModuleTypeEnum))]
            [NoConstraints]
            [DAWritable]
            [Persistent]
            [ConstantEnumerationDefault(255)]
            [ConstantDeviceFilter(typeof(U16ToI32))]
            [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_MODULE_TYPE_A.Help", "bb2290d5-cd28-4e88-a646-1dba6a25213f", "Module Type (A)", "Device Model Parameter")]
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_MODULE_TYPE_A.Label", "455031d2-1729-4dec-912d-4d55d4120b77", "Module Type (A)", "Device Model Parameter")]
            public class C_H1_MODULE_TYPE_A : EnumerationDataObject
            {
            }

            /// <summary>
            ///  Module Type (B)
            /// </summary>
            [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshSmallCycle)]
            [DeviceParameterWritable("C_H1_MODULE_TYPE_B")]
            [ConstantDeviceFilter(typeof(U16ToI32))]
            [DAWritable]
            [Persistent]
            [DynamicEnumerationEnum(typeof(ModuleTypeEnum))]
            [NoConstraints]
            [ConstantEnumerationDefault(255)]
            [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_MODULE_TYPE_B.Help", "651b44ac-c209-42a6-a0a2-3b9e23587f7e", "Module Type (B)", "Device Model Parameter")]
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_MODULE_TYPE_B.Label", "ad96d0b5-a401-46fc-b340-e3f87fd12a85", "Module Type (B)", "Device Model Parameter")]
            public class C_H1_MODULE_TYPE_B : EnumerationDataObject
            {
            }

            /// <summary>
            ///  Enable Segment Measurements and Warnings
            /// </summary>
            [DeviceParameterWritable("C_H1_ENABLE")]
            [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshSmallCycle)]
            [ConstantBooleanDefault(true)]
            [NoConstraints]
            [ConstantDeviceFilter(typeof(U16ToBoolean))]
            [DAWritable]
            [Persistent]
            [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_ENABLE.Help", "915dabea-b004-4b3d-9d87-192bbbda9268", "Enable Segment Measurements and Warnings", "Device Model Parameter")]
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_ENABLE.Label", "611755a2-1719-4cf0-bf27-99243a355721", "Enable Segment Measurements and Warnings", "Device Model Parameter")]
            public class C_H1_ENABLE : BooleanDataObject
            {
            }
           
            /// <summary>
            /// Channel H1 Reset
            /// </summary>
            [DeviceParameterWritable("C_H1_RESET_CMD")]
            [NoConstraints]
            public class C_H1_RESET_CMD : U16DataObject
            {

            }
        }
    }

}
