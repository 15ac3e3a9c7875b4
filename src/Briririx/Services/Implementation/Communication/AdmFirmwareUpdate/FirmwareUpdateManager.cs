/*
 * Runs firmware updates and identity reads for a device reached by Modbus address and COM port, as
 * co-routine sequences that can be resumed. Each public Sequence_ method stores its _Impl as the
 * sequence function and starts it. The _Impl is re-entered at the position passed to
 * WaitForResponse, restores its locals from the context stack, and chains child sequences for
 * connect, identify, reset, packet writes, reboot waits and disconnect. Results go into shared
 * state (current device, loaded file, error messages, connected flag), and any change raises
 * ChangeEvent; progress goes out through UpdateProgress. SetCommServer and SetTimerServer must be
 * called before a sequence starts, and a counter of running public sequences lets the wait and
 * cancel sequences block until those sequences end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using OpenConnectionResponse = BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.OpenConnectionResponse;
using CloseConnectionResponse = BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.CloseConnectionResponse;
using ReadDeviceParametersResponse = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClientData.ReadDeviceParametersResponse;
using WriteDeviceParametersResponse = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClientData.WriteDeviceParametersResponse;
using DelayResponse = BrinoLin.Services.Implementation.Clients.Infrastructure.Base.TimerClientData.DelayResponse;


namespace Briririx.Services.Implementation.Communication.AdmFirmwareUpdate
{
    using PrireLin.Services.Infrastructure.ModuleTimerService;
    using BrinoLin.BasicDataTypes;

    public partial class FirmwareUpdateManager
    {
        #region Constants

        /// <summary>
        /// Connection name passed to OpenConnectionRequest by Sequence_Child_ConnectFW. The close
        /// request refers to the connection by its handle instead.
        /// </summary>
        private const string FwDownloadConnectionName = "FirmwareUpdate";

        /// <summary>
        /// Default for _waitBootMs, the fixed wait after the last packet before identification
        /// attempts begin. With the 1000 ms step this gives (15000 + 999) / 1000 = 15 delay loops.
        /// </summary>
        private const uint _WAIT_BOOT_MS = 15000u;

        /// <summary>
        /// Default for _waitFrontendFirmwareUpdateMs, the longest time for retrying the
        /// identification read, counted from the end of the boot wait. With 2000 ms between
        /// attempts this allows (40000 + 1999) / 2000 = 20 attempts.
        /// </summary>
        private const uint _WAIT_FRONTEND_FIRMWARE_UDPATE_MS = 40000u;

        /// <summary>
        /// Default for _waitRebootMs, the wait after the reset write in
        /// Sequence_Child_ResetDeviceAndWait. A flagged _cancel can end this wait early.
        /// </summary>
        private const uint _WAIT_REBOOT_MS = 5000u;

        /// <summary>
        /// Default for _waitRebootDelay, the step of every reboot wait loop in milliseconds;
        /// identification retries are spaced at twice this value. It is the divisor in the loop
        /// count formulas, so it must stay above zero.
        /// </summary>
        private const uint _WAIT_REBOOT_DELAY = 1000u;

        /// <summary>
        /// Default for _waitLeaveBootMs, the wait after the leave-bootloader request before the
        /// identity is read again. This wait does not look at _cancel.
        /// </summary>
        private const uint _WAIT_LEAVEBOOT_MS = 6000u;

        /// <summary>
        /// Default for _waitAutoRebootMs, the window after a failed download during which
        /// RestartTimeoutMs is positive and PreventRestart is true.
        /// </summary>
        private const uint _WAIT_AUTOREBOOT_MS = 33000u;

        /// <summary>
        /// Default for _waitCheckRestartMs, the delay between ChangeEvent ticks of the restart
        /// countdown. 33000 / 300 gives about 110 ticks over a full window.
        /// </summary>
        private const uint _WAIT_CHECK_RESTART_MS = 300u;

        /// <summary>
        /// Number of packet descriptions sent in one ReadDeviceParametersRequest. For example, 25
        /// packets go out as blocks of 10, 10 and 5.
        /// </summary>
        private const int _PACKETS_PER_WRITE = 10;

        /// <summary>
        /// Placeholder stored in identity fields that could not be read. A product code equal to it
        /// skips the device/file compatibility check in the download.
        /// </summary>
        private const string BOOT_UNKNOWN = "---";

        /// <summary>
        /// Block size passed to FirmwareUpdateHelper.GetFirmwareUpdatePackets when the file is
        /// split into packets.
        /// </summary>
        protected const int BlockSize = 200;

        #endregion Constants

        #region Fields

        //needed for connecting to device
        protected PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer _server;

        /// <summary>
        /// Timer used for every DelayRequest in the reboot waits and the restart countdown; set
        /// through SetTimerServer.
        /// </summary>
        private PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer _timerServer;

        //flag for cancel requested/active
        protected bool _cancel;

        //flags if shutdown requested/active
        private bool _shutdown;

        //connection state
        private bool _connected;

        /// <summary>
        /// When true, the identification read requests a fifth parameter, SUPPORTED_LCIDS.
        /// Placeholder identities then carry BOOT_UNKNOWN for it instead of null.
        /// </summary>
        private readonly bool _firmwareSupportsLanguages;
        /// <summary>
        /// When true, a device whose product code is "FDH-1" gets an extra FIRMWARE_STATUS read
        /// during identification, and that value replaces the software revision.
        /// </summary>
        private readonly bool _communicationSupportsFirmwareStatus;

        /// <summary>
        /// Identity of the last device read. SetDeviceIdent and ResetDeviceInformation replace it
        /// as a whole object, and Equals between the old and new object decides whether ChangeEvent
        /// fires.
        /// </summary>
        private DeviceIdentificationInfo _currentDevice;

        //currently loaded firmware
        private MultiFirmwareFile _firmwareFile;

        //error message regarding not-loaded FW file
        private LocalizedString _fileErrorMessage = LocalizedString.Empty;

        //error message regarding execution of last download
        private LocalizedString _commErrorMessage = LocalizedString.Empty;

        //wait times in ms
        protected uint _waitBootMs = _WAIT_BOOT_MS;
        /// <summary>
        /// These wait fields copy the constants and are protected, so a derived class can change
        /// the waits. Every sequence reads these fields rather than the constants.
        /// </summary>
        protected uint _waitFrontendFirmwareUpdateMs = _WAIT_FRONTEND_FIRMWARE_UDPATE_MS;
        protected uint _waitRebootMs = _WAIT_REBOOT_MS;
        protected uint _waitRebootDelay = _WAIT_REBOOT_DELAY;
        protected uint _waitLeaveBootMs = _WAIT_LEAVEBOOT_MS;
        protected uint _waitAutoRebootMs = _WAIT_AUTOREBOOT_MS;
        protected uint _waitCheckRestartMs = _WAIT_CHECK_RESTART_MS;

        //timestamp of last update command for auto restart
        private DateTime _lastPacketTime = DateTime.MinValue;

        //request identifier for the task waiting for finish of async executions
        private int _shutdownWaitRequestId = -1;

        /// <summary>
        /// Request id of the running restart countdown, or -1 when none runs.
        /// PublicCoRoutineFinished sets it back to -1 when that sequence ends, and
        /// RestartTriggerSequenceRunning tests it.
        /// </summary>
        private int _restartCountSequenceRequestId = -1;

        /// <summary>
        /// Number of public sequences (identity read and firmware download) that have started but
        /// not finished. PublicCoRoutineStarted and PublicCoRoutineFinished change it, and the wait
        /// sequences block while it is nonzero.
        /// </summary>
        private int _publicCoRoutineCntr;

        /// <summary>
        /// Contexts counted in _publicCoRoutineCntr. They are kept so that a context or request id
        /// registered twice, or a context finishing without being registered, fails a contract
        /// check.
        /// </summary>
        private readonly ArrayList _publicCoRoutineContexts = new ArrayList();

        /// <summary>
        /// Progress text for the reboot waits, reported with 100 percent and marquee true.
        /// </summary>
        private static readonly LocalizedString WaitingForReboot = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
            "AdmFwUpdate.WaitReboot", "fa1aa86a-50d6-4bdf-9383-4bfbe52f55b5",
            "Waiting for reboot...",
            "Firmware update progress message");

        /// <summary>
        /// Progress text reported after each block of packets, with the share sent so far and
        /// marquee false.
        /// </summary>
        protected static readonly LocalizedString DownloadingFirmwareToDevice = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
            "AdmFwUpdate.Downloading", "6d63f639-127b-4320-bd5e-1a7c86889310",
            "Downloading firmware to device...",
            "Firmware update progress message");

        #endregion Fields
        #region Events

        /// <summary>
        /// Signature of ChangeEvent. It carries no data, so handlers read back the properties they
        /// show.
        /// </summary>
        public delegate void ChangeEventNotification();

        /// <summary>
        /// Signature of UpdateProgress. percent ranges from 0 to 100: reboot waits pass 100 with
        /// marquee true, and packet writes pass the real share with marquee false.
        /// </summary>
        public delegate void UpdateProgressNotification(LocalizedString message,
            uint percent, bool marquee);

        #endregion Events
        #region Properties

        public bool FirmwareSupportsLanguages
        {
            get { return _firmwareSupportsLanguages; }
        }

        protected PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer DMCommServer
        {
            get { return _server; }
        }

        /// <summary>
        /// The setter raises ChangeEvent only when the value actually changes, so setting true
        /// twice fires once.
        /// </summary>
        protected bool ConnectedChanged
        {
            get { return _connected; }
            set
            {
                bool old = _connected;
                _connected = value;
                if (_connected != old)
                {
                    RaiseChangeEvent();
                }
            }
        }

        public DeviceIdentificationInfo CurrentDevice { get { return _currentDevice; } }

        public MultiFirmwareFile FirmwareFile { get { return _firmwareFile; } }

        public LocalizedString FileErrorMessage { get { return _fileErrorMessage; } }
        /// <summary>
        /// True only for a message that is not empty. SetFileErrorMessage stores
        /// LocalizedString.Empty for a null or successful result, so success reads as false.
        /// </summary>
        public bool FileErrorDetected
        { get { return _fileErrorMessage != null && _fileErrorMessage.IsEmpty() == false; } }

        public LocalizedString CommErrorMessage { get { return _commErrorMessage; } }

        public bool Connected { get { return _connected; } }

        /// <summary>
        /// True while a restart countdown window is open, that is, while RestartTimeoutMs returns a
        /// positive value.
        /// </summary>
        public bool PreventRestart { get { return RestartTimeoutMs > 0; } }
        /// <summary>
        /// returns remaining time of restart counter or -1 if not active
        /// </summary>
        public int RestartTimeoutMs
        {
            get
            {
                // Time since the last failed download. While _lastPacketTime is still
                // DateTime.MinValue this is huge, so -1 is returned until a download has failed.
                double ms = DateTime.Now.Subtract(_lastPacketTime).TotalMilliseconds;
                if (ms < _waitAutoRebootMs)
                {
                    // Example: 32000.4 ms elapsed gives (int)(33000 - 32000.4) = 999. Above 32999
                    // ms the cast truncates to 0, which is reported as 1 so the window does not
                    // look closed before ms reaches the limit.
                    int remain = (int)(_waitAutoRebootMs - ms);
                    if (remain <= 0)
                        return 1;   // if not yet stopped but already ran out it's '1'
                    return remain;
                }
                return -1;
            }
        }

        #endregion Properties
        /// <summary>
        /// Field initializers have already set both message fields, which ResetMessages requires to
        /// be non-null. ResetFwFile must run here because SetAdmFirmwareFile later requires a
        /// non-null _firmwareFile, and ResetDeviceInformation does the same for SetDeviceIdent.
        /// </summary>
        public FirmwareUpdateManager()
        {
            ResetMessages();
            ResetDeviceInformation();
            ResetFwFile();
        }

        /// <summary>
        /// The readonly flags are assigned after the chained constructor has run, so its resets see
        /// both flags as false; none of those resets reads the flags.
        /// </summary>
        public FirmwareUpdateManager(bool firmwareSupportsLanguages, bool communicationSupportsFirmwareStatus)
            : this()
        {
            _firmwareSupportsLanguages = firmwareSupportsLanguages;
            _communicationSupportsFirmwareStatus = communicationSupportsFirmwareStatus;
        }

        /// <summary>
        /// Must be set before any sequence that delays, which means any reboot wait or the restart
        /// countdown.
        /// </summary>
        public void SetTimerServer(PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer timerServer)
        {
            _timerServer = timerServer;
        }

        /// <summary>
        /// Must be set before a sequence starts; every connect, read, write and close request goes
        /// through this server.
        /// </summary>
        public void SetCommServer(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Returns a new client on each call, and nothing here keeps a reference to it.
        /// </summary>
        public PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationClient GetCommClient()
        {
            return new DeviceModelCommunicationClient();
        }

        #region Update-Progress-Callback

        /// <summary>
        /// Signal progress of async process to executer
        /// </summary>
        public event UpdateProgressNotification UpdateProgress;

        /// <summary>
        /// Integer percentage with truncation: 57 of 120 gives 5700 / 120 = 47. total must be above
        /// zero, and the ensure check fails when current exceeds total.
        /// </summary>
        private uint Progress2Percent(uint total, uint current)
        {
            uint percent = (uint)((current * 100) / total);
            DbC.Ensure(this, percent <= 100, "Percent may not be > 100");
            return percent;
        }

        /// <summary>
        /// Both counts are checked to be non-negative before the cast to uint, because a negative
        /// int would become a huge uint.
        /// </summary>
        private uint Progress2PercentageDownload(int total, int current)
        {
            DbC.Require(this, total >= 0, "total must be positive");
            DbC.Require(this, current >= 0, "current must be positive");
            return Progress2Percent((uint)total, (uint)current);
        }

        /// <summary>
        /// When no handler is attached, the report is dropped.
        /// </summary>
        protected void RaiseProgress(LocalizedString message,
            uint percent, bool marquee)
        {
            if (null != UpdateProgress)
            {
                UpdateProgress(message, percent, marquee);
            }
        }

        #endregion
        #region ChangeEvent-Callback
        /// <summary>
        /// Singnal some Property has changed - to be called by derived and created classes
        /// </summary>
        public event ChangeEventNotification ChangeEvent;
        #endregion

        //----------------------------------------------
        #region Set methods

        /// <summary>
        /// Reset to initial values.
        /// </summary>
        private void ResetDeviceInformation()
        {
            _currentDevice = new DeviceIdentificationInfo();
        }
        private void ResetFwFile()
        {
            _firmwareFile = new MultiFirmwareFile();
        }

        /// <summary>
        /// Signal changes
        /// </summary>
        private void RaiseChangeEvent()
        {
            if (null != ChangeEvent)
                ChangeEvent();
        }

        /// <summary>
        /// Swaps in the new file and raises ChangeEvent unless the old file Equals the new one. The
        /// old file must not be null, because Equals is called on it.
        /// </summary>
        private void SetAdmFirmwareFile(MultiFirmwareFile file)
        {
            DbC.RequireMemberNotNull(this, _firmwareFile);
            MultiFirmwareFile oldFile = _firmwareFile;
            _firmwareFile = file;
            if (!oldFile.Equals(_firmwareFile))
                RaiseChangeEvent();
        }

        /// <summary>
        /// Clears both messages through their setters, so ChangeEvent fires if either one was set.
        /// </summary>
        private void ResetMessages()
        {
            SetFileErrorMessage(null);
            SetCommErrorMessage(null);
        }

        /// <summary>
        /// Maps a file-loading result to a user message. A null or successful result clears it,
        /// each known file exception gets a fixed text, and any other failure gets a text that
        /// includes the exception message. The type tests run top to bottom, so the first matching
        /// type wins.
        /// </summary>
        private void SetFileErrorMessage(CoDIAException result)
        {
            DbC.RequireMemberNotNull(this, _fileErrorMessage);
            LocalizedString oldState = _fileErrorMessage;

            // The null check comes first because IsSuccess is called on result.
            if (result == null || result.IsSuccess())
                _fileErrorMessage = LocalizedString.Empty;
            else if (result is CannotOpenFileException)
                _fileErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareFile_CannotOpenFile", "00000000-0003-0000-0008-000000000001",
                    "Cannot open file.",
                    "Firmware file selected by the user cannot be opened");
            else if (result is WrongFileSizeException)
                _fileErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareFile_WrongSize", "00000000-0003-0000-0008-000000000002",
                    "Invalid file size.",
                    "Firmware file has wrong size (too short/too long)");
            else if (result is FirmwareFileLengthMismatchException)
                _fileErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareFile_InternalError_Size", "00000000-0003-0000-0008-000000000003",
                    "Format error in firmwere file (wrong file size).",
                    "Internal error while reading a firmware file: file size does not match the one indicated in the file.");
            else if (result is FirmwareFileCrcErrorException)
                _fileErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareFile_CrcError", "00000000-0003-0000-0008-000000000004",
                    "CRC check for firmware file failed.",
                    "Failed to verify CRC of firmware file");
            else if (result is InvalidFirmwareFileException)
                _fileErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareFile_InternalError_Type", "00000000-0003-0000-0008-000000000005",
                    "Internal error in firmware file (invalid file).",
                    "Failed to read deviceType or fileType from firmware file.");
            else
                _fileErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareFile_UnknownError", "00000000-0003-0000-0008-00000000000A",
                    "Error reading firmware file:{0}",
                    "Unknown exception was caught while reading the firmware file (exception message is included).",
                    result.Message);

            if (!oldState.Equals(_fileErrorMessage))
                RaiseChangeEvent();
        }
        /// <summary>
        /// Maps a communication result to the message shown after a download. Unlike the file
        /// message, a successful result produces a success text and only null clears the message.
        /// </summary>
        private void SetCommErrorMessage(CoDIAException result)
        {
            DbC.RequireMemberNotNull(this, _commErrorMessage);
            LocalizedString oldState = _commErrorMessage;

            if (result == null)
                _commErrorMessage = LocalizedString.Empty;
            else if (result.IsSuccess())
                _commErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareUpdate_FinishedSuccessfully", "00000000-0003-0000-0008-00000000000C",
                    "Firmware update finished successfully.",
                    "Firmware was successfully updated, shown on the last page of the wizard");
            else if (result is FirmwareUpdateCanceledException)
                _commErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareUpdate_Canceled", "00000000-0003-0000-0008-000000000006",
                    "Firmware update canceled by the user.",
                    "Firmware update was canceled by the user");
            else if (result is FirmwareNotCompatibleWithDeviceException)
                _commErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareUpdate_IncompatibleToDevice", "00000000-0003-0000-0008-000000000007",
                    "The selected firmware file is not compatible to this device.",
                    "The firmware file is not compatible to the device type of this DTM");
            else if (result is CannotOpenConnectionException)
            {
                // Stays empty when there is no inner exception, so the {0} slot in the text is
                // left blank; otherwise the inner message follows on a new line.
                string text = string.Empty;
                if (result.InnerException != null)
                    text = Environment.NewLine + result.InnerException.Message;
                _commErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareUpdate_ConnectionFailed", "00000000-0003-0000-0008-000000000008",
                    "Connecting to the device failed.{0}",
                    "The connection to the device cannot be opened, firmware update cannot be started",
                    text);
            }
            else if (result is ConnectionNotOpenException)
                _commErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareUpdate_ConnectionDisturbed", "00000000-0003-0000-0008-000000000009",
                    "Comunication error while updating firmware.",
                    "Connection encountered an error during firmware update.");
            else
                _commErrorMessage = new LocalizedString("Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.Messages",
                    "FirmwareUpdate_UnknownError", "00000000-0003-0000-0008-00000000000B",
                    "Error updating firmware:{0}",
                    "Unknown exception was caught while updating the firmware (exception message is included).",
                    result.Message);

            if (!oldState.Equals(_commErrorMessage))
                RaiseChangeEvent();
        }

        /// <summary>
        /// Converts raw identity values to strings. The type of vendorName alone picks the branch
        /// for all five values: byte arrays are decoded as ASCII, and otherwise StringValue
        /// contents are used as they are. A null supportedLCIDs stays null.
        /// </summary>
        private void SetDeviceIdent(CoDIAValue vendorName, CoDIAValue productCode,
            CoDIAValue swRevision, CoDIAValue serialNumber, CoDIAValue supportedLCIDs, bool isBootloader)
        {
            DbC.RequireParameterNotNull(this, vendorName);
            DbC.RequireParameterNotNull(this, productCode);
            DbC.RequireParameterNotNull(this, swRevision);
            DbC.RequireParameterNotNull(this, serialNumber);

            string vName, pCode, swRev, sNum;
            string supLCIDs = null;
            // A mix of byte-array and string values fails the asserts in either branch.
            if (vendorName is ByteArrayValue)
            {
                DbC.Assert(this, productCode is ByteArrayValue, "productCode must be a ByteArrayValue");
                DbC.Assert(this, swRevision is ByteArrayValue, "swRevision must be a ByteArrayValue");
                DbC.Assert(this, serialNumber is ByteArrayValue, "swRevision must be a ByteArrayValue");

                // Encoding.ASCII replaces any byte above 127 with '?'.
                vName = System.Text.Encoding.ASCII.GetString((vendorName as ByteArrayValue).Value);
                pCode = System.Text.Encoding.ASCII.GetString((productCode as ByteArrayValue).Value);
                swRev = System.Text.Encoding.ASCII.GetString((swRevision as ByteArrayValue).Value);
                sNum = System.Text.Encoding.ASCII.GetString((serialNumber as ByteArrayValue).Value);
                if (supportedLCIDs != null)
                {
                    DbC.Assert(this, supportedLCIDs is ByteArrayValue, "supportedLCIDs must be a ByteArrayValue");
                    supLCIDs = System.Text.Encoding.ASCII.GetString((supportedLCIDs as ByteArrayValue).Value);
                }
            }
            else
            {
                DbC.Assert(this, vendorName is StringValue, "vendorName must be a StringValue");
                DbC.Assert(this, productCode is StringValue, "productCode must be a StringValue");
                DbC.Assert(this, swRevision is StringValue, "swRevision must be a StringValue");
                DbC.Assert(this, serialNumber is StringValue, "swRevision must be a StringValue");
                vName = (vendorName as StringValue).Value;
                pCode = (productCode as StringValue).Value;
                swRev = (swRevision as StringValue).Value;
                sNum = (serialNumber as StringValue).Value;
                if (supportedLCIDs != null)
                {
                    DbC.Assert(this, supportedLCIDs is StringValue, "supportedLCIDs must be a StringValue");
                    supLCIDs = (supportedLCIDs as StringValue).Value;
                }
            }
            SetDeviceIdent(vName, pCode, swRev, sNum, supLCIDs, isBootloader);
        }

        /// <summary>
        /// Builds a new DeviceIdentificationInfo and raises ChangeEvent only when it differs by
        /// Equals from the previous one, so reading the same device again fires no event.
        /// </summary>
        private void SetDeviceIdent(string vendorName, string productCode,
            string swRevision, string serialNumber, string supportedLCIDs, bool isBootloader)
        {
            DbC.RequireMemberNotNull(this, _currentDevice);

            DeviceIdentificationInfo oldState = _currentDevice;
            _currentDevice = new DeviceIdentificationInfo(vendorName, productCode, swRevision, serialNumber, supportedLCIDs, isBootloader);

            if (!oldState.Equals(_currentDevice))
                RaiseChangeEvent();
        }

        /// <summary>
        /// Loads a firmware image from memory under the name "Internal". On success the parsed file
        /// replaces the current one. On failure the current file becomes an empty file with that
        /// name, the file error message is set, and null is returned.
        /// </summary>
        public MultiFirmwareFile LoadFile(byte[] firmware)
        {
            // Both messages are cleared first, so a message left over from an earlier load or
            // download does not survive a new load.
            ResetMessages();
            CoDIAException exception;

            // The helper reports failure through the out exception; the returned file is used only
            // when exception.IsSuccess() is true.
            MultiFirmwareFile file = FirmwareUpdateHelper.GetFirmwareFile(out exception, "Internal", firmware);

            if (exception.IsSuccess())
            {
                DbC.Assert(this, file != null, "Failed to load firmware file", exception);
                SetAdmFirmwareFile(file);
            }
            else
            {
                // Replacing the file here means no earlier image stays loaded after a failed load.
                SetAdmFirmwareFile(new MultiFirmwareFile("Internal"));
                SetFileErrorMessage(exception);
                file = null;
            }
            return file;
        }
        #endregion

        #region UI-dependent Asynchronous communication handling
        /// <summary>
        /// Works like the byte-array overload but reads from a path. A null or empty path resets to
        /// an empty file and returns null without setting any error message.
        /// </summary>
        public MultiFirmwareFile LoadFile(string filePath)
        {
            ResetMessages();
            if (string.IsNullOrEmpty(filePath))
            {
                ResetFwFile();
                return null;
            }

            CoDIAException exception;

            MultiFirmwareFile file = FirmwareUpdateHelper.GetFirmwareFile(out exception, filePath, null);

            if (exception.IsSuccess())
            {
                DbC.Assert(this, file != null, "Failed to load firmware file", exception);
                SetAdmFirmwareFile(file);
            }
            else
            {
                // The empty file keeps the failed path as its name.
                SetAdmFirmwareFile(new MultiFirmwareFile(filePath));
                SetFileErrorMessage(exception);
                file = null;
            }
            return file;
        }

        //wait for all co-routines to finish 
        [Sequence]
        public void Sequence_WaitFinished(SequenceContext context)
        {
            // Waits until no public sequence runs and marks shutdown, so a running restart
            // countdown also stops and is waited for; downloads are not cancelled.
            context.ContextInformation.SequenceFunction = Sequence_WaitFinished_Impl;
            // Every public wrapper works this way: it stores the _Impl as the sequence function
            // and starts it with the parameters boxed in an array. The _Impl reads them back by
            // index from SequenceParameters, so the array order must match those reads.
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_WaitFinished_Impl(SequenceContext context)
        {
            // Every _Impl starts this way. A negative position means the sequence was never
            // started, and a position past the last resume point means it has already finished.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            if (context.ExecutionPosition == 0)
            {
                // If WaitForResponse(1) returns true, the child has suspended, and this method
                // returns and is re-entered later at position 1. Otherwise execution continues
                // below.
                Sequence_WaitFinishedInternal(context.NewChild(), true);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// True while a restart countdown is registered in _restartCountSequenceRequestId.
        /// </summary>
        private bool RestartTriggerSequenceRunning
        {
            get { return _restartCountSequenceRequestId != -1; }
        }

        //cancel and wait for all downloads to finish
        [Sequence]
        public void Sequence_CancelWaitFinished(SequenceContext context)
        {
            // Cancels the running public sequences by raising _cancel and waits for them to end.
            // Shutdown is not marked, so a running restart countdown is not waited for.
            context.ContextInformation.SequenceFunction = Sequence_CancelWaitFinished_Impl;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_CancelWaitFinished_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            // If nothing runs at position 0, the flag is left alone and the sequence finishes at
            // once. The ExecutionPosition == 1 test lets the resumed call clear _cancel, even
            // though the counter is zero by then.
            if (context.ExecutionPosition == 1 || _publicCoRoutineCntr != 0)
            {
                if (context.ExecutionPosition == 0)
                {
                    // The packet writer, the download and the cancellable reboot wait read _cancel
                    // between their steps, so the flag takes effect at their next resume.
                    _cancel = true; // Cancel all running downloads
                    Sequence_WaitFinishedInternal(context.NewChild(), false);
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                }

                // Cleared so a later download or wait does not see an old cancel;
                // Sequence_FirmwareDownload also clears it when it starts.
                _cancel = false;    // assuming nothing is running anymore
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Waits until no public co-routine runs; on shutdown also flags the restart countdown to
        /// stop and waits for it. PublicCoRoutineFinished continues this sequence.
        /// </summary>
        private void Sequence_WaitFinishedInternal(SequenceContext context, bool shutdown)
        {
            context.ContextInformation.SequenceFunction = Sequence_WaitFinishedInternal_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { shutdown });
        }

        /// <summary>
        /// Example: with no public sequence running, a countdown active and shutdown true, this
        /// stores its request id and suspends. The countdown sees _shutdown at its next 300 ms tick
        /// and ends, and PublicCoRoutineFinished then continues this sequence at position 1.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_WaitFinishedInternal_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            // shutdown is read back from the boxed parameters on every entry, since locals do not
            // survive a resume.
            bool shutdown = (bool)context.SequenceParameters[0];
            if (shutdown)
                _shutdown = true;
            // The wait is registered only at position 0; on resume at position 1 the method goes
            // straight to Finished.
            if (context.ExecutionPosition == 0 && (_publicCoRoutineCntr != 0 || (shutdown && RestartTriggerSequenceRunning)))
            {
                // Only one waiter id is stored, and PublicCoRoutineFinished continues this request
                // once the count reaches zero.
                _shutdownWaitRequestId = context.RequestIdentifier;
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Registers a public sequence: it counts it, records its context, and hooks
        /// PublicCoRoutineFinished to the context's finish event so the count drops when the
        /// sequence ends.
        /// </summary>
        private void PublicCoRoutineStarted(SequenceContext context)
        {
            _publicCoRoutineCntr++;
            lock (_publicCoRoutineContexts.SyncRoot)
            {
                // A context registered twice, or two contexts with the same request id, fail the
                // contract here because the finish bookkeeping matches by context and by request
                // id.
                DbC.Require(this, _publicCoRoutineContexts.Contains(context) == false,
                    "PulicCoRoutine context already found " + context.RequestIdentifier);

                //and, while we are here, check all former contexts also for _different_ context _with equal_ request IDs
                foreach (SequenceContext elc in _publicCoRoutineContexts)
                    DbC.Require(this, elc.RequestIdentifier != context.RequestIdentifier,
                        "PulicCoRoutine RequestIdentifier already found " + context.RequestIdentifier);

                _publicCoRoutineContexts.Add(context);
            }
            context.OnExecutionFinished +=
                new SequenceContext.OnExecutionFinishedEventHandler(PublicCoRoutineFinished);
        }

        /// <summary>
        /// Bookkeeping for a finished public co-routine; continues a waiting shutdown
        /// once no public co-routine is running anymore.
        /// </summary>
        /// <param name="context"></param>
        private void PublicCoRoutineFinished(SequenceContext context)
        {
            // Also called for the restart countdown, which is not counted. That sequence is
            // recognised by its request id and only clears that id.
            DbC.RequireParameterNotNull(this, context);
            // Removing a new delegate instance works because delegates compare equal by target and
            // method. This keeps a reused context from calling here twice.
            context.OnExecutionFinished -=
                new SequenceContext.OnExecutionFinishedEventHandler(PublicCoRoutineFinished);
            if (context.RequestIdentifier == _restartCountSequenceRequestId)
            {
                _restartCountSequenceRequestId = -1;
            }
            else
            {
                lock (_publicCoRoutineContexts.SyncRoot)
                {
                    DbC.Require(this, _publicCoRoutineContexts.Contains(context),
                        "PulicCoRoutine context not found " + context.RequestIdentifier);
                    _publicCoRoutineContexts.Remove(context);
                }
                _publicCoRoutineCntr--;
            }

            // Releases a waiting shutdown or cancel once nothing counted is running. A negative
            // count continues the waiter with an error result instead, and with no waiter it fails
            // the assertion.
            if (_publicCoRoutineCntr <= 0)
            {
                // There are no more running sequences (could also be less)

                if (_shutdownWaitRequestId != -1)
                {
                    //Stop on Shutdown/Dispose has been requested 
                    //- so send request to waiter Sequence

                    int request = _shutdownWaitRequestId;
                    // Cleared before continuing, so a later finish does not continue the same
                    // request again.
                    _shutdownWaitRequestId = -1;

                    if (_publicCoRoutineCntr == 0)
                        CoRoutine.ContinueSequence(request);
                    else
                        CoRoutine.ContinueSequence(request, new CoDIAException("PublicCoRoutineFinished: Counted below zero: " + _publicCoRoutineCntr));
                }
                else
                {
                    DbC.Assert(this, _publicCoRoutineCntr == 0, "PublicCoRoutineFinished: Counted below zero: " + _publicCoRoutineCntr);
                }
            }
        }

        /// <summary>
        /// Orders ADM to open a communication to the device
        /// </summary>
        [Sequence]
        protected void Sequence_Child_ConnectFW(SequenceContext context,
            byte modbusAddress, string comPort)
        {
            context.ContextInformation.SequenceFunction = Sequence_Child_ConnectFW_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { modbusAddress, comPort });
        }

        /// <summary>
        /// Sends the open request and passes the whole response back as the sequence result;
        /// callers cast it to OpenConnectionResponse to get the connection handle.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_Child_ConnectFW_Impl(SequenceContext context)
        {
            IDictionary processParameters;
            DeviceModelCommunicationOpenRequestParameters openParams;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            byte modbusAddress = (byte)context.SequenceParameters[0];
            string comPort = (string)context.SequenceParameters[1];

            if (context.ExecutionPosition == 0)
            {
                processParameters = new Hashtable();
                // Address and port identify the device for the ADM; connect type 1 is passed as it
                // is.
                processParameters["Adm.ModbusAddress"] = new U8Value(modbusAddress);
                processParameters["AlvatecPort.ComPort"] = new StringValue(comPort);
                processParameters["Adm.ModbusConnectType"] = new U32Value(1u);

                openParams = new PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationOpenRequestParameters(processParameters);
                // The request id serves as both the request reference and the client reference.
                _server.OpenConnectionRequest(context.RequestIdentifier,
                    context.RequestIdentifier, FwDownloadConnectionName, openParams);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }

            // A response of the wrong type fails the assertion instead of being passed on.
            DbC.AssertResponseType(this, context, typeof(OpenConnectionResponse),
                "Sequence_Child_ConnectFW: invalid response to OpenConnectionRequest");

            context.SetSequenceResult(context.ExecutionResult.Result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Orders ADM to close a communication to the device
        /// </summary>
        [Sequence]
        protected void Sequence_Child_DisconnectFW(SequenceContext context,
            ConnectionHandle handle, byte modbusAddress, string comPort)
        {
            context.ContextInformation.SequenceFunction = Sequence_Child_DisconnectFW_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { handle, modbusAddress, comPort });
        }

        /// <summary>
        /// Closes the connection behind handle and returns the close response as the result;
        /// address and port go along as close parameters.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_Child_DisconnectFW_Impl(SequenceContext context)
        {
            IDictionary closeParameters;
            DeviceModelCommunicationCloseRequestParameters closeParams;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            ConnectionHandle handle = (ConnectionHandle)context.SequenceParameters[0];
            byte modbusAddress = (byte)context.SequenceParameters[1];
            string comPort = (string)context.SequenceParameters[2];

            if (context.ExecutionPosition == 0)
            {
                closeParameters = new Hashtable();
                closeParameters["Adm.ModbusAddress"] = new U8Value(modbusAddress);
                closeParameters["AlvatecPort.ComPort"] = new StringValue(comPort);
                closeParams = new DeviceModelCommunicationCloseRequestParameters(closeParameters);
                // The handle comes from the open response in the same run of the caller.
                _server.CloseConnectionRequest(context.RequestIdentifier, handle, closeParams);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }

            DbC.AssertResponseType(this, context, typeof(CloseConnectionResponse),
                "Sequence_Child_DisconnectFW: invalid response to CloseConnectionRequest");

            context.SetSequenceResult(context.ExecutionResult.Result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Reads the device identification of the device with the given modbus address.
        /// Note: sequence modifies the internal device information, so it should be called
        ///	only from an other sequence.
        /// </summary>
        [Sequence]
        protected void Sequence_Child_ReadDeviceIdentification(SequenceContext context,
            ConnectionHandle handle, byte modbusAddress, string comPort, bool tryToExitBootloader)
        {
            context.ContextInformation.SequenceFunction = Sequence_Child_ReadDeviceIdentification_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { handle, modbusAddress, comPort, tryToExitBootloader });
        }

        /// <summary>
        /// Steps: 0 sends the read, 1 handles its response (and may start leaving the new ADM
        /// bootloader, resumed at 2, or the FDH-1 status read, resumed at 3).
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_Child_ReadDeviceIdentification_Impl(SequenceContext context)
        {
            // Locals that survive a suspension are pushed in the order sendList, deviceParameters,
            // supportedLCIDs and popped in reverse when the method is re-entered. Any change to
            // one list must be matched in the other.
            IDictionary commContext;
            int i;
            List<DeviceParameterDescription> sendArr;
            DeviceParameterDescription[] sendList = null;
            ReadDeviceParametersResponse readResp;
            DeviceParameterValue[] deviceParameters = null;
            CoDIAValue supportedLCIDs = null, swRev;
            string sRev;
            bool isBootloader;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
            {
                supportedLCIDs = (CoDIAValue)context.PopObject();
                deviceParameters = (DeviceParameterValue[])context.PopObject();
                sendList = (DeviceParameterDescription[])context.PopObject();
            }
            if (context.ExecutionPosition > 3) throw new ExecutionFinishedException();

            ConnectionHandle handle = (ConnectionHandle)context.SequenceParameters[0];
            byte modbusAddress = (byte)context.SequenceParameters[1];
            string comPort = (string)context.SequenceParameters[2];
            bool tryToExitBootloader = (bool)context.SequenceParameters[3];

            if (context.ExecutionPosition == 1) goto After_1;
            if (context.ExecutionPosition == 2) goto After_2;
            if (context.ExecutionPosition == 3) goto After_3;

            // The previous identity is dropped first, so a failed read does not leave an old
            // device's data in place.
            ResetDeviceInformation();
            commContext = FirmwareUpdateHelper.CreateCommContextSystem(modbusAddress, comPort);
            commContext["MayFail"] = true; // Do not retry
            // i gives each parameter its index: 1 to 4 for the fixed parameters and 5 for
            // SUPPORTED_LCIDS. The response must hold one value per request in the same order,
            // because values are read back by positions 0 to 4.
            i = 0; // Counter for devVarIndex
            sendArr = new List<DeviceParameterDescription>();
            sendArr.AddRange(new DeviceParameterDescription[]
            {
                new DeviceParameterDescription("VENDOR_NAME", commContext, ++i),
                new DeviceParameterDescription("PRODUCT_CODE", commContext, ++i),
                new DeviceParameterDescription("SW_REVISION", commContext, ++i),
                new DeviceParameterDescription("SERIAL_NUMBER", commContext, ++i)
            });
            if (_firmwareSupportsLanguages)
                sendArr.Add(new DeviceParameterDescription("SUPPORTED_LCIDS", commContext, ++i));

            sendList = sendArr.ToArray();

            _server.ReadDeviceParametersRequest(context.RequestIdentifier,
                handle, context.RequestIdentifier, sendList);
            context.Yield();
            if (context.WaitForResponse(1))
            {
                context.PushObject((object)sendList);
                context.PushObject((object)deviceParameters);
                context.PushObject(supportedLCIDs);
                return;
            }
            context.BreakAfterYield = true;
        After_1:

            DbC.AssertResponseType(this, context, typeof(ReadDeviceParametersResponse),
                "Sequence_Child_ReadDeviceIdentification: invalid response to ReadDeviceParametersRequest");
            if (!context.ExecutionResult.IsSuccessful())
            {
                // An error code recognised as coming from an old ADM is treated as an old ADM
                // device: product code "ADM", every other field unknown, and success unless the
                // code is a timeout. Any other failure stores an all-unknown identity and sets no
                // result here.
                if (FirmwareUpdateHelper.IsExceptionFromOldAdm(context.ExecutionResult.Result.ResponseCode))
                {
                    //old ADM-Firmware - set Device Data informactions
                    SetDeviceIdent(BOOT_UNKNOWN, "ADM", BOOT_UNKNOWN, BOOT_UNKNOWN, _firmwareSupportsLanguages ? BOOT_UNKNOWN : null, false);
                    //a timeout is not reported as success
                    if (!FirmwareUpdateHelper.IsAdmTimeout(context.ExecutionResult.Result.ResponseCode))
                        context.SetSequenceResult(CoDIAException.Success);
                }
                else
                {
                    //unknown device - set Device Data informactions
                    SetDeviceIdent(BOOT_UNKNOWN, BOOT_UNKNOWN, BOOT_UNKNOWN, BOOT_UNKNOWN, _firmwareSupportsLanguages ? BOOT_UNKNOWN : null, false);
                }
                goto End;
            }

            // On a successful response, each value must itself be successful and carry data; the
            // asserts stop the method here instead of storing a partial identity.
            readResp = (ReadDeviceParametersResponse)context.ExecutionResult.Result;
            DbC.Assert(this, readResp.ClientRef == context.RequestIdentifier,
                "Sequence_ReadDeviceIdentification: invalid clientRef in ReadDeviceParametersResponse: " + readResp.ClientRef);
            DbC.Assert(this, handle.Equals(readResp.Handle),
                "Sequence_ReadDeviceIdentification: invalid ConnectionHandle in ReadDeviceParametersResponse: " + readResp.Handle);
            deviceParameters = readResp.DeviceParameters;
            DbC.Assert(this, deviceParameters.Length == sendList.Length,
                "Sequence_ReadDeviceIdentification: invalid DeviceParameters.Length in ReadDeviceParametersResponse: " + deviceParameters.Length);
            foreach (DeviceParameterValue value in deviceParameters)
            {
                DbC.Assert(this, value.Result.IsSuccess(),
                    "Sequence_ReadDeviceIdentification: global result is success but individual result is error", value.Result);
                DbC.Assert(this, value.Data != null,
                    "Sequence_ReadDeviceIdentification: no response value for at least one DeviceParameter: " + value.DeviceParameterName);
            }

            // Index 4 exists only when SUPPORTED_LCIDS was requested.
            supportedLCIDs = null;
            if (_firmwareSupportsLanguages)
                supportedLCIDs = deviceParameters[4].Data;

            // This first identity is stored with isBootloader false; in this method only the FDH-1
            // status path below sets the flag.
            SetDeviceIdent(deviceParameters[0].Data, deviceParameters[1].Data, deviceParameters[2].Data, deviceParameters[3].Data, supportedLCIDs, false);
            // With tryToExitBootloader set, the child leaves the bootloader, waits, and reads the
            // identity again with the flag false, so it does not recurse further. The identity it
            // reads replaces this one, and the FDH-1 step is skipped.
            if (FirmwareUpdateHelper.IsAdmNewBootLoader(_currentDevice) && tryToExitBootloader)
            {
                //special procedure needed for ADM bootloader
                Sequence_Child_LeaveNewBootloaderAndWait(context.NewChild(), handle, modbusAddress, comPort);
                context.Yield();
                if (context.WaitForResponse(2))
                {
                    context.PushObject((object)sendList);
                    context.PushObject((object)deviceParameters);
                    context.PushObject(supportedLCIDs);
                    return;
                }
                context.BreakAfterYield = true;
                goto After_2;
            }
            // Other devices, or a communication without firmware status support, finish here with
            // success.
            if (!(_currentDevice.ProductCode == "FDH-1" && _communicationSupportsFirmwareStatus))
                goto After_2;

            //special procedure needed for FDH-1 bootloader
            Sequence_ReadFirmwareVersionFromFdh1Bootloader(context.NewChild(), handle, modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(3))
            {
                context.PushObject((object)sendList);
                context.PushObject((object)deviceParameters);
                context.PushObject(supportedLCIDs);
                return;
            }
            context.BreakAfterYield = true;
        After_3:

            if (context.ExecutionResult.IsSuccessful())
            {
                // On success the child's result object is the FIRMWARE_STATUS value, which becomes
                // the software revision. A failed status read keeps the identity already stored
                // and still ends with success.
                swRev = context.ExecutionResult.Result.ToObject() as CoDIAValue;
                sRev = System.Text.Encoding.ASCII.GetString((deviceParameters[2].Data as ByteArrayValue).Value);
                // The bootloader flag comes from the SW_REVISION read earlier, not from the
                // status. For example, "V2 Boot" lowercases to "v2 boot", which contains "boot".
                // This path requires SW_REVISION to be a ByteArrayValue.
                isBootloader = sRev.ToLower().Contains("boot");
                SetDeviceIdent(deviceParameters[0].Data, deviceParameters[1].Data, swRev, deviceParameters[3].Data, supportedLCIDs, isBootloader);
            }
        After_2:

            context.SetSequenceResult(CoDIAException.Success);
        End:
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Reads the firmware status of an FDH-1 device; the value is returned as sequence result.
        /// </summary>
        [Sequence]
        private void Sequence_ReadFirmwareVersionFromFdh1Bootloader(SequenceContext context,
            ConnectionHandle handle, byte modbusAddress, string comPort)
        {
            context.ContextInformation.SequenceFunction = Sequence_ReadFirmwareVersionFromFdh1Bootloader_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { handle, modbusAddress, comPort });
        }

        /// <summary>
        /// Reads a single FIRMWARE_STATUS parameter and returns its data as the result object;
        /// after a failed response no result is set here.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ReadFirmwareVersionFromFdh1Bootloader_Impl(SequenceContext context)
        {
            IDictionary commContext;
            int i;
            DeviceParameterDescription[] sendList = null;
            ReadDeviceParametersResponse readResp;
            DeviceParameterValue[] deviceParameters;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
                sendList = (DeviceParameterDescription[])context.PopObject();
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            ConnectionHandle handle = (ConnectionHandle)context.SequenceParameters[0];
            byte modbusAddress = (byte)context.SequenceParameters[1];
            string comPort = (string)context.SequenceParameters[2];

            if (context.ExecutionPosition == 0)
            {
                commContext = FirmwareUpdateHelper.CreateCommContextSystem(modbusAddress, comPort);
                commContext["MayFail"] = true; // Do not retry
                i = 0;
                sendList = new DeviceParameterDescription[]
                {
                    new DeviceParameterDescription("FIRMWARE_STATUS", commContext, ++i)
                };

                _server.ReadDeviceParametersRequest(context.RequestIdentifier,
                    handle, context.RequestIdentifier, sendList);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject((object)sendList);
                    return;
                }
                context.BreakAfterYield = true;
            }

            DbC.AssertResponseType(this, context, typeof(ReadDeviceParametersResponse),
                "Sequence_ReadFirmwareVersionFromFdh1Bootloader: invalid response to ReadDeviceParametersRequest");
            if (context.ExecutionResult.IsSuccessful())
            {
                readResp = (ReadDeviceParametersResponse)context.ExecutionResult.Result;
                DbC.Assert(this, readResp.ClientRef == context.RequestIdentifier,
                    "Sequence_ReadFirmwareVersionFromFdh1Bootloader: invalid clientRef in ReadDeviceParametersResponse: " + readResp.ClientRef);
                DbC.Assert(this, handle.Equals(readResp.Handle),
                    "Sequence_ReadFirmwareVersionFromFdh1Bootloader: invalid ConnectionHandle in ReadDeviceParametersResponse: " + readResp.Handle);
                deviceParameters = readResp.DeviceParameters;
                DbC.Assert(this, deviceParameters.Length == sendList.Length,
                    "Sequence_ReadFirmwareVersionFromFdh1Bootloader: invalid DeviceParameters.Length in ReadDeviceParametersResponse: " + deviceParameters.Length);

                // The caller reads this data back through ToObject on the result.
                context.SetSequenceResult(CoDIAException.Success, deviceParameters[0].Data);
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Orders the ADM bootloader to start the firmware
        /// </summary>
        [Sequence]
        protected void Sequence_Child_LeaveNewBootloader(SequenceContext context,
            ConnectionHandle handle, byte modbusAddress, string comPort)
        {
            context.ContextInformation.SequenceFunction = Sequence_Child_LeaveNewBootloader_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { handle, modbusAddress, comPort });
        }

        /// <summary>
        /// Sends the helper's leave-bootloader parameters as a read request and passes the response
        /// on as the result.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_Child_LeaveNewBootloader_Impl(SequenceContext context)
        {
            DeviceParameterDescription[] leaveBootParameter;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            if (context.ExecutionPosition == 0)
            {
                ConnectionHandle handle = (ConnectionHandle)context.SequenceParameters[0];
                byte modbusAddress = (byte)context.SequenceParameters[1];
                string comPort = (string)context.SequenceParameters[2];

                leaveBootParameter = FirmwareUpdateHelper.GetLeaveBootParameter(modbusAddress, comPort);
                _server.ReadDeviceParametersRequest(context.RequestIdentifier, handle, context.RequestIdentifier, leaveBootParameter);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }

            DbC.AssertResponseType(this, context, typeof(ReadDeviceParametersResponse),
                "Sequence_Child_LeaveNewBootloader: invalid response to ReadDeviceParametersResponse");
            context.SetSequenceResult(context.ExecutionResult.Result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Leaves the ADM bootloader, waits for the restart and reads the device identification again
        /// </summary>
        [Sequence]
        protected void Sequence_Child_LeaveNewBootloaderAndWait(SequenceContext context,
            ConnectionHandle handle, byte modbusAddress, string comPort)
        {
            context.ContextInformation.SequenceFunction = Sequence_Child_LeaveNewBootloaderAndWait_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { handle, modbusAddress, comPort });
        }

        /// <summary>
        /// Runs three steps, each only if the one before succeeded: leave the bootloader, wait
        /// _waitLeaveBootMs, then read the identity without trying to leave again. A failure in the
        /// first two steps ends with no result set here; once the read has run, the result is
        /// success whatever the read returned.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_Child_LeaveNewBootloaderAndWait_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 3) throw new ExecutionFinishedException();

            ConnectionHandle handle = (ConnectionHandle)context.SequenceParameters[0];
            byte modbusAddress = (byte)context.SequenceParameters[1];
            string comPort = (string)context.SequenceParameters[2];

            if (context.ExecutionPosition == 1) goto After_1;
            if (context.ExecutionPosition == 2) goto After_2;
            if (context.ExecutionPosition == 3) goto After_3;

            Sequence_Child_LeaveNewBootloader(context.NewChild(), handle, modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(1))
                return;
            context.BreakAfterYield = true;
        After_1:

            if (!context.ExecutionResult.IsSuccessful())
                goto End;

            // start is false, so a cancel does not shorten this wait. 6000 ms with a 1000 ms step
            // gives 6 delay loops.
            Sequence_Child_WaitDeviceRebooted(context.NewChild(), _waitLeaveBootMs, false);
            context.Yield();
            if (context.WaitForResponse(2))
                return;
            context.BreakAfterYield = true;
        After_2:

            if (!context.ExecutionResult.IsSuccessful())
                goto End;

            Sequence_Child_ReadDeviceIdentification(context.NewChild(), handle, modbusAddress, comPort, false);
            context.Yield();
            if (context.WaitForResponse(3))
                return;
            context.BreakAfterYield = true;
        After_3:

            context.SetSequenceResult(CoDIAException.Success);
        End:
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Sends the last firmware packet to the bootloader
        /// </summary>
        [Sequence]
        protected void Sequence_Child_SendLastBootloadPacket(SequenceContext context,
            ConnectionHandle handle, byte modbusAddress, string comPort)
        {
            context.ContextInformation.SequenceFunction = Sequence_Child_SendLastBootloadPacket_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { handle, modbusAddress, comPort });
        }

        /// <summary>
        /// Sends the helper's last-packet parameters as a read request and passes the response on
        /// as the result.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_Child_SendLastBootloadPacket_Impl(SequenceContext context)
        {
            DeviceParameterDescription[] lastPacketParameter;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            if (context.ExecutionPosition == 0)
            {
                ConnectionHandle handle = (ConnectionHandle)context.SequenceParameters[0];
                byte modbusAddress = (byte)context.SequenceParameters[1];
                string comPort = (string)context.SequenceParameters[2];

                lastPacketParameter = FirmwareUpdateHelper.GetLastFirmwarePacketParameter(modbusAddress, comPort);
                DMCommServer.ReadDeviceParametersRequest(context.RequestIdentifier, handle, context.RequestIdentifier, lastPacketParameter);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }

            DbC.AssertResponseType(this, context, typeof(ReadDeviceParametersResponse),
                "Sequence_Child_SendLastBootloadPacket: invalid response to ReadDeviceParametersResponse");
            context.SetSequenceResult(context.ExecutionResult.Result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Treats three cases as a bootloader: the new ADM bootloader, the FDH-1 bootloader, and
        /// the product code "ADM" that the old-ADM fallback of the identity read stores. The
        /// download skips the reset step for a device in any of these states.
        /// </summary>
        protected bool IsBootloader()
        {
            return FirmwareUpdateHelper.IsAdmNewBootLoader(_currentDevice)
                || FirmwareUpdateHelper.IsFdh1BootLoader(_currentDevice)
                || _currentDevice.ProductCode == "ADM";
        }

        /// <summary>
        /// Sends the firmware packets to the device and reports the progress
        /// </summary>
        [Sequence]
        protected virtual void Sequence_Child_WriteFirmwarePackets(SequenceContext context,
            ConnectionHandle handle, AdmFirmwareFile file, byte modbusAddress, string comPort)
        {
            context.ContextInformation.SequenceFunction = Sequence_Child_WriteFirmwarePackets_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { handle, file, modbusAddress, comPort });
        }

        /// <summary>
        /// Splits the file into packets and sends them in blocks of _PACKETS_PER_WRITE, reporting
        /// progress after each block. packets and sent survive a suspension on the context stack,
        /// pushed in that order.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_Child_WriteFirmwarePackets_Impl(SequenceContext context)
        {
            DeviceParameterDescription[] packets = null;
            int sent = 0;
            ArrayList block;
            int n;
            DeviceParameterDescription[] sendList;
            uint percent;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
            {
                // Popped in reverse order: sent first, then packets.
                sent = (int)context.PopObject();
                packets = (DeviceParameterDescription[])context.PopObject();
            }
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            ConnectionHandle handle = (ConnectionHandle)context.SequenceParameters[0];
            AdmFirmwareFile file = (AdmFirmwareFile)context.SequenceParameters[1];
            byte modbusAddress = (byte)context.SequenceParameters[2];
            string comPort = (string)context.SequenceParameters[3];

            if (context.ExecutionPosition == 1) goto After_1;

            // Built once at position 0; every later resume reuses the restored array.
            packets = FirmwareUpdateHelper.GetFirmwareUpdatePackets(modbusAddress, comPort, file, BlockSize);
            sent = 0;
        NextBlock:
            block = new ArrayList();
            // The last block can be short: with 25 packets and sent at 20, n = 0 to 4 add packets
            // 20 to 24, and n = 5 to 9 add nothing.
            for (n = 0; n < _PACKETS_PER_WRITE; n++)
            {
                if (sent + n < packets.Length)
                    block.Add(packets[sent + n]);
            }
            // sent counts the block before its response arrives, so progress after a failed block
            // includes it.
            sent += block.Count;
            sendList = block.ToArray(typeof(DeviceParameterDescription)) as DeviceParameterDescription[];
            _server.ReadDeviceParametersRequest(context.RequestIdentifier, handle, context.RequestIdentifier, sendList);
            context.Yield();
            if (context.WaitForResponse(1))
            {
                context.PushObject((object)packets);
                context.PushObject(sent);
                return;
            }
            context.BreakAfterYield = true;
        After_1:

            DbC.AssertResponseType(this, context, typeof(ReadDeviceParametersResponse),
                "Sequence_Child_WriteFirmwarePackets: invalid response to ReadDeviceParametersResponse");
            // Example: 25 packets give 40, 80 and 100 percent after the three blocks.
            percent = Progress2PercentageDownload(packets.Length, sent);
            RaiseProgress(DownloadingFirmwareToDevice, percent, false);
            // Another block is sent only while packets remain, no cancel is flagged, and the last
            // block succeeded; any of these conditions failing ends the loop.
            if (sent < packets.Length && !_cancel && context.ExecutionResult.IsSuccessful())
                goto NextBlock;

            DbC.Assert(this, sent <= packets.Length, "Downloaded too much firmware packets!");
            // A cancel flagged after the last block has been sent does not count as a cancel; the
            // last response becomes the result.
            if (_cancel && sent < packets.Length)
                context.SetSequenceResult(new FirmwareUpdateCanceledException());
            else
                context.SetSequenceResult(context.ExecutionResult.Result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Public entry for an identity read: it connects, reads, disconnects, and leaves the
        /// identity in CurrentDevice. It counts as a public sequence, so the wait and cancel
        /// sequences wait for it.
        /// </summary>
        [Sequence]
        public void Sequence_ReadDeviceIdentification(
            SequenceContext context, byte modbusAddress, string comPort, bool tryExitBootloader)
        {
            DbC.RequireParameterNotNull(this, context);

            context.ContextInformation.SequenceFunction = Sequence_ReadDeviceIdentification_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { modbusAddress, comPort, tryExitBootloader });
        }

        /// <summary>
        /// Steps: 0 connects, 1 reads the identity, 2 disconnects, 3 ends.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ReadDeviceIdentification_Impl(SequenceContext context)
        {
            OpenConnectionResponse openConnectionResp;
            ModbusOpenResponseParameters openParams;
            ConnectionHandle handle = null;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // The handle is the only local that survives a suspension.
            if (context.ExecutionPosition != 0)
                handle = (ConnectionHandle)context.PopObject();
            if (context.ExecutionPosition > 3) throw new ExecutionFinishedException();

            byte modbusAddress = (byte)context.SequenceParameters[0];
            string comPort = (string)context.SequenceParameters[1];
            bool tryExitBootloader = (bool)context.SequenceParameters[2];

            if (context.ExecutionPosition == 1) goto After_1;
            if (context.ExecutionPosition == 2) goto After_2;
            if (context.ExecutionPosition == 3) goto After_3;

            // Registered before the first suspension, so this context is counted down when it
            // finishes.
            PublicCoRoutineStarted(context);
            ResetDeviceInformation();
            Sequence_Child_ConnectFW(context.NewChild(), modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(1))
            {
                context.PushObject(handle);
                return;
            }
            context.BreakAfterYield = true;
        After_1:

            if (!context.ExecutionResult.IsSuccessful())
            {
                // A failed connect leaves an all-unknown identity and a connection error message,
                // and the result is the connect response.
                SetDeviceIdent(BOOT_UNKNOWN, BOOT_UNKNOWN, BOOT_UNKNOWN, BOOT_UNKNOWN, _firmwareSupportsLanguages ? BOOT_UNKNOWN : null, false);
                SetCommErrorMessage(new CannotOpenConnectionException(context.ExecutionResult.Result.ResponseCode));
                goto End;
            }

            // Connected stays true until the disconnect has answered.
            ConnectedChanged = true;
            SetCommErrorMessage(null);

            openConnectionResp = (OpenConnectionResponse)context.ExecutionResult.Result;
            openParams = openConnectionResp.ResponseData as ModbusOpenResponseParameters;
            DbC.Assert(this, openParams != null, "Sequence_ReadDeviceIdentification: Invalid ResponseData class: " + openConnectionResp.ResponseData);
            handle = openConnectionResp.Handle;
            // The identity read's result is not checked. The disconnect runs in every case, and
            // the sequence result at End is the disconnect response.
            Sequence_Child_ReadDeviceIdentification(context.NewChild(), handle, modbusAddress, comPort, tryExitBootloader);
            context.Yield();
            if (context.WaitForResponse(2))
            {
                context.PushObject(handle);
                return;
            }
            context.BreakAfterYield = true;
        After_2:

            Sequence_Child_DisconnectFW(context.NewChild(), handle, modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(3))
            {
                context.PushObject(handle);
                return;
            }
            context.BreakAfterYield = true;
        After_3:

            ConnectedChanged = false;
        End:
            context.SetSequenceResult(context.ExecutionResult.Result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Public entry for a download; file must not be null. The outcome becomes both the
        /// sequence result and CommErrorMessage.
        /// </summary>
        [Sequence]
        public void Sequence_FirmwareDownload(
            SequenceContext context, AdmFirmwareFile file,
            byte modbusAddress, string comPort)
        {
            DbC.RequireParameterNotNull(this, file);

            context.ContextInformation.SequenceFunction = Sequence_FirmwareDownload_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { file, modbusAddress, comPort });
        }

        /// <summary>
        /// Steps: 0 connects, 1 reads the identity, 2 resets the device into boot mode, 3 writes
        /// the packets, 4 waits for the new firmware, 5 and 6 (on cancel) send the last packet and
        /// leave the bootloader, 7 and 8 do so for a cancel seen before the packets, 9 disconnects,
        /// 10 ends.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_FirmwareDownload_Impl(SequenceContext context)
        {
            // Five locals survive a suspension. They are pushed as exception, lastPacketSent,
            // bootloaderLeft, handle, statusCorrectDevice and popped in reverse, so every push
            // call and the pop list must change together.
            CoDIAException exception = null;
            bool lastPacketSent = false;
            bool bootloaderLeft = false;
            OpenConnectionResponse openConnectionResp;
            ModbusOpenResponseParameters openParams;
            ConnectionHandle handle = null;
            CoDIAException statusCorrectDevice = null;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
            {
                statusCorrectDevice = (CoDIAException)context.PopObject();
                handle = (ConnectionHandle)context.PopObject();
                bootloaderLeft = (bool)context.PopObject();
                lastPacketSent = (bool)context.PopObject();
                exception = (CoDIAException)context.PopObject();
            }
            if (context.ExecutionPosition > 10) throw new ExecutionFinishedException();

            AdmFirmwareFile file = (AdmFirmwareFile)context.SequenceParameters[0];
            byte modbusAddress = (byte)context.SequenceParameters[1];
            string comPort = (string)context.SequenceParameters[2];

            switch (context.ExecutionPosition)
            {
                case 1: goto After_1;
                case 2: goto After_2;
                case 3: goto After_3;
                case 4: goto After_4;
                case 5: goto After_5;
                case 6: goto After_6;
                case 7: goto After_7;
                case 8: goto After_8;
                case 9: goto After_9;
                case 10: goto After_10;
            }

            // Registered first, so the wait and cancel sequences see this download as running.
            PublicCoRoutineStarted(context);

            // A cancel flagged before the start is discarded; only cancels during this run count.
            _cancel = false;
            ResetMessages();

            Sequence_Child_ConnectFW(context.NewChild(), modbusAddress, comPort); // OpenFW
            context.Yield();
            if (context.WaitForResponse(1))
            {
                context.PushObject(exception, lastPacketSent, bootloaderLeft, handle, statusCorrectDevice);
                return;
            }
            context.BreakAfterYield = true;
        After_1:

            if (!context.ExecutionResult.IsSuccessful())
            {
                // No connection exists, so the flow skips the disconnect and goes straight to
                // setting the message and result.
                exception = new CannotOpenConnectionException(context.ExecutionResult.Result.ResponseCode);
                goto Finish;
            }

            lastPacketSent = false;
            ConnectedChanged = true;
            openConnectionResp = (OpenConnectionResponse)context.ExecutionResult.Result;
            openParams = (ModbusOpenResponseParameters)openConnectionResp.ResponseData;
            DbC.Assert(this, openParams != null, "Sequence_ReadDeviceIdentification: Invalid ResponseData class: " + openConnectionResp.ResponseData);
            handle = openConnectionResp.Handle;

            // A cancel right after connecting jumps to Disconnect. Because lastPacketSent is
            // false, that path sends the last packet and leaves the bootloader before it closes.
            if (_cancel)
            {
                exception = new FirmwareUpdateCanceledException();
                goto Disconnect;
            }

            Sequence_Child_ReadDeviceIdentification(context.NewChild(), handle, modbusAddress, comPort, false);
            context.Yield();
            if (context.WaitForResponse(2))
            {
                context.PushObject(exception, lastPacketSent, bootloaderLeft, handle, statusCorrectDevice);
                return;
            }
            context.BreakAfterYield = true;
        After_2:

            if (_cancel)
            {
                exception = new FirmwareUpdateCanceledException();
                goto Disconnect;
            }

            // Check if the firmware file, selected by the user matches the connected device
            statusCorrectDevice = CoDIAException.Success;
            // An unknown product code skips the check. When the check runs and passes, its out
            // value replaces the Success set above and is tested again at ResetDone.
            if ((_currentDevice.ProductCode != BOOT_UNKNOWN)
                && !FirmwareUpdateHelper.CheckValidDeviceFwfileCombination(out statusCorrectDevice, _currentDevice.ProductCode, file.DeviceType))
            {
                // An incompatible file goes to Disconnect, which closes without the bootloader
                // steps because the exception is not a cancel.
                exception = new FirmwareNotCompatibleWithDeviceException();
                goto Disconnect;
            }

            bootloaderLeft = false;
            // A device already in a bootloader skips the reset, and statusCorrectDevice keeps the
            // value set above.
            if (IsBootloader())
                goto ResetDone;

            // Reset device - to put it into boot mode
            Sequence_Child_ResetDeviceAndWait(context.NewChild(), handle, modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(3))
            {
                context.PushObject(exception, lastPacketSent, bootloaderLeft, handle, statusCorrectDevice);
                return;
            }
            context.BreakAfterYield = true;
        // The reset result (success, a cancel from the reboot wait, or a write error) becomes the
        // status tested at ResetDone.
        After_3:

            statusCorrectDevice = context.ExecutionResult.Result.ResponseCode;
        // Both reset paths meet here. The cancel test comes before the status test, so a cancelled
        // reset reports as a cancel.
        ResetDone:

            if (_cancel)
            {
                exception = new FirmwareUpdateCanceledException();
                goto Written;
            }
            // A failed reset ends at Written with its error; since it is not a cancel, the flow
            // moves on to RestartCount.
            if (!statusCorrectDevice.IsSuccess())
            {
                exception = statusCorrectDevice;
                goto Written;
            }

            Sequence_Child_WriteFirmwarePackets(context.NewChild(), handle, file,
                modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(4))
            {
                context.PushObject(exception, lastPacketSent, bootloaderLeft, handle, statusCorrectDevice);
                return;
            }
            context.BreakAfterYield = true;
        After_4:

            if (_cancel)
            {
                exception = new FirmwareUpdateCanceledException();
                goto Written;
            }
            // A failed packet write keeps its error and passes through Written to RestartCount.
            if (!context.ExecutionResult.IsSuccessful())
            {
                exception = context.ExecutionResult.Result.ResponseCode;
                goto Written;
            }

            // all ok, wait until device has jumped into new firmware
            exception = CoDIAException.Success;
            // The download result stays Success whatever this wait returns. With the defaults, the
            // wait takes 15 s plus up to 40 s of identification attempts.
            Sequence_Child_WaitDeviceRebootedAndReadDeviceIdentification(context.NewChild(),
                _waitBootMs, _waitFrontendFirmwareUpdateMs, handle, modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(5))
            {
                context.PushObject(exception, lastPacketSent, bootloaderLeft, handle, statusCorrectDevice);
                return;
            }
            context.BreakAfterYield = true;
        After_5:
        Written:

            if (!(exception is FirmwareUpdateCanceledException))
                goto RestartCount;

            // Only a cancel reaches this point. The bootloader gets its last packet and is asked
            // to start the firmware, and lastPacketSent stops Disconnect from repeating both
            // steps.
            lastPacketSent = true;
            Sequence_Child_SendLastBootloadPacket(context.NewChild(), handle, modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(6))
            {
                context.PushObject(exception, lastPacketSent, bootloaderLeft, handle, statusCorrectDevice);
                return;
            }
            context.BreakAfterYield = true;
        After_6:

            Sequence_Child_LeaveNewBootloaderAndWait(context.NewChild(), handle, modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(7))
            {
                context.PushObject(exception, lastPacketSent, bootloaderLeft, handle, statusCorrectDevice);
                return;
            }
            context.BreakAfterYield = true;
        // bootloaderLeft is set only here, and only when leaving the bootloader after a cancel
        // succeeded; it is the one case that skips the restart countdown.
        After_7:

            if (context.ExecutionResult.Result.IsSuccessful())
                bootloaderLeft = true;
        RestartCount:

            if (!exception.IsSuccess() && !bootloaderLeft)
            {
                // Any other non-success outcome (a failed status, reset or write, or a cancel that
                // did not leave the bootloader) opens the restart window. RestartTimeoutMs starts
                // counting from now and PreventRestart turns true.
                _lastPacketTime = DateTime.Now;
                RaiseChangeEvent();
                // The countdown runs in its own new context in the same domain and is not awaited.
                // If one is already running, the updated _lastPacketTime extends its window.
                Sequence_RetriggerRestartCount(new SequenceContext(context.ContextInformation.SequenceDomainName));
            }
        Disconnect:

            if (!(exception is FirmwareUpdateCanceledException && !lastPacketSent))
                goto Close;

            // Reached only for a cancel seen after connect or after the identity read, before any
            // reset or packet. The last-packet and leave steps run here, and their results are not
            // checked.
            Sequence_Child_SendLastBootloadPacket(context.NewChild(), handle, modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(8))
            {
                context.PushObject(exception, lastPacketSent, bootloaderLeft, handle, statusCorrectDevice);
                return;
            }
            context.BreakAfterYield = true;
        After_8:

            Sequence_Child_LeaveNewBootloaderAndWait(context.NewChild(), handle, modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(9))
            {
                context.PushObject(exception, lastPacketSent, bootloaderLeft, handle, statusCorrectDevice);
                return;
            }
            context.BreakAfterYield = true;
        // Every path that opened the connection closes it here, and Connected turns false once the
        // close has answered.
        After_9:
        Close:

            Sequence_Child_DisconnectFW(context.NewChild(), handle, modbusAddress, comPort);
            context.Yield();
            if (context.WaitForResponse(10))
            {
                context.PushObject(exception, lastPacketSent, bootloaderLeft, handle, statusCorrectDevice);
                return;
            }
            context.BreakAfterYield = true;
        After_10:

            ConnectedChanged = false;
        // The same exception object sets both the shown message and the sequence result, so a
        // successful download shows the success text.
        Finish:

            SetCommErrorMessage(exception);
            context.SetSequenceResult(exception);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Restarts the shutdown counter. If already running, just prolong it.
        /// </summary>
        [Sequence]
        private void Sequence_RetriggerRestartCount(SequenceContext context)
        {
            context.ContextInformation.SequenceFunction = Sequence_RetriggerRestartCount_Impl;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        /// <summary>
        /// Ticks while the restart window is open. Every _waitCheckRestartMs it raises ChangeEvent
        /// so RestartTimeoutMs can be shown counting down, and it ends when the window closes or
        /// shutdown is marked. Only one countdown runs at a time.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_RetriggerRestartCount_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            if (context.ExecutionPosition == 1) goto After_1;

            DbC.RequireMemberNotNull(this, _timerServer);

            // A second trigger ends at once, because the running loop already reads the updated
            // _lastPacketTime.
            if (RestartTriggerSequenceRunning) //running - so nothing to schedule
                goto End;

            _restartCountSequenceRequestId = context.RequestIdentifier;
            // Hooked to PublicCoRoutineFinished without being counted, so its end clears
            // _restartCountSequenceRequestId and can release a waiting shutdown.
            context.OnExecutionFinished +=
                new SequenceContext.OnExecutionFinishedEventHandler(PublicCoRoutineFinished);

        Loop:
            if (!(PreventRestart && !_shutdown))
                goto End;

            // With a 33000 ms window and 300 ms ticks the loop runs about 110 times. The count is
            // not fixed, because PreventRestart is computed from the clock on each pass.
            _timerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(_waitCheckRestartMs));
            context.Yield();
            if (context.WaitForResponse(1))
                return;
            context.BreakAfterYield = true;
        After_1:

            RaiseChangeEvent(); // show new count
            goto Loop;
        End:
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Reset the device to turn it to bootmode
        /// </summary>
        [Sequence]
        protected virtual void Sequence_Child_ResetDeviceAndWait(SequenceContext context,
            ConnectionHandle handle, byte modbusAddress, string comPort)
        {
            context.ContextInformation.SequenceFunction = Sequence_Child_ResetDeviceAndWait_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { handle, modbusAddress, comPort });
        }

        /// <summary>
        /// Writes the reset parameters, then waits _waitRebootMs for the reboot; a cancel can end
        /// that wait early with a cancel result. The result is the wait's when the wait ran, and
        /// the write response otherwise.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_Child_ResetDeviceAndWait_Impl(SequenceContext context)
        {
            PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterValue[] resetParameter;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();

            ConnectionHandle handle = (ConnectionHandle)context.SequenceParameters[0];
            byte modbusAddress = (byte)context.SequenceParameters[1];
            string comPort = (string)context.SequenceParameters[2];

            if (context.ExecutionPosition == 1) goto After_1;
            if (context.ExecutionPosition == 2) goto After_2;

            resetParameter = FirmwareUpdateHelper.GetResetParameter(modbusAddress, comPort);
            _server.WriteDeviceParametersRequest(context.RequestIdentifier, handle, context.RequestIdentifier, resetParameter);
            context.Yield();
            if (context.WaitForResponse(1))
                return;
            context.BreakAfterYield = true;
        After_1:

            DbC.AssertResponseType(this, context, typeof(WriteDeviceParametersResponse),
                "Sequence_Child_ResetDeviceAndWait: invalid response to WriteDeviceParametersRequest");
            // A failed write whose code is recognised as coming from an old ADM still gets the
            // reboot wait; any other failure skips the wait and returns the write result.
            if (!(context.ExecutionResult.IsSuccessful() || FirmwareUpdateHelper.IsExceptionFromOldAdm(context.ExecutionResult.Result.ResponseCode)))
                goto After_2;

            Sequence_Child_WaitDeviceRebooted(context.NewChild(), _waitRebootMs, true);
            context.Yield();
            if (context.WaitForResponse(2))
                return;
            context.BreakAfterYield = true;
        After_2:

            context.SetSequenceResult(context.ExecutionResult.Result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Waits for the reboot of the device - independent of result.
        /// </summary>
        [Sequence]
        private void Sequence_Child_WaitDeviceRebooted(SequenceContext context, uint waitMs, bool start)
        {
            context.ContextInformation.SequenceFunction = Sequence_Child_WaitDeviceRebooted_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { waitMs, start });
        }

        /// <summary>
        /// Waits about waitMs in steps of _waitRebootDelay, limited both by a loop count and by the
        /// clock. It ends with success, except when start is true and _cancel is seen after a step.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_Child_WaitDeviceRebooted_Impl(SequenceContext context)
        {
            uint maxLoops = 0;
            TimeSpan loopDelay = TimeSpan.Zero;
            DateTime startTime = DateTime.MinValue;
            uint count = 0;
            TimeSpan elapsed;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
            {
                // Popped in reverse of the push order maxLoops, loopDelay, startTime, count.
                count = (uint)context.PopObject();
                startTime = (DateTime)context.PopObject();
                loopDelay = (TimeSpan)context.PopObject();
                maxLoops = (uint)context.PopObject();
            }
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            uint waitMs = (uint)context.SequenceParameters[0];
            bool start = (bool)context.SequenceParameters[1];

            if (context.ExecutionPosition == 1) goto After_1;

            // Rounds up: 5000 ms gives (5000 + 999) / 1000 = 5 loops, and 5500 ms gives 6. A
            // waitMs of 0 gives 0 loops and immediate success.
            maxLoops = (waitMs + (_waitRebootDelay - 1)) / _waitRebootDelay;
            loopDelay = TimeSpan.FromMilliseconds(_waitRebootDelay);
            startTime = DateTime.Now;
            // Reported once before the loop, not on every step.
            RaiseProgress(WaitingForReboot, 100, true);
            count = 0;
        Loop:
            if (!(count < maxLoops))
                goto LoopEnd;

            _timerServer.DelayRequest(context.RequestIdentifier, loopDelay);
            context.Yield();
            if (context.WaitForResponse(1))
            {
                context.PushObject(maxLoops, loopDelay, startTime, count);
                return;
            }
            context.BreakAfterYield = true;
        After_1:

            DbC.AssertResponseType(this, context, typeof(DelayResponse),
                "Sequence_Child_WaitDeviceRebooted: invalid response to DelayRequest");

            // Checked only after a delay completes, so a cancel takes effect within about one
            // step.
            if (start && _cancel)
            {
                context.SetSequenceResult(new FirmwareUpdateCanceledException());
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                return;
            }

            // if it has runned out, end it
            elapsed = (DateTime.Now - startTime);
            // The clock test ends the loop early when delays run long; the loop count ends it when
            // they run short.
            if (elapsed.TotalMilliseconds >= waitMs)
                goto LoopEnd;
            ++count;
            goto Loop;
        LoopEnd:

            context.SetSequenceResult(CoDIAException.Success);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Waits for the reboot of the device, then tries to read the device identification
        /// until it succeeds or the maximum time has passed.
        /// </summary>
        [Sequence]
        private void Sequence_Child_WaitDeviceRebootedAndReadDeviceIdentification(SequenceContext context,
            uint waitRebootMs, uint waitRDIMaxMs, ConnectionHandle handle, byte modbusAddress, string comPort)
        {
            context.ContextInformation.SequenceFunction = Sequence_Child_WaitDeviceRebootedAndReadDeviceIdentification_Impl;
            CoRoutine.ExecuteSequence(context, new object[] { waitRebootMs, waitRDIMaxMs, handle, modbusAddress, comPort });
        }

        /// <summary>
        /// Steps: 1 is the reboot wait's delay, 2 the delay before an identification attempt, 3
        /// the identification attempt.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_Child_WaitDeviceRebootedAndReadDeviceIdentification_Impl(SequenceContext context)
        {
            // Ten locals survive a suspension. They are pushed in order from exception to startRdi
            // and popped in reverse, so a new local must be added to every push call and to the
            // pop list.
            CoDIAException exception = null;
            uint maxLoops = 0;
            uint maxLoopsRdi = 0;
            TimeSpan loopDelay = TimeSpan.Zero;
            DateTime start = DateTime.MinValue;
            uint totalLoops = 0;
            uint i = 0;
            TimeSpan elapsed;
            TimeSpan elapsedRdi = TimeSpan.Zero;
            uint j = 0;
            TimeSpan diff;
            DateTime startRdi = DateTime.MinValue;
            TimeSpan elapsedTotal;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
            {
                startRdi = (DateTime)context.PopObject();
                j = (uint)context.PopObject();
                elapsedRdi = (TimeSpan)context.PopObject();
                i = (uint)context.PopObject();
                totalLoops = (uint)context.PopObject();
                start = (DateTime)context.PopObject();
                loopDelay = (TimeSpan)context.PopObject();
                maxLoopsRdi = (uint)context.PopObject();
                maxLoops = (uint)context.PopObject();
                exception = (CoDIAException)context.PopObject();
            }
            if (context.ExecutionPosition > 3) throw new ExecutionFinishedException();

            uint waitRebootMs = (uint)context.SequenceParameters[0];
            uint waitRDIMaxMs = (uint)context.SequenceParameters[1];
            ConnectionHandle handle = (ConnectionHandle)context.SequenceParameters[2];
            byte modbusAddress = (byte)context.SequenceParameters[3];
            string comPort = (string)context.SequenceParameters[4];

            if (context.ExecutionPosition == 1) goto After_1;
            if (context.ExecutionPosition == 2) goto After_2;
            if (context.ExecutionPosition == 3) goto After_3;

            // Starts as a plain CoDIAException, which is the result if no identification attempt
            // runs, for example when waitRDIMaxMs is 0.
            exception = new CoDIAException();
            maxLoops = (waitRebootMs + (_waitRebootDelay - 1)) / _waitRebootDelay;
            // Attempts are spaced at twice the reboot step: 40000 ms gives (40000 + 1999) / 2000 =
            // 20 attempts, and totalLoops = 15 + 20 = 35.
            maxLoopsRdi = (waitRDIMaxMs + ((_waitRebootDelay * 2) - 1)) / (_waitRebootDelay * 2);
            loopDelay = TimeSpan.FromMilliseconds(_waitRebootDelay);
            start = DateTime.Now;
            totalLoops = maxLoops + maxLoopsRdi;
            RaiseProgress(WaitingForReboot, 100, true);
            i = 0;
        RebootLoop:
            if (!(i < maxLoops))
                goto RebootLoopEnd;

            _timerServer.DelayRequest(context.RequestIdentifier, loopDelay);
            context.Yield();
            if (context.WaitForResponse(1))
            {
                context.PushObject(exception, maxLoops, maxLoopsRdi, loopDelay, start, totalLoops, i, elapsedRdi, j, startRdi);
                return;
            }
            context.BreakAfterYield = true;
        After_1:

            DbC.AssertResponseType(this, context, typeof(DelayResponse),
                "Sequence_Child_WaitDeviceRebooted: invalid response to DelayRequest");

            // if readDeviceIdentification should be tried, end the loop
            elapsed = (DateTime.Now - start);
            // As in Sequence_Child_WaitDeviceRebooted, the reboot phase ends on the loop count or
            // the elapsed time, whichever comes first. This wait does not look at _cancel.
            if (elapsed.TotalMilliseconds >= waitRebootMs)
                goto RebootLoopEnd;
            ++i;
            goto RebootLoop;
        RebootLoopEnd:

            loopDelay = TimeSpan.FromMilliseconds(_waitRebootDelay * 2);
            // start is reset here, so waitRDIMaxMs counts from the end of the reboot phase, not
            // from the first delay.
            start = DateTime.Now;
            elapsedRdi = TimeSpan.FromMilliseconds(0);
            // j runs from maxLoops up to totalLoops, so at most maxLoopsRdi attempts run.
            j = maxLoops;
        IdentificationLoop:
            if (!(j < totalLoops))
                goto IdentificationLoopEnd;

            // Only the rest of the 2000 ms spacing is waited. The first attempt waits the full
            // 2000 ms because elapsedRdi starts at 0; after an attempt that took 700 ms the next
            // waits 1300 ms, and after one that took 2000 ms or more the next starts at once.
            if (!(elapsedRdi < loopDelay))
                goto Identify;

            diff = loopDelay - elapsedRdi;
            _timerServer.DelayRequest(context.RequestIdentifier, diff); //delay to give ADM time
            context.Yield();
            if (context.WaitForResponse(2))
            {
                context.PushObject(exception, maxLoops, maxLoopsRdi, loopDelay, start, totalLoops, i, elapsedRdi, j, startRdi);
                return;
            }
            context.BreakAfterYield = true;
        After_2:

            DbC.AssertResponseType(this, context, typeof(DelayResponse),
                "Sequence_Child_WaitDeviceRebooted: invalid response to DelayRequest");
        Identify:

            startRdi = DateTime.Now;
            // tryToExitBootloader is false, so an identity read here does not start another
            // bootloader exit.
            Sequence_Child_ReadDeviceIdentification(context.NewChild(), handle, modbusAddress, comPort, false);
            context.Yield();
            if (context.WaitForResponse(3))
            {
                context.PushObject(exception, maxLoops, maxLoopsRdi, loopDelay, start, totalLoops, i, elapsedRdi, j, startRdi);
                return;
            }
            context.BreakAfterYield = true;
        After_3:

            if (context.ExecutionResult.IsSuccessful())
            {
                // A successful read ends the sequence without setting a result here; CurrentDevice
                // now holds the identity just read.
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                return;
            }

            elapsedRdi = (DateTime.Now - startRdi);
            // Each failure overwrites exception, so when time runs out the result is the last
            // attempt's error.
            exception = context.ExecutionResult.Result.ResponseCode;
            elapsedTotal = (DateTime.Now - start);
            // Ends once waitRDIMaxMs has passed since the identification phase began, even if
            // attempts remain; the j bound ends it when attempts run faster.
            if (elapsedTotal.TotalMilliseconds >= waitRDIMaxMs)
                goto IdentificationLoopEnd;
            ++j;
            goto IdentificationLoop;
        IdentificationLoopEnd:

            context.SetSequenceResult(exception);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        #endregion
    }
}
