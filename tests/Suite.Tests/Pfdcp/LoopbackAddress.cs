using System.Diagnostics;
using FtIPAddress = LORVINOR.FT.Net.IPAddress;

namespace Suite.Tests.Pfdcp
{
    /// <summary>
    /// The loopback address the tests put the gateway stand-in on: 127.x.y.z from this process's
    /// id, one address a test run. Mono binds UDP sockets with SO_REUSEADDR, so a second test run
    /// on the machine could bind the same address's port 25062 as well, and the kernel hands each
    /// datagram to the socket bound last: the runs would answer each other's requests.
    /// </summary>
    internal static class LoopbackAddress
    {
        public static readonly FtIPAddress Address = Of(Process.GetCurrentProcess().Id);

        private static FtIPAddress Of(int processId)
        {
            return new FtIPAddress(new byte[] { 127, (byte)(processId >> 16), (byte)(processId >> 8), (byte)processId });
        }

        /// <summary>The gateway stand-in on the test run's address, started.</summary>
        public static ZenraFenGateway.Gateway StartGateway(string tag, string serialNumber)
        {
            ZenraFenGateway.Gateway gateway = new ZenraFenGateway.Gateway(Address.DotNetIpAddress, tag, serialNumber);
            gateway.Start();
            return gateway;
        }
    }
}
