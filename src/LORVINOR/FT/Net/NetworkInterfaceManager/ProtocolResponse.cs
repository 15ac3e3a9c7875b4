using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace LORVINOR.FT.Net.NetworkInterfaceManager
{
    /// <summary>
    /// Protocol Response
    /// </summary>
    /// <typeparam name="T">Protocol frame type</typeparam>
    /// <typeparam name="TReq">Protocol request type</typeparam>
    /// <typeparam name="TResFr">Protocol response type</typeparam>
    public abstract class ProtocolResponse<T, TReq, TResFr> 
        where T : class 
        where TReq : ProtocolRequest<T> 
        where TResFr : ProtocolResponseFrame<T>, new()
    {
        /// <summary>
        /// Protocol request: 1..N Responses for 1 Request.
        /// </summary>
        public TReq Request { get; private set; }

        /// <summary>
        /// Protocol response: 1..N Responses for 1 Request.
        /// </summary>
        public IList<TResFr> Responses { get; private set; }

        /// <summary>
        /// Protocol retries sent: number of retries sent to generate these responses
        /// </summary>
        public uint RetriesSent { get; set; }

        /// <summary>
        /// Constructor of ProtocolResponse object using generics
        /// </summary>
        protected internal ProtocolResponse()
        {
            // Starts empty; Response returns null until at least one response has been added.
            this.Responses = new List<TResFr>();
            this.RetriesSent = 0;
        }

        /// <summary>
        /// Initialize the ProtocolResponse object
        /// </summary>
        /// <param name="request">request that generated the responses</param>
        protected internal virtual void Initialize(TReq request)
        {
            this.Request = request;
        }

        /// <summary>
        /// Default response property: First response element
        /// </summary>
        public TResFr Response
        {
            get
            {
                if (this.Responses.Count > 0)
                {
                    return this.Responses[0];
                }
                return default(TResFr);
            }
        }

        /// <summary>
        /// Add a response to the response list
        /// </summary>
        /// <param name="localEndPoint">local endpoint</param>
        /// <param name="remoteEndPoint">remote endpoint</param>
        /// <param name="protocolFrame">protocol frame</param>
        /// <param name="responseDelay">response delay</param>
        /// <param name="requestTimestamp">timestamp</param>
        public void AddResponse(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint, T protocolFrame, TimeSpan? responseDelay = null, DateTime? requestTimestamp = null )
        {
            var response = new TResFr();
            response.Initialize(localEndPoint, remoteEndPoint, protocolFrame);
            // Missing values become MinValue, so a caller can tell a response with no timing.
            response.RequestTimeStamp = requestTimestamp ?? DateTime.MinValue;
            // TimeSpan.MinValue is negative, so a delay below zero means none was measured.
            response.ResponseDelay = responseDelay ?? TimeSpan.MinValue;

            AddResponse(response);
        }

        /// <summary>
        /// Add responses to the response list
        /// </summary>
        /// <param name="responses">enumeration of responses to add</param>
        public void AddResponses(IEnumerable<TResFr> responses)
        {
            foreach (TResFr response in responses)
            {
                this.AddResponse(response);
            }
        }

        /// <summary>
        /// Add a response to the response list
        /// </summary>
        /// <param name="response">response to add</param>
        public virtual void AddResponse(TResFr response)
        {
            // Keeps at most one response per remote endpoint, so retries answered twice by the
            // same device are not counted twice. The lookup is linear in the number of responses.
            foreach (TResFr itemResponse in this.Responses)
            {
                if (itemResponse.RemoteEndPoint.Equals(response.RemoteEndPoint))
                {
                    // Do not add a response from a remote endpoint already received
                    return;
                }
            }

            this.Responses.Add(response);
        }

        /// <summary>
        /// Check if a response is empty
        /// </summary>
        /// <param name="response">response to check</param>
        /// <returns>true if empty, false otherwise</returns>
        public static bool IsEmpty(ProtocolResponse<T, TReq, TResFr> response)
        {
            // A null response counts as empty.
            return response == null || response.Responses.Count == 0;
        }
    }
}
