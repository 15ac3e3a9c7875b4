/*
 * Gathers compile-time constants for the DMA, DM-AM and ALVATEC products: product codes, protocol
 * revisions, segment and node addressing, measurement limits with hysteresis, function
 * identifiers, snapshot and export settings, topology defaults and fieldbus monitor flags. Nested
 * static classes group them by use. Because they are const, each value is copied into every
 * assembly that reads it at build time, so a change takes effect only after those assemblies are
 * rebuilt.
 */
using System;

namespace Briririx.Services
{
    public static class DmaConst
    {
        /// <summary>
        /// Members take the implicit values 0 to 10 in declaration order, so inserting one shifts
        /// every later value; None is 9, not 0, so default(EProduct) is ALVATEC.
        /// </summary>
        public enum EProduct
        {
            ALVATEC,
            AlvatecPort,
            HD2_DM_A,
            DM_AM,
            ZENRAFEN,
            FDH_1,
            XGK,
            VariosSplitter,
            eProductChangeOver,
            None,
            Hydraulik
        }

        /// PRODUCT CODES & TYPENAMES
        public const string PRODUCT_CODE_DMA = "HD2-DM-A";
        /// <summary>
        /// Both product codes also serve as the Name of the Adm and Dmam DTMs in DtmInfoConst, so
        /// editing one here renames that DTM too.
        /// </summary>
        public const string PRODUCT_CODE_DMAM = "DM-AM";

        public const string SW_REVISION_BOOTLOADER = "BOOT";
        /// <summary>
        /// These bounds span compatible revisions 3 through 6, four in all;
        /// INCLUDED_FIRMWARE_PROTOCOL_REV spells the current 6 as the padded string "0006", so the
        /// two need changing together.
        /// </summary>
        public const uint PROTOCOL_REVISION_COMPATIBLE_CURRENT = 6;
        public const uint PROTOCOL_REVISION_COMPATIBLE_MIN_SUPPORTED = 3;
        public const uint PROTOCOL_REVISION_INCOMPATIBLE_CURRENT = 0;
        public const uint PROTOCOL_REVISION_INCOMPATIBLE_SUPPORTED = 0;

        public const string MODULE_CONFIG_PRODUCT = "Product";

        /// <summary>
        /// A DMA covers 32 × 4 = 128 node slots across its segments, and a DM-AM covers 32 × 1 =
        /// 32.
        /// </summary>
        public const int NUMBER_OF_NODES_PER_SEGMENT = 32;
        public const int NUMBER_OF_SEGMENTS_PER_DMA = 4;
        public const int NUMBER_OF_SEGMENTS_PER_DMAM = 1;
        /// <summary>
        /// Segments are numbered from 1, so the range 1..4 holds as many segments as
        /// NUMBER_OF_SEGMENTS_PER_DMA; the matching zero-based index is the number minus one.
        /// </summary>
        public const int SEGMENT_MIN = 1;
        public const int SEGMENT_MAX = 4;
        /// <summary>
        /// -1 lies outside 1..4, so it can't be confused with a real segment number; it also equals
        /// INVALID_INDEX.
        /// </summary>
        public const int FIXED_SEGMENT_DEFAULT = -1;

        /// <summary>
        /// FF addresses reach 255, the largest byte value; PA stops at 126, one above the end of
        /// the PA auto-address range at 125.
        /// </summary>
        public const int MAX_NODE_ADDRESS = 255;
        public const int MAX_NODE_ADDRESS_FF = 255;
        public const int MAX_NODE_ADDRESS_PA = 126;

        /// <summary>
        /// I2C Phases' node address ranges
        /// </summary>
        /// <remarks>
        /// All FF and PA nodes may have any address between the starting and ending address values 
        /// (I.e. any address between 32 and 95 for FF MAU-Types and between 1 and 125 for PA MAU-Types).
        /// The MAU-Type of a given node determines the phase currently (dynamically) to be activated by THAT particular node.
        /// </remarks>
        public const int
            AUTO_ADDRESS_RANGE_START_FF = 32,
            AUTO_ADDRESS_RANGE_END_FF = 95,

