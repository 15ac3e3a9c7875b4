#define TRACE

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using LORVINOR.FT.Net;
using LORVINOR.FT.Communication.Pfdcp;
using PfdctCore;

namespace SolneBex
{
    /// <summary>
    /// Base class for PFDCP communication
    /// </summary>
    abstract internal class PfdcpCommunicationBaseClass
    {

        internal protected struct PfdcpCommParams
        {
            private LORVINOR.FT.Net.IPAddress ipAddress;
            private LORVINOR.FT.Net.MacAddress macAddress;
            private PfdcpProxy proxy;
            private TimeSpan averageResponseDelay;

            private bool isLocatedInLocalSubnet;

            public PfdcpCommParams(LORVINOR.FT.Net.IPAddress ipAddress, MacAddress macAddress, PfdcpProxy proxy, bool isLocatedInLocalSubnet)
            {
                this.ipAddress = ipAddress;
                this.macAddress = macAddress;
                this.proxy = proxy;
                this.isLocatedInLocalSubnet = isLocatedInLocalSubnet;
                // TimeSpan.MinValue marks "no measured response delay yet". Send checks for this
                // value before using the average.
                this.averageResponseDelay = TimeSpan.MinValue;
            }

            public LORVINOR.FT.Net.IPAddress IpAddress { get { return this.ipAddress; } }
            public LORVINOR.FT.Net.MacAddress MacAddress { get { return this.macAddress; } }
            public PfdcpProxy Proxy { get { return this.proxy; } }

            public bool IsLocatedInLocalSubnet { get { return this.isLocatedInLocalSubnet; } }
            public TimeSpan AverageResponseDelay
            {
                get { return averageResponseDelay; }
                set { averageResponseDelay = value; }
            }

            public static PfdcpCommParams Empty = new PfdcpCommParams(LORVINOR.FT.Net.IPAddress.EmptyIPv4Address, MacAddress.EmptyMACAddress, null, false);
        }

        /// <summary>
        /// Encapsulates the result of an PFDCP communication
        /// </summary>
        internal protected class CommResult
        {
            /// <summary>
            /// The upper 16 bits hold flags from ErrorCode. With UserDefinedError set, the lower 16
            /// bits hold the user code.
            /// </summary>
            private int errorCode;              // SolneBex.ErrorCode + optional user defined error code
            private string errorDetails;

            private PfdcpResponse commData;
            private CommResult innerCommResult;

            protected CommResult(int errorCode, string errorDetails, PfdcpResponse commData, CommResult innerCommResult)
            {
                this.errorCode = errorCode;
                // Details are never null and commData is never null for results built through this
                // constructor, so callers can read them without checks.
                this.errorDetails = errorDetails ?? "";
                this.commData = commData ?? new PfdcpResponse(null);
                this.innerCommResult = innerCommResult;
            }

            public CommResult(ErrorCode errorCode)
                : this((int)errorCode, null, null, null)
            {
            }

            public CommResult(ErrorCode errorCode, string errorDetails)
                : this((int)errorCode, errorDetails, null, null)
            {
            }

            /// <summary>
            /// Classifies a raw response. An empty response becomes PfdcpNoAnswer. Otherwise the first
            /// non-null response with a non-zero header status makes the whole result a status
            /// error. Null entries are skipped.
            /// </summary>
            public CommResult(PfdcpResponse commResults)
            {
                this.errorDetails = "";
                this.commData = commResults;

                if (PfdcpResponse.IsEmpty(this.commData))
                {
                    // No answers retrieved at all
                    this.errorCode = (int)ErrorCode.PfdcpNoAnswer;
                }
                else
                {
                    // Check returned status codes
                    this.errorCode = (int)ErrorCode.None;
                    for (int i = 0; i < this.commData.Responses.Count; i++)
                    {
                        if (this.commData.Responses[i] != null && this.commData.Responses[i].Frame.Header.Status != 0)
                        {
                            this.errorCode = (int)ErrorCode.PfdcpResponseWithErrorCode;
                            // Example: the second of three responses with status 0x12 gives
                            // "Response 2 of 3 returned with error code 0x12".
                            this.errorDetails = string.Format("Response {0} of {1} returned with error code 0x{2:X}",
                                                            i + 1,
                                                            this.commData.Responses.Count,
                                                            this.commData.Responses[i].Frame.Header.Status);
                            break;
                        }
                    }
                }
            }

            public PfdcpResponse CommData { get { return this.commData; } }
            public ErrorCode ErrorCode
            {
                get
                {
                    // Just return pure PFDCP errors if not an user defined error
                    if ((this.errorCode & (int)ErrorCode.UserDefinedError) != 0)
                    {
                        return ErrorCode.UserDefinedError;
                    }

                    // Return overall error code of communication
                    return (ErrorCode)this.errorCode;
                }
            }
            public string ErrorDetails { get { return this.errorDetails; } }
            public ushort UserErrorCode
            {
                get
                {
                    // Return user defined error code part
                    if ((this.errorCode & (int)ErrorCode.UserDefinedError) != 0)
                    {
                        return (ushort)(this.errorCode & 0xFFFF);
                    }

                    // Return "no user error"
                    return 0x0000;
                }
            }

