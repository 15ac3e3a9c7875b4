/*
 * Declares the set of reset commands for a segment, each a command data object, plus one boolean
 * flag that controls whether they can be written. Four public commands carry DAWritable and a
 * DAWritableIfFalseRule dependency on ResetCommandIsActive and $.Monitoring.SnapshotMode, so all
 * four lock and unlock together. The five internal commands carry only label, help and
 * NoConstraints attributes, so nothing declared here limits when they can be written. The class
 * has no methods or field initializers, so creating the objects and running the commands happens
 * outside this class.
 */
#region Using automatically generated.
using System.ComponentModel;


using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
#endregion

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{	
	/// <summary>
	/// Container holding all parameters related to the Reset Command Dialog.
	/// </summary>
	[SessionOnlyContainer]
	public class ResetOnlineSessionContainer : DataObjectContainerBase
    {
		#region DataObjects

            /// <summary>
            /// All public reset commands turn read-only while ResetCommandIsActive or
            /// $.Monitoring.SnapshotMode is true, according to DAWritableIfFalseRule, so a new
            /// reset cannot start while one is running or in snapshot mode.
            /// </summary>
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ClearDataValues.Label", "c78c68ed-4248-4602-9e8f-9978a02943e4",
                "Reset", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ClearDataValues.Help", "c7dfd165-11d2-4cb8-b872-62daa5a6b30f",
            "Resets the segment counters for Received Frames, CRC Errors and Framing Errors", "Device Model Parameter")]
            [Dependency(typeof(DAWritableIfFalseRule), "ResetCommandIsActive", "$.Monitoring.SnapshotMode")]
            [NoConstraints]
            [DAWritable]
			public DeviceModelCommandDataObject ClearDataValues;
			
            /// <summary>
            /// Label and help text are the same string here, so the help adds nothing beyond the
            /// label. Its guard is identical to ClearDataValues, so it locks in the same two cases.
            /// </summary>
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_Clear60kAndHistoryCounters.Label", "197ee05c-98cf-455a-9f20-ba111f9e1a55",
                "Clear 60K counters and history counters", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_Clear60kAndHistoryCounters.Help", "60041e76-d6ef-4264-a7d8-4d1ef11a4f74",
            "Clear 60K counters and history counters", "Device Model Parameter")]
            [Dependency(typeof(DAWritableIfFalseRule), "ResetCommandIsActive", "$.Monitoring.SnapshotMode")]
            [NoConstraints]
            [DAWritable]
			public DeviceModelCommandDataObject Clear60kAndHistoryCounters;
			
            /// <summary>
            /// The help text gives this command the widest scope of the public resets: the
            /// segment's own alarms and the alarms of every node on it. The guard is the same as on
            /// the other public commands.
            /// </summary>
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllAlarms.Label", "44e9c740-5ca6-4a6a-a9cb-0d0313255611",
                "Reset All Alarms", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllAlarms.Help", "68872214-1d57-4251-90e2-c44e04645292",
            "Resets the Unacknowledged Flag for all Alarms of this Segment and all Alarms of all Nodes of this Segment", "Device Model Parameter")]
            [Dependency(typeof(DAWritableIfFalseRule), "ResetCommandIsActive", "$.Monitoring.SnapshotMode")]
            [NoConstraints]
            [DAWritable]
			public DeviceModelCommandDataObject ResetAllAlarms;
			
            /// <summary>
            /// The public field ResetNodeCounters uses resource keys named ResetAllNodeCounters,
            /// while C_H1_RESET_ResetNodeCounters belongs to ResetNodeCountersInternal further
            /// down. Match fields to keys by the strings, not by the field names. Its default label
            /// "Reset" is the same as on ClearDataValues, so only the help text tells the two
            /// apart.
            /// </summary>
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllNodeCounters.Label", "a281a179-b79a-4638-9ce4-ee38b698ff2d",
                "Reset", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllNodeCounters.Help", "a82b94fa-e78e-4ea0-8158-cf46b0c12d4c",
            "Resets the Live List Appearances and Token Misses(only FF) of all devices of this Segment", "Device Model Parameter")]
            [Dependency(typeof(DAWritableIfFalseRule), "ResetCommandIsActive", "$.Monitoring.SnapshotMode")]
            [NoConstraints]
            [DAWritable]
			public DeviceModelCommandDataObject ResetNodeCounters;
			
            /// <summary>
            /// The internal commands have no DAWritable attribute and no dependency on
            /// ResetCommandIsActive, so they are not guarded the way the public reset commands are.
            /// </summary>
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetNodeBackgroundCounters.Label", "b9871c7a-9a43-4a6e-9e63-f6eb30998cf1",
                "Reset Node Background Counters", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetNodeBackgroundCounters.Help", "be880be0-a80a-445d-a121-271ff3ab8f06",
            "Reset Node Background Counters", "Device Model Parameter")]
            [NoConstraints]
			internal DeviceModelCommandDataObject ResetNodeBackgroundCountersInternal;
			
            /// <summary>
            /// Without DAWritable or a dependency, this command stays writable while
            /// ResetCommandIsActive or SnapshotMode is true, unlike the public ResetNodeCounters.
            /// Its label reads "Reset Node Appearance", while the public command's help names both
            /// Live List Appearances and Token Misses.
            /// </summary>
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetNodeCounters.Label", "6f827f41-d165-48dc-8450-8c1e01ce6b78",
                "Reset Node Appearance", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetNodeCounters.Help", "9406ac5f-c00f-4bf0-9687-320933f37109",
            "Reset Node Appearance", "Device Model Parameter")]
            [NoConstraints]
			internal DeviceModelCommandDataObject ResetNodeCountersInternal;

            /// <summary>
            /// The field name says AllInactive, but its resource keys are named
            /// RemoveUnconfiguredNodes and its help text names only unconfigured nodes of this
            /// segment. The name is the only mention of inactive nodes.
            /// </summary>
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_RemoveUnconfiguredNodes.Label", "7e178b5d-1ccb-453c-8a22-c4bdbf878675",
                "Remove Unconfigured Nodes", "Device Model Parameter")]
            [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_RemoveUnconfiguredNodes.Help", "7d6f72c2-a05e-4049-a57b-7dc17cd6bd14",
                "Remove Unconfigured Nodes of this Segment", "Device Model Parameter")]
            [NoConstraints]
            internal DeviceModelCommandDataObject RemoveAllInactiveUnconfiguredNodesInternal;

			
            /// <summary>
            /// This singular counterpart of the command above uses keys named
            /// RemoveNodeFromNodeRefList. Its label describes removal from the node reference list,
            /// not from the segment.
            /// </summary>
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_RemoveNodeFromNodeRefList.Label", "1ae9dbc6-64e9-495f-916b-7ef3d1a3dfc3",
                "Remove Node from Node Reference List", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_RemoveNodeFromNodeRefList.Help", "edaa62de-1ecd-452e-a10e-d30a457acc48",
            "Remove Node from Node Reference List", "Device Model Parameter")]
            [NoConstraints]
            internal DeviceModelCommandDataObject RemoveInactiveUnconfiguredNodeInternal;

            /// <summary>
            /// This is the last internal command and, like the other four, has no DAWritable
            /// attribute or dependency. Only the public commands are affected by
            /// ResetCommandIsActive.
            /// </summary>
            [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllNodeMeasuredBits.Label", "24f5f4a5-6c82-4a7d-9b39-8d13ed5d02ea",
                "Reset All Node-Measured Bits", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllNodeMeasuredBits.Help", "cd599954-dce3-4e05-996e-93a78d849427",
            "Reset All Node-Measured Bits", "Device Model Parameter")]
            [NoConstraints]
			internal DeviceModelCommandDataObject ResetAllNodeMeasuredBitsInternal;
			
            /// <summary>
            /// Used as the first argument of the writability dependency on each public reset
            /// command; setting it to true locks those commands.
            /// </summary>
            [NoConstraints]
			public BooleanDataObject ResetCommandIsActive;
			
		#endregion DataObjects
    }
    
}
