using System;
using System.ComponentModel;
using System.Collections.Generic;
using LORVINOR.FT.Net.NetworkInterfaceManager;
using LORVINOR.FT.Communication.Pfdcp;
using PfdctCore;

namespace SolneBex
{
    /// <summary>
    /// Provides PFDCP methods and information
    /// </summary>
    public class PfdcpProtocol : IPfdctProtocol, IDisposable
    {
        /// <summary>
        /// This protocols name
        /// </summary>
        public const string ProtName = "Dordevel+Quadalio Discovery and Configuration Protocol";
        public const string ProtNameShort = "P+F DCP";

        #region Persistent elements over all device managers
        /// <summary>
        /// Storage object for all known devices
        /// </summary>
        private readonly List<PfdcpDeviceManager> deviceManagers = new List<PfdcpDeviceManager>();
        /// <summary>
        /// Stores device manager completed callbacks
        /// </summary>
        private readonly Dictionary<PfdcpDeviceManager, PfdctDiscoverCompletedCallback> discoverCallbacks
                    = new Dictionary<PfdcpDeviceManager, PfdctDiscoverCompletedCallback>();

        /// <summary>
        /// Handler for PfdcpClient to create Tasks call Communications
        /// </summary>
        private LORVINOR.FT.Communication.Pfdcp.PfdcpClient pfdcpHandler;
        private ISynchronizeInvoke invokeRoot;
        private NetworkInterfaceManager networkIfManager;
        /// <summary>
        /// options for special cases of PFDCP default implementation
        /// </summary>
        PfdctProtocolOptions options;
        #endregion

        /// <summary>
        /// Creates a new instance of this protocol handler
        /// </summary>
        public PfdcpProtocol()
        {
        }

        #region IPfdctProtocol Members
        /// <summary>
        /// This protocols name
        /// </summary>
        public string ProtocolName
        { get { return ProtName; } }

        public string ProtocolNameShort
        { get { return ProtNameShort; } }

        /// <summary>
        /// Options for special cases of PFDCP default implementation
        /// </summary>
        public PfdctProtocolOptions Options
        { 
            get { return options; }
            set 
            {
                // Setting the value it already has does nothing, so repeated assignments do not
                // clear the rejected-device caches.
                if (value != options)
                {
                    options = value;

                    foreach (PfdcpDeviceManager deviceManager in this.deviceManagers)
                    {
                        // Turning caching off clears every manager's rejected-device list. Turning
                        // it on clears nothing.
                        if ((options & PfdctProtocolOptions.CacheRejectedDevices) == 0)
                        {
                            deviceManager.ClearRejectedDevices();
                        }
                        // The flag is pushed into running managers here. New managers read it from
                        // options when they are created.
                        deviceManager.ShowConfiguredDevicesOnly = ((options & PfdctProtocolOptions.ShowConfiguredDevicesOnly) != 0);
                    }
                }
            }        
        }

        /// <summary>
        /// Fires, when a new device is detected
        /// </summary>
        public event PfdctDeviceEventHandler DeviceFound;
        /// <summary>
        /// Fires, when a device is no longer visible in the network
        /// </summary>
        public event PfdctDeviceEventHandler DeviceLost;
        /// <summary>
        /// Fires, when a Scan was completed
        /// </summary>
        public event EventHandler ScanCompleted;
        /// <summary>
        /// Fires, when ShutDown is completed
        /// </summary>
        public event EventHandler ShutDownCompleted;

        /// <summary>
        /// Fires before adding a device to the new device list.  
        /// </summary>
        public event EventHandler<PfdcpExtDeviceIdentificationEventArgs> DeviceIdentification;

