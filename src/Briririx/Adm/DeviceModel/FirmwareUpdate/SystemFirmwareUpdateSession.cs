/*
 * Runs a firmware update wizard session by linking data object containers to a
 * FirmwareUpdateManager. The containers hold device identity, update file details and the wizard
 * commands. Activate subscribes to the manager's events, to value changes of the file name and the
 * internal-or-file selector, and to the check, start, cancel and browse commands, and then loads
 * the initial firmware source. Each manager change notification copies device, file, error and
 * connection data into the containers and recomputes which commands are enabled. Each command runs
 * as a coroutine sequence whose Impl method saves its locals on the context stack before yielding
 * to a manager child sequence, and restores them when it is entered again. Sequence_Deactivate
 * waits for the manager to finish, removes every subscription Activate made and drops the manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Briririx.Services.Implementation.Communication.AdmFirmwareUpdate;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using System.Globalization;

namespace Briririx.Adm.DeviceModel.FirmwareUpdate
{
    /// <summary>
    /// Offline session that also implements ISyncSubscriber, so value changes of the subscribed
    /// fields reach ChangedIndication and trigger a reload of the firmware source.
    /// </summary>
    public class SystemFirmwareUpdateSession : OfflineSessionBase, ISyncSubscriber
    {
        /// <summary>
        /// Supplies the Modbus address used by the read and download sequences.
        /// </summary>
        public DmaCommunicationInformationContainer CommInformation;
        /// <summary>
        /// Not assigned in this class. Activate dereferences it, so it has to be set before
        /// Activate runs.
        /// </summary>
        public Container.DmaSystem.DeviceIdentificationContainer DeviceIdentification;
        public Container.DmaSystem.SystemGeneralOfflineContainer General;
        /// <summary>
        /// Holds the wizard commands and the update file fields. Activate and the handlers use it
        /// without a null check, so it has to be set before Activate.
        /// </summary>
        public FirmwareUpdateContainer FirmwareUpdate;

        private FirmwareUpdateManager _firmwareUpdateMgr;
        private IResourceManager _resourceManager;
        /// <summary>
        /// True while the CheckDevice sequence runs. SetNextActivatedState keeps Start disabled
        /// while it is set, even when a change notification arrives in the middle of the read.
        /// </summary>
        private bool _inCheckDevice;
        /// <summary>
        /// Together with _firmwareResourceId, names the internal firmware image that
        /// FirmwareSourceChanged fetches from the resource manager.
        /// </summary>
        private readonly string _firmwareNamespace;
        private readonly string _firmwareResourceId;
        private string _comPort;        

        public bool AllowLanguageSelection { get; set; }

        /// <summary>
        /// The address is passed to the manager for both reading the identification and
        /// downloading.
        /// </summary>
        private byte ModbusAddress
        {
            get { return CommInformation.MODBUS_ADDRESS.Value; }
        }

        public FirmwareUpdateManager FirmwareUpdateMgr
        {
            get { return _firmwareUpdateMgr; }
            // Replacing the manager also re-syncs the applicability of both language fields with
            // the new manager. This happens only when the identification container and its LCID
            // field already exist, so a call made before the containers are attached just stores
            // the manager.
            set
            {
                _firmwareUpdateMgr = value;
                if (DeviceIdentification != null && DeviceIdentification.SUPPORTED_LCIDS != null)
                {
                    DeviceIdentification.SUPPORTED_LCIDS.IsApplicable = _firmwareUpdateMgr.FirmwareSupportsLanguages;
                    FirmwareUpdate.UpdateFile.FileSupportedLanguages.IsApplicable = _firmwareUpdateMgr.FirmwareSupportsLanguages;
                }
            }
        }

        /// <summary>
        /// Domain given to the new SequenceContext that each command press creates.
        /// </summary>
        public string SequenceDomain { get; set; }

        public string ComPort
        {
            get { return _comPort; }
            set { _comPort = value; }
        }

        /// <summary>
        /// Uses the built-in internal firmware resource and an empty COM port.
        /// </summary>
        [Obsolete("Only for data object framework")]
        public SystemFirmwareUpdateSession()
            :this("Briririx.Adm.DeviceModel.Firmware", "HD2-DM-A_ADVANCED.BIN", string.Empty)
        {
        }

        /// <summary>
        /// Creates a default manager. The overload taking a manager replaces it afterwards through
        /// the property setter.
        /// </summary>
        public SystemFirmwareUpdateSession(string firmwareNamespace, string firmwareResourceId, string comPort)
        {
            _firmwareUpdateMgr = new FirmwareUpdateManager();
            _firmwareNamespace = firmwareNamespace;
            _firmwareResourceId = firmwareResourceId;
            _comPort = comPort;
        }

        protected SystemFirmwareUpdateSession(FirmwareUpdateManager mgr)
            :this(mgr, "Briririx.Adm.DeviceModel.Firmware", "HD2-DM-A_ADVANCED.BIN", string.Empty)
        {
        }

        /// <summary>
        /// Runs the chained constructor first, then assigns mgr through FirmwareUpdateMgr, so the
        /// language applicability guard in the setter applies.
        /// </summary>
        public SystemFirmwareUpdateSession(FirmwareUpdateManager mgr, string firmwareNamespace, string firmwareResourceId, string comPort)
             : this(firmwareNamespace, firmwareResourceId, comPort)
        {
            FirmwareUpdateMgr = mgr;
        }

        /// <summary>
        /// Has to be called before Activate when the internal source is selected, because
        /// FirmwareSourceChanged requires a resource manager. Error and result messages are also
        /// localized through it.
        /// </summary>
        public void SetResourceManager(IResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
        }

        public void Activate()
        {
            DbC.RequireMemberNotNull(this, _firmwareUpdateMgr);

            // Both language fields are shown only when the firmware supports languages. The file
            // language choice is made writable only in that case, and then only if
            // AllowLanguageSelection is set.
            DeviceIdentification.SUPPORTED_LCIDS.IsApplicable = _firmwareUpdateMgr.FirmwareSupportsLanguages;
            FirmwareUpdate.UpdateFile.FileSupportedLanguages.IsApplicable = _firmwareUpdateMgr.FirmwareSupportsLanguages;
            if (_firmwareUpdateMgr.FirmwareSupportsLanguages)
                FirmwareUpdate.UpdateFile.FileSupportedLanguages.IsDAWritable = AllowLanguageSelection;
            
            // Subscriptions are made before FirmwareSourceChanged runs at the end, so any change
            // notification raised while the initial source loads is already handled.
            _firmwareUpdateMgr.ChangeEvent += FWUpMgrChangeNotification;
            _firmwareUpdateMgr.UpdateProgress += FWUpMgrUpdateProgressNotification;
            
            FirmwareUpdate.UpdateFile.FileName.AddListeningSubscriber(this);
            FirmwareUpdate.InternalOrFile.AddListeningSubscriber(this);

            FirmwareUpdate.CheckDevice.ExecuteCommandEvent += ExcecuteCommand_CheckDevice;
            FirmwareUpdate.Start.ExecuteCommandEvent += ExcecuteCommand_DownloadFirmware;
            FirmwareUpdate.Cancel.ExecuteCommandEvent += ExecuteCommand_CancelFirmwareUpdate;
            FirmwareUpdate.Browse.ExecuteCommandEvent += ExecuteCommand_Browse;

            FirmwareSourceChanged();
        }

        #region Sequence_Deactivate
        /// <summary>
        /// Coroutine pattern shared by all sequences here. A negative position throws. Position 0
        /// runs the first half and starts a child sequence. If WaitForResponse(1) is true, the
        /// child has not finished, so the method returns and is entered again at position 1 for the
        /// second half. Otherwise it falls straight through. Positions above 1 throw.
        /// </summary>
        private void Sequence_Deactivate_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Locked;

            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
                BreakOnAutomaticBreakpoint(context);
                DbC.RequireMemberNotNull(this, _firmwareUpdateMgr);
                // Waits for any running manager operation to finish before the handlers are
                // detached, so the manager's events keep reaching this session until it is done.
                _firmwareUpdateMgr.Sequence_WaitFinished(context.NewChild());
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }

            BreakOnAutomaticBreakpoint(context);

            FirmwareUpdate.UpdateFile.FileName.RemoveListeningSubscriber(this);
            FirmwareUpdate.InternalOrFile.RemoveListeningSubscriber(this);

            FirmwareUpdate.CheckDevice.ExecuteCommandEvent -= ExcecuteCommand_CheckDevice;
            FirmwareUpdate.Start.ExecuteCommandEvent -= ExcecuteCommand_DownloadFirmware;
            FirmwareUpdate.Cancel.ExecuteCommandEvent -= ExecuteCommand_CancelFirmwareUpdate;
            FirmwareUpdate.Browse.ExecuteCommandEvent -= ExecuteCommand_Browse;

            _firmwareUpdateMgr.ChangeEvent -= FWUpMgrChangeNotification;
            _firmwareUpdateMgr.UpdateProgress -= FWUpMgrUpdateProgressNotification;

            // After this, a download sequence that is still being resumed finds a null manager and
            // ends without touching the result fields.
            _firmwareUpdateMgr = null;

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_Deactivate_Proxy(SequenceContext context)
        {
            Sequence_Deactivate_Impl(context);
        }

        public void Sequence_Deactivate(SequenceContext context)
        {
            // The sequence takes no parameters, so an empty array is passed.
            StartSequence(context, new SequenceFunction(Sequence_Deactivate_Proxy), new object[0]);
        }
        #endregion

        #region Sequences
        #region Sequence_CheckDevice
        /// <summary>
        /// Handles every manager ChangeEvent. It refreshes identification, file details, language
        /// choices, error messages, connection state and command availability in one pass.
        /// </summary>
        private void FWUpMgrChangeNotification()
        {
            DeviceIdentificationInfo currentDevice = _firmwareUpdateMgr.CurrentDevice;
            DeviceIdentification.VENDOR_NAME.Value = currentDevice.VendorName;
            DeviceIdentification.PRODUCT_CODE.Value = currentDevice.ProductCode;
            DeviceIdentification.SW_REVISION.Value = currentDevice.SwRevision;
            DeviceIdentification.SERIAL_NUMBER.Value = currentDevice.SerialNumber;
            // Languages are shown as native names joined by semicolons; for example, de-DE and
            // fr-FR give "Deutsch (Deutschland);français (France)".
            if (currentDevice.HaveLanguage)
                DeviceIdentification.SUPPORTED_LCIDS.Value = CultureInfos2UIString(currentDevice.SupportedLanguages);
            else
                DeviceIdentification.SUPPORTED_LCIDS.Value =string.Empty;

            MultiFirmwareFile firmwareFile = _firmwareUpdateMgr.FirmwareFile;
            FirmwareUpdate.UpdateFile.FileType.Value = firmwareFile.FileType;
            FirmwareUpdate.UpdateFile.FileDeviceType.Value = firmwareFile.DeviceType;
            FirmwareUpdate.UpdateFile.FileFirmwareVersion.Value = firmwareFile.FirmwareRevision;
            FirmwareUpdate.UpdateFile.FileProtocolRevision.Value = firmwareFile.ProtocolRevision;
            // Entries come from the file's variants, and each entry value is the variant index
            // used later by the download sequence.
            IList<EnumerationListEntry> cultureUIEntries = CreateLanguageEnumerationEntries(firmwareFile.GetSupportedLanguages());
            // Checks whether the current selection value is still among the new entries. For
            // example, a previous value of 2 with a new file that has variants 0 and 1 is not
            // found.
            bool selectedEntryExists = false;
            foreach (EnumerationListEntry entry in cultureUIEntries)
                selectedEntryExists |= entry.Value.Value == FirmwareUpdate.UpdateFile.FileSupportedLanguages.Value;
            FirmwareUpdate.UpdateFile.FileSupportedLanguages.EnumEntries = new EnumerationListValue(cultureUIEntries);
            // A previously selected language index can be missing from the entries after a new file
            // is loaded; it falls back to the first entry, which always exists because at least one
            // entry is created.
            if (!selectedEntryExists)
                FirmwareUpdate.UpdateFile.FileSupportedLanguages.Value = cultureUIEntries[0].Value.Value;

            // The communication error is localized only when the manager reports one. Otherwise
            // the text starts empty.
            string communicationMessage = _firmwareUpdateMgr.CommErrorMessage != null
                ? _resourceManager.GetString(_firmwareUpdateMgr.CommErrorMessage)
                : string.Empty;

            // Integer division plus one gives the seconds shown. A timeout of 4500 ms gives 4 + 1
            // = 5, and 5000 ms gives 6, so the count never shows 0 while a restart is blocked.
            if (_firmwareUpdateMgr.PreventRestart)
            {
                LocalizedString loc = new LocalizedString("Briririx.Adm.DeviceModel", "MsgFirmwareDownloadPreventRestart", "dd03cf56-686b-4a4c-94bf-4db116c73187",
                    "The wizard can be restarted in {0} seconds.", "Message shown while restart is not possible (have to wait for timeout)", _firmwareUpdateMgr.RestartTimeoutMs / 1000 + 1);
                string restartMessage = _resourceManager.GetString(loc);
                // The restart note follows two blank lines, even when the communication message is
                // empty.
                communicationMessage = communicationMessage + Environment.NewLine + Environment.NewLine + restartMessage;
            }

            FirmwareUpdate.MessageCommErrorDescription.Value = communicationMessage;

            // A file error reported by the manager takes precedence over the file's own validity
            // flag.
            if (_firmwareUpdateMgr.FileErrorDetected)
            {
                FirmwareUpdate.UpdateFile.FileDataInvalidMessage.Value = new  LocalizedStringValue(_firmwareUpdateMgr.FileErrorMessage);
                FirmwareUpdate.UpdateFile.FileDataValid.Value = false;
            }
            else
            {
                FirmwareUpdate.UpdateFile.FileDataInvalidMessage.Value = LocalizedStringValue.Empty;
                FirmwareUpdate.UpdateFile.FileDataValid.Value = firmwareFile.IsDataValid;
            }

            // Connection state mirrors the manager's Connected flag on every notification.
            EConnectionState connectionState = EConnectionState.Disconnected;
            if (_firmwareUpdateMgr.Connected)
                connectionState = EConnectionState.Connected;
            CommunicationInformation.ConnectionState.Value = connectionState;

            // Start and Restart availability depend on the values just written, so this runs last.
            SetNextActivatedState();
        }

        /// <summary>
        /// Progress handler that writes the status text, the percentage and whether the bar runs as
        /// a marquee.
        /// </summary>
        private void FWUpMgrUpdateProgressNotification(LocalizedString message, uint percent, bool marquee)
        {
            FirmwareUpdate.Status.Value = new LocalizedStringValue(message);
            FirmwareUpdate.Progress.Value = percent;
            FirmwareUpdate.Progress.IsMarquee = marquee;
        }

        /// <summary>
        /// Each command press creates a fresh SequenceContext in SequenceDomain, so one press never
        /// reuses the context of a previous one.
        /// </summary>
        private void ExcecuteCommand_CheckDevice(object sender, CommandExecutionEventArgs e)
        {
            Sequence_CheckDevice(new SequenceContext(SequenceDomain), e.Command);
        }

        /// <summary>
        /// Disables Start while the manager reads the device identification, then restores Start to
        /// the writability it had before the check.
        /// </summary>
        private void Sequence_CheckDevice_Impl(SequenceContext context, CommandDataObject sender)
        {
            bool writeStartState=false;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Locked;

            // When the method is entered again, it pops the Start writability pushed before the
            // yield. That is the only value this sequence saves.
            if (context.ExecutionPosition != 0)
                writeStartState = (bool)context.PopObject();

            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
                BreakOnAutomaticBreakpoint(context);
                _inCheckDevice=true;
                // Saves the current writability so it can be restored after the read, then locks
                // Start.
                writeStartState = FirmwareUpdate.Start.IsDAWritable;
                FirmwareUpdate.Start.IsDAWritable = false;
                _firmwareUpdateMgr.Sequence_ReadDeviceIdentification(context.NewChild(), ModbusAddress, _comPort, true);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    // The local is pushed and the sender is stored back into the parameters so the
                    // proxy can pass the sender again on re-entry.
                    context.PushObject(writeStartState);
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }

            BreakOnAutomaticBreakpoint(context);
            // The command is finished with success, the connection is shown as disconnected, and
            // Start gets back the writability saved before the read.
            sender.ExecutionFinishedWithSuccess();
            CommunicationInformation.ConnectionState.Value = EConnectionState.Disconnected;
            _inCheckDevice = false;
            FirmwareUpdate.Start.IsDAWritable=writeStartState;

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_CheckDevice_Proxy(SequenceContext context)
        {
            // Unpacks the command passed through StartSequence or stored back before the yield.
            object[] parameters = context.SequenceParameters;
            Sequence_CheckDevice_Impl(context, (CommandDataObject)parameters[0]);
        }

        private void Sequence_CheckDevice(SequenceContext context, CommandDataObject sender)
        {
            StartSequence(context, new SequenceFunction(Sequence_CheckDevice_Proxy), new object[]{sender});
        }
        #endregion

        #region Sequence_DownloadFirmware
        private void ExcecuteCommand_DownloadFirmware(object sender, CommandExecutionEventArgs e)
        {
            Sequence_DownloadFirmware(new SequenceContext(SequenceDomain), e.Command);
        }

        /// <summary>
        /// Downloads the firmware variant picked by the language selection and then fills the
        /// finish page with a success or failure image and message.
        /// </summary>
        private void Sequence_DownloadFirmware_Impl(SequenceContext context, CommandDataObject sender)
        {
            LocalizedString ondFinishTitle = null;
            LocalizedString onFinishText = null;
            LocalizedString onFinishErrorDescription = null;
            String onFinishErrorDescriptionStr = null;

            int selectedLanguage = 0;
            AdmFirmwareFile firmware = null;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Locked;

            // The pops run in reverse order of the pushes before the yield. Adding a saved local
            // means changing both lists to match.
            if (context.ExecutionPosition != 0)
            {
                onFinishErrorDescriptionStr = (string)context.PopObject();
                onFinishErrorDescription = (LocalizedString)context.PopObject();
                onFinishText = (LocalizedString)context.PopObject();
                ondFinishTitle = (LocalizedString)context.PopObject();
                firmware = (AdmFirmwareFile)context.PopObject();
                selectedLanguage = (int)context.PopObject();
            }

            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
                BreakOnAutomaticBreakpoint(context);
                // Locks the check command and the file name for the length of the download.
                FirmwareUpdate.CheckDevice.IsDAWritable = false;
                FirmwareUpdate.UpdateFile.FileName.IsDAWritable = false;
                selectedLanguage = FirmwareUpdate.UpdateFile.FileSupportedLanguages.Value;
                // A selected language index past the end of the variant list, or no variant list
                // at all, ends the sequence without downloading; the controls are re-enabled and
                // the command is finished with an error.
                if (_firmwareUpdateMgr.FirmwareFile.FirmwareFiles == null || selectedLanguage >= _firmwareUpdateMgr.FirmwareFile.FirmwareFiles.Count)
                {
                    FirmwareUpdate.CheckDevice.IsDAWritable = true;
                    if (FirmwareUpdate.InternalOrFile.Value == 1)
                        FirmwareUpdate.UpdateFile.FileName.IsDAWritable = true;
                    sender.ExecutionFinishedWithError();
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
                // Takes the firmware of the selected variant and downloads it to the device at the
                // Modbus address over the COM port.
                firmware = _firmwareUpdateMgr.FirmwareFile.FirmwareFiles[selectedLanguage].GetFirmwareFile();
                _firmwareUpdateMgr.Sequence_FirmwareDownload(context.NewChild(), firmware, ModbusAddress, _comPort);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(selectedLanguage);
                    context.PushObject(firmware);
                    context.PushObject(ondFinishTitle);
                    context.PushObject(onFinishText);
                    context.PushObject(onFinishErrorDescription);
                    context.PushObject(onFinishErrorDescriptionStr);
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }

            BreakOnAutomaticBreakpoint(context);

            // A null manager means Sequence_Deactivate ran while the download was pending. The
            // sequence then ends without updating the finish page or the command.
            if (_firmwareUpdateMgr == null)
            {
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                return;
            }

            // On success, the comm error description is hidden. On failure, it shows the manager's
            // comm error text, or an empty string when there is none.
            if(context.ExecutionResult.IsSuccessful())
            {
                FirmwareUpdate.PictureFinished.Value = new LocalizedImageValue(
                    "PrireLin.CommonImages", "Wizard.Result.Success.64px.Shadow", "6df80d1b-c283-4289-8027-317d97beff08",
                    "image shown on last page of firmware update wizard if download was successful");
                
                ondFinishTitle = new LocalizedString("Briririx.Adm.DeviceModel", "MsgFirmwareDownloadSuccess", "277ffb86-a8ea-4163-afaa-6a1a505628fa", 
                    "Firmware update successfully finished!", "Message shown on last page of Firmware Update Wizard if download was successful");	

                FirmwareUpdate.MessageFinishedSuccessOrError.Value = _resourceManager.GetString(ondFinishTitle);
                FirmwareUpdate.MessageCommErrorDescription.IsNotApplicable = true;
            }
            else
            {
                FirmwareUpdate.PictureFinished.Value = new LocalizedImageValue(
                    "PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow", "30d3a92c-8dd3-4ae9-9ba9-ef6e7bfd2c7e",
                    "image shown on last page of firmware update wizard if download was NOT successful");

                onFinishText = new LocalizedString("Briririx.Adm.DeviceModel", "MsgFirmwareUpdateFailed", "d216df39-6333-4513-9bc4-9ee8956c4cc4",
                    "Firmware update failed!", "Message shown on last page of Firmware Update Wizard if download failed");

                FirmwareUpdate.MessageFinishedSuccessOrError.Value = _resourceManager.GetString(onFinishText);
                FirmwareUpdate.MessageCommErrorDescription.IsNotApplicable = false;
                onFinishErrorDescription = _firmwareUpdateMgr.CommErrorMessage;
                onFinishErrorDescriptionStr = string.Empty;
                if (onFinishErrorDescription != null)
                    onFinishErrorDescriptionStr = _resourceManager.GetString(onFinishErrorDescription);
                FirmwareUpdate.MessageCommErrorDescription.Value = onFinishErrorDescriptionStr;
            }

            // Both branches finish the command with success. The outcome reaches the user through
            // the finish picture and messages.
            sender.ExecutionFinishedWithSuccess();
            FirmwareUpdate.Progress.Value = 0;
            FirmwareUpdate.Status.Value = LocalizedStringValue.Empty;

            // The file name becomes writable again only for selector value 1, the external file.
            // Progress and status are cleared, and the connection is shown as disconnected.
            FirmwareUpdate.CheckDevice.IsDAWritable = true;
            if (FirmwareUpdate.InternalOrFile.Value == 1)
                FirmwareUpdate.UpdateFile.FileName.IsDAWritable = true;
            CommunicationInformation.ConnectionState.Value = EConnectionState.Disconnected;

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_DownloadFirmware_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_DownloadFirmware_Impl(context, (CommandDataObject)parameters[0]);
        }

        private void Sequence_DownloadFirmware(SequenceContext context, CommandDataObject sender)
        {
            StartSequence(context, new SequenceFunction(Sequence_DownloadFirmware_Proxy), new object[] { sender });
        }
        #endregion

        #region Sequence_CancelFirmwareUpdate
        private void ExecuteCommand_CancelFirmwareUpdate(object sender, CommandExecutionEventArgs e)
        {
            Sequence_CancelFirmwareUpdate(new SequenceContext(SequenceDomain), e.Command);
        }

        /// <summary>
        /// Asks the manager to cancel and waits for the cancellation to finish before reporting the
        /// command as successful.
        /// </summary>
        private void Sequence_CancelFirmwareUpdate_Impl(SequenceContext context, CommandDataObject sender)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Locked;

            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
                BreakOnAutomaticBreakpoint(context);
                _firmwareUpdateMgr.Sequence_CancelWaitFinished(context.NewChild());
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }

            BreakOnAutomaticBreakpoint(context);
            sender.ExecutionFinishedWithSuccess();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_CancelFirmwareUpdate_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_CancelFirmwareUpdate_Impl(context, (CommandDataObject)parameters[0]);
        }

        private void Sequence_CancelFirmwareUpdate(SequenceContext context, CommandDataObject sender)
        {
            StartSequence(context, new SequenceFunction(Sequence_CancelFirmwareUpdate_Proxy), new object[]{sender});
        }
        #endregion

        #region Sequence_Browse
        /// <summary>
        /// No work is done here. The command finishes at once, and a changed file name is picked up
        /// through the FileName subscription in ChangedIndication.
        /// </summary>
        private void ExecuteCommand_Browse(object sender, CommandExecutionEventArgs e)
        {
            e.Command.ExecutionFinishedWithSuccess();
        }
        #endregion

        #endregion

        #region Sequence execution helpers
        /// <summary>
        /// A null context is replaced with a default one that has no domain. A disposed context is
        /// rejected. The function is stored in the context before the coroutine runner executes it
        /// with the parameters.
        /// </summary>
        private static void StartSequence(SequenceContext context, SequenceFunction sequenceFunction, object[] parameters)
        {
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, parameters);
        }

        /// <summary>
        /// Breaks into the debugger only when the coroutine diagnostics report an automatic
        /// breakpoint for this context.
        /// </summary>
        private static void BreakOnAutomaticBreakpoint(SequenceContext context)
        {
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Joins native culture names with semicolons. A null list gives an empty string.
        /// </summary>
        private string CultureInfos2UIString(IEnumerable<CultureInfo> cultureList)
        {
            List<string> langSuppInNativeName = new List<string>();
            if (cultureList != null)
            {
                foreach (CultureInfo ci in cultureList)
                    langSuppInNativeName.Add(ci.NativeName);
            }
            return string.Join(";", langSuppInNativeName.ToArray());
        }

        /// <summary>
        /// Builds one entry per non-null variant language list. For example, lists [de, en], null
        /// and [fr] give "Deutsch;English" with value 0 and "français" with value 2. Input with no
        /// usable list gives a single "Default" entry with value 0.
        /// </summary>
        private IList<EnumerationListEntry> CreateLanguageEnumerationEntries(IEnumerable<CultureInfo[]> supportedCultureLists)
        {
            IList<EnumerationListEntry> entries = new List<EnumerationListEntry>();
            int consecutiveIndex = 0;

            // Null lists are skipped but still use up an index, so each entry value matches
            // the position of its variant.
            foreach (CultureInfo[] cultureList in supportedCultureLists)
            {
                if (cultureList != null)
                {            
                   List<string> langSuppInNativeName = new List<string>();
                    foreach (CultureInfo ci in cultureList)
                        langSuppInNativeName.Add(ci.NativeName);
                    string languageString = string.Join(";", langSuppInNativeName.ToArray());
                    entries.Add(new EnumerationListEntry(new LocalizedStringValue(new UnlocalizedString(languageString)), consecutiveIndex));
                }
                consecutiveIndex++;
            }

            if (entries.Count == 0) //we need at least 1 entry for UI representation
                entries.Add(new EnumerationListEntry(new LocalizedStringValue(new UnlocalizedString("Default")),0));

            return entries;
        }
        #endregion

        #region External file selection
        /// <summary>
        /// Only value changes of the file name or the source selector reload the firmware. Other
        /// reasons and senders are ignored.
        /// </summary>
        void ISyncSubscriber.ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            if (reason.ValueChanged)
            {
                if (sender == FirmwareUpdate.UpdateFile.FileName || sender == FirmwareUpdate.InternalOrFile)
                    FirmwareSourceChanged();
            }
        }

        /// <summary>
        /// Loads firmware from the selected source. 0 means the internal resource image, and any
        /// other value means the external file path.
        /// </summary>
        private void FirmwareSourceChanged()
        {
            int inetrlOrFile = FirmwareUpdate.InternalOrFile.Value;
            if (inetrlOrFile == 0)
            {
                // Internal file is selected
                FirmwareUpdate.Browse.IsDAWritable = false;
                FirmwareUpdate.UpdateFile.FileName.IsDAWritable = false;
                DbC.RequireMemberNotNull(this, _resourceManager);
                // If the resource is missing or is not a byte array, the file fields are reset
                // instead of loaded.
                byte[] fwFile = _resourceManager.GetObject(_firmwareNamespace, _firmwareResourceId) as byte[];
                if (fwFile != null)
                    _firmwareUpdateMgr.LoadFile(fwFile);
                else
                    ResetFirmwareContents();
            }
            else
            {
                // External file is selected
                FirmwareUpdate.Browse.IsDAWritable = true;
                FirmwareUpdate.UpdateFile.FileName.IsDAWritable = true;
                string filePath = FirmwareUpdate.UpdateFile.FileName.Value;
                // A null path, or one that is blank after trimming, resets the file fields instead
                // of loading.
                if (filePath != null && filePath.Trim() != string.Empty)
                    _firmwareUpdateMgr.LoadFile(filePath);
                else
                    ResetFirmwareContents();
            }
        }

        /// <summary>
        /// Clears the file detail fields and marks the data invalid with a "no file" message. It
        /// then gives the manager an empty path and recomputes which commands are enabled.
        /// </summary>
        private void ResetFirmwareContents()
        {
            FirmwareUpdate.UpdateFile.FileType.Value = string.Empty;
            FirmwareUpdate.UpdateFile.FileDeviceType.Value = string.Empty;
            FirmwareUpdate.UpdateFile.FileFirmwareVersion.Value = string.Empty;
            FirmwareUpdate.UpdateFile.FileProtocolRevision.Value = string.Empty;
            FirmwareUpdate.UpdateFile.FileDataValid.Value = false;
            FirmwareUpdate.UpdateFile.FileDataInvalidMessage.Value = new LocalizedStringValue(
                "Briririx.Adm.DeviceModel", "FirmwareUpdate.MessageExternalFileSelectedButNoFileSpecified", "e479a8e5-80aa-41f2-ae5b-b2d7ee92f68c",
                "No file specified. Please select a file!", "Device Model Parameter");
            _firmwareUpdateMgr.LoadFile(string.Empty);
            SetNextActivatedState();
        }

        /// <summary>
        /// Start is enabled only when every UpdateFile member constraint holds and no device check
        /// is running. Restart follows the inverse of the manager's PreventRestart flag.
        /// </summary>
        private void SetNextActivatedState()
        {
            FirmwareUpdate.Start.IsDAWritable = FirmwareUpdate.UpdateFile.AllMembersConstraintsSatisfied && !_inCheckDevice;
            if (_firmwareUpdateMgr.PreventRestart)
                FirmwareUpdate.Restart.IsDAWritable = false;
            else
                FirmwareUpdate.Restart.IsDAWritable = true;
        }
        #endregion
    }
}
