using System;
using LORVINOR.FT.Net;


namespace PfdctCore
{
  #region poco classes

  /// <summary>
  /// Base class for concrete device IP configurations.
  /// </summary>
  public abstract class PfdctIpConfiguration : IPfdctIpConfiguration
  {
    /// <summary>
    /// Checks if any of the given ip configuration's properties can be changed.
    /// </summary>
    /// <param name="ipConfiguration">Ip configuration to be checked</param>
    /// <returns><c>True</c> if at least one property of the ip configuration is writeable</returns>
    public static bool HasEditableProperties(IPfdctIpConfiguration ipConfiguration)
    {
      // A configuration counts as editable if manual IP setup is supported, or if DHCP or ACD is
      // both supported and writable. Support alone is not enough for DHCP and ACD, but
      // ManualIpConfigSupported is enough by itself. The getter is read again for each test, so a
      // derived class whose getter changes value between reads could produce a mixed result.
      return ((((ipConfiguration.IpConfigCapabilities & PfdctIpConfigCapabilities.ManualIpConfigSupported) != 0) ||
                 ((ipConfiguration.IpConfigCapabilities & PfdctIpConfigCapabilities.DhcpSupported) != 0 && (ipConfiguration.IpConfigCapabilities & PfdctIpConfigCapabilities.DhcpWritable) != 0) ||
                 ((ipConfiguration.IpConfigCapabilities & PfdctIpConfigCapabilities.AcdSupported) != 0 && (ipConfiguration.IpConfigCapabilities & PfdctIpConfigCapabilities.AcdWritable) != 0)));
    }


    /// <summary>
    /// Gets the ip configuration's capabilities.
    /// </summary>
    public PfdctIpConfigCapabilities IpConfigCapabilities
    {
      get { return ipConfigCapabilities; }
    }

    /// <summary>
    /// Gets the addresses' source currently active.
    /// <remarks>Any combination of DHCP, ACD and static addresses can be active at the same time.</remarks>
    /// </summary>
    public PfdctIpAddressSource AddressSource
    {
      // This is a single value of PfdctIpAddressSource, and it can carry a combination of sources
      // at once. Test for a given source with a bitwise mask, not with equality.
      get { return addressSource; }
    }


    /// <summary>
    /// Gets the current Dhcp flag.
    /// </summary>
    public bool Dhcp
    {
      // Dhcp is the configured flag and DhcpAct the one now in effect; they can differ until the
      // device applies the change. CreateDiffData compares requests against Dhcp, not DhcpAct.
      get { return dhcp; }
    }

    /// <summary>
    /// Gets the currently active Dhcp flag.
    /// </summary>
    public bool DhcpAct
    {
      get { return dhcpAct; }
    }


    /// <summary>
    /// Gets the IP address.
    /// <remarks>The result is undefined if the IP configuration capabilities's <see cref="PfdctIpConfigCapabilities.ManualIpConfigSupported"/> flag is <c>false</c>.</remarks>
    /// </summary>
    public IPAddress Address
    {
      // CreateDiffData compares a requested address against this configured value, not against
      // AddressAct.
      get { return address; }
    }

    /// <summary>
    /// Gets the currently active IP address.
    /// <remarks>The result is undefined if the IP configuration capabilities's <see cref="PfdctIpConfigCapabilities.ManualIpConfigSupported"/> flag is <c>false</c>.</remarks>
    /// </summary>
    public IPAddress AddressAct
    {
      get { return addressAct; }
    }


    /// <summary>
    /// Gets the subnet mask.
    /// <remarks>The result is undefined if the IP configuration capabilities's <see cref="PfdctIpConfigCapabilities.ManualIpConfigSupported"/> flag is <c>false</c>.</remarks>
    /// </summary>
    public IPAddress SubnetMask
    {
      get { return subnetMask; }
    }