        /// <summary>
        /// Starts to discover a specific device by scanning its assigned IP address
        /// </summary>
        /// <param name="address">IP address to scan</param>
        /// <returns>Scanner will run successfully.</returns>
        public bool Discover(LORVINOR.FT.Net.IPAddress address, PfdctDiscoverCompletedCallback discoverCompletedCallback)
        {
            // Each Discover call adds its own manager bound to this single address, so repeated
            // calls for the same address run in parallel. The ShowConfiguredDevicesOnly flag is
            // read from the options at this moment.
            PfdcpDeviceManager newDeviceManager = new PfdcpDeviceManager(pfdcpHandler, invokeRoot,
                                                      null,
                                                      (options & PfdctProtocolOptions.ShowConfiguredDevicesOnly) != 0,
                                                      address, pfdcpDeviceManager_DiscoverCompleted);
            newDeviceManager.DeviceIdentification += pfdcpDeviceManager_DeviceIdentification;
            newDeviceManager.DeviceAdded += pfdcpDeviceManager_DeviceAdded;
            newDeviceManager.DeviceRemoved += pfdcpDeviceManager_DeviceRemoved;
            newDeviceManager.ScanCompleted += pfdcpDeviceManager_ScanCompleted;
            newDeviceManager.ShutDownCompleted += pfdcpDeviceManager_ShutDownCompleted;
            deviceManagers.Add(newDeviceManager);

            // Dictionary.Add throws if this manager is already a key. A fresh manager is created
            // on every call, so that cannot happen here.
            discoverCallbacks.Add(newDeviceManager, discoverCompletedCallback);
            // Always returns true. The outcome of the scan arrives later through the callback.
            return true;
        }

        /// <summary>
        /// Starts protocol handler
        /// Subnet scan will be started immediately in default.
        /// </summary>
        /// <param name="invokeRoot">Root Object which creates synchronization objects on protocol handler initialisation</param>
        public void Start(ISynchronizeInvoke invokeRoot, NetworkInterfaceManager networkInterfaceManager=null)
        {
            this.invokeRoot = invokeRoot;

            // Without a NetworkInterfaceManager the client is built with the boolean constructor
            // argument. With one, the default client is built and registered with that manager,
            // and ShutDown unregisters it.
            if (networkInterfaceManager == null)
            {
                this.pfdcpHandler = new PfdcpClient(true);
            }
            else
            {
                this.pfdcpHandler = new PfdcpClient();
                this.networkIfManager = networkInterfaceManager;
                this.networkIfManager.RegisterProtocolClient(this.pfdcpHandler);
            }

            // Start always adds one manager with no address, which is the general scan. It
            // receives no discover callback, unlike the managers that Discover creates.
            PfdcpDeviceManager newDeviceManager = new PfdcpDeviceManager(this.pfdcpHandler, this.invokeRoot, null,
                                                      (options & PfdctProtocolOptions.ShowConfiguredDevicesOnly) != 0);
            newDeviceManager.DeviceIdentification += pfdcpDeviceManager_DeviceIdentification;
            newDeviceManager.DeviceAdded += pfdcpDeviceManager_DeviceAdded;
            newDeviceManager.DeviceRemoved += pfdcpDeviceManager_DeviceRemoved;
            newDeviceManager.ScanCompleted += pfdcpDeviceManager_ScanCompleted;
            newDeviceManager.ShutDownCompleted += pfdcpDeviceManager_ShutDownCompleted;
            deviceManagers.Add(newDeviceManager);
        }

        /// <summary>
        /// Returns all currently known devices handled by this protocol
        /// </summary>
        /// <returns>All currently known device items</returns>
        public IList<IPfdctDevice> GetDeviceList()
        {
            List<IPfdctDevice>deviceList = new List<IPfdctDevice>();

            // Devices are collected manager by manager. A device known to both the general scan
            // and an address scan may therefore appear twice.
            foreach (PfdcpDeviceManager deviceManager in deviceManagers)
            {
                deviceList.AddRange(deviceManager.GetDeviceList());
            }
            return deviceList;
        }

