using System;
using System.Collections.Generic;
using System.ComponentModel;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using LORVINOR.FT.Net;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PfdctCore;
using SolneBex;
using Log = BrinoLin.Infrastructure.Logging.Log;

namespace Briririx.ZenraFenComm.DeviceModel.Structure
{
    /// <summary>
    ///  This is the structure of the device model of the second device module - the data read or to write to the devices are stored here.
    /// 	The implementation of the structureements the interface IDataObjectContainer (@see IDataObjectContainer.
    /// </summary>
    [SessionOnlyContainer()]
    public class DgwScanContainer : DataObjectContainerBase
    {
        #region data objects

        /// <summary>
        /// @Element DgwList
        /// </summary>
        [NoConstraintsAttribute]
        public GenericListDataObject<Briririx.DataTypes.DgwData> DgwList;

        /// <summary>
        /// @Element DgwIpList
        /// </summary>
        [DAWritableAttribute]
        [DynamicEnumerationDefaultAttribute(0)]
        [DependencyAttribute(typeof(Briririx.ZenraFenComm.DeviceModel.DataObjects.UpdateIpAddressListDependency), EConstraintDependencyUsage.Enumeration, new string[] { "DgwList", "^.Settings.IpAddress" })]
        [ConstantLabelAttribute("ZenraFenComm.DeviceModel.Strings", "Settings.IPAddressSelection.Text", "93fbac7b-7734-4b6e-b95a-78dcfbb2c6dc",
            "IP Address", "Label for combobox, where the IP address of the ZENRAFEN device can be selected.")]
        [NoConstraintsAttribute]
        [ConstantHelpAttribute("ZenraFenComm.DeviceModel.Strings", "Settings.IPAddressSelection.Help", "47b9ca85-2214-4ce0-88ec-b36830cb6cee",
            "IP Address Help", "Help for combobox, where the IP address of the ZENRAFEN device can be selected.")]
        [DynamicEnumerationEnumAttribute(typeof(Briririx.ZenraFenComm.DeviceModel.DataObjects.EnumIpAddressList))]
        public EnumerationDataObject DgwIpList;

        /// <summary>
        /// @Element LocateDevice
        /// </summary>
        [DAWritableAttribute]
        [ConstantLabelAttribute("ZenraFenComm.DeviceModel.Strings", "DgwList.LocateCommand.Text", "281266c9-f029-4551-ac75-f4d66313578c",
            "Locate Device...", "Text shown on button for locating a DGW.")]
        [NoConstraintsAttribute]
        [ConstantHelpAttribute("ZenraFenComm.DeviceModel.Strings", "DgwList.LocateCommand.Help", "13aa7739-e34e-4942-af58-d7524b6e741b",
            "Locate Device Help", "Help text for button for locating a DGW.")]
        public CommandDataObject LocateDevice;

        /// <summary>
        /// @Element UnlocateDevice
        /// </summary>
        [ConstantLabelAttribute("ZenraFenComm.DeviceModel.Strings", "DgwList.UnlocateCommand.Text", "a43c487b-9c9a-4e9b-a3e8-138326dfc120",
            "Stop Locating", "Text shown on button for stopping location Mode of a DGW.")]
        [NoConstraintsAttribute]
        [ConstantHelpAttribute("ZenraFenComm.DeviceModel.Strings", "DgwList.UnlocateCommand.Help", "346ab8ad-38dd-41b0-aa5a-a3ecbc016762",
            "Locate Device Help", "Help for button for stopping location Mode of a DGW.")]
        [DAWritableAttribute(Initial = false)]
        public CommandDataObject UnlocateDevice;