    /// <summary>
    /// Gets the currently active subnet mask.
    /// <remarks>The result is undefined if the IP configuration capabilities's <see cref="PfdctIpConfigCapabilities.ManualIpConfigSupported"/> flag is <c>false</c>.</remarks>
    /// </summary>
    public IPAddress SubnetMaskAct
    {
      get { return subnetMaskAct; }
    }


    /// <summary>
    /// Gets the default gateway.
    /// <remarks>The result is undefined if the IP configuration capabilities's <see cref="PfdctIpConfigCapabilities.ManualIpConfigSupported"/> flag is <c>false</c>.</remarks>
    /// </summary>
    public IPAddress DefaultGateway
    {
      get { return defaultGateway; }
    }

    /// <summary>
    /// Gets the currently active default gateway.
    /// <remarks>The result is undefined if the IP configuration capabilities's <see cref="PfdctIpConfigCapabilities.ManualIpConfigSupported"/> flag is <c>false</c>.</remarks>
    /// </summary>
    public IPAddress DefaultGatewayAct
    {
      get { return defaultGatewayAct; }
    }


    /// <summary>
    /// Gets the ACD flag.
    /// </summary>
    public bool AcdEnabled
    {
      get { return acdEnabled; }
    }

    /// <summary>
    /// Gets the ACD state.
    /// </summary>
    public PfdctAcdState AcdState
    {
      get { return acdState; }
    }


    /// <summary>
    /// Gets the most recently detected IP address conflict.
    /// </summary>
    public IPAddress AcdLastConflict
    {
      // This starts as EmptyIPv4Address, so a device that never reports a conflict leaves that
      // value here rather than null.
      get { return acdLastConflict; }
    }


    /// <summary>
    /// Capabilities of the ip configuration.
    /// </summary>
    protected PfdctIpConfigCapabilities ipConfigCapabilities;


    /// <summary>
    /// Addresses' source currently active.
    /// </summary>
    protected PfdctIpAddressSource addressSource;


    /// <summary>
    /// Dhcp flag.
    /// </summary>
    protected bool dhcp;

    /// <summary>
    /// Currently active Dhcp flag.
    /// </summary>
    protected bool dhcpAct;


    /// <summary>
    /// IP address.
    /// </summary>
    protected IPAddress address = IPAddress.EmptyIPv4Address;

    /// <summary>
    /// Currently active IP address.
    /// </summary>
    protected IPAddress addressAct = IPAddress.EmptyIPv4Address;


    /// <summary>
    /// Subnet mask.
    /// </summary>
    protected IPAddress subnetMask = IPAddress.EmptyIPv4Address;

    /// <summary>
    /// Currently active subnet mask.
    /// </summary>
    protected IPAddress subnetMaskAct = IPAddress.EmptyIPv4Address;


    /// <summary>
    /// Default gateway.
    /// </summary>
    protected IPAddress defaultGateway = IPAddress.EmptyIPv4Address;

    /// <summary>
    /// Currently active default gateway.
    /// </summary>
    protected IPAddress defaultGatewayAct = IPAddress.EmptyIPv4Address;


    /// <summary>
    /// ACD flag.
    /// </summary>
    protected bool acdEnabled;

    /// <summary>
    /// ACD state.
    /// </summary>
    protected PfdctAcdState acdState;

    /// <summary>
    /// Most recently detected IP address conflict.
    /// </summary>
    protected IPAddress acdLastConflict = IPAddress.EmptyIPv4Address;


    /// <summary>
    /// The type is abstract and only derived classes fill in the protected fields; this constructor
    /// leaves the defaults given at their declarations.
    /// </summary>
    protected PfdctIpConfiguration()
    {
    }
  }

