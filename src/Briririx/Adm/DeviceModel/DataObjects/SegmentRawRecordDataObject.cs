/*
 * Packs a segment's tag, commissioning date and topology settings into one fixed binary record,
 * and unpacks such a record back into the data object fields. The record grows by revision: each
 * revision adds fields at the end, and the REVISION_n_LENGTH constants mark where each revision's
 * fields end. The getter always builds a full revision 3 record, 74 bytes long. The setter reads
 * each revision's section only when the stored revision and the array length both reach it;
 * otherwise it resets that section to defaults. An empty array resets the whole tree and sets the
 * revision to REVISION_NO_DATA. The ISegmentTopology members expose the topology fields under that
 * interface's base data object types.
 */
using System;
using System.Collections.Generic;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Logging;

using Briririx.Services.CommonLibrary;
using Briririx.DataTypes;


using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Topology;


namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// Raw backup data structure for SegmentRecordDataObject.
    /// </summary>
	public class SegmentRawRecordDataObject : SimpleRecordDataObjectBase, ISegmentTopology
    {
        #region contants

        // versions
        public const byte REVISION_NO_DATA = 255;
        /// <summary>
        /// Revision ids are compared with &gt;= in the setter, so a record of revision n also
        /// carries every section of the revisions below n.
        /// </summary>
        public const byte REVISION_0_ID = 0;
        public const byte REVISION_1_ID = 1;
        public const byte REVISION_2_ID = 2;

        public const byte REVISION_3_ID = 3;

        // offsets and lengths
        private const int REVISION_OFFSET = 0;
        /// <summary>
        /// Byte 0 holds the revision and bytes 1 to 32 hold the ASCII tag, so revision 0 is 1 + 32
        /// = 33 bytes.
        /// </summary>
        private const int TAG_OFFSET = 1;
        private const int TAG_LENGTH = 32;
        private const int REVISION_0_LENGTH = 33;

        /// <summary>
        /// The commissioning date is a 4-byte uint, so revision 1 ends at 33 + 4 = 37.
        /// </summary>
        private const int COMMISSIONING_DATE_OFFSET = 33;
        private const int REVISION_1_LENGTH = 37;

        /// <summary>
        /// The revision 2 layout is dummy byte 37, ignore flag 38, four int32 fields at 39, 43, 63
        /// and 69, two doubles at 47 and 55, and a uint16 at 67. The measure position ends the
        /// section at 69 + 4 = 73.
        /// </summary>
        private const int DUMMY_OFFSET = 37;
        private const int IGNORE_TOPOLOGY_SETTINGS_OFFSET = 38;
        private const int POWER_SUPPLY_OFFSET = 39;
        private const int TRUNK_CABLE_OFFSET = 43;
        private const int TRUNK_RESISTANCE_OFFSET = 47;
        private const int TRUNK_LENGTH_OFFSET = 55;
        private const int FIBA_TYPE_OFFSET = 63;
        private const int FIBA_COUNT_OFFSET = 67;
        private const int MEASURE_POSITION_OFFSET = 69;
        private const int REVISION_2_LENGTH = 73;

        /// <summary>
        /// Revision 3 adds a single surge protector byte at 73, giving 74 bytes in all.
        /// </summary>
        private const int SURGE_PROTECTOR_OFFSET = 73;
        private const int REVISION_3_LENGTH = 74;

        #endregion

        /// <summary>
        /// The default is the newest revision. An empty input record overwrites it with
        /// REVISION_NO_DATA.
        /// </summary>
        [ConstantU8Default(REVISION_3_ID)]
        [NoConstraints]
        [Persistent, ConstantLabel("Briririx.Adm.DeviceModel", "SegmentRawDataRevision.Label", "b09c9efa-1c98-47f5-917b-1818a09d030d", "Segment Raw Data Format Revision", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "SegmentRawDataRevision.Help", "56ea63f9-bf84-4e7a-bdac-f0b34171ce8c", "Segment Raw Data Format Revision", "Device Model Parameter")]
        public U8DataObject REVISION;

        #region template constructor parameters

        /// <summary>
        /// The device filter takes TAG_LENGTH as its length argument, which matches the 32-byte tag
        /// area of the record.
        /// </summary>
        [NoConstraints]
		[ConstantLabel("Briririx.Adm.DeviceModel", "SegmentTag.Label", "86219d91-2ba3-3fe3-8b7b-f6206deb1e94", "Segment Tag", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "SegmentTag.Help", "e2c0d07d-ea3d-4364-86c8-a22fa7038162", "Segment Tag", "Device Model Parameter")]
		[ConstantDeviceFilter(typeof(StringPadAndTrimRight), TAG_LENGTH)]
		public StringDataObject TAG_DoNotUse;

        /// <summary>
        /// A value of 0 ticks means no date has been set. The getter then leaves the date bytes
        /// zero, and the setter turns a zero timestamp back into this default.
        /// </summary>
        [ConstantDateTimeDefault(0L)]
        [NoConstraints]
        [Persistent, ConstantLabel("Briririx.Adm.DeviceModel", "SegmentCommissioningDate.Label", "ccbe3f39-d358-4985-96be-ba2cf0e72332", "Last Segment Commissiong Date", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "SegmentCommissioningDate.Help", "af9d3f93-c2a1-4d12-a8e3-deca379b4648", "Last Segment Commissiong Date", "Device Model Parameter")]
        public DateTimeDataObject COMMISSIONING_DATE;
        #endregion

        #region dummy

        /// <summary>
        /// Not read or written by the record code; the record's dummy byte is always written as
        /// zero, whatever this field holds.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject DUMMY;

        #endregion

        #region Topology parameters

        /// <summary>
        /// The other topology fields name this field in their DAWritableIfTopologyNotIgnoredRule
        /// dependency, so changing it affects whether they can be written.
        /// </summary>
        [PersistentAttribute]
        [DAWritableAttribute]
        [ProcessClassAttributes]
        public IgnoreTopologySettings IgnoreTopologySettings;

		/// <summary>
		/// Besides the ignore flag, visibility depends on three paths in other parts of the model.
		/// The dependency type name suggests those paths may be absent.
		/// </summary>
		[NonExistingArgumentTolerantDependency(typeof(PowerSupplyTypeEnumVisibilityRule), new string[] { "$.General.IsMobile", "$.Management.D_FIELDBUS_TYPE", "$.Board.D_EXT_BOARD_TYPE" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
		[PersistentAttribute]
		[DAWritableAttribute(Initial = false)]
		[ProcessClassAttributes]
		[Dependency(typeof(DAWritableIfTopologyNotIgnoredRule), new string[] { "IgnoreTopologySettings" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
        public PowerSupply PowerSupply;

		/// <summary>
		/// Stored in the record as an int32 at offset 43. TrunkResistance names this field in its
		/// ApplicableIfUserDefinedTrunk dependency.
		/// </summary>
		[PersistentAttribute]
		[DAWritableAttribute(Initial = false)]
		[ProcessClassAttributes]
		[Dependency(typeof(DAWritableIfTopologyNotIgnoredRule), new string[] { "IgnoreTopologySettings" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
        public TrunkCable TrunkCable;

        /// <summary>
        /// Stored as an 8-byte double at offset 47 and range-checked through MinMaxConstraint.
        /// </summary>
        [PersistentAttribute]
        [DAWritableAttribute(Initial = false)]
        [Constraint(typeof(MinMaxConstraint))]
        [Dependency(typeof(DAWritableIfTopologyNotIgnoredRule), new string[] { "IgnoreTopologySettings" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
        [Dependency(typeof(ApplicableIfUserDefinedTrunk), new string[] { "TrunkCable" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
        [ProcessClassAttributes]
        public TrunkResistance TrunkResistance;

        /// <summary>
        /// Stored as an 8-byte double at offset 55.
        /// </summary>
        [PersistentAttribute]
        [DAWritableAttribute(Initial = false)]
        [Constraint(typeof(MinMaxConstraint))]
        [Dependency(typeof(DAWritableIfTopologyNotIgnoredRule), new string[] { "IgnoreTopologySettings" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
        [ProcessClassAttributes]
        public TrunkLength TrunkLength;

		/// <summary>
		/// FiBaCount names this field in its FiBaCountRule dependency, so a type change is seen by
		/// the count.
		/// </summary>
		[PersistentAttribute]
		[DAWritableAttribute(Initial = false)]
		[ProcessClassAttributes]
		[Dependency(typeof(DAWritableIfTopologyNotIgnoredRule), new string[] { "IgnoreTopologySettings" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
        public FiBaType FiBaType;

		/// <summary>
		/// Stored as a uint16 at offset 67. EnsureValidValueWhenNotApplicable has no argument list,
		/// unlike the other dependencies.
		/// </summary>
		[Constraint(typeof(MinMaxConstraint))]
		[Dependency(typeof(DAWritableIfTopologyNotIgnoredRule), new string[] { "IgnoreTopologySettings" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
		[Dependency(typeof(FiBaCountRule), new string[] { "FiBaType" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
		[Dependency(typeof(EnsureValidValueWhenNotApplicable), Usage = EConstraintDependencyUsage.DependentAttribute)]
		[DAWritableAttribute(Initial = false)]
		[PersistentAttribute]
		[ProcessClassAttributes]
        public FiBaCount FiBaCount;

        /// <summary>
        /// Applicability and device access follow the $.General.IsDmam argument.
        /// </summary>
        [PersistentAttribute]
        [DAWritableAttribute(Initial = false)]
        [Dependency(typeof(DAWritableIfTopologyNotIgnoredRule), new string[] { "IgnoreTopologySettings" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
        [ApplicableAndDeviceAccessIfArgumentsAreApplicable(new string[] { "$.General.IsDmam" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
        [ProcessClassAttributes]
        public MeasurePosition MeasurePosition;

        /// <summary>
        /// The only revision 3 field. Applicability follows
        /// $.DeviceIdentification.SupportsTrunkAlarms.
        /// </summary>
        [DAWritableAttribute(Initial = false)]
        [PersistentAttribute]
        [Dependency(typeof(DAWritableIfTopologyNotIgnoredRule), new string[] { "IgnoreTopologySettings" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
        [ApplicableAndDeviceAccessIfArgumentsAreApplicable(new string[] { "$.DeviceIdentification.SupportsTrunkAlarms" }, Usage = EConstraintDependencyUsage.DependentAttribute)]
        [ProcessClassAttributes]
        public SurgeProtectorAttached SurgeProtectorAttached;

        /// <summary>
        /// Not part of the binary record. The setter resets it to default on every non-empty write.
        /// </summary>
        [DAWritableAttribute(Initial = false)]
		[Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.DependentAttribute)]
        [ProcessClassAttributes]
        public ExpectedFieldDeviceCount ExpectedFieldDeviceCount;
        #endregion

        #region CoDIARecord

        /// <summary>
        /// Gets or sets the raw segment data record.
        /// </summary>
        public override CoDIAValue RecordDeviceValue
        {
            // Builds a fresh zeroed 74-byte array on each call, so any byte that is not written
            // stays zero.
            get
            {
                // Revision 3 is stamped here no matter what the REVISION field holds, because the
                // layout written below is always the full revision 3 layout.
                byte[] valueBytes = new byte[REVISION_3_LENGTH];

                // Revision
                valueBytes[REVISION_OFFSET] = REVISION_3_ID;

                // The tag is written as ASCII from offset 1. A tag shorter than 32 characters
                // leaves the rest of the tag area zero.
                System.Text.ASCIIEncoding.ASCII.GetBytes(((BrinoLin.BasicDataTypes.StringValue)TAG_DoNotUse.DeviceValue).Value).CopyTo(valueBytes, TAG_OFFSET);

                // A zero-tick date writes nothing, so the four date bytes stay zero; the setter
                // reads zero as no date.
                if (COMMISSIONING_DATE.Value.Ticks != 0)
                {
                    // The local value is converted to UTC first, because the device timestamp is
                    // built from UTC time.
                    DateTime tempUCTTimestamp = COMMISSIONING_DATE.Value.ToUniversalTime();

                    uint timestamp = CommonFunctions.ConvertUTCTimeToAdmTime(tempUCTTimestamp);
                    // BitConverter uses the machine's byte order, and the setter decodes with
                    // BitConverter as well, so the two stay consistent.
                    BitConverter.GetBytes(timestamp).CopyTo(valueBytes, COMMISSIONING_DATE_OFFSET);
                }

                // obsolete dummyField to keep backupregion in sync, revmodcounter was not updated when revision was changed
                valueBytes[DUMMY_OFFSET] = Convert.ToByte(false);

                // Booleans take one byte, 1 or 0, which matches the BitConverter.ToBoolean read in
                // the setter.
                valueBytes[IGNORE_TOPOLOGY_SETTINGS_OFFSET] = Convert.ToByte(IgnoreTopologySettings.Value);
                // Enumeration values are widened to int32 so each takes its four reserved bytes.
                // For example, PowerSupply fills bytes 39 to 42.
                BitConverter.GetBytes(Convert.ToInt32(PowerSupply.Value)).CopyTo(valueBytes, POWER_SUPPLY_OFFSET);
                BitConverter.GetBytes(Convert.ToInt32(TrunkCable.Value)).CopyTo(valueBytes, TRUNK_CABLE_OFFSET);
                // Resistance and length are written as raw 8-byte doubles with no scaling.
                BitConverter.GetBytes(TrunkResistance.Value).CopyTo(valueBytes, TRUNK_RESISTANCE_OFFSET);
                BitConverter.GetBytes(TrunkLength.Value).CopyTo(valueBytes, TRUNK_LENGTH_OFFSET);
                BitConverter.GetBytes(Convert.ToInt32(FiBaType.Value)).CopyTo(valueBytes, FIBA_TYPE_OFFSET);
                // The count is narrowed to uint16 to fit its two-byte slot at 67 and 68.
                BitConverter.GetBytes(Convert.ToUInt16(FiBaCount.Value)).CopyTo(valueBytes, FIBA_COUNT_OFFSET);
                BitConverter.GetBytes(Convert.ToInt32(MeasurePosition.Value)).CopyTo(valueBytes, MEASURE_POSITION_OFFSET);
                valueBytes[SURGE_PROTECTOR_OFFSET] = Convert.ToByte(SurgeProtectorAttached.Value);

                // The false argument is passed to ByteArrayValue as given; nothing in this code
                // shows what it controls.
                return new ByteArrayValue(valueBytes, false);
            }
            // Each section is decoded on its own: read it if both the revision and the length
            // reach it, otherwise reset it. For example, a 37-byte revision 1 record fills the tag
            // and the date, then silently resets the revision 2 and 3 fields, because its revision
            // is below 2.
            set
            {
                // The incoming value is cast straight to ByteArrayValue, so callers must pass that
                // type.
                byte[] byteArray = ((BrinoLin.BasicDataTypes.ByteArrayValue)value).Value;

                if (byteArray.Length > 0)
                {
                    byte revision = byteArray[REVISION_OFFSET];
                    // The raw revision byte is stored as read, even if it is newer than revision
                    // 3.
                    REVISION.DeviceValue = new U8Value(revision);

                    // revision 0 member
                    if (revision >= REVISION_0_ID && byteArray.Length >= REVISION_0_LENGTH)
                    {
                        TAG_DoNotUse.DeviceValue = new StringValue(System.Text.ASCIIEncoding.ASCII.GetString(byteArray, TAG_OFFSET, TAG_LENGTH));
                    }
                    else
                    {
                        if (revision >= REVISION_0_ID && byteArray.Length < REVISION_0_LENGTH)
                        {
                            // A warning is logged only when the header claims a revision but the
                            // array is too short for it. Older records get the default with no
                            // warning.
                            Log.Warn(this, string.Format("Wrong size of Segment Raw Data (Rev.0)! Is={0} Expected={1}", byteArray.Length, REVISION_0_LENGTH), null);
                        }
                        // After a reset the member is flagged as source-synchronized, as the
                        // members filled from the device are.
                        TAG_DoNotUse.ResetToDefault();
                        TAG_DoNotUse.IsSourceSynchronized = true;
                    }

                    // revision 1 member
                    if (revision >= REVISION_1_ID && byteArray.Length >= REVISION_1_LENGTH)
                    {
                        uint timestamp = BitConverter.ToUInt32(byteArray, COMMISSIONING_DATE_OFFSET);

                        if (timestamp != 0)
                        {
                            // Decoding mirrors the getter in reverse: device time to UTC (with the
                            // Date kind), then to local time.
                            DateTime localTimestamp = CommonFunctions.ConvertAdmTimeToUTCTime(timestamp, CommonFunctions.EAdmTime.Date).ToLocalTime();

                            COMMISSIONING_DATE.DeviceValue = new DateTimeValue(localTimestamp);
                        }
                        else
                        {
                            // A zero timestamp maps back to the 0-tick default rather than to a
                            // converted date.
                            COMMISSIONING_DATE.ResetToDefault();
                            COMMISSIONING_DATE.IsSourceSynchronized = true;
                        }
                    }
                    else
                    {
                        // For example, a revision 2 header on a 33-byte array logs this warning
                        // and resets the date, then also warns and resets for revision 2.
                        if (revision >= REVISION_1_ID && byteArray.Length < REVISION_1_LENGTH)
                        {
                            Log.Warn(this, string.Format("Wrong size of Segment Raw Data (Rev.1)! Is={0} Expected={1}", byteArray.Length, REVISION_1_LENGTH), null);
                        }
                        COMMISSIONING_DATE.ResetToDefault();
                        COMMISSIONING_DATE.IsSourceSynchronized = true;
                    }

                    // revision 2 members
                    if (revision >= REVISION_2_ID && byteArray.Length >= REVISION_2_LENGTH)
                    {
                        // All revision 2 fields are read together, since the length check covers
                        // the whole section up to byte 73.
                        IgnoreTopologySettings.DeviceValue = new BooleanValue(BitConverter.ToBoolean(byteArray, IGNORE_TOPOLOGY_SETTINGS_OFFSET));
                        PowerSupply.DeviceValue = new I32Value(BitConverter.ToInt32(byteArray, POWER_SUPPLY_OFFSET));
                        TrunkCable.DeviceValue = new I32Value(BitConverter.ToInt32(byteArray, TRUNK_CABLE_OFFSET));
                        TrunkResistance.DeviceValue = new DoubleValue(BitConverter.ToDouble(byteArray, TRUNK_RESISTANCE_OFFSET));
                        TrunkLength.DeviceValue = new DoubleValue(BitConverter.ToDouble(byteArray, TRUNK_LENGTH_OFFSET));
                        FiBaType.DeviceValue = new I32Value(BitConverter.ToInt32(byteArray, FIBA_TYPE_OFFSET));
                        FiBaCount.DeviceValue = new U16Value(BitConverter.ToUInt16(byteArray, FIBA_COUNT_OFFSET));
                        MeasurePosition.DeviceValue = new I32Value(BitConverter.ToInt32(byteArray, MEASURE_POSITION_OFFSET));
                    }
                    else
                    {
                        // For example, a revision 3 header on a 72-byte array falls short of 73
                        // bytes, so it warns here and again in the revision 3 section, and both
                        // sections are reset.
                        if (revision >= REVISION_2_ID && byteArray.Length < REVISION_2_LENGTH)
                        {
                            Log.Warn(this, string.Format("Wrong size of Segment Raw Data (Rev.2)! Is={0} Expected={1}", byteArray.Length, REVISION_2_LENGTH), null);
                        }
                        // Each reset below is paired with IsSourceSynchronized so that no field
                        // from a missing section is left unsynchronized.
                        IgnoreTopologySettings.ResetToDefault();
                        IgnoreTopologySettings.IsSourceSynchronized = true;

                        // Power Supply and Trunk Cable
                        PowerSupply.ResetToDefault();
                        PowerSupply.IsSourceSynchronized = true;
                        TrunkCable.ResetToDefault();
                        TrunkCable.IsSourceSynchronized = true;

                        // Trunk Resistance and Trunk Length
                        TrunkResistance.ResetToDefault();
                        TrunkResistance.IsSourceSynchronized = true;
                        TrunkLength.ResetToDefault();
                        TrunkLength.IsSourceSynchronized = true;

                        // Fiba Type and Fiba Count
                        FiBaType.ResetToDefault();
                        FiBaType.IsSourceSynchronized = true;
                        FiBaCount.ResetToDefault();
                        FiBaCount.IsSourceSynchronized = true;

                        // Measurement Position
                        MeasurePosition.ResetToDefault();
                        MeasurePosition.IsSourceSynchronized = true;
                    }

                    // revision 3 member
                    if (revision >= REVISION_3_ID && byteArray.Length >= REVISION_3_LENGTH)
                    {
                        // The surge protector byte exists only in records that are at least 74
                        // bytes long.
                        SurgeProtectorAttached.DeviceValue = new BooleanValue(BitConverter.ToBoolean(byteArray, SURGE_PROTECTOR_OFFSET));
                    }
                    else
                    {
                        // For example, a revision 3 header on exactly 73 bytes keeps the revision
                        // 2 fields but warns here and resets the surge protector.
                        if (revision >= REVISION_3_ID && byteArray.Length < REVISION_3_LENGTH)
                        {
                            Log.Warn(this, string.Format("Wrong size of Segment Raw Data (Rev.3)! Is={0} Expected={1}", byteArray.Length, REVISION_3_LENGTH), null);
                        }
                        SurgeProtectorAttached.ResetToDefault();
                        SurgeProtectorAttached.IsSourceSynchronized = true;
                    }

                    // there is no device value for expected number of field device because of reason that
                    // it is used only for segment, but not for a whole fenclosure
                    ExpectedFieldDeviceCount.ResetToDefault();
                    // This runs for every non-empty record, whatever its revision.
                    ExpectedFieldDeviceCount.IsSourceSynchronized = true;
                }
                else
                {
                    // no data from device, set all members to default
                    SetDefault();
                    // This is set after SetDefault so the default-reset pass cannot overwrite the
                    // no-data marker. It goes through Value, not DeviceValue.
                    REVISION.Value = REVISION_NO_DATA;
                }
            }
        }

        #endregion

        #region private functions

        /// <summary>
        /// Resets every node under this object's tree node to its default, then runs a second pass
        /// that marks each one as device-synchronized. The defaults must be set before the
        /// synchronized flag.
        /// </summary>
        private void SetDefault()
        {
            SetDefaultVisitor lSetDefaultVisitor = new SetDefaultVisitor();
            Treenode.VisitHierarchy(lSetDefaultVisitor);
            SetDeviceSynchronizedVisitor lSetDeviceSynchronized = new SetDeviceSynchronizedVisitor(true);
            Treenode.VisitHierarchy(lSetDeviceSynchronized);
        }

        #endregion

        #region ISegmentTopology Members

        /// <summary>
        /// The explicit implementations return the fields themselves as the interface's base types.
        /// Callers using ISegmentTopology therefore see the same objects the record code fills, not
        /// copies.
        /// </summary>
        BooleanDataObject ISegmentTopology.IgnoreTopologySettings
        {
            get { return IgnoreTopologySettings; }
        }

        EnumerationDataObject ISegmentTopology.PowerSupply
        {
            get { return PowerSupply; }
        }

        EnumerationDataObject ISegmentTopology.TrunkCable
        {
            get { return TrunkCable; }
        }

        DoubleDataObject ISegmentTopology.TrunkResistance
        {
            get { return TrunkResistance; }
        }

        DoubleDataObject ISegmentTopology.TrunkLength
        {
            get { return TrunkLength; }
        }

        EnumerationDataObject ISegmentTopology.FiBaType
        {
            get { return FiBaType; }
        }

        U16DataObject ISegmentTopology.FiBaCount
        {
            get { return FiBaCount; }
        }

        EnumerationDataObject ISegmentTopology.MeasurePosition
        {
            get { return MeasurePosition; }
        }

        BooleanDataObject ISegmentTopology.SurgeProtectorAttached
        {
            get { return SurgeProtectorAttached; }
        }

        /// <summary>
        /// ExpectedFieldDeviceCount is exposed here although the binary record never carries it.
        /// </summary>
        U16DataObject ISegmentTopology.ExpectedFieldDeviceCount
        {
            get { return ExpectedFieldDeviceCount; }
        }
        #endregion
    }
}
