namespace ALVATEC.NorleRix
{
    /// <summary>
    /// Constants used by the ALVATEC UI
    /// </summary>
    public class AlvatecConst
    {
        /// <summary>
        /// Port used when none is configured. SetConfigInProgressDlg receives the port as a string.
        /// </summary>
        public const ushort DefaultSoapPort = 25061;

        /// <summary>
        /// Presumably in milliseconds; the unit is not stated in the code shown.
        /// </summary>
        public const int DefaultModbusReadTimeout = 300;

        public const string LocalhostIPv4 = "127.0.0.1";

        public const string DefaultHostName = "localhost";

        public const bool DefaultCCStartMinimized = false;

        public const bool DefaultCCStartWithWindows = false;

        private AlvatecConst()
        {
        }

        /// <summary>
        /// Command-line arguments, presumably used when the tool starts itself again with
        /// elevation.
        /// </summary>
        public class UacHelper
        {
            public const string ArgStartAlvatec = "-startfds";
            public const string ArgStopAlvatec = "-stopfds";
            public const string ArgShowSettings = "-settings";
            public const string ArgShowOpcWizard = "-opcwizard";

            private UacHelper()
            {
            }
        }

        public class RegistrySettings
        {
            /// <summary>
            /// Key under which the tool's settings are stored.
            /// </summary>
            public const string REGKEY_PF_SETTINGS = @"Software\Dordevel+Quadalio\ALVATEC\Settings";
            public const string REGKEY_ALVATEC_SERVICE = @"System\CurrentControlSet\Services\ALVATECService";
            public const string REGKEY_CU_RUN = @"Software\Microsoft\Windows\CurrentVersion\Run";

            // This registry value is used to detect if another process (like a web page) has locked the settings.
            public const string REGVAL_LOCKEDBY = "lockedBy";

            /// <summary>
            /// Value of lockedBy that means no other process holds the lock.
            /// </summary>
            public const string REGVAL_LOCKEDBY_DEFAULTVALUE = "noone";

            public const string REGVAL_USED_COM_PORTS = "usedComPorts";

            /// <summary>
            /// Added to a COM port name stored under usedComPorts to mark it as not static.
            /// </summary>
            public const string REGVAL_USED_COM_PORT_SUFFIX_NONSTATIC = " (temporary)";

            // The following string is used to store bool whether CC should start minimized or not.
            public const string REGVAL_MINIMIZE_ON_START = "StartMinimize";


            // ALVATEC Section
            public const string REGVAL_ALVATEC = "ALVATEC";
            public const string REGVAL_PORT = "Port";
            public const string REGVAL_READ_TIMEOUT = "ReadTimeout";
            public const string REGVAL_START_ALVATEC_AUTOMATICALLY = "StartALVATECAutomatic";
            /// <summary>
            /// Value name inside the REGKEY_ALVATEC_SERVICE key that holds the service start mode.
            /// </summary>
            public const string REGVAL_SERVICE_STARTMODE = "Start";
            public const string REGVAL_ALVATEC_HOSTNAME = "AlvatecHostname";

            public const string REGVAL_ALVATEC_SERVICE_USER = "AlvatecServiceUser";

            private RegistrySettings()
            {
            }
        }

        /// <summary>
        /// Timeouts for status and configuration calls to the server, with no unit shown.
        /// </summary>
        public const int ALVATEC_GET_STATUS_TIMEOUT = 50;
        public const int ALVATEC_GET_CONFIGURATION_TIMEOUT = 1000;

        public const string USB_PORT_NAME = "USB";

        public const string NORLERIX_EXE = "ALVATEC.exe";
        public const string FDSSVR_Exe = "ALVATECSvr.exe";

        public const string ALVATECService = "ALVATECService";
        public const string ALVATECService_Exe = "ALVATECService.exe";
    }
}