            public CommResult InnerCommResult { get { return this.innerCommResult; } }

            /// <summary>
            /// Success means an exact match. A user error or any other set bit counts as failure.
            /// </summary>
            public bool IsSuccessful { get { return this.errorCode == (int)ErrorCode.None; } }
            public bool IsInternalError 
            { 
                get
                {
                    // Is this layer internal error?
                    if ((this.errorCode & (int)ErrorCode.InternalError) != 0)
                    {
                        return true;
                    }
                    // No internal error but there is an inner layer error?
                    if (this.innerCommResult != null && this.innerCommResult.IsInternalError)
                    {
                        return true;
                    }
                    // No internal error at all
                    return false;
                }
            }
            public bool IsApplicationError 
            {
                get
                {
                    // Is this layer application error?
                    if ((this.errorCode & (int)ErrorCode.ApplicationError) != 0)
                    {
                        return true;
                    }
                    // No application error but there is an inner layer error?
                    if (this.innerCommResult != null && this.innerCommResult.IsApplicationError)
                    {
                        return true;
                    }
                    // No application error at all
                    return false;
                }
                }
            public bool IsPFDCPError 
            { 
                get
                {
                    // Is this layer PFDCP error?
                    if ((this.errorCode & (int)ErrorCode.PfdcpError) != 0)
                    {
                        return true;
                    }
                    // No PFDCP error but there is an inner layer error?
                    if (this.innerCommResult != null && this.innerCommResult.IsPFDCPError)
                    {
                        return true;
                    }
                    // No PFDCP error at all
                    return false;
                } 
            }
            public bool IsUserDefinedError { get { return ((this.errorCode & (int)ErrorCode.UserDefinedError) != 0); } }

            public override string ToString()
            {
                if (this.errorCode != (int)ErrorCode.None)
                {
                    return "CommunicationResult: " + ToBaseString();
                }
                else
                {
                    return "CommunicationResult: Successful";
                }
            }

            public string ToLogString()
            {
                if (this.errorCode != (int)ErrorCode.None)
                {
                    string innerString = "";
                    if (this.innerCommResult != null)
                    {
                        // Nested results are chained one per line, from the outermost to the
                        // innermost.
                        innerString = Environment.NewLine + "...Raised because of > " + this.innerCommResult.ToLogString();
                    }
                    return ToBaseString() + innerString;
                }
                else
                {
                    return string.Empty;
                }
            }