        /// <summary>
        /// @Element ConnectSubnet
        /// </summary>
        [ConstantHelpAttribute("ZenraFenComm.DeviceModel.Strings", "DgwList.ConnectToSubnetCommand.Help", "95bf527b-3904-4eca-dravevio0-f7d95930acad",
            "Connect to Subnet Help", "Help text for button for establishing a connection to a gateway in another subnet.")]
        [ConstantLabelAttribute("ZenraFenComm.DeviceModel.Strings", "DgwList.ConnectToSubnetCommand.Text", "4111d1d1-cb4f-4d98-ba84-4a10379fb763",
            "Connect to Subnet...", "Text shown on button for establishing a connection to a gateway in another subnet.")]
        [DAWritableAttribute]
        [NoConstraintsAttribute]
        public CommandDataObject ConnectSubnet;

        /// <summary>
        /// @Element SelectDevice
        /// </summary>
        [DAWritableAttribute]
        [NoConstraintsAttribute]
        public SessionFreezingCommandDataObject SelectDevice;

        #endregion

        #region private members

        /// <summary>
        /// Product type of device whose identification shall be added.
        /// </summary>
        private const String IdentProductType = "HD2-GT-2AD.FF.IO";

        /// <summary>
        /// Database for reference to DGW found in service mode.
        /// </summary>
        private IPfdctDevice _locatingDgw;

        // PFDCP stack instance.
        private PfdcpProtocol pfdcpHandler;

        // Synchronizer for invocation to event handlers are executed in CoDIA thread.
        private ThreadSynchronizer threadSynchronizer;

        // A simple counter object for unique device IDs.
        private int idCounter;

        // MessagingService server object.
        private IMessagingServer messagingServer;

        // The used Document domain.
        private string sequenceDomain;

        #endregion

        #region IDataObjectContainer Members

        /// <summary>
        ///   Do the decoration of the DataObjects.
        /// </summary>
        ///
        /// <param name="name">The location name.</param>
        /// <param name="forceInternal">Force the location to be internal.</param>
        /// <param name="initializationFinished">The delegate for informing the framework about a proper initialisation.</param>
        /// <param name="isSession">True if the container is started for session and false if static.</param>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // The list is marked as not yet synchronized until the first PFDCP scan has completed.
            // GatewayManager_ScanCompleted sets it back to true, so until then the entries are not
            // handed to the client as a finished list.
            DgwList.IsSourceSynchronized = false;

            LocateDevice.ExecuteCommandEvent += LocateDevice_ExecuteCommandEvent;
            UnlocateDevice.ExecuteCommandEvent += UnlocateDevice_ExecuteCommandEvent;
            ConnectSubnet.ExecuteCommandEvent += ConnectSubnet_ExecuteCommandEvent;
            SelectDevice.ExecuteCommandEvent += SelectDevice_ExecuteCommandEvent;
        }

        /// <summary>
        /// Activates the locating mode of the device with the specified ID.
        /// </summary>
        private void LocateDevice_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Only one gateway can be in locating mode at a time. UnlocateDevice must clear
            // _locatingDgw before another Locate command is accepted.
            DbC.Require(this, _locatingDgw == null);
            DbC.Require(this, !string.IsNullOrEmpty(e.Argument), "Locate device command needs argument to work properly.");

