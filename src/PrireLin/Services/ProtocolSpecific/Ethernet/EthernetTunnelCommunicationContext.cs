/*
 * Declares a shared constant key naming the Ethernet tunnel.
 */
namespace PrireLin.Services.ProtocolSpecific.Ethernet
{
    public abstract class EthernetTunnelCommunicationContext
    {
        public const string KeyTunnel = "EthernetTunnel"; 
    }
}
