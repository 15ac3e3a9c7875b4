/*
 * Keeps one UDP socket per active Ethernet or Wi-Fi interface with an IPv4 address, used for
 * broadcasts, plus one unicast socket bound to any address, and runs a single worker thread that
 * sends queued requests and hands received datagrams to registered protocol clients. Network
 * change events only set a flag and wake the worker, which rescans interfaces, closes channels
 * whose interface vanished or changed, opens channels for new ones and rebuilds its wait-handle
 * array. Send queues a request; the worker transmits it, resends it after TimeoutMs up to Retries
 * times, and calls RequestCompleted when a single-response request is matched or its retries run
 * out. Received frames go to the first client, among those whose Port is 0 or equals the source
 * port, that parses them, and that client matches them against its own pending requests. The
 * request and client lists are guarded by lock(this), and the interface snapshot by its own lock.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace LORVINOR.FT.Net.NetworkInterfaceManager
{
    /// <summary>
    /// NetworkInterfaceManager
    /// </summary>
    public class NetworkInterfaceManager
    {
        /// <summary>
        /// Raised on the worker thread inside UpdateInterfaces, only after a socket for the
        /// interface has opened successfully.
        /// </summary>
        public event EventHandler<NetworkInterfaceEventArgs> NetworkInterfaceAdded;
        /// <summary>
        /// Raised on the worker thread before the channel's socket is closed, so handlers still see
        /// the removed interface's details.
        /// </summary>
        public event EventHandler<NetworkInterfaceEventArgs> NetworkInterfaceRemoved;

        /// <summary>
        /// Constructor of the NetworkInterfaceManager class.
        /// </summary>
        /// <param name="unblockFirewall">Set to false. If true, the NetworkInterfaceManager try to unblock firewall rules</param>
        public NetworkInterfaceManager(bool unblockFirewall = false)
        {
            this.unblockFirewall = unblockFirewall;

            // Fills the interface snapshot so NetworkInterfaces and GetRelatedInterface have data
            // straight away; no socket is opened here, because the worker opens them on its first
            // pass while networkInterfacesChanged is still true.
            ScanInterfaces();

            // Both handlers only set a flag and signal, so the rescan and socket changes always
            // happen on the worker thread.
            NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
            NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;

            // The wake-up signal is created already set, so the worker's first WaitAny returns at
            // once and it runs UpdateInterfaces before waiting for anything.
            workerThread = new Thread(Run);
            workerThread.Start();
        }

        /// <summary>
        /// Control code handed to Socket.IOControl with a zeroed 4-byte input on each channel, so
        /// an ICMP error from a previous send does not surface as a SocketException on the next
        /// receive.
        /// </summary>
        public const int SIO_UDP_CONNRESET = -1744830452;

        /// <summary>
        /// Starts true so the worker's first pass opens the channels; volatile because
        /// NetworkChange callbacks and failed broadcast sends set it while the worker reads and
        /// clears it.
        /// </summary>
        private volatile bool networkInterfacesChanged = true;
        /// <summary>
        /// Guards only the swap of the networkInterfaces reference; it is separate from lock(this),
        /// which protects requests and clients.
        /// </summary>
        private object networkInterfacesLock = new object();
        /// <summary>
        /// Replaced as a whole by each ScanInterfaces call and never modified in place; it stays
        /// null until the first scan completes.
        /// </summary>
        private ReadOnlyCollection<NetworkInterface> networkInterfaces;
        /// <summary>
        /// The flag is set before the signal, so the worker, once woken, is sure to see it.
        /// </summary>
        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            networkInterfacesChanged = true;
            wakeUpWorkerThreadSignal.Set();
        }
        private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            networkInterfacesChanged = true;
            wakeUpWorkerThreadSignal.Set();
        }

        /// <summary>
        /// List of Network Interface available
        /// </summary>
        public ReadOnlyCollection<NetworkInterface> NetworkInterfaces
        {
            get
            {
                // Returns the reference captured under the lock; because a rescan assigns a new
                // collection rather than editing this one, callers can enumerate the result
                // without holding any lock.
                ReadOnlyCollection<NetworkInterface> networkInterfacesCopy;
                lock (networkInterfacesLock)
                {
                    networkInterfacesCopy = networkInterfaces;
                }
                return networkInterfacesCopy;
            }
        }

        /// <summary>
        /// Builds a fresh list of interfaces that are up, able to send, and either Ethernet or
        /// Wireless80211, pairing each with its IPv4 address, mask and a ConfigHash that
        /// UpdateInterfaces compares to detect changes.
        /// </summary>
        private void ScanInterfaces()
        {
            List<NetworkInterface> networkInterfaceDetailList = new List<NetworkInterface>();
            System.Net.NetworkInformation.NetworkInterface[] networkInterfaceList = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (System.Net.NetworkInformation.NetworkInterface networkInterfaceItem in networkInterfaceList)
            {
                // Receive-only interfaces are skipped because every kept interface gets a socket
                // that sends broadcasts.
                if (networkInterfaceItem.OperationalStatus == OperationalStatus.Up && networkInterfaceItem.IsReceiveOnly == false)
                {
                    if (networkInterfaceItem.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ||
                         networkInterfaceItem.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        IPInterfaceProperties ipProperties = networkInterfaceItem.GetIPProperties();
                        foreach (UnicastIPAddressInformation unicastAddress in ipProperties.UnicastAddresses)
                        {
                            // IPv6 addresses are ignored; an interface with no IPv4 unicast
                            // address does not appear in the list at all.
                            if (unicastAddress.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                NetworkInterface networkInterfaceDetail = new NetworkInterface(networkInterfaceItem, new IPAddress(unicastAddress.Address), new SubnetMask(unicastAddress.IPv4Mask.GetAddressBytes()), NetworkInterface.CreateConfigHash(networkInterfaceItem, unicastAddress));
                                networkInterfaceDetailList.Add(networkInterfaceDetail);
                                break;
                            }
                        }
                    }
                }
            }

            // The list is published only after it is fully built, so readers never see a partly
            // filled scan.
            lock (networkInterfacesLock)
            {
                networkInterfaces = networkInterfaceDetailList.AsReadOnly();
            }
        }

        /// <summary>
        /// Pairs a socket with its pending BeginReceive; Run waits on the AsyncResult's wait
        /// handle. A null LocalEndPoint on a broadcast channel marks a failed send, and the next
        /// UpdateInterfaces drops that channel.
        /// </summary>
        private class UdpCommChannel
        {
            public UdpClient UdpClient { get; set; }
            public NetworkInterface NetworkInterface { get; set; }
            public IPEndPoint LocalEndPoint { get; set; }
            public IAsyncResult AsyncResult { get; set; }
        }

        private bool unblockFirewall;
        /// <summary>
        /// Created once, on the first UpdateInterfaces call, and closed only by Close; it sends
        /// every non-broadcast request and receives the replies to them.
        /// </summary>
        private UdpCommChannel unicastUdpChannel;

        /// <summary>
        /// Runs only on the worker thread; returns true when a channel was closed or opened, or the
        /// unicast channel was first created, which tells Run to rebuild its wait-handle array.
        /// </summary>
        private bool UpdateInterfaces()
        {
            ScanInterfaces();

            // A copy, so that interfaces matched to an existing channel can be removed; whatever
            // remains afterwards is new and needs a channel.
            List<NetworkInterface> newInterfaceList = new List<Net.NetworkInterfaceManager.NetworkInterface>(NetworkInterfaces);

            bool changesOccurred = false;

            int iChannel;
            UdpCommChannel channel;
            bool found;

            // Walks backwards because unmatched channels are removed by index inside the loop.
            for (iChannel = broadcastUdpChannels.Count - 1; iChannel >= 0; iChannel--)
            {
                channel = broadcastUdpChannels[iChannel];
                found = false;
                // A channel flagged with a null LocalEndPoint skips matching and is closed; its
                // interface stays in newInterfaceList, so the loop below opens a fresh socket for
                // it in the same call.
                if (channel.LocalEndPoint != null)
                {
                    foreach (NetworkInterface itemNetworkInterface in newInterfaceList)
                    {
                        // Both the Id and the ConfigHash must match, so an adapter whose
                        // ConfigHash changed is closed and reopened as if it had been removed and
                        // added.
                        if (itemNetworkInterface.Interface.Id == channel.NetworkInterface.Interface.Id &&
                             itemNetworkInterface.ConfigHash == channel.NetworkInterface.ConfigHash)
                        {
                            found = true;
                            // Removing from the list being enumerated is harmless here only
                            // because the loop breaks immediately afterwards.
                            newInterfaceList.Remove(itemNetworkInterface);
                            break;
                        }
                    }
                }
                if (found == false)
                {
                    changesOccurred = true;
                    if (NetworkInterfaceRemoved != null)
                    {
                        NetworkInterfaceRemoved(this, new NetworkInterfaceEventArgs(channel.NetworkInterface));
                    }
                    channel.UdpClient.Close();
                    broadcastUdpChannels.RemoveAt(iChannel);
                }
            }

            foreach (NetworkInterface itemNetworkInterface in newInterfaceList)
            {
                var networkInterfaceCreated = false;

                // When enabled, briefly starts and stops a TcpListener on port 12345 at the
                // interface address before the UDP socket is opened; any failure here is ignored.
                if (unblockFirewall)
                {
                    IPAddress itemNetworkAddress = itemNetworkInterface.IPAddress;
                    var itemNetworkIPEndPoint = new IPEndPoint(itemNetworkAddress.DotNetIpAddress, 12345);
                    try
                    {
                        var tcpListener = new TcpListener(itemNetworkIPEndPoint);
                        tcpListener.Start();
                        tcpListener.Stop();
                    }
                    catch
                    {
                    }
                }

                try
                {
                    UdpCommChannel broadcastChannel = null;
                    try
                    {
                        broadcastChannel = new UdpCommChannel();

                        broadcastChannel.NetworkInterface = itemNetworkInterface;
                        // Port 0 lets the OS choose the port; the actual bound endpoint is read
                        // back from the socket after setup.
                        broadcastChannel.LocalEndPoint = new IPEndPoint(itemNetworkInterface.IPAddress.DotNetIpAddress, 0);

                        broadcastChannel.UdpClient = new UdpClient(broadcastChannel.LocalEndPoint);
                        // Raises the receive buffer to at least 65536 bytes and never lowers a
                        // larger default.
                        if (broadcastChannel.UdpClient.Client.ReceiveBufferSize < 65536)
                        {
                            broadcastChannel.UdpClient.Client.ReceiveBufferSize = 65536;
                        }

                        // Without the Broadcast option, sending to the limited broadcast address
                        // fails.
                        broadcastChannel.UdpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                        if (Environment.OSVersion.Platform == PlatformID.Win32NT) // Winsock-only control code; elsewhere an unconnected UDP socket ignores ICMP anyway
                            broadcastChannel.UdpClient.Client.IOControl(SIO_UDP_CONNRESET, new byte[4], null); // Ignore ICMP Port Unreachable

                        broadcastChannel.LocalEndPoint = broadcastChannel.UdpClient.Client.LocalEndPoint as IPEndPoint;

                        // The receive is started before the channel is listed, so Run can collect
                        // its wait handle whenever it rebuilds its array.
                        broadcastChannel.AsyncResult = broadcastChannel.UdpClient.BeginReceive(null, null);

                        // The channel is listed only when every setup step succeeded; after a
                        // failure the interface has no channel and is tried again on a later
                        // UpdateInterfaces call.
                        broadcastUdpChannels.Add(broadcastChannel);

                        networkInterfaceCreated = true;
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(string.Format("NetworkInterfaceManager > Error during opening of new network interface > {0} {1} > {2}", itemNetworkInterface.Interface.Name, itemNetworkInterface.IPAddress.ToString(), ex.Message));

                        if (broadcastChannel != null && broadcastChannel.UdpClient != null)
                            broadcastChannel.UdpClient.Close();
                    }
                }
                catch
                {

                }

                // Added is raised only for interfaces whose socket actually opened.
                if (networkInterfaceCreated == true)
                {
                    changesOccurred = true;
                    if (NetworkInterfaceAdded != null)
                    {
                        NetworkInterfaceAdded(this, new NetworkInterfaceEventArgs(itemNetworkInterface));
                    }
                }
            }

            // Bound to all addresses on an OS-chosen port; unlike the broadcast channels it gets
            // neither the Broadcast option nor a larger receive buffer.
            if (unicastUdpChannel == null)
            {
                changesOccurred = true;
                unicastUdpChannel = new UdpCommChannel();

                unicastUdpChannel.LocalEndPoint = new IPEndPoint(System.Net.IPAddress.Any, 0);

                unicastUdpChannel.UdpClient = new UdpClient(unicastUdpChannel.LocalEndPoint);

                if (Environment.OSVersion.Platform == PlatformID.Win32NT) // Winsock-only control code, see above
                    unicastUdpChannel.UdpClient.Client.IOControl(SIO_UDP_CONNRESET, new byte[4], null); // Ignore ICMP Port Unreachable

                // Replaces the wildcard port 0 with the port the OS actually assigned.
                unicastUdpChannel.LocalEndPoint = unicastUdpChannel.UdpClient.Client.LocalEndPoint as IPEndPoint;

                unicastUdpChannel.AsyncResult = unicastUdpChannel.UdpClient.BeginReceive(null, null);
            }

            // False means the channel set is unchanged, so Run keeps its current wait handles.
            return changesOccurred;
        }

        /// <summary>
        /// To retrieve Network Interface used to send/receive message to a particular IP Address
        /// </summary>
        /// <param name="address">IP Address</param>
        /// <returns>Concerned Network interface</returns>
        public NetworkInterface GetRelatedInterface(IPAddress address)
        {
            // Scans the current snapshot in order and returns the first interface for which
            // IsLocatedInSameSubnet holds with that interface's address and mask; returns null
            // when nothing matches or no scan has completed.
            lock (networkInterfacesLock)
            {
                if (networkInterfaces != null)
                {
                    foreach (NetworkInterface networkInterfaceItem in networkInterfaces)
                    {
                        if (address.IsLocatedInSameSubnet(networkInterfaceItem.IPAddress, networkInterfaceItem.SubnetMask))
                        {
                            return networkInterfaceItem;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Guarded by lock(this); the worker holds the same lock while it dispatches frames, so
        /// registering or unregistering waits until the current batch of frames is finished.
        /// </summary>
        private List<NetworkInterfaceManagerClient> protocolClients = new List<NetworkInterfaceManagerClient>();

        public void RegisterProtocolClient(NetworkInterfaceManagerClient protocolClient)
        {
            Trace.Assert(protocolClient != null);
            lock (this)
            {
                protocolClients.Add(protocolClient);
                // The back-reference is set inside the lock, so the client is wired to this
                // manager before the worker can hand it any frame.
                protocolClient.SetNetworkInterfaceManager(this);
            }
        }

        public void UnregisterProtocolClient(NetworkInterfaceManagerClient protocolClient)
        {
            Trace.Assert(protocolClient != null);
            lock (this)
            {
                // The back-reference is cleared only if the client was actually in the list.
                if (protocolClients.Remove(protocolClient))
                {
                    protocolClient.SetNetworkInterfaceManager(null);
                }
            }
        }
        
        /// <summary>
        /// Timeout is an absolute wall-clock deadline; Retries counts the remaining resends down
        /// from Request.Retries; a RequestTimeStamp of DateTime.MinValue means not yet sent;
        /// RequestStopWatchTimeStamp is the worker stopwatch reading at the last send.
        /// </summary>
        private class RequestQueueItem
        {
            public NetworkInterfaceManagerClient ProtocolNetworkClient { get; set; }
            public INetworkInterfaceManagerRequest Request { get; set; }
            public DateTime Timeout { get; set; }
            public uint Retries { get; set; }
            public DateTime RequestTimeStamp { get; set; }
            public TimeSpan RequestStopWatchTimeStamp { get; set; }
        }

        /// <summary>
        /// Guarded by lock(this) in Send and in both phases of the worker loop.
        /// </summary>
        private List<RequestQueueItem> requests = new List<Net.NetworkInterfaceManager.NetworkInterfaceManager.RequestQueueItem>();

        /// <summary>
        /// Transmits nothing itself: it queues the request and sets the signal, so even a worker
        /// waiting without a timeout wakes and sends it on its next timer pass.
        /// </summary>
        internal void Send(NetworkInterfaceManagerClient protocolNetworkClient, INetworkInterfaceManagerRequest request)
        {
            RequestQueueItem pendingRequests = new RequestQueueItem();
            pendingRequests.ProtocolNetworkClient = protocolNetworkClient;
            pendingRequests.Request = request;
            // The MinValue stamp is what the worker takes as a request that must be sent
            // immediately.
            pendingRequests.RequestTimeStamp = DateTime.MinValue;

            lock (this)
            {
                requests.Add(pendingRequests);
                wakeUpWorkerThreadSignal.Set();
            }
        }

        /// <summary>
        /// Unsubscribes from NetworkChange first so no further rescans are requested, then stops
        /// the worker and closes every socket.
        /// </summary>
        public void Close()
        {
            NetworkChange.NetworkAddressChanged -= NetworkChange_NetworkAddressChanged;
            NetworkChange.NetworkAvailabilityChanged -= NetworkChange_NetworkAvailabilityChanged;

            // The flag is set before the signal, so the woken worker leaves both its loops instead
            // of processing further.
            exitworkerThread = true;
            wakeUpWorkerThreadSignal.Set();
            // Waits up to one second for the worker to finish before aborting it; the sockets are
            // closed only after this point.
            if (!workerThread.Join(TimeSpan.FromSeconds(1)))
            {
                workerThread.Abort();
            }


            foreach (UdpCommChannel udpChannelItem in broadcastUdpChannels)
            {
                udpChannelItem.UdpClient.Close();
            }
            if (unicastUdpChannel != null)
                unicastUdpChannel.UdpClient.Close();
        }

        /// <summary>
        /// StopWatchTime is the worker's stopwatch reading when the frame was received; subtracting
        /// the request's send reading gives the response delay.
        /// </summary>
        private class ReceivedFrame
        {
            public IPEndPoint LocalEndPoint { get; private set; }
            public IPEndPoint RemoteEndPoint { get; private set; }
            public byte[] ReceivedData { get; private set; }
            public TimeSpan StopWatchTime { get; private set; }
            public ReceivedFrame(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint, byte[] receivedData, TimeSpan stopWatchTime)
            {
                LocalEndPoint = localEndPoint;
                RemoteEndPoint = remoteEndPoint;
                ReceivedData = receivedData;
                StopWatchTime = stopWatchTime;
            }
        }

        /// <summary>
        /// Worker thread that analyzes received data and send pending messages
        /// </summary>
        private void Run()
        {
            // MaxValue means no queued request needs a timed wake-up, so the worker waits with no
            // timeout.
            TimeSpan nextTimeOut = TimeSpan.MaxValue;

            // Holds only the signal until the first rebuild; afterwards the layout is the
            // broadcast channels in list order, then the unicast channel, then the signal last.
            WaitHandle[] handles = {
                wakeUpWorkerThreadSignal
            };

            // Used only for response delays; it is reset while idle and started again when a
            // request is first sent.
            Stopwatch stopWatchTimeInc = new Stopwatch();

            // Stores local, remote, data and time of received frames
            var receivedFrameBuffer = new Queue<ReceivedFrame>(100);

            while (true)
            {
                int handleIndex;

                if (nextTimeOut == TimeSpan.MaxValue) // No requests pending
                {
                    // Wait forever (EndReceive notification or Signal)
                    handleIndex = WaitHandle.WaitAny(handles);
                    // Reset also stops the stopwatch, so after an idle period delays are measured
                    // from a fresh zero once the next request is sent.
                    stopWatchTimeInc.Reset();
                }
                else // Pending requests
                {
                    // Wait for something to do (EndReceive or Signal)
                    handleIndex = WaitHandle.WaitAny(handles, nextTimeOut);
                }

                // Process everything related to handle
                while (exitworkerThread == false)
                {
                    // One reading is taken per pass and shared by every datagram drained in that
                    // pass.
                    TimeSpan time = stopWatchTimeInc.Elapsed;

                    // The signal is a manual-reset event and is always in the last slot; if it
                    // were not reset here, every later WaitAny would return at once.
                    if (handleIndex == handles.Length - 1) // Signal
                    {
                        wakeUpWorkerThreadSignal.Reset();
                    }
                    else if (handleIndex != WaitHandle.WaitTimeout) // EndReceive
                    {
                        // Retrieve the channel
                        UdpCommChannel udpCommChannel;

                        // An index equal to the broadcast channel count is the unicast slot,
                        // matching the layout built after UpdateInterfaces.
                        udpCommChannel = handleIndex == broadcastUdpChannels.Count ? unicastUdpChannel : broadcastUdpChannels[handleIndex];

                        try
                        {
                            IPEndPoint remoteEP = new IPEndPoint(System.Net.IPAddress.Any, 0);

                            // Completes the pending receive; the Available loop below then reads
                            // queued datagrams synchronously, so one wake-up handles a burst.
                            byte[] receivedData = udpCommChannel.UdpClient.EndReceive(udpCommChannel.AsyncResult, ref remoteEP);
                            receivedFrameBuffer.Enqueue(new ReceivedFrame(udpCommChannel.LocalEndPoint, remoteEP, receivedData, time));
                            
                            while (udpCommChannel.UdpClient.Available > 0)
                            {
                                remoteEP = new IPEndPoint(System.Net.IPAddress.Any, 0);
                                receivedData = udpCommChannel.UdpClient.Receive(ref remoteEP);
                                receivedFrameBuffer.Enqueue(new ReceivedFrame(udpCommChannel.LocalEndPoint, remoteEP, receivedData, time));
                            }
                        }
                        catch (SocketException ex)
                        {
                            // A receive failure is only logged; receiving on that channel restarts
                            // below in either case.
                            if (udpCommChannel == unicastUdpChannel)
                            {
                                Trace.WriteLine($"NetworkInterfaceManager > SocketException received on Unicast UdpClient > {ex.Message} ({ex.ErrorCode})");
                            }
                            else
                            {
                                Trace.WriteLine($"NetworkInterfaceManager > SocketException received on Broadcast UdpClient for IP {udpCommChannel.NetworkInterface.IPAddress.ToString()} > {ex.Message} ({ex.ErrorCode})");
                            }
                        }

                        // Each IAsyncResult completes once, so a new receive is started and its
                        // wait handle replaces the spent one in the same slot.
                        udpCommChannel.AsyncResult = udpCommChannel.UdpClient.BeginReceive(null, null);
                        handles[handleIndex] = udpCommChannel.AsyncResult.AsyncWaitHandle;
                    }

                    // Forces the parse step to run; after each frame it is replaced by a
                    // zero-timeout WaitAny, so a newly ready handle interrupts parsing and is
                    // served first.
                    handleIndex = WaitHandle.WaitTimeout;

                    // Parse any received data
                    if (handleIndex == WaitHandle.WaitTimeout && receivedFrameBuffer.Count > 0)
                    {
                        lock (this)
                        {
                            // Stops when the buffer is empty or a handle is ready; frames left
                            // over stay queued for the next pass.
                            while (handleIndex == WaitHandle.WaitTimeout && receivedFrameBuffer.Count > 0)
                            {
                                ReceivedFrame receivedFrame = receivedFrameBuffer.Dequeue();

                                try
                                {
                                    foreach (NetworkInterfaceManagerClient protocolClientItem in protocolClients)
                                    {
                                        // A client with Port 0 is offered frames from any source
                                        // port.
                                        if (protocolClientItem.Port == 0 || protocolClientItem.Port == receivedFrame.RemoteEndPoint.Port)
                                        {
                                            object frame;

                                            // ParseResponse decides whether the datagram belongs
                                            // to this client's protocol; its decoded frame is
                                            // passed by reference to IsMatch for each of the
                                            // client's pending requests.
                                            if (protocolClientItem.ParseResponse(receivedFrame.RemoteEndPoint, receivedFrame.ReceivedData, out frame))
                                            {
                                                // Walks backwards because completed requests are
                                                // removed by index; requests owned by other clients
                                                // are skipped.
                                                for (int iReq = requests.Count - 1; iReq >= 0; iReq--)
                                                {
                                                    RequestQueueItem requestQueueItem = requests[iReq];
                                                    if (requestQueueItem.ProtocolNetworkClient == protocolClientItem && 
                                                        protocolClientItem.IsMatch(receivedFrame.RemoteEndPoint, receivedFrame.ReceivedData, ref frame, requestQueueItem.Request))
                                                    {
                                                        // The delay is receive reading minus send reading: a
                                                        // request sent at 120 ms and answered at 185 ms
                                                        // records 65 ms, while RequestTimeStamp gives the
                                                        // wall-clock time of that send.
                                                        requestQueueItem.Request.AddResponse(
                                                            receivedFrame.LocalEndPoint, 
                                                            receivedFrame.RemoteEndPoint, 
                                                            receivedFrame.ReceivedData, 
                                                            frame, 
                                                            receivedFrame.StopWatchTime - requestQueueItem.RequestStopWatchTimeStamp,
                                                            requestQueueItem.RequestTimeStamp);
                                                        // A single-response request completes on its first
                                                        // match and the search stops; multi-response
                                                        // requests stay queued, so one frame can feed
                                                        // several of them.
                                                        if (requestQueueItem.Request.MultipleResponsesExpected == false)
                                                        {
                                                            requests.RemoveAt(iReq);
                                                            // Configured retries minus remaining ones: with
                                                            // Retries 2 and one resend done, 2 - 1 = 1 is
                                                            // reported.
                                                            uint retriesSent = requestQueueItem.Request.Retries - requestQueueItem.Retries;
                                                            protocolClientItem.RequestCompleted(requestQueueItem.Request, retriesSent);
                                                            break;
                                                        }
                                                    }
                                                }
                                                // Once a client has parsed the frame, no other
                                                // client is offered it, whether or not a request
                                                // matched.
                                                break;
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    // Ignore error and move to next
                                }

                                // Process contents of buffer "asynchronously" with other events
                                handleIndex = WaitHandle.WaitAny(handles, 0);
                            }
                        }
                    }

                    // Leaves the inner loop only when no handle is ready; otherwise it goes around
                    // again to serve the handle that WaitAny reported.
                    if (handleIndex == WaitHandle.WaitTimeout)
                        break;
                };

                if (exitworkerThread == true)
                    break;

                // The flag is cleared before each update, so a change reported during
                // UpdateInterfaces triggers another rescan before requests are processed.
                if (networkInterfacesChanged == true)
                {
                    do
                    {
                        networkInterfacesChanged = false;

                        if (UpdateInterfaces() == true)
                        {
                            // Two extra slots, one for the unicast channel and one for the signal,
                            // which stays last so the handles.Length - 1 test keeps working.
                            handles = new WaitHandle[broadcastUdpChannels.Count + 2];

                            int iHandle;

                            for (iHandle = 0; iHandle < broadcastUdpChannels.Count; iHandle++)
                            {
                                handles[iHandle] = broadcastUdpChannels[iHandle].AsyncResult.AsyncWaitHandle;
                            }

                            handles[iHandle] = unicastUdpChannel.AsyncResult.AsyncWaitHandle;
                            iHandle++;
                            handles[iHandle] = wakeUpWorkerThreadSignal;
                        }

                    } while (networkInterfacesChanged == true);
                }

                // The timer pass runs after every wake-up and recomputes nextTimeOut as the
                // smallest remaining wait among queued requests.
                lock (this)
                {
                    nextTimeOut = TimeSpan.MaxValue;

                    // Deadlines use wall-clock time; response delays use the stopwatch instead.
                    DateTime dateTimeNow = DateTime.Now;

                    for (int iReq = requests.Count - 1; iReq >= 0; iReq--)
                    {
                        RequestQueueItem pendingRequest = requests[iReq];

                        bool sendRequest = false;
                        TimeSpan requestTimeOut = TimeSpan.MaxValue;

                        // A never-sent request is sent now with its full retry budget and a
                        // deadline one TimeoutMs away.
                        if (pendingRequest.RequestTimeStamp == DateTime.MinValue) // First retry
                        {
                            requestTimeOut = TimeSpan.FromMilliseconds(pendingRequest.Request.TimeoutMs);
                            sendRequest = true;

                            pendingRequest.Retries = pendingRequest.Request.Retries;
                            pendingRequest.Timeout = DateTime.Now + requestTimeOut;

                            if (stopWatchTimeInc.IsRunning == false)
                                stopWatchTimeInc.Start();
                        }
                        else if (pendingRequest.Timeout < dateTimeNow) // Timeout ?
                        {
                            // With TimeoutMs 1000 and Retries 2, a request with no reply is sent
                            // at about 0 s, 1 s and 2 s, then completed at about 3 s with 2
                            // retries reported.
                            if (pendingRequest.Retries > 0)
                            {
                                requestTimeOut = TimeSpan.FromMilliseconds(pendingRequest.Request.TimeoutMs);
                                sendRequest = true;

                                pendingRequest.Retries--;
                                pendingRequest.Timeout = dateTimeNow + TimeSpan.FromMilliseconds(pendingRequest.Request.TimeoutMs);
                            }
                            else
                            {
                                // For multi-response requests this is the normal end, and
                                // RequestCompleted receives whatever responses were collected.
                                requests.RemoveAt(iReq);
                                uint retriesSent = pendingRequest.Request.Retries - pendingRequest.Retries;
                                pendingRequest.ProtocolNetworkClient.RequestCompleted(pendingRequest.Request, retriesSent);
                            }
                        }
                        else
                        {
                            // Still waiting, so only the time left counts toward the next wake-up.
                            requestTimeOut = pendingRequest.Timeout - dateTimeNow;
                        }

                        if (sendRequest)
                        {
                            pendingRequest.RequestTimeStamp = dateTimeNow;
                            pendingRequest.RequestStopWatchTimeStamp = stopWatchTimeInc.Elapsed;

                            IPAddress receiverAddress = pendingRequest.Request.IPAddress;
                            // A broadcast request goes out on every working broadcast channel to
                            // the limited broadcast address at the request's port, not to the
                            // request's own address.
                            if (receiverAddress.IsBroadcast)
                            {
                                foreach (UdpCommChannel udpCommChannel in broadcastUdpChannels)
                                {
                                    if (udpCommChannel.LocalEndPoint != null)
                                    {
                                        try
                                        {
                                            udpCommChannel.UdpClient.Send(pendingRequest.Request.Data, pendingRequest.Request.Data.Length, new IPEndPoint(System.Net.IPAddress.Broadcast, pendingRequest.Request.Port));
                                        }
                                        catch (Exception ex)
                                        {
                                            Trace.WriteLine(string.Format("NetworkInterfaceManager > Error during send on Broadcast UdpClient for IP {0} > {1}", udpCommChannel.NetworkInterface.IPAddress.ToString(), ex.Message));
                                            // Marks the channel for replacement and makes the next
                                            // wait return immediately, so the worker rescans
                                            // interfaces straight away.
                                            udpCommChannel.LocalEndPoint = null;
                                            networkInterfacesChanged = true;
                                            requestTimeOut = TimeSpan.Zero;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Sent on the single wildcard-bound socket, so the OS routing
                                // table picks the outgoing interface.
                                byte[] dataToSend = pendingRequest.Request.Data;

                                int bytesSent;
                                try
                                {
                                    bytesSent = unicastUdpChannel.UdpClient.Send(dataToSend, dataToSend.Length, new IPEndPoint(pendingRequest.Request.IPAddress.DotNetIpAddress, pendingRequest.Request.Port));
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteLine(string.Format("NetworkInterfaceManager > Error during send on Unicast UdpClient > {0}", ex.Message));
                                    // Setting the count to the full length stops the mismatch
                                    // message below from also being logged; the request is still
                                    // resent when its timeout expires.
                                    bytesSent = dataToSend.Length;
                                }
                                if (bytesSent != dataToSend.Length)
                                {
                                    Trace.WriteLine(string.Format("NetworkInterfaceManager > Error during send on Unicast UdpClient > Bytes sent ({0}) != Pfdcp frame length ({1})", bytesSent, dataToSend.Length));
                                }
                            }
                        }
                        // Requests just completed keep MaxValue and so never shorten the wait.
                        if (requestTimeOut < nextTimeOut)
                        {
                            nextTimeOut = requestTimeOut;
                        }
                    }
                }
            }

            // Reached only when Close set the exit flag.
            stopWatchTimeInc.Stop();
        }

        /// <summary>
        /// List order must match the handle slots; it is only changed by UpdateInterfaces, after
        /// which Run rebuilds the array.
        /// </summary>
        private List<UdpCommChannel> broadcastUdpChannels = new List<UdpCommChannel>();

        /// <summary>
        /// Created signaled so the worker's first wait returns at once; as a manual-reset event it
        /// stays set until the worker resets it.
        /// </summary>
        private EventWaitHandle wakeUpWorkerThreadSignal = new EventWaitHandle(true, EventResetMode.ManualReset);
        private Thread workerThread;
        /// <summary>
        /// Volatile because Close sets it on another thread while the worker polls it in both
        /// loops.
        /// </summary>
        private volatile bool exitworkerThread;
    }
}