            // The argument is the numeric ID that GetDgwDataObject stored in the device Tag and in
            // DgwData.Id. A non-numeric argument makes Convert.ToInt32 throw.
            int id = Convert.ToInt32(e.Argument);
            foreach (IPfdctDevice dev in pfdcpHandler.GetDeviceList())
            {
                // Devices that have not been tagged yet, because they never passed
                // GetDgwDataObject, are skipped rather than cast.
                if (dev.Tag != null && (int)dev.Tag == id)
                {
                    this._locatingDgw = dev;
                    break;
                }
            }
            // No device carries that ID, for example because it was lost after the list was shown.
            // The command fails and _locatingDgw stays null, so a later Locate is still allowed.
            if (this._locatingDgw == null)
            {
                e.Command.ExecutionFinishedWithError();
                return;
            }
            // Stop Locating is only enabled while a device is locating. It is disabled again in
            // UnlocateDevice_ExecuteCommandEvent.
            UnlocateDevice.IsDAWritable = true;
            // The Locate command is left open here. It is finished with success only when the user
            // stops locating.
            this._locatingDgw.Locate(true, null);
        }

        /// <summary>
        /// @Slot UnLocate DGW
        /// 	Deaktivates locating mode of a connected device.
        /// </summary>
        private void UnlocateDevice_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            DbC.Require(this, this._locatingDgw != null);
            // Locating is switched off on the device before the reference is dropped. Otherwise
            // the device would be left signalling with nothing able to stop it.
            this._locatingDgw.Locate(false, null);
            _locatingDgw = null;
            UnlocateDevice.ExecutionFinishedWithSuccess();
            UnlocateDevice.IsDAWritable = false;
            // This completes the Locate command that was left open in
            // LocateDevice_ExecuteCommandEvent.
            LocateDevice.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Starts the discovery of a device with the specified IP address.
        /// </summary>
        private void ConnectSubnet_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            DbC.Require(this, !string.IsNullOrEmpty(e.Argument), "Locate device command needs argument to work properly.");

            IPAddress ip;

            // Validate argument (users input).
            if (!IPAddress.TryParse(e.Argument, out ip))
            {
                ShowMessage(new LocalizedStringValue("ZenraFenComm.DeviceModel.Strings",
                        "ConnectToSubnet.InvalidIpAddressFormat.Message", "00000000-0003-0000-002B-000000000002",
                        "The entered IP address is invalid. Only addresses consisting of four numbers between 0 and 255, seperated by a point are valid.",
                        "Message shown to the user, when the parsing of the entered ip address fails because the format is wrong or invalid."));
                e.Command.ExecutionFinishedWithError();
                return;
            }

            // Check whether there is already a device with this IP address in the list.
            if (this.pfdcpHandler.IsKnown(ip))
            {
                ShowMessage(new LocalizedStringValue("ZenraFenComm.DeviceModel.Strings",
                        "ConnectToSubnet.IPAddressAlreadyKnown.Message", "00000000-0003-0000-002B-000000000001",
                        "No connection possible because the entered IP address belongs to an active device or to an inactive remote device which is still observed.",
                        "Text of the message shown, when an IP address (entered in 'connect to subnet' dialog) is already assigned to a known gateway."));
                e.Command.ExecutionFinishedWithError();
                return;
            }
            // The command is not finished here. pfdcpHandler_DiscoverCompleted finishes it once
            // discovery reports a result. A device found this way arrives through the normal
            // DeviceFound handler.
            pfdcpHandler.Discover(ip, pfdcpHandler_DiscoverCompleted);
        }

        /// <summary>
        /// @Slot Selected Device
        /// 	Executes selection of device.
        /// </summary>
        private void SelectDevice_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            DbC.Require(this, !string.IsNullOrEmpty(e.Argument), "Select device command needs argument to work properly.");

            // The argument is used as the value of the IP address enumeration. A non-numeric
            // argument throws.
            DgwIpList.Value = Convert.ToInt32(e.Argument);
            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Initializes the physical layer (PFDCP).
        /// @EmbdeddedMethod
        /// </summary>
        /// <param name="initData">The init data.</param>
        public override void Initialize(System.Collections.IDictionary initData)
        {
            base.Initialize(initData);

            // Initializes the debugging/loging.
            Log.Debug(this, "Initialize");

            // Fetch the MessagingServer & Document domain.
            this.messagingServer = initData["MessagingService"] as IMessagingServer;
            // Both the messaging server and the sequence domain are required. Message dialogs and
            // the thread synchronizer both depend on the domain.
            this.sequenceDomain = initData["SequenceDomain"] as string;

            // Checks whether messaging server is available.
            DbC.RequireMemberNotNull(this, this.messagingServer, this.sequenceDomain);

            // Creates synchronizer for PDCP kernel.
            this.threadSynchronizer = new ThreadSynchronizer(initData["ModuleTimerServer"] as IModuleTimerServer, this.sequenceDomain);

            // Initializes the PFDCP technology stack.
            PfdctCore.Log.LogItemAdded += Log_LogItemAdded;
            // Detailed PFDCP logging is only turned on when debug logging is enabled for this
            // container, which keeps stack output low otherwise.
            if (Log.IsEnabledFor.Debug(this)) PfdctCore.Log.DetailedLog = true;

            // Options and event handlers are set up before Start. That way, devices reported
            // during the first scan are not missed.
            this.pfdcpHandler = new PfdcpProtocol();

            // Only configured devices are reported: GatewayManager_GatewayAdded takes no other.
            this.pfdcpHandler.Options = PfdctProtocolOptions.ShowConfiguredDevicesOnly;

            this.pfdcpHandler.ScanCompleted += GatewayManager_ScanCompleted;
            this.pfdcpHandler.DeviceFound += GatewayManager_GatewayAdded;
            this.pfdcpHandler.DeviceLost += GatewayManager_GatewayRemoved;
            // The identification handler decides which identified devices are added at all. See
            // GatewayManager_GatewayIdentification.
            this.pfdcpHandler.DeviceIdentification += GatewayManager_GatewayIdentification;

            // Start PFDCP.
            pfdcpHandler.Start(this.threadSynchronizer, null);
        }

        /// <summary>
        /// Called upon container release.
        /// </summary>
        public void Release()
        {
            Log.Debug(this, "Release");

            // The stack is shut down before the log handler is removed, so log entries written
            // during shutdown are still forwarded.
            pfdcpHandler.ShutDown();
            PfdctCore.Log.LogItemAdded -= Log_LogItemAdded;
        }

        /// <summary>
        /// Event handler for completion event of the PFDCP scan.
        /// Makes the device list to be transfered via Parameter stream to client.
        /// </summary>
        private void GatewayManager_ScanCompleted(object sender, EventArgs e)
        {
            Log.Debug(this, "GatewayManager_ScanCompleted");
            // The handler unsubscribes itself, so only the first scan completion switches the list
            // to synchronized. Later scans leave the flag alone.
            this.pfdcpHandler.ScanCompleted -= GatewayManager_ScanCompleted;
            DgwList.IsSourceSynchronized = true;
        }

        /// <summary>
        /// Event handler for device identification event of the PFDCP stack.
        /// Adds the basic device identifications of found devices with product type HD2-GT-2AD.FF.IO.
        /// </summary>
        private void GatewayManager_GatewayIdentification(object sender, PfdcpExtDeviceIdentificationEventArgs e)
        {
            Log.Debug(this, "GatewayManager_GatewayIdentification: " + e.IdentificationData.MacAddress.ToString());

            // Only devices whose product type matches IdentProductType exactly are added. Every
            // other identified device is ignored.
            e.AddDevice = (e.IdentificationData.ProductType == IdentProductType);
        }

        /// <summary>
        /// Event handler for device added event of the PFDCP stack.
        /// Adds the device to the device model.
        /// </summary>
        private void GatewayManager_GatewayAdded(object sender, PfdctDeviceEventArgs e)
        {
            DbC.RequireParameterNotNull(this, e.PfdctDevice);
            // GetDgwDataObject returns null for unconfigured devices. This precondition makes sure
            // the added entry is never null.
            DbC.Require(this, e.PfdctDevice.State == PfdctDeviceState.Configured, "Only configured device should be added in non configuration mode!");

            Log.Debug(this, "GatewayManager_GatewayAdded: " + e.PfdctDevice.Data.EthernetInterfaces[0].MacAddress.ToString());

            // Create COS data object for new DGW.
            Briririx.DataTypes.DgwData modelObject = GetDgwDataObject(e.PfdctDevice, null);

            // The list value is never changed in place. A new array, one element longer, is built
            // and set as a whole, so the data object sees a new value. For example, 3 entries
            // become 4, with the new gateway at index 3.
            Briririx.DataTypes.DgwData[] objects = new Briririx.DataTypes.DgwData[this.DgwList.Value.Length + 1];
            this.DgwList.Value.CopyTo(objects, 0);
            objects[objects.Length - 1] = modelObject;
            DgwList.SetVariantValueAndFlags(new GenericListValue<Briririx.DataTypes.DgwData>(objects), EDataObjectFlags.None, EDataObjectFlags.IsEnabled_1 | EDataObjectFlags.IsEnabled_8);
            // Data changes are observed only after the entry exists in the list. The subscription
            // is removed again in GatewayManager_GatewayRemoved.
            e.PfdctDevice.DeviceDataChanged += DiagnosticGateway_DataChanged;
        }

        /// <summary>
        /// Event handler for device lost event of the PFDCP stack.
        /// Removes the device from the device model.
        /// </summary>
        private void GatewayManager_GatewayRemoved(object sender, PfdctDeviceEventArgs e)
        {
            DbC.RequireParameterNotNull(this, e.PfdctDevice);
            // Only devices tagged by GetDgwDataObject can be removed. The Tag is the ID used to
            // find the list entry.
            DbC.RequireParameterNotNull(this, e.PfdctDevice.Tag);

            Log.Debug(this, "GatewayManager_GatewayRemoved: " + e.PfdctDevice.Data.EthernetInterfaces[0].MacAddress.ToString());

            // The handler is detached first, so no data change event for a lost device tries to
            // update an entry that is being removed.
            e.PfdctDevice.DeviceDataChanged -= DiagnosticGateway_DataChanged;

            // Find DgwData object in model.
            int pos = 0;
            for (; pos < this.DgwList.Value.Length; pos++)
            {
                if (this.DgwList.Value[pos].Id == (int)e.PfdctDevice.Tag) break;
            }
            DbC.Assert(this, pos < this.DgwList.Value.Length,
                "Did not find DgwData object in device model list, representing the gateway to delete!");

            // Delete DgwList only if there really is one - else program error.
            Briririx.DataTypes.DgwData[] objects = new Briririx.DataTypes.DgwData[this.DgwList.Value.Length - 1];
            // The array is copied in two parts around the removed index. For example, with 5
            // entries and pos 2, entries 0 and 1 are copied to 0 and 1, and entries 3 and 4 are
            // copied to 2 and 3. Each copy is skipped when its range is empty, which happens at
            // the first or last position.
            if (pos > 0) Array.Copy(this.DgwList.Value, 0, objects, 0, pos);
            if (pos < this.DgwList.Value.Length - 1) Array.Copy(this.DgwList.Value, pos + 1, objects, pos, this.DgwList.Value.Length - pos - 1);
            DgwList.SetVariantValueAndFlags(new GenericListValue<Briririx.DataTypes.DgwData>(objects), EDataObjectFlags.None, EDataObjectFlags.IsEnabled_1 | EDataObjectFlags.IsEnabled_8);
        }

        /// <summary>
        /// Called when the data of a gateway object have changed. Synchronizes the device model object.
        /// </summary>
        private void DiagnosticGateway_DataChanged(object sender, EventArgs e)
        {
            IPfdctDevice dev_changed = sender as IPfdctDevice;
            DbC.Require(this, dev_changed != null, "Got event from unexpected sender!");
            DbC.RequireParameterNotNull(this, dev_changed.Tag);

            Log.Debug(this, "DiagnosticGateway_DataChanged: " + dev_changed.Data.EthernetInterfaces[0].MacAddress.ToString());

            int objId = (int)dev_changed.Tag;

            // A copy is edited and set as a new value, as in the add and remove handlers, so the
            // data object registers the change.
            Briririx.DataTypes.DgwData[] objects = new Briririx.DataTypes.DgwData[DgwList.Value.Length];
            DgwList.Value.CopyTo(objects, 0);
            for (int i = 0; i < objects.Length; i++)
            {
                if (objects[i].Id == objId)
                {
                    Briririx.DataTypes.DgwData modelObject = GetDgwDataObject(dev_changed, objects[i]);
                    // A device that is no longer configured yields null. Its previous entry is
                    // kept unchanged instead of being replaced by null.
                    if (modelObject == null) break;

                    objects[i] = modelObject;
                    break;
                }
            }
            // The list is set again even when no entry changed, for example when no ID matched or
            // the device was not configured.
            DgwList.SetVariantValueAndFlags(new GenericListValue<Briririx.DataTypes.DgwData>(objects), EDataObjectFlags.None, EDataObjectFlags.IsEnabled_1 | EDataObjectFlags.IsEnabled_8);
        }
        #endregion

        /// <summary>
        /// Creates a DgwData data object based on a PFDCP device.
        /// </summary>
        /// <param name="realObject">PFDCP device.</param>
        /// <param name="deviceModelCopy">Copy of already existing object in the device model, if exists.</param>
        private Briririx.DataTypes.DgwData GetDgwDataObject(IPfdctDevice realObject, Briririx.DataTypes.DgwData deviceModelCopy)
        {
            // Only configured devices are turned into model objects. Callers must handle the null
            // result.
            if (realObject.State != PfdctDeviceState.Configured) return null;

            int objId;

            // The ID order is: the existing model entry first, then an ID already stored in the
            // Tag, and only then a new one. This keeps a gateway's ID stable across updates.
            if (deviceModelCopy != null) objId = deviceModelCopy.Id;
            else if (realObject.Tag != null) objId = (int)realObject.Tag;
            else
            {
                // IDs start at 1 and only grow within this container. An ID is never reused after
                // its device is removed.
                idCounter++;
                objId = idCounter;
                // The Tag links the PFDCP device to its DgwData entry. Locate, remove and
                // data-change handling all look the device up by this value.
                realObject.Tag = idCounter;
            }

            // Add additional parameters for PF DIAG add-ons!
            IPfdctIpConfiguration ipConf = realObject.Data.EthernetInterfaces[0].IpConfigurations[0];
            // The custom value may be absent. In that case the locked-by field becomes an empty
            // string.
            IPfdctCustomValue ainaLockedBy = realObject.Data.CustomValues["DgwLockedBy"];

            // Attn: Only add configuration parameters ("Act" part)!
            return new Briririx.DataTypes.DgwData(objId, realObject.Subnet,
                ipConf.AddressAct.ToString(), ipConf.SubnetMaskAct.ToString(), ipConf.DefaultGatewayAct.ToString(),
                realObject.Data.SerialNo, realObject.Data.Tag, (ainaLockedBy != null) ? ainaLockedBy.Value.ToString() : "");
        }

        /// <summary>
        /// Log entry handler for PFDCP stack.
        /// </summary>
        private void Log_LogItemAdded(object sender, PfdctCore.Log.LogEntryEventArgs e)
        {
            // With debug enabled, stack entries go to the debug log. Otherwise every stack entry,
            // whatever its level, is logged as info.
            if (Log.IsEnabledFor.Debug(this))
            {
                // Log Debug Trace Information.
                Log.Debug(this, e.Entry.ToString());
            }
            else
            {
                // Log Info/Error/Warn Information.
                Log.Info(this, e.Entry.ToString());
            }
        }

        /// <summary>
        /// Called when PFDCP ConnectSubnet command with specified IP address has been finished.
        /// </summary>
        private void pfdcpHandler_DiscoverCompleted(IPfdctProtocol sender, PfdctDiscoverResult result)
        {
            LocalizedStringValue message = null;
            switch (result)
            {
                // Only these two results produce a message. Any other result finishes silently.
                case PfdctDiscoverResult.FailedNoDevice:  // No device with the given ip address has been found.
                    message = new LocalizedStringValue("ZenraFenComm.DeviceModel.Strings", "ConnectToSubnet.ProxyDeviceNotFound.Message", "00000000-0003-0000-002B-000000000003",
                            "No device found with specified address!",
                            "Message shown to the user when no device answers on the ip address eneterd by the user.");
                    break;

                case PfdctDiscoverResult.DeviceIdentFailed:   // A device with the given ip address has been found, but device is not supported. (so identification failed).
                    message = new LocalizedStringValue("ZenraFenComm.DeviceModel.Strings", "ConnectToSubnet.ProxyDeviceNotSupported.Message", "00000000-0003-0000-002B-000000000008",
                            "Device with specified address is not supported by this application!",
                            "Message shown to the user when device with specified IP address is not supported (identification failed).");
                    break;
            }

            if (message != null) ShowMessage(message);
            // The command always finishes with success here, even after an error message has been
            // shown.
            ConnectSubnet.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Shows a message to user.
        /// </summary>
        private void ShowMessage(LocalizedStringValue msg)
        {
            // A new sequence context in the container's domain is used for every message, so each
            // dialog runs as its own sequence.
            this.Sequence_ShowMessage(new SequenceContext(this.sequenceDomain), msg,
                    new LocalizedStringValue("ZenraFenComm.DeviceModel.Strings", "DgwScanErrorMessages.Caption", "1ac039b0-cccb-410a-b357-eb30ba87d6c7",
                    "Scanning error", "Caption used for various error messages related to scan for DGWs."));
        }

        private void Sequence_ShowMessage_Impl_3E816239(SequenceContext context, LocalizedStringValue text, LocalizedStringValue caption)
        {
            // ExecutionPosition drives this coroutine. A negative value means the sequence was
            // never started. On the first pass the position is not 1, so the dialog is requested.
            // When the sequence resumes at position 1, it skips directly to the end.
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionRunning;
            // A position above 1 means this sequence has already run to completion and cannot be
            // entered again.
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                {
                    throw new ExecutionFinishedException();
                }
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                this.messagingServer.ShowInputDialogRequest(context.RequestIdentifier, caption, text,
                        InputDialogIcon.Error, InputDialogButtons.Ok, InputDialogButton.Ok);
                context.Yield();
                // While waiting for the user's answer, the arguments are saved and the pass
                // returns. The proxy reads them back from SequenceParameters when the sequence
                // resumes.
                if (context.WaitForResponse(1))
                {
                    // Keep the parameters for the continuation of the sequence.
                    context.SequenceParameters[0] = text;
                    context.SequenceParameters[1] = caption;
                    return;
                }
                // No wait was needed, so execution breaks after the yield and continues to the
                // finishing steps in this same pass.
                context.BreakAfterYield = true;
            }
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
        private void Sequence_ShowMessage_Proxy_3E816239(SequenceContext context)
        {
            object[] _params = context.SequenceParameters;
            // The parameter order must match the array built in Sequence_ShowMessage: index 0 is
            // the text and index 1 is the caption.
            Sequence_ShowMessage_Impl_3E816239(context, ((LocalizedStringValue)(_params[0])), ((LocalizedStringValue)(_params[1])));
        }

        private void Sequence_ShowMessage(SequenceContext context, LocalizedStringValue text, LocalizedStringValue caption)
        {
            // create the sequence function wrapping the original method and container field definitions:
            SequenceFunction wrapperFunction = new SequenceFunction(Sequence_ShowMessage_Proxy_3E816239);

            // use a new context if no context or the old one is no longer running:
            if ((context == null))
            {
                context = new SequenceContext();
            }
            // A disposed context cannot be reused. Callers must pass null or a new context.
            if ((context.IsDisposed() == true))
            {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext o"+
                        "bject is disposed. Re-create the SequenceContext object or set it to null to star"+
                        "t sequence again.");
            }

            context.ContextInformation.SequenceFunction = wrapperFunction;

            // execute a coroutine pass including the original method call with its parameters:
            CoRoutine.ExecuteSequence(context, new object[] {
                                text,
                                caption});
        }


        /// <summary>
        /// This adapter lets the PFDCP stack hand its events to the CoDIA thread through the module
        /// timer server. Only BeginInvoke is supported.
        /// </summary>
        class ThreadSynchronizer : ISynchronizeInvoke
        {
            private readonly IModuleTimerServer timerServer;
            private readonly string sequenceDomain;

            public ThreadSynchronizer(IModuleTimerServer timerServer, string sequenceDomain)
            {
                DbC.RequireParameterNotNull(this, timerServer, sequenceDomain);

                this.timerServer = timerServer;
                this.sequenceDomain = sequenceDomain;
            }

            public bool InvokeRequired
            {
                get
                {
                    // Only call the MTS server interface if not on MTS, to prevent
                    // nesting calls, e.g., to non-threadsafe Tracer:
                    return (!CoDIAThreadHelper.IsCoDIAThread());
                }
            }

            public IAsyncResult BeginInvoke(Delegate method, object[] args)
            {
                // The delegate is queued as a sequence and runs after the timer server
                // synchronizes. No IAsyncResult is returned, so callers cannot wait on it.
                this.Sequence_SynchronizeCall(new SequenceContext(this.sequenceDomain), method, args);
                return null;
            }

            public object EndInvoke(IAsyncResult result)
            {
                DbC.Fail(this, "Not implemented");
                return null;
            }

            public object Invoke(Delegate method, object[] args)
            {
                DbC.Fail(this, "Not implemented");
                return null;
            }

            [SequenceImplementationFound(SequenceSynchronizationType.WaitForSynchronization)]
            private void Sequence_SynchronizeCall_Proxy_B67D3421(SequenceContext context)
            {
                object[] _params = context.SequenceParameters;
                Sequence_SynchronizeCall_Impl_B67D3421(context, ((Delegate)(_params[0])), ((object[])(_params[1])));
            }

            private void Sequence_SynchronizeCall_Impl_B67D3421(SequenceContext context, Delegate method, object[] args)
            {
                if ((context.ExecutionPosition < 0))
                {
                    throw new ExecutionNotStartedException();
                }
                context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionRunning;
                if ((context.ExecutionPosition != 1))
                {
                    if ((context.ExecutionPosition > 1))
                    {
                        throw new ExecutionFinishedException();
                    }
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                    // On the first pass only a synchronization request is sent. The delegate runs
                    // on the pass that follows, in the timer server's context.
                    this.timerServer.SynchronizeRequest(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        // Keep the parameters for the continuation of the sequence.
                        context.SequenceParameters[0] = method;
                        // The delegate and its arguments are saved so that the proxy can pass them
                        // on when the sequence resumes.
                        context.SequenceParameters[1] = args;
                        return;
                    }
                    context.BreakAfterYield = true;
                }
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                // The delegate runs only once synchronization is reached, whether in this pass or
                // on resumption at position 1.
                method.DynamicInvoke(args);
                context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
            }

            private void Sequence_SynchronizeCall(SequenceContext context, Delegate method, object[] args)
            {
                // create the sequence function wrapping the original method and container field definitions:
                SequenceFunction wrapperFunction = new SequenceFunction(Sequence_SynchronizeCall_Proxy_B67D3421);

                // use a new context if no context or the old one is no longer running:
                if ((context == null))
                {
                    context = new SequenceContext();
                }
                // A disposed context cannot be reused. BeginInvoke always passes a new context.
                if ((context.IsDisposed() == true))
                {
                    throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext o"+
                            "bject is disposed. Re-create the SequenceContext object or set it to null to star"+
                            "t sequence again.");
                }

                context.ContextInformation.SequenceFunction = wrapperFunction;

                // execute a coroutine pass including the original method call with its parameters:
                CoRoutine.ExecuteSequence(context, new object[] {
                                    method,
                                    args});
            }
        }


    }
}
