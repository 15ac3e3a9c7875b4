/*
 * Drives one PFDCP device through CommQueue, a queue of communication tasks, and keeps a PfdcpData
 * object current with what the device reports. After Initialize and Start, RestartCommunication
 * clears the queue and adds a staged static read; each successful stage decides the keys of the
 * next one until nothing is left, then ProcessStaticVariables runs and a cyclic dynamic read takes
 * over. Write, reboot, reset and firmware update clear the queue, set IsConfiguring and finish by
 * restarting the read chain from stage zero, while locate and log commands are inserted at the
 * front of the queue. Every result returns through CommThreadCallback, which dispatches on the
 * task's UserId, follows address changes, falls back from unicast to broadcast and raises the
 * change events. Registered add-ins are called after the device's own code at each configure and
 * process step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using PfdctCore;
using LORVINOR.FT.Communication.Pfdcp;
using LORVINOR.FT.Net;
using System.Text.RegularExpressions;
using LORVINOR.FT.Net.NetworkInterfaceManager;
using System.ComponentModel;

namespace SolneBex
{
    /// <summary>
    /// Class representing a generic PFDCP device.
    /// </summary>
    internal class PfdcpDevice : PfdcpCommunicationBaseClass, IPfdcpDevice
    {
        #region Constructor

        /// <summary>
        /// The network interface manager is used only by CreateSubnetName to turn an address into
        /// an interface title. It may be null, in which case the subnet name stays equal to the
        /// base name given by Initialize or UpdateSubnetName.
        /// </summary>
        public PfdcpDevice(PfdcpClient pfdcpHandler, ISynchronizeInvoke invokeRoot, NetworkInterfaceManager networkIfManager)
            : base(pfdcpHandler, invokeRoot)
        {
            this.networkIfManager = networkIfManager;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// This single data object is filled in place by Initialize, ProcessStaticVariables and
        /// ProcessDynamicVariables. Data and DataInternal both return this same instance, so
        /// readers see each update without getting a new reference.
        /// </summary>
        private PfdcpData data = new PfdcpData();
        /// <summary>
        /// baseSubnet is the name supplied by the caller. subnet is the displayed name built from
        /// it by CreateSubnetName, and is the plain base name whenever no related interface is
        /// found.
        /// </summary>
        private string baseSubnet = string.Empty;
        private string subnet = string.Empty;
        /// <summary>
        /// Last known unicast address of the device. While it is empty, RestartCommunication always
        /// uses broadcast, and State reports Misconfigured because the communication parameters
        /// then carry the broadcast address.
        /// </summary>
        private IPAddress ipAddress = IPAddress.EmptyIPv4Address;

        private NetworkInterfaceManager networkIfManager;

        /// <summary>
        /// Set by Start. A non-null proxy makes RestartCommunication mark the device as outside the
        /// local subnet, and the proxy is handed to reboot, write and firmware tasks so they can
        /// open a proxy session.
        /// </summary>
        private PfdcpProxy proxy = null;

        /// <summary>
        /// Rebuilt by every RestartCommunication call. Tasks queued afterwards receive this object,
        /// and State and UpdateCommDelay read its address to tell unicast from broadcast
        /// communication.
        /// </summary>
        private PfdcpCommunicationBaseClass.PfdcpCommParams commParams;
        private PfdcpCommunicationMode communicationMode = PfdcpCommunicationMode.Default;
        /// <summary>
        /// True from RestartCommunication until the first complete read cycle, and during write,
        /// reboot, reset and firmware update. While true, RefreshData, AnnounceReceived, Reboot and
        /// ResetToDefaults refuse to start new work.
        /// </summary>
        private bool isConfiguring = false;

        /// <summary>
        /// Add-ins are called in the order they were added, each after the device's own configure
        /// or process step for the same stage.
        /// </summary>
        private List<IPfdcpCustomValuesAddin> customValuesAddins = new List<IPfdcpCustomValuesAddin>();

        /// <summary>
        /// taskLocate remembers the queued cyclic locate task so that Locate(false) can find and
        /// replace it. taskFirmwareUpdate gives ProcessFirmwareUpdateResult access to the caller's
        /// callbacks and lets CancelFirmwareUpdate reach the running task.
        /// </summary>
        private CommTaskSetValues taskLocate = null;
        private CommTaskFirmwareUpdate taskFirmwareUpdate = null;

        #endregion

        #region Attributes - Protected

        protected PfdcpCommunicationBaseClass.PfdcpCommParams CommParams
        {
            get
            {
                return this.commParams;
            }
        }

        protected PfdcpProxy Proxy
        {
            get
            {
                return this.proxy;
            }
        }

        /// <summary>
        /// Protected access to the configuring flag; the setter raises DataChanged only when the
        /// value really changes, so setting it to its current value is silent.
        /// </summary>
        protected bool IsConfiguring
        {
            get
            {
                return this.isConfiguring;
            }
            set
            {
                if (value != this.isConfiguring)
                {
                    this.isConfiguring = value;
                    this.OnDataChanged(EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Attribute Accessors

        /// <summary>
        /// Changing the mode only restarts communication when the device is active and the address
        /// currently in use contradicts the new mode.
        /// </summary>
        public PfdcpCommunicationMode CommunicationMode
        {
            get
            {
                return this.communicationMode;
            }
            set
            {
                if (value != this.communicationMode)
                {
                    this.communicationMode = value;

                    // if we are already active, we have to restart communication to make use of the new mode right now
                    if (IsActive)
                    {
                        // Because && binds tighter than ||, this reads as (BroadcastOnly while
                        // using a unicast address) or (Default while using broadcast). For
                        // example, switching to Default during a broadcast fallback restarts with
                        // fallbackToBroadcast false, which returns to unicast if an address is
                        // known.
                        if (this.communicationMode == PfdcpCommunicationMode.BroadcastOnly && !this.commParams.IpAddress.IsBroadcast ||
                            this.communicationMode == PfdcpCommunicationMode.Default && this.commParams.IpAddress.IsBroadcast)
                        {
                            RestartCommunication(false);
                        }
                    }
                }
            }
        }

        public IPAddress IPAddress
        {
            get { return this.ipAddress; }
        }

        public string Subnet
        {
            get { return this.subnet; }
        }


        /// <summary>
        /// The checks run in a fixed order: an inactive device is Down even if configuring,
        /// Configuring hides any address problem, and only a settled device is judged by its
        /// address. Communicating through broadcast or an empty address counts as Misconfigured,
        /// otherwise Configured.
        /// </summary>
        public PfdctDeviceState State
        {
            get
            {
                if (!this.IsActive)
                {
                    return PfdctDeviceState.Down;
                }
                else if (this.isConfiguring)
                {
                    return PfdctDeviceState.Configuring;
                }
                else if (this.commParams.IpAddress.IsBroadcast || this.commParams.IpAddress.IsEmpty)
                {
                    return PfdctDeviceState.Misconfigured;
                }
                else
                {
                    return PfdctDeviceState.Configured;
                }
            }
        }

        #endregion

        #region IPfdctDevice Accessors

        public IPfdctData Data
        {
            get { return this.data; }
        }

        #endregion

        #region Internal Accessors

        /// <summary>
        /// Gives derived classes and add-ins the concrete PfdcpData with its protocol-level
        /// setters, while Data only exposes the generic interface.
        /// </summary>
        protected internal PfdcpData DataInternal
        {
            get
            {
                return this.data;
            }
        }

        #endregion

        #region Custom Values Support

        /// <summary>
        /// A null add-in is ignored. The add-in is added to the list before its Initialize runs,
        /// and it takes part in every configure and process step from the next one the device
        /// performs.
        /// </summary>
        public void AddCustomValuesAddin(IPfdcpCustomValuesAddin addin)
        {
            if (addin != null)
            {
                this.customValuesAddins.Add(addin);
                addin.Initialize(this);
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Match string to regex pattern
        /// </summary>
        /// <param name="value">Value to test</param>
        /// <param name="regEx">Regex pattern to test value against</param>
        /// <returns><c>true</c> if value complies with regex pattern, otherwise <c>false</c>.</returns>
        protected bool CheckRegexMatch(string value, string regEx)
        {
            // An empty or missing pattern means the device imposes no rule, so any value passes; a
            // null value is then tested as an empty string.
            if (regEx == null || regEx.Length == 0)
            {
                return true;
            }
            if (value == null)
            {
                value = "";
            }
            Match minMaxLengthMatch;
            // A trailing "{{min,max}}" or "{{max}}" is a length rule rather than regex syntax. For
            // "[A-Z]+{{1,8}}" and "ABC", the length 3 lies in 1..8, the suffix is stripped and
            // "[A-Z]+" is matched next. With only "{{8}}", minLength stays Int32.MinValue so just
            // the maximum applies.
            Regex minMaxLengthRegex = new Regex(@"\{\{(?:\s*(?<MinLength>\d+)\s*,)?\s*(?<MaxLength>\d+)\s*\}\}$");
            if ((minMaxLengthMatch = minMaxLengthRegex.Match(regEx)).Success)
            {
                int minLength = Int32.MinValue;
                if (minMaxLengthMatch.Groups["MinLength"].Success)
                {
                    minLength = Int32.Parse(minMaxLengthMatch.Groups["MinLength"].Value);
                }
                int maxLength = Int32.Parse(minMaxLengthMatch.Groups["MaxLength"].Value);
                if (value.Length < minLength || value.Length > maxLength)
                {
                    return false;
                }

                // With a minimum of 0, an empty value is accepted before the remaining pattern is
                // tried, so "[A-Z]+{{0,8}}" accepts "" even though "[A-Z]+" alone would reject it.
                if (minLength == 0 && value.Length == 0)
                {
                    return true;
                }

                // The length rule is anchored at the end by $, so cutting off as many characters
                // as the match is long leaves exactly the regex part of the pattern.
                regEx = regEx.Substring(0, regEx.Length - minMaxLengthMatch.Length);
            }

            Regex completeValueRegex;
            // If the remaining text cannot be parsed as a .NET regular expression, the constructor
            // throws and the value is accepted.
            try
            {
                completeValueRegex = new Regex(regEx);
            }
            catch
            {
                return true;
            }

            Match match;
            // The first match must cover the whole value; a match of the same length as the value
            // can only start at index 0. For "\d+" and "12a", the match "12" has length 2 against
            // 3, so the result is false.
            if ((match = completeValueRegex.Match(value)).Success)
            {
                return (match.Length == value.Length);
            }

            return false;
        }

        /// <summary>
        /// The local address wins when given, otherwise the device address is used. If neither is
        /// known, there is no manager, or the manager finds no related interface, the name falls
        /// back to the base name.
        /// </summary>
        protected void CreateSubnetName(IPAddress localTargetAddress)
        {
            if (this.networkIfManager != null && 
                (!localTargetAddress.IsEmpty || !this.ipAddress.IsEmpty))
            {
                NetworkInterface relatedIf = this.networkIfManager.GetRelatedInterface((!localTargetAddress.IsEmpty ? localTargetAddress : this.ipAddress));
                if (relatedIf != null)
                {
                    this.subnet = relatedIf.GetTitle(this.baseSubnet);
                    return;
                }
            }
            this.subnet = this.baseSubnet;
        }

        /// <summary>
        /// Does nothing for an unchanged name. Otherwise it rebuilds the subnet name from the
        /// device address alone, since an empty local address is passed, and raises DataChanged.
        /// </summary>
        public void UpdateSubnetName(string baseSubnet)
        {
            if (baseSubnet != this.baseSubnet)
            {
                this.baseSubnet = baseSubnet;
                CreateSubnetName(IPAddress.EmptyIPv4Address);
                OnDataChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Each raiser copies the delegate into a local first, so a handler removed by another
        /// thread between the null check and the call cannot cause a call on null.
        /// </summary>
        protected virtual void OnDataChanged(EventArgs e)
        {
            EventHandler eh = this.DataChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Raised when the configuring flag, the subnet name or the active state changes, as
        /// opposed to the device values themselves.
        /// </summary>
        public event EventHandler DataChanged;


        protected virtual void OnDeviceDataChanged(EventArgs e)
        {
            EventHandler eh = this.DeviceDataChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Raised when a connection finishes its first read cycle or a dynamic read changes any
        /// value.
        /// </summary>
        public event EventHandler DeviceDataChanged;


        protected virtual void OnDeviceDataUpdated(EventArgs e)
        {
            EventHandler eh = this.DeviceDataUpdated;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Raised after a dynamic read cycle that changed nothing, so listeners can tell a fresh
        /// but identical reading from a change.
        /// </summary>
        public event EventHandler DeviceDataUpdated;

        #endregion

        #region IPfdcpDevice Methods

        /// <summary>
        /// Gets a device proxy to access the device independently.
        /// </summary>
        /// <returns>Device proxy, or <c>null</c> if device proxy is not available.</returns>
        public virtual IPfdcpDeviceProxy GetDeviceProxy()
        {
            // A proxy is only offered when the device reports independent communication. It is
            // built from the current address and the MAC of the first interface, so at least one
            // interface entry must exist at this point.
            if ((data.GenericCapabilities_ & PfdcpGenericCapabilities.IndependentCommunication) != 0)
            {
                PfdcpDeviceProxy deviceProxy = new PfdcpDeviceProxy(this.CommManager,
                    this.ipAddress,
                    data.EthernetInterfaces_[0].MacAddress_,
                    new GetAverageResponseDelayDelegate(GetAverageResponseDelay)
                    );
                return deviceProxy;
            }
            return null;
        }

        /// <summary>
        /// Returns the delay kept by UpdateCommDelay, which is TimeSpan.MinValue while broadcast is
        /// in use.
        /// </summary>
        public virtual TimeSpan GetAverageResponseDelay()
        {
            return CommParams.AverageResponseDelay;
        }

        #endregion

        #region Object Overrides

        public override string ToString()
        {
            return String.Format("PFDCP.GenericDevice [{0} | {1}]",
                this.ipAddress.ToString(),
                this.data.SerialNo);
        }

        #endregion

        #region Task Configuration (override in derived classes)

        /// <summary>
        /// Stage 0 builds the first request; stage N is built after the response to stage N-1, with
        /// its number taken from the low bits of the task's UserId. Stages above 2 add nothing
        /// here, so the chain ends unless add-ins add keys or required keys that did not fit in an
        /// earlier packet are carried forward.
        /// </summary>
        protected virtual void ConfigureReadStaticTask(int stage, CommTaskReadOptimizedStatic readStaticTask)
        {
            switch (stage)
            {
                case 0:
                    // Root keys hold counts and capability words whose values decide which keys
                    // later stages request, so they are always packed into packets first.
                    readStaticTask.RootKeysToRead.AddRange(new string[] {
                        "GenCapabilities",
                        "HwIfCount",
                        "IpCapabilities",
                        "FwCapabilities",
                        "LogCapabilities",
                        "LogCount" });
                    // Identification strings that ProcessStaticVariables needs on every device.
                    readStaticTask.RequiredKeysToRead.AddRange(new string[] {
                        "Manufacturer", 
                        "ProductGroup", 
                        "ProductType", 
                        "ProductSoftwareNr", 
                        "SoftwareRevision",
                        "Serial" });
                    // Interface keys for indexes 0 to 3 and the capability key of IP configuration
                    // 0 are guessed, so devices with up to four interfaces can answer in the first
                    // round trip. Devices with more interfaces get the missing keys in stage 1.
                    for (uint i = 0; i < 4; i++)
                    {
                        // Contents of identification data for Ethernet Interfaces are guessed
                        // (we determine the number of Ethernet Interfaces first in a later stage)
                        readStaticTask.GuessedKeysToRead.AddRange(new string[] 
                        { 
                            PfdcpKeys.Ethernet.Capabilities(i), 
                            PfdcpKeys.Ethernet.MacAddress(i), 
                            PfdcpKeys.Ethernet.Description(i),
                            PfdcpKeys.IP.ConfigCount(i),
                            PfdcpKeys.IP.ConfigCapabilities(i, 0)
                        });
                    }

                    // we guess about all optional values - keys for non-implemented values will just be ignored
                    readStaticTask.GuessedKeysToRead.Add("TagRegex");
                    readStaticTask.GuessedKeysToRead.Add("FwWebInterfaceUrl");
                    readStaticTask.GuessedKeysToRead.Add("FwTftpTimeout");
                    readStaticTask.GuessedKeysToRead.Add("FwTftpFilename");
                    readStaticTask.GuessedKeysToRead.Add("FwPfImageTargetId");
                    break;
                case 1:
                    // VariablesRead holds every variable returned so far, including the stage 0
                    // answers carried into this task by its constructor. The capability setters
                    // also rebuild the generic flags in the data object.
                    data.GenericCapabilities_ = (PfdcpGenericCapabilities)ReadUint32Value(this, readStaticTask.VariablesRead, "GenCapabilities", false);
                    data.IpCapabilities_ = (PfdcpIpCapabilities)ReadUint32Value(this, readStaticTask.VariablesRead, "IpCapabilities", false);
                    data.LogCapabilities_ = (PfdcpLogCapabilities)ReadUint32Value(this, readStaticTask.VariablesRead, "LogCapabilities", false);
                    // LogCount is read with the last argument true only when the device reports no
                    // log capabilities at all.
                    uint logCount = data.LogCount_ = ReadUint32Value(this, readStaticTask.VariablesRead, "LogCount", (data.LogCapabilities_ == PfdcpLogCapabilities.None));
                    // The reported firmware capabilities pass through
                    // ProcessFirmwareUpdateCapabilities before being stored, so the rest of this
                    // stage, ProcessStaticVariables and UpdateFirmware all see the filtered value.
                    data.FirmwareUpdateCapabilities_ = this.ProcessFirmwareUpdateCapabilities((PfdcpFirmwareUpdateCapabilities)ReadUint32Value(this, readStaticTask.VariablesRead, "FwCapabilities", false));

                    // create an according amount of Ethernet interfaces
                    uint hwIfCount = ReadUint32Value(this, readStaticTask.VariablesRead, "HwIfCount", false);
                    // The MAC is taken before the array is replaced, because the new interface
                    // objects start blank. After Initialize there is one entry holding the
                    // discovery MAC; with hwIfCount 2 that MAC is copied onto the first of the two
                    // new entries.
                    MacAddress mac = MacAddress.EmptyMACAddress;
                    if (data.EthernetInterfaces.Length > 0)
                    {
                        mac = data.EthernetInterfaces[0].MacAddress;
                    }
                    // A count of 0 yields an empty array, and the interface loops below then add
                    // no interface keys.
                    data.EthernetInterfaces_ = new PfdcpEthernetInterface[hwIfCount];
                    for (int i = 0; i < data.EthernetInterfaces_.Length; i++)
                    {
                        data.EthernetInterfaces_[i] = new PfdcpEthernetInterface();
                    }
                    // Setting MAC already now might reduce total runtime of scan if MAC is wrong in guessed requests and we don't have to wait for a timeout.
                    // The keys will be ignored if they are actually available.
                    if (hwIfCount > 0 && !mac.IsEmpty)
                    {
                        data.EthernetInterfaces_[0].MacAddress_ = mac;
                    }

                    // add keys for capabilites
                    if ((data.GenericCapabilities_ & PfdcpGenericCapabilities.ConfigurableTag) != 0)
                    {
                        // Keys the stage 0 guesses already requested are skipped by
                        // AddRequiredKeyIfNotReadYet. The two regex keys below are never guessed,
                        // so a plain Add is enough for them.
                        readStaticTask.AddRequiredKeyIfNotReadYet("TagRegex");
                    }
                    if ((data.IpCapabilities_ & PfdcpIpCapabilities.DefaultDomainNameConfigurable) != 0)
                    {
                        readStaticTask.RequiredKeysToRead.Add("IpDefDomainNameRegex");
                    }
                    if ((data.IpCapabilities_ & PfdcpIpCapabilities.HostnameConfigurable) != 0)
                    {
                        readStaticTask.RequiredKeysToRead.Add("IpHostnameRegex");
                    }
                    if ((data.FirmwareUpdateCapabilities_ & PfdcpFirmwareUpdateCapabilities.SupportsTftpDownload) != 0)
                    {
                        readStaticTask.AddRequiredKeyIfNotReadYet("FwTftpTimeout");
                        readStaticTask.AddRequiredKeyIfNotReadYet("FwTftpFilename");
                    }
                    if ((data.FirmwareUpdateCapabilities_ & PfdcpFirmwareUpdateCapabilities.SupportsWebInterface) != 0)
                    {
                        readStaticTask.AddRequiredKeyIfNotReadYet("FwWebInterfaceUrl");
                    }
                    if ((data.FirmwareUpdateCapabilities_ & PfdcpFirmwareUpdateCapabilities.SupportsPeripheralFirmwareUpdate) != 0)
                    {
                        readStaticTask.AddRequiredKeyIfNotReadYet("FwPfImageTargetId");
                    }

                    // Read data for static keys (only names of logs are static)
                    for (uint i = 0; i < logCount; i++)
                    {
                        // One name key per log index from 0 to logCount-1; ProcessStaticVariables
                        // reads the same indexes.
                        readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Log.LogName(i));
                    }

                    // The next stage will get more information about Ethernet interfaces.
                    // The Ethernet keys are single variables displayed as "dynamic" items.
                    // We determinme the keys required for such single variables dependent on the capabilities of the interface.
                    for (uint hwIfId = 0; hwIfId < data.EthernetInterfaces_.Length; hwIfId++)
                    {
                        // read interface capabilities first if required (other keys might not be supported)
                        PfdcpVariable ifCapsVar = readStaticTask.VariablesRead[PfdcpKeys.Ethernet.Capabilities(hwIfId)];
                        // A null lookup means the guess did not return this interface's
                        // capabilities, either because the index is above 3 or the device did not
                        // answer it. The key then becomes a root key and the speed decision waits
                        // for stage 2; otherwise it is decided right away.
                        if (ifCapsVar == null)
                        {
                            // we must query interface capabilities, if not already read in one of the guessed requests
                            readStaticTask.RootKeysToRead.Add(PfdcpKeys.Ethernet.Capabilities(hwIfId));
                        }
                        else
                        {
                            data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ = (PfdcpEthernetCapabilities)ReadUint32Value(this, readStaticTask.VariablesRead, PfdcpKeys.Ethernet.Capabilities(hwIfId), false);
                            if ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.SpeedConfigurable) != 0)
                            {
                                readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Ethernet.SpeedsSupported(hwIfId));
                            }
                        }
                        // read remaining "static" Ethernet Interface keys if not read yet
                        readStaticTask.AddRequiredKeyIfNotReadYet(PfdcpKeys.Ethernet.MacAddress(hwIfId));
                        // MAC and description are required for every real interface; for the first
                        // four they were already requested as guesses and are skipped.
                        readStaticTask.AddRequiredKeyIfNotReadYet(PfdcpKeys.Ethernet.Description(hwIfId));

                        // obtain amount of configurations only if key is not read in initial guesses
                        PfdcpVariable ipConfCountVar = readStaticTask.VariablesRead[PfdcpKeys.IP.ConfigCount(hwIfId)];
                        // Same pattern for the number of IP configurations: when the count has not
                        // arrived, it is requested as a root key and the per-configuration keys
                        // follow in stage 2.
                        if (ipConfCountVar == null)
                        {
                            // we must query IP configuration capabilities, if not already read in one of the guessed requests
                            readStaticTask.RootKeysToRead.Add(PfdcpKeys.IP.ConfigCount(hwIfId));
                        }
                        else
                        {
                            // read data for IP configuration capabilites which are not queried yet
                            uint ipConfigurationCount = ReadUint32Value(this, readStaticTask.VariablesRead, PfdcpKeys.IP.ConfigCount(hwIfId), false);
                            // Only configuration 0 was guessed, so a count of 3 adds the
                            // capability keys of configurations 1 and 2 here and skips 0 as
                            // already requested.
                            for (uint ipConfId = 0; ipConfId < ipConfigurationCount; ipConfId++)
                            {
                                readStaticTask.AddRequiredKeyIfNotReadYet(PfdcpKeys.IP.ConfigCapabilities(hwIfId, ipConfId));
                            }
                        }
                    }
                    break;
                // By now every interface's capabilities and configuration count are in
                // VariablesRead, either from the guesses or from stage 1 root keys. For interfaces
                // already handled in stage 1 the same keys come up again, and
                // AddRequiredKeyIfNotReadYet prevents them from being queued twice.
                case 2:
                    // Read data for Ethernet interface capabilities 
                    for (uint hwIfId = 0; hwIfId < data.EthernetInterfaces_.Length; hwIfId++)
                    {
                        // capabilities of the interface which are guessed can be obtained now
                        data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ = (PfdcpEthernetCapabilities)ReadUint32Value(this, readStaticTask.VariablesRead, PfdcpKeys.Ethernet.Capabilities(hwIfId), false);
                        if ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.SpeedConfigurable) != 0)
                        {
                            readStaticTask.AddRequiredKeyIfNotReadYet(PfdcpKeys.Ethernet.SpeedsSupported(hwIfId));
                        }

                        uint numConfigs = ReadUint32Value(this, readStaticTask.VariablesRead, PfdcpKeys.IP.ConfigCount(hwIfId), false);

                        // add keys for IP configuration capabilities not read yet
                        for (uint ipConfId = 0; ipConfId < numConfigs; ipConfId++)
                        {
                            readStaticTask.AddRequiredKeyIfNotReadYet(PfdcpKeys.IP.ConfigCapabilities(hwIfId, ipConfId));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the keys of the cyclic read from capabilities and IP configuration arrays set
        /// during the static phase, so it has to run after ProcessStaticVariables, which is the
        /// order CommThreadCallbackSuccess uses.
        /// </summary>
        protected virtual void ConfigureReadDynamicTask(CommTaskReadOptimizedDynamic readDynamicTask)
        {
            readDynamicTask.KeysToRead.Add("Tag");
            readDynamicTask.KeysToRead.Add("GenConfigChangePending");

            for (uint hwIfId = 0; hwIfId < data.EthernetInterfaces_.Length; hwIfId++)
            {
                readDynamicTask.KeysToRead.Add(PfdcpKeys.Ethernet.InterfaceUp(hwIfId));
                readDynamicTask.KeysToRead.Add(PfdcpKeys.Ethernet.LinkUp(hwIfId));
                if ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.SpeedReportable) != 0)
                {
                    readDynamicTask.KeysToRead.Add(PfdcpKeys.Ethernet.SpeedActual(hwIfId));
                    readDynamicTask.KeysToRead.Add(PfdcpKeys.Ethernet.DuplexActual(hwIfId));
                }
                if ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.SpeedConfigurable) != 0)
                {
                    readDynamicTask.KeysToRead.Add(PfdcpKeys.Ethernet.Speed(hwIfId));
                    readDynamicTask.KeysToRead.Add(PfdcpKeys.Ethernet.Duplex(hwIfId));
                }
                if ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.AutoNegStatusSupported) != 0)
                {
                    readDynamicTask.KeysToRead.Add(PfdcpKeys.Ethernet.AutoNegStatus(hwIfId));
                }
                if ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.AutoNegCanBeSet) != 0)
                {
                    readDynamicTask.KeysToRead.Add(PfdcpKeys.Ethernet.AutoNegEnabled(hwIfId));
                }

                // The actual address, mask, gateway and address source are read for every
                // configuration; configured values, DHCP, and ACD keys only when the
                // configuration's capabilities announce them.
                for (uint ipConfId = 0; ipConfId < data.EthernetInterfaces_[hwIfId].IpConfigurations_.Length; ipConfId++)
                {
                    readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.AddrSource(hwIfId, ipConfId));
                    readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.AddrActIpv4(hwIfId, ipConfId));
                    readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.NetmaskActIpv4(hwIfId, ipConfId));
                    readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.GatewayActIpv4(hwIfId, ipConfId));
                    if ((data.EthernetInterfaces_[hwIfId].IpConfigurations_[ipConfId].IpConfigCapabilities_ & PfdcpIpConfigCapabilities.ConfigurableIPv4Params) != 0)
                    {
                        readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.AddrIpv4(hwIfId, ipConfId));
                        readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.NetmaskIpv4(hwIfId, ipConfId));
                        readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.GatewayIpv4(hwIfId, ipConfId));
                    }
                    if ((data.EthernetInterfaces_[hwIfId].IpConfigurations_[ipConfId].IpConfigCapabilities_ & PfdcpIpConfigCapabilities.DhcpActual) != 0)
                    {
                        readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.DhcpAct(hwIfId, ipConfId));
                    }
                    if ((data.EthernetInterfaces_[hwIfId].IpConfigurations_[ipConfId].IpConfigCapabilities_ & PfdcpIpConfigCapabilities.ConfigurableDhcp) != 0)
                    {
                        readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.Dhcp(hwIfId, ipConfId));
                    }
                    if ((data.EthernetInterfaces_[hwIfId].IpConfigurations_[ipConfId].IpConfigCapabilities_ & PfdcpIpConfigCapabilities.AcdStateObservable) != 0)
                    {
                        readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.AcdState(hwIfId, ipConfId));
                        readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.AcdLastConflictIpv4(hwIfId, ipConfId));
                    }
                    if ((data.EthernetInterfaces_[hwIfId].IpConfigurations_[ipConfId].IpConfigCapabilities_ & PfdcpIpConfigCapabilities.AcdConfigurable) != 0)
                    {
                        readDynamicTask.KeysToRead.Add(PfdcpKeys.IP.AcdEnabled(hwIfId, ipConfId));
                    }
                }
            }
            // Global name server, domain and hostname keys depend on the device-wide IP
            // capabilities, split into actual values (observable) and configured values
            // (configurable).
            if ((data.IpCapabilities_ & PfdcpIpCapabilities.GlobalIPv4DomainConfigObservable) != 0)
            {
                readDynamicTask.KeysToRead.Add("Ipv4NameServer1Act");
                readDynamicTask.KeysToRead.Add("Ipv4NameServer2Act");
                readDynamicTask.KeysToRead.Add("IpDefDomainNameAct");
            }
            if ((data.IpCapabilities_ & PfdcpIpCapabilities.GlobalIPv4DomainConfigurable) != 0)
            {
                readDynamicTask.KeysToRead.Add("Ipv4NameServer1");
                readDynamicTask.KeysToRead.Add("Ipv4NameServer2");
                readDynamicTask.KeysToRead.Add("IpDefDomainName");
            }
            if ((data.IpCapabilities_ & PfdcpIpCapabilities.HostnameObservable) != 0)
            {
                readDynamicTask.KeysToRead.Add("IpHostnameAct");
            }
            if ((data.IpCapabilities_ & PfdcpIpCapabilities.HostnameConfigurable) != 0)
            {
                readDynamicTask.KeysToRead.Add("IpHostname");
            }
        }

        #endregion

        #region Process Data (override if required)

        /// <summary>
        /// Runs once per connection, after the last static stage. Each capability check here
        /// matches the one in ConfigureReadStaticTask stage 1, so every value read was also
        /// requested.
        /// </summary>
        protected virtual void ProcessStaticVariables(PfdcpVariableList deviceData)
        {
            data.Manufacturer_ = ReadStringValue(this, deviceData, "Manufacturer", false);
            data.ProductType_ = ReadStringValue(this, deviceData, "ProductType", false);
            data.ProductSoftwareNo_ = ReadStringValue(this, deviceData, "ProductSoftwareNr", false);
            data.SoftwareRevision_ = ReadStringValue(this, deviceData, "SoftwareRevision", false);
            data.SerialNo_ = ReadStringValue(this, deviceData, "Serial", false);

            // The product group arrives as one semicolon-separated string; "A;B" becomes { "A",
            // "B" }. A missing value gives an empty array so ProductGroup_ is never null.
            string productGroup = ReadStringValue(this, deviceData, "ProductGroup", false);
            if (productGroup != null)
            {
                data.ProductGroup_ = productGroup.Split(';');
            }
            else
            {
                data.ProductGroup_ = new string[0];
            }

            if ((data.GenericCapabilities_ & PfdcpGenericCapabilities.ConfigurableTag) != 0)
            {
                data.TagRegEx_ = ReadStringValue(this, deviceData, "TagRegex", false);
            }

            if ((data.IpCapabilities_ & PfdcpIpCapabilities.DefaultDomainNameConfigurable) != 0)
            {
                data.DefaultDomainRegex_ = ReadStringValue(this, deviceData, "IpDefDomainNameRegex", false);
            }

            if ((data.IpCapabilities_ & PfdcpIpCapabilities.HostnameConfigurable) != 0)
            {
                data.HostnameRegex_ = ReadStringValue(this, deviceData, "IpHostnameRegex", false);
            }

            if ((data.FirmwareUpdateCapabilities_ & PfdcpFirmwareUpdateCapabilities.SupportsTftpDownload) != 0)
            {
                data.TftpFilename_ = ReadStringValue(this, deviceData, "FwTftpFilename", false);
                data.TftpTimeoutMs_ = ReadUint32Value(this, deviceData, "FwTftpTimeout", true);
            }

            if ((data.FirmwareUpdateCapabilities_ & PfdcpFirmwareUpdateCapabilities.SupportsWebInterface) != 0)
            {
                data.FwUpdateWebInterfaceUrl_ = ReadStringValue(this, deviceData, "FwWebInterfaceUrl", false);
            }

            if ((data.FirmwareUpdateCapabilities_ & PfdcpFirmwareUpdateCapabilities.SupportsPeripheralFirmwareUpdate) != 0)
            {
                data.PfImageTargetId_ = ReadStringValue(this, deviceData, "FwPfImageTargetId", false);
            }

            // A missing log name becomes "{Unknown}" so LogNames_ always has LogCount_ entries,
            // which DumpLog and ClearLog rely on when they index the names by log number.
            string[] logNames = new string[data.LogCount_];
            for (uint i = 0; i < data.LogCount_; i++)
            {
                logNames[i] = ReadStringValue(this, deviceData, PfdcpKeys.Log.LogName(i), false) ?? "{Unknown}";
            }
            data.LogNames_ = logNames;

            // The MAC read here replaces the discovery or guessed MAC placed on the interface
            // during stage 1; the description is read with the last argument set to true.
            for (uint i = 0; i < data.EthernetInterfaces_.Length; i++)
            {
                data.EthernetInterfaces_[i].MacAddress_ = ReadMacAddressValue(this, deviceData, PfdcpKeys.Ethernet.MacAddress(i), false);
                data.EthernetInterfaces_[i].Description_ = ReadStringValue(this, deviceData, PfdcpKeys.Ethernet.Description(i), true);

                if ((data.EthernetInterfaces_[i].EthernetCapabilities_ & PfdcpEthernetCapabilities.SpeedConfigurable) != 0)
                {
                    // The supported speeds are a semicolon-separated list; entries that do not
                    // parse as unsigned numbers are dropped, so "10;100;x;1000" becomes { 10, 100,
                    // 1000 }. A missing or empty string leaves SpeedsSupported_ as it was.
                    string speedsSupported = ReadStringValue(this, deviceData, PfdcpKeys.Ethernet.SpeedsSupported(i), false);
                    if (speedsSupported != null && speedsSupported.Length > 0)
                    {
                        string[] sarr = speedsSupported.Split(';');
                        List<uint> uarr = new List<uint>();
                        for (int sid = 0; sid < sarr.Length; sid++)
                        {
                            UInt32 val;
                            if (UInt32.TryParse(sarr[sid], out val))
                            {
                                uarr.Add(val);
                            }
                        }
                        data.EthernetInterfaces_[i].SpeedsSupported_ = uarr.ToArray();
                    }
                }

                // New configuration objects replace any from an earlier connection, each carrying
                // only its capability word until the dynamic read fills in values.
                uint numConfigs = ReadUint32Value(this, deviceData, PfdcpKeys.IP.ConfigCount(i), false);
                data.EthernetInterfaces_[i].IpConfigurations_ = new PfdcpIpConfiguration[numConfigs];
                for (uint ipConfId = 0; ipConfId < data.EthernetInterfaces_[i].IpConfigurations_.Length; ipConfId++)
                {
                    data.EthernetInterfaces_[i].IpConfigurations_[ipConfId] = new PfdcpIpConfiguration();
                    data.EthernetInterfaces_[i].IpConfigurations_[ipConfId].IpConfigCapabilities_ = (PfdcpIpConfigCapabilities)ReadUint32Value(this, deviceData, PfdcpKeys.IP.ConfigCapabilities(i, ipConfId), false);
                }
            }
        }

        /// <summary>
        /// dataChanged starts false and is only set, never cleared, by the read-and-process helpers
        /// that receive it by reference and by the enum comparisons below.
        /// </summary>
        protected virtual void ProcessDynamicVariables(PfdcpVariableList deviceData, out bool dataChanged)
        {
            dataChanged = false;
            data.Tag_ = ReadAndProcessStringValue(this, deviceData, "Tag", false, data.Tag_, ref dataChanged);
            data.ConfigChangePending_ = ReadAndProcessBoolValue(this, deviceData, "GenConfigChangePending", false, data.ConfigChangePending_, ref dataChanged);

            if ((data.IpCapabilities_ & PfdcpIpCapabilities.GlobalIPv4DomainConfigObservable) != 0)
            {
                data.NameServer1Act_ = ReadAndProcessIPAddressValue(this, deviceData, "Ipv4NameServer1Act", false, data.NameServer1Act_, ref dataChanged);
                data.NameServer2Act_ = ReadAndProcessIPAddressValue(this, deviceData, "Ipv4NameServer2Act", false, data.NameServer2Act_, ref dataChanged);
                data.DefaultDomainAct_ = ReadAndProcessStringValue(this, deviceData, "IpDefDomainNameAct", false, data.DefaultDomainAct_, ref dataChanged);
            }
            if ((data.IpCapabilities_ & PfdcpIpCapabilities.GlobalIPv4DomainConfigurable) != 0)
            {
                data.NameServer1_ = ReadAndProcessIPAddressValue(this, deviceData, "Ipv4NameServer1", false, data.NameServer1_, ref dataChanged);
                data.NameServer2_ = ReadAndProcessIPAddressValue(this, deviceData, "Ipv4NameServer2", false, data.NameServer2_, ref dataChanged);
                data.DefaultDomain_ = ReadAndProcessStringValue(this, deviceData, "IpDefDomainName", false, data.DefaultDomain_, ref dataChanged);
            }
            if ((data.IpCapabilities_ & PfdcpIpCapabilities.HostnameObservable) != 0)
            {
                data.HostnameAct_ = ReadAndProcessStringValue(this, deviceData, "IpHostnameAct", false, data.HostnameAct_, ref dataChanged);
            }
            if ((data.IpCapabilities_ & PfdcpIpCapabilities.HostnameConfigurable) != 0)
            {
                data.Hostname_ = ReadAndProcessStringValue(this, deviceData, "IpHostname", false, data.Hostname_, ref dataChanged);
            }

            for (uint hwIfId = 0; hwIfId < data.EthernetInterfaces_.Length; hwIfId++)
            {
                data.EthernetInterfaces_[hwIfId].InterfaceUp_ = ReadAndProcessBoolValue(this, deviceData, PfdcpKeys.Ethernet.InterfaceUp(hwIfId), false, data.EthernetInterfaces_[hwIfId].InterfaceUp_, ref dataChanged);
                data.EthernetInterfaces_[hwIfId].LinkUp_ = ReadAndProcessBoolNullableValue(this, deviceData, PfdcpKeys.Ethernet.LinkUp(hwIfId), data.EthernetInterfaces_[hwIfId].LinkUp_, ref dataChanged);
                if ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.SpeedReportable) != 0)
                {
                    data.EthernetInterfaces_[hwIfId].SpeedAct_ = ReadAndProcessUint32Value(this, deviceData, PfdcpKeys.Ethernet.SpeedActual(hwIfId), false, data.EthernetInterfaces_[hwIfId].SpeedAct_, ref dataChanged);
                    data.EthernetInterfaces_[hwIfId].FullDuplexAct_ = ReadAndProcessBoolValue(this, deviceData, PfdcpKeys.Ethernet.DuplexActual(hwIfId), false, data.EthernetInterfaces_[hwIfId].FullDuplexAct_, ref dataChanged);
                }
                if ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.SpeedConfigurable) != 0)
                {
                    data.EthernetInterfaces_[hwIfId].Speed_ = ReadAndProcessUint32Value(this, deviceData, PfdcpKeys.Ethernet.Speed(hwIfId), false, data.EthernetInterfaces_[hwIfId].Speed_, ref dataChanged);
                    data.EthernetInterfaces_[hwIfId].FullDuplex_ = ReadAndProcessBoolValue(this, deviceData, PfdcpKeys.Ethernet.Duplex(hwIfId), false, data.EthernetInterfaces_[hwIfId].FullDuplex_, ref dataChanged);
                }
                if ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.AutoNegStatusSupported) != 0)
                {
                    // A missing key defaults to UInt32.MaxValue and an undefined value is mapped
                    // to the same marker, so an unknown state compares equal from one cycle to the
                    // next. A device reporting 7, if 7 is not defined, stores MaxValue once and
                    // then raises no further changes.
                    uint autoNegState = ReadUint32Value(this, deviceData, PfdcpKeys.Ethernet.AutoNegStatus(hwIfId), false, UInt32.MaxValue);
                    if (!Enum.IsDefined(typeof(PfdcpAutoNegState), autoNegState))
                    {
                        autoNegState = UInt32.MaxValue;
                    }
                    if (autoNegState != (uint)data.EthernetInterfaces_[hwIfId].AutoNegState_)
                    {
                        data.EthernetInterfaces_[hwIfId].AutoNegState_ = (PfdcpAutoNegState)autoNegState;
                        dataChanged = true;
                    }
                }
                if ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.AutoNegCanBeSet) != 0)
                {
                    data.EthernetInterfaces_[hwIfId].AutoNegEnabled_ = ReadAndProcessBoolValue(this, deviceData, PfdcpKeys.Ethernet.AutoNegEnabled(hwIfId), false, data.EthernetInterfaces_[hwIfId].AutoNegEnabled_, ref dataChanged);
                }

                for (uint ipConfId = 0; ipConfId < data.EthernetInterfaces_[hwIfId].IpConfigurations_.Length; ipConfId++)
                {
                    PfdcpIpConfiguration currIpConf = data.EthernetInterfaces_[hwIfId].IpConfigurations_[ipConfId];
                    // Same mapping for the address source: undefined or missing values become
                    // UInt32.MaxValue before being compared with the stored value.
                    uint addrSource = ReadUint32Value(this, deviceData, PfdcpKeys.IP.AddrSource(hwIfId, ipConfId), false, UInt32.MaxValue);
                    if (!Enum.IsDefined(typeof(PfdcpIpAddressSource), addrSource))
                    {
                        addrSource = UInt32.MaxValue;
                    }
                    if (addrSource != (uint)currIpConf.AddressSource_)
                    {
                        currIpConf.AddressSource_ = (PfdcpIpAddressSource)addrSource;
                        dataChanged = true;
                    }
                    currIpConf.AddressAct_ = ReadAndProcessIPAddressValue(this, deviceData, PfdcpKeys.IP.AddrActIpv4(hwIfId, ipConfId), false, currIpConf.AddressAct_, ref dataChanged);
                    currIpConf.SubnetMaskAct_ = ReadAndProcessIPAddressValue(this, deviceData, PfdcpKeys.IP.NetmaskActIpv4(hwIfId, ipConfId), false, currIpConf.SubnetMaskAct_, ref dataChanged);
                    currIpConf.DefaultGatewayAct_ = ReadAndProcessIPAddressValue(this, deviceData, PfdcpKeys.IP.GatewayActIpv4(hwIfId, ipConfId), false, currIpConf.DefaultGatewayAct_, ref dataChanged);
                    if ((currIpConf.IpConfigCapabilities_ & PfdcpIpConfigCapabilities.ConfigurableIPv4Params) != 0)
                    {
                        currIpConf.Address_ = ReadAndProcessIPAddressValue(this, deviceData, PfdcpKeys.IP.AddrIpv4(hwIfId, ipConfId), false, currIpConf.Address_, ref dataChanged);
                        currIpConf.SubnetMask_ = ReadAndProcessIPAddressValue(this, deviceData, PfdcpKeys.IP.NetmaskIpv4(hwIfId, ipConfId), false, currIpConf.SubnetMask_, ref dataChanged);
                        currIpConf.DefaultGateway_ = ReadAndProcessIPAddressValue(this, deviceData, PfdcpKeys.IP.GatewayIpv4(hwIfId, ipConfId), false, currIpConf.DefaultGateway_, ref dataChanged);
                    }
                    if ((currIpConf.IpConfigCapabilities_ & PfdcpIpConfigCapabilities.DhcpActual) != 0)
                    {
                        currIpConf.DhcpAct_ = ReadAndProcessBoolValue(this, deviceData, PfdcpKeys.IP.DhcpAct(hwIfId, ipConfId), false, currIpConf.DhcpAct_, ref dataChanged);
                    }
                    if ((currIpConf.IpConfigCapabilities_ & PfdcpIpConfigCapabilities.ConfigurableDhcp) != 0)
                    {
                        currIpConf.Dhcp_ = ReadAndProcessBoolValue(this, deviceData, PfdcpKeys.IP.Dhcp(hwIfId, ipConfId), false, currIpConf.Dhcp_, ref dataChanged);
                    }
                    if ((currIpConf.IpConfigCapabilities_ & PfdcpIpConfigCapabilities.AcdStateObservable) != 0)
                    {
                        // Same mapping for the ACD state; the last conflict address is only read
                        // together with an observable ACD state.
                        uint acdState = ReadUint32Value(this, deviceData, PfdcpKeys.IP.AcdState(hwIfId, ipConfId), false, UInt32.MaxValue);
                        if (!Enum.IsDefined(typeof(PfdcpAcdState), acdState))
                        {
                            acdState = UInt32.MaxValue;
                        }
                        if (acdState != (uint)currIpConf.AcdState_)
                        {
                            currIpConf.AcdState_ = (PfdcpAcdState)acdState;
                            dataChanged = true;
                        }
                        currIpConf.AcdLastConflict_ = ReadAndProcessIPAddressValue(this, deviceData, PfdcpKeys.IP.AcdLastConflictIpv4(hwIfId, ipConfId), false, currIpConf.AcdLastConflict_, ref dataChanged);
                    }
                    if ((currIpConf.IpConfigCapabilities_ & PfdcpIpConfigCapabilities.AcdConfigurable) != 0)
                    {
                        currIpConf.AcdEnabled_ = ReadAndProcessBoolValue(this, deviceData, PfdcpKeys.IP.AcdEnabled(hwIfId, ipConfId), false, currIpConf.AcdEnabled_, ref dataChanged);
                    }
                }
            }
        }

        #endregion

        #region Device Control Methods

        /// <summary>
        /// Must run before communication starts: Assign puts the discovery MAC on a single
        /// interface entry, and RestartCommunication reads the MAC of the first interface.
        /// </summary>
        public void Initialize(PfdcpDeviceIdentificationData identificationData, string baseSubnet)
        {
            this.baseSubnet = baseSubnet;
            data.Assign(identificationData);

            // Each product group string from discovery is passed to CreateInstance together with
            // this device.
            foreach (string group in identificationData.ProductGroup)
            {
                PfdcpProductGroupBase.CreateInstance(group, this);
            }
        }

        /// <summary>
        /// The mode is written to the field directly, bypassing the CommunicationMode setter and
        /// its restart logic, since communication only starts with IsActive.
        /// </summary>
        public virtual void Start(IPAddress ipAddress, PfdcpProxy proxy, PfdcpCommunicationMode communicationMode)
        {
            this.communicationMode = communicationMode;
            this.ipAddress = ipAddress;
            this.proxy = proxy;
            // Keeps a subnet name already computed by CreateSubnetName and only falls back to the
            // base name when none exists.
            if (String.IsNullOrEmpty(this.subnet))
            {
                this.subnet = this.baseSubnet;
            }
            this.IsActive = true;
        }

        /// <summary>
        /// Announcements are ignored while inactive or configuring. A new address restarts the
        /// whole read chain on that address; the same address only pulls cyclic dynamic reads
        /// forward.
        /// </summary>
        public virtual void AnnounceReceived(IPAddress ipAddress)
        {
            if (this.IsActive)
            {
                if (!this.IsConfiguring)
                {
                    if (ipAddress != this.ipAddress)
                    {
                        Log.Info(this, "IP address has changed from {0} to {1}.", this.ipAddress, ipAddress);
                        this.ipAddress = ipAddress;
                        RestartCommunication(false);
                    }
                    else
                    {
                        // Setting the next run of every queued dynamic read to DateTime.MinValue
                        // lets an announcement trigger an immediate read instead of waiting out
                        // the 10 second interval.
                        lock (CommQueue)
                        {
                            bool signalNewTask = false;
                            foreach (CommTask task in CommQueue)
                            {
                                if (task.UserId == (int)CommTaskId.ReadDynamicVariables)
                                {
                                    task.SetNextScheduledRun(DateTime.MinValue);
                                    signalNewTask = true;
                                }
                            }
                            if (signalNewTask)
                            {
                                NewTaskEvent.Set();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the configuring field directly and then raises DataChanged unconditionally,
        /// because the IsConfiguring setter would stay silent when the flag was already false.
        /// </summary>
        public override void ShutDown()
        {
            base.ShutDown();
            this.isConfiguring = false;
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Restarts the read chain from stage 0; it is ignored while configuring because
        /// RestartCommunication clears the queue and would drop a pending write, reboot or firmware
        /// task.
        /// </summary>
        public virtual void RefreshData()
        {
            if (!this.isConfiguring)
            {
                RestartCommunication(false);
            }
        }

        /// <summary>
        /// Locate(true) inserts a cyclic locate task at the front unless the remembered one is
        /// still queued. Locate(false) replaces a still queued locate task with one that writes
        /// false once, and always forgets the remembered task.
        /// </summary>
        public virtual void Locate(bool locate, PfdctDeviceLocateCallback locateCompletedCallback = null)
        {
            Trace.Assert((data.GenericCapabilities_ & PfdcpGenericCapabilities.IsLocatable) != 0);
            lock (CommQueue)
            {
                // A second Locate(true) while the first task is still queued does nothing, and its
                // callback is not stored.
                if (locate && !CommQueue.Contains(this.taskLocate))
                {
                    this.taskLocate = new CommTaskLocate(this.commParams, locate, locateCompletedCallback);
                    CommQueue.Insert(0, this.taskLocate);
                    NewTaskEvent.Set();
                }
                else
                {
                    if (!locate)
                    {
                        if (this.taskLocate != null && CommQueue.Contains(this.taskLocate))
                        {
                            // only remove variables if we did not receive a completed callback yet (locate set in a previous step)
                            CommQueue.Remove(this.taskLocate);
                            CommQueue.Insert(0, new CommTaskLocate(this.commParams, locate, locateCompletedCallback));
                            NewTaskEvent.Set();
                        }
                        this.taskLocate = null;
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the queue removes the cyclic reads, so the reboot task runs next; its result
        /// comes back to CommThreadCallback, which restarts communication and calls the callback.
        /// </summary>
        public virtual void Reboot(PfdctDeviceResetRebootCompletedCallback rebootCompletedCallback = null)
        {
            Trace.Assert((data.GenericCapabilities_ & PfdcpGenericCapabilities.RebootCanBeExecuted) != 0);
            if (!this.isConfiguring)
            {
                IsConfiguring = true;

                lock (CommQueue)
                {
                    CommQueue.Clear();
                    CommQueue.Add(new CommTaskRebootReset((int)CommTaskId.RebootReset, this.commParams, this.proxy, true, false, rebootCompletedCallback));
                    NewTaskEvent.Set();
                }
            }
            else
            {
                // When a write, reboot or firmware task is already in progress the callback is
                // called at once on the caller's thread with StateConflict.
                if (rebootCompletedCallback != null)
                {
                    rebootCompletedCallback(this, PfdctResetRebootResult.StateConflict);
                }
            }
        }

        /// <summary>
        /// Same flow as Reboot, with the reboot flag passed through and resetToDefaults set, so
        /// CommTaskRebootReset writes ResetToDefaults carrying the reboot flag.
        /// </summary>
        public virtual void ResetToDefaults(bool reboot, PfdctDeviceResetRebootCompletedCallback resetCompletedCallback = null)
        {
            Trace.Assert((data.GenericCapabilities_ & PfdcpGenericCapabilities.ConfigurableResetToDefaults) != 0);
            if (!this.isConfiguring)
            {
                IsConfiguring = true;

                lock (CommQueue)
                {
                    CommQueue.Clear();
                    CommQueue.Add(new CommTaskRebootReset((int)CommTaskId.RebootReset, this.commParams, this.proxy, reboot, true, resetCompletedCallback));
                    NewTaskEvent.Set();
                }
            }
            else
            {
                if (resetCompletedCallback != null)
                {
                    resetCompletedCallback(this, PfdctResetRebootResult.StateConflict);
                }
            }
        }

        public virtual bool DumpLog(string logName, IPAddress dumpAddress, ushort dumpPort)
        {
            Trace.Assert((data.LogCapabilities_ & PfdcpLogCapabilities.LogExportToIPv4) != 0);
            // UInt32.MaxValue marks a name that was not found; names are compared exactly and the
            // first match wins.
            uint logIndex = UInt32.MaxValue;
            for (uint i = 0; i < data.LogCount_; i++)
            {
                if (data.LogNames_[i] == logName)
                {
                    logIndex = i;
                    break;
                }
            }
            if (logIndex == UInt32.MaxValue)
            {
                Log.Error(this, "Unable to dump log '{0}' because log name is unknown.", logName);
                return false;
            }
            else
            {
                // The port is widened to uint to be sent as an unsigned integer variable. The
                // target address key carries the log index, while the port key is the same for
                // every log.
                uint dumpUPort = dumpPort;
                CommTaskSetValues dumpLogTask = new CommTaskSetValues((int)CommTaskId.DumpLog, this.commParams, TimeSpan.Zero);
                dumpLogTask.Variables.Add(new PfdcpVarIPAddress(PfdcpKeys.Log.LogToIpv4(logIndex), dumpAddress));
                dumpLogTask.Variables.Add(new PfdcpVarUnsignedInteger("LogToIpv4Port", dumpUPort));
                lock (CommQueue)
                {
                    CommQueue.Insert(0, dumpLogTask);
                    NewTaskEvent.Set();
                }
                return true;
            }
        }

        public virtual bool ClearLog(string logName)
        {
            Trace.Assert((data.LogCapabilities_ & PfdcpLogCapabilities.LogCanBeCleared) != 0);
            uint logIndex = UInt32.MaxValue;
            for (uint i = 0; i < data.LogCount_; i++)
            {
                if (data.LogNames_[i] == logName)
                {
                    logIndex = i;
                    break;
                }
            }
            if (logIndex == UInt32.MaxValue)
            {
                Log.Error(this, "Unable to clear log '{0}' because log name is unknown.", logName);
                return false;
            }
            else
            {
                CommTaskSetValues clearLogTask = new CommTaskSetValues((int)CommTaskId.ClearLog, this.commParams, TimeSpan.Zero);
                // The log is selected by writing its index to LogClear, so the index order must
                // match the LogNames_ array filled in ProcessStaticVariables.
                clearLogTask.Variables.Add(new PfdcpVarUnsignedInteger("LogClear", logIndex));
                lock (CommQueue)
                {
                    CommQueue.Insert(0, clearLogTask);
                    NewTaskEvent.Set();
                }
                return true;
            }
        }

        #endregion

        #region Write Device Configuration Methods

        /// <summary>
        /// The check runs on the object returned by Clone after it is reduced to the values that
        /// differ from the current device data, so unchanged values are not validated.
        /// </summary>
        public bool Validate(PfdctCore.PfdctConfigData configData, out string validationError)
        {
            PfdctCore.PfdctConfigData configDiffData = (PfdctCore.PfdctConfigData)configData.Clone();
            configDiffData.CreateDiffData(this.data);

            return this.ValidateInternal(configDiffData, out validationError);
        }

        /// <summary>
        /// Tag, domain and hostname are checked against the regexes read from the device; when
        /// several fail, the message of the last failing check is kept. The interface loop stops at
        /// the first error it finds.
        /// </summary>
        protected virtual bool ValidateInternal(PfdctConfigData configDiffData, out string validationError)
        {
            validationError = null;

            if (configDiffData.ContainsApplicableValues())
            {
                if (configDiffData.TagApplicable && !CheckRegexMatch(configDiffData.Tag, data.TagRegEx_))
                {
                    validationError = "Tag does not comply with device rules!";
                }
                if (configDiffData.DefaultDomainApplicable && !CheckRegexMatch(configDiffData.DefaultDomain, data.DefaultDomainRegex_))
                {
                    validationError = "Default Domain does not comply with device rules!";
                }
                if (configDiffData.HostnameApplicable && !CheckRegexMatch(configDiffData.Hostname, data.HostnameRegex_))
                {
                    validationError = "Hostname does not comply with device rules!";
                }
                for (int i = 0; i < configDiffData.EthernetInterfaces.Length && validationError == null; i++)
                {
                    // A speed is only checked when the interface reported a list of supported
                    // speeds; with an empty list any speed passes. The index i addresses both the
                    // config and the device interface arrays.
                    if (configDiffData.EthernetInterfaces[i].SpeedApplicable && 
                        data.EthernetInterfaces[i].SpeedsSupported.Length > 0)
                    {
                        bool found = false;
                        foreach (uint speed in data.EthernetInterfaces[i].SpeedsSupported)
                        {
                            if (speed == configDiffData.EthernetInterfaces[i].Speed)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            // The interface number in the message is 1-based, so i = 0 reports
                            // "Interface 1".
                            validationError = string.Format("Selected Speed of Interface {0} is not supported by this interface!", (i + 1));
                        }
                    }
                }
            }
            return (validationError == null);
        }


        /// <summary>
        /// Same diffing step as Validate; only values that differ from the current data are
        /// written.
        /// </summary>
        public bool Write(PfdctCore.PfdctConfigData configData, out bool changesRequireRestart, PfdctCore.PfdctDeviceWriteCompletedCallback writeCompletedCallback)
        {
            PfdctCore.PfdctConfigData configDiffData = (PfdctCore.PfdctConfigData)configData.Clone();
            configDiffData.CreateDiffData(this.data);

            return this.WriteInternal(configDiffData, out changesRequireRestart, writeCompletedCallback);
        }

        protected virtual bool WriteInternal(PfdctConfigData configDiffData, out bool changesRequireRestart, PfdctCore.PfdctDeviceWriteCompletedCallback writeCompletedCallback)
        {
            changesRequireRestart = false;

            // With nothing to write, no task is queued and the callback gets NoChanges at once;
            // the method returns true in both cases.
            if (configDiffData.ContainsApplicableValues())
            {
                IsConfiguring = true;

                CommTaskSetValues writeTask;
                // Changes limited to device-wide values use a plain set task; any interface change
                // uses CommTaskSetConfiguration, which opens a proxy session and checks afterwards
                // that the device answers again.
                if (!configDiffData.AnyEthernetInterfaceApplicable())
                {
                    writeTask = new CommTaskSetValuesExt((int)CommTaskId.SetDeviceConfigValue, this.commParams, TimeSpan.Zero, writeCompletedCallback);
                }
                else
                {
                    writeTask = new CommTaskSetConfiguration((int)CommTaskId.SetNetworkConfigValue, this.commParams, this.proxy, writeCompletedCallback);
                }
                // The variables are added before the task enters the queue, so the task is
                // complete when it becomes visible to the queue.
                changesRequireRestart = ProcessConfigDiffData(configDiffData, writeTask);

                // Clearing the queue stops the cyclic reads during the write; on completion
                // CommThreadCallback restarts communication so the new values are read back.
                lock (CommQueue)
                {
                    CommQueue.Clear();
                    CommQueue.Add(writeTask);
                    NewTaskEvent.Set();
                }
            }
            else
            {
                if (writeCompletedCallback != null)
                {
                    writeCompletedCallback(this, PfdctWriteResult.NoChanges);
                }
            }

            return true;
        }

        /// <summary>
        /// Processes new configuration, updates contents of provided set values task
        /// </summary>
        /// <param name="configDiffData">New configuration diff data</param>
        /// <param name="setValuesTask">Set values task to update</param>
        /// <returns><c>true</c> if device has to restart to apply changes, otherwise <c>false</c>.</returns>
        protected virtual bool ProcessConfigDiffData(PfdctConfigData configDiffData, CommTaskSetValues setValuesTask)
        {
            // The result is the OR of the capability bits that matter for each value written.
            // Writing only a hostname gives true exactly when the IP capabilities contain
            // ApplyChangesRequiresConfigure; writing nothing gives false.
            bool changesRequireRestart = false;
            if (configDiffData.TagApplicable)
            {
                setValuesTask.Variables.Add(new PfdcpVarString("Tag", configDiffData.Tag));
            }
            if (configDiffData.DefaultDomainApplicable)
            {
                setValuesTask.Variables.Add(new PfdcpVarString("IpDefDomainName", configDiffData.DefaultDomain));
                changesRequireRestart |= ((data.IpCapabilities_ & PfdcpIpCapabilities.ApplyChangesRequiresReboot) != 0);
            }
            if (configDiffData.NameServer1Applicable)
            {
                // Addresses are rebuilt from the config type's address bytes into the protocol's
                // own IPAddress type.
                setValuesTask.Variables.Add(new PfdcpVarIPAddress("Ipv4NameServer1", new IPAddress(configDiffData.NameServer1.AddressBytes)));
                changesRequireRestart |= ((data.IpCapabilities_ & PfdcpIpCapabilities.ApplyChangesRequiresReboot) != 0);
            }
            if (configDiffData.NameServer2Applicable)
            {
                setValuesTask.Variables.Add(new PfdcpVarIPAddress("Ipv4NameServer2", new IPAddress(configDiffData.NameServer2.AddressBytes)));
                changesRequireRestart |= ((data.IpCapabilities_ & PfdcpIpCapabilities.ApplyChangesRequiresReboot) != 0);
            }
            if (configDiffData.HostnameApplicable)
            {
                setValuesTask.Variables.Add(new PfdcpVarString("IpHostname", configDiffData.Hostname));
                changesRequireRestart |= ((data.IpCapabilities_ & PfdcpIpCapabilities.ApplyChangesRequiresConfigure) != 0);
            }
            // The interface and configuration indexes of the diff data are used directly on
            // data.EthernetInterfaces_, so both must list interfaces and configurations in the
            // same order.
            for (uint hwIfId = 0; hwIfId < configDiffData.EthernetInterfaces.Length; hwIfId++)
            {
                if (configDiffData.EthernetInterfaces[hwIfId].InterfaceApplicable)
                {
                    if (configDiffData.EthernetInterfaces[hwIfId].IfUpApplicable)
                    {
                        setValuesTask.Variables.Add(new PfdcpVarBoolean(PfdcpKeys.Ethernet.InterfaceUp(hwIfId), configDiffData.EthernetInterfaces[hwIfId].IfUp));
                        changesRequireRestart |= ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.ApplyChangesRequiresReboot) != 0);
                    }
                    if (configDiffData.EthernetInterfaces[hwIfId].AutoNegEnabledApplicable)
                    {
                        setValuesTask.Variables.Add(new PfdcpVarBoolean(PfdcpKeys.Ethernet.AutoNegEnabled(hwIfId), configDiffData.EthernetInterfaces[hwIfId].AutoNegEnabled));
                        changesRequireRestart |= ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.ApplyAutoNegChangesRequiresReboot) != 0);
                    }
                    if (configDiffData.EthernetInterfaces[hwIfId].SpeedApplicable)
                    {
                        setValuesTask.Variables.Add(new PfdcpVarUnsignedInteger(PfdcpKeys.Ethernet.Speed(hwIfId), configDiffData.EthernetInterfaces[hwIfId].Speed));
                        changesRequireRestart |= ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.ApplySpeedOrDuplexChangesRequiresReboot) != 0);
                    }
                    if (configDiffData.EthernetInterfaces[hwIfId].FullDuplexApplicable)
                    {
                        setValuesTask.Variables.Add(new PfdcpVarBoolean(PfdcpKeys.Ethernet.Duplex(hwIfId), configDiffData.EthernetInterfaces[hwIfId].FullDuplex));
                        changesRequireRestart |= ((data.EthernetInterfaces_[hwIfId].EthernetCapabilities_ & PfdcpEthernetCapabilities.ApplySpeedOrDuplexChangesRequiresReboot) != 0);
                    }
                    for (uint ipConfId = 0; ipConfId < configDiffData.EthernetInterfaces[hwIfId].IpConfigurations.Length; ipConfId++)
                    {
                        if (configDiffData.EthernetInterfaces[hwIfId].IpConfigurations[ipConfId].IpConfigurationApplicable)
                        {
                            if (configDiffData.EthernetInterfaces[hwIfId].IpConfigurations[ipConfId].DhcpApplicable)
                            {
                                setValuesTask.Variables.Add(new PfdcpVarBoolean(PfdcpKeys.IP.Dhcp(hwIfId, ipConfId), configDiffData.EthernetInterfaces[hwIfId].IpConfigurations[ipConfId].Dhcp));
                                // DHCP changes use the reboot bit of the configuration, while
                                // address, mask and gateway below use
                                // ApplyChangesRequiresConfigure.
                                changesRequireRestart |= ((data.EthernetInterfaces_[hwIfId].IpConfigurations_[ipConfId].IpConfigCapabilities_ & PfdcpIpConfigCapabilities.ApplyChangesRequiresReboot) != 0);
                            }
                            if (configDiffData.EthernetInterfaces[hwIfId].IpConfigurations[ipConfId].AddressApplicable)
                            {
                                setValuesTask.Variables.Add(new PfdcpVarIPAddress(PfdcpKeys.IP.AddrIpv4(hwIfId, ipConfId), new IPAddress(configDiffData.EthernetInterfaces[hwIfId].IpConfigurations[ipConfId].Address.AddressBytes)));
                                changesRequireRestart |= ((data.EthernetInterfaces_[hwIfId].IpConfigurations_[ipConfId].IpConfigCapabilities_ & PfdcpIpConfigCapabilities.ApplyChangesRequiresConfigure) != 0);
                            }
                            if (configDiffData.EthernetInterfaces[hwIfId].IpConfigurations[ipConfId].SubnetMaskApplicable)
                            {
                                setValuesTask.Variables.Add(new PfdcpVarIPAddress(PfdcpKeys.IP.NetmaskIpv4(hwIfId, ipConfId), new IPAddress(configDiffData.EthernetInterfaces[hwIfId].IpConfigurations[ipConfId].SubnetMask.AddressBytes)));
                                changesRequireRestart |= ((data.EthernetInterfaces_[hwIfId].IpConfigurations_[ipConfId].IpConfigCapabilities_ & PfdcpIpConfigCapabilities.ApplyChangesRequiresConfigure) != 0);
                            }
                            if (configDiffData.EthernetInterfaces[hwIfId].IpConfigurations[ipConfId].DefaultGatewayApplicable)
                            {
                                setValuesTask.Variables.Add(new PfdcpVarIPAddress(PfdcpKeys.IP.GatewayIpv4(hwIfId, ipConfId), new IPAddress(configDiffData.EthernetInterfaces[hwIfId].IpConfigurations[ipConfId].DefaultGateway.AddressBytes)));
                                changesRequireRestart |= ((data.EthernetInterfaces_[hwIfId].IpConfigurations_[ipConfId].IpConfigCapabilities_ & PfdcpIpConfigCapabilities.ApplyChangesRequiresConfigure) != 0);
                            }
                            if (configDiffData.EthernetInterfaces[hwIfId].IpConfigurations[ipConfId].AcdEnabledApplicable)
                            {
                                setValuesTask.Variables.Add(new PfdcpVarBoolean(PfdcpKeys.IP.AcdEnabled(hwIfId, ipConfId), configDiffData.EthernetInterfaces[hwIfId].IpConfigurations[ipConfId].AcdEnabled));
                                changesRequireRestart |= ((data.EthernetInterfaces_[hwIfId].IpConfigurations_[ipConfId].IpConfigCapabilities_ & PfdcpIpConfigCapabilities.ApplyAcdChangesRequiresReboot) != 0);
                            }
                        }
                    }
                }
            }
            return changesRequireRestart;
        }

        #endregion

        #region Write Firmware

        protected virtual PfdcpFirmwareUpdateCapabilities ProcessFirmwareUpdateCapabilities(PfdcpFirmwareUpdateCapabilities deviceCaps)
        {
            // TFTP support is kept only when peripheral firmware update is also reported, because
            // ValidateFirmwareFile only accepts files for such devices. A device reporting TFTP
            // alone ends up without TFTP, and UpdateFirmware then returns false.
            if ((deviceCaps & PfdcpFirmwareUpdateCapabilities.SupportsTftpDownload) != 0 &&
                (deviceCaps & PfdcpFirmwareUpdateCapabilities.SupportsPeripheralFirmwareUpdate) == 0)
            {
                return deviceCaps & (~PfdcpFirmwareUpdateCapabilities.SupportsTftpDownload);
            }
            return deviceCaps;
        }

        /// <summary>
        /// File information returned by ValidateFirmwareFile; FirmwareData carries the extracted
        /// image, which UpdateFirmware takes back out of this type.
        /// </summary>
        protected class PfdcpDeviceTftpFirmwareFile : IPfdctFirmwareFileInfo
        {
            #region IPfdctFirmwareFileInfo Members

            public bool IsValid { get; set; }
            public string ValidationError { get; set; }
            public string Version { get; set; }
            public string Description { get; set; }

            #endregion

            public byte[] FirmwareData { get; set; }
        }

        /// <summary>
        /// IsValid stays false unless an image for the device's target id is found. Without a
        /// target id or peripheral update support only ValidationError is set; a file without a
        /// matching image sets Description instead.
        /// </summary>
        public virtual IPfdctFirmwareFileInfo ValidateFirmwareFile(string filename)
        {
            PfdcpDeviceTftpFirmwareFile fileInfo = new PfdcpDeviceTftpFirmwareFile();
            fileInfo.IsValid = false;
            if ((data.FirmwareUpdateCapabilities_ & PfdcpFirmwareUpdateCapabilities.SupportsPeripheralFirmwareUpdate) != 0)
            {
                if (String.IsNullOrEmpty(data.PfImageTargetId_))
                {
                    fileInfo.ValidationError = "Device did not return a usable Target Id for identification!";
                }
                else
                {
                    try
                    {
                        // The file is parsed as a modular firmware container and the image for the
                        // device's PfImageTargetId_ is extracted; any exception on the way ends up
                        // in ValidationError with its message.
                        System.IO.Stream inStream = System.IO.File.OpenRead(filename);
                        PrireLin.Tools.FirmwareFileFramework.Firmware firmware = new PrireLin.Tools.FirmwareFileFramework.Firmware(inStream, PrireLin.Tools.FirmwareFileFramework.Firmware.ImageType.Format2Modular, filename);
                        inStream.Close();
                        byte[] binData = firmware.GetBinaryImage(data.PfImageTargetId_, null);

                        if (binData == null)
                        {
                            fileInfo.Description = "File does not contain firmware data for the device!";
                        }
                        else
                        {
                            // Version and description start empty and are filled from the
                            // configuration entry of the target id, whose string references are
                            // resolved through the file's strings chunk.
                            fileInfo.Version = fileInfo.Description = String.Empty;
                            fileInfo.FirmwareData = binData;
                            fileInfo.IsValid = true;
                            PrireLin.Tools.FirmwareFileFramework.Asn1.Asn1ConfigurationTargetId target = firmware.ConfigurationChunk.ConfigurationRoot[data.PfImageTargetId_];
                            if (target != null)
                            {
                                PrireLin.Tools.FirmwareFileFramework.IndirectionResolver resolver = new PrireLin.Tools.FirmwareFileFramework.IndirectionResolver(firmware.StringsChunk);
                                if (target.Version != null)
                                {
                                    fileInfo.Version = target.Version.GetDissolvedValue(resolver);
                                }
                                if (target.Description != null)
                                {
                                    fileInfo.Description = target.Description.GetDissolvedValue(resolver);
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        fileInfo.ValidationError = "Reading of file failed: " + ex.Message;
                    }
                }
            }
            else
            {
                fileInfo.ValidationError = "File format not supported by device!";
            }
            return fileInfo;
        }

        /// <summary>
        /// Progress results carry ErrorCode.None, and ProcessFirmwareUpdateResult tells them apart
        /// from the final result by their type alone.
        /// </summary>
        protected class FirmwareUpdateProgressCommResult : CommResult
        {
            private string step;
            private double percentage;

            public FirmwareUpdateProgressCommResult(string step, double percentage)
                : base(ErrorCode.None)
            {
                this.step = step;
                this.percentage = percentage;
            }

            public string Step
            {
                get { return this.step; }
            }

            public double Percentage
            {
                get { return this.percentage; }
            }
        }

        /// <summary>
        /// Runs the whole update on the communication thread: proxy session, TFTP transfer, reboot,
        /// a 10 second pause and polling until the device answers again. Each step reports through
        /// the callback, and the final result ends the update.
        /// </summary>
        protected class CommTaskFirmwareUpdate : CommTask
        {
            /// <summary>
            /// Progress ranges: transfer 0 to 60, restart from 60 (0 + 60) for 10 points, waiting
            /// from 70 (60 + 10) for the last 30 points up to 100.
            /// </summary>
            private const int PercentageFileTransferOffset = 0;
            private const int PercentageFileTransfer = 60;
            private const int PercentageRestartOffset = PercentageFileTransferOffset + PercentageFileTransfer;
            private const int PercentageRestart = 10;
            private const int PercentageWaitAliveOffset = PercentageRestartOffset + PercentageRestart;
            private const int PercentageWaitAlive = 30;

            private string tftpFilename;
            private uint tftpTimeoutMs;
            private byte[] firmwareData;
            private PfdcpProxy proxy;
            private PfdctDeviceFirmwareUpdateProgressNotification progressNotification;
            private PfdctDeviceFirmwareUpdateCompletedCallback completedCallback;
            private double prevDataTransferProgress;
            private CommThreadCallbackDelegate commThreadCallback;

            /// <summary>
            /// Asserts a non-empty TFTP file name and non-empty firmware data as preconditions.
            /// </summary>
            public CommTaskFirmwareUpdate(int userId, PfdcpCommParams commParams, PfdcpProxy proxy, string tftpFilename, uint tftpTimeoutMs, byte[] firmwareData, PfdctDeviceFirmwareUpdateProgressNotification progressNotification, PfdctDeviceFirmwareUpdateCompletedCallback completedCallback)
                : base(userId, commParams, TimeSpan.Zero)
            {
                Trace.Assert(!String.IsNullOrEmpty(tftpFilename));
                Trace.Assert(firmwareData != null && firmwareData.Length > 0);
                this.proxy = proxy;
                this.tftpFilename = tftpFilename;
                this.tftpTimeoutMs = tftpTimeoutMs;
                this.firmwareData = firmwareData;
                this.progressNotification = progressNotification;
                this.completedCallback = completedCallback;
            }

            public PfdctDeviceFirmwareUpdateProgressNotification ProgressNotification
            {
                get { return this.progressNotification; }
            }

            public PfdctDeviceFirmwareUpdateCompletedCallback CompletedCallback
            {
                get { return this.completedCallback; }
            }

            protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, PfdcpCommunicationBaseClass.CommThreadCallbackDelegate commThreadCallback)
            {
                bool proxySessionForwardingActive = false;
                bool proxyConfigurationSessionActive = false;
                // When the target device is itself the proxy, an exclusive configuration session
                // is needed; otherwise a forwarding session. If opening a session fails,
                // NoProxySession is reported before the try block, so no session has to be ended.
                if (this.proxy != null && this.proxy.ProxyDeviceAssigned)
                {
                    if (this.proxy.IsProxyDevice(this.CommParams.IpAddress, this.CommParams.MacAddress))
                    {
                        // our device is the proxy device => start exclusive configuration session first
                        Log.Info(owner, "FirmwareUpdate: Current device is proxy device. Waiting to get exclusive access for update");
                        if (!this.proxy.StartConfigurationSession(owner))
                        {
                            commThreadCallback(this, new CommResult(ErrorCode.NoProxySession));
                            return;
                        }
                        Log.Info(owner, "FirmwareUpdate: Exclusive access for proxy device configuation granted. Starting update");
                        proxyConfigurationSessionActive = true;
                    }
                    else
                    {
                        // normal firmware update with proxy forwarding active
                        if (!this.proxy.StartSession(owner))
                        {
                            commThreadCallback(this, new CommResult(ErrorCode.NoProxySession));
                            return;
                        }
                        proxySessionForwardingActive = true;
                    }
                }

                try
                {
                    // Start TFTP transfer in separate task (to get progress notifications)
                    Log.Info(owner, "FirmwareUpdate: Transferring firmware file");
                    commThreadCallback(this, new FirmwareUpdateProgressCommResult("Transferring firmware file...", PercentageFileTransferOffset));
                    this.prevDataTransferProgress = PercentageFileTransferOffset;
                    // The callback is kept in a field because the TFTP progress handler runs
                    // outside this method and must report through it.
                    this.commThreadCallback = commThreadCallback;

                    PfdcpCommParams commParams = this.CommParams;
                    LORVINOR.FT.Communication.Tftp.TftpClient tftpClient = new LORVINOR.FT.Communication.Tftp.TftpClient(commParams.IpAddress.ToString());
                    tftpClient.SendEmptyDataPacketOnCancel = true;
                    tftpClient.ProgressEvent += new LORVINOR.FT.Communication.Tftp.TftpClient.ProgressHandler(tftpClient_ProgressEvent);
                    // A timeout of 0 leaves the TFTP client's own receive timeout unchanged.
                    if (this.tftpTimeoutMs > 0)
                    {
                        tftpClient.ReceiveTimeoutMs = (int)this.tftpTimeoutMs;
                    }

                    try
                    {
                        // Put polls tftpClient_CancelActionCallback, so CancelFirmwareUpdate can
                        // stop the transfer; any exception is reported with user code 0 and the
                        // exception text nested.
                        tftpClient.Put(this.tftpFilename, this.firmwareData, tftpClient_CancelActionCallback);
                    }
                    catch (Exception ex)
                    {
                        commThreadCallback(this, new CommUserResult(0, "Downloading firmware data failed!", new CommUserResult(0, ex.ToString())));
                        return;
                    }

                    // After a canceled transfer the device is told with CancelFirmwareUpdate =
                    // true; the result of that send is not checked before Canceled is reported.
                    if (this.Canceled)
                    {
                        List<PfdcpVariable> vars = new List<PfdcpVariable>();
                        vars.Add(new PfdcpVarBoolean("CancelFirmwareUpdate", true));
                        Send(pfdcpComm, this.CommParams, vars, 2, null, false);
                        commThreadCallback(this, new CommUserResult(0, "Downloading firmware data canceled!", new CommResult(ErrorCode.Canceled)));
                        Log.Info(owner, "FirmwareUpdate: Firmware Update canceled.");
                        return;
                    }

                    // File transfer completed successfully, prepare for restart
                    Log.Info(owner, "FirmwareUpdate: Restarting device");
                    commThreadCallback(this, new FirmwareUpdateProgressCommResult("Restarting device...", PercentageRestartOffset));

                    List<PfdcpVariable> writeVars = new List<PfdcpVariable>();
                    writeVars.Add(new PfdcpVarBoolean("Reboot", true));
                    // The reboot is written to the device's current parameters; a failed write
                    // ends the update with the write result nested.
                    CommResult writeResult = Send(pfdcpComm, this.CommParams, writeVars, 2, null, false);
                    if (!writeResult.IsSuccessful)
                    {
                        Log.Error(this, "Restarting device failed!");
                        commThreadCallback(this, new CommUserResult(0, "Restarting device failed!", writeResult));
                        return;
                    }

                    // give device some time to restart
                    if (!Sleep(TimeSpan.FromSeconds(10)))
                    {
                        Log.Info(owner, "FirmwareUpdate: Firmware Update canceled.");
                        commThreadCallback(this, new CommUserResult(0, "Waiting for reboot canceled!", new CommResult(ErrorCode.Canceled)));
                        return; // cancel
                    }

                    Log.Info(owner, "FirmwareUpdate: Polling device");
                    commThreadCallback(this, new FirmwareUpdateProgressCommResult("Waiting for device...", PercentageWaitAliveOffset));

                    // The poll ends on cancel, on a response with a real remote address, on any
                    // success once 5 seconds have passed, or on failure once 60 seconds have
                    // passed. Progress maps the elapsed share of 60 seconds onto 70..100; if half
                    // has elapsed and ElapsedPercentage gives 0.5, the step reports 85.
                    Timeout unicastTimeout = new Timeout(TimeSpan.FromSeconds(5));
                    Timeout absoluteTimeout = new Timeout(TimeSpan.FromSeconds(60));
                    CommResult result;
                    PfdcpCommParams commParam = this.CommParams;
                    // Broadcast with the device's MAC is used when no proxy is involved or the
                    // device is not the proxy, so the answer does not depend on the unicast
                    // address the device has after restarting.
                    if (this.proxy == null || // no proxy use requested
                        (this.proxy.ProxyDeviceAssigned && !this.proxy.IsProxyDevice(this.CommParams.IpAddress, this.CommParams.MacAddress))) // proxy device exists but command device is not proxy use broadcast
                    {
                        // CommParams set to broadcast IP, full MAC match
                        commParam = new PfdcpCommunicationBaseClass.PfdcpCommParams(IPAddress.BroadcastIPv4Address, this.CommParams.MacAddress, this.proxy, this.CommParams.IsLocatedInLocalSubnet);
                    }
                    List<PfdcpVariable> readVars = new List<PfdcpVariable>();
                    readVars.Add(new PfdcpVarGetConfigurationKeys(PfdcpDeviceIdentificationData.DeviceIdentificationKeys));
                    while (true)
                    {
                        result = Send(pfdcpComm, commParam, readVars, 0, null, false);
                        if (this.Canceled ||
                            (result.IsSuccessful && result.CommData.Responses[0].RemoteEndPoint.Address != System.Net.IPAddress.Any) ||
                            (result.IsSuccessful && unicastTimeout.IsElapsed) ||
                            (!result.IsSuccessful && absoluteTimeout.IsElapsed))
                        {
                            break;
                        }
                        if (!Sleep(TimeSpan.FromSeconds(1)))
                        {
                            Log.Info(owner, "FirmwareUpdate: Firmware Update canceled.");
                            commThreadCallback(this, new CommUserResult(0, "Polling device canceled!", new CommResult(ErrorCode.Canceled)));
                            return; // cancel
                        }
                        commThreadCallback(this, new FirmwareUpdateProgressCommResult("Waiting for device...", PercentageWaitAliveOffset + (absoluteTimeout.ElapsedPercentage * PercentageWaitAlive)));
                    }

                    if (this.Canceled)
                    {
                        Log.Info(owner, "FirmwareUpdate: Firmware Update canceled.");
                        commThreadCallback(this, new CommUserResult(0, "Polling device canceled!", new CommResult(ErrorCode.Canceled)));
                    }
                    else if (result.IsSuccessful)
                    {
                        Log.Info(owner, "FirmwareUpdate: Firmware Update completed.");
                        commThreadCallback(this, result);
                    }
                    else
                    {
                        Log.Error(owner, "FirmwareUpdate: Polling device failed!");
                        commThreadCallback(this, new CommUserResult(0, "Device not alive within timeout!", result));
                    }
                }
                finally
                {
                    // Ends whichever proxy session was opened, on every exit from the try block,
                    // including cancel and failure returns.
                    if (proxyConfigurationSessionActive)
                    {
                        this.proxy.EndConfigurationSession(owner);
                        Log.Info(owner, "FirmwareUpdate: Exclusive access for proxy device firmware update released");
                    }
                    else if (proxySessionForwardingActive)
                    {
                        this.proxy.EndSession(owner);
                    }
                }
            }

            // callback of TFTP to check for cancelation request
            private bool tftpClient_CancelActionCallback()
            {
                // Polled by the TFTP client during Put; a true value stops the transfer.
                return this.Canceled;
            }

            // callback of TFTP to get progress notifications
            private void tftpClient_ProgressEvent(int currentBlockNo, int totalBlockCount)
            {
                // Block counts are scaled onto 0..60, with guards for a zero total and for a block
                // number past the end. With 500 blocks, block 10 gives 1.2 and is not reported;
                // block 17 gives 2.04 and is.
                double progress;
                if (totalBlockCount <= 0)
                {
                    progress = PercentageFileTransferOffset;
                }
                else if (currentBlockNo > totalBlockCount)
                {
                    progress = PercentageFileTransferOffset + PercentageFileTransfer;
                }
                else
                {
                    progress = PercentageFileTransferOffset + ((double)currentBlockNo / (double)totalBlockCount) * PercentageFileTransfer;
                }

                // Only steps of at least 2 points are reported, which limits callbacks to roughly
                // 30 over the whole transfer.
                if (progress - this.prevDataTransferProgress >= 2)
                {
                    this.commThreadCallback(this, new FirmwareUpdateProgressCommResult("Transferring firmware file...", progress));
                    this.prevDataTransferProgress = progress;
                }
            }
        }

        /// <summary>
        /// Only a Configured device with TFTP support and a valid file is updated; otherwise false
        /// is returned and nothing is queued. The file info has to be the type returned by
        /// ValidateFirmwareFile, since its FirmwareData is taken from that type.
        /// </summary>
        public virtual bool UpdateFirmware(string filename, IPfdctFirmwareFileInfo firmwareFileInfo,
            PfdctDeviceFirmwareUpdateProgressNotification updateProgressNotification, PfdctDeviceFirmwareUpdateCompletedCallback updateCompletedCallback)
        {
            if (this.State != PfdctDeviceState.Configured ||
                (data.FirmwareUpdateCapabilities_ & PfdcpFirmwareUpdateCapabilities.SupportsTftpDownload) == 0 ||
                !firmwareFileInfo.IsValid)
            {
                return false;
            }

            // IsConfiguring is set before queuing, so RefreshData, Reboot and other calls stay out
            // of the way until the result restarts communication.
            IsConfiguring = true;
            this.taskFirmwareUpdate = new CommTaskFirmwareUpdate((int)CommTaskId.FirmwareUpdate, this.CommParams, this.Proxy, data.TftpFilename_, data.TftpTimeoutMs_,
                (firmwareFileInfo as PfdcpDeviceTftpFirmwareFile).FirmwareData, updateProgressNotification, updateCompletedCallback);
            // Clearing the queue drops the cyclic reads, so the update task runs next.
            lock (CommQueue)
            {
                CommQueue.Clear();
                CommQueue.Insert(0, this.taskFirmwareUpdate);
                NewTaskEvent.Set();
            }
            return true;
        }

        /// <summary>
        /// Progress results go to the progress notification; any other result is final, calls the
        /// completion callback with success or the error details, forgets the task and restarts the
        /// read chain from stage 0.
        /// </summary>
        private void ProcessFirmwareUpdateResult(CommTask commTask, PfdcpCommunicationBaseClass.CommResult result)
        {
            if (result is FirmwareUpdateProgressCommResult)
            {
                if (this.taskFirmwareUpdate.ProgressNotification != null)
                {
                    this.taskFirmwareUpdate.ProgressNotification(this, (result as FirmwareUpdateProgressCommResult).Step, (result as FirmwareUpdateProgressCommResult).Percentage);
                }
            }
            else
            {
                // update ended, success or not, prepare new callback
                if (result.IsSuccessful)
                {
                    if (this.taskFirmwareUpdate.CompletedCallback != null)
                    {
                        this.taskFirmwareUpdate.CompletedCallback(this, true, null);
                    }
                }
                else
                {
                    Log.Error(this, new CommUserResult(0, "Firmware Update failed!", result).ToLogString());
                    if (this.taskFirmwareUpdate.CompletedCallback != null)
                    {
                        this.taskFirmwareUpdate.CompletedCallback(this, false, result.ErrorDetails);
                    }
                }
                this.taskFirmwareUpdate = null;
                this.RestartCommunication(false);
            }
        }

        /// <summary>
        /// Marks the running task as canceled; the task itself notices through its Canceled checks,
        /// sleeps and the TFTP cancel callback.
        /// </summary>
        public virtual void CancelFirmwareUpdate()
        {
            if (this.taskFirmwareUpdate != null)
            {
                this.taskFirmwareUpdate.Cancel();
            }
        }

        #endregion

        #region CommThread Task Handling

        /// <summary>
        /// Every activation of the communication thread starts with a fresh static read.
        /// </summary>
        protected override void OnCommThreadActivate()
        {
            RestartCommunication(false);
        }

        /// <summary>
        /// Broadcast is forced by BroadcastOnly mode or an unknown address, otherwise the argument
        /// decides. The proxy goes into the parameters only for broadcast, and the device counts as
        /// local exactly when no proxy was given to Start. With Default mode, a known address and
        /// fallbackToBroadcast true, broadcast parameters are used and a unicast check task is
        /// queued as well.
        /// </summary>
        protected virtual void RestartCommunication(bool fallbackToBroadcast)
        {
            Log.Info(this, "Starting connection procedure");
            bool useBroadcast = (this.communicationMode == PfdcpCommunicationMode.BroadcastOnly || this.ipAddress.IsEmpty) ? true : fallbackToBroadcast;
            bool isLocatedInLocalSubnet = (this.proxy == null);
            this.commParams = new PfdcpCommunicationBaseClass.PfdcpCommParams(useBroadcast ? IPAddress.BroadcastIPv4Address : this.ipAddress,
                data.EthernetInterfaces[0].MacAddress,
                useBroadcast ? this.proxy : null,
                isLocatedInLocalSubnet);
            // The flag stays set until CommThreadCallbackSuccess finishes the first full read
            // cycle.
            IsConfiguring = true;

            CommTaskReadOptimizedStatic readStaticTask = new CommTaskReadOptimizedStatic((int)CommTaskId.ReadStaticVariables, this.commParams, TimeSpan.Zero);
            ConfigureReadStaticTask(0, readStaticTask);
            foreach (IPfdcpCustomValuesAddin addin in this.customValuesAddins)
            {
                addin.ConfigureReadStaticTask(0, readStaticTask);
            }

            // Clearing the queue drops every pending task, including cyclic reads and an earlier
            // unicast check, so only the new chain remains.
            lock (CommQueue)
            {
                CommQueue.Clear();
                CommQueue.Add(readStaticTask);
                if (fallbackToBroadcast && this.communicationMode != PfdcpCommunicationMode.BroadcastOnly && !this.ipAddress.IsEmpty)
                {
                    // keep checking whether the device becomes reachable by unicast again
                    Log.Info(this, "Starting Unicast IP observer for address {0}", this.ipAddress);
                    CommQueue.Add(new CommTaskCheckForUnicast((int)CommTaskId.CheckForUnicast, this.commParams, this.ipAddress));
                }
                NewTaskEvent.Set();
            }
        }

        /// <summary>
        /// Firmware results are handled first because progress results arrive many times during one
        /// task. Unicast check failures are ignored and a success switches back to unicast.
        /// </summary>
        protected override void CommThreadCallback(CommTask commTask, CommResult result)
        {
            if (commTask.UserId == (int)CommTaskId.FirmwareUpdate)
            {
                ProcessFirmwareUpdateResult(commTask, result);
                return;
            }

            if (commTask.UserId == (int)CommTaskId.CheckForUnicast)
            {
                if (result.IsSuccessful)
                {
                    Log.Info(this, "Unicast test (IP {0}) succeeded. Restarting unicast communication.", this.ipAddress);
                    RestartCommunication(false);
                }
                return;
            }

            if (result.IsSuccessful)
            {
                // A successful answer from a different address is taken over. In Default mode with
                // a non-empty new address, communication restarts on that address and this result
                // is dropped; in BroadcastOnly mode the result is still processed.
                IPAddress responseAddress = new IPAddress(result.CommData.Response.RemoteEndPoint.Address);
                if (responseAddress != this.ipAddress)
                {
                    Log.Info(this, "IP address has changed from {0} to {1}.", this.ipAddress, responseAddress);
                    this.ipAddress = responseAddress;
                    if (!this.ipAddress.IsEmpty && this.communicationMode == PfdcpCommunicationMode.Default)
                    {
                        RestartCommunication(false);
                        return;
                    }
                }
                CommThreadCallbackSuccess(commTask, result);
                return;
            }

            // Failures arriving after shutdown are ignored.
            if (!this.IsActive)
            {
                return;
            }

            // A dynamic read reports Canceled when it runs more than two intervals after its
            // previous run, which here restarts the read chain.
            if (commTask.UserId == (int)CommTaskId.ReadDynamicVariables && result.ErrorCode == ErrorCode.Canceled)
            {
                Log.Info(this, "Cyclic read of dynamic values timed out. Restarting communication...");
                RestartCommunication(false);
            }
            else if (commTask.UserId == (int)CommTaskId.SetDeviceConfigValue || commTask.UserId == (int)CommTaskId.SetNetworkConfigValue)
            {
                // User code 2 comes from CommTaskSetConfiguration when the values were written but
                // the device did not answer afterwards, and maps to SuccessfulLostConnection;
                // every other failure maps to Failed. Both write task types derive from
                // CommTaskSetValuesExt.
                Log.Error(this, new CommUserResult(0, "Lost communication to device while setting new configuration!", result).ToLogString());
                RestartCommunication(false);
                PfdctDeviceWriteCompletedCallback writeCompletedCallback = (commTask as CommTaskSetValuesExt).WriteCompletedCallback;
                if (writeCompletedCallback != null)
                {
                    if (result.IsUserDefinedError && result.UserErrorCode == 2)
                    {
                        writeCompletedCallback(this, PfdctWriteResult.SuccessfulLostConnection);
                    }
                    else
                    {
                        writeCompletedCallback(this, PfdctWriteResult.Failed);
                    }
                }
            }
            else if (commTask.UserId == (int)CommTaskId.RebootReset)
            {
                // User code 1 comes from CommTaskRebootReset when the device refused the command
                // and maps to StateConflict; everything else maps to Failed.
                Log.Error(this, new CommUserResult(0, "Error while resetting/rebooting device!", result).ToLogString());
                RestartCommunication(false);
                PfdctResetRebootResult resetRebootResult;
                if (result.IsUserDefinedError && result.UserErrorCode == 1)
                {
                    resetRebootResult = PfdctResetRebootResult.StateConflict;
                }
                else
                {
                    resetRebootResult = PfdctResetRebootResult.Failed;
                }
                PfdctDeviceResetRebootCompletedCallback completedCallback = (commTask as CommTaskRebootReset).CompletedCallback;
                if (completedCallback != null)
                {
                    completedCallback(this, resetRebootResult);
                }
            }
            else
            {
                // A missing answer on unicast leads to a broadcast retry; a missing answer on
                // broadcast, or any other error, shuts the device down. A failed locate task also
                // reports Failed to its callback afterwards.
                if (result.ErrorCode == ErrorCode.PfdcpNoAnswer)
                {
                    if (!this.commParams.IpAddress.IsBroadcast)
                    {
                        Log.Info(this, "Communication to PFDCP device using unicast address failed. Falling back to broadcast.");
                        RestartCommunication(true);
                    }
                    else
                    {
                        Log.Error(this, "Communication to PFDCP device failed. Stopping communication thread.");
                        ShutDown();
                    }
                }
                else
                {
                    Log.Error(this, new CommUserResult(0, string.Format("Task {0} returned with error! Stopping communication thread.", (CommTaskId)commTask.UserId), result).ToLogString());
                    ShutDown();
                }

                if (commTask.UserId == (int)CommTaskId.Locate)
                {
                    PfdctDeviceLocateCallback locateCallback = (commTask as CommTaskLocate).LocateCompletedCallback;
                    if (locateCallback != null)
                    {
                        locateCallback(this, PfdctLocateResult.Failed);
                    }
                }
            }
        }

        /// <summary>
        /// The stage is kept in the low 16 bits of UserId: the first task 0x00010000 leads to stage
        /// 1 and id 0x00010001, whose answer leads to stage 2 and id 0x00010002. The masked compare
        /// matches every stage, and the previous task is passed on so its required keys and
        /// variables carry over.
        /// </summary>
        protected virtual void CommThreadCallbackSuccess(CommTask commTask, CommResult result)
        {
            if ((commTask.UserId & 0xFFFF0000) == (int)CommTaskId.ReadStaticVariables)
            {
                UpdateCommDelay(result.CommData);
                int stage = (commTask.UserId & 0xFFFF) + 1;
                CommTaskReadOptimizedStatic readStaticTask = new CommTaskReadOptimizedStatic((int)CommTaskId.ReadStaticVariables | stage, this.commParams, TimeSpan.Zero, commTask as CommTaskReadOptimizedStatic);
                ConfigureReadStaticTask(stage, readStaticTask);
                foreach (IPfdcpCustomValuesAddin addin in this.customValuesAddins)
                {
                    addin.ConfigureReadStaticTask(stage, readStaticTask);
                }

                // A non-empty task continues the chain. An empty one ends the static phase: the
                // subnet name is built from the local address the answer came in on, static values
                // are processed, and the cyclic dynamic read with a 10 second interval is built.
                if (!readStaticTask.IsEmpty)
                {
                    lock (CommQueue)
                    {
                        CommQueue.Add(readStaticTask);
                        NewTaskEvent.Set();
                    }
                }
                else
                {
                    // all static values are read, continue with cyclic read of dynamic values
                    CreateSubnetName(new IPAddress(result.CommData.Response.LocalEndPoint.Address));
                    ProcessStaticVariables(readStaticTask.VariablesRead);
                    foreach (IPfdcpCustomValuesAddin addin in this.customValuesAddins)
                    {
                        addin.ProcessStaticVariables(readStaticTask.VariablesRead);
                    }

                    CommTaskReadOptimizedDynamic readDynamicTask = new CommTaskReadOptimizedDynamic((int)CommTaskId.ReadDynamicVariables, this.commParams, TimeSpan.FromSeconds(10));
                    ConfigureReadDynamicTask(readDynamicTask);
                    foreach (IPfdcpCustomValuesAddin addin in this.customValuesAddins)
                    {
                        addin.ConfigureReadDynamicTask(readDynamicTask);
                    }

                    if (!readDynamicTask.IsEmpty)
                    {
                        lock (CommQueue)
                        {
                            CommQueue.Add(readDynamicTask);
                            NewTaskEvent.Set();
                        }
                    }
                    else
                    {
                        // With no dynamic keys at all, the connection is complete as soon as the
                        // static values are processed.
                        Log.Info(this, "Connection established successfully.");
                        IsConfiguring = false;
                        OnDeviceDataChanged(EventArgs.Empty);
                    }
                }
            }
            else if (commTask.UserId == (int)CommTaskId.ReadDynamicVariables)
            {
                // The first dynamic success after a restart ends configuring and always raises
                // DeviceDataChanged; later cycles raise DeviceDataChanged only when a value
                // changed, and DeviceDataUpdated otherwise.
                CommTaskReadOptimizedDynamic readDynamicTask = commTask as CommTaskReadOptimizedDynamic;
                bool dataChanged;
                ProcessDynamicVariables(readDynamicTask.VariablesRead, out dataChanged);
                foreach (IPfdcpCustomValuesAddin addin in this.customValuesAddins)
                {
                    bool addinDataChanged;
                    addin.ProcessDynamicVariables(readDynamicTask.VariablesRead, out addinDataChanged);
                    dataChanged |= addinDataChanged;
                }
                UpdateCommDelay(result.CommData);

                if (this.isConfiguring)
                {
                    Log.Info(this, "Connection established successfully.");
                    IsConfiguring = false;
                    OnDeviceDataChanged(EventArgs.Empty);
                }
                else if (dataChanged)
                {
                    OnDeviceDataChanged(EventArgs.Empty);
                }
                else
                {
                    OnDeviceDataUpdated(EventArgs.Empty);
                }
            }
            else if (commTask.UserId == (int)CommTaskId.SetDeviceConfigValue || commTask.UserId == (int)CommTaskId.SetNetworkConfigValue)
            {
                // The read chain restarts before the callback runs, so a caller reacting to
                // success finds the device configuring while the new values are read back.
                RestartCommunication(false);
                PfdctDeviceWriteCompletedCallback writeCompletedCallback = (commTask as CommTaskSetValuesExt).WriteCompletedCallback;
                if (writeCompletedCallback != null)
                {
                    writeCompletedCallback(this, PfdctWriteResult.Successful);
                }
            }
            else if (commTask.UserId == (int)CommTaskId.RebootReset)
            {
                RestartCommunication(false);
                PfdctDeviceResetRebootCompletedCallback completedCallback = (commTask as CommTaskRebootReset).CompletedCallback;
                if (completedCallback != null)
                {
                    completedCallback(this, PfdctResetRebootResult.Done);
                }
            }
            else if (commTask.UserId == (int)CommTaskId.Locate)
            {
                // A cyclic locate task repeats every 5 seconds; the callback is cleared before its
                // first call so it is notified only once.
                CommTaskLocate locateTask = commTask as CommTaskLocate;
                PfdctDeviceLocateCallback locateCallback = locateTask.LocateCompletedCallback;
                if (locateCallback != null)
                {
                    // notify only once for cyclic locate tasks
                    locateTask.LocateCompletedCallback = null;
                    locateCallback(this, PfdctLocateResult.Successful);
                }
            }
        }

        /// <summary>
        /// Broadcast sets TimeSpan.MinValue as a marker. Otherwise a larger frame delay replaces
        /// the average outright and a smaller one is averaged in: from 40 ms, a 20 ms frame gives
        /// 30 ms, while a 100 ms frame gives 100 ms.
        /// </summary>
        protected void UpdateCommDelay(PfdcpResponse commData)
        {
            if (this.commParams.IpAddress.IsBroadcast)
            {
                this.commParams.AverageResponseDelay = TimeSpan.MinValue;
                return;
            }
            if (!PfdcpResponse.IsEmpty(commData))
            {
                foreach (PfdcpResponseFrame responseFrame in commData.Responses)
                {
                    if (responseFrame.ResponseDelay > this.commParams.AverageResponseDelay)
                    {
                        this.commParams.AverageResponseDelay = responseFrame.ResponseDelay;
                    }
                    else
                    {
                        this.commParams.AverageResponseDelay = TimeSpan.FromMilliseconds((this.commParams.AverageResponseDelay.TotalMilliseconds + responseFrame.ResponseDelay.TotalMilliseconds) / 2);
                    }
                }
            }
        }

        /// <summary>
        /// Task kinds sit in the upper 16 bits, leaving the lower 16 bits free, which the static
        /// read uses for its stage number.
        /// </summary>
        protected enum CommTaskId
        {
            ReadStaticVariables = 0x00010000,
            ReadDynamicVariables = 0x00030000,

            Locate = 0x00050000,
            Unlocate = 0x00060000,
            SetDeviceConfigValue = 0x00070000,
            SetNetworkConfigValue = 0x00080000,

            DumpLog = 0x00090000,
            ClearLog = 0x000A0000,

            RebootReset = 0x000B0000,

            FirmwareUpdate = 0x000C0000,


            CheckForUnicast = 0x000D0000,

            Custom = 0x00100000,
        }

        // optimized read methods need a different CommTask implementation to avoid packet flooding with slower devices

        protected internal class CommTaskReadOptimizedDynamic : CommTask
        {
            /// <summary>
            /// lastRun records the start of the previous run so a run that comes much later than
            /// its interval can be detected.
            /// </summary>
            private List<string> keysToRead = new List<string>();
            private PfdcpVariableList variablesRead = new PfdcpVariableList();
            private DateTime lastRun = DateTime.MinValue;

            public CommTaskReadOptimizedDynamic(int userId, PfdcpCommParams commParams, TimeSpan interval)
                : base(userId, commParams, interval)
            {
            }

            public List<string> KeysToRead
            {
                get { return keysToRead; }
            }

            public PfdcpVariableList VariablesRead
            {
                get { return variablesRead; }
            }

            public bool IsEmpty
            {
                get
                {
                    return this.keysToRead.Count == 0;
                }
            }

            /// <summary>
            /// variablesRead is replaced at the start of each run, so values from the previous
            /// cycle never remain when a key is missing from the new answer.
            /// </summary>
            protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, CommThreadCallbackDelegate commThreadCallback)
            {
                CommResult overallResult = null;
                int keyIndex = 0;
                this.variablesRead = new PfdcpVariableList();

                // When more than two intervals have passed since the previous run, for example 25
                // seconds with a 10 second interval, Canceled is reported before the read
                // continues.
                if (this.lastRun != DateTime.MinValue &&
                    (DateTime.Now - this.lastRun > Interval + Interval))
                {
                    commThreadCallback(this, new CommResult(ErrorCode.Canceled));
                }
                this.lastRun = DateTime.Now;

                while (keyIndex < this.keysToRead.Count)
                {
                    List<string> keys = new List<string>();
                    int estimatedPacketSize;
                    // Keys are added while the estimate is below 1400, so the last key may push a
                    // packet past it. With 500 bytes per key the estimates are 0, 500, 1000 before
                    // each addition, and the packet holds 3 keys totalling 1500.
                    for (estimatedPacketSize = 0; 
                        keyIndex < this.keysToRead.Count && estimatedPacketSize < 1400;
                        keyIndex++)
                    {
                        estimatedPacketSize += PfdcpConsts.EstimatedVariableLength(this.keysToRead[keyIndex]);
                        keys.Add(this.keysToRead[keyIndex]);
                    }

                    List<PfdcpVariable> vars = new List<PfdcpVariable>();
                    vars.Add(new PfdcpVarGetConfigurationKeys(keys));
                    CommResult readResult = Send(pfdcpComm, CommParams, vars, 2, null, false);
                    if (readResult.IsSuccessful)
                    {
                        // The first successful answer becomes the overall result and later answers
                        // are appended to its response list; any failed packet ends the run with
                        // that failure.
                        this.variablesRead.AddRange(readResult.CommData.Response.Frame.Variables);
                        if (overallResult == null)
                        {
                            overallResult = readResult;
                        }
                        else
                        {
                            overallResult.CommData.Responses.Add(readResult.CommData.Response);
                        }
                    }
                    else
                    {
                        commThreadCallback(this, readResult);
                        return;
                    }
                }
                commThreadCallback(this, overallResult);
            }
        }

        // optimized read methods need a different CommTask implementation to avoid packet flooding with slower devices
        protected internal class CommTaskReadOptimizedStatic : CommTask
        {
            /// <summary>
            /// Root keys are sent first in every packet, required keys fill the remaining room, and
            /// guessed keys only ride along in space left over. keysRequested prevents a key from
            /// being requested twice, and variablesRead accumulates across stages through the
            /// constructor.
            /// </summary>
            private List<string> rootKeysToRead = new List<string>();
            private List<string> requiredKeysToRead = new List<string>();
            private List<string> guessedKeysToRead = new List<string>();
            private List<string> keysRequested = new List<string>();
            private PfdcpVariableList variablesRead = new PfdcpVariableList();
            private bool taskExecuted = false;

            /// <summary>
            /// Only required keys, requested keys and variables are carried over; root and guessed
            /// keys of the previous stage are not.
            /// </summary>
            public CommTaskReadOptimizedStatic(int userId, PfdcpCommParams commParams, TimeSpan interval, CommTaskReadOptimizedStatic previousRequest = null)
                : base(userId, commParams, interval)
            {
                if (previousRequest != null)
                {
                    this.requiredKeysToRead.AddRange(previousRequest.requiredKeysToRead);
                    this.keysRequested.AddRange(previousRequest.keysRequested);
                    this.variablesRead.AddRange(previousRequest.VariablesRead);
                }
            }

            public List<string> RootKeysToRead
            {
                get { return rootKeysToRead; }
            }
            public List<string> RequiredKeysToRead
            {
                get { return requiredKeysToRead; }
            }
            public List<string> GuessedKeysToRead
            {
                get { return guessedKeysToRead; }
            }
            public List<string> KeysRequested
            {
                get { return keysRequested; }
            }
            public PfdcpVariableList VariablesRead
            {
                get { return variablesRead; }
            }
            /// <summary>
            /// Guessed keys do not count, so a stage holding only guesses is treated as empty and
            /// ends the static phase.
            /// </summary>
            public bool IsEmpty
            {
                get
                {
                    return (this.rootKeysToRead.Count == 0 && this.requiredKeysToRead.Count == 0);
                }
            }

            /// <summary>
            /// Each instance runs once, which the assert guards; CommThreadCallbackSuccess always
            /// builds a new task for the next stage.
            /// </summary>
            protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, CommThreadCallbackDelegate commThreadCallback)
            {
                Trace.Assert(!this.taskExecuted);
                this.taskExecuted = true;
                CommResult overallResult = null;
                int keyIndex = 0;

                // Without root keys, all required keys are moved to the root list, so the loop
                // below sends every one of them in this run instead of leaving some for a later
                // stage.
                if (this.rootKeysToRead.Count == 0)
                {
                    // Optimization: if no root keys are present, we can already read all required keys
                    this.rootKeysToRead.AddRange(this.requiredKeysToRead);
                    this.requiredKeysToRead.Clear();
                }

                // Each packet takes root keys until the estimate reaches 1222, then required keys,
                // then guessed keys. With two root keys of 150 and required keys of 400, the
                // estimate goes 300, 700, 1100, 1500, so the packet carries 2 root and 3 required
                // keys and no guesses.
                while (keyIndex < this.rootKeysToRead.Count)
                {
                    List<string> keys = new List<string>();
                    int estimatedPacketSize;
                    for (estimatedPacketSize = 0; 
                        keyIndex < this.rootKeysToRead.Count && estimatedPacketSize < 1222;
                        keyIndex++)
                    {
                        estimatedPacketSize += PfdcpConsts.EstimatedVariableLength(this.rootKeysToRead[keyIndex]);
                        keys.Add(this.rootKeysToRead[keyIndex]);
                    }
                    // Consumed keys are removed from the front of each list; required keys left
                    // over remain for the next stage, and guessed keys left over are dropped with
                    // this task.
                    this.rootKeysToRead.RemoveRange(0, keyIndex);
                    keyIndex = 0;

                    for (; 
                        keyIndex < this.requiredKeysToRead.Count &&
                        estimatedPacketSize < 1222;
                        keyIndex++)
                    {
                        estimatedPacketSize += PfdcpConsts.EstimatedVariableLength(this.requiredKeysToRead[keyIndex]);
                        keys.Add(this.requiredKeysToRead[keyIndex]);
                    }
                    this.requiredKeysToRead.RemoveRange(0, keyIndex);
                    keyIndex = 0;

                    for (; 
                        keyIndex < this.guessedKeysToRead.Count &&
                        estimatedPacketSize < 1222;
                        keyIndex++)
                    {
                        estimatedPacketSize += PfdcpConsts.EstimatedVariableLength(this.guessedKeysToRead[keyIndex]);
                        keys.Add(this.guessedKeysToRead[keyIndex]);
                    }
                    this.guessedKeysToRead.RemoveRange(0, keyIndex);

                    // Every sent key is recorded, including guesses that the device does not
                    // answer, so AddRequiredKeyIfNotReadYet will not ask for them again.
                    this.keysRequested.AddRange(keys);
                    List<PfdcpVariable> vars = new List<PfdcpVariable>();
                    vars.Add(new PfdcpVarGetConfigurationKeys(keys));
                    CommResult readResult = Send(pfdcpComm, CommParams, vars, 2, null, false);
                    if (readResult.IsSuccessful)
                    {
                        this.VariablesRead.AddRange(readResult.CommData.Response.Frame.Variables);
                        if (overallResult == null)
                        {
                            overallResult = readResult;
                        }
                        else
                        {
                            overallResult.CommData.Responses.Add(readResult.CommData.Response);
                        }
                    }
                    else
                    {
                        commThreadCallback(this, readResult);
                        return;
                    }
                    keyIndex = 0;
                }
                commThreadCallback(this, overallResult);
            }
            /// <summary>
            /// Skips a key only if it was already requested; unlike the required variant it does
            /// not check the root list for duplicates.
            /// </summary>
            public void AddRootKeyIfNotReadYet(string key)
            {
                if (!this.keysRequested.Contains(key))
                {
                    this.rootKeysToRead.Add(key);
                }
            }
            /// <summary>
            /// Skips a key that was already requested or is already waiting in the required list.
            /// </summary>
            public void AddRequiredKeyIfNotReadYet(string key)
            {
                if (!this.keysRequested.Contains(key) && !this.requiredKeysToRead.Contains(key))
                {
                    RequiredKeysToRead.Add(key);
                }
            }
        }

        /// <summary>
        /// Locate = true is written every 5 seconds; Locate = false uses a zero interval.
        /// </summary>
        protected class CommTaskLocate : CommTaskSetValues
        {
            #region Constructor
            public CommTaskLocate(PfdcpCommParams commParams, bool locate, PfdctDeviceLocateCallback locateCompletedCallback)
                : base((int)CommTaskId.Locate, commParams, locate ? TimeSpan.FromSeconds(5) : TimeSpan.Zero)
            {
                Variables.Add(new PfdcpVarBoolean("Locate", locate));
                this.LocateCompletedCallback = locateCompletedCallback;

            }
            #endregion

            public PfdctDeviceLocateCallback LocateCompletedCallback { get; set; }
        }

        /// <summary>
        /// Probes the known unicast address while communication runs on broadcast, using parameters
        /// without a proxy. The first run only clears the flag, so the first probe comes one
        /// interval later.
        /// </summary>
        protected class CommTaskCheckForUnicast : CommTask
        {
            private static readonly TimeSpan UnicastCheckIntervalMax = TimeSpan.FromSeconds(60);
            private bool isInitialRun = true;

            public CommTaskCheckForUnicast(int userId, PfdcpCommParams commParams, IPAddress unicastAddress)
                : base(userId, new PfdcpCommParams(unicastAddress, commParams.MacAddress, null, commParams.IsLocatedInLocalSubnet), TimeSpan.FromSeconds(5))
            {
                // empty
            }

            public override TimeSpan NextInterval
            {
                get
                {
                    // After the first run each read of NextInterval doubles the stored interval: 5
                    // seconds become 10, 20, 40, then 60 as the cap, and it stays at 60.
                    TimeSpan newInterval = base.Interval;
                    if (this.isInitialRun == false && newInterval != TimeSpan.Zero && newInterval < UnicastCheckIntervalMax)
                    {
                        newInterval = newInterval + newInterval;
                        if (newInterval > UnicastCheckIntervalMax)
                        {
                            newInterval = UnicastCheckIntervalMax;
                        }
                        base.Interval = newInterval;
                    }
                    return newInterval;
                }
            }

            protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, CommThreadCallbackDelegate commThreadCallback)
            {
                if (this.isInitialRun)
                {
                    this.isInitialRun = false;
                }
                else
                {
                    List<PfdcpVariable> vars = new List<PfdcpVariable>();
                    vars.Add(new PfdcpVarGetConfigurationKeys(PfdcpDeviceIdentificationData.DeviceIdentificationKeys));
                    // Success makes CommThreadCallback restart communication on unicast; a failed
                    // probe is ignored there, and the task keeps probing.
                    CommResult result = Send(pfdcpComm, this.CommParams, vars, 0, null, false);
                    commThreadCallback(this, result);
                }
            }
        }

        /// <summary>
        /// Runs reboot or reset inside a proxy session when needed, then waits and polls the device
        /// the same way the firmware update does.
        /// </summary>
        protected class CommTaskRebootReset : CommTaskSetValues
        {
            private bool reboot;
            private bool resetToDefaults;
            private PfdcpProxy proxy;
            private PfdctDeviceResetRebootCompletedCallback completedCallback;

            #region Constructor
            public CommTaskRebootReset(int userId, PfdcpCommParams commParams, PfdcpProxy proxy, bool reboot, bool resetToDefaults, PfdctDeviceResetRebootCompletedCallback completedCallback = null)
                : base(userId, commParams, TimeSpan.Zero)
            {
                this.reboot = reboot;
                this.resetToDefaults = resetToDefaults;
                this.proxy = proxy;
                this.completedCallback = completedCallback;
            }

            #endregion

            public PfdctDeviceResetRebootCompletedCallback CompletedCallback
            { 
                get { return this.completedCallback; }
            }

            protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, CommThreadCallbackDelegate commThreadCallback)
            {
                bool proxySessionForwardingActive = false;
                bool proxyConfigurationSessionActive = false;
                if (this.proxy != null && this.proxy.ProxyDeviceAssigned)
                {
                    if (this.proxy.IsProxyDevice(this.CommParams.IpAddress, this.CommParams.MacAddress))
                    {
                        // our device is the proxy device => start exclusive configuration session first
                        Log.Info(owner, "Reset/Reboot: Current device is proxy device. Waiting to get exclusive access for action");
                        if (!this.proxy.StartConfigurationSession(owner))
                        {
                            commThreadCallback(this, new CommResult(ErrorCode.NoProxySession));
                            return;
                        }
                        Log.Info(owner, "Reset/Reboot: Exclusive access for proxy device configuation granted. Starting action");
                        proxyConfigurationSessionActive = true;
                    }
                    else
                    {
                        // normal Reset/Reboot with proxy forwarding active
                        if (!this.proxy.StartSession(owner))
                        {
                            commThreadCallback(this, new CommResult(ErrorCode.NoProxySession));
                            return;
                        }
                        proxySessionForwardingActive = true;
                    }
                }
                try
                {
                    // Variables are rebuilt on each run, so a repeated run does not add the
                    // command twice.
                    Variables.Clear();
                    if (resetToDefaults)
                    {
                        Variables.Add(new PfdcpVarBoolean("ResetToDefaults", this.reboot));
                        if (this.reboot)
                        {
                            Log.Info(owner, "Reset/Reboot: Resetting and rebooting device");
                        }
                        else
                        {
                            Log.Info(owner, "Reset/Reboot: Resetting device");
                        }
                    }
                    else if (this.reboot)
                    {
                        Variables.Add(new PfdcpVarBoolean("Reboot", true));
                        Log.Info(owner, "Reset/Reboot: Rebooting device");
                    }
                    // A device refusing the command gives user code 1, which CommThreadCallback
                    // reports as StateConflict; other failures get user code 0.
                    CommResult result = Send(pfdcpComm, CommParams, Variables, 2);
                    if (!result.IsSuccessful)
                    {
                        if (result.ErrorCode == ErrorCode.PfdcpResponseWithErrorCode)
                        {
                            commThreadCallback(this, new CommUserResult(1, "Reset/Reboot: Reset/reboot command refused by device!", result));
                        }
                        else
                        {
                            commThreadCallback(this, new CommUserResult(0, "Reset/Reboot: Writing reset/reboot command failed!", result));
                        }
                        return;
                    }

                    // give device some time to start rebooting/resetting
                    if (this.Canceled)
                    {
                        commThreadCallback(this, new CommResult(ErrorCode.Canceled));
                        return;
                    }
                    if (!Sleep(TimeSpan.FromSeconds(10)))
                    {
                        commThreadCallback(this, new CommResult(ErrorCode.Canceled));
                        return;
                    }

                    Log.Info(owner, "Resetting/Rebooting: Checking device state");

                    // Polling ends on the same four conditions as in the firmware update. The
                    // final result is forwarded even when the device never answered, and
                    // CommThreadCallback then reports Failed.
                    Timeout unicastTimeout = new Timeout(TimeSpan.FromSeconds(5));
                    Timeout absoluteTimeout = new Timeout(TimeSpan.FromSeconds(60));
                    List<PfdcpVariable> readVars = new List<PfdcpVariable>();
                    readVars.Add(new PfdcpVarGetConfigurationKeys(PfdcpDeviceIdentificationData.DeviceIdentificationKeys));
                    PfdcpCommParams commParam = this.CommParams;
                    if (this.proxy == null || // no proxy use requested
                        (this.proxy.ProxyDeviceAssigned && !this.proxy.IsProxyDevice(this.CommParams.IpAddress, this.CommParams.MacAddress))) // proxy device exists but command device is not proxy use broadcast
                    {
                        // CommParams set to broadcast IP, full MAC match
                        commParam = new PfdcpCommunicationBaseClass.PfdcpCommParams(IPAddress.BroadcastIPv4Address, this.CommParams.MacAddress, this.proxy, this.CommParams.IsLocatedInLocalSubnet);
                    }
                    while (true)
                    {
                        result = Send(pfdcpComm, commParam, readVars);
                        if (this.Canceled ||
                            (result.IsSuccessful && result.CommData.Response.RemoteEndPoint.Address != System.Net.IPAddress.Any) ||
                            (result.IsSuccessful && unicastTimeout.IsElapsed) ||
                            (!result.IsSuccessful && absoluteTimeout.IsElapsed))
                        {
                            break;
                        }
                        if (!Sleep(TimeSpan.FromSeconds(1)))
                        {
                            commThreadCallback(this, new CommResult(ErrorCode.Canceled));
                            return; // cancel
                        }
                    }
                    if (this.Canceled)
                    {
                        commThreadCallback(this, new CommResult(ErrorCode.Canceled));
                    }
                    else if (result.IsSuccessful)
                    {
                        Log.Info(owner, "Resetting/Rebooting completed.");
                        commThreadCallback(this, result);
                    }
                    else
                    {
                        Log.Info(owner, "Resetting/Rebooting completed. Device not reacheable anymore.");
                        commThreadCallback(this, result);
                    }
                }
                finally
                {
                    if (proxyConfigurationSessionActive)
                    {
                        this.proxy.EndConfigurationSession(owner);
                        Log.Info(owner, "Reset/Reboot: Exclusive access for proxy device action released");
                    }
                    else if (proxySessionForwardingActive)
                    {
                        this.proxy.EndSession(owner);
                    }
                }
            }
        }

        /// <summary>
        /// Carries the write callback, which CommThreadCallback reads back when the task succeeds
        /// or fails.
        /// </summary>
        protected class CommTaskSetValuesExt : CommTaskSetValues
        {
            private PfdctDeviceWriteCompletedCallback writeCompletedCallback;

            public CommTaskSetValuesExt(int userId, PfdcpCommParams commParams, TimeSpan interval, PfdctDeviceWriteCompletedCallback writeCompletedCallback = null)
                : base(userId, commParams, interval)
            {
                this.writeCompletedCallback = writeCompletedCallback;
            }

            public PfdctDeviceWriteCompletedCallback WriteCompletedCallback
            {
                get { return this.writeCompletedCallback; }
            }
        }

        /// <summary>
        /// addrChangeTimeoutMs is only set by the second constructor; when set, AddrChangeTime is
        /// written with the new values and AddrChangeOK is confirmed after the device answers
        /// again.
        /// </summary>
        protected class CommTaskSetConfiguration : CommTaskSetValuesExt
        {
            private PfdcpProxy proxy;
            private uint? addrChangeTimeoutMs = null;

            public CommTaskSetConfiguration(int userId, PfdcpCommParams commParams, PfdcpProxy proxy, PfdctDeviceWriteCompletedCallback writeCompletedCallback = null)
                : base(userId, commParams, TimeSpan.Zero, writeCompletedCallback)
            {
                this.proxy = proxy;
            }

            public CommTaskSetConfiguration(int userId, PfdcpCommParams commParams, PfdcpProxy proxy, uint addrChangeTimeoutMs, PfdctDeviceWriteCompletedCallback writeCompletedCallback = null)
                : this(userId, commParams, proxy, writeCompletedCallback)
            {
                this.addrChangeTimeoutMs = addrChangeTimeoutMs;
            }

            protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, CommThreadCallbackDelegate commThreadCallback)
            {
                // The AddrChangeTime variable is appended when the task runs, after
                // ProcessConfigDiffData has already added the configuration variables.
                if (this.addrChangeTimeoutMs != null)
                {
                    Variables.Add(new PfdcpVarUnsignedInteger("AddrChangeTime", (uint)this.addrChangeTimeoutMs));
                }

                bool proxySessionForwardingActive = false;
                bool proxyConfigurationSessionActive = false;
                // Asserts that when the parameters carry an assigned proxy, the target device is
                // not the proxy itself.
                Trace.Assert(!(this.CommParams.Proxy != null && this.CommParams.Proxy.ProxyDeviceAssigned) || !this.proxy.IsProxyDevice(this.CommParams.IpAddress, this.CommParams.MacAddress));
                if (this.proxy != null && this.proxy.ProxyDeviceAssigned)
                {
                    if (this.proxy.IsProxyDevice(this.CommParams.IpAddress, this.CommParams.MacAddress))
                    {
                        // our device is the proxy device => start exclusive configuration session first
                        Log.Info(owner, "SetConfiguration: Current device is proxy device. Waiting to get exclusive access for configuration");
                        if (!this.proxy.StartConfigurationSession(owner))
                        {
                            commThreadCallback(this, new CommResult(ErrorCode.NoProxySession));
                            return;
                        }
                        Log.Info(owner, "SetConfiguration: Exclusive access for proxy device configuation granted. Starting configuration");
                        proxyConfigurationSessionActive = true;
                    }
                    else
                    {
                        // normal SetConfiguration with proxy forwarding active
                        if (!this.proxy.StartSession(owner))
                        {
                            commThreadCallback(this, new CommResult(ErrorCode.NoProxySession));
                            return;
                        }
                        proxySessionForwardingActive = true;
                    }
                }
                try
                {
                    // write new settings
                    Log.Info(owner, "SetConfiguration: Writing new config");
                    // A failed write gets user code 1, which CommThreadCallback maps to Failed
                    // because only code 2 counts as written.
                    CommResult writeResult = Send(pfdcpComm, CommParams, Variables, 2);
                    if (!writeResult.IsSuccessful)
                    {
                        commThreadCallback(this, new CommUserResult(1, "SetConfiguration: Writing new config failed!", writeResult));
                        return;
                    }

                    // give device some time to apply the new settings
                    if (this.Canceled)
                    {
                        commThreadCallback(this, new CommResult(ErrorCode.Canceled));
                        return;
                    }
                    if (!Sleep(TimeSpan.FromSeconds(5)))
                    {
                        commThreadCallback(this, new CommResult(ErrorCode.Canceled));
                        return;
                    }

                    Log.Info(owner, "SetConfiguration: Checking device state");

                    // The absolute timeout here is 30 seconds, half of the one used after reboot
                    // or firmware update.
                    Timeout unicastTimeout = new Timeout(TimeSpan.FromSeconds(5));
                    Timeout absoluteTimeout = new Timeout(TimeSpan.FromSeconds(30));
                    PfdcpCommParams commParam = this.CommParams;
                    List<PfdcpVariable> readVars = new List<PfdcpVariable>();
                    readVars.Add(new PfdcpVarGetConfigurationKeys(PfdcpDeviceIdentificationData.DeviceIdentificationKeys));
                    // Broadcast with the device's MAC is used in the same cases as for reboot and
                    // firmware update, so a device that took a new address can still answer.
                    if (this.proxy == null || // no proxy use requested
                        (this.proxy.ProxyDeviceAssigned && !this.proxy.IsProxyDevice(this.CommParams.IpAddress, this.CommParams.MacAddress))) // proxy device exists but command device is not proxy use broadcast
                    {
                        // CommParams set to broadcast IP, full MAC match
                        commParam = new PfdcpCommunicationBaseClass.PfdcpCommParams(IPAddress.BroadcastIPv4Address, this.CommParams.MacAddress, this.proxy, this.CommParams.IsLocatedInLocalSubnet);
                    }
                    while (true)
                    {
                        writeResult = Send(pfdcpComm, commParam, readVars);
                        if (this.Canceled ||
                            (writeResult.IsSuccessful && writeResult.CommData.Response.RemoteEndPoint.Address != System.Net.IPAddress.Any) ||
                            (writeResult.IsSuccessful && unicastTimeout.IsElapsed) ||
                            (!writeResult.IsSuccessful && absoluteTimeout.IsElapsed))
                        {
                            break;
                        }
                        if (!Sleep(TimeSpan.FromSeconds(1)))
                        {
                            commThreadCallback(this, new CommResult(ErrorCode.Canceled));
                            return; // cancel
                        }
                    }

                    if (this.Canceled)
                    {
                        commThreadCallback(this, new CommResult(ErrorCode.Canceled));
                    }
                    else if (writeResult.IsSuccessful)
                    {
                        if (this.addrChangeTimeoutMs != null && this.addrChangeTimeoutMs > 0)  // Set AddrChangeOk only if we actually have a target address change
                        {
                            List<PfdcpVariable> addrChgOkQuery = new List<PfdcpVariable>();
                            addrChgOkQuery.Add(new PfdcpVarBoolean("AddrChangeOK", true));
                            CommResult addrChgOkWriteResult = Send(pfdcpComm, commParam, addrChgOkQuery, 2);
                            if (!addrChgOkWriteResult.IsSuccessful)
                            {
                                Log.Info(owner, new CommUserResult(0, "Writing of new values successful, but failed to write AddrChangeOk confirmation!", addrChgOkWriteResult).ToLogString());
                            }
                        }
                        Log.Info(owner, "SetConfiguration completed.");
                        commThreadCallback(this, writeResult);
                    }
                    else
                    {
                        Log.Info(owner, "SetConfiguration completed. Lost connection to device while checking device state.");
                        // User code 2 tells CommThreadCallback that the values were written but
                        // the device did not answer within 30 seconds, which becomes
                        // SuccessfulLostConnection.
                        commThreadCallback(this, new CommUserResult(2, "SetConfiguration: Checking device state failed! No answer from device.", writeResult));
                    }
                }
                finally
                {
                    // Ends the session opened before the try block on every exit path, including
                    // cancel and failure returns.
                    if (proxyConfigurationSessionActive)
                    {
                        this.proxy.EndConfigurationSession(owner);
                        Log.Info(owner, "SetConfiguration: Exclusive access for proxy device configuration released");
                    }
                    else if (proxySessionForwardingActive)
                    {
                        this.proxy.EndSession(owner);
                    }
                }
            }
        }

        #endregion

    }
}
