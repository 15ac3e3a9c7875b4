using System;
using System.Linq;
using System.Net;

namespace LORVINOR.FT.Net.NetworkInterfaceManager
{
    /// <summary>
    /// Protocol response frame
    /// </summary>
    /// <typeparam name="T">Protocol frame type</typeparam>
    public abstract class ProtocolResponseFrame<T> where T : class
    {
        /// <summary>
        /// Remote end point
        /// </summary>
        public IPEndPoint RemoteEndPoint { get; protected set; }

        /// <summary>
        /// Local end point
        /// </summary>
        public IPEndPoint LocalEndPoint { get; protected set; }

        /// <summary>
        /// Response frame
        /// </summary>
        public T Frame { get; private set; }

        /// <summary>
        /// Time of request
        /// </summary>
        public DateTime RequestTimeStamp { get; set; }

        /// <summary>
        /// Response delay from time of request
        /// </summary>
        public TimeSpan ResponseDelay { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        protected internal ProtocolResponseFrame()
        {
        }

        /// <summary>
        /// Initialize the response
        /// </summary>
        /// <param name="localEndPoint">local end point</param>
        /// <param name="remoteEndPoint">remote end point</param>
        /// <param name="protocolFrame">protocol frame of the response</param>
        protected internal virtual void Initialize(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint, T protocolFrame)
        {
            // Called by ProtocolResponse.AddResponse straight after the parameterless constructor,
            // which is why Frame has no public setter.
            this.LocalEndPoint = localEndPoint;
            this.RemoteEndPoint = remoteEndPoint;
            this.Frame = protocolFrame;
        }

    }

}