        /// <summary>
        /// Checks, if a new devices was already found
        /// </summary>
        /// <param name="address">IP address to check</param>
        /// <returns>Device assigned to this IP is known</returns>
        public bool IsKnown(LORVINOR.FT.Net.IPAddress address)
        {
            // The result is true as soon as any manager, the general scan or an address scan,
            // knows the address. With no managers it is false.
            foreach (PfdcpDeviceManager deviceManager in deviceManagers)
            {
                if (deviceManager.Contains(address))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Performs a shut down on this protocol handler
        /// </summary>
        public void ShutDown()
        {
            // Managers are shut down from the end of the list backwards. A manager that raises
            // ShutDownCompleted synchronously removes itself from deviceManagers, and a forward
            // loop would then skip entries or run past the end.
            for (Int32 i = deviceManagers.Count - 1; i >= 0; i--)
            {
                deviceManagers[i].ShutDown();
            }
            // The client is closed only after every manager has been asked to shut down, so
            // managers still have a client while they stop.
            pfdcpHandler.Close();

            // The client is unregistered only when a NetworkInterfaceManager was supplied to
            // Start, matching the registration done there.
            if (this.networkIfManager != null)
            {
                this.networkIfManager.UnregisterProtocolClient(this.pfdcpHandler);
            }
            // After ShutDown, Dispose finds a null handler and does not close it a second time.
            // Discover called after this point hands null to the new manager.
            pfdcpHandler = null;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Called when pfdcpDeviceManager scan completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void pfdcpDeviceManager_ScanCompleted(object sender, EventArgs e)
        {
            OnScanCompleted(EventArgs.Empty);
        }

        /// <summary>
        /// New device is about to be added
        /// </summary>
        void pfdcpDeviceManager_DeviceIdentification(object sender, PfdcpDeviceIdentificationEventArgs e)
        {
            // Only major version 1 is evaluated. Any other major version leaves
            // PfdcpDeviceInstance null, so the device is not accepted by this handler.
            if (e.IdentificationData.PfdcpVersion.Major == 1)
            {
                if (e.IdentificationData.ProductGroup != null)
                {
                    // Branch order decides the device class: a gateway product group wins over a
                    // product type of "apl field device 2", which wins over a manufacturer match.
                    // Reordering changes which class a device that matches several rules gets.
                    if (Array.IndexOf(e.IdentificationData.ProductGroup, "DGW_V1") >= 0
                            || Array.IndexOf(e.IdentificationData.ProductGroup, "QuameRen Diagnostic Gateway") >= 0)
                    {
                        e.PfdcpDeviceInstance = new DGW(pfdcpHandler, invokeRoot, networkIfManager);
                    }
                    else if (e.IdentificationData.ProductType.ToLowerInvariant().StartsWith("apl field device 2"))
                    {
                        e.PfdcpDeviceInstance = new AplFieldDevice2(pfdcpHandler, invokeRoot, networkIfManager);
                    }
                    else if (e.IdentificationData.Manufacturer.ToLowerInvariant().Contains("dordevel"))
                    {
                        e.PfdcpDeviceInstance = new PfdcpDevice(pfdcpHandler, invokeRoot, networkIfManager);
                    }
                }

                // Fallback for devices no branch above accepted: any device reporting protocol
                // version 1.1 or later gets a generic PfdcpDevice, but only while rejected devices
                // are not cached. With CacheRejectedDevices set, such a device keeps a null
                // instance and is not added.
                if (e.PfdcpDeviceInstance == null && e.IdentificationData.PfdcpVersion.Minor >= 1 &&
                    (options & PfdctProtocolOptions.CacheRejectedDevices) == 0)
                {
                    e.PfdcpDeviceInstance = new PfdcpDevice(pfdcpHandler, invokeRoot, networkIfManager);
                }
            }

            // An accepted device is offered to DeviceIdentification subscribers as a veto point.
            // AddDevice starts true, so with no subscriber, or with one that leaves it unset,
            // the device is kept.
            if (e.PfdcpDeviceInstance != null)
            {
                PfdcpExtDeviceIdentificationEventArgs args = new PfdcpExtDeviceIdentificationEventArgs(e.IdentificationData);
                OnDeviceIdentification(args);
                if (!args.AddDevice)
                {
                    // Clearing the instance tells the device manager not to add the device.
                    e.PfdcpDeviceInstance = null;
                }
            }
        }

        void pfdcpDeviceManager_DiscoverCompleted(PfdcpDeviceManager sender, PfdctDiscoverResult result)
        {
            // The indexer throws if the sender has no entry. This holds for the manager created in
            // Start, which is never put into discoverCallbacks, and for a second completion from
            // the same manager after its entry was removed.
            PfdctDiscoverCompletedCallback invokeCb = discoverCallbacks[sender];
            // A null callback stored by Discover stays in the dictionary, because Remove only runs
            // for non-null callbacks.
            if (invokeCb != null)
            {
                // The entry is removed before the callback runs, so a callback that calls Discover
                // again or throws leaves no stale entry for this manager.
                discoverCallbacks.Remove(sender);
                invokeCb.Invoke(this, result);
            }
        }

        /// <summary>
        /// Called when a new device was found
        /// </summary>
        void pfdcpDeviceManager_DeviceAdded(object sender, PfdcpDeviceEventArgs e)
        {
            OnDeviceFound(new PfdctDeviceEventArgs(e.PfdcpDevice));
        }

        /// <summary>
        /// Called when a device is lost
        /// </summary>
        void pfdcpDeviceManager_DeviceRemoved(object sender, PfdcpDeviceEventArgs e)
        {
            OnDeviceLost(new PfdctDeviceEventArgs(e.PfdcpDevice));
        }

        /// <summary>
        /// Called when a pfdcpDeviceManager shut down is Completed
        /// </summary>
        /// <param name="sender">Device Manager</param>
        /// <param name="e"></param>
        private void pfdcpDeviceManager_ShutDownCompleted(object sender, EventArgs e)
        {
            (sender as PfdcpDeviceManager).DeviceIdentification -= pfdcpDeviceManager_DeviceIdentification;
            (sender as PfdcpDeviceManager).DeviceAdded -= pfdcpDeviceManager_DeviceAdded;
            (sender as PfdcpDeviceManager).DeviceRemoved -= pfdcpDeviceManager_DeviceRemoved;
            (sender as PfdcpDeviceManager).ScanCompleted -= pfdcpDeviceManager_ScanCompleted;
            (sender as PfdcpDeviceManager).ShutDownCompleted -= pfdcpDeviceManager_ShutDownCompleted;

            // ShutDownCompleted is reported only after the last manager has left the list. With
            // one manager still running, the protocol does not report completion.
            deviceManagers.Remove(sender as PfdcpDeviceManager);
            if (deviceManagers.Count == 0)
            {
                OnShutDownCompleted(EventArgs.Empty);
            }
        }
        #endregion

        #region Event Dispatcher
        /// <summary>
        /// Helper method to invoke the DeviceFound Event
        /// </summary>
        /// <param name="e">Data to fire with Event</param>
        void OnDeviceFound(PfdctDeviceEventArgs e)
        {
            // The handler is invoked on the thread that raised the manager event. The null check
            // and the call read the field twice, so an unsubscribe from another thread between
            // them could throw.
            if (DeviceFound != null)
            {
                DeviceFound(this, e);
            }
        }

        /// <summary>
        /// Helper method to invoke the DeviceLost Event
        /// </summary>
        /// <param name="e">Data to fire with Event</param>
        void OnDeviceLost(PfdctDeviceEventArgs e)
        {
            if (DeviceLost != null)
            {
                DeviceLost(this, e);
            }
        }

        /// <summary>
        /// Helper method to invoke the DeviceIdentification Event
        /// </summary>
        /// <param name="e">Data to fire with Event</param>
        void OnDeviceIdentification(PfdcpExtDeviceIdentificationEventArgs e)
        {
            if (DeviceIdentification != null)
            {
                DeviceIdentification(this, e);
            }
        }

        /// <summary>
        /// Helper method to invoke the ScanCompleted Event
        /// </summary>
        /// <param name="e">Data to fire with Event</param>
        void OnScanCompleted(EventArgs e)
        {
            if (ScanCompleted != null)
            {
                ScanCompleted(this, e);
            }
        }

        /// <summary>
        /// Helper method to invoke the ShutDownCompleted Event
        /// </summary>
        /// <param name="e">Data to fire with Event</param>
        void OnShutDownCompleted(EventArgs e)
        {
            if (ShutDownCompleted != null)
            {
                ShutDownCompleted(this, e);
            }
        }
        #endregion

        #region IDisposable Member
        /// <summary>
        /// does cleanup job for this object
        /// </summary>
        public virtual void Dispose()
        {
            // Dispose only closes the client. It does not shut down managers or unregister from
            // the NetworkInterfaceManager, which ShutDown does.
            if (this.pfdcpHandler != null)
            {
                this.pfdcpHandler.Close();
            }
        }
        #endregion
    }

    #region Definitions
    /// <summary>
    /// Provides information for PfdcpDeviceManager.DeviceIdentification Event
    /// </summary>
    internal class PfdcpDeviceIdentificationEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance of PfdcpDeviceIdentificationEventArgs
        /// </summary>
        /// <param name="identificationData">Discovery result</param>
        public PfdcpDeviceIdentificationEventArgs(PfdcpDeviceIdentificationData identificationData)
        {
            this.IdentificationData = identificationData;
        }

        /// <summary>
        /// PfdcpDeviceIdentificationData object
        /// </summary>
        public PfdcpDeviceIdentificationData IdentificationData { get; private set; }

        /// <summary>
        /// PfdcpDevice instance (provided by event handler)
        /// </summary>
        public IPfdcpDevice PfdcpDeviceInstance { get; set; }
    }

    /// <summary>
    /// Provides information for PfdcpProtocol.DeviceIdentification Event
    /// </summary>
    public class PfdcpExtDeviceIdentificationEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance of PfdcpExtDeviceIdentificationEventArgs
        /// </summary>
        /// <param name="identificationData">Discovery result</param>
        public PfdcpExtDeviceIdentificationEventArgs(PfdcpDeviceIdentificationData identificationData)
        {
            this.IdentificationData = identificationData;
            // Devices are accepted by default. A subscriber must set AddDevice to false to drop
            // one.
            this.AddDevice          = true;
        }

        public PfdcpDeviceIdentificationData IdentificationData { get; private set; }

        public bool AddDevice { get; set; }
    }

