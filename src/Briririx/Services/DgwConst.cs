/*
 * Compile-time constants for the device: counts of ADMs, segments, field devices and blocks,
 * default hysteresis values, and the text keys used for block tags, communication areas,
 * containers and GUI function identifiers. Because these are const fields, their values are copied
 * into every assembly that uses them, so a change reaches that assembly only after it is rebuilt.
 */
using Briririx.DataTypes;

namespace Briririx.Services
{
    public static class DgwConst
    {
        public const ushort DEV_TYPE = 5;
        public const int ADMs_PER_DEVICE = 16;
        public const int SEGMENTS_PER_ADM = 4;
        /// <summary>
        /// Configured and unconfigured devices have separate constants with equal values, 18 each,
        /// so either one can change on its own.
        /// </summary>
        public const int CONFIGURED_DEVICES_PER_SEGMENT = 18;
        public const int UNCONFIGURED_DEVICES_PER_SEGMENT = 18;
        public const int NUMBER_FUNCTION_BLOCKS = 7;
        public const int NUMBER_MDI_BLOCKS = 4;
        public const int NUMBER_TRANSDUCER_BLOCKS = 17;
        /// <summary>
        /// 16 ADMs times 4 segments gives 64, and this total follows both factors when either one
        /// changes.
        /// </summary>
        public const int TOTAL_COUNT_SEGMENTS = ADMs_PER_DEVICE * SEGMENTS_PER_ADM;
        public const string PRODUCT_CODE_DGW = "HD2-GT-2AD.FF.IO";

		public static class Limits
		{
			public const double TEMP_INPUT_SETTINGS_HYSTERESIS_DEFAULT = 5.0;
			public const double TEMP_INPUT_INT_SETTINGS_HYSTERESIS_DEFAULT = 5.0;
			public const double HUMIDITY_INPUT_INT_SETTINGS_HYSTERESIS_DEFAULT = 10.0;
		}

        public const int NUMBER_FDCONDITIONS = 10;

        public static class BlockTagDefaults
        {
            public const string ResourceBlock = "RESOURCE";
            public const string TB_IO = "IO_TB";

            /// <summary>
            /// Tags containing {0} are format strings; for example, string.Format(FB_MDI, 2) gives
            /// "MDI_FB_2".
            /// </summary>
            public const string FB_MDI = "MDI_FB_{0}";
            public const string FB_DI = "DI_FB";
            public const string FB_MAI = "MAI_FB";
            public const string FB_MDO = "MDO_FB";
            public const string TB_ADM = "ADM_TB_{0}";
        }
        /// <summary>
        /// These area names differ from block tags with the same member name. FB_DI is "DI_FB" in
        /// BlockTagDefaults but "DeviceFB_DI" here, so the enclosing class has to be named at each
        /// use.
        /// </summary>
        public static class CommunicationBlockAreaNames
        {
            //FF blocks
            public const string FB_DI = "DeviceFB_DI";
            public const string FB_MDI = "DeviceFB_MDI";
            public const string FB_MDO = "DeviceFB_MDO";
            public const string FB_MAI = "DeviceFB_MAI";
            public const string ResourceBlock = "DeviceResourceBlock";
            public const string TB_ADM = "DeviceAdmTransducerBlock";
            public const string TB_IO = "DeviceIO_TB_Block";

            public const string Device = "Device";
            public const string System = "System";
            public const string Segment = "Segment";
            public const string ConfiguredFielddevice = "ConfiguredFielddevice";
            public const string UnconfiguredFielddevice = "UnconfiguredFielddevice";
        }
        public static class ContainerNames
        {
            /// <summary>
            /// This holds the same "Segment" text as CommunicationBlockAreaNames.Segment, but
            /// TB_ADM differs between the two classes.
            /// </summary>
            public const string Segment = "Segment";
            public const string TB_ADM = "TransducerBlockAdm";
        }
        public static class FunctionIdentifiers
        {
            public const string Online = "OnlineGui";
            public const string Offline = "OfflineGui";
            public const string Monitoring = "Monitoring";
            public const string HistoryExport = "HistoryExport";
            public const string Oscilloscope = "Oscilloscope";
            public const string TagImportWizard = "TagImportWizard";
            public const string CommissioningWizard = "CommissioningWizard";
            public const string Diagnosis = "Diagnosis";
            public const string SnapshotExplorer = "SnapshotExplorer";
            public const string ReportsWizard = "ReportsWizard";
        }
    }
}