			AUTO_ADDRESS_RANGE_START_PA = 1,
            AUTO_ADDRESS_RANGE_END_PA = 125;


        /// <summary>
        /// -1 falls below every segment, index and node address range in this class, the lowest of
        /// which are the PA auto addresses starting at 1.
        /// </summary>
        public const int INVALID_INDEX = -1;
        public const int INVALID_ADDRESS = -1;

        // Dma Product versions
        public const string INCLUDED_FIRMWARE_VERSION = "1.4.3.856";
        public const string INCLUDED_FIRMWARE_PROTOCOL_REV = "0006";

        // Ports
        public const string PORT_NAME_DMAM = "USB_VID=10C4_PID=0000_DEVNR=0";
        public const string PORT_PREFIX_COM = "COM";
        public const string PORT_PREFIX_USB = "USB";
        public const string PORT_PREFIX_FDSCOMM = "fdscomm://";
        public const byte USB_DEVICE_ADDRESS = 1;
        /// <summary>
        /// The Global\ prefix puts a named Windows mutex in the global namespace, which is shared
        /// across sessions, so processes in different sessions contend for the same name.
        /// </summary>
        public const string DIRECT_PORT_GLOBAL_MUTEX_PREFIX = @"Global\DirectPortTransactionServer_";

        public const int UIMODE_RETRIGGER_TIME = 60;

        /// <summary>
        /// The path names no registry hive, so the code that opens it chooses the root key.
        /// </summary>
        public const string REGISTRY_SETTINGS_PATH = @"SOFTWARE\Dordevel+Quadalio\Briririx DTM\Settings";

        public const string XML_ENCRYPTION_KEY = "<xml-secret-key>";

        public const UInt32 TIME_SYNC_DEFAULT_VALUE = 2650752000;

        /// <summary>
        /// Every separator is quoted, so it stays literal under any culture; HH is the 24-hour
        /// clock and the time parts are joined by '-', so 14:05:09 prints as 14-05-09 and the text
        /// holds no colon or slash, which keeps it usable in a Windows file name.
        /// </summary>
        public const string DefaultDateTimeFormat = "yyyy'-'MM'-'dd' 'HH'-'mm'-'ss";

        public static class CommissioningWizard
        {
            public const int NODE_TAGGING_DELAY = 100; // time in msecs
            /// <summary>
            /// 256 is one more than MAX_NODE_ADDRESS, the count of the addresses 0 through 255.
            /// </summary>
            public const int MAX_NUMBER_OF_NODES = 256;

            public const double SUPPLY_VOLTAGE_WARNING_OFFSET = 2.0;
            public const double SEGMENT_VOLTAGE_WARNING_OFFSET = 1.6;
            public const double SEGMENT_CURRENT_WARNING_OFFSET = 40;
            public const double DC_UNBALANCE_WARNING_OFFSET = 40;
            public const double NOISE_WARNING_OFFSET = 40;
            public const double JITTER_WARNING_OFFSET = 1.0;
            public const double SIGNAL_LEVEL_WARNING_OFFSET = 100;
            public const double NODE_SIGNAL_LEVEL_WARNING_OFFSET = 100;

            public const int OSZI_TIMEOUT = 40;
        }