            private string ToBaseString()
            {
                if (this.errorCode != (int)ErrorCode.None)
                {
                    // Get user error code (if defined)
                    ErrorCode pfdcpErrorCode = (ErrorCode)(this.errorCode & 0xFFFF0000);
                    int userErrorCode = this.errorCode & 0x0000FFFF;

                    // Get error code name
                    string errorCodeName = "";
                    if ((this.errorCode & (int)ErrorCode.UserDefinedError) == 0)
                    {
                        errorCodeName = "(" + ((ErrorCode)this.errorCode).ToString() + ")";
                    }

                    // Get error details
                    string errorDetails = "";
                    if (this.errorDetails != null && this.errorDetails.Length > 0)
                    {
                        errorDetails = ": " + this.errorDetails;
                    }

                    // Return information
                    return string.Format("{0} 0x{1:X2}{2}{3}", pfdcpErrorCode, userErrorCode, errorCodeName, errorDetails);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Encapsulates the result of an PFDCP communication with an user defined error
        /// </summary>
        protected class CommUserResult : CommResult
        {
            /// <summary>
            /// The user code fills the low 16 bits next to the UserDefinedError flag. Example: user
            /// code 0x0005 gives UserDefinedError | 0x0005.
            /// </summary>
            public CommUserResult(ushort userErrorCode) : base((int)ErrorCode.UserDefinedError | userErrorCode, null, null, null)
            {
            }

            public CommUserResult(ushort userErrorCode, string userErrorDetails) : base((int)ErrorCode.UserDefinedError | userErrorCode, userErrorDetails, null, null)
            {
            }

            public CommUserResult(ushort userErrorCode, string userErrorDetails, CommResult innerCommResult) : base((int)ErrorCode.UserDefinedError | userErrorCode, userErrorDetails, null, innerCommResult)
            {
            }
        }

        /// <summary>
        /// Base class for all communication tasks
        /// </summary>
        internal protected abstract class CommTask : ICloneable, ICommTask
        {
            private ManualResetEvent cancelCommThreadEvent;
            private int userId;

            private PfdcpCommParams commParams;
            private TimeSpan interval;
            private DateTime nextScheduledRun;

            private PfdcpCommunicationBaseClass owner;

            /// <summary>
            /// Performs the actual work of the comm task
            /// </summary>
            /// <param name="owner">Reference of owner</param>
            /// <param name="pfdcpComm">PFDCP communication manager</param>
            /// <param name="commThreadCallback">Callback to call to inform communication manager about state changes</param>
            protected abstract void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, CommThreadCallbackDelegate commThreadCallback);

            private ManualResetEvent cancelTaskEvent = new ManualResetEvent(false);

            /// <summary>
            /// Base-constructor for CommTask
            /// </summary>
            /// <param name="userId">User-defined unique ID to identify a running CommTask</param>
            /// <param name="commParams">Common PFDCP communication settings for this task</param>
            /// <param name="interval">Interval duration between to executions. TimeSpan.Zero for only one execution</param>
            protected CommTask(int userId, PfdcpCommParams commParams, TimeSpan interval)
            {
                this.userId = userId;
                this.commParams = commParams;
                this.interval = interval;
                this.nextScheduledRun = DateTime.MinValue;
            }

            public PfdcpCommParams CommParams { get { return this.commParams; } }
            public int UserId { get { return this.userId; } }
            public TimeSpan Interval
            {
                get { return this.interval; }
                protected set { this.interval = value; }
            }
            public virtual TimeSpan NextInterval { get { return this.interval; } }

            public DateTime NextScheduledRun { get { return this.nextScheduledRun; } }

            Object ICommTask.Owner { get { return this.owner; } }

            /// <summary>
            /// Sets next scheduled running of task
            /// </summary>
            /// <param name="nextScheduledRun">When should task next be run</param>
            internal void SetNextScheduledRun(DateTime nextScheduledRun)
            {
                this.nextScheduledRun = nextScheduledRun;
            }

            /// <summary>
            /// Starts execution of comm task
            /// </summary>
            /// <param name="owner">Reference of owner</param>
            /// <param name="pfdcpComm">PFDCP communication manager</param>
            /// <param name="cancelCommThreadEvent">Cancel event of underlying communication manager thread</param>
            /// <param name="commThreadCallback">Callback to call to inform communication manager about state changes</param>
            internal void PeformCommTaskInternal(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, ManualResetEvent cancelCommThreadEvent, CommThreadCallbackDelegate commThreadCallback)
            {
                // Store values for later usage
                this.cancelCommThreadEvent = cancelCommThreadEvent;
                this.owner = owner;

                // Start peforming of comm task
                PeformCommTask(owner, pfdcpComm, commThreadCallback);

                // Clear stored values and reset's
                this.owner = null;
                this.cancelCommThreadEvent = null;
                // The task event is reset after each run so a Cancel() aimed at this run does not
                // cancel the next scheduled run of the same task object. The manager-wide cancel
                // event is not touched here.
                this.cancelTaskEvent.Reset();
            }

            /// <summary>
            /// Polls both cancel events with a zero timeout. It never blocks and reports true once
            /// either the manager or this task has been canceled.
            /// </summary>
            protected bool Canceled { get { return !Sleep(TimeSpan.Zero); } }
            bool ICommTask.Canceled { get { return this.Canceled; } }

            /// <summary>
            /// Stops local thread for specified time
            /// </summary>
            /// <param name="sleepTime">Duration to sleep</param>
            /// <returns>True if not canceled</returns>
            protected bool Sleep(TimeSpan sleepTime)
            {
                // Set to zero if negative
                if (sleepTime.Ticks < 0)
                {
                    sleepTime = TimeSpan.Zero;
                }

                // Wait, user or system cancel?
                return WaitHandle.WaitAny(new WaitHandle[] { this.cancelCommThreadEvent, this.cancelTaskEvent }, sleepTime) == WaitHandle.WaitTimeout;
            }
            bool ICommTask.Sleep(TimeSpan sleepTime) { return this.Sleep(sleepTime); }

            /// <summary>
            /// Waits until a wait handle is reached
            /// </summary>
            /// <param name="waitHandle">WaitHandle to wait on</param>
            /// <returns>True if wait handle was reached</returns>
            protected bool WaitForHandle(WaitHandle waitHandle)
            {
                // Wait for only the given waitHandle, user or system cancel?
                return WaitHandle.WaitAny(new WaitHandle[] { waitHandle, this.cancelCommThreadEvent, this.cancelTaskEvent }) == 0x0000;
            }
            bool ICommTask.WaitForHandle(WaitHandle waitHandle) { return this.WaitForHandle(waitHandle); }

            /// <summary>
            /// Sends a PFDCP command via framing/protocol layer
            /// </summary>
            /// <param name="pfdcpComm">PFDCP communication manager</param>
            /// <param name="commParams">Common PFCDP communication settingns for device to communicate with</param>
            /// <param name="variables">PFDCP variables to send</param>
            /// <param name="retries">Number of re-tries if no respond or wrong respond</param>
            /// <param name="retryIntervalMs">Interval to wait between two re-tries</param>
            /// <param name="multipleResponsesExpected">If set to true, than multiple responses are collected.</param>
            protected CommResult Send(PfdcpClient pfdcpComm, PfdcpCommParams commParams, IList<PfdcpVariable> variables,
                                        uint retries = 2, uint? retryIntervalMs = null, bool multipleResponsesExpected = false)
            {
                // Default error code and call
                CommResult commResult = new CommResult(ErrorCode.PfdcpNoAnswer);

                // Create a proxy communication
                if (commParams.Proxy != null)
                {
                    // A proxy that is configured but has no device assigned can reach nothing. The
                    // call fails fast with NoAnswer and sends nothing.
                    if (!commParams.Proxy.ProxyDeviceAssigned)
                    {
                        return new CommResult(ErrorCode.PfdcpNoAnswer);
                    }
                    // Refuses to tunnel a request to the proxy device through itself.
                    if (commParams.Proxy.IsProxyDevice(commParams.IpAddress, commParams.MacAddress))
                    {
                        return new CommResult(ErrorCode.PfdcpNoAnswer, "Can not create a proxy communicaten to proxy itself!");
                    }
                }

                // Compute retry interval if not specified
                if (retryIntervalMs == null)
                {
                    if (multipleResponsesExpected)
                    {
                        retryIntervalMs = 1000;
                    }
                    else if (commParams.IsLocatedInLocalSubnet || commParams.Proxy != null)
                    {
                        retryIntervalMs = 300;
                    }
                    else if (commParams.AverageResponseDelay != TimeSpan.MinValue)
                    {
                        // Use an average response time per IP address
                        // http://aktuell.de.selfhtml.org/artikel/vorsorgeplanung/rtt/#vorsorge-estimator
                        retryIntervalMs = Convert.ToUInt32(commParams.AverageResponseDelay.TotalMilliseconds * 2);
                        retryIntervalMs = Math.Max(retryIntervalMs.Value, 300);
                        retryIntervalMs = Math.Min(retryIntervalMs.Value, 3000);
                    }
                    else
                    {
                        // No existing average found, default value from Internet
                        retryIntervalMs = 1000;
                    }
                }

                // Prepare request
                PfdcpFrame request = new PfdcpFrame();
                // The MAC destination is set only when a MAC is known. Otherwise the frame carries
                // no MAC address and relies on the IP destination alone.
                if (!commParams.MacAddress.IsEmpty)
                {
                    request.Header.DestinationAddress = new PfdcpAddressMac(new MacAddress(commParams.MacAddress.MACAddressBytes));
                }
                // The request id taken here is the key used below to fetch the matching response.
                request.Header.RequestId = pfdcpComm.NextRequestId;
                request.Variables.AddRange(variables);

                // Send it
                IPAddress ipAddressDestination = (commParams.IpAddress.IsEmpty || commParams.IpAddress.IsBroadcast)
                                                ? IPAddress.BroadcastIPv4Address
                                                : new IPAddress(commParams.IpAddress.AddressBytes);
                PfdcpRequest requestToWatch = new PfdcpRequest(ipAddressDestination, request);
                requestToWatch.Retries = retries;
                requestToWatch.TimeoutMs = retryIntervalMs.Value;
                requestToWatch.MultipleResponsesExpected = multipleResponsesExpected;

                if (commParams.Proxy != null)
                {
                    // Send via proxy
                    PfdcpResponse response;
                    ErrorCode pfdcpResult = commParams.Proxy.Send(this, requestToWatch, out response);

                    // Make 'PfdcpResponse' from 'out' response
                    if (this.Canceled)
                    {
                        commResult = new CommResult(ErrorCode.Canceled);
                    }
                    else if (pfdcpResult != ErrorCode.None)
                    {
                        commResult = new CommResult(pfdcpResult);
                    }
                    else
                    {
                        commResult = new CommResult(response);
                    }
                }
                else
                {
                    // Direct communication
                    WaitHandle requestHandle = pfdcpComm.Send(requestToWatch);

                    // waitHandle_Answer succeeded?
                    if (WaitForHandle(requestHandle) == false)
                    {
                        commResult = new CommResult(ErrorCode.Canceled);
                    }
                    else
                    {
                        // Reached only after the request handle signalled. The response list may
                        // still be empty, which the CommResult constructor reports as PfdcpNoAnswer.
                        commResult = new CommResult(pfdcpComm.GetResponse(request.Header.RequestId));
                    }
                }

                // Return result
                return commResult;
            }

            public void Cancel()
            {
                this.cancelTaskEvent.Set();
            }

            public object Clone()
            {
                // MemberwiseClone copies references. The clone shares the cancel event and key or
                // variable lists with the original, so Cancel() on one also cancels the other.
                CommTask clonedTask = (CommTask)this.MemberwiseClone();
                // Reset to MinValue so the queue runs the clone immediately instead of at the
                // original's schedule.
                clonedTask.nextScheduledRun = DateTime.MinValue;
                return clonedTask;
            }

            public object Clone(TimeSpan clonedInterval)
            {
                CommTask clonedTask = (CommTask)this.Clone();
                clonedTask.interval = clonedInterval;
                return clonedTask;
            }
        }

        /// <summary>
        /// Represents a commTask that is a thread itself instead for beeing managed by CommManager
        /// </summary>
        protected abstract class CommTaskThreaded : CommTask
        {
            private Thread commTaskThread;

            /// <summary>
            /// Base-constructor for CommTask
            /// </summary>
            /// <param name="userId">User-defined unique ID to identify a running CommTask</param>
            /// <param name="commParams">Common PFDCP communication settings for this task</param>
            /// <param name="interval">Interval duration between to executions. TimeSpan.Zero for only one execution</param>
            protected CommTaskThreaded(int userId, PfdcpCommParams commParams, TimeSpan interval)
                :
                base(userId, commParams, interval)
            {
            }

            /// <summary>
            /// Starts execution of comm task as own thread
            /// </summary>
            /// <param name="owner">Reference of owner</param>
            /// <param name="pfdcpComm">PFDCP communication manager</param>
            /// <param name="cancelCommThreadEvent">Cancel event of underlying communication manager thread</param>
            /// <param name="commThreadCallback">Callback to call to inform communication manager about state changes</param>
            internal void PeformCommTaskThreaded(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, ManualResetEvent cancelCommThreadEvent, CommThreadCallbackDelegate commThreadCallback)
            {
                // Prepare thread
                this.commTaskThread = new Thread(ThreadFct);
                // Background threads do not keep the process alive at exit.
                this.commTaskThread.IsBackground = true;
                this.commTaskThread.Name = "CommTaskThreaded-" + this.UserId;

                // Start thread
                this.commTaskThread.Start(new object[] { owner, pfdcpComm, cancelCommThreadEvent, commThreadCallback } );
            }

            private void ThreadFct(Object arg)
            {
                object[] allParams = arg as object[];
                // Anything but a four-element array means PeformCommTaskThreaded was bypassed.
                Trace.Assert(allParams != null && allParams.Length == 4);
                PeformCommTaskInternal(allParams[0] as PfdcpCommunicationBaseClass, allParams[1] as PfdcpClient, allParams[2] as ManualResetEvent, allParams[3] as CommThreadCallbackDelegate);
            }
        }

        /// <summary>
        /// CommTask, which is responsible for reading configuration keys
        /// </summary>
        protected class CommTaskGetValues : CommTask
        {
            private List<string> keysToRead = new List<string>();

            public CommTaskGetValues(int userId, PfdcpCommParams commParams, TimeSpan interval, params string[] keysToRead)
                    :
                    base(userId, commParams, interval)
            {
                // Null and empty keys are dropped. A null array or sequence throws in the foreach.
                foreach (string k in keysToRead)
                {
                    if (!string.IsNullOrEmpty(k))
                    {
                        this.keysToRead.Add(k);
                    }
                }
            }

            public CommTaskGetValues(int userId, PfdcpCommParams commParams, TimeSpan interval, IEnumerable<string> keysToRead)
                    :
                    base(userId, commParams, interval)
            {
                foreach (string k in keysToRead)
                {
                    if (!string.IsNullOrEmpty(k))
                    {
                        this.keysToRead.Add(k);
                    }
                }
            }

            public List<string> KeysToRead { get { return this.keysToRead; } }

            protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, CommThreadCallbackDelegate commThreadCallback)
            {
                // Prepare variables
                List<PfdcpVariable> variables = new List<PfdcpVariable>();
                // All keys are requested in one variable, so a single frame and a single result
                // cover every key.
                variables.Add(new PfdcpVarGetConfigurationKeys(this.keysToRead));

                // Send it
                CommResult comResult = Send(pfdcpComm, CommParams, variables);

                // Pass final message result to upper class
                commThreadCallback(this, comResult);
            }
        }