  /// <summary>
  /// Base class for concrete device Ethernet interfaces.
  /// </summary>
  public abstract class PfdctEthernetInterface : IPfdctEthernetInterface
  {
    /// <summary>
    /// Checks if any of the given interface's properties can be changed.
    /// </summary>
    /// <param name="ethernetInterface">Interface to be checked</param>
    /// <returns><c>True</c> if at least one property of the ethernet interface is writeable</returns>
    public static bool HasEditableProperties(IPfdctEthernetInterface ethernetInterface)
    {
      // This uses the same pattern as the IP check: the ability to turn the interface off is
      // enough by itself, but Ethernet parameters and autonegotiation must be both supported and
      // writable. If no interface-level property qualifies, the IP configurations decide the
      // result.
      if ((((ethernetInterface.EthernetCapabilities & PfdctEthernetCapabilities.InterfaceCanBeTurnedOff) != 0) ||
                 ((ethernetInterface.EthernetCapabilities & PfdctEthernetCapabilities.EthernetParamsSupported) != 0 && (ethernetInterface.EthernetCapabilities & PfdctEthernetCapabilities.EthernetParamsWriteable) != 0) ||
                 ((ethernetInterface.EthernetCapabilities & PfdctEthernetCapabilities.AutoNegotiationSupported) != 0 && (ethernetInterface.EthernetCapabilities & PfdctEthernetCapabilities.AutoNegotiationWritable) != 0)))
        return true;
      // An empty array gives false here. A null array throws, and so do null entries, because
      // HasEditableProperties dereferences its argument.
      foreach (IPfdctIpConfiguration ipConfiguration in ethernetInterface.IpConfigurations)
      {
        if (PfdctIpConfiguration.HasEditableProperties(ipConfiguration))
          return true;
      }
      return false;
    }


    /// <summary>
    /// Gets the interface's capabilities.
    /// </summary>
    public PfdctEthernetCapabilities EthernetCapabilities
    {
      get { return ethernetCapabilities; }
    }


    /// <summary>
    /// Gets the flag of the interface's administratively switched on state.
    /// <remarks>The ETHERNET_CAP_HDW_LIMIT flag in <see cref="EthernetCapabilities"/> indicates that the interface
    /// hardware does not allow to switch it off completely. In this case a value of <c>False</c> means that the interface is
    /// switched to its minimum power state.</remarks>
    /// </summary>
    public bool InterfaceUp
    {
      // Per the remarks, when the hardware limit flag is set, false means minimum power rather
      // than fully off.
      get { return interfaceUp; }
    }

    /// <summary>
    /// Gets the link's up/down state.
    /// </summary>
    public bool? LinkUp
    {
      // The type is nullable so that an unknown link state can be reported. The default is false,
      // not null, so unknown has to be set by a derived class.
      get { return linkUp; }
    }


    /// <summary>
    /// Gets the interface's description.
    /// </summary>
    public string Description
    {
      get { return description; }
    }

    /// <summary>
    /// Gets the interface's MAC address.
    /// </summary>
    public MacAddress MacAddress
    {
      get { return macAddress; }
    }


    /// <summary>
    /// Gets the speed (in Mbit/s).
    /// <remarks>If the interface supports autonegotiation and autonegotiation is active, the result is undefined.</remarks>
    /// </summary>
    public uint Speed
    {
      // This is the configured speed; CreateDiffData compares requests against it. Per the
      // remarks, it is meaningless while autonegotiation is active.
      get { return speed; }
    }

    /// <summary>
    /// Gets the currently active speed (in Mbit/s).
    /// <remarks>If <see cref="AutoNegState"/> is <see cref="PfdctAutoNegState.Complete"/>, the negotiated speed is returned.</remarks>
    /// </summary>
    public uint SpeedAct
    {
      get { return speedAct; }
    }


    /// <summary>
    /// Gets the speeds (in Mbit/s) supported by the interface.
    /// </summary>
    public uint[] SpeedsSupported
    {
      get { return speedsSupported; }
    }


    /// <summary>
    /// Gets the binary flag of the duplex mode supported.
    /// </summary>
    public bool FullDuplex
    {
      get { return fullDuplex; }
    }

