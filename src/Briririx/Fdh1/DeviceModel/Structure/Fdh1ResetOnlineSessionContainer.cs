using System.Collections.Generic;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    /// <summary>
    /// Container to store data required for reset segment counters command.
    /// </summary>
    [SessionOnlyContainer]
    public class Fdh1ResetOnlineSessionContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Command to reset the segment counter values (only online).
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ClearDataValues.Label", "c87f2a8f-81aa-4caa-9ee6-8bb253d6bde4", "Reset", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ClearDataValues.Help", "cab2a351-a5b9-42aa-b77a-d2fd8a4a4b39", "Resets the segment counters for Received Frames, CRC Errors and Framing Errors", "Device Model Parameter")]
        public DeviceModelCommandDataObject ClearDataValues;

        /// <summary>
        /// Command to reset field device counter values.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllNodeCounters.Label", "a9312747-b788-47d8-bbdf-ba1960db309d", "Reset", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllNodeCounters.Help", "f5ff1b32-2492-417e-9e45-62c34b8d9644", "Resets the Live List Appearances and Token Misses(only FF) of all devices of this Segment", "Device Model Parameter")]
        public DeviceModelCommandDataObject ResetNodeCounters;
    }
}
