using System;
using System.Collections.Generic;
using LORVINOR.FT.Net;

namespace PfdctCore
{
  #region public classes

  /// <summary>
  /// Configuration ip configuration.
  /// </summary>
  public class PfdctConfigIpConfiguration : ICloneable
  {
    /// <summary>
    /// Flag specifying whether to enable or disable DHCP.
    /// </summary>
    public bool Dhcp = false;


    /// <summary>
    /// Flag specifying whether to enable or disable ACD.
    /// </summary>
    public bool AcdEnabled = false;


    /// <summary>
    /// Ip configuration applicable.
    /// </summary>
    public bool IpConfigurationApplicable = false;


    /// <summary>
    /// DHCP applicable.
    /// </summary>
    public bool DhcpApplicable = false;

    /// <summary>
    /// Address applicable.
    /// </summary>
    public bool AddressApplicable = false;

    /// <summary>
    /// Subnet mask applicable.
    /// </summary>
    public bool SubnetMaskApplicable = false;

    /// <summary>
    /// Default gateway applicable.
    /// </summary>
    public bool DefaultGatewayApplicable = false;

    /// <summary>
    /// ACD applicable.
    /// </summary>
    public bool AcdEnabledApplicable = false;


    /// <summary>
    /// IP Address to use for static IP addressing.
    /// </summary>
    public IPAddress Address = IPAddress.EmptyIPv4Address;

    /// <summary>
    /// IP subnet mask to use for static IP addressing.
    /// </summary>
    public IPAddress SubnetMask = IPAddress.EmptyIPv4Address;

    /// <summary>
    /// IP default gateway to use for static IP addressing.
    /// </summary>
    public IPAddress DefaultGateway = IPAddress.EmptyIPv4Address;


    /// <summary>
    /// Every Applicable flag starts as false, so a new instance requests no changes until a caller
    /// sets both the value and its flag.
    /// </summary>
    public PfdctConfigIpConfiguration()
    {
    }


    /// <summary>
    /// Creates a copy of this instance with the same values (but only the references are copied).
    /// </summary>
    /// <returns>Copy of this instance</returns>
    public object Clone()
    {
      // This is a shallow copy. It holds only value types and IPAddress references, so the clone
      // shares its address objects with the source.
      return MemberwiseClone();
    }
  }

  /// <summary>
  /// Configuration ethernet interface.
  /// </summary>
  public class PfdctConfigEthernetInterface : ICloneable
  {
    /// <summary>
    /// Interface applicable.
    /// </summary>
    public bool InterfaceApplicable = false;

    /// <summary>
    /// Iface Up applicable.
    /// </summary>
    public bool IfUpApplicable = false;

    /// <summary>
    /// Speed applicable.
    /// </summary>
    public bool SpeedApplicable = false;

    /// <summary>
    /// Full duplex applicable.
    /// </summary>
    public bool FullDuplexApplicable = false;

    /// <summary>
    /// Auto negotation enabled applicable.
    /// </summary>
    public bool AutoNegEnabledApplicable = false;


    /// <summary>
    /// If set to "true" interface up or "false" interface down (this feature does not fullfill regulations. See ECG for details)
    /// </summary>
    public bool IfUp = false;

    /// <summary>
    /// Binary speed flag. 0 \n
    /// The value 0 indicates low speed (i.e. 10 Base-T). e.g. "10Mbit/s"
    /// </summary>
    /// param_name="speed_bin"
    public uint Speed = 0;

    /// <summary>
    /// Full duplex flag. False \n
    /// Enable/disable full duplex vs. half duplex
    /// </summary>
    /// param_name="full_duplex"
    public bool FullDuplex = false;

    /// <summary>
    /// Autonegotiation flag. False \n
    /// Enable/disable autonegotiation
    /// </summary>
    /// param_name="autoneg_en"
    public bool AutoNegEnabled = false;


    /// <summary>
    /// The ip configurations of this interface.
    /// </summary>
    public PfdctConfigIpConfiguration[] IpConfigurations = new PfdctConfigIpConfiguration[0];