    /// <summary>
    /// Gets the binary flag of the currently active duplex mode.
    /// <remarks>If <see cref="AutoNegState"/> is <see cref="PfdctAutoNegState.Complete"/>, the negotiated value is returned.</remarks>
    /// </summary>
    public bool FullDuplexAct
    {
      get { return fullDuplexAct; }
    }


    /// <summary>
    /// Gets the binary flag of the flag of autonegotiation being enabled or not.
    /// </summary>
    public bool AutoNegEnabled
    {
      get { return autoNegEnabled; }
    }

    /// <summary>
    /// Gets the autonegotiation's state.
    /// </summary>
    public PfdctAutoNegState AutoNegState
    {
      get { return autoNegState; }
    }


    /// <summary>
    /// Gets the interface's ip configurations.
    /// </summary>
    public virtual IPfdctIpConfiguration[] IpConfigurations
    {
      // This is virtual so derived classes can build the array on demand. The default is an empty
      // array, so loops over it do nothing rather than throw.
      get { return ipConfigurations; }
    }


    /// <summary>
    /// Capabilities of the interface.
    /// </summary>
    protected PfdctEthernetCapabilities ethernetCapabilities;


    /// <summary>
    /// Flag of the interface being administratively switched on.
    /// </summary>
    protected bool interfaceUp;


    /// <summary>
    /// Link is up or down.
    /// </summary>
    protected bool? linkUp = false;


    /// <summary>
    /// Interface's description.
    /// </summary>
    protected string description;


    /// <summary>
    /// MAC address.
    /// </summary>
    protected MacAddress macAddress = MacAddress.EmptyMACAddress;

    /// <summary>
    /// Speed (in Mbit/s) supported by the interface.
    /// </summary>
    protected uint speed;

    /// <summary>
    /// Speed (in Mbit/s) currently active.
    /// </summary>
    protected uint speedAct;


    /// <summary>
    /// Speeds (in Mbit/s) supported by the interface.
    /// </summary>
    protected uint[] speedsSupported = new uint[0];


    /// <summary>
    /// Flag of interface supporting fullduplex in the sense of the values of the <see cref="FullDuplex"/> property.
    /// </summary>
    protected bool fullDuplex = false;

    /// <summary>
    /// Flag of the fullduplex currently active.
    /// </summary>
    protected bool fullDuplexAct;


    /// <summary>
    /// Flag of autonegotation currently being active.
    /// </summary>
    protected bool autoNegEnabled = false;

    /// <summary>
    /// Autonegotiation state.
    /// </summary>
    protected PfdctAutoNegState autoNegState;


    /// <summary>
    /// Ip configurations.
    /// </summary>
    protected IPfdctIpConfiguration[] ipConfigurations = new IPfdctIpConfiguration[0];


    protected PfdctEthernetInterface()
    {
    }
  }

  /// <summary>
  /// Base class for concrete device's informations.
  /// </summary>
  public abstract class PfdctData : IPfdctData
  {
    /// <summary>
    /// Checks if any of the given data's properties can be changed.
    /// </summary>
    /// <param name="data">Data to be checked</param>
    /// <returns><c>True</c> if at least one property of the data is writeable</returns>
    public static bool HasEditableProperties(IPfdctData data)
    {
      // The tag check needs only TagWritable, but DNS and hostname must be both supported and
      // writable. Any editable interface also makes the whole device editable.
      if ((data.GenericCapabilities & PfdctGenericCapabilities.TagWritable) != 0 ||
           ((data.IpCapabilities & PfdctIpCapabilities.DnsSupported) != 0 && (data.IpCapabilities & PfdctIpCapabilities.DnsWritable) != 0) ||
           ((data.IpCapabilities & PfdctIpCapabilities.HostnameSupported) != 0 && (data.IpCapabilities & PfdctIpCapabilities.HostnameWritable) != 0))
        return true;
      // A property override in a derived class can return null here; that throws.
      foreach (IPfdctEthernetInterface ethernetInterface in data.EthernetInterfaces)
      {
        if (PfdctEthernetInterface.HasEditableProperties(ethernetInterface))
          return true;
      }

      return false;
    }


