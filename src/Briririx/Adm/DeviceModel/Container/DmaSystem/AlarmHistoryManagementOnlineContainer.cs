/*
 * Groups the device parameters a client uses to follow a segment's alarm history: a settable and a
 * read-back acknowledge counter, a clear command, the last entry counter and the entry count
 * reported by the device, and a start index and entry count that select the range read next. C_
 * fields carry both DAWritable and DeviceParameterWritable. D_ fields are plain DeviceParameter
 * fields. The A_ fields are writable device parameters without label or help text. The clear
 * command passes through a U16ToU8 device filter and requires the DeviceVariantAdm capability.
 */
using System;
using System.ComponentModel;
using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;
using Briririx.DataTypes;
using static Briririx.Services.CommonLibrary.CommonFunctions;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
    public class AlarmHistoryManagementOnlineContainer :
        DataObjectContainerBase
    {

        /// <summary>
        /// Its label and help text are the same as those of D_AH_ACK_COUNTER. The difference is
        /// that this field carries DAWritable and DeviceParameterWritable, while the D_ field is
        /// only a DeviceParameter. The default 65535 is the largest U16 value.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_AH_ACK_COUNTER.Label",
            "edf59e15-9ec6-44df-95eb-1c5e946a6e5f", "Alarm History Acknowledge Counter", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_AH_ACK_COUNTER.Help", "2ea0eb68-b92b-4fa9-a183-1a02b90c041f",
            "Used by client to record the counter value of the last alarm it acknowledged", "Device Model Parameter")]
        [NoConstraints]
        [DAWritable()]
        [ConstantU16Default((UInt16)65535)]
        [DeviceParameterWritable()]
        public U16DataObject C_AH_ACK_COUNTER;

        /// <summary>
        /// Read-side counterpart of C_AH_ACK_COUNTER with the same 65535 default, so both fields
        /// hold equal values until either one changes.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_AH_ACK_COUNTER.Label",
            "9d24867e-2972-4247-852a-16a3e7040342", "Alarm History Acknowledge Counter", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_AH_ACK_COUNTER.Help", "860a4436-19cc-4a63-8c61-65775bfa696f",
            "Used by client to record the counter value of the last alarm it acknowledged", "Device Model Parameter")]
        [DeviceParameter()]
        [NoConstraints]
        [ConstantU16Default((UInt16)65535)]
        public U16DataObject D_AH_ACK_COUNTER;

        /// <summary>
        /// Allows to clear the alarm history for a segment. The clear is done for the whole segment. 
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_AH_CLEAR.Label",
            "99731ec1-43f2-473c-94b9-62543102a8dc", "Clear Alarm History", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_AH_CLEAR.Help",
            "a84bc4f7-2041-4798-9b4e-9b7f0425c7de",
            "Used to clear the history of alarms for one segment", "Device Model Parameter")]
        [ConstantDeviceFilter(typeof(U16ToU8))]
        [DAWritable()]
        [DeviceParameterWritable()]
        [NoConstraints]
        [RequiredCapabilities((ulong)AdmCapabilities.DeviceVariantAdm)]
        public ClearAlarmHistoryCommandDataObject C_AH_CLEAR;

        /// <summary>
        /// Parameter is used to handle the alarm history.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_AH_LAST_COUNTER.Label",
            "7bd0afda-0eb2-4711-88c5-8d91f26d7b14", "Holds the counter of the last alarm history entry", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_AH_LAST_COUNTER.Help", "c35d3ad0-823e-4304-b2fd-0ef23cd37866",
            "Holds the counter of the last alarm history entry", "Device Model Parameter")]
        [NoConstraints]
        [DeviceParameter()]
        public U16DataObject D_AH_LAST_COUNTER;

        /// <summary>
        /// Parameter is used to handle the alarm history.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_AH_NUM_ENTRIES.Label",
            "989daf49-6b4a-4cde-942e-90c1dafba4fb", "Holds number of entries in alarm history", "Device Model Parameter")]
        [DeviceParameter()]
        [NoConstraints]
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_AH_NUM_ENTRIES.Help", "9609c303-9a7e-41d1-87da-56ab3ecb7b57",
            "Holds number of entries in alarm history", "Device Model Parameter")]
        public U16DataObject D_AH_NUM_ENTRIES;

        /// <summary>
        /// The first entry (by its counter) of the range of the alarm history the client reads next.
        /// </summary>
        [NoConstraints]
        [DeviceParameterWritable()]
        public U16DataObject A_AH_START_INDEX;

        /// <summary>
        /// The number of entries of the range of the alarm history the client reads next.
        /// </summary>
        [NoConstraints]
        [DeviceParameterWritable()]
        public U16DataObject A_AH_NUM_ENTRIES;

    }
}