        /// <summary>
        /// CommTask, which is responsible for writing configuration keys
        /// </summary>
        protected class CommTaskSetValues : CommTask
        {
            private PfdcpVariableList variables = new PfdcpVariableList();

            public CommTaskSetValues(int userId, PfdcpCommParams commParams, TimeSpan interval)
                    :
                    base(userId, commParams, interval)
            {
            }

            public PfdcpVariableList Variables { get { return this.variables; } }

            protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, CommThreadCallbackDelegate commThreadCallback)
            {
                // Send it
                CommResult comResult = Send(pfdcpComm, CommParams, variables);

                // Pass final message result to upper class
                commThreadCallback(this, comResult);
            }
        }

        internal protected delegate void CommThreadCallbackDelegate(CommTask commTask, CommResult commResult);

        /// <summary>
        /// Worker thread for sending and receiving PFDCP messages 
        /// </summary>
        private List<CommTask> commQueue = new List<CommTask>();
        private ManualResetEvent newTaskEvent = new ManualResetEvent(false);
        private ManualResetEvent cancelCommThreadEvent = new ManualResetEvent(false);

        /// <summary>
        /// Constructor for a PFDCP communication object
        /// </summary>
        public PfdcpCommunicationBaseClass(PfdcpClient pfdcpHandler, ISynchronizeInvoke invokeRoot)
        {
            // Store inc. parameters
            this.commManager = pfdcpHandler;
            this.invokeRoot = invokeRoot;
        }

