/*
 * Defines the string keys under which ALVATEC communication settings are stored. It also defines
 * small serializable records that carry the settings for port scans, last-alarm-time reads,
 * request timeouts, neighbour searches and gateway location. Each record sets its public readonly
 * fields once in its constructor and has no other members.
 */
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;

namespace Briririx.Services.Implementation.Communication.DeviceModelCommunicationService
{
    /// <summary>
    /// Key names for ALVATEC communication settings, plus serializable setting records; the class only
    /// holds constants and cannot be instantiated.
    /// </summary>
    public class AlvatecCommunicationContext
    {
        /// <summary>
        /// All keys share the "Alvatec." prefix. KeyComPort differs from
        /// AlvatecPortCommunicationContext.KeyComPort, which uses the "AlvatecPort." prefix, so the
        /// two keys never collide.
        /// </summary>
        public const string KeyAlvatecLocation = "Alvatec.Location";
        public const string KeyAlvatecIpAddress = "Alvatec.IpAddress";
        public const string KeyTcpPort = "Alvatec.TcpPort";
        public const string KeyProxyAddress = "Alvatec.ProxyAddress";
        public const string KeyProxyPort = "Alvatec.ProxyPort";
        public const string KeyProxyType = "Alvatec.ProxyType";
        public const string KeyScanPortSettings = "Alvatec.ScanPortSettings";
        public const string KeyLastAlarmTimeSettings = "Alvatec.LastAlarmTimeSettings";
        public const string KeyMaxRequestTimeoutSettings = "Alvatec.MaxRequestTimeoutSettings";
        public const string KeyFindNeighboursSettings = "Alvatec.FindNeighboursSettings";
        public const string KeyLocateDiagGatewaysSettings = "Alvatec.LocateDiagGatewaysSettings";
        public const string KeyModbusRequests = "Alvatec.ModbusRequests";
        public const string KeyComPort = "Alvatec.ComPort";

        /// <summary>
        /// [Serializable] lets the binary and SOAP formatters write these records, and they
        /// serialize every field, readonly or not.
        /// </summary>
        [System.Serializable]
        public class ScanPortSettings
        {
            public readonly string ComPort;
            public readonly byte StartAddress;
            public readonly byte EndAddress;
            public readonly bool ReadTags;

            /// <summary>
            /// The three-argument form sets ReadTags to true.
            /// </summary>
            public ScanPortSettings(string comPort, byte startAddress, byte endAddress)
                : this(comPort, startAddress, endAddress, true)
            {
            }

            public ScanPortSettings(string comPort, byte startAddress, byte endAddress, bool readTags)
            {
                this.ComPort = comPort;
                this.StartAddress = startAddress;
                this.EndAddress = endAddress;
                this.ReadTags = readTags;
            }
        }

        [System.Serializable]
        public class LastAlarmTimeSettings
        {
            public readonly string ComPort;
            public readonly byte Address;
            public LastAlarmTimeSettings(string comPort, byte address)
            {
                this.ComPort = comPort;
                this.Address = address;
            }
        }

        [System.Serializable]
        public class MaxRequestTimeoutSettings
        {
            /// <summary>
            /// readonly fixes only the array reference. The caller's array is stored as is, so
            /// later writes to its elements show through here; the same holds for
            /// RemoteDiagGateways and DiagGateways.
            /// </summary>
            public readonly string[] ComPorts;
            public MaxRequestTimeoutSettings(string[] comPorts)
            {
                this.ComPorts = comPorts;
            }
        }

        [System.Serializable]
        public class FindNeighboursSettings
        {
            public readonly string[] RemoteDiagGateways;
            public FindNeighboursSettings(string[] remoteDiagGateways)
            {
                this.RemoteDiagGateways = remoteDiagGateways;
            }
        }

        [System.Serializable]
        public class LocateDiagGatewaysSettings
        {
            public readonly string[] DiagGateways;
            public readonly bool Enable;
            public LocateDiagGatewaysSettings(string[] diagGateways, bool enable)
            {
                this.DiagGateways = diagGateways;
                this.Enable = enable;
            }
        }

        private AlvatecCommunicationContext()
        {
        }
    }
}
