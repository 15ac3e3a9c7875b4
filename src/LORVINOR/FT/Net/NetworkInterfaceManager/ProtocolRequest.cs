using System;
using System.Linq;

namespace LORVINOR.FT.Net.NetworkInterfaceManager
{
    /// <summary>
    /// Protocol request
    /// </summary>
    /// <typeparam name="T">Protocol frame type</typeparam>
    public abstract class ProtocolRequest<T> where T : class
    {
        /// <summary>
        /// IP address of the target (unicast, broadcast or multicast)
        /// </summary>
        public IPAddress TargetAddress { get; set; }

        /// <summary>
        /// Port of the target (0 if any)
        /// </summary>
        public ushort Port { get; set; }

        /// <summary>
        /// Protocol frame
        /// </summary>
        public T Frame { get; set; }

        /// <summary>
        /// NetworkInterfaceManager can await multiple response, there for all responses must be extracted from request object
        /// </summary>
        public bool MultipleResponsesExpected { get; set; }

        /// <summary>
        /// NetworkInterfaceManager await this duration before retrying of cancelling request
        /// </summary>
        public uint TimeoutMs { get; set; }

        /// <summary>
        /// NetworkInterfaceManager retries in case of no response sent after timeout
        /// </summary>
        public uint Retries { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="targetAddress">Target Address</param>
        /// <param name="requestFrame">Request frame</param>
        protected ProtocolRequest(IPAddress targetAddress, T requestFrame)
        {
            // Defaults: port 0, one response expected, 1000 ms timeout and 2 retries, so up to
            // three sends in all.
            this.TargetAddress = targetAddress;
            // A port of 0 means any.
            this.Port = 0;
            this.Frame = requestFrame;
            this.MultipleResponsesExpected = false;
            this.TimeoutMs = 1000;
            this.Retries = 2;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="targetAddress">Target address</param>
        /// <param name="port">Target port</param>
        /// <param name="requestFrame">Request frame</param>
        protected ProtocolRequest(IPAddress targetAddress, ushort port, T requestFrame)
        {
            // Same defaults as the other constructor, but with the given port.
            this.TargetAddress = targetAddress;
            this.Port = port;
            this.Frame = requestFrame;
            this.MultipleResponsesExpected = false;
            this.TimeoutMs = 1000;
            this.Retries = 2;
        }

    }
}