        /// <summary>
        /// Allow access to internal PFDCP handler for derived classes
        /// </summary>
        protected PfdcpClient CommManager { get { return this.commManager; } }
        protected List<CommTask> CommQueue { get { return this.commQueue; } }
        protected ManualResetEvent NewTaskEvent { get { return this.newTaskEvent; } }
        protected ISynchronizeInvoke InvokeRoot { get { return this.invokeRoot; } }

        private PfdcpClient commManager;
        private Thread commThread;
        private bool isActive;

        private ISynchronizeInvoke invokeRoot;

        /// <summary>
        /// Activation / deactivation of communication manager
        /// </summary>
        protected bool IsActive
        {
            get { return isActive; }
            set
            {
                // Setting the same value again does nothing. On deactivation the cancel event is
                // set first, so the thread and any running task stop before the queue is cleared
                // and derived classes are notified.
                if (value != isActive)
                {
                    // Deactivation is always possible
                    if (isActive)
                    {
                        Log.Info(this, "Terminating communication thread");
                        cancelCommThreadEvent.Set();

                        // Clearing all planned tasks
                        lock (commQueue)
                        {
                            commQueue.Clear();
                        }

                        // Informing derived class about deactivation
                        OnCommThreadDeactivate();
                    }

                    // Store new activation state
                    isActive = value;

                    // Starting activation sequenz?
                    if (isActive)
                    {
                        // Informing derived class about activation
                        OnCommThreadActivate();

                        // Starting main thread
                        Log.Info(this, "Starting communication thread");
                        // The event must be reset before the new thread starts. Otherwise the loop
                        // and the first wait would see the old cancel and exit at once.
                        // The previous thread is joined first so that it sees the cancel before
                        // the reset and never runs beside the new thread.
                        if (commThread != null)
                        {
                            commThread.Join();
                        }
                        cancelCommThreadEvent.Reset();
                        commThread = new Thread(CommThreadFunction);
                        commThread.IsBackground = true;
                        commThread.Name = this.ToString();
                        commThread.Start();
                    }
                }
            }
        }

