/*
 * Holds one ALVATEC connection as a record that cannot change. It stores the transaction client,
 * an ID, the device's IP address and TCP port, and the SOAP proxy address, port and type. These
 * sit on top of the base handle's connection name and client reference. It adds its own fields to
 * the base's hash data and writes them out for logging in ToString.
 */
using System.Collections;
using Briririx.Services.Communication.AlvatecCommunicationService;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.TransactionManagementService;

namespace Briririx.Alvatec.CommServer
{
    /// <summary>
    /// Internal ConnectionHandle (for connection information)
    /// </summary>
    public class AlvatecConnectionHandle : ConnectionHandle
    {
        // no properties because all members are readonly
        public readonly ITransactionManagementClient Client;
        public readonly int ID;
        public readonly string AlvatecIpAddress;
        public readonly ushort AlvatecTcpPort;
        public readonly string AlvatecProxyAddress;
        public readonly ushort AlvatecProxyPort;
        public readonly enumSoapProxy AlvatecProxyType;

        /// <summary>
        /// Stores the arguments unchanged; connectionName and clientReference go to the base
        /// handle.
        /// </summary>
        public AlvatecConnectionHandle(ITransactionManagementClient client, string connectionName, int clientReference, int id, string alvatecIpAddress,
                               ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort, enumSoapProxy alvatecProxyType)
            : base(connectionName, clientReference)
        {
            Client = client;
            ID = id;
            AlvatecIpAddress = alvatecIpAddress;
            AlvatecTcpPort = alvatecTcpPort;
            AlvatecProxyAddress = alvatecProxyAddress;
            AlvatecProxyPort = alvatecProxyPort;
            AlvatecProxyType = alvatecProxyType;
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            // The base's fields come first, then this class's seven fields in a fixed order, so
            // the list for a given handle is always built the same way.
            base.OnGetHashData(customHashFields);

            customHashFields.Add(this.Client);
            customHashFields.Add(this.AlvatecIpAddress);
            customHashFields.Add(this.AlvatecProxyAddress);
            customHashFields.Add(this.AlvatecProxyPort);
            customHashFields.Add(this.AlvatecProxyType);
            customHashFields.Add(this.AlvatecTcpPort);
            customHashFields.Add(this.ID);
        }

        public override string ToString()
        {
            // Client and ID are left out of this text, so two handles that differ only in those
            // print the same.
            return (this.GetType() + "(ClientRef: " + this.ClientReference + ", ConnectionName: " + this.ConnectionName +
                ", AlvatecIpAddress: " + this.AlvatecIpAddress + ", AlvatecTcpPort: " + this.AlvatecTcpPort + ", AlvatecProxyAddress: " +
                this.AlvatecProxyAddress + ", AlvatecProxyPort: " + this.AlvatecProxyPort + ", AlvatecProxyType: " + this.AlvatecProxyType + ")");
        }
    }
}
