using System;
using PrireLin.Tools.FirmwareFileFramework.Asn1;

namespace Briririx.Services
{
    /// <summary>
    /// Protocol revisions, limits, identifiers and keys for the FDH-1 module.
    /// </summary>
    public static class Fdh1Const
    {
        // The current compatible revision of the FDH-1 protocol
        public const uint PROTOCOL_REVISION_COMPATIBLE_CURRENT = 0x0002;

        // The minimum supported compatible revision of the FDH-1 protocol
        public const uint PROTOCOL_REVISION_COMPATIBLE_MIN_SUPPORTED = 0x0001;

        // The current incompatible revision of the FDH-1 protocol
        public const uint PROTOCOL_REVISION_INCOMPATIBLE_CURRENT = 0x0000;

        // The supported incompatible revision of the FDH-1 protocol
        public const uint PROTOCOL_REVISION_INCOMPATIBLE_SUPPORTED = 0x0000;

        // Number of nodes that are supported by a single FDH-1 segment
        public const Int32 NUMBER_OF_NODES_PER_SEGMENT = 32;

        // Number of segments that are supported by a single FDH-1 module
        public const Int32 NUMBER_OF_SEGMENTS_PER_FDH1 = 1;

        // Number of expert messages that are supported by FDH-1 due to the restricted buffer size in the MCU
        public const Int32 NUMBER_OF_EXPERT_MESSAGES = 20;

        // USB Device Id
        public const string USB_VID 	= "10C4";
		/// <summary>
		/// PID pairs with USB_VID above to build the port prefixes below.
		/// </summary>
		public const string USB_PID 	= "8862";
		
		/// <summary>
		/// Reserved segment ids; they and Guid.Empty are not user segments.
		/// </summary>
		public static Guid UnspecificSegmentUuid = new Guid("a7311316-cfeb-46da-922e-cb51ae914594");
		public static Guid CustomizedSegmentUuid = new Guid("cbf4b150-0294-49cb-a079-31dd916d78f3");
		
		/// <summary>
		/// True only for a non-empty id that is neither reserved id.
		/// </summary>
		public static Boolean IsUserSegment( Guid segmentUuid )
		{
			return ( 	segmentUuid != UnspecificSegmentUuid && 
					segmentUuid != CustomizedSegmentUuid &&
					segmentUuid != Guid.Empty );
		}

		// Port identification data		
		// Port identification prefix for FDH-1 (USB_VID, USB_PID)
		public const string PORT_PREFIX_FDH1 = "USB_VID=" + USB_VID + "_PID=" + USB_PID;

        // Port identification prefix for FDH-1 (USB_VID, USB_PID, USB_SERIAL)
		public const string PORT_PREFIX_FDH1_SERIAL = "USB_VID=" + USB_VID + "_PID=" + USB_PID + "_SERNR=";
					
		// Segment identification data
        public const string PRODUCT_CODE_FDH1 = "FDH-1";

        // Size in byte of the FDH-1 block snapshot
        public const int MAX_SNAPSHOT_PACKET_SIZE = 230;
		
		// Registry path to FDH-1's settings
		public const string REGISTRY_SETTINGS_PATH = @"SOFTWARE\Dordevel+Quadalio\FDH-1\Settings";

        #region TestCaseData_RAW / TSMA8X1 / TestCase 4247
        /// <summary>
        /// Raw segment numbers used by that test case.
        /// </summary>
        public const uint RawDataMEISegNrDatabaseInfo = 0xfe;
        public const uint RawDataMEISegNrLicensincData = 0xff;
        #endregion // TestCaseData_RAW / TSMA8X1

        /// <summary>
        /// minimum voltage for analog segments in V
        /// </summary>
        public const double SegmentVoltageMin = 8.9;

		#region Firmware specifics

		public static class FF
		{
			// minimum and maximum automatic address for FDH-1
			public const byte AutoAddressMin = 16;
			/// <summary>
			/// Valid automatic addresses are 16 to 247 inclusive, with 32 as default.
			/// </summary>
			public const byte AutoAddressMax = 247;
			public const byte AutoAddressDefault = 32;
		}

		public static class PA
		{
			// minimum and maximum for master address and retries for FDH-1
			public const byte MasterAddressMin = 0;
			/// <summary>
			/// Master address 0 to 125 and retries 0 to 7, both inclusive.
			/// </summary>
			public const byte MasterAddressMax = 125;
			public const byte RetriesMin = 0;
			public const byte RetriesMax = 7;
		}

		#endregion // Firmware specifics

		#region help files

		public const string HelpFileName = "tdoct3787_eng.pdf";

		#endregion // help files

        #region FailureMargin details keys
        public static class FailureMargin
        {
            /// <summary>
            /// Noise levels as multiples of 23.75: 1x, 2x and 3x.
            /// </summary>
            public const double Noise_23_75 = 23.75;
            public const double Noise_47_5 = 47.5;
            public const double Noise_71_25 = 71.25;
        }
        #endregion // FailureMargin details keys

        #region function IDs

        public static class FunctionIdentifiers
        {
            public const String LicensingGui = "LicensingGui";

            public const String ManagementGui = "ManagementGui";

            public const String UploadGui = "UploadGui";

            public const String CustomizedSegmentGui = "CustomizedSegmentGui";
            public const String CheckSegmentGui = "CheckSegmentGui";

            public const String FailureMarginTestGui = "FailureMarginTestGui";
        }

        #endregion // function IDs

        #region module configuration keys

        public static class ModuleConfigKeys
        {
            /// <summary>
            /// Key strings are compared as stored, so changing them breaks saved module
            /// configuration.
            /// </summary>
            public const String SegmentUuid = "SegmentUUID";
            public const String FieldbusType = "FieldbusType";
            public const String InitData = "InitData";
            public const String CommPort = "CommPort";
        }

		#endregion // module configuration keys
    }
}
