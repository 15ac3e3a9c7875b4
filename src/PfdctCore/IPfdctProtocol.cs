/*
 * Contract for a discovery protocol. Start takes a synchronizing object and a
 * NetworkInterfaceManager. Devices are reported through DeviceFound and DeviceLost and listed by
 * GetDeviceList. Discover probes one address, and its PfdctDiscoverResult arrives through a
 * callback. ShutDown is paired with a ShutDownCompleted event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LORVINOR.FT.Net;
using LORVINOR.FT.Net.NetworkInterfaceManager;


namespace PfdctCore {

    public interface IPfdctProtocol
    {
        string ProtocolName { get; }
        string ProtocolNameShort { get; }

        PfdctProtocolOptions Options { get; set; }


        void Start(ISynchronizeInvoke invokeRoot, NetworkInterfaceManager networkInterfaceManager);
        bool Discover(IPAddress address, PfdctDiscoverCompletedCallback discoverCompletedCallback);
        bool IsKnown(IPAddress address);


        IList<IPfdctDevice> GetDeviceList();


        void ShutDown();


        event PfdctDeviceEventHandler DeviceFound;
        event PfdctDeviceEventHandler DeviceLost;
        event EventHandler ScanCompleted;
        event EventHandler ShutDownCompleted;
    }

    /// <summary>
    /// Option bits that combine: None (0) clears them all, and ShowConfiguredDevicesOnly |
    /// CacheRejectedDevices is 0x05.
    /// </summary>
    [Flags]
    public enum PfdctProtocolOptions
    {
        None = 0,

        ShowConfiguredDevicesOnly = 0x01,
        ShowIdentifiedDevicesOnly = 0x02,

        /// <summary>
        /// Devices refused at identification are remembered and not offered again.
        /// </summary>
        CacheRejectedDevices = 0x04,
    }

    /// <summary>
    /// Discovery outcomes with fixed values, where only Success (0) is not a failure.
    /// </summary>
    public enum PfdctDiscoverResult
    {
        Success=0,
        DeviceIdentFailed=1,
        FailedProtocolNotSupported=2,
        FailedNoDevice=3
    }
    
    public delegate void PfdctDeviceEventHandler(object sender, PfdctDeviceEventArgs e);

    public delegate void PfdctDiscoverCompletedCallback(IPfdctProtocol sender, PfdctDiscoverResult result);

}
