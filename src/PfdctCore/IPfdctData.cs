/*
 * Read-only snapshot of a device's data: identity strings, Ethernet interfaces, name server,
 * domain and host settings, firmware update details, log names and custom values. Capability flag
 * properties sit beside the groups they describe. Name server, domain and hostname settings each
 * come paired with an Act-suffixed counterpart of the same type.
 */
using LORVINOR.FT.Net;


namespace PfdctCore {
    public interface IPfdctData
    {
        PfdctGenericCapabilities GenericCapabilities { get; }

        bool ConfigChangePending { get; }


        string Manufacturer { get; }
        string ProductType { get; }
        string ProductSoftwareNo { get; }
        string SoftwareRevision { get; }
        string SerialNo { get; }
        string Tag { get; }


        IPfdctEthernetInterface[] EthernetInterfaces { get; }


        PfdctIpCapabilities IpCapabilities { get; }

        IPAddress NameServer1 { get; }
        IPAddress NameServer1Act { get; }
        IPAddress NameServer2 { get; }
        IPAddress NameServer2Act { get; }

        string DefaultDomain { get; }
        string DefaultDomainAct { get; }
        string Hostname { get; }
        string HostnameAct { get; }


        PfdctFirmwareUpdateCapabilities FirmwareUpdateCapabilities { get; }
        string FwUpdateWebInterfaceUrl { get; }


        PfdctLogCapabilities LogCapabilities { get; }

        uint LogCount { get; }
        string[] LogNames { get; }


        CustomValuesCollection CustomValues { get; }

    }

}