    /// <summary>
    /// Gets the device's generic capabilities.
    /// </summary>
    public PfdctGenericCapabilities GenericCapabilities
    {
      get { return genericCapabilities; }
    }


    /// <summary>
    /// Gets the flag of a device whose configuration is to be affected asynchronously.
    /// </summary>
    public bool ConfigChangePending
    {
      get { return configChangePending; }
    }


    /// <summary>
    /// Name of the manufacturer.
    /// </summary>
    public string Manufacturer
    {
      get { return manufacturer; }
    }

    /// <summary>
    /// Product type.
    /// </summary>
    public string ProductType
    {
      get { return productType; }
    }

    /// <summary>
    /// Software number.
    /// </summary>
    public string ProductSoftwareNo
    {
      get { return productSoftwareNo; }
    }

    /// <summary>
    /// Software revision.
    /// </summary>
    public string SoftwareRevision
    {
      get { return softwareRevision; }
    }

    /// <summary>
    /// Serial number.
    /// </summary>
    public string SerialNo
    {
      get { return serialNo; }
    }


    /// <summary>
    /// Gets the free form tag of the device specified by the operator.
    /// </summary>
    public string Tag
    {
      get { return tag; }
    }


    /// <summary>
    /// Ethernet interfaces.
    /// </summary>
    public virtual IPfdctEthernetInterface[] EthernetInterfaces
    {
      get { return ethernetInterfaces; }
    }


    /// <summary>
    /// Gets the device's IP capabilities.
    /// </summary>
    public PfdctIpCapabilities IpCapabilities
    {
      get { return ipCapabilities; }
    }

    /// <summary>
    /// Gets the first DNS server.
    /// </summary>
    public IPAddress NameServer1
    {
      get { return nameServer1; }
    }

    /// <summary>
    /// Gets the currently active first DNS server.
    /// </summary>
    public IPAddress NameServer1Act
    {
      get { return nameServer1Act; }
    }

    /// <summary>
    /// Gets the second DNS server.
    /// </summary>
    public IPAddress NameServer2
    {
      get { return nameServer2; }
    }

    /// <summary>
    /// Gets the currently active second DNS server.
    /// </summary>
    public IPAddress NameServer2Act
    {
      get { return nameServer2Act; }
    }

    /// <summary>
    /// Gets the default domain.
    /// </summary>
    public string DefaultDomain
    {
      get { return defaultDomain; }
    }

    /// <summary>
    /// Gets the currently active default domain.
    /// </summary>
    public string DefaultDomainAct
    {
      get { return defaultDomainAct; }
    }

    /// <summary>
    /// Gets the hostname.
    /// </summary>
    public string Hostname
    {
      get { return hostname; }
    }

    /// <summary>
    /// Gets the currently active hostname.
    /// </summary>
    public string HostnameAct
    {
      get { return hostnameAct; }
    }


    /// <summary>
    /// Gets the firmware update capabilities supported by the device.
    /// </summary>
    public PfdctFirmwareUpdateCapabilities FirmwareUpdateCapabilities
    {
      get { return firmwareUpdateCapabilities; }
    }

    /// <summary>
    /// Gets the Url of a device's firmware update web interface.
    /// </summary>
    public string FwUpdateWebInterfaceUrl
    {
      get { return fwUpdateWebInterfaceUrl; }
    }


    /// <summary>
    /// Gets the device's log capabilities.
    /// </summary>
    public PfdctLogCapabilities LogCapabilities
    {
      get { return logCapabilities; }
    }

    /// <summary>
    /// Gets the number of log files.
    /// </summary>
    public uint LogCount
    {
      get { return logCount; }
    }

    /// <summary>
    /// Gets the list of log file names.
    /// </summary>
    public string[] LogNames
    {
      get { return logNames; }
    }