        /// <summary>
        /// Quantities are described by absolute ranges, nominal or warning ranges, hysteresis
        /// bounds with defaults, and excellent bands; every default here lies inside its own
        /// bounds, for example supply hysteresis 0.1 ≤ 1 ≤ 5 and segment hysteresis 0.1 ≤ 0.8 ≤ 5.
        /// </summary>
        public static class Limits
        {
            // SupplyVoltage
            public const double SUPPLY_VOLTAGE_ABS_MIN = 0;          // Absolute limit for supplied DTM
            public const double SUPPLY_VOLTAGE_ABS_MAX = 40;         // Absolute limit for supplied DTM
            /// <summary>
            /// The ranges nest: nominal 19.2..32 lies inside warning 18..36, which lies inside
            /// absolute 0..40.
            /// </summary>
            public const double SUPPLY_VOLTAGE_MIN = 19.2;
            public const double SUPPLY_VOLTAGE_MAX = 32.0;
            public const double SUPPLY_VOLTAGE_WARNING_LIMIT_MIN = 18;
            public const double SUPPLY_VOLTAGE_WARNING_LIMIT_MAX = 36;
            public const double SUPPLY_VOLTAGE_HYSTERESIS_MIN = 0.1;
            public const double SUPPLY_VOLTAGE_HYSTERESIS_MAX = 5;
            public const double SUPPLY_VOLTAGE_HYSTERESIS_DEFAULT = 1;
            /// <summary>
            /// The non-isolated alarm level of 32 equals SUPPLY_VOLTAGE_MAX; the isolated one is 3
            /// higher, at 35.
            /// </summary>
            public const double SUPPLY_VOLTAGE_ALARM_HIGH_ISOLATED_MODULE = 35;
            public const double SUPPLY_VOLTAGE_ALARM_HIGH_NONISOLATED_MODULE = 32;

            // SegmentVoltage
            public const double SEGMENT_VOLTAGE_ABS_MIN = 0;         // Absolute limit for supplied DTM
            public const double SEGMENT_VOLTAGE_ABS_MAX = 40;        // Absolute limit for supplied DTM
			public const double SEGMENT_VOLTAGE_MIN = 9;
            public const double SEGMENT_VOLTAGE_MAX = 32.0;
            public const double SEGMENT_VOLTAGE_HYSTERESIS_MIN = 0.1;
            public const double SEGMENT_VOLTAGE_HYSTERESIS_MAX = 5;
            public const double SEGMENT_VOLTAGE_HYSTERESIS_DEFAULT = 0.8;
            /// <summary>
            /// The excellent band 11..31 starts 2 above the minimum of 9 and ends 1 below the
            /// maximum of 32.
            /// </summary>
            public const double SEGMENT_VOLTAGE_EXCELLENT_MIN = 11;
            public const double SEGMENT_VOLTAGE_EXCELLENT_MAX = 31;

            // Current   (Segment)
            public const double CURRENT_ABS_MIN = 0;            // Absolute limit for supplied DTM
            public const double CURRENT_ABS_MAX = 6500;         // Absolute limit for supplied DTM
            public const double CURRENT_WARNING_MAX_DEFAULT = 500;
            public const double CURRENT_HYSTERESIS_MIN = 20;
            public const double CURRENT_HYSTERESIS_MAX = 300;
            public const double CURRENT_HYSTERESIS_DEFAULT = 20;
            /// <summary>
            /// The excellent maximum equals CURRENT_WARNING_MAX_DEFAULT at 500, while high-density
            /// boards get the tighter 360; the default hysteresis equals its minimum of 20.
            /// </summary>
            public const double CURRENT_EXCELLENT_MAX = 500;
            public const double CURRENT_EXCELLENT_HIGH_DENSITY_BOARD_MAX = 360;

            // Noise
            public const double NOISE_HYSTERESIS_MIN = 10;
            public const double NOISE_HYSTERESIS_MAX = 100;
            public const double NOISE_HYSTERESIS_DEFAULT = 25;
            public const double NOISE_LEVEL_MIN = 0;
            public const double NOISE_LEVEL_MAX = 1000;
            public const double NOISE_LEVEL_DEFAULT = 100;
            /// <summary>
            /// The excellent noise ceiling of 50 is half the default level of 100, and the default
            /// hysteresis of 25 is a quarter of it.
            /// </summary>
            public const double NOISE_LEVEL_EXCELLENT_MAX = 50;