        protected virtual void OnCommThreadActivate()
        {
        }

        protected virtual void OnCommThreadDeactivate()
        {
        }

        private object tag;
        public object Tag
        {
            get { return this.tag; }
            set { this.tag = value; }
        }

        /// <summary>
        /// CommThreadCallback to call to inform about CommTask state changes
        /// </summary>
        /// <param name="commTask">CommTask what has changed</param>
        /// <param name="result">Result object</param>
        protected abstract void CommThreadCallback(CommTask commTask, CommResult result);


        private void CommThreadFunction()
        {
            Log.Info(this, "Communication thread started");

            // Until cancel event
            do
            {
                // Get the next comm task
                CommTask commTask = GetCommTask();
                if (commTask != null)
                {
                    // Perform the comm task
                    commTask.PeformCommTaskInternal(this, commManager, cancelCommThreadEvent, CommThreadCallbackInternal);
                }

            }
            while (cancelCommThreadEvent.WaitOne(0, false) == false);

            Log.Info(this, "Communication thread terminated");
        }

        /// <summary>
        /// Returns next comm task to peform
        /// </summary>
        /// <returns>Comm task object or 'null' for cancel</returns>
        private CommTask GetCommTask()
        {
            while (true)
            {
                // Check for new comm task
                DateTime now = DateTime.Now;
                TimeSpan waitMin = TimeSpan.MaxValue;

                // Read commands to process
                lock (commQueue)
                {
                    // Search for commtask to run
                    for (int i = 0; i < commQueue.Count; i++)
                    {
                        // Check for running task
                        CommTask commTask = commQueue[i];
                        TimeSpan timeToRun = (commTask.NextScheduledRun - now);
                        // A task is taken when one of three things holds. It is due within 100 ms,
                        // which includes a never-scheduled task whose NextScheduledRun is
                        // DateTime.MinValue and gives a hugely negative value. Its next run lies
                        // farther away than its own interval, for example after the system clock
                        // was set back. Or the wait would exceed Int32.MaxValue ms, the limit
                        // WaitAny accepts as a timeout.
                        if ((timeToRun < TimeSpan.FromMilliseconds(100)) ||  
                            ((commTask.Interval != TimeSpan.Zero) && (timeToRun > commTask.Interval)) ||
                            (timeToRun.TotalMilliseconds > Int32.MaxValue)
                           )
                        {
                            // Remove it from Queue
                            commQueue.RemoveAt(i);

                            // Restore task if reinsert is required
                            if (commTask.Interval != TimeSpan.Zero)
                            {
                                // Re-schedule task
                                commTask.SetNextScheduledRun(now + commTask.NextInterval);
                                // A repeating task goes to the end of the list. Tasks that are due
                                // at the same time are therefore taken in round-robin order.
                                commQueue.Add(commTask);
                            }

                            // Check for threaded classes in queue
                            if (commTask is CommTaskThreaded)
                            {
                                // Threaded tasks are still returned and run inline after this
                                // assertion. They must be started through StartCommTaskThreaded
                                // instead.
                                Trace.Fail("'CommTaskThreaded' derived classes cannot be managed by CommQueue. Use dedicated StartCommTaskThreaded() function instead!");
                            }

                            // Return task right for execution
                            return commTask;
                        }
                        else
                        {
                            // Search for task with the smallest time to wait
                            if (timeToRun < waitMin)
                            {
                                waitMin = timeToRun;
                            }
                        }
                    }

                    // No more tasks in queue so we must wait for new tasks...
                    newTaskEvent.Reset();
                }

                // Wait for new task (or to cancel)
                int waitResult;
                // waitMin here is at least 100 ms and no more than Int32.MaxValue ms, because
                // every other case returned a task above. With an empty queue it stays MaxValue
                // and the wait has no timeout.
                if (waitMin < TimeSpan.MaxValue)
                {
                    waitResult = WaitHandle.WaitAny(new WaitHandle[] { newTaskEvent, cancelCommThreadEvent }, waitMin);
                }
                else
                {
                    waitResult = WaitHandle.WaitAny(new WaitHandle[] { newTaskEvent, cancelCommThreadEvent });
                }

                // Check for cancel event
                if (waitResult == 1)
                {
                    // No task returned because of cancel request
                    return null;
                }
            }
        }