    /// <summary>
    /// Gets the list of custom values.
    /// </summary>
    public virtual CustomValuesCollection CustomValues
    {
      // The base class always returns null. Callers must check for null before using the
      // CustomValues property, unless a derived class overrides it.
      get { return null; }
    }


    /// <summary>
    /// Capabilities of the device.
    /// </summary>
    protected PfdctGenericCapabilities genericCapabilities;


    /// <summary>
    /// Device whose configuration is to be affected asynchronously.
    /// </summary>
    protected bool configChangePending;


    /// <summary>
    /// Manufacturer's name.
    /// </summary>
    protected string manufacturer;

    /// <summary>
    /// Product type.
    /// </summary>
    protected string productType;

    /// <summary>
    /// Product software number.
    /// </summary>
    protected string productSoftwareNo;

    /// <summary>
    /// Software revision.
    /// </summary>
    protected string softwareRevision;

    /// <summary>
    /// Serial number.
    /// </summary>
    protected string serialNo;

    /// <summary>
    /// Device's tag.
    /// </summary>
    protected string tag;

    /// <summary>
    /// List of ethernet interfaces.
    /// </summary>
    protected IPfdctEthernetInterface[] ethernetInterfaces = new IPfdctEthernetInterface[0];


    /// <summary>
    /// IP capabilities of the device.
    /// </summary>
    protected PfdctIpCapabilities ipCapabilities;

    /// <summary>
    /// First DNS server.
    /// </summary>
    protected IPAddress nameServer1 = IPAddress.EmptyIPv4Address;

    /// <summary>
    /// First currently active DNS server.
    /// </summary>
    protected IPAddress nameServer1Act = IPAddress.EmptyIPv4Address;

    /// <summary>
    /// Second DNS server.
    /// </summary>
    protected IPAddress nameServer2 = IPAddress.EmptyIPv4Address;

    /// <summary>
    /// Second currently active DNS server.
    /// </summary>
    protected IPAddress nameServer2Act = IPAddress.EmptyIPv4Address;

    /// <summary>
    /// Default domain.
    /// </summary>
    protected string defaultDomain;

    /// <summary>
    /// Currently active default domain.
    /// </summary>
    protected string defaultDomainAct;

    /// <summary>
    /// Device's hostname.
    /// </summary>
    protected string hostname;

    /// <summary>
    /// Device's currently active hostname.
    /// </summary>
    protected string hostnameAct;


    /// <summary>
    /// Firmware update capabilities of the device.
    /// </summary>
    protected PfdctFirmwareUpdateCapabilities firmwareUpdateCapabilities;

    /// <summary>
    /// URL of a device's firmware update web interface.
    /// </summary>
    protected string fwUpdateWebInterfaceUrl;


    /// <summary>
    /// Log capabilities.
    /// </summary>
    protected PfdctLogCapabilities logCapabilities;

    /// <summary>
    /// Log count.
    /// </summary>
    protected uint logCount;

    /// <summary>
    /// Log names.
    /// </summary>
    protected string[] logNames = new string[0];


    /// <summary>
    /// This does nothing; derived classes populate the protected fields after construction.
    /// </summary>
    protected PfdctData()
    {
    }
  }


  /// <summary>
  /// Event arguments for PFDCT events.
  /// </summary>
  public class PfdctDeviceEventArgs : EventArgs
  {
    /// <summary>
    /// The object whose editor sent this event.
    /// </summary>
    private IPfdctDevice pfdctDevice;

    /// <summary>
    /// The object whose editor sent this event.
    /// </summary>
    public IPfdctDevice PfdctDevice
    {
      get { return pfdctDevice; }
    }

    /// <summary>
    /// The device is stored as given, with no null check.
    /// </summary>
    public PfdctDeviceEventArgs(IPfdctDevice pfdctDevice)
    {
      this.pfdctDevice = pfdctDevice;
    }
  }
  #endregion

}