    /// <summary>
    /// Provides information for DeviceFound and DeviceLost Events
    /// </summary>
    internal class PfdcpDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance of DeviceEventArgs
        /// </summary>
        /// <param name="pfdcpDevice">Device of the event</param>
        public PfdcpDeviceEventArgs(IPfdcpDevice pfdcpDevice)
        {
            this.PfdcpDevice = pfdcpDevice;
        }

        /// <summary>
        /// PfdcpDevice object
        /// </summary>
        public IPfdcpDevice PfdcpDevice { get; private set; }
    }

    internal delegate void PfdcpDeviceIdentificationEventHandler(object sender, PfdcpDeviceIdentificationEventArgs e);
    internal delegate void PfdcpDeviceEventHandler(object sender, PfdcpDeviceEventArgs e);
    /// <summary>
    /// Unlike the EventHandler delegates, the sender here is typed as the manager. The protocol
    /// uses it as the key into discoverCallbacks.
    /// </summary>
    internal delegate void PfdcpDiscoverCompletedCallback(PfdcpDeviceManager sender, PfdctDiscoverResult result);

    /// <summary>
    /// Implements and extends the IPfdctDevice interface for PFDCP purposes internal
    /// </summary>
    internal interface IPfdcpDevice : IPfdctDevice
    {
        /// <summary>
        /// Communitation Mode required for this device
        /// </summary>
        PfdcpCommunicationMode CommunicationMode { get; set;}

