/*
 * Converts snapshot data between in-memory objects and the fixed-layout binary records exchanged
 * with a device, with every record size taken from a Fdh1GeneralMeiHelper.DeviceMapping. The
 * Serialize_ methods write commissioned segment limits, topology settings and per-node limits or
 * identity through a BinaryWriter. They build larger records from smaller ones and check each
 * record's length against its mapping size with DbC.Assert. The Parse_ methods and
 * TranslateExpertMessage read the matching records from a BinaryReader that must already be at a
 * record start, then skip forward so the reader ends exactly one mapping size later, ready for the
 * next record. Nested classes hold the parsed results, with separate Actual, Min and Max instances
 * for measured values, and several values travel as integer tenths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using Briririx.DataTypes;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.DataTypes.Snapshot.QualityAnalyser;
using static Briririx.DataTypes.Snapshot.QualityAnalyser.RulesDescription;
using Briririx.Services.Snapshot;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Fdh1.DeviceModel.MeiHelper
{
    /// <summary>
    /// Contains MEI data types information for the snapshot
    /// </summary>
    public static class Fdh1SnapshotMeiHelper
    {
        #region Basic snapshot element types

        /// <summary>
        /// Byte length of a device descriptor field. The non-FF reader splits it into 20 bytes of
        /// manufacturer, 16 bytes of model and a 2-byte version (20 + 16 + 2 = 38). An empty device
        /// id is written as this many zero bytes, so the field length stays the same in every case.
        /// </summary>
        private const int DeviceInformationLength = 38;

        #endregion

        #region Serialize

        #region Serialize LW messages

        /// <summary>
        /// Serialize the DETAILED_SEGMENT_LIMITS
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="snapshotRevision"></param>
        /// <param name="snapshot"></param>
        /// <param name="mapping">The device mapping instance from the MeiHelper</param>
        public static void Serialize_DETAILED_SEGMENT_LIMITS(
            BinaryWriter writer, uint snapshotRevision, SnapshotDataStore snapshot, Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            // The base block is written first, so the count byte and the node entries always
            // follow it directly. The layout is the base block, one count byte, then one
            // DETAILED_NODE_LIMITS_EXT entry per commissioned field device in array order.
            Serialize_DETAILED_SEGMENT_LIMITS_BASE(writer, snapshotRevision, snapshot, mapping);

            // KNOWN_NODE_DATA[]
            writer.Write(
                (byte)snapshot.CommissionedLimits.Fielddevice.Length);
            // Each entry gets the system fieldbus type, which selects the descriptor encoding. The
            // count byte before the entries is the array length cast to byte, which keeps only its
            // low 8 bits under the default unchecked arithmetic.
            foreach (var node in snapshot.CommissionedLimits.Fielddevice)
                Serialize_DETAILED_NODE_LIMITS_EXT(writer, node, snapshot.System.C_FIELDBUS_TYPE, mapping);
        }

        /// <summary>
        /// Serialize the DETAILED_SEGMENT_LIMITS_BASE
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="snapshotRevision"></param>
        /// <param name="snapshot"></param>
        /// <param name="mapping">The device mapping instance from the MeiHelper</param>
        public static void Serialize_DETAILED_SEGMENT_LIMITS_BASE(
            BinaryWriter writer, uint snapshotRevision, SnapshotDataStore snapshot, Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            // The position is taken before the nested writes, so the size check at the end covers
            // KNOWN_SEGMENT_DATA_BASE, SEGMENT_QUALITY_LIMITS and the trailing flag byte together.
            // This needs a BaseStream whose Position can be read.
            long startPos = writer.BaseStream.Position;

            // KNOWN_SEGMENT_DATA_BASE
            Serialize_KNOWN_SEGMENT_DATA_BASE(writer, snapshotRevision, snapshot, mapping);

            // SEGMENT_QUALITY_LIMITS
            Serialize_SEGMENT_QUALITY_LIMITS(writer, snapshot, mapping);

            // BYTE Tunnel for scratchpad
            byte b = 0;
            // Bit 0 is set when the snapshot is a baseline report or a commissioning run; either
            // condition alone is enough.
            if (snapshot.IsBaselineReport || snapshot.IsCommissioningRun)
                b |= (byte)(1 << 0);
            // Bit 1 carries the address-filter setting. KNOWN_SEGMENT_DATA_BASE also writes this
            // setting, as bit 0 of its optional extra byte.
            if (snapshot.CommissionedLimits.Segment.C_H1_PROFIBUS_ADDRESS_FILTER)
                b |= (byte)(1 << 1);
            // The remaining bits stay zero. For example, a commissioning run with the address
            // filter on gives 0x01 | 0x02 = 0x03.
            writer.Write(b);

            // Only an upper bound is checked. A block shorter than
            // DETAILED_SEGMENT_LIMITS_BASE_SIZE passes and is not padded, so the count byte
            // written by the caller follows directly after the last byte written here.
            DbC.Assert(typeof(Fdh1SnapshotMeiHelper),
                writer.BaseStream.Position - startPos <= mapping.DETAILED_SEGMENT_LIMITS_BASE_SIZE,
                "Too many bytes for DETAILED_SEGMENT_LIMITS_BASE_SIZE");
        }

        /// <summary>
        /// Serialize the KNOWN_SEGMENT_DATA_BASE
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="snapshotRevision"></param>
        /// <param name="snapshot"></param>
        /// <param name="mapping">The device mapping instance from the MeiHelper</param>
        private static void Serialize_KNOWN_SEGMENT_DATA_BASE(
            BinaryWriter writer, uint snapshotRevision, SnapshotDataStore snapshot, Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            // Field order is the bytes of Segment.Id.ToByteArray(), a 32-byte zero-padded tag, the
            // 4-byte revision, the TOPOLOGY_DATA block and, for large enough mappings, one flag
            // byte.
            long startPos = writer.BaseStream.Position;

            // Scratchpad for the changing snapshotId in the DCSSimulator
            writer.Write(snapshot.Segment.Id.ToByteArray());

            // ST_CHAR D_SEGMENT_TAG[32];
            writer.Write(StringToDevice(snapshot.Segment.TAG, 32));

            // UINT32	D_SVREV
            writer.Write(snapshotRevision);

            // TOPOLOGYDATA
            Serialize_TOPOLOGY_DATA(writer, snapshot, mapping);

            // Space for additional data
            if (mapping.KNOWN_SEGMENT_DATA_BASE_SIZE >= 72)
            {
                // BIT[8] TUNNEL FOR NONFUNCTIONAL DATA. Do not use this.
                byte b = 0;
                // The extra byte is written only when the mapping reserves at least 72 bytes for
                // this block. Smaller mappings get no byte here at all, not a zero byte.
                if (snapshot.CommissionedLimits.Segment.C_H1_PROFIBUS_ADDRESS_FILTER)
                    b |= (byte)(1 << 0);
                // Only bit 0 is used; the other seven bits are always zero.
                writer.Write(b);
            }

            // As in the other writers, the block is checked against its size from above only and
            // is never padded up to it.
            DbC.Assert(typeof(Fdh1SnapshotMeiHelper),
                writer.BaseStream.Position - startPos <=
                    mapping.KNOWN_SEGMENT_DATA_BASE_SIZE,
                "Too many bytes for KNOWN_SEGMENT_DATA_BASE");
        }

        /// <summary>
        /// Serialize the KNOWN_SEGMENT_DATA
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="snapshotRevision"></param>
        /// <param name="snapshot"></param>
        /// <param name="mapping">The device mapping instance from the MeiHelper</param>
        public static void Serialize_KNOWN_SEGMENT_DATA(
            BinaryWriter writer, uint snapshotRevision, SnapshotDataStore snapshot, Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            Serialize_KNOWN_SEGMENT_DATA_BASE(writer, snapshotRevision, snapshot, mapping);

            // KNOWN_NODE_DATA[]
            writer.Write(
                (byte)snapshot.CommissionedLimits.Fielddevice.Length);
            foreach (var node in snapshot.CommissionedLimits.Fielddevice)
                Serialize_KNOWN_NODE_DATA(writer, snapshot, node, mapping);
        }

        /// <summary>
        /// Serialize the TOPOLOGY_DATA
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="snapshot"></param>
        /// <param name="mapping">The device mapping instance from the MeiHelper</param>
        public static void Serialize_TOPOLOGY_DATA(
            BinaryWriter writer, SnapshotDataStore snapshot, Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            // The field order matches what Parse_SNAPSHOT_SEGMENT reads in its topology section:
            // disabled flag, power supply, field barrier type, barrier count, trunk length, cable,
            // options, measure position and expected device count.
            long startPos = writer.BaseStream.Position;

            // The converter maps the topology settings to the device values written here. The
            // parser uses the same converter's inverse methods, so both sides must agree on its
            // tables.
            var converter = SegmentTopologySettingsConverter.Instance();

            // BYTE D_SEGMENT_DISABLED
            writer.Write(snapshot.TopologyInfo.IgnoreTopology ? (byte)0x1 : (byte)0);

            // FIX_2_BYTE D_CEGMENT_POWER_AUX
            writer.Write(converter.GetPowerSupplyDeviceValue(snapshot.TopologyInfo.PowerSupply));
            
            // The barrier type goes through the converter like the power supply. The barrier count
            // that follows is written as a plain byte, keeping the low 8 bits of the value.
            writer.Write(converter.GetFiBaDeviceValue(snapshot.TopologyInfo.FieldBarrierType));

            // The parser reads this value back into C_H1_TOPO_COUPLERCOUNT. The trunk length that
            // follows is cast to 16 bits.
            writer.Write((byte)snapshot.TopologyInfo.NumberOfFieldBarriers);

            // FIX_2_BYTE D_SEGMENT_TRUNK_LENGTH
            writer.Write((ushort)snapshot.TopologyInfo.TrunkLengthMeters);

            // A CableType of 255 takes the generic path, which encodes the trunk resistance
            // instead of a cable type; any other value encodes the cable type itself. On reading,
            // both the cable enum and the resistance are derived from one device value, so both
            // cases share a single field.
            writer.Write(snapshot.TopologyInfo.CableType == 255
                                 ? converter.GetGenericCableDeviceValue(snapshot.TopologyInfo.TrunkResistance)
                                 : converter.GetCableDeviceValue(snapshot.TopologyInfo.CableType));

            // BYTE D_TRUNK_OPTIONS 
            writer.Write((byte)0);

            // UINT8 D_SEGMENT_MESURE_POSITION;	
            writer.Write((byte)snapshot.TopologyInfo.MeasurePosition);

            // UINT8 D_EXP_NODES_NR
            writer.Write((byte)snapshot.TopologyInfo.ExpectedFieldDeviceCount);
            
            // The options field above is always written as zero, whatever the snapshot holds.
            // Measure position and expected device count are single bytes taken from the low 8
            // bits of their values.
            DbC.Assert(typeof(Fdh1SnapshotMeiHelper),
                writer.BaseStream.Position - startPos <=
                    mapping.TOPOLOGY_DATA_SIZE,
                "Too many bytes for TOPOLOGY_DATA");
        }

        /// <summary>
        /// Serialize the DETAILED_NODE_LIMITS_BASIC
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="fd"></param>
        /// <param name="mapping">The device mapping instance from the MeiHelper</param>
        public static void Serialize_DETAILED_NODE_LIMITS_BASIC(
            BinaryWriter writer, CTCommissionedLimitsFielddevice fd, Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            // The layout is the node address followed directly by the NODE_QUALITY_LIMITS block.
            // The size check covers both parts measured from this position.
            long startPos = writer.BaseStream.Position;

            // Address
            writer.Write(fd.Address);

            // D_NODE_SIGNAL_LEVEL_MaintenanceLo			
            // D_NODE_SIGNAL_LEVEL_OutOfSpecLo			
            // D_NODE_SIGNAL_LEVEL_MaintenanceHi			
            // D_NODE_SIGNAL_LEVEL_OutOfSpecHi			
            // SpurNode			
            // C_NODE_COUPLER_MR_ENABLED OR C_NODE_COUPLER_OOS_ENABLED			
            Serialize_NODE_QUALITY_LIMITS(writer, fd, mapping);

            // No trailing padding is added. An EXT entry therefore appends its tag right after
            // these bytes, whatever DETAILED_NODE_LIMITS_BASIC_SIZE allows.
            DbC.Assert(typeof(Fdh1SnapshotMeiHelper),
                writer.BaseStream.Position - startPos <=
                    mapping.DETAILED_NODE_LIMITS_BASIC_SIZE,
                "Too many bytes for DETAILED_NODE_LIMITS_BASIC");

            // WARNING: UNUSED_BYTES removed to match this structure: [mtu_size - udp_overhead - ip_header]
        }

        /// <summary>
        /// Serialize the DETAILED_NODE_LIMITS_EXT
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="fd"></param>
        /// <param name="fieldbusType"></param>
        /// <param name="mapping">The device mapping instance from the MeiHelper</param>
        private static void Serialize_DETAILED_NODE_LIMITS_EXT(
            BinaryWriter writer, CTCommissionedLimitsFielddevice fd, FieldbusTypeEnum fieldbusType,
            Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            // Builds on the BASIC layout by appending the 32-byte tag and the 38-byte descriptor.
            // The check below measures all three parts from this start position.
            long startPos = writer.BaseStream.Position;

            // DETAILED_NODE_LIMITS_BASIC
            Serialize_DETAILED_NODE_LIMITS_BASIC(writer, fd, mapping);

            // Tag
            writer.Write(StringToDevice(fd.Tag, 32));

            // ST_CHAR D_DESCRIPTOR[38]
            writer.Write(ToDeviceInformationByteArray(fd.DeviceId, fieldbusType));

            // The descriptor bytes come from DeviceDbHelper.GetRawData for the given fieldbus
            // type. A null or empty DeviceId yields 38 zero bytes instead.
            DbC.Assert(typeof(Fdh1SnapshotMeiHelper),
                writer.BaseStream.Position - startPos <=
                    mapping.DETAILED_NODE_LIMITS_EXT_SIZE,
                "Too many bytes for DETAILED_NODE_LIMITS_EXT_SIZE");

            // WARNING: UNUSED_BYTES removed to match this structure: [mtu_size - udp_overhead - ip_header]
        }

        /// <summary>
        /// Serialize the NODE_QUALITY_LIMITS
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="fd"></param>
        /// <param name="mapping">The device mapping instance from the MeiHelper</param>
        private static void Serialize_NODE_QUALITY_LIMITS(
            BinaryWriter writer, CTCommissionedLimitsFielddevice fd, Fdh1GeneralMeiHelper.DeviceMapping mapping) 
            => Serialize_NODE_QUALITY_LIMITS(
                writer,
                fd.C_NODE_SIGNAL_LEVEL.MaintenanceLoEnabled,
                fd.C_NODE_SIGNAL_LEVEL.OutOfSpecLoEnabled,
                    fd.C_NODE_SIGNAL_LEVEL.MaintenanceLo,
                fd.C_NODE_SIGNAL_LEVEL.MaintenanceHiEnabled,
                fd.C_NODE_SIGNAL_LEVEL.OutOfSpecHiEnabled,
                    fd.C_NODE_SIGNAL_LEVEL.MaintenanceHi,
                fd.CouplerMREnabled,
                fd.CouplerOOSEnabled,
                fd.IsSpurNode,
                mapping);

        /// <summary>
        /// Serialize the NODE_QUALITY_LIMITS
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="D_NODE_SIGNAL_LEVEL_MaintenanceLoEnabled"></param>
        /// <param name="D_NODE_SIGNAL_LEVEL_OutOfSpecLoEnabled"></param>
        /// <param name="D_NODE_SIGNAL_LEVEL_MaintenanceHi"></param>
        /// <param name="D_NODE_SIGNAL_LEVEL_MaintenanceHiEnabled"></param>
        /// <param name="D_NODE_SIGNAL_LEVEL_OutOfSpecHiEnabled"></param>
        /// <param name="D_NODE_SIGNAL_LEVEL_MaintenanceLo"></param>
        /// <param name="CouplerMREnabled"></param>
        /// <param name="CouplerOOSEnabled"></param>
        /// <param name="IsSpurNode"></param>
        /// <param name="mapping">The device mapping instance from the MeiHelper</param>
        private static void Serialize_NODE_QUALITY_LIMITS(
            BinaryWriter writer, bool D_NODE_SIGNAL_LEVEL_MaintenanceLoEnabled, bool D_NODE_SIGNAL_LEVEL_OutOfSpecLoEnabled,
            double D_NODE_SIGNAL_LEVEL_MaintenanceLo, bool D_NODE_SIGNAL_LEVEL_MaintenanceHiEnabled,
            bool D_NODE_SIGNAL_LEVEL_OutOfSpecHiEnabled, double D_NODE_SIGNAL_LEVEL_MaintenanceHi, bool CouplerMREnabled,
            bool CouplerOOSEnabled, bool IsSpurNode, Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            // Writes 5 bytes: a flag byte, then the lower and upper signal-level limits as 16-bit
            // values. Parse_SNAPSHOT_NODE_BASIC reads this same layout in its node-limits section.
            long startPos = writer.BaseStream.Position;

            // Bit layout: 0 maintenance-low, 1 out-of-spec-low, 2 maintenance-high, 3
            // out-of-spec-high, 4 coupler MR, 5 coupler OOS, 6 spur node. Bit 7 is always 0.
            byte b = 0;
            // Each flag ORs its own bit into the byte, so the flags are independent. For example,
            // both low-side flags plus spur node give 0x01 | 0x02 | 0x40 = 0x43.
            if (D_NODE_SIGNAL_LEVEL_MaintenanceLoEnabled)
                b |= (byte)(1 << 0);
            if (D_NODE_SIGNAL_LEVEL_OutOfSpecLoEnabled)
                b |= (byte)(1 << 1);
            if (D_NODE_SIGNAL_LEVEL_MaintenanceHiEnabled)
                b |= (byte)(1 << 2);
            if (D_NODE_SIGNAL_LEVEL_OutOfSpecHiEnabled)
                b |= (byte)(1 << 3);
            // The coupler flags come from the field device itself, not from its signal-level
            // settings.
            if (CouplerMREnabled)
                b |= (byte)(1 << 4);
            if (CouplerOOSEnabled)
                b |= (byte)(1 << 5);
            // The spur-node flag shares the byte with the limit flags; the parser maps bit 6 back
            // to IsSpurNode.
            if (IsSpurNode)
                b |= (byte)(1 << 6);
            // The flag byte comes first because the parser decodes the flags before reading the
            // two limit values.
            writer.Write(b);

            // D_NODE_SIGNAL_LEVEL_MaintenanceLo 
            writer.Write((ushort)D_NODE_SIGNAL_LEVEL_MaintenanceLo);

            // D_NODE_SIGNAL_LEVEL_MaintenanceHi 
            writer.Write((ushort)D_NODE_SIGNAL_LEVEL_MaintenanceHi);

            // The limits are cast to ushort without scaling, so any fraction is dropped; for
            // example, 250.7 becomes 250. Values outside 0 to 65535 do not survive the cast.
            DbC.Assert(typeof(Fdh1SnapshotMeiHelper),
                writer.BaseStream.Position - startPos <=
                    mapping.NODE_QUALITY_LIMITS_SIZE,
                "Too many bytes for NODE_QUALITY_LIMITS");
        }

        /// <summary>
        /// Serialize the SEGMENT_QUALITY_LIMITS
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="snapshot"></param>
        /// <param name="mapping">The device mapping instance from the MeiHelper</param>
        public static void Serialize_SEGMENT_QUALITY_LIMITS(
            BinaryWriter writer, SnapshotDataStore snapshot, Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            // A local reference to the segment limits, so every flag and value below reads from
            // the same object.
            CTDMALoggingReportCommissionedLimitsSegment commissionedLimits = snapshot.CommissionedLimits.Segment;
            // Marks the block start for the size check at the end.
            long startPos = writer.BaseStream.Position;

            //BIT[8] SEGMENT_LIMITS_QUALITY_ENABLED
            byte b = 0;
            // Byte 1 holds the voltage flags in bits 0-3 and the DC-unbalance flags in bits 4-7.
            // Each group is ordered maintenance-low, out-of-spec-low, maintenance-high,
            // out-of-spec-high, which is how Parse_SEGMENT_QUALITY_LIMITS decodes them into the
            // MIN and MAX flags.
            if (commissionedLimits.C_H1_U.MaintenanceLoEnabled)        b |= (byte)(1 << 0);
            if (commissionedLimits.C_H1_U.OutOfSpecLoEnabled)          b |= (byte)(1 << 1);
            if (commissionedLimits.C_H1_U.MaintenanceHiEnabled)        b |= (byte)(1 << 2);
            if (commissionedLimits.C_H1_U.OutOfSpecHiEnabled)          b |= (byte)(1 << 3);
            // The DC-unbalance flags fill the upper half of the byte, so with every flag enabled
            // the first byte is 0xFF.
            if (commissionedLimits.C_H1_DC_UNBALANCE.MaintenanceLoEnabled)      b |= (byte)(1 << 4);
            if (commissionedLimits.C_H1_DC_UNBALANCE.OutOfSpecLoEnabled)        b |= (byte)(1 << 5);
            if (commissionedLimits.C_H1_DC_UNBALANCE.MaintenanceHiEnabled)      b |= (byte)(1 << 6);
            if (commissionedLimits.C_H1_DC_UNBALANCE.OutOfSpecHiEnabled)        b |= (byte)(1 << 7);
            // All eight bits of this byte carry flags.
            writer.Write(b);

            //BIT[8] SEGMENT_LIMITS_QUALITY_ENABLED
            b = 0;
            // Byte 2 takes its low-side flags from C_H1_SIGNAL_LEVEL_MIN and its high-side flags
            // from C_H1_SIGNAL_LEVEL_MAX.
            if (commissionedLimits.C_H1_SIGNAL_LEVEL_MIN.MaintenanceLoEnabled)  b |= (byte)(1 << 0);
            if (commissionedLimits.C_H1_SIGNAL_LEVEL_MIN.OutOfSpecLoEnabled)    b |= (byte)(1 << 1);
            if (commissionedLimits.C_H1_SIGNAL_LEVEL_MAX.MaintenanceHiEnabled)  b |= (byte)(1 << 2);
            if (commissionedLimits.C_H1_SIGNAL_LEVEL_MAX.OutOfSpecHiEnabled)    b |= (byte)(1 << 3);
            // Noise and jitter contribute only high-side flags. The parser reads bits 4-7 as the
            // NOISE and JITTER MR and OOS flags.
            if (commissionedLimits.C_H1_NOISE_LEVEL.MaintenanceHiEnabled)       b |= (byte)(1 << 4);
            if (commissionedLimits.C_H1_NOISE_LEVEL.OutOfSpecHiEnabled)         b |= (byte)(1 << 5);
            if (commissionedLimits.C_H1_JITTER_LEVEL.MaintenanceHiEnabled)      b |= (byte)(1 << 6);
            if (commissionedLimits.C_H1_JITTER_LEVEL.OutOfSpecHiEnabled)        b |= (byte)(1 << 7);
            writer.Write(b);

            // SEGMENT_LIMITS_QUALITY_CPL
            b = 0;
            // Byte 3 uses bits 0-3 for the coupler detection flags and the live-list missing and
            // unknown flags; bits 4-7 stay zero.
            if (commissionedLimits.COUPLER_DETECTION_MR_ENABLED)                b |= (byte)(1 << 0);
            if (commissionedLimits.COUPLER_DETECTION_OOS_ENABLED)               b |= (byte)(1 << 1);
            if (commissionedLimits.LL_NODE_MISSING_ENABLED)                     b |= (byte)(1 << 2);
            if (commissionedLimits.LL_NODE_UNKNOWN_ENABLED)                     b |= (byte)(1 << 3);
            // After the three flag bytes, the values follow in the order the parser reads them.
            // Voltage lower and upper limits are tenths in 16 bits, DC unbalance low and high are
            // signed bytes, then signal level low and high, noise, and jitter as tenths in one
            // byte, 16 bytes in all. For example, a voltage limit of 19.5 is written as 195 and
            // read back as 19.5.
            writer.Write(b);


            // FIX_2_BYTE D_SEGMENT_LIMITS_LOWER
            writer.Write((ushort)(commissionedLimits.C_H1_U.MaintenanceLo*10));

            // FIX_2_BYTE D_SEGMENT_LIMITS_UPPER
            writer.Write((ushort)(commissionedLimits.C_H1_U.MaintenanceHi*10));

            // D_SEGMENT_LIMITS_DC_UNBALANCE_LOW
            writer.Write((sbyte)commissionedLimits.C_H1_DC_UNBALANCE.MaintenanceLo);

            // D_SEGMENT_LIMITS_DC_UNBALANCE_HIGH
            writer.Write((sbyte)commissionedLimits.C_H1_DC_UNBALANCE.MaintenanceHi);

            // FIX_2_BYTE D_SEGMENT_LIMITS_SIGNAL_LEVEL_LOW 
            writer.Write((ushort)commissionedLimits.C_H1_SIGNAL_LEVEL_MIN.MaintenanceLo);

            // FIX_2_BYTE D_SEGMENT_LIMITS_SIGNAL_LEVEL_HIGH
            writer.Write((ushort)commissionedLimits.C_H1_SIGNAL_LEVEL_MAX.MaintenanceHi);

            // FIX_2_BYTE D_SEGMENT_LIMITS_NOISE
            writer.Write((ushort)commissionedLimits.C_H1_NOISE_LEVEL.MaintenanceHi);

            // FIX_1_BYTE D_SEGMENT_LIMITS_JITTER
            writer.Write((byte)(commissionedLimits.C_H1_JITTER_LEVEL.MaintenanceHi * 10));

            // Jitter tenths must fit in a byte, so a jitter limit above 25.5 does not survive the
            // cast; 1.5 is written as 15. The DC-unbalance values must fit in -128 to 127.
            DbC.Assert(typeof(Fdh1SnapshotMeiHelper),
                writer.BaseStream.Position - startPos <=
                    mapping.SEGMENT_QUALITY_LIMITS_SIZE,
                "Too many bytes for SEGMENT_QUALITY_LIMITS");
        }

        /// <summary>
        /// Serialize the KNOWN_NODE_DATA
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="snapshot"></param>
        /// <param name="fd"></param>
        /// <param name="mapping">The device mapping instance from the MeiHelper</param>
        public static void Serialize_KNOWN_NODE_DATA(
            BinaryWriter writer, SnapshotDataStore snapshot, CTCommissionedLimitsFielddevice fd,
            Fdh1GeneralMeiHelper.DeviceMapping mapping)
        {
            // Field order is address, the 32-byte tag and the 38-byte descriptor.
            // Parse_KNOWN_NODE_DATA reads the same order and then skips to KNOWN_NODE_DATA_SIZE.
            long startPos = writer.BaseStream.Position;

            // BYTE D_NODE_ADDRESS
            writer.Write(fd.Address);
            // ST_CHAR D_NODE_TAG[32]
            writer.Write(StringToDevice(fd.Tag, 32));

            // ST_CHAR D_DESCRIPTOR[38]
            writer.Write(ToDeviceInformationByteArray(fd.DeviceId, snapshot.System.C_FIELDBUS_TYPE));


            // Here the descriptor encoding comes from the snapshot's system fieldbus type, while
            // the EXT writer receives the type as a parameter.
            DbC.Assert(typeof(Fdh1SnapshotMeiHelper),
                writer.BaseStream.Position - startPos <=
                    mapping.KNOWN_NODE_DATA_SIZE,
                "Too many bytes for KNOWN_NODE_DATA");
        }

        #endregion

        #region Parse LW messages

        /// <summary>
        /// Parse the KNOWN_NODE_DATA
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="deviceMapping">The device mapping instance from the MeiHelper</param>
        /// <param name="fieldbusType"></param>
        /// <returns></returns>
        public static KnownNodeData Parse_KNOWN_NODE_DATA(BinaryReader reader,
                                                          Fdh1GeneralMeiHelper.DeviceMapping deviceMapping,
                                                          FieldbusTypeEnum fieldbusType)
        {
            // The fields are filled one by one as the record is read.
            var result = new KnownNodeData();

            // The start position lets the method skip whatever remains of the fixed-size record
            // after the known fields.
            long startPos = reader.BaseStream.Position;

            // BYTE D_NODE_ADDRESS
            result.Address = reader.ReadByte();

            // ST_CHAR D_NODE_TAG[32]
            result.Tag = Fdh1GeneralMeiHelper.FixupDeviceString(Fdh1GeneralMeiHelper.DeviceBytes2String(reader.ReadBytes(32)));

            // ST_CHAR D_DESCRIPTOR[38]
            result.DeviceId = ReadDeviceInformationByteArray(reader, fieldbusType);

            // The known fields take 1 + 32 + 38 = 71 bytes for every fieldbus type, because both
            // descriptor branches consume 38 bytes.
            long readBytes = reader.BaseStream.Position - startPos;
            // Skipping the remainder leaves the reader on the next record; with a
            // KNOWN_NODE_DATA_SIZE of 80, for example, 9 padding bytes are read. A mapping size
            // below 71 makes the count negative, which BinaryReader.ReadBytes rejects with
            // ArgumentOutOfRangeException.
            reader.ReadBytes((int)deviceMapping.KNOWN_NODE_DATA_SIZE - (int)readBytes);

            // The returned object is new on every call; nothing is shared between records.
            return result;
        }

        /// <summary>
        /// Reads exactly 38 descriptor bytes and turns them into a device id string; the layout
        /// depends on the fieldbus type.
        /// </summary>
        private static string ReadDeviceInformationByteArray(BinaryReader reader, FieldbusTypeEnum fieldbusType)
        {
            // For FF, the first 32 bytes are ASCII text and the last 6 are skipped. That is still
            // 38 bytes, so the caller's position stays in step with the other branch.
            if (fieldbusType == FieldbusTypeEnum.FF)
            {
                // FixupDeviceString processes the decoded text before it is returned.
                string deviceId = Fdh1GeneralMeiHelper.FixupDeviceString(Encoding.ASCII.GetString(reader.ReadBytes(32)));
                // These 6 bytes are read only to advance the reader; their content is discarded.
                reader.ReadBytes(6);
                // The FF branch never calls DeviceDbHelper.
                return deviceId;
            }

            // Other fieldbus types read all 38 bytes into a buffer first, so the bytes can be
            // parsed field by field and also passed on whole.
            byte[] descriptor = reader.ReadBytes(DeviceInformationLength);
            // A separate reader over the buffer parses the fields, while the outer reader is
            // already past the descriptor.
            BinaryReader descriptorReader = Fdh1GeneralMeiHelper.CreateReader(descriptor);

            // Manufacturer is the first 20 bytes, decoded as ASCII.
            string manufacturer = Fdh1GeneralMeiHelper.FixupDeviceString(Encoding.ASCII.GetString(descriptorReader.ReadBytes(20)));
            // Model is the next 16 bytes, also ASCII.
            string model = Fdh1GeneralMeiHelper.FixupDeviceString(Encoding.ASCII.GetString(descriptorReader.ReadBytes(16)));
            // The last 2 bytes are the version, read with ReadUInt16 on the inner reader.
            ushort version = descriptorReader.ReadUInt16();

            // The raw descriptor bytes are passed together with the decoded parts, so the id can
            // be built from either.
            return DeviceDbHelper.CreatePaDeviceInformation(manufacturer, model, version, descriptor);
        }

        /// <summary>
        /// Produces the descriptor bytes for writing, the counterpart of
        /// ReadDeviceInformationByteArray.
        /// </summary>
        private static byte[] ToDeviceInformationByteArray(string data, FieldbusTypeEnum fieldbusType)
        {
            // Null or empty ids become 38 zero bytes, so writers keep the record length without
            // consulting the device database.
            if (String.IsNullOrEmpty(data))
                return new byte[DeviceInformationLength];
            // The requested length is 38, the same field size the reader consumes.
            return DeviceDbHelper.GetRawData(data, fieldbusType, DeviceInformationLength);
        }

        /// <summary>
        /// Copies the device encoding of text into a zero-filled buffer of the given length, so
        /// shorter text is padded with zeros up to the fixed field size. For example, a 5-byte tag
        /// in a 32-byte field leaves 27 trailing zero bytes.
        /// </summary>
        private static byte[] StringToDevice(String text, byte length)
        {
            // The new array starts as all zeros, which supplies the padding.
            var deviceBytes = new byte[length];
            // The byte form comes from Fdh1GeneralMeiHelper.StringToDeviceBytes, the same helper
            // family the parsers use in reverse.
            byte[] textBytes = Fdh1GeneralMeiHelper.StringToDeviceBytes(text);
            // If the encoded text is longer than length, Array.Copy throws ArgumentException
            // instead of cutting the text.
            Array.Copy(textBytes, 0, deviceBytes, 0, textBytes.Length);

            // The result always has exactly length bytes.
            return deviceBytes;
        }


        /// <summary>
        /// Parses a buffer that starts with a one-byte node count, followed by that many
        /// KNOWN_NODE_DATA records of KNOWN_NODE_DATA_SIZE bytes each.
        /// </summary>
        public static KnownNodeData[] Parse_NODE_TAGS_MEI(byte[] data, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, FieldbusTypeEnum fieldbusType)
        {
            // The reader is created over the whole buffer, so the count byte must be at offset 0.
            var reader = Fdh1GeneralMeiHelper.CreateReader(data);
            var knownNodes = new List<KnownNodeData>();
            // A count of 0 yields an empty array; because the count is a byte, at most 255 records
            // are read.
            byte numOfNodes = reader.ReadByte();
            
            // Each call leaves the reader at the next record boundary, which lets the loop read
            // records back to back.
            for (int i = 0; i < numOfNodes; i++)
                knownNodes.Add(Parse_KNOWN_NODE_DATA(reader, deviceMapping, fieldbusType));
            // Records keep the order in which they appear in the buffer.
            return knownNodes.ToArray();
        }


        /// <summary>
        /// Holds parsed SNAPSHOT_SEGMENT contents. Actual holds the current values plus all
        /// segment-wide settings; Min and Max hold only the fields of MinMaxData.
        /// </summary>
        public class SnapshotSegment
        {
            /// <summary>
            /// The fields Parse_SNAPSHOT_SEGMENT fills for each of Actual, Min and Max: the
            /// communication flag, the measured values and the quality states.
            /// </summary>
            public class MinMaxData
            {
                /// <summary>
                /// Taken from bit 0 of that instance's status byte.
                /// </summary>
                public bool D_H1_COMMUNICATION_ACTIVE;

                /// <summary>
                /// Voltage, as the raw 16-bit value divided by 10; raw 195 gives 19.5.
                /// </summary>
                public double D_H1_U;
                public sbyte D_H1_DC_UNBALANCE;
                public ushort D_H1_NOISE_LEVEL;
                /// <summary>
                /// Jitter, as the raw byte divided by 10, so it never exceeds 25.5.
                /// </summary>
                public double D_H1_JITTER_LEVEL;
                public ushort D_H1_SIGNAL_LEVEL_MIN;
                public ushort D_H1_SIGNAL_LEVEL_MAX;

                /// <summary>
                /// The quality fields are filled by Parse_SEGMENT_QUALITY_STATUS, two per byte.
                /// </summary>
                public STEQuality Q_H1_U_HIGH;
                public STEQuality Q_H1_U_LOW;
                public STEQuality Q_H1_DC_UNBALANCE_HIGH;
                public STEQuality Q_H1_DC_UNBALANCE_LOW;
                public STEQuality Q_H1_LEVEL_HIGH;
                public STEQuality Q_H1_LEVEL_LOW;
                public STEQuality Q_H1_NOISE_HIGH;
                public STEQuality Q_H1_JITTER_HIGH;
                public STEQuality Q_H1_LL_NODE_UNKNOWN;
                public STEQuality Q_H1_LL_NODE_MISSING;
                public STEQuality Q_H1_ERROR_RATE;
	
            }

            /// <summary>
            /// Adds the fields Parse_SNAPSHOT_SEGMENT reads only once, for the actual state.
            /// </summary>
            public class ActualData : MinMaxData
            {
                /// <summary>
                /// Decoded by ParseQS4 from the first byte of the record.
                /// </summary>
                public STEQuality Q_H1_TOTAL_QUALITY;

                /// <summary>
                /// These five flags come from bits 0-4 of the segment status byte.
                /// </summary>
                public bool C_H1_COMMISSIONED;
                public bool C_H1_PROFIBUS_ADDRESS_FILTER;
                public bool InternalMasterEnabled;
                public bool InternalMasterPrimaryMode;
                public bool ChangeDefaultAddresses;


                public uint D_H1_RECEIVED_FRAMES;
                public uint D_H1_CRC_ERRORS;
                public uint D_H1_FRAMING_ERRORS;
                /// <summary>
                /// The raw 16-bit value divided by 10.
                /// </summary>
                public double D_H1_ERROR_RATE;

                public ushort D_H1_FF_PN_B01;
                public ushort D_H1_FF_PN_V_ST;
                public byte D_H1_FF_PN_V_MRD;
                public ushort D_H1_FF_PN_V_MID;

                /// <summary>
                /// Two limit sets are parsed in the same layout: SEGMENT_QUALITY_LIMITS before the
                /// topology block and RESULTING_SEGMENT_QUALITY_LIMITS after it. Both are created
                /// here, so the parser fills them in place.
                /// </summary>
                public SegmentQualityLimits SEGMENT_QUALITY_LIMITS = new SegmentQualityLimits();
                public SegmentQualityLimits RESULTING_SEGMENT_QUALITY_LIMITS = new SegmentQualityLimits();

                /// <summary>
                /// The topology settings are decoded through SegmentTopologySettingsConverter from
                /// the device values.
                /// </summary>
                public bool C_H1_TOPO_IGNORE;
                public PowerSupplyTypeEnumList.PowerSupplyTypeEnum
                    C_H1_TOPO_POWERSUPPLY;

                public FiBaTypeEnumList.FiBaTypeEnum C_H1_TOPO_COUPLERTYPE;
                public byte C_H1_TOPO_COUPLERCOUNT;
                public ushort C_H1_TOPO_TRUNK_LEN;
                public CableTypeEnumList.CableTypeEnum
                    C_H1_TOPO_TRUNKCABLETYPE;

                /// <summary>
                /// Derived from the same device value as the cable type.
                /// </summary>
                public double C_H1_TOPO_TRUNKRESISTANCE;
                public byte C_H1_TOPO_OPTIONS;
                public byte C_H1_TOPO_MEASURE_POSITION;
                public byte C_H1_TOPO_NUM_DEVICES;

                public STEQuality MissingNodeQuality;
                /// <summary>
                /// Holds as many addresses as the entry count states, though the record reserves 32
                /// bytes for them.
                /// </summary>
                public byte[] MISSING_NODES_ADDR;

                /// <summary>
                /// The raw 9 bytes, kept undecoded.
                /// </summary>
                public byte[] FF_BUS_TIME;
            }

            /// <summary>
            /// Readonly instances created with the object, so the parse methods fill them in place
            /// and never replace them.
            /// </summary>
            public readonly MinMaxData Min = new MinMaxData();
            public readonly MinMaxData Max = new MinMaxData();
            public readonly ActualData Actual = new ActualData();
        }

        /// <summary>
        /// Address, tag and device id of one node, as read by Parse_KNOWN_NODE_DATA or
        /// Parse_SNAPSHOT_NODE_EXT.
        /// </summary>
        public class KnownNodeData
        {
            public byte Address;
            public string Tag;
            public string DeviceId;
        }

        /// <summary>
        /// The decoded SEGMENT_QUALITY_LIMITS block: 20 enable flags from three bytes, followed by
        /// the limit values.
        /// </summary>
        public class SegmentQualityLimits
        {
            public bool U_MIN_MR_ENABLED;
            public bool U_MIN_OOS_ENABLED;
            public bool U_MAX_MR_ENABLED;
            public bool U_MAX_OOS_ENABLED;

            public bool DC_UNBALANCE_MIN_MR_ENABLED;
            public bool DC_UNBALANCE_MIN_OOS_ENABLED;
            public bool DC_UNBALANCE_MAX_MR_ENABLED;
            public bool DC_UNBALANCE_MAX_OOS_ENABLED;

            public bool SIGNAL_LEVEL_MIN_MR_ENABLED;
            public bool SIGNAL_LEVEL_MIN_OOS_ENABLED;
            public bool SIGNAL_LEVEL_MAX_MR_ENABLED;
            public bool SIGNAL_LEVEL_MAX_OOS_ENABLED;

            public bool NOISE_MR_ENABLED;
            public bool NOISE_OOS_ENABLED;
            public bool JITTER_MR_ENABLED;
            public bool JITTER_OOS_ENABLED;

            public bool COUPLER_DETECTION_MR_ENABLED;
            public bool COUPLER_DETECTION_OOS_ENABLED;
            public bool LL_NODE_MISSING_ENABLED;
            public bool LL_NODE_UNKNOWN_ENABLED;

            /// <summary>
            /// Voltage limits, as raw 16-bit values divided by 10.
            /// </summary>
            public double C_H1_U_MIN;
            public double C_H1_U_MAX;
            public sbyte C_H1_DC_UNBALANCE_MIN;
            public sbyte C_H1_DC_UNBALANCE_MAX;
            public ushort C_H1_SIGNAL_LEVEL_MIN;
            public ushort C_H1_SIGNAL_LEVEL_MAX;
            public ushort C_H1_NOISE_LEVEL_MAX;
            /// <summary>
            /// The raw byte divided by 10.
            /// </summary>
            public double C_H1_JITTER_LEVEL_MAX;
        }

        /// <summary>
        /// Holds parsed SNAPSHOT_NODE_BASIC contents; Parse_SNAPSHOT_NODE_BASIC fills Actual, Min
        /// and Max in place.
        /// </summary>
        public class NodeBasicData
        {
            public class MinMaxValues
            {
                public NodeStatus D_NODE_STATUS;

                public ushort D_NODE_SIGNAL_LEVEL;
                public ushort D_NODE_NOISE_LEVEL;
                public double D_NODE_JITTER_LEVEL;

                /// <summary>
                /// Each quality is decoded by ParseQS2 from a 2-bit group of the node quality
                /// status bytes.
                /// </summary>
                public class NodeQualityStatus
                {
                    public STEQuality Q_NODE_NOISE;
                    public STEQuality Q_NODE_JITTER;
                    public STEQuality Q_NODE_LEVEL_HIGH;
                    public STEQuality Q_NODE_LEVEL_LOW;
                    public STEQuality Q_NODE_COUPLER_ERROR;
                    public STEQuality Q_NODE_UNKNOWN_MISSING;
                    public STEQuality Q_NODE_UNSTABLE;
                }

                /// <summary>
                /// Created with its owner, so Parse_NODE_QUALITY_STATUS can write into it directly.
                /// </summary>
                public NodeQualityStatus NODE_QUALITY_STATUS = new NodeQualityStatus();
            }

            /// <summary>
            /// Fields read only for the actual state: the address, the live-list byte, token misses
            /// and the node limits block.
            /// </summary>
            public class ActualValues : MinMaxValues
            {
                public byte D_NODE_ADDRESS;
                public byte LIVE_LIST_APPEARANCE;

                /// <summary>
                /// Flags from bits 0-6 of the node limits flag byte, in the order
                /// Serialize_NODE_QUALITY_LIMITS writes them.
                /// </summary>
                public bool C_NODE_LEVEL_LOW_MR_ENABLED;
                public bool C_NODE_LEVEL_LOW_OOS_ENABLED;
                public bool C_NODE_LEVEL_HIGH_MR_ENABLED;
                public bool C_NODE_LEVEL_HIGH_OOS_ENABLED;
                public bool C_NODE_COUPLER_MR_ENABLED;
                public bool C_NODE_COUPLER_OOS_ENABLED;
                public bool IsSpurNode;
                public ushort C_NODE_LEVEL_LOW;
                public ushort C_NODE_LEVEL_HIGH;
                public ushort NODE_FF_TOKEN_MISSES;
            }

            /// <summary>
            /// Readonly instances that are filled in place, as in SnapshotSegment.
            /// </summary>
            public readonly ActualValues Actual = new ActualValues();
            public readonly MinMaxValues Min = new MinMaxValues();
            public readonly MinMaxValues Max = new MinMaxValues();
        }

        /// <summary>
        /// Adds the tag and device id parsed after the basic node block.
        /// </summary>
        public class NodeExtData : NodeBasicData
        {
            /// <summary>
            /// Its Address is copied from Actual.D_NODE_ADDRESS, not read a second time.
            /// </summary>
            public KnownNodeData NodeData;
        }

        /// <summary>
        /// Parsed SNAPSHOT_SYSTEM header values.
        /// </summary>
        public class SnapshotSystem
        {
            public ushort D_STREV;
            public FieldbusTypeEnum C_FIELDBUS_TYPE;
            public byte D_PWR_BAT_PERCENTAGE;
            public uint D_ACTUAL_TIME;
            public Fdh1PowerModeEnum PowerMode;
        }

        public enum ESnapshotType
        {
            ActiveMeasurement,
            RunningSnapshot,
            ReadFromNv,
        }

        /// <summary>
        /// Reads 2 + 1 + 1 + 4 + 1 = 9 bytes, then skips to SNAPSHOT_SYSTEM_SIZE so the reader ends
        /// at the next record.
        /// </summary>
        public static SnapshotSystem Parse_SNAPSHOT_SYSTEM(BinaryReader reader, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping)
        {
            var result = new SnapshotSystem();

            long startPos = reader.BaseStream.Position;

            result.D_STREV = reader.ReadUInt16();
            // The byte is cast straight to FieldbusTypeEnum. Enum casts do not check, so a value
            // with no matching member is kept as it is.
            result.C_FIELDBUS_TYPE = (FieldbusTypeEnum)reader.ReadByte();
            result.D_PWR_BAT_PERCENTAGE = reader.ReadByte();

            result.D_ACTUAL_TIME = reader.ReadUInt32();
            // The power mode is cast the same unchecked way.
            result.PowerMode = (Fdh1PowerModeEnum)reader.ReadByte();

            long readBytes = reader.BaseStream.Position - startPos;
            // A mapping size below 9 makes the count negative, which ReadBytes rejects with
            // ArgumentOutOfRangeException.
            reader.ReadBytes((int)deviceMapping.SNAPSHOT_SYSTEM_SIZE - (int)readBytes);

            return result;
        }

        /// <summary>
        /// Parse the SNAPSHOT_SEGMENT
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="deviceMapping">The device mapping instance from the MeiHelper</param>
        /// <returns></returns>
        public static SnapshotSegment Parse_SNAPSHOT_SEGMENT(BinaryReader reader, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping)
        {
            // Reads the segment record in a fixed order, then skips to SNAPSHOT_SEGMENT_SIZE. The
            // order is total quality, status byte, communication flags, Actual/Min/Max measurement
            // triples, counters, three quality status blocks, the limits, topology, resulting
            // limits, missing-node data and bus time.
            var result = new SnapshotSegment();

            // This start position anchors the final skip, which covers the whole record, including
            // nested blocks that pad themselves.
            long startPos = reader.BaseStream.Position;
            
            // Quality of all segment as byte with code: 
            result.Actual.Q_H1_TOTAL_QUALITY = Fdh1GeneralMeiHelper.ParseQS4(reader.ReadByte());

            // BIT[8] D_SEGMENT_STATUS
            byte segmentStatus = reader.ReadByte();
            // Bits 0-4 of the status byte are decoded; bits 5-7 are not.
            result.Actual.C_H1_COMMISSIONED = (segmentStatus & (1 << 0)) != 0;
            result.Actual.C_H1_PROFIBUS_ADDRESS_FILTER = (segmentStatus & (1 << 1)) != 0;
            result.Actual.InternalMasterEnabled = (segmentStatus & (1 << 2)) != 0;
            result.Actual.InternalMasterPrimaryMode = (segmentStatus & (1 << 3)) != 0;
            result.Actual.ChangeDefaultAddresses = (segmentStatus & (1 << 4)) != 0;
            
            // D_H1_COMMUNICATION_ACTIVE, Actual, Min, Max
            Parse_SEGMENT_STATUS_BITS(result.Actual, reader);
            // One status byte each for Actual, Min and Max, in that order; only bit 0 of each is
            // used.
            Parse_SEGMENT_STATUS_BITS(result.Min, reader);
            Parse_SEGMENT_STATUS_BITS(result.Max, reader);

            // D_H1_U, Actual, Min, Max
            result.Actual.D_H1_U = ((double)reader.ReadUInt16()) / 10;
            // Every triple comes in Actual, Min, Max order. A raw value of 195 gives 19.5.
            result.Min.D_H1_U = ((double)reader.ReadUInt16()) / 10;
            result.Max.D_H1_U = ((double)reader.ReadUInt16()) / 10;

            // D_H1_DC_UNBALANCE, Actual, Min, Max
            result.Actual.D_H1_DC_UNBALANCE = reader.ReadSByte();
            // Signed bytes, so the values range from -128 to 127.
            result.Min.D_H1_DC_UNBALANCE = reader.ReadSByte();
            result.Max.D_H1_DC_UNBALANCE = reader.ReadSByte();

            // D_H1_NOISE_LEVEL, Actual, Min, Max
            result.Actual.D_H1_NOISE_LEVEL = reader.ReadUInt16();
            // Noise is kept as the raw 16-bit value, with no scaling.
            result.Min.D_H1_NOISE_LEVEL = reader.ReadUInt16();
            result.Max.D_H1_NOISE_LEVEL = reader.ReadUInt16();

            // D_H1_JITTER_LEVEL, Actual, Min, Max
            result.Actual.D_H1_JITTER_LEVEL = ((double)reader.ReadByte()) / 10;
            // The raw byte divided by 10; for example, 23 gives 2.3.
            result.Min.D_H1_JITTER_LEVEL = ((double)reader.ReadByte()) / 10;
            result.Max.D_H1_JITTER_LEVEL = ((double)reader.ReadByte()) / 10;

            // D_H1_SIGNAL_LEVEL_MIN, Actual, Min, Max
            result.Actual.D_H1_SIGNAL_LEVEL_MIN = reader.ReadUInt16();
            // The signal-level values are raw 16-bit numbers without scaling.
            result.Min.D_H1_SIGNAL_LEVEL_MIN = reader.ReadUInt16();
            result.Max.D_H1_SIGNAL_LEVEL_MIN = reader.ReadUInt16();

            // D_H1_SIGNAL_LEVEL_MAX, Actual, Min, Max
            result.Actual.D_H1_SIGNAL_LEVEL_MAX = reader.ReadUInt16();
            result.Min.D_H1_SIGNAL_LEVEL_MAX = reader.ReadUInt16();
            result.Max.D_H1_SIGNAL_LEVEL_MAX = reader.ReadUInt16();

            // The frame and error counters exist only for Actual, as 32-bit values.
            result.Actual.D_H1_RECEIVED_FRAMES = reader.ReadUInt32();  
            result.Actual.D_H1_CRC_ERRORS = reader.ReadUInt32();       
            result.Actual.D_H1_FRAMING_ERRORS = reader.ReadUInt32();   

            // The error rate is in tenths; for example, raw 15 gives 1.5.
            result.Actual.D_H1_ERROR_RATE = ((double)reader.ReadUInt16()) / 10;   

            // These four values take 2 + 2 + 1 + 2 = 7 bytes and exist only for Actual.
            result.Actual.D_H1_FF_PN_B01 = reader.ReadUInt16();
            result.Actual.D_H1_FF_PN_V_ST = reader.ReadUInt16();
            result.Actual.D_H1_FF_PN_V_MRD = reader.ReadByte();
            result.Actual.D_H1_FF_PN_V_MID = reader.ReadUInt16();

            // Actual, Min, Max quality status for segment previously parsed values.
            Parse_SEGMENT_QUALITY_STATUS(result.Actual, reader, deviceMapping);
            // Each block is padded to SEGMENT_QUALITY_STATUS_SIZE by the called method, so three
            // calls consume three sizes.
            Parse_SEGMENT_QUALITY_STATUS(result.Min, reader, deviceMapping);
            Parse_SEGMENT_QUALITY_STATUS(result.Max, reader, deviceMapping);

            // Padded to SEGMENT_QUALITY_LIMITS_SIZE by the called method.
            Parse_SEGMENT_QUALITY_LIMITS(result.Actual.SEGMENT_QUALITY_LIMITS, reader, deviceMapping);

            // A separate start position, because the topology block has its own padding to
            // TOPOLOGY_DATA_SIZE.
            long topologyStartPos = reader.BaseStream.Position;
            // The same converter Serialize_TOPOLOGY_DATA uses, here mapping device values back to
            // settings.
            var converter = SegmentTopologySettingsConverter.Instance();
                               
            // Any non-zero byte means the topology is ignored; this accepts the 0 or 1 written by
            // Serialize_TOPOLOGY_DATA.
            result.Actual.C_H1_TOPO_IGNORE = reader.ReadByte() != 0;
            // Power supply and field barrier type are 32-bit device values mapped back to enum
            // values.
            result.Actual.C_H1_TOPO_POWERSUPPLY = (PowerSupplyTypeEnumList.PowerSupplyTypeEnum)converter.GetPowerSupplyEnumValue(reader.ReadUInt32());

            result.Actual.C_H1_TOPO_COUPLERTYPE = (FiBaTypeEnumList.FiBaTypeEnum)converter.GetFiBaEnumValue(reader.ReadUInt32());


            // The barrier count and trunk length are read as plain values.
            result.Actual.C_H1_TOPO_COUPLERCOUNT = reader.ReadByte();
            result.Actual.C_H1_TOPO_TRUNK_LEN = reader.ReadUInt16();

            // One device value yields both the cable enum and the resistance, covering both of the
            // writer's choices: a cable type or a generic resistance.
            uint deviceValue = reader.ReadUInt32();
            result.Actual.C_H1_TOPO_TRUNKCABLETYPE = (CableTypeEnumList.CableTypeEnum)converter.GetCableEnumValue(deviceValue);
            result.Actual.C_H1_TOPO_TRUNKRESISTANCE =
                converter.GetGenericCableResistanceFromDeviceValue(deviceValue);

            // The known topology fields take 1 + 4 + 4 + 1 + 2 + 4 + 1 + 1 + 1 = 19 bytes.
            result.Actual.C_H1_TOPO_OPTIONS = reader.ReadByte();
            result.Actual.C_H1_TOPO_MEASURE_POSITION = reader.ReadByte();
            result.Actual.C_H1_TOPO_NUM_DEVICES = reader.ReadByte();

            long readbytes = reader.BaseStream.Position - topologyStartPos;
            // Skips the rest of the topology block; with a TOPOLOGY_DATA_SIZE of 24, for example,
            // 5 bytes are read.
            reader.ReadBytes((int)deviceMapping.TOPOLOGY_DATA_SIZE - (int)readbytes);

            // The second limits block uses the same layout as the first.
            Parse_SEGMENT_QUALITY_LIMITS(result.Actual.RESULTING_SEGMENT_QUALITY_LIMITS, reader, deviceMapping);


            // foundation fieldbus

            result.Actual.MissingNodeQuality = Fdh1GeneralMeiHelper.ParseQS4(reader.ReadByte());
            // Number of missing-node addresses that follow, out of 32 reserved bytes.
            byte entries = reader.ReadByte();
            // An ArrayList collects the addresses, which are converted to byte[] at the end.
            var addr = new System.Collections.ArrayList();
            for (int x = 0; x < entries; x++)
                addr.Add(reader.ReadByte());
            // With 3 entries, for example, MISSING_NODES_ADDR gets 3 bytes and the next line skips
            // the 29 unused ones.
            result.Actual.MISSING_NODES_ADDR = addr.ToArray( typeof( byte ) ) as  byte[];
            // More than 32 entries makes the count negative, which ReadBytes rejects with
            // ArgumentOutOfRangeException.
            reader.ReadBytes(32 - entries);


            // 9 raw bytes, kept undecoded.
            result.Actual.FF_BUS_TIME = reader.ReadBytes(9);


            readbytes = reader.BaseStream.Position - startPos;
            // Skips any remaining padding, so the reader ends SNAPSHOT_SEGMENT_SIZE bytes after
            // the record start.
            reader.ReadBytes((int)deviceMapping.SNAPSHOT_SEGMENT_SIZE - (int)readbytes);
            return result;
        }

        /// <summary>
        /// Reads one byte and keeps only bit 0; the other bits are ignored.
        /// </summary>
        private static void Parse_SEGMENT_STATUS_BITS(SnapshotSegment.MinMaxData data, BinaryReader reader)
        {
            byte bits = reader.ReadByte();
            data.D_H1_COMMUNICATION_ACTIVE = (bits & (1 << 0)) != 0;
        }

        /// <summary>
        /// Reads 6 quality bytes for one of Actual, Min or Max, then skips to
        /// SEGMENT_QUALITY_STATUS_SIZE.
        /// </summary>
        private static void Parse_SEGMENT_QUALITY_STATUS(
            SnapshotSegment.MinMaxData data, BinaryReader reader, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping)
        {
            long startPos = reader.BaseStream.Position;

            // Each byte carries two values. The first call gets the byte unchanged; the second
            // gets it shifted right by 4, so only the upper nibble remains. For example, 0x21
            // passes 0x21 and then 0x02.
            byte b = reader.ReadByte();
            data.Q_H1_U_HIGH = Fdh1GeneralMeiHelper.ParseQS4(b);
            data.Q_H1_U_LOW = Fdh1GeneralMeiHelper.ParseQS4((byte)(b >> 4));

            // BYTE BIT[8]
            b = reader.ReadByte();
            // The same split applies to the DC-unbalance high and low qualities.
            data.Q_H1_DC_UNBALANCE_HIGH = Fdh1GeneralMeiHelper.ParseQS4(b);
            data.Q_H1_DC_UNBALANCE_LOW = Fdh1GeneralMeiHelper.ParseQS4((byte)(b >> 4));

            // BYTE BIT[8]
            b = reader.ReadByte();
            // Signal-level high quality is in the lower half, low quality in the upper half.
            data.Q_H1_LEVEL_HIGH = Fdh1GeneralMeiHelper.ParseQS4(b);
            data.Q_H1_LEVEL_LOW = Fdh1GeneralMeiHelper.ParseQS4((byte)(b >> 4));

            // BYTE BIT[8]
            b = reader.ReadByte();
            // Noise is in the lower half, jitter in the upper half.
            data.Q_H1_NOISE_HIGH = Fdh1GeneralMeiHelper.ParseQS4(b);
            data.Q_H1_JITTER_HIGH = Fdh1GeneralMeiHelper.ParseQS4((byte)(b >> 4));

            // BYTE BIT[8]
            b = reader.ReadByte();
            // Live-list unknown is in the lower half, missing in the upper half.
            data.Q_H1_LL_NODE_UNKNOWN = Fdh1GeneralMeiHelper.ParseQS4(b);
            data.Q_H1_LL_NODE_MISSING = Fdh1GeneralMeiHelper.ParseQS4((byte)(b >> 4));

            // BYTE BIT[2]
            b = reader.ReadByte();
            // The last byte carries only the error-rate quality.
            data.Q_H1_ERROR_RATE = Fdh1GeneralMeiHelper.ParseQS4(b);


            long readBytes = reader.BaseStream.Position - startPos;
            // A mapping size below 6 makes the count negative, which ReadBytes rejects.
            reader.ReadBytes((int)deviceMapping.SEGMENT_QUALITY_STATUS_SIZE - (int)readBytes);
        }

        /// <summary>
        /// Parse the SEGMENT_QUALITY_LIMITS
        /// </summary>
        /// <param name="container"></param>
        /// <param name="reader"></param>
        /// <param name="deviceMapping">The device mapping instance from the MeiHelper</param>
        public static void Parse_SEGMENT_QUALITY_LIMITS(
            SegmentQualityLimits container, BinaryReader reader, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping)
        {
            // Decodes the 16-byte layout written by Serialize_SEGMENT_QUALITY_LIMITS, three flag
            // bytes and then the limit values, and then skips to SEGMENT_QUALITY_LIMITS_SIZE.
            long startPos = reader.BaseStream.Position;
            byte bits;
           
            // first quality enabled byte
            bits = reader.ReadByte();
            // First byte, bits 0-3: voltage minimum MR and OOS, then maximum MR and OOS.
            container.U_MIN_MR_ENABLED = (bits & (1 << 0)) != 0;
            container.U_MIN_OOS_ENABLED = (bits & (1 << 1)) != 0;
            container.U_MAX_MR_ENABLED = (bits & (1 << 2)) != 0;
            container.U_MAX_OOS_ENABLED = (bits & (1 << 3)) != 0;

            // Bits 4-7 are the DC-unbalance flags in the same order.
            container.DC_UNBALANCE_MIN_MR_ENABLED = (bits & (1 << 4)) != 0;
            container.DC_UNBALANCE_MIN_OOS_ENABLED = (bits & (1 << 5)) != 0;
            container.DC_UNBALANCE_MAX_MR_ENABLED = (bits & (1 << 6)) != 0;
            container.DC_UNBALANCE_MAX_OOS_ENABLED = (bits & (1 << 7)) != 0;


            // second quality enabled byte
            bits = reader.ReadByte();
            // Second byte: signal level in bits 0-3, noise in bits 4-5, jitter in bits 6-7.
            container.SIGNAL_LEVEL_MIN_MR_ENABLED = (bits & (1 << 0)) != 0;
            container.SIGNAL_LEVEL_MIN_OOS_ENABLED = (bits & (1 << 1)) != 0;
            container.SIGNAL_LEVEL_MAX_MR_ENABLED = (bits & (1 << 2)) != 0;
            container.SIGNAL_LEVEL_MAX_OOS_ENABLED = (bits & (1 << 3)) != 0;
            container.NOISE_MR_ENABLED = (bits & (1 << 4)) != 0;
            container.NOISE_OOS_ENABLED = (bits & (1 << 5)) != 0;
            container.JITTER_MR_ENABLED = (bits & (1 << 6)) != 0;
            container.JITTER_OOS_ENABLED = (bits & (1 << 7)) != 0;


            // third quality enabled byte
            bits = reader.ReadByte();
            // Third byte: bits 0-3 only; bits 4-7 are not decoded.
            container.COUPLER_DETECTION_MR_ENABLED = (bits & (1 << 0)) != 0;
            container.COUPLER_DETECTION_OOS_ENABLED = (bits & (1 << 1)) != 0;
            container.LL_NODE_MISSING_ENABLED = (bits & (1 << 2)) != 0;
            container.LL_NODE_UNKNOWN_ENABLED = (bits & (1 << 3)) != 0;


            // limit values
            container.C_H1_U_MIN = ((double)reader.ReadUInt16()) / 10;
            container.C_H1_U_MAX = ((double)reader.ReadUInt16()) / 10;
            // The DC-unbalance limits are signed bytes, as written.
            container.C_H1_DC_UNBALANCE_MIN = reader.ReadSByte();
            container.C_H1_DC_UNBALANCE_MAX = reader.ReadSByte();
            container.C_H1_SIGNAL_LEVEL_MIN = reader.ReadUInt16();
            container.C_H1_SIGNAL_LEVEL_MAX = reader.ReadUInt16();
            container.C_H1_NOISE_LEVEL_MAX = reader.ReadUInt16();
            // Jitter tenths held in a single byte.
            container.C_H1_JITTER_LEVEL_MAX = ((double)reader.ReadByte()) / 10;


            long readBytes = reader.BaseStream.Position - startPos;
            // Leaves the reader at the end of the block, whatever the mapping size.
            reader.ReadBytes((int)deviceMapping.SEGMENT_QUALITY_LIMITS_SIZE - (int)readBytes);
        }

        /// <summary>
        /// Parse the SNAPSHOT_NODE_BASIC
        /// </summary>
        /// <param name="result"></param>
        /// <param name="reader"></param>
        /// <param name="deviceMapping">The device mapping instance from the MeiHelper</param>
        /// <param name="baseline"></param>
        public static void Parse_SNAPSHOT_NODE_BASIC(NodeBasicData result, BinaryReader reader,
                                                     Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, bool baseline)
        {
            // Reads the node record and then skips to SNAPSHOT_NODE_BASIC_SIZE. The order is
            // address, Actual/Min/Max status and measurement triples, live-list and token-miss
            // values, three quality status blocks and the node limits block.
            long startPos = reader.BaseStream.Position;

            // D_NODE_ADDRESS, Actual, Min, Max
            result.Actual.D_NODE_ADDRESS = reader.ReadByte();
            // Each status is a 16-bit value wrapped in a NodeStatus.
            result.Actual.D_NODE_STATUS = new NodeStatus(reader.ReadUInt16());
            result.Min.D_NODE_STATUS = new NodeStatus(reader.ReadUInt16());
            result.Max.D_NODE_STATUS = new NodeStatus(reader.ReadUInt16());

            // D_NODE_SIGNAL_LEVEL, Actual, Min, Max
            result.Actual.D_NODE_SIGNAL_LEVEL = reader.ReadUInt16();
            // Signal and noise triples are raw 16-bit values.
            result.Min.D_NODE_SIGNAL_LEVEL = reader.ReadUInt16();
            result.Max.D_NODE_SIGNAL_LEVEL = reader.ReadUInt16();

            // D_NODE_NOISE_LEVEL, Actual, Min, Max
            result.Actual.D_NODE_NOISE_LEVEL = reader.ReadUInt16();
            result.Min.D_NODE_NOISE_LEVEL = reader.ReadUInt16();
            result.Max.D_NODE_NOISE_LEVEL = reader.ReadUInt16();

            // D_NODE_JITTER_LEVEL, Actual, Min, Max
            result.Actual.D_NODE_JITTER_LEVEL = ((double)reader.ReadByte()) / 10;
            // Jitter tenths, as in the segment record.
            result.Min.D_NODE_JITTER_LEVEL = ((double)reader.ReadByte()) / 10;
            result.Max.D_NODE_JITTER_LEVEL = ((double)reader.ReadByte()) / 10;

            // Live-list appearance and token misses are read once, for Actual only.
            result.Actual.LIVE_LIST_APPEARANCE = reader.ReadByte();
            result.Actual.NODE_FF_TOKEN_MISSES = reader.ReadUInt16();

            // Actual, Min, Max quality status for node previously parsed values.
            Parse_NODE_QUALITY_STATUS(result.Actual.NODE_QUALITY_STATUS, reader, deviceMapping, baseline);
            // The baseline flag is passed to every ParseQS2 call, for Actual, Min and Max alike.
            Parse_NODE_QUALITY_STATUS(result.Min.NODE_QUALITY_STATUS, reader, deviceMapping, baseline);
            Parse_NODE_QUALITY_STATUS(result.Max.NODE_QUALITY_STATUS, reader, deviceMapping, baseline);

            // Current node dependent limits:
            long nodeLimitsStartPos = reader.BaseStream.Position;

            // first quality enabled byte
            byte bits = reader.ReadByte();
            // The bits match Serialize_NODE_QUALITY_LIMITS: 0-3 are the level limit flags, 4-5 the
            // coupler flags and 6 the spur node.
            result.Actual.C_NODE_LEVEL_LOW_MR_ENABLED = (bits & (1 << 0)) != 0;
            result.Actual.C_NODE_LEVEL_LOW_OOS_ENABLED = (bits & (1 << 1)) != 0;
            result.Actual.C_NODE_LEVEL_HIGH_MR_ENABLED = (bits & (1 << 2)) != 0;
            result.Actual.C_NODE_LEVEL_HIGH_OOS_ENABLED = (bits & (1 << 3)) != 0;

            // Bit 7 is not decoded.
            result.Actual.C_NODE_COUPLER_MR_ENABLED = (bits & (1 << 4)) != 0;
            result.Actual.C_NODE_COUPLER_OOS_ENABLED = (bits & (1 << 5)) != 0;
            result.Actual.IsSpurNode = (bits & (1 << 6)) != 0;

            // The limits are plain 16-bit values without scaling, just as the writer casts them.
            result.Actual.C_NODE_LEVEL_LOW = reader.ReadUInt16();
            result.Actual.C_NODE_LEVEL_HIGH = reader.ReadUInt16();

            long readBytes = reader.BaseStream.Position - nodeLimitsStartPos;
            // The node limits block is padded to NODE_QUALITY_LIMITS_SIZE from its own start, with
            // 5 bytes known.
            reader.ReadBytes((int)deviceMapping.NODE_QUALITY_LIMITS_SIZE - (int)readBytes);

            readBytes = reader.BaseStream.Position - startPos;
            // The whole record is then padded to SNAPSHOT_NODE_BASIC_SIZE from the record start.
            // The known part is 25 bytes plus the three quality blocks and the limits block.
            reader.ReadBytes((int)deviceMapping.SNAPSHOT_NODE_BASIC_SIZE - (int)readBytes);
        }

            
        /// <summary>
        /// Reads two bytes of 2-bit quality groups and skips to NODE_QUALITY_STATUS_SIZE.
        /// </summary>
        private static void Parse_NODE_QUALITY_STATUS(NodeBasicData.MinMaxValues.NodeQualityStatus status,
                                                      BinaryReader reader,
                                                      Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, bool baseline)
        {
            long startPos = reader.BaseStream.Position;

            // The first byte has groups at shifts 0, 2, 4 and 6. Each call gets the byte shifted
            // so its group is lowest, with higher groups still present; for example, 0xE4 passes
            // 0xE4, 0x39, 0x0E and 0x03.
            byte b = reader.ReadByte();
            status.Q_NODE_LEVEL_HIGH = Fdh1GeneralMeiHelper.ParseQS2(b, baseline);
            status.Q_NODE_LEVEL_LOW = Fdh1GeneralMeiHelper.ParseQS2((byte)(b >> 2), baseline);
            status.Q_NODE_COUPLER_ERROR = Fdh1GeneralMeiHelper.ParseQS2((byte)(b >> 4), baseline);
            status.Q_NODE_NOISE = Fdh1GeneralMeiHelper.ParseQS2((byte)(b >> 6), baseline);

            // The second byte uses shifts 0, 2 and 4; bits 6-7 are not decoded.
            b = reader.ReadByte();
            status.Q_NODE_JITTER = Fdh1GeneralMeiHelper.ParseQS2(b, baseline);
            status.Q_NODE_UNKNOWN_MISSING = Fdh1GeneralMeiHelper.ParseQS2((byte)(b >> 2), baseline);
            status.Q_NODE_UNSTABLE = Fdh1GeneralMeiHelper.ParseQS2((byte)(b >> 4), baseline);

            long readBytes = reader.BaseStream.Position - startPos;
            // Skips padding after the two known bytes.
            reader.ReadBytes((int)deviceMapping.NODE_QUALITY_STATUS_SIZE - (int)readBytes);
        }

        /// <summary>
        /// Parse the SNAPSHOT_NODE_EXT
        /// </summary>
        /// <param name="result"></param>
        /// <param name="reader"></param>
        /// <param name="deviceMapping">The device mapping instance from the MeiHelper</param>
        /// <param name="fieldbusType"></param>
        /// <param name="baseline"></param>
        public static void Parse_SNAPSHOT_NODE_EXT(NodeExtData result, BinaryReader reader,
                                                   Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, FieldbusTypeEnum fieldbusType, bool baseline)
        {
            // The start is taken before the basic part, so the final skip covers both parts.
            long startPos = reader.BaseStream.Position;

            // The basic part must come first: it supplies the address and leaves the reader at the
            // tag.
            Parse_SNAPSHOT_NODE_BASIC(result, reader, deviceMapping, baseline);

            // KNOWN_NODE_DATA
            var knownNodeData = new KnownNodeData();
            knownNodeData.Address = result.Actual.D_NODE_ADDRESS;
            // A 32-byte tag, followed by the 38-byte descriptor.
            knownNodeData.Tag = Fdh1GeneralMeiHelper.FixupDeviceString(Fdh1GeneralMeiHelper.DeviceBytes2String(reader.ReadBytes(32)));
            knownNodeData.DeviceId = ReadDeviceInformationByteArray(reader, fieldbusType);
            result.NodeData = knownNodeData;
                

            long readBytes = reader.BaseStream.Position - startPos;
            // Pads to SNAPSHOT_NODE_EXT_SIZE, measured from the start of the basic part.
            reader.ReadBytes((int)deviceMapping.SNAPSHOT_NODE_EXT_SIZE - (int)readBytes);
        }

        /// <summary>
        /// Translate the EXPERT_SYSTEM_MESSAGE object
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="deviceMapping">The device mapping instance from the MeiHelper</param>
        /// <returns></returns>
        public static ExpertSystemRuleResult TranslateExpertMessage(BinaryReader reader,
                                                                    Fdh1GeneralMeiHelper.DeviceMapping deviceMapping)
        {
            // The record holds 4 bytes and then a 32-bit timestamp, 8 known bytes in all. The rest
            // is skipped to SNAPSHOT_MEI_EXP_MSG_SIZE before decoding, so the reader advances even
            // when null is returned.
            long startPosition = reader.BaseStream.Position;
            byte[] buf = reader.ReadBytes(4);
            uint timestamp = reader.ReadUInt32();
            long readBytes = reader.BaseStream.Position - startPosition;
            reader.ReadBytes((int)deviceMapping.SNAPSHOT_MEI_EXP_MSG_SIZE - (int)readBytes);

            // The word is built from the first two bytes. The third byte is not decoded, and the
            // fourth holds the active flag in bit 0.
            ushort word = BitShifter.MakeWord(buf[0], buf[1]);
            bool active = (buf[3] & 1) != 0;

            // Bits 0-9 give the rule number, from 0 to 1023; for example, a word of 0x6405 gives
            // 5.
            int ruleNr = word & ((1 << 10) - 1);
            // A rule number of 0 means there is no message, and the method returns null.
            if (ruleNr != 0)
            {
                // Bits 13-15 give a quality from 0 to 7; for 0x6405 it is 3.
                byte quality = (byte)(word >> 13);
                EArgument arg;
                // Bits 10-12 select the argument; for 0x6405 they are 1. A value equal to one of
                // the five listed members maps to that member, and any other value maps to
                // ArgumentInvalid.
                switch ((word >> 10) & ((1 << 3) - 1))
                {
                    case (int)EArgument.ArgumentU:
                        arg = EArgument.ArgumentU;
                        break;
                    case (int)EArgument.ArgumentDcUnbalance:
                        arg = EArgument.ArgumentDcUnbalance;
                        break;
                    case (int)EArgument.ArgumentLevel:
                        arg = EArgument.ArgumentLevel;
                        break;
                    case (int)EArgument.ArgumentNoise:
                        arg = EArgument.ArgumentNoise;
                        break;
                    case (int)EArgument.ArgumentJitter:
                        arg = EArgument.ArgumentJitter;
                        break;
                    default:
                        arg = EArgument.ArgumentInvalid;
                        break;
                }

                STEQuality ruleQuality = Fdh1GeneralMeiHelper.ParseQS4(quality);
                // The rule description is looked up by rule number through the RulesDescription
                // singleton's indexer.
                DescriptionEntry ruleDescription =
                    RulesDescription.Instance()[ruleNr];

                // !active is passed, so a set bit 0 in the fourth byte gives false for that
                // argument.
                return new ExpertSystemRuleResult(ruleDescription, ruleQuality, arg, timestamp, !active);
            }

            return null;
        }

        #endregion Parse

        #endregion Serialize

    }
}
