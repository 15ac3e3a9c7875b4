using System;
using System.Collections;

namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
    /// <summary>
    /// Contains specific parameters to be used for a AlvatecOpenRequest.
    /// </summary>
    [Serializable]
    public class AlvatecOpenRequestParameters : ModbusOpenRequestParameters
    {
        /// <summary>
        /// The ip address of the remote host to connect to.
        /// </summary>
        public readonly string IpAddress;
        /// <summary>
        /// The tcp port of the remote host to connect to.
        /// </summary>
        public readonly ushort TcpPort;
        /// <summary>
        /// The ip address / hostname of the proxy server to use.
        /// </summary>
        public readonly string ProxyAddress;
        /// <summary>
        /// The port number that the proxy server listens on.
        /// </summary>
        public readonly ushort ProxyPort;
        /// <summary>
        /// The type of proxy server.
        /// </summary>
        public readonly enumSoapProxy ProxyType;

        /// <summary>
        /// Initializes a new instance of the AlvatecOpenRequestParameters class.
        /// </summary>
        public AlvatecOpenRequestParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AlvatecOpenRequestParameters class.
        /// </summary>
        public AlvatecOpenRequestParameters(string comPortName, byte modbusAddress, uint connectType, string ipAddress, 
            ushort tcpPort, string proxyAddress, ushort proxyPort, enumSoapProxy proxyType)
            : base(comPortName, modbusAddress, connectType)
        {
            IpAddress = ipAddress;
            TcpPort = tcpPort;
            ProxyAddress = proxyAddress;
            ProxyPort = proxyPort;
            ProxyType = proxyType;
        }

        /// <summary>
        /// Initializes a new instance of the AlvatecOpenRequestParameters class.
        /// </summary>
        /// <remarks>This constructor defaults the modbus address to "addressAny" (initialization phase complete),
        /// the connect type to "no remote station"</remarks>
        public AlvatecOpenRequestParameters(string comPortName, byte modbusAddress, uint connectType)
            : base(comPortName, modbusAddress, connectType)
        {
        }

        public AlvatecOpenRequestParameters(string ipAddress, ushort tcpPort, string proxyAddress,
            ushort proxyPort, enumSoapProxy proxyType)
        {

            IpAddress = ipAddress;
            TcpPort = tcpPort;
            ProxyAddress = proxyAddress;
            ProxyPort = proxyPort;
            ProxyType = proxyType;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // There is no separator between ProxyType and ComPortName in this text.
            return GetType().ToString() + "(" +
                "Ip: \"" + IpAddress + "\", " +
                "Port: " + TcpPort + ", " +
                "ProxyAddress: " + ProxyAddress + ", " +
                "ProxyPort: " + ProxyPort + ", " +
                "ProxyType: " + ProxyType +
                "ComPortName: \"" + ComPortName + "\", " +
                "ModbusAddress: " + ModbusAddress + ", " +
                "ConnectType: " + ConnectType +
                ")";
        }

        /// <summary>
        /// This method is overridden by the AlvatecOpenRequestParameters class to provide any additional class specific fields to be contained in
        /// the base class hash data.
        /// </summary>
        /// <remarks>
        /// When overriding this method, always make sure to call the base.OnGetHashData function first!!
        /// </remarks>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            // All five connection fields are hashed, so a change in the proxy alone gives
            // different hash data.
            base.OnGetHashData(customHashFields);
            customHashFields.Add(IpAddress);
            customHashFields.Add(TcpPort);
            customHashFields.Add(ProxyAddress);
            customHashFields.Add(ProxyPort);
            customHashFields.Add(ProxyType);
        }
    }
}