        /// <summary>
        /// Initializes the device
        /// </summary>
        /// <param name="identificationData">Data received from the device</param>
        /// <param name="baseSubnet">Location from the parent subnet as base</param>
        void Initialize(PfdcpDeviceIdentificationData identificationData, string baseSubnet);

        /// <summary>
        /// Start communication with the device
        /// </summary>
        /// <param name="ipAddress">Address to use for communication</param>
        /// <param name="proxy">Creating proxy (e.g. PfdcpDeviceManager)</param>
        /// <param name="communicationMode">Communication mode for device</param>
        void Start(LORVINOR.FT.Net.IPAddress ipAddress, PfdcpProxy proxy, PfdcpCommunicationMode communicationMode);

        /// <summary>
        /// Device identifyed by MAC address is available
        /// </summary>
        /// <param name="ipAddress">IP address to use for communication</param>
        void AnnounceReceived(LORVINOR.FT.Net.IPAddress ipAddress);

        /// <summary>
        /// Updates location from the parent subnet as base
        /// </summary>
        /// <param name="baseSubnet">Location</param>
        void UpdateSubnetName(string baseSubnet);

        /// <summary>
        /// Terminates this device
        /// </summary>
        void ShutDown();

        /// <summary>
        /// Waits until this device has terminated
        /// </summary>
        void WaitDown();

        /// <summary>
        /// Gets the device proxy used internally
        /// </summary>
        /// <returns>The device proxy</returns>
        IPfdcpDeviceProxy GetDeviceProxy();
    }