            // Jitter
            public const double JITTER_HYSTERESIS_MIN = 0.2;
            public const double JITTER_HYSTERESIS_MAX = 2;
            public const double JITTER_HYSTERESIS_DEFAULT = 0.5;
            public const double JITTER_MIN = 0;
            public const double JITTER_MAX = 7;
            public const double JITTER_DEFAULT = 3.2;
            /// <summary>
            /// The excellent jitter of 2.4 and the default of 3.2 reappear as RelayOutput's
            /// WarningLimitJitter2 and WarningLimitJitter3.
            /// </summary>
            public const double JITTER_EXCELLENT_MAX = 2.4;

            // Signal level
            public const double SIGNAL_LEVEL_MIN = 100;
            public const double SIGNAL_LEVEL_MAX = 2200;
            /// <summary>
            /// The default window 200..1200 sits inside the allowed 100..2200, and the excellent
            /// floor of 400 sits inside the default window.
            /// </summary>
            public const double SIGNAL_LEVEL_DEFAULT_MIN = 200;
            public const double SIGNAL_LEVEL_DEFAULT_MAX = 1200;
            public const double SIGNAL_LEVEL_HYSTERESIS_MIN = 20;
            public const double SIGNAL_LEVEL_HYSTERESIS_MAX = 500;
            public const double SIGNAL_LEVEL_HYSTERESIS_DEFAULT = 50;
            public const double SIGNAL_LEVEL_EXCELLENT_MIN = 400;

            // ScanMissLimit
            public const int SCAN_MISS_LIMIT_MIN = 1;
            public const int SCAN_MISS_LIMIT_MAX = 8;
            public const int SCAN_MISS_LIMIT_DEFAULT = 3;

            // DC-Unbalance
            public const int DC_UNBALANCE_MIN = -100;
            public const int DC_UNBALANCE_MAX = 100;
            public const int DC_UNBALANCE_HYSTERESIS_MIN = 10;
            public const int DC_UNBALANCE_HYSTERESIS_MAX = 60;
            public const int DC_UNBALANCE_HYSTERESIS_DEFAULT = 20;
            public const int DC_UNBALANCE_DEFAULT_MIN = -84;
            public const int DC_UNBALANCE_DEFAULT_MAX = 84;
            public const int DC_UNBALANCE_EXCELLENT_MIN = -60;
            public const int DC_UNBALANCE_EXCELLENT_MAX = 60;

            // Device temperature
            public const int DEVICE_TEMPERATURE_MIN = -60;        // Absolute limit
            public const int DEVICE_TEMPERATURE_MAX = 100;        // Absolute limit
        }

        // PersistenceEncodingVersion
        public static class PersistenceEncodingVersion
        {
            /// <summary>
            /// PreCODIA is -1, below V0 and V1, so an ordered comparison puts it before both
            /// encoding versions.
            /// </summary>
            public const int PreCODIA = -1;
            public const int V0 = 0;
            public const int V1 = 1;
        }

        // Function Idenfifiers
        public static class FunctionIdentifiers
        {
            /// <summary>
            /// Several values differ from their field names (Online is "OnlineGui", Expert
            /// "ExpertGui", Commissioning "CommissioningGui", Oem "OEM"), so look a function up by
            /// its string value, not by the constant's name.
            /// </summary>
            public const string
                // work functions
                Monitoring = "Monitoring",
                Online = "OnlineGui",
                Offline = "OfflineGui",
                SlimOnline = "SlimOnline",
                Commissioning = "CommissioningGui",
                SnapshotExplorer = "SnapshotExplorerGui",
                FirmwareUpdate = "FirmwareUpdate",
                HistoryExport = "HistoryExport",
                Diagnostics = "Diagnostics",
                Oscilloscope = "Oscilloscope",
                EntryPoint = "EntryPoint",
                Expert = "ExpertGui",

                // property page functions
                Oem = "OEM";
        }