        /// <summary>
        /// Invoke callback on calling thread
        /// </summary>
        private void CommThreadCallbackInternal(CommTask commTask, CommResult result)
        {
            // Do invoke only if no cancellation is requested
            if (!cancelCommThreadEvent.WaitOne(0, false))
            {
                if (invokeRoot.InvokeRequired)
                {
                    // Re-enters this same method on the invoke root's thread and returns at once,
                    // so the communication thread never waits for the UI. The derived callback
                    // therefore always runs on the invokeRoot thread.
                    invokeRoot.BeginInvoke(new CommThreadCallbackDelegate(CommThreadCallbackInternal), new Object[] { commTask, result });
                    return;
                }

                // Normal call if cancel has not been requested and here we are on the invoke root thread
                CommThreadCallback(commTask, result);
            }
        }

        /// <summary>
        /// Executes CommTask, which is a thread itself
        /// </summary>
        /// <param name="threadedCommTask">ThreadedCommTask to execute</param>
        protected void StartCommTaskThreaded(CommTaskThreaded threadedCommTask)
        {
            // Runs on its own thread, outside the queue, but shares the manager's cancel event and
            // callback marshalling.
            threadedCommTask.PeformCommTaskThreaded(this, commManager, cancelCommThreadEvent, CommThreadCallbackInternal);
        }

        /// <summary>
        /// Shuts down communication manager
        /// </summary>
        public virtual void ShutDown()
        {
            this.IsActive = false;
        }

        public virtual void WaitDown()
        {
            // Wait for thread to terminate
            if (commThread != null)
            {
                // Allows one second for the thread to finish its current task and observe the
                // cancel. Call ShutDown first, otherwise the join times out.
                if (!commThread.Join(TimeSpan.FromSeconds(1)))
                {
                    commThread.Abort();
                    Log.Error(this, "Communication thread did not terminate within one second. Aborting thread.");
                }
            }
        }

        #region Static helper functions for  reading PFDCP response values

        internal static LORVINOR.FT.Net.IPAddress ReadIpAddressValue(Object originator, PfdcpVariableList variableList, string key, bool isOptional,
                                                                    LORVINOR.FT.Net.IPAddress? defaultValue = null)
        {
            PfdcpVariable pfdcpValue = variableList[key];
            if (pfdcpValue == null)
            {
                // Missing keys are logged only when required. Both missing and mistyped keys fall
                // back to the default.
                if (!isOptional)
                {
                    Log.Info(originator, "Expected to receive '{0}' from device, but it is not contained in response!", key);
                }
            }
            else if (!(pfdcpValue is PfdcpVarIPAddress))
            {
                Log.Info(originator, "Expected to '{0}' to be of type 'Net.IPAddress' but is {1}!", key, pfdcpValue.GetType().ToString());
            }
            else
            {
                // Return successfully received value
                return (pfdcpValue as PfdcpVarIPAddress).Value;
            }

            // Not received or wrongly received, so return default value
            return defaultValue ?? LORVINOR.FT.Net.IPAddress.EmptyIPv4Address;
        }

        internal static UInt32 ReadUint32Value(Object originator, PfdcpVariableList variableList, string key, bool isOptional, UInt32 defaultValue = 0)
        {
            PfdcpVariable pfdcpValue = variableList[key];
            if (pfdcpValue == null)
            {
                if (!isOptional)
                {
                    Log.Info(originator, "Expected to receive '{0}' from device, but it is not contained in response!", key);
                }
            }
            else if (!(pfdcpValue is PfdcpVarUnsignedInteger))
            {
                Log.Info(originator, "Expected to '{0}' to be of type 'UInt32' but is {1}!", key, pfdcpValue.GetType().ToString());
            }
            else
            {
                // Return successfully received value
                return (pfdcpValue as PfdcpVarUnsignedInteger).Value;
            }

            // Not received or wrongly received, so return default value
            return defaultValue;
        }

        internal static string ReadStringValue(Object originator, PfdcpVariableList variableList, string key, bool isOptional, string defaultValue = null)
        {
            PfdcpVariable pfdcpValue = variableList[key];
            if (pfdcpValue == null)
            {
                if (!isOptional)
                {
                    Log.Info(originator, "Expected to receive '{0}' from device, but it is not contained in response!", key);
                }
            }
            else if (!(pfdcpValue is PfdcpVarString))
            {
                Log.Info(originator, "Expected to '{0}' to be of type 'string' but is {1}!", key, pfdcpValue.GetType().ToString());
            }
            else
            {
                // Return successfully received value
                return (pfdcpValue as PfdcpVarString).Value;
            }

            // Not received or wrongly received, so return default value
            return defaultValue;
        }

