/*
 * Holds device data read over the Pfdcp protocol and mirrors it into the inherited PfdctData
 * fields. Properties ending in an underscore expose the protocol-side values; most of them read
 * and write inherited fields directly. The capability setters keep the raw protocol flags and
 * rebuild the matching Pfdct flag set from them. Assign fills the identification fields and a
 * single Ethernet interface from an identification record. The interface array and custom value
 * list are exposed through overrides of the base properties.
 */
using LORVINOR.FT.Communication.Pfdcp;
using LORVINOR.FT.Net;
using PfdctCore;

namespace SolneBex
{
    internal class PfdcpData : PfdctData
    {
        private PfdcpGenericCapabilities genericCapabilities_;
        public PfdcpGenericCapabilities GenericCapabilities_
        {
            get { return genericCapabilities_; }
            set {
                genericCapabilities_ = value;
                // The translated set is reset to None before bits are copied, so a flag cleared in
                // the new value is also cleared on the Pfdct side instead of lingering from an
                // earlier assignment; protocol bits not tested below are not carried over.
                genericCapabilities = PfdctGenericCapabilities.None;
                if((value & PfdcpGenericCapabilities.FIMRWARE_UPDATE)!=0)
                {
                    genericCapabilities |= PfdctGenericCapabilities.FIMRWARE_UPDATE;
                }
                if ((value & PfdcpGenericCapabilities.LOGFILE_DOWNLOAD) != 0)
                {
                    genericCapabilities |= PfdctGenericCapabilities.LOGFILE_DOWNLOAD;
                }
                if ((value & PfdcpGenericCapabilities.PERSISTENT_LOGIN) != 0)
                {
                    genericCapabilities |= PfdctGenericCapabilities.PERSISTENT_LOGIN;
                }
                if ((value & PfdcpGenericCapabilities.PERSISTENT_LOGIN_WPASSWD) != 0)
                {
                    genericCapabilities |= PfdctGenericCapabilities.PERSISTENT_LOGIN_WPASSWD;
                }
                if ((value & PfdcpGenericCapabilities.RECONNECT_AFTER_CONFIG_CHANGE) != 0)
                {
                    genericCapabilities |= PfdctGenericCapabilities.RECONNECT_AFTER_CONFIG_CHANGE;
                }
                if ((value & PfdcpGenericCapabilities.SERIAL_ONLY) != 0)
                {
                    genericCapabilities |= PfdctGenericCapabilities.SERIAL_ONLY;
                }
                if ((value & PfdcpGenericCapabilities.TAGGING) != 0)
                {
                    // TAGGING is the only generic flag whose Pfdct name differs. For example,
                    // TAGGING | SERIAL_ONLY yields TagWritable | SERIAL_ONLY.
                    genericCapabilities |= PfdctGenericCapabilities.TagWritable;
                }
                if ((value & PfdcpGenericCapabilities.TAGGING_WITHOUT_RESTART) != 0)
                {
                    genericCapabilities |= PfdctGenericCapabilities.TAGGING_WITHOUT_RESTART;
                }
            }
        }

        /// <summary>
        /// Starts as an empty array, so readers get an array rather than null until a setter or
        /// Assign supplies the product groups.
        /// </summary>
        private string[] productGroup = new string[0];
        public string[] ProductGroup_
        {
            get { return productGroup; }
            set { productGroup = value; }
        }

        private string tagRegEx;
        public string TagRegEx_
        {
            get { return tagRegEx; }
            set { tagRegEx = value; }
        }

        /// <summary>
        /// Passes straight through to the inherited configChangePending field, as the other
        /// accessors without a private field of their own do.
        /// </summary>
        public bool ConfigChangePending_
        {
            get { return configChangePending; }
            set { configChangePending = value; }
        }

        public string Manufacturer_
        {
            get { return manufacturer; }
            set { manufacturer = value; }
        }

        public string ProductType_
        {
            get { return productType; }
            set { productType = value; }
        }

        public string ProductSoftwareNo_
        {
            get { return productSoftwareNo; }
            set { productSoftwareNo = value; }
        }

        public string SoftwareRevision_
        {
            get { return softwareRevision; }
            set { softwareRevision = value; }
        }

        public string SerialNo_
        {
            get { return serialNo; }
            set { serialNo = value; }
        }