        // GuiObservedAttributes
        public static class GuiObservedAttributes
        {
            /// <summary>
            /// IsMobile and FixedSegment use the consecutive ids 8193 and 8194; a new attribute
            /// that reused one of these, or 61441 from GuiUserAttributes, could not be told apart
            /// from it.
            /// </summary>
            public const int IsMobile = 8193;
            public const int FixedSegment = 8194;
        }

        // GuiUserAttributes
        public static class GuiUserAttributes
        {
            public const int DmamShowCurrentQualityInIdentificationArea = 61441;
        }

        // Snapshot (monitoring log)
        public static class Snapshot
        {
            // Monitoring parameters

            public const int NODE_TIMEOUT = 20000;          // Max. time span [ms] between two client requests; otherwise DTM locking
            public const int MONITORING_DELAY = 100;        // Wait between two monitoring polls [ms]

            /// <summary>
            /// At one record per 1000 ms snapshot poll, the 40-record ring buffer holds 40 × 1 s =
            /// 40 s of history, with fast poll commands 100 ms apart.
            /// </summary>
            public const int SNAPSHOT_DELAY = 1000;        // Wait between two snapshot polls [ms]
            public const int SNAPSHOT_COUNT = 40;          // Records in snapshot ringbuffer [-]
            public const int SNAPSHOT_ENTRY_DELAY = 100;    // Wait between two fast poll commands [ms]

            // SnapshotDataStore
            public const string DatabaseFilename = "snapshots.mdb";
            public const string DatabaseTemplateFilename = "dbTemplate.mdb";

            // Values of the SDS are compatible with FSL
            public const string DATASTORE_UNSUPPORTED = "unsupported";
            /// <summary>
            /// C# string equality is case-sensitive, so "d" or "f" would match neither
            /// DATASTORE_DTM nor DATASTORE_FILE.
            /// </summary>
            public const string DATASTORE_DTM = "D";
            public const string DATASTORE_FILE = "F";

            public const string DataStoreIdentifier = "SnapshotDataStore";
            public const string SnapshotCountIdentifier = "SnapshotCount";
        }

        // SnapshotExplorer
        public static class SnapshotExplorer
        {
            /// <summary>
            /// Both exports pair a temp CSV whose name starts with "~" with an .xlt Excel template;
            /// HistoryExport's names differ only in their prefix, so the two features never share a
            /// file name.
            /// </summary>
            public const string CSV_TEMP_FILE = "~SnapshotExplorer.csv";
            public const string EXCEL_TEMPLATE = "TemplateSnapshot.xlt";
        }

        public static class HistoryExport
        {
            public const string CSV_TEMP_FILE = "~HistoryExport.csv";
            public const string EXCEL_TEMPLATE = "TemplateHistory.xlt";
        }

        public static class RelayOutput
        {
            // Version of Report --> must be updated if format or contents of report has changed (e.g. if a parameter has been added/removed or its format/contents changed)!
            public const int ReportRevision = 1;

            // Signal Level
            public const double WarningLimitSignalLevelLo1 = 600;
            public const double WarningLimitSignalLevelHi1 = 1100;
            public const double WarningLimitSignalLevelLo2 = 500;
            public const double WarningLimitSignalLevelHi2 = 1200;
            public const double WarningLimitSignalLevelLo3 = 400;
            public const double WarningLimitSignalLevelHi3 = 1300;
            public const double WarningLimitSignalLevelLo4 = 300;
            public const double WarningLimitSignalLevelHi4 = 1400;
            public const double HysteresisSignalLevel = 100;

            // Noise
            public const double WarningLimitNoise1 = 50;
            public const double WarningLimitNoise2 = 100;
            public const double WarningLimitNoise3 = 150;
            public const double WarningLimitNoise4 = 200;
            public const double HysteresisNoise = 25;