    /// <summary>
    /// Enables schedulable calls to the GetAverageResponseDelay function
    /// </summary>
    internal delegate TimeSpan GetAverageResponseDelayDelegate();

    /// <summary>
    /// Interface to execute communication interface functions on a device proxy
    /// </summary>
    internal interface IPfdcpDeviceProxy
    {
        /// <summary>
        /// Initializes the device proxy
        /// </summary>
        void Initialize();

        /// <summary>
        /// Getter for the current used IP address
        /// </summary>
        LORVINOR.FT.Net.IPAddress IPAddress { get; }
        /// <summary>
        /// Getter for the devices MAC address
        /// </summary>
        LORVINOR.FT.Net.MacAddress MACAddress { get; }
        /// <summary>
        /// Sends a PFDCP request to the device and returns its response
        /// </summary>
        /// <param name="requester">The requester of this transaction</param>
        /// <param name="request">Request to send</param>
        /// <param name="response">Response from device</param>
        /// <returns>ErrorCode from the sent operation</returns>
        ErrorCode Send(ICommTask requester, PfdcpRequest request, out PfdcpResponse response);

        /// <summary>
        /// Restarts the device proxy
        /// </summary>
        void Restart();

        /// <summary>
        /// Shuts down the device proxy
        /// </summary>
        void ShutDown();
    }

    /// <summary>
    /// Helper class to avoid magic numbers; Timeouts are in milliseconds.
    /// </summary>
    public static class PfdctPfdcpConst
    {
        /// <summary>
        /// Milliseconds, like the other timeouts marked in the class summary. The second-based
        /// intervals below say so in their own comments.
        /// </summary>
        public const Int32 CommTimeoutChange2AutoConfig = 30000;
        public const Int32 CommTimeoutChange2FixedConfig = 10000;
        /// <summary>
        /// Time in seconds after a local broadcast is performed
        /// </summary>
        public const Int32 LocalScanInterval = 10;
        /// <summary>
        /// Time in seconds after a broadcast request is performed
        /// </summary>
        public const Int32 RemoteScanInterval = 10;
        /// <summary>
        /// Time in seconds between each fetch request. Used for the presence check as well.
        /// </summary>
        public const Int32 DevicePollInterval = 10;
        /// <summary>
        /// Time in seconds between each DataExchange request to refresh Location indication.
        /// </summary>
        public const Int32 LocateRefreshInterval = 5;
        /// <summary>
        /// Time in seconds before the device is checked - after an ARP response detected the device (start interval).
        /// </summary>
        public const Int32 UnicastCheckIntervalStart = 5;
        /// <summary>
        /// Time in seconds before the device is checked - after an ARP response detected the device (bearable network load interval).
        /// </summary>
        public const Int32 UnicastCheckIntervalMax = 60;

        /// <summary>
        /// Time in seconds after executing reset the device polling is started, if Device not startet communication in this time
        /// </summary>
        public const Int32 ResetRebotWaitPollStartSec  = 10;

        /// <summary>
        /// Time in seconds between unicast to recognize device's reboot after reset command
        /// </summary>
        public const Int32 ResetRebotWaitUpUnicastSec  = 5;

        /// <summary>
        /// Time in seconds after failing to recognize devices reboot after reset command
        /// </summary>
        public const Int32 ResetRebotWaitUpTimeoutSec  = 60;

        /// <summary>
        /// Time in seconds after starting the device's setConfig function the device has to rebot
        /// </summary>
        public const Int32 SetConfigWaitPollStartSec   = 5;

        /// <summary>
        /// Time in seconds between unicast to recognize device's reboot after setConfig command
        /// </summary>
        public const Int32 SetConfigWaitUpUnicastSec   = 5;

        /// <summary>
        /// Time in seconds after starting the device's setConfig function the device has to rebot
        /// </summary>
        public const Int32 SetConfigWaitUpTimeoutSec  = 30;

        /// <summary>
        /// Zero retries means a quick scan sends one request and waits DefaultQuickScanTimeoutMs,
        /// 500 ms, for a reply.
        /// </summary>
        public const UInt32 DefaultQuickScanRetries = 0;
        public const UInt32 DefaultQuickScanTimeoutMs = 500;
    }