        public string Tag_
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Starts empty rather than null; Assign replaces it with a one-element array.
        /// </summary>
        private PfdcpEthernetInterface[] ethernetInterfaces_ = new PfdcpEthernetInterface[0];
        public PfdcpEthernetInterface[] EthernetInterfaces_
        {
            get { return ethernetInterfaces_; }
            set { ethernetInterfaces_ = value; }
        }

        public override IPfdctEthernetInterface[] EthernetInterfaces
        {
            // Returns the same array instance as EthernetInterfaces_, typed through the interface,
            // so changes to its elements show through both properties.
            get { return ethernetInterfaces_; }
        }

        private PfdcpIpCapabilities ipCapabilities_;
        public PfdcpIpCapabilities IpCapabilities_
        {
            get { return ipCapabilities_; }
            set {
                ipCapabilities_ = value;
                // Rebuilt from None on every set. HOSTNAME maps to HostnameSupported and
                // NAME_SERVER to DnsSupported, while the other two keep their names. For example,
                // HOSTNAME | NTP_SERVER gives HostnameSupported | NTP_SERVER.
                ipCapabilities = PfdctIpCapabilities.None;
                if ((value & PfdcpIpCapabilities.DEFAULT_IP_DOMAIN) != 0)
                {
                    ipCapabilities |= PfdctIpCapabilities.DEFAULT_IP_DOMAIN;
                }
                if ((value & PfdcpIpCapabilities.HOSTNAME) != 0)
                {
                    ipCapabilities |= PfdctIpCapabilities.HostnameSupported;
                }
                if ((value & PfdcpIpCapabilities.NAME_SERVER) != 0)
                {
                    ipCapabilities |= PfdctIpCapabilities.DnsSupported;
                }
                if ((value & PfdcpIpCapabilities.NTP_SERVER) != 0)
                {
                    ipCapabilities |= PfdctIpCapabilities.NTP_SERVER;
                }
            }
        }
        private string defaultDomainRegex;
        public string DefaultDomainRegex_
        {
            get { return defaultDomainRegex; }
            set { defaultDomainRegex = value; }
        }

        private string hostnameRegex;
        public string HostnameRegex_
        {
            get { return hostnameRegex; }
            set { hostnameRegex = value; }
        }

        /// <summary>
        /// Each name server, the default domain and the hostname come in pairs, and the Act variant
        /// writes its own inherited field, so the two values of a pair are stored independently.
        /// </summary>
        public IPAddress NameServer1_
        {
            get { return nameServer1; }
            set { nameServer1 = value; }
        }

        public IPAddress NameServer1Act_
        {
            get { return nameServer1Act; }
            set { nameServer1Act = value; }
        }

        public IPAddress NameServer2_
        {
            get { return nameServer2; }
            set { nameServer2 = value; }
        }

        public IPAddress NameServer2Act_
        {
            get { return nameServer2Act; }
            set { nameServer2Act = value; }
        }

        public string DefaultDomain_
        {
            get { return defaultDomain; }
            set { defaultDomain = value; }
        }

        public string DefaultDomainAct_
        {
            get { return defaultDomainAct; }
            set { defaultDomainAct = value; }
        }

        public string Hostname_
        {
            get { return hostname; }
            set { hostname = value; }
        }

        public string HostnameAct_
        {
            get { return hostnameAct; }
            set { hostnameAct = value; }
        }

        /// <summary>
        /// Used as the starting set by the FirmwareUpdateCapabilities_ setter, so these flags
        /// appear in the translated set whatever the device reports.
        /// </summary>
        private PfdctFirmwareUpdateCapabilities firmwareUpdateCapabilitiesFixed_;
        public PfdctFirmwareUpdateCapabilities FirmwareUpdateCapabilitiesFixed_
        {
            get { return firmwareUpdateCapabilitiesFixed_; }
            set { firmwareUpdateCapabilitiesFixed_ = value; }
        }

