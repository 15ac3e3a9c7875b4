/*
 * Holds a node's 16-bit status word, set from a raw ushort or from NodeStateEnum flags, and reads
 * each flag as a bool property through Has, which masks the inherited Value. The static IsActive
 * tests the active bit on a raw word without building an object.
 */
using System;
using BrinoLin.BasicDataTypes;

namespace Briririx.DataTypes
{
    /// <summary>
    /// The status word of a node on an ADM segment (node state flags).
    /// </summary>
    [Serializable]
    public class NodeStatus : U16Value
    {
        /// <summary>
        /// Each member is one bit, so one word carries several states; for example 0x0021 is
        /// NodeActive plus NodeDataValid.
        /// </summary>
        [Flags]
        public enum NodeStateEnum : ushort
        {
            empty = 0,
            NodeActive = 0x0001,
            AlarmActive = 0x0002,
            WarningActive = 0x0004,
            InversePolarity = 0x0008,
            NodeMeasured = 0x0010,
            NodeDataValid = 0x0020,
            ConfiguredNodeAddressSet = 0x0040,
            UnackAlarmActive = 0x0080,
            UnackWarningActive = 0x0100,
            CouplerAlarmReasonDetected = 0x0200,
            IsLAS = 0x0400,
            CouplerWarningReasonDetected = 0x0800,
            /// <summary>
            /// This bit is read inverted: DescriptionValid is true only while it is clear.
            /// </summary>
            NO_NODE_DESCR_AVAIL = 0x1000
        }

        public NodeStatus(ushort value) : base(value)
        {
        }

        /// <summary>
        /// Combined flags become the raw word, so NodeActive | AlarmActive stores 0x0003.
        /// </summary>
        public NodeStatus(NodeStateEnum flags) : base((ushort)flags)
        {
        }

        /// <summary>
        /// For example, 0x0041 gives true and 0x0040 gives false.
        /// </summary>
        public static bool IsActive(ushort status)
        {
            return (status & (ushort)NodeStateEnum.NodeActive) != 0;
        }

        private bool Has(NodeStateEnum flag)
        {
            // True when any bit of flag is set in Value; for empty (0) the result is always false.
            return (Value & (ushort)flag) != 0;
        }

        /// <summary>
        /// Each property tests one bit, so several can be true at once.
        /// </summary>
        public bool NodeActive { get { return Has(NodeStateEnum.NodeActive); } }
        public bool AlarmActive { get { return Has(NodeStateEnum.AlarmActive); } }
        public bool WarningActive { get { return Has(NodeStateEnum.WarningActive); } }
        public bool InversePolarity { get { return Has(NodeStateEnum.InversePolarity); } }
        public bool NodeMeasured { get { return Has(NodeStateEnum.NodeMeasured); } }
        public bool NodeDataValid { get { return Has(NodeStateEnum.NodeDataValid); } }
        public bool ConfiguredNodeAddressSet { get { return Has(NodeStateEnum.ConfiguredNodeAddressSet); } }
        public bool UnackAlarmActive { get { return Has(NodeStateEnum.UnackAlarmActive); } }
        public bool UnackWarningActive { get { return Has(NodeStateEnum.UnackWarningActive); } }
        public bool IsLAS { get { return Has(NodeStateEnum.IsLAS); } }
        public bool CouplerAlarmReasonDetected { get { return Has(NodeStateEnum.CouplerAlarmReasonDetected); } }
        public bool CouplerWarningReasonDetected { get { return Has(NodeStateEnum.CouplerWarningReasonDetected); } }

        /// <summary>The node's description (reference list entry) is available.</summary>
        public bool DescriptionValid { get { return !Has(NodeStateEnum.NO_NODE_DESCR_AVAIL); } }

        /// <summary>Only the configured flag is set: the node is configured and nothing is known of it yet.</summary>
        public bool OnlyConfiguredSet { get { return Value == (ushort)NodeStateEnum.ConfiguredNodeAddressSet; } }
    }
}