    /// <summary>
    /// Helper class to avoid magic strings
    /// </summary>
    public static class DgwPfdcpKeys
    {
        /// <summary>
        /// Lock Information of the diagnostic gateway
        /// </summary>
        public const string LockedBy = "DgwLockedBy";
    }

    /// <summary>
    /// Error codes returned by all PFDCP related functions
    /// </summary>
    internal enum ErrorCode
    {
        /// <summary>No error</summary>
        None = 0x00000000,
        /// <summary>An internal error occurred</summary>
        InternalError = 0x00010000,
        /// <summary>No proxy available</summary>
        NoProxySession = 0x00010001,
        /// <summary>An PFDCP error occurred</summary>
        PfdcpError = 0x00020000,
        /// <summary>No answer to PFDCP frame sent</summary>
        PfdcpNoAnswer = 0x00020001,
        /// <summary>PFDCP response with error code received</summary>
        PfdcpResponseWithErrorCode = 0x00020002,
        /// <summary>Application requested error</summary>
        ApplicationError = 0x00040000,
        /// <summary>Operation was cancelled by application</summary>
        Canceled = 0x00040001,
        /// <summary>Application specific error start</summary>
        UserDefinedError = 0x00080000
    }

    /// <summary>
    /// Enables linked access to the diagnostic gateway core data and the additional data provided by the add ins
    /// </summary>
    internal interface IPfdcpCustomValuesAddin
    {
        /// <summary>
        /// Requests the add in to initialize itself
        /// </summary>
        /// <param name="device">Owner of this add on data</param>
        void Initialize(PfdcpDevice device);
        /// <summary>
        /// Informs an active add in to add it's tasks to the static read task
        /// </summary>
        /// <param name="stage">CurrentStage of the requestor starting at 0</param>
        /// <param name="readStaticTask">The task making the request</param>
        void ConfigureReadStaticTask(int stage, PfdcpDevice.CommTaskReadOptimizedStatic readStaticTask);
        /// <summary>
        /// Informs an active add in to add it's tasks to the dynamic read task
        /// </summary>
        /// <param name="readDynamicTask">The task making the request</param>
        void ConfigureReadDynamicTask(PfdcpDevice.CommTaskReadOptimizedDynamic readDynamicTask);
        /// <summary>
        /// Informs an add on that static variable list is available
        /// </summary>
        /// <param name="deviceData">The static variable list received by the requestor</param>
        void ProcessStaticVariables(PfdcpVariableList deviceData);
        /// <summary>
        /// Informs an add on that dynamic variable list is available
        /// </summary>
        /// <param name="deviceData">The dynamic variable list received by the requestor</param>
        /// <param name="dataChanged">Set to true if data changed since last call</param>
        void ProcessDynamicVariables(PfdcpVariableList deviceData, out Boolean dataChanged);
    }

    /// <summary>
    /// Specifies how to communicate with a device
    /// </summary>
    internal enum PfdcpCommunicationMode
    {
        /// <summary>
        /// Not specialized at all (usually broadcast is used)
        /// </summary>
        Default = 0,
        /// <summary>
        /// Enforces only local network broadcasts
        /// </summary>
        BroadcastOnly = 1
    }

    /// <summary>
    /// Internal interface, which allows a task delivered by the device task manager to be cancelled
    /// </summary>
    internal interface ICommTask
    {
        /// <summary>
        /// Getter for the owning object of this toask
        /// </summary>
        object Owner
        {
            get;
        }
        /// <summary>
        /// Getter for cancellation state of this task
        /// </summary>
        Boolean Canceled
        {
            get;
        }
        /// <summary>
        /// Sleep helper that allows sleep to be cancelled
        /// </summary>
        /// <param name="sleepTime">Time the sleep shall take</param>
        /// <returns>false: sleep was cancelled</returns>
        Boolean Sleep(TimeSpan sleepTime);
        /// <summary>
        /// Wait for a specified wait handle to be signaled or sleep cancellation to be canceled
        /// </summary>
        /// <param name="waitHandle">WaitHandle  to wait for</param>
        /// <returns>false: sleep was cancelled</returns>
        Boolean WaitForHandle(System.Threading.WaitHandle waitHandle);
    }
    #endregion
}