            // Jitter
            public const double WarningLimitJitter1 = 1.6;
            public const double WarningLimitJitter2 = 2.4;
            public const double WarningLimitJitter3 = 3.2;
            public const double WarningLimitJitter4 = 4.0;
            public const double HysteresisJitter = 0.8;

        }

        // Topology
        public static class Topology
        {
            public const bool IgnoreTopologySettingsDefault = true;

            public const Briririx.DataTypes.PowerSupplyTypeEnumList.PowerSupplyTypeEnum PowerSupplyTypeDefault = Briririx.DataTypes.PowerSupplyTypeEnumList.PowerSupplyTypeEnum.FCD21060E;
            /// <summary>
            /// The default output range 9..32 matches SEGMENT_VOLTAGE_MIN and SEGMENT_VOLTAGE_MAX
            /// in Limits.
            /// </summary>
            public const double PowerSupplyOutputVoltageMinDefault = 9;
            public const double PowerSupplyOutputVoltageMaxDefault = 32;
            public const double PowerSupplyOutputCurrentDefault = 1000;

            public const Briririx.DataTypes.CableTypeEnumList.CableTypeEnum CableTypeDefault = Briririx.DataTypes.CableTypeEnumList.CableTypeEnum.TypeA;
            public const double TrunkResistanceMin = 0;
            public const double TrunkResistanceMax = 112;
            /// <summary>
            /// Each default sits inside its range: resistance 0 ≤ 44 ≤ 112 and length 1 ≤ 200 ≤
            /// 1900.
            /// </summary>
            public const double TrunkResistanceDefault = 44;
            public const double TrunkLengthMin = 1;
            public const double TrunkLengthMax = 1900;
            public const double TrunkLengthDefault = 200;

            public const Briririx.DataTypes.FiBaTypeEnumList.FiBaTypeEnum FiBaTypeDefault = Briririx.DataTypes.FiBaTypeEnumList.FiBaTypeEnum.FDXX;
            public const UInt16 FiBaCountMin = 1;
            /// <summary>
            /// EX allows up to 4 and R4D0 up to 3; the default of 1 equals FiBaCountMin.
            /// </summary>
            public const UInt16 FiBaCountEXMax = 4;
            public const UInt16 FiBaCountR4D0Max = 3;
            public const UInt16 FiBaCountDefault = 1;
            public const Briririx.DataTypes.MeasurePositionEnumList.MeasurePositionEnum MeasurePositionDefault = Briririx.DataTypes.MeasurePositionEnumList.MeasurePositionEnum.Middle;
            public const bool SurgeProtectorAttachedDefault = true;

            public const UInt16 ExpectedFieldDeviceCountMin = 0;        // Lower limit for expected field device count
            /// <summary>
            /// The maximum of 32 equals NUMBER_OF_NODES_PER_SEGMENT.
            /// </summary>
            public const UInt16 ExpectedFieldDeviceCountMax = 32;       // Higher limit for expected field device count
            public const UInt16 ExpectedFieldDeviceCountDefault = 0;    // Default value for expected field device count
        }

        // Regular Expressions
        public static class RegEx
        {
            // This is a regular expression to check whether the input string is really an IP Address: http://blogs.msdn.com/b/oldnewthing/archive/2008/07/10/8749138.aspx
            public const string REGEX_IPADDRESS = @"(\b(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b)|()";
        }

        public static class FieldbusMonitor
        {
            /// <summary>
            /// 0x04 and 0x10 are separate single bits, so they can be OR-ed into one flag byte
            /// (0x14) and each tested with its own mask.
            /// </summary>
            public const byte
                MonitorEnable = 0x04,
                MonitorModeOnlyFFIdent = 0x10;

            public const byte
                BytesPerPacket = 190;

            /// <summary>
            /// This is the default value for the standard tag timeout of the fieldbus monitor.
            /// If no response is received within this time, the tag is cleared.
            /// </summary>
            public const int
                StandardTagTimeout = 30000;
        }
    }
}