    public PfdctConfigEthernetInterface()
    {
    }


    /// <summary>
    /// This is a deep copy one level down: the IP configuration array and each element are
    /// recreated, so editing the clone's flags leaves the source unchanged. A null array or a null
    /// element throws here.
    /// </summary>
    public object Clone()
    {
      PfdctConfigEthernetInterface clone = (PfdctConfigEthernetInterface)MemberwiseClone();
      clone.IpConfigurations = new PfdctConfigIpConfiguration[IpConfigurations.Length];
      for (int i = 0; i < IpConfigurations.Length; i++)
        clone.IpConfigurations[i] = (PfdctConfigIpConfiguration)IpConfigurations[i].Clone();
      return clone;
    }
  }

  /// <summary>
  /// Configuration overall data.
  /// </summary>
  public class PfdctConfigData : ICloneable
  {
    /// <summary>
    /// Tag applicable.
    /// </summary>
    public bool TagApplicable = false;

    /// <summary>
    /// DNS1 applicable.
    /// </summary>
    public bool NameServer1Applicable = false;

    /// <summary>
    /// DNS2 applicable.
    /// </summary>
    public bool NameServer2Applicable = false;

    /// <summary>
    /// Default Domain applicable.
    /// </summary>
    public bool DefaultDomainApplicable = false;

    /// <summary>
    /// Hostname applicable.
    /// </summary>
    public bool HostnameApplicable = false;


    /// <summary>
    /// Specifies a device's "tag". The value of this parameter is a "free form" text string up to 255 char long.
    /// </summary>
    public string Tag = null;

    /// <summary>
    /// List of the ethernet interfaces of the device
    /// </summary>
    public PfdctConfigEthernetInterface[] EthernetInterfaces = new PfdctConfigEthernetInterface[0];


    /// <summary>
    /// The IP address of the first DNS server to use when resolving domain names.
    /// </summary>
    public IPAddress NameServer1 = IPAddress.EmptyIPv4Address;

    /// <summary>
    /// The IP address of the second DNS server to use when resolving domain names, if the first DNS server cannot be reached.
    /// </summary>
    public IPAddress NameServer2 = IPAddress.EmptyIPv4Address;

    /// <summary>
    /// The domain name to use when resolving non-fully qualified domain names. If the specified name is invalid and if the first name resolution attmpt fails, a second name resolution attempt will be made with "local".
    /// </summary>
    public string DefaultDomain = null;

    /// <summary>
    /// The local device name. The device will respond to this hostname.
    /// </summary>
    public string Hostname = null;


    public PfdctConfigData()
    {
    }


    /// <summary>
    /// Determines if the instance contains at least one applicable value.
    /// </summary>
    /// <returns><c>True</c> if the instance's ApplicableFlag is <c>true</c>, else <c>false</c>.</returns>
    public bool ContainsApplicableValues()
    {
      // The loops below stop as soon as any flag is found. A parent flag such as
      // InterfaceApplicable counts by itself, even if all its child flags are false.
      bool applicable = (TagApplicable ||
                          NameServer1Applicable ||
                          NameServer2Applicable ||
                          DefaultDomainApplicable ||
                          HostnameApplicable);
      for (int i = 0; !applicable && i < EthernetInterfaces.Length; i++)
      {
        applicable = (EthernetInterfaces[i].InterfaceApplicable ||
                       EthernetInterfaces[i].IfUpApplicable ||
                       EthernetInterfaces[i].FullDuplexApplicable ||
                       EthernetInterfaces[i].SpeedApplicable ||
                       EthernetInterfaces[i].AutoNegEnabledApplicable);
        for (int j = 0; !applicable && j < EthernetInterfaces[i].IpConfigurations.Length; j++)
        {
          applicable = (EthernetInterfaces[i].IpConfigurations[j].IpConfigurationApplicable ||
                         EthernetInterfaces[i].IpConfigurations[j].AcdEnabledApplicable ||
                         EthernetInterfaces[i].IpConfigurations[j].DhcpApplicable ||
                         EthernetInterfaces[i].IpConfigurations[j].AddressApplicable ||
                         EthernetInterfaces[i].IpConfigurations[j].SubnetMaskApplicable ||
                         EthernetInterfaces[i].IpConfigurations[j].DefaultGatewayApplicable);
        }
      }

      return applicable;
    }