        internal static LORVINOR.FT.Net.MacAddress ReadMacAddressValue(Object originator, PfdcpVariableList variableList, string key, bool isOptional,
                                                                        LORVINOR.FT.Net.MacAddress? defaultValue = null)
        {
            PfdcpVariable pfdcpValue = variableList[key];
            if (pfdcpValue == null)
            {
                if (!isOptional)
                {
                    Log.Info(originator, "Expected to receive '{0}' from device, but it is not contained in response!", key);
                }
            }
            else if (!(pfdcpValue is PfdcpVarMacAddress))
            {
                Log.Info(originator, "Expected to '{0}' to be of type 'byte[]' but is {1}!", key, pfdcpValue.GetType().ToString());
            }
            else
            {
                // Return successfully received value
                return (pfdcpValue as PfdcpVarMacAddress).Value;
            }

            // Not received or wrongly received, so return default value
            return defaultValue ?? LORVINOR.FT.Net.MacAddress.EmptyMACAddress;
        }

        internal static bool ReadBoolValue(Object originator, PfdcpVariableList variableList, string key, bool isOptional, bool defaultValue = false)
        {
            PfdcpVariable pfdcpValue = variableList[key];
            if (pfdcpValue == null)
            {
                if (!isOptional)
                {
                    Log.Info(originator, "Expected to receive '{0}' from device, but it is not contained in response!", key);
                }
            }
            else if (!(pfdcpValue is PfdcpVarBoolean))
            {
                Log.Info(originator, "Expected to '{0}' to be of type 'bool' but is {1}!", key, pfdcpValue.GetType().ToString());
            }
            else
            {
                // Return successfully received value
                return (pfdcpValue as PfdcpVarBoolean).Value;
            }

            // Not received or wrongly received, so return default value
            return defaultValue;
        }

        /// <summary>
        /// With no isOptional flag, a missing key is silent and returns the default, which is null
        /// unless given. A key of the wrong type is logged and also gives the default.
        /// </summary>
        internal static bool? ReadOptionalBoolValue(Object originator, PfdcpVariableList variableList, string key, bool? defaultValue = default(bool?))
        {
            PfdcpVariable pfdcpValue = variableList[key];
            if (pfdcpValue != null)
            {
                if (!(pfdcpValue is PfdcpVarBoolean))
                {
                    Log.Info(originator, "Expected to '{0}' to be of type 'bool' but is {1}!", key, pfdcpValue.GetType().ToString());
                }
                else
                {
                    // Return successfully received value
                    return (pfdcpValue as PfdcpVarBoolean).Value;
                }
            }

            // Not received or wrongly received, so return default value
            return defaultValue;
        }

        #endregion

        /// <summary>
        /// The caller stores the returned value. dataChanged is only ever set to true, never
        /// cleared, so it can collect changes across several calls. A missing key yields the
        /// default false and counts as a change if the current value was true.
        /// </summary>
        internal static bool ReadAndProcessBoolValue(Object originator, PfdcpVariableList variableList, string key, bool isOptional, bool currentValue, ref bool dataChanged)
        {
            bool result = ReadBoolValue(originator, variableList, key, isOptional);
            if (result != currentValue)
            {
                currentValue = result;
                dataChanged = true;
            }
            return currentValue;
        }

        internal static bool? ReadAndProcessBoolNullableValue(Object originator, PfdcpVariableList variableList, 
                                                                string key, bool? currentValue, ref bool dataChanged)
        {
            // An absent key yields null. A previously known value therefore counts as changed when
            // the device stops reporting it.
            bool? result = ReadOptionalBoolValue(originator, variableList, key);
            if (result != currentValue)
            {
                currentValue = result;
                dataChanged = true;
            }
            return currentValue;
        }

        internal static string ReadAndProcessStringValue(Object originator, PfdcpVariableList variableList, string key, bool isOptional, string currentValue, ref bool dataChanged)
        {
            string result = ReadStringValue(originator, variableList, key, isOptional);
            if (result != currentValue)
            {
                currentValue = result;
                dataChanged = true;
            }
            return currentValue;
        }

        internal static LORVINOR.FT.Net.IPAddress ReadAndProcessIPAddressValue(Object originator, PfdcpVariableList variableList, string key, bool isOptional, 
                                                                                LORVINOR.FT.Net.IPAddress currentValue, ref bool dataChanged)
        {
            // A missing address yields EmptyIPv4Address, which is compared like any other value.
            LORVINOR.FT.Net.IPAddress ipAddress = ReadIpAddressValue(originator, variableList, key, isOptional);
            if (ipAddress != currentValue)
            {
                currentValue = ipAddress;
                dataChanged = true;
            }
            return currentValue;
        }

        internal static UInt32 ReadAndProcessUint32Value(Object originator, PfdcpVariableList variableList, string key, bool isOptional, UInt32 currentValue, ref bool dataChanged)
        {
            UInt32 value = ReadUint32Value(originator, variableList, key, isOptional);
            if (value != currentValue)
            {
                currentValue = value;
                dataChanged = true;
            }
            return currentValue;
        }

    }
}