        private PfdcpFirmwareUpdateCapabilities firmwareUpdateCapabilities_;
        public PfdcpFirmwareUpdateCapabilities FirmwareUpdateCapabilities_
        {
            get { return firmwareUpdateCapabilities_; }
            set
            {
                firmwareUpdateCapabilities_ = value;
                // The set starts from the fixed flags rather than None, so
                // FirmwareUpdateCapabilitiesFixed_ must be assigned first. Changing it later has
                // no effect until this setter runs again. For example, fixed PF plus reported TFTP
                // gives PF | File.
                firmwareUpdateCapabilities = firmwareUpdateCapabilitiesFixed_;
                if ((value & PfdcpFirmwareUpdateCapabilities.PF) != 0)
                {
                    firmwareUpdateCapabilities |= PfdctFirmwareUpdateCapabilities.PF;
                }
                if ((value & PfdcpFirmwareUpdateCapabilities.TFTP) != 0)
                {
                    // TFTP appears on the Pfdct side as File.
                    firmwareUpdateCapabilities |= PfdctFirmwareUpdateCapabilities.File;
                }
            }
        }

        private string tftpFilename;
        public string TftpFilename_
        {
            get { return tftpFilename; }
            set { tftpFilename = value; }
        }

        /// <summary>
        /// Stored as given; this class applies no range check.
        /// </summary>
        private uint tftpTimeoutMs;
        public uint TftpTimeoutMs_
        {
            get { return tftpTimeoutMs; }
            set { tftpTimeoutMs = value; }
        }

        public string FwUpdateWebInterfaceUrl_
        {
            get { return fwUpdateWebInterfaceUrl; }
            set { fwUpdateWebInterfaceUrl = value; }
        }

        private string pfImageTargetId;
        public string PfImageTargetId_
        {
            get { return pfImageTargetId; }
            set { pfImageTargetId = value; }
        }

        private PfdcpLogCapabilities logCapabilities_;
        public PfdcpLogCapabilities LogCapabilities_
        {
            get { return logCapabilities_; }
            set {
                logCapabilities_ = value;
                // Reset to None before translation. DOWNLOAD_OVER_HTTP becomes DOWNLOAD and
                // QUERY_LOG_HAS_CHANGED becomes CHANGE_DETECTION, and any other bits are not
                // carried over.
                logCapabilities = PfdctLogCapabilities.None;
                if ((value & PfdcpLogCapabilities.DOWNLOAD_OVER_HTTP) != 0)
                {
                    logCapabilities |= PfdctLogCapabilities.DOWNLOAD;
                }
                if ((value & PfdcpLogCapabilities.QUERY_LOG_HAS_CHANGED) != 0)
                {
                    logCapabilities |= PfdctLogCapabilities.CHANGE_DETECTION;
                }
            }
        }

        public uint LogCount_
        {
            get { return logCount; }
            set { logCount = value; }
        }

        public string[] LogNames_
        {
            get { return logNames; }
            set { logNames = value; }
        }

        /// <summary>
        /// Created once and never replaced, so entries added through CustomValues_ remain for later
        /// reads of either property.
        /// </summary>
        private PfdcpCustomValuesCollection customValues = new PfdcpCustomValuesCollection();
        public override CustomValuesCollection CustomValues
        {
            // A new CustomValuesCollection is constructed from the internal list on every read, so
            // repeated reads return different objects.
            get { return new CustomValuesCollection(customValues); }
        }

        public PfdcpCustomValuesCollection CustomValues_
        {
            // Gives direct access to the internal list, allowing entries to be added, replaced or
            // removed by Id.
            get { return customValues; }
        }

        public void Assign(PfdcpDeviceIdentificationData identificationData)
        {
            Manufacturer_ = identificationData.Manufacturer;
            // The record's array is taken by reference, so a null ProductGroup in the record
            // replaces the empty default with null.
            ProductGroup_ = identificationData.ProductGroup;
            ProductSoftwareNo_ = identificationData.ProductSoftwareNo;
            ProductType_ = identificationData.ProductType;
            SerialNo_ = identificationData.Serial;
            SoftwareRevision_ = identificationData.SoftwareRevision;

            // Replaces any existing interfaces with one new interface carrying only the MAC
            // address, so earlier interface settings and IP configurations in the old array are
            // dropped.
            EthernetInterfaces_ = new PfdcpEthernetInterface[1];
            EthernetInterfaces_[0] = new PfdcpEthernetInterface();
            EthernetInterfaces_[0].MacAddress_ = identificationData.MacAddress;
        }        
    }
}