    /// <summary>
    /// Determines if the instance contains at least one ethernet interface with applicable values.
    /// </summary>
    /// <returns><c>True</c> if one EthernetInterfaces.ApplicableFlag is <c>true</c>, else <c>false</c>.</returns>
    public bool AnyEthernetInterfaceApplicable()
    {
      // This checks only InterfaceApplicable. After CreateDiffData that flag sums up all interface
      // and IP changes, but before it, child flags set without the parent are not counted.
      for (int i = 0; i < EthernetInterfaces.Length; i++)
      {
        if (EthernetInterfaces[i].InterfaceApplicable) return true;
      }

      return false;
    }


    /// <summary>
    /// Updates ApplicableFlags according to values of a actual devicePfdctData.
    /// </summary>
    /// Only the device data's values indicated as supported by the GenericCapabilities, IpCapabilities,
    /// EthernetCapabilities, and IpConfigurationCapabilities fields are considered while building a new set of ApplicableFlags.
    /// <param name="deviceData">device pfdctData</param>
    public void CreateDiffData(IPfdctData deviceData)
    {
      // Each flag stays set only if it was requested, the device reports the field writable, and
      // the value differs from the device's. So a request equal to the current value is dropped.
      // Strings and IPAddress are compared with != here. For IPAddress this is reference equality
      // unless that type overloads the operator.
      TagApplicable = (TagApplicable && ((deviceData.GenericCapabilities & PfdctGenericCapabilities.TagWritable) != 0) && Tag != deviceData.Tag);
      NameServer1Applicable = (NameServer1Applicable && ((deviceData.IpCapabilities & PfdctIpCapabilities.DnsWritable) != 0) && NameServer1 != deviceData.NameServer1);
      NameServer2Applicable = (NameServer2Applicable && ((deviceData.IpCapabilities & PfdctIpCapabilities.DnsWritable) != 0) && NameServer2 != deviceData.NameServer2);
      DefaultDomainApplicable = (DefaultDomainApplicable && ((deviceData.IpCapabilities & PfdctIpCapabilities.DnsWritable) != 0) && DefaultDomain != deviceData.DefaultDomain);
      HostnameApplicable = (HostnameApplicable && ((deviceData.IpCapabilities & PfdctIpCapabilities.HostnameWritable) != 0) && Hostname != deviceData.Hostname);

      // Config interface i is matched to device interface i by position. If the device has fewer
      // interfaces than the config, this throws IndexOutOfRangeException.
      for (int i = 0; i < EthernetInterfaces.Length; i++)
      {
        // If an interface is not marked applicable, all its child flags are left untouched,
        // including its IP configurations. They are not cleared.
        if (EthernetInterfaces[i].InterfaceApplicable)
        {
          EthernetInterfaces[i].IfUpApplicable = (EthernetInterfaces[i].IfUpApplicable && ((deviceData.EthernetInterfaces[i].EthernetCapabilities & PfdctEthernetCapabilities.InterfaceCanBeTurnedOff) != 0) && EthernetInterfaces[i].IfUp != deviceData.EthernetInterfaces[i].InterfaceUp);

          // AutoNegEnabledApplicable must be settled before the test below, which reads it to work
          // out the autonegotiation state that will result.
          EthernetInterfaces[i].AutoNegEnabledApplicable = (EthernetInterfaces[i].AutoNegEnabledApplicable && ((deviceData.EthernetInterfaces[i].EthernetCapabilities & PfdctEthernetCapabilities.AutoNegotiationWritable) != 0) && EthernetInterfaces[i].AutoNegEnabled != deviceData.EthernetInterfaces[i].AutoNegEnabled);
          // Work out whether autonegotiation will be on after applying: the requested value if a
          // change is applicable, or else the device's current value. If it will be on, and the
          // device does not allow Ethernet parameters while autonegotiating, speed and duplex
          // requests are dropped. For example, with autonegotiation on in the device and no change
          // requested, a request for 100 Mbit/s is discarded.
          if (((deviceData.EthernetInterfaces[i].EthernetCapabilities & PfdctEthernetCapabilities.AutoNegotiationWritable) != 0) &&
                ((deviceData.EthernetInterfaces[i].EthernetCapabilities & PfdctEthernetCapabilities.EthernetParamsWriteableWhileAutoNeg) == 0) &&
                ((!EthernetInterfaces[i].AutoNegEnabledApplicable && deviceData.EthernetInterfaces[i].AutoNegEnabled) ||
                 (EthernetInterfaces[i].AutoNegEnabledApplicable && EthernetInterfaces[i].AutoNegEnabled)))
          {
            // either autoNeg has been and will be off or autoNeg has been or will be on, so speed and fulldup changes are not applicable
            EthernetInterfaces[i].SpeedApplicable = false;
            EthernetInterfaces[i].FullDuplexApplicable = false;
          }
          else
          {
            EthernetInterfaces[i].SpeedApplicable = (EthernetInterfaces[i].SpeedApplicable && ((deviceData.EthernetInterfaces[i].EthernetCapabilities & PfdctEthernetCapabilities.EthernetParamsWriteable) != 0) && EthernetInterfaces[i].Speed != deviceData.EthernetInterfaces[i].Speed);
            EthernetInterfaces[i].FullDuplexApplicable = (EthernetInterfaces[i].FullDuplexApplicable && ((deviceData.EthernetInterfaces[i].EthernetCapabilities & PfdctEthernetCapabilities.EthernetParamsWriteable) != 0) && EthernetInterfaces[i].FullDuplex != deviceData.EthernetInterfaces[i].FullDuplex);
          }
          // The interface flag is rebuilt from its children, so it drops to false if every
          // requested change was filtered out. IP configuration changes below can set it back to
          // true.
          EthernetInterfaces[i].InterfaceApplicable = (EthernetInterfaces[i].IfUpApplicable || EthernetInterfaces[i].AutoNegEnabledApplicable || EthernetInterfaces[i].SpeedApplicable || EthernetInterfaces[i].FullDuplexApplicable);

          // IP configuration j is matched to the device's configuration j by position. A shorter
          // device array throws here.
          for (int j = 0; j < EthernetInterfaces[i].IpConfigurations.Length; j++)
          {
            if (EthernetInterfaces[i].IpConfigurations[j].IpConfigurationApplicable)
            {
              EthernetInterfaces[i].IpConfigurations[j].AcdEnabledApplicable = (EthernetInterfaces[i].IpConfigurations[j].AcdEnabledApplicable && ((deviceData.EthernetInterfaces[i].IpConfigurations[j].IpConfigCapabilities & PfdctIpConfigCapabilities.AcdWritable) != 0) && EthernetInterfaces[i].IpConfigurations[j].AcdEnabled != deviceData.EthernetInterfaces[i].IpConfigurations[j].AcdEnabled);

              EthernetInterfaces[i].IpConfigurations[j].DhcpApplicable = (EthernetInterfaces[i].IpConfigurations[j].DhcpApplicable && ((deviceData.EthernetInterfaces[i].IpConfigurations[j].IpConfigCapabilities & PfdctIpConfigCapabilities.DhcpWritable) != 0) && EthernetInterfaces[i].IpConfigurations[j].Dhcp != deviceData.EthernetInterfaces[i].IpConfigurations[j].Dhcp);
              // This mirrors the autonegotiation rule. If DHCP will be on after applying, and
              // manual values are not writable in auto mode, the address, mask and gateway
              // requests are dropped. Requires DhcpApplicable to be computed on the line above
              // first.
              if (((deviceData.EthernetInterfaces[i].IpConfigurations[j].IpConfigCapabilities & PfdctIpConfigCapabilities.DhcpWritable) != 0) &&
                    ((deviceData.EthernetInterfaces[i].IpConfigurations[j].IpConfigCapabilities & PfdctIpConfigCapabilities.ManualIpConfigWritableInAuto) == 0) &&
                    ((!EthernetInterfaces[i].IpConfigurations[j].DhcpApplicable && deviceData.EthernetInterfaces[i].IpConfigurations[j].Dhcp) ||
                     (EthernetInterfaces[i].IpConfigurations[j].DhcpApplicable && EthernetInterfaces[i].IpConfigurations[j].Dhcp)))
              {
                // either dhcp has been and will be off or dhcp has been or will be on, so address, subnetmask and defaultgateway changes are not applicable
                EthernetInterfaces[i].IpConfigurations[j].AddressApplicable = false;
                EthernetInterfaces[i].IpConfigurations[j].SubnetMaskApplicable = false;
                EthernetInterfaces[i].IpConfigurations[j].DefaultGatewayApplicable = false;
              }
              else
              {
                // Manual fields need only ManualIpConfigSupported, with no separate writable flag,
                // which matches HasEditableProperties.
                EthernetInterfaces[i].IpConfigurations[j].AddressApplicable = (EthernetInterfaces[i].IpConfigurations[j].AddressApplicable && ((deviceData.EthernetInterfaces[i].IpConfigurations[j].IpConfigCapabilities & PfdctIpConfigCapabilities.ManualIpConfigSupported) != 0) && EthernetInterfaces[i].IpConfigurations[j].Address != deviceData.EthernetInterfaces[i].IpConfigurations[j].Address);
                EthernetInterfaces[i].IpConfigurations[j].SubnetMaskApplicable = (EthernetInterfaces[i].IpConfigurations[j].SubnetMaskApplicable && ((deviceData.EthernetInterfaces[i].IpConfigurations[j].IpConfigCapabilities & PfdctIpConfigCapabilities.ManualIpConfigSupported) != 0) && EthernetInterfaces[i].IpConfigurations[j].SubnetMask != deviceData.EthernetInterfaces[i].IpConfigurations[j].SubnetMask);
                EthernetInterfaces[i].IpConfigurations[j].DefaultGatewayApplicable = (EthernetInterfaces[i].IpConfigurations[j].DefaultGatewayApplicable && ((deviceData.EthernetInterfaces[i].IpConfigurations[j].IpConfigCapabilities & PfdctIpConfigCapabilities.ManualIpConfigSupported) != 0) && EthernetInterfaces[i].IpConfigurations[j].DefaultGateway != deviceData.EthernetInterfaces[i].IpConfigurations[j].DefaultGateway);
              }
              EthernetInterfaces[i].IpConfigurations[j].IpConfigurationApplicable = (EthernetInterfaces[i].IpConfigurations[j].AcdEnabledApplicable || EthernetInterfaces[i].IpConfigurations[j].DhcpApplicable || EthernetInterfaces[i].IpConfigurations[j].AddressApplicable || EthernetInterfaces[i].IpConfigurations[j].SubnetMaskApplicable || EthernetInterfaces[i].IpConfigurations[j].DefaultGatewayApplicable);
              // The |= keeps the interface applicable if an earlier IP configuration or an
              // interface-level change already made it so.
              EthernetInterfaces[i].InterfaceApplicable |= EthernetInterfaces[i].IpConfigurations[j].IpConfigurationApplicable;
            }
          }
        }
      }
    }


    /// <summary>
    /// Creates a copy of this instance with the same values (the ethernet interfaces are copied as well).
    /// </summary>
    /// <returns>Copy of this instance</returns>
    public object Clone()
    {
      // Each interface is cloned in depth, and strings are immutable, so only IPAddress references
      // are shared with the source.
      PfdctConfigData clone = (PfdctConfigData)MemberwiseClone();
      clone.EthernetInterfaces = new PfdctConfigEthernetInterface[EthernetInterfaces.Length];
      for (int i = 0; i < EthernetInterfaces.Length; i++)
        clone.EthernetInterfaces[i] = (PfdctConfigEthernetInterface)EthernetInterfaces[i].Clone();
      return clone;
    }
  }
  #endregion
}
