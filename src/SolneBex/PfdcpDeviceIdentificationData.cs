namespace SolneBex {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using ALVATEC.Tools.Hessiancsharp;
    using ALVATEC.Tools.HessianDiagGateway;
    using LORVINOR.FT.Communication.Pfdcp;
    using LORVINOR.FT.Net.NetworkInterfaceManager;
    using PrireLin.Tools.Hd2GtFirmwareHelper;
    using PfdctCore;
    using LORVINOR.FT.Communication.Tftp;
    using LORVINOR.FT.Net;

    public class PfdcpDeviceIdentificationData {
        internal readonly static string[] DeviceIdentificationKeys =
            new string[] {
                 "Manufacturer",
                 "ProductGroup",
                 "ProductType",
                 "ProductSoftwareNr",
                 "SoftwareRevision",
                 "Serial",
                 PfdcpKeys.Ethernet.MacAddress(0)
            };

        private MacAddress macAddress = MacAddress.EmptyMACAddress;
        private String manufacturer;
        private String[] productGroup;
        private String productType;
        private String productSoftwareNo;
        private String softwareRevision;
        private String serial;
        private Version pfdcpVersion = new Version();

        internal  PfdcpDeviceIdentificationData(PfdcpFrame identFrame) {
            pfdcpVersion = identFrame.Header.ProtocolVersion;
            var varString = identFrame.GetVariable<PfdcpVarString>("Manufacturer");
            if (varString != null) {
                manufacturer = varString.Value;
            }
            varString = identFrame.GetVariable<PfdcpVarString>("ProductType");
            if (varString != null) {
                productType = varString.Value;
            }
            varString = identFrame.GetVariable<PfdcpVarString>("ProductSoftwareNr");
            if (varString != null) {
                productSoftwareNo = varString.Value;
            }
            varString = identFrame.GetVariable<PfdcpVarString>("SoftwareRevision");
            if (varString != null) {
                softwareRevision = varString.Value;
            }
            varString = identFrame.GetVariable<PfdcpVarString>("Serial");
            if (varString != null) {
                serial = varString.Value;
            }
            varString = identFrame.GetVariable<PfdcpVarString>("ProductGroup");
            if (varString != null) {
                productGroup = varString.Value.Split(';');
            }
            var varMac = identFrame.GetVariable<PfdcpVarMacAddress>(PfdcpKeys.Ethernet.MacAddress(0));
            if (varMac != null) {
                macAddress = varMac.Value;
            }
        }

        public String Manufacturer {
            get { return manufacturer; }
        }

        public String[] ProductGroup {
            get { return productGroup; }
        }

        public String ProductType {
            get { return productType; }
        }

        public String ProductSoftwareNo {
            get { return productSoftwareNo; }
        }

        public String SoftwareRevision {
            get { return softwareRevision; }
        }

        public String Serial {
            get { return serial; }
        }

        public MacAddress MacAddress {
            get { return macAddress; }
        }

        public Version PfdcpVersion {
            get { return pfdcpVersion; }
        }
    }

#if PFDCP_EVENTARGS_SECOND_COPY // the three event argument classes below are built from PfdcpProtocol.cs
    internal class PfdcpDeviceEventArgs : EventArgs {
        private IPfdcpDevice pfdcpDevice;

        public IPfdcpDevice PfdcpDevice {
            get { return pfdcpDevice; }
        }

        public PfdcpDeviceEventArgs(IPfdcpDevice pfdcpDevice) {
            this.pfdcpDevice = pfdcpDevice;
        }
    }

    internal class PfdcpDeviceIdentificationEventArgs : EventArgs {
        private PfdcpDeviceIdentificationData identificationData;
        private IPfdcpDevice pfdcpDeviceInstance;

        public PfdcpDeviceIdentificationEventArgs(PfdcpDeviceIdentificationData identificationData) {
            this.identificationData = identificationData;
        }

        public PfdcpDeviceIdentificationData IdentificationData {
            get { return identificationData; }
        }

        public IPfdcpDevice PfdcpDeviceInstance {
            get { return pfdcpDeviceInstance; }
            set { pfdcpDeviceInstance = value; }
        }
    }
    /// <summary>
    /// This event will be created for every incomming PFDCP identification response!
    /// This event is thrown before a PFDCP specific device object is created.
    /// </summary>
    /// <example>
    /// This Event will be created also for xdevices! This way it is possible to identify xdevices and filter them out before a PFDCP device object is created.
    /// </example>
    public class PfdcpExtDeviceIdentificationEventArgs : EventArgs {
        public readonly PfdcpDeviceIdentificationData IdentificationData;
        /// <summary>
        /// If the AddDevice is set to 'false' a Pfdcp device will not be created. Also no device detection event will be raised.
        /// </summary>
        public bool AddDevice { get; set; }

        internal  PfdcpExtDeviceIdentificationEventArgs(PfdcpDeviceIdentificationData identificationData) {
            this.IdentificationData = identificationData;
            AddDevice = true;
        }
    }
#endif

    internal class AplFieldDevice2 : PfdcpDevice {
        private const int CommTaskIdFd2FirmwareUpdate = 0x00100001;
        private CommTaskFd2FirmwareUpdate taskFd2FirmwareUpdate;

        public AplFieldDevice2(PfdcpClient pfdcpHandler, System.ComponentModel.ISynchronizeInvoke invokeRoot,
                               NetworkInterfaceManager networkIfManager) : base(pfdcpHandler, invokeRoot, networkIfManager) {
            DataInternal.FirmwareUpdateCapabilitiesFixed_ = PfdctFirmwareUpdateCapabilities.Fd2Update;
        }

        public override String ToString() {
            return (String.Format("PFDCP.AplFieldDevice2 [{0} | {1}]", IPAddress.ToString(), DataInternal.SerialNo));
        }

        protected override void  CommThreadCallback(PfdcpCommunicationBaseClass.CommTask commTask, PfdcpCommunicationBaseClass.CommResult result) {
            if (commTask.UserId == CommTaskIdFd2FirmwareUpdate) {
                ProcessFd2FirmwareUpdateResult(commTask, result);
                return;
            }
            base.CommThreadCallback(commTask, result);
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so ValidationError always
        /// describes the earliest failing check and IsValid is true only when all checks pass.
        /// </summary>
        public override IPfdctFirmwareFileInfo ValidateFirmwareFile(String filename) {
            PfdcpDeviceTftpFirmwareFile fileInfo = new PfdcpDeviceTftpFirmwareFile();
            fileInfo.IsValid = false;
            try {
                fileInfo.FirmwareData = File.ReadAllBytes(filename);

                FileInfo fi = new FileInfo(filename);
                // The header is 256 bytes, so anything of 256 bytes or less cannot carry both a
                // header and a payload; this also guarantees the fixed offsets read below (up to
                // 253) are in range.
                if (fi.Length <= 256 || fileInfo.FirmwareData.Length <= 256) {
                    fileInfo.ValidationError = "File too small to contain a valid firmware image for this device!";
                    return (fileInfo);
                }
                // The checksum covers the first 248 bytes of the header; it is stored
                // little-endian at offsets 248-249, so it never covers itself or the payload.
                ushort calculatedCrc = CRC16(fileInfo.FirmwareData, 248);
                ushort actualCrc = BitConverter.ToUInt16(fileInfo.FirmwareData, 248);
                if (actualCrc != calculatedCrc) {
                    fileInfo.ValidationError = "Faulty firmware image! CRC check failed!";
                    return (fileInfo);
                }
                if (fileInfo.FirmwareData[0x42] != 0x01) {
                    fileInfo.ValidationError = "Unsupported version of firmware format!";
                    return (fileInfo);
                }
                // Offsets 250-253 hold the payload length, which must equal the file length minus
                // the 256-byte header; for a 10,256-byte file the stored value must be 10,000.
                UInt32 size = BitConverter.ToUInt32(fileInfo.FirmwareData, 250);
                if (size != fi.Length - 256) {
                    fileInfo.ValidationError = "Image size mismatch!";
                    return (fileInfo);
                }
                // The first 32 bytes hold a NUL-padded ASCII signature; only the two accepted
                // values pass.
                String signature = Encoding.ASCII.GetString(fileInfo.FirmwareData, 0, 32).TrimEnd('\0');
                if (signature != "APL-Device APPLICATION" && signature != "APL-Device FIRMWARE") {
                    fileInfo.ValidationError =
                        "Invalid signature of firmware file! Most probably the firmware file is not intended to be used with this device. " +
                        signature;
                    return (fileInfo);
                }
                // The software-number check is skipped when the device reported "n.a.", so such
                // devices accept any image that passes the other checks.
                if (DataInternal.ProductSoftwareNo_ != "n.a.") {
                    // The software number occupies 12 bytes starting at 0x36; trailing NUL padding
                    // is stripped before comparing.
                    String swNumber = Encoding.ASCII.GetString(fileInfo.FirmwareData, 0x36, 0x0c).TrimEnd('\0');
                    if (swNumber != DataInternal.ProductSoftwareNo_) {
                        fileInfo.ValidationError =
                            "Software number mismatch! The firmware file is not intended to be used with the connected device.";
                        return (fileInfo);
                    }
                }
                fileInfo.Description = signature;
                // The version string occupies 20 bytes starting at 0x20, directly after the
                // 32-byte signature.
                fileInfo.Version = Encoding.ASCII.GetString(fileInfo.FirmwareData, 0x20, 0x14).TrimEnd('\0');
            } catch (Exception e) {
                fileInfo.ValidationError = "Exception occurred during processing of firmware file!";

                Log.Error(this, e.Message);
                return (fileInfo);
            }
            fileInfo.IsValid = true;
            return (fileInfo);
        }

        public override bool UpdateFirmware(String filename, IPfdctFirmwareFileInfo firmwareFileInfo,
                                            PfdctDeviceFirmwareUpdateProgressNotification updateProgressNotification,
                                            PfdctDeviceFirmwareUpdateCompletedCallback updateCompletedCallback) {
            // An update starts only on a running device with an image that passed validation;
            // otherwise nothing is queued and false is returned.
            if (State != PfdctDeviceState.Configured ||
                !firmwareFileInfo.IsValid) {
                return (false);
            }
            IsConfiguring = true;
            taskFd2FirmwareUpdate = new CommTaskFd2FirmwareUpdate(CommTaskIdFd2FirmwareUpdate, CommParams, Proxy,
                                                                  ((PfdcpDeviceTftpFirmwareFile)firmwareFileInfo).
                                                                      FirmwareData, updateProgressNotification,
                                                                  updateCompletedCallback);
            // Pending tasks are discarded and the update is placed first, so no queued
            // communication runs between the upload and the restart.
            lock (CommQueue) {
                CommQueue.Clear();
                CommQueue.Insert(0, taskFd2FirmwareUpdate);
                NewTaskEvent.Set();
            }
            return true;
        }

        private void ProcessFd2FirmwareUpdateResult(PfdcpCommunicationBaseClass.CommTask commTask,
                                                    PfdcpCommunicationBaseClass.CommResult result) {
            // Progress results are only forwarded; they never end the task, so the task field
            // stays set until a final result arrives.
            if (result is FirmwareUpdateProgressCommResult) {
                if (taskFd2FirmwareUpdate.ProgressNotification != null) {
                    taskFd2FirmwareUpdate.ProgressNotification(this, ((FirmwareUpdateProgressCommResult)result).Step,
                                                               ((FirmwareUpdateProgressCommResult)result).Percentage);
                }
                return;
            }
            if (result.IsSuccessful) {
                if (taskFd2FirmwareUpdate.CompletedCallback != null) {
                    taskFd2FirmwareUpdate.CompletedCallback(this, true, null);
                }
            } else {
                Log.Error(this,
                          new PfdcpCommunicationBaseClass.CommUserResult((ushort)0, "Firmware Update failed!", result).
                              ToLogString());
                if (taskFd2FirmwareUpdate.CompletedCallback != null) {
                    taskFd2FirmwareUpdate.CompletedCallback(this, false, result.ErrorDetails);
                }
            }
            // The task is cleared before communication restarts, so a later cancel request does
            // nothing once the update has finished.
            taskFd2FirmwareUpdate = null;
            RestartCommunication(false);
        }

        /// <summary>
        /// Cancellation only sets a flag; the running task notices it at its own checkpoints.
        /// </summary>
        public override void CancelFirmwareUpdate() {
            if (taskFd2FirmwareUpdate != null) {
                taskFd2FirmwareUpdate.Cancel();
            }
        }

        /// <summary>
        /// Progress bands: 5% at upload start, 60% at restart, then 70% to 100% while polling,
        /// scaled by the elapsed share of the 60-second polling limit.
        /// </summary>
        protected class CommTaskFd2FirmwareUpdate : PfdcpCommunicationBaseClass.CommTask {
            private const int PercentageFileTransferOffset = 5;
            private const int PercentageFileTransfer = 60;
            private const int PercentageRestartOffset = 60;
            private const int PercentageRestart = 10;
            private const int PercentageWaitAliveOffset = 70;
            private const int PercentageWaitAlive = 30;
            private PfdctDeviceFirmwareUpdateProgressNotification progressNotification;
            private PfdctDeviceFirmwareUpdateCompletedCallback completedCallback;
            private PfdcpProxy proxy;
            private byte[] firmwareData;
            public CommTaskFd2FirmwareUpdate(int userId, PfdcpCommunicationBaseClass.PfdcpCommParams commParams, PfdcpProxy proxy,
                                               byte[] firmwareData,
                                               PfdctDeviceFirmwareUpdateProgressNotification progressNotification,
                                               PfdctDeviceFirmwareUpdateCompletedCallback completedCallback)
                : base(userId, commParams, TimeSpan.Zero) {
                Trace.Assert(firmwareData != null && firmwareData.Length > 0);
                this.proxy = proxy;
                this.firmwareData = firmwareData;
                this.progressNotification = progressNotification;
                this.completedCallback = completedCallback;
                
            }

            public PfdctDeviceFirmwareUpdateProgressNotification ProgressNotification {
                get { return progressNotification; }
            }

            public PfdctDeviceFirmwareUpdateCompletedCallback CompletedCallback {
                get { return completedCallback; }
            }

            protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm,
                                                   PfdcpCommunicationBaseClass.CommThreadCallbackDelegate commThreadCallback) {
                // These flags record which proxy session was opened so the finally block ends
                // exactly that one.
                bool proxyAssigned = false;
                bool exclusiveConfigurationAccess = false;
                if (proxy != null && proxy.ProxyDeviceAssigned) {
                    // When this device is the proxy itself, the update needs exclusive
                    // configuration access, because rebooting it interrupts every session routed
                    // through it.
                    if (proxy.IsProxyDevice(CommParams.IpAddress, CommParams.MacAddress)) {
                        Log.Info(owner,
                                    "FirmwareUpdate: Current device is proxy device. Waiting to get exclusive access for update");
                        if (!proxy.StartConfigurationSession(owner)) {
                            commThreadCallback(this, new PfdcpCommunicationBaseClass.CommResult(ErrorCode.NoProxySession));
                            return;
                        }
                        Log.Info(owner, "FirmwareUpdate: Exclusive access for proxy device configuation granted. Starting update");
                        exclusiveConfigurationAccess = true;
                    } else {
                        if (!proxy.StartSession(owner)) {
                            commThreadCallback(this, new PfdcpCommunicationBaseClass.CommResult(ErrorCode.NoProxySession));
                            return;
                        }
                        proxyAssigned = true;
                    }                
                }

                // Every return below passes through the finally block, so any proxy session opened
                // above is always released.
                try {
                   
                    Log.Info(owner, "FirmwareUpdate: Transferring firmware file");
                    commThreadCallback(this,
                                       new FirmwareUpdateProgressCommResult("Transferring firmware file...",
                                                                            PercentageFileTransferOffset));
                    Dictionary<string, string> keyValues = new Dictionary<string, string>();
                    keyValues.Add("Submit", "Upload Firmware Update");
                    HttpWebRequest req = CreateUploadRequest(
                        String.Format("http://{0}/dbg/fwupdate.shtml?action=upload", CommParams.IpAddress.ToString()),
                        keyValues, "FirmwareUpdate.bin", firmwareData);
                    HttpWebResponse res;
                    try {
                        res = req.GetResponse() as HttpWebResponse;
                    } catch (Exception ex) {
                        commThreadCallback(this,
                                           new PfdcpCommunicationBaseClass.
                                               CommUserResult((ushort)0, "Downloading firmware data failed!",
                                                              new PfdcpCommunicationBaseClass.
                                                                  CommUserResult((ushort)0, ex.ToString())));
                        return;
                    }
                    if (res == null) {
                        commThreadCallback(this,
                                           new PfdcpCommunicationBaseClass.
                                               CommUserResult((ushort)0, "Downloading firmware data failed!",
                                                              new PfdcpCommunicationBaseClass.
                                                                  CommUserResult((ushort)0,
                                                                                 "Invalid response type received!")));
                        return;
                    }
                    if (res.StatusCode != HttpStatusCode.OK) {
                        commThreadCallback(this,
                                           new PfdcpCommunicationBaseClass.
                                               CommUserResult((ushort)0, "Downloading firmware data failed!",
                                                              new PfdcpCommunicationBaseClass.
                                                                  CommUserResult((ushort)0,
                                                                                 "Response has unexpected http status! " +
                                                                                 ((int)(res.StatusCode)).ToString())));
                        return;
                    }
                    // Cancellation is checked only after the full upload has succeeded; uploading
                    // a 256-byte zero image then replaces the pending update before any reboot
                    // happens.
                    if (Canceled) {
                        byte[] dummyBinary = new byte[256];
                        for (int fillerIndex = 0; fillerIndex < dummyBinary.Length; fillerIndex++) {
                            dummyBinary[fillerIndex] = 0;
                        }
                        req = CreateUploadRequest(
                            String.Format("http://{0}/dbg/fwupdate.shtml?action=upload", CommParams.IpAddress.ToString()),
                            keyValues, "FirmwareUpdate.bin", dummyBinary);
                        try {
                            res = req.GetResponse() as HttpWebResponse;
                        } catch (Exception ex) {
                            commThreadCallback(this,
                                               new PfdcpCommunicationBaseClass.
                                                   CommUserResult((ushort)0, "Cancelling firmware update failed!",
                                                                  new PfdcpCommunicationBaseClass.
                                                                      CommUserResult((ushort)0, ex.ToString())));
                            return;
                        }
                        if (res == null) {
                            commThreadCallback(this,
                                               new PfdcpCommunicationBaseClass.
                                                   CommUserResult((ushort)0, "Cancelling firmware update failed!",
                                                                  new PfdcpCommunicationBaseClass.
                                                                      CommUserResult((ushort)0,
                                                                                     "Invalid response type received!")))
                                ;
                            return;
                        }
                        if (res.StatusCode != HttpStatusCode.OK) {
                            commThreadCallback(this,
                                               new PfdcpCommunicationBaseClass.
                                                   CommUserResult((ushort)0, "Cancelling firmware update failed!",
                                                                  new PfdcpCommunicationBaseClass.
                                                                      CommUserResult((ushort)0,
                                                                                     "Response has unexpected http status! " +
                                                                                     ((int)(res.StatusCode)).ToString())))
                                ;
                            return;
                        }
                        commThreadCallback(this,
                                           new PfdcpCommunicationBaseClass.CommUserResult((ushort)0,
                                                                                          "Firmware update canceled!",
                                                                                          new PfdcpCommunicationBaseClass.
                                                                                              CommResult(
                                                                                              ErrorCode.Canceled)));
                        Log.Info(owner, "FirmwareUpdate: Firmware Update canceled.");
                        return;
                    }
                    Log.Info(owner, "FirmwareUpdate: Restarting device");
                    commThreadCallback(this,
                                       new FirmwareUpdateProgressCommResult("Restarting device...",
                                                                            PercentageRestartOffset));
                    // restart device
                    List<PfdcpVariable> setRequestValues = new List<PfdcpVariable>();
                    // The reboot is requested only after the upload succeeded and no cancel was
                    // seen, so the device restarts into the new image.
                    setRequestValues.Add(new PfdcpVarBoolean("Reboot", true));
                    PfdcpCommunicationBaseClass.CommResult commResult = Send(pfdcpComm, CommParams, setRequestValues,
                                                                             0x02, null, false);
                    if (!commResult.IsSuccessful) {
                        Log.Error(this, "Restarting device failed!");
                        commThreadCallback(this,
                                           new PfdcpCommunicationBaseClass.
                                               CommUserResult((ushort)0, "Restarting device failed!", commResult));
                        return;
                    }
                    // A fixed 10-second wait gives the device time to go down before polling, so a
                    // reply from the old firmware is not mistaken for the restarted device.
                    if (!Sleep(TimeSpan.FromSeconds(10))) {
                        Log.Info(owner, "FirmwareUpdate: Firmware Update canceled.");
                        commThreadCallback(this,
                                           new PfdcpCommunicationBaseClass.CommUserResult((ushort)0,
                                                                                          "Waiting for reboot canceled!",
                                                                                          new PfdcpCommunicationBaseClass.
                                                                                              CommResult(
                                                                                              ErrorCode.Canceled)));
                        return;
                    }
                    Log.Info(owner, "FirmwareUpdate: Polling device");
                    commThreadCallback(this,
                                       new FirmwareUpdateProgressCommResult("Waiting for device...",
                                                                            PercentageWaitAliveOffset));
                    // Polling lasts at most 60 seconds; after 5 seconds a successful reply counts
                    // even if its sender address is unspecified.
                    LORVINOR.FT.Net.Timeout TimeUntilSendAllowed = new LORVINOR.FT.Net.Timeout(TimeSpan.FromSeconds(5));
                    LORVINOR.FT.Net.Timeout TotalTime = new LORVINOR.FT.Net.Timeout(TimeSpan.FromSeconds(60));
                    PfdcpCommunicationBaseClass.PfdcpCommParams getIdentCommParams = CommParams;
                    // Without a proxy, or when routing through a proxy that is not this device,
                    // identification is requested by broadcast with the device's MAC, since the
                    // device may not answer on its previous IP right after reboot.
                    if (proxy == null || (proxy.ProxyDeviceAssigned && !proxy.IsProxyDevice(CommParams.IpAddress, CommParams.MacAddress))) {
                        getIdentCommParams = new PfdcpCommunicationBaseClass.PfdcpCommParams(LORVINOR.FT.Net.IPAddress.BroadcastIPv4Address, CommParams.MacAddress, proxy, CommParams.IsLocatedInLocalSubnet);
                    }
                    var collectIdentValues = new List<PfdcpVariable>();
                    collectIdentValues.Add(new PfdcpVarGetConfigurationKeys(PfdcpDeviceIdentificationData.DeviceIdentificationKeys));
                    while (true) {
                        commResult = Send(pfdcpComm, getIdentCommParams,
                                          collectIdentValues,
                                          0x00, null, false);
                        // The loop ends on cancel, on a reply from a real address (or any success
                        // after 5 seconds), or on failure after 60 seconds; a failure within the
                        // first 60 seconds is retried every second.
                        if (Canceled || (commResult.IsSuccessful &&
                                         (commResult.CommData.Responses[0].RemoteEndPoint.Address !=
                                          System.Net.IPAddress.Any
                                          || TimeUntilSendAllowed.IsElapsed)) ||
                            (!commResult.IsSuccessful && TotalTime.IsElapsed)) {
                            break;
                        }
                        if (!Sleep(TimeSpan.FromSeconds(1.0))) {
                            Log.Info(owner, "FirmwareUpdate: Firmware Update canceled.");
                            commThreadCallback(this,
                                               new PfdcpCommunicationBaseClass.CommUserResult((ushort)0,
                                                                                              "Polling device canceled!",
                                                                                              new
                                                                                                  PfdcpCommunicationBaseClass
                                                                                                  .
                                                                                                  CommResult(ErrorCode.
                                                                                                             Canceled)))
                                ;
                            return;
                        }
                        commThreadCallback(this,
                                           new FirmwareUpdateProgressCommResult("Waiting for device...",
                                                                                PercentageWaitAliveOffset +
                                                                                TotalTime.ElapsedPercentage * PercentageWaitAlive));
                    }
                    // Cancel is checked first because it can end the loop whatever the last send
                    // returned.
                    if (Canceled) {
                        Log.Info(owner, "FirmwareUpdate: Firmware Update canceled.");
                        commThreadCallback(this,
                                           new PfdcpCommunicationBaseClass.CommUserResult((ushort)0,
                                                                                          "Polling device canceled!",
                                                                                          new PfdcpCommunicationBaseClass.
                                                                                              CommResult(
                                                                                              ErrorCode.Canceled)));
                    } else if (commResult.IsSuccessful) {
                        Log.Info(owner, "FirmwareUpdate: Firmware Update completed.");
                        commThreadCallback(this, commResult);
                    } else {
                        Log.Error(owner, "FirmwareUpdate: Polling device failed!");
                        commThreadCallback(this,
                                           new PfdcpCommunicationBaseClass.CommUserResult((ushort)0,
                                                                                          "Device not alive within timeout!",
                                                                                          commResult));
                    }
                } finally {
                    if (exclusiveConfigurationAccess) {
                        proxy.EndConfigurationSession(owner);
                        Log.Info(owner, "FirmwareUpdate: Exclusive access for proxy device firmware update released");
                    }
                    else if (proxyAssigned) {
                        proxy.EndSession(owner);
                    }
                }
            }

            private HttpWebRequest CreateUploadRequest(string url, Dictionary<string, string> keyValueData,
                                                       string fileName, byte[] fileData) {
                // The boundary comes from the current clock ticks in hex, so it differs per
                // request; the payload is not scanned for it.
                String boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
                byte[] boundarybytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.ContentType = "multipart/form-data; boundary=" + boundary;
                webRequest.Method = "POST";
                webRequest.KeepAlive = true;

                // Opening the request stream sends nothing until GetResponse is called; the whole
                // multipart body is written and closed first.
                Stream rs = webRequest.GetRequestStream();

                string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
                foreach (string key in keyValueData.Keys) {
                    rs.Write(boundarybytes, 0, boundarybytes.Length);
                    string formitem = string.Format(formdataTemplate, key, keyValueData[key]);
                    byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
                    rs.Write(formitembytes, 0, formitembytes.Length);
                }
                // The file part follows the form fields and uses the field name "filedata".
                rs.Write(boundarybytes, 0, boundarybytes.Length);

                string headerTemplate =
                    "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
                string header = String.Format(headerTemplate, "filedata", fileName, "application/octet-stream");
                byte[] headerbytes = System.Text.Encoding.UTF8.GetBytes(header);
                rs.Write(headerbytes, 0, headerbytes.Length);


                rs.Write(fileData, 0, fileData.Length);

                // The closing boundary ends with "--", which marks the last part of the body.
                byte[] trailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                rs.Write(trailer, 0, trailer.Length);
                rs.Close();
                return webRequest;
            }
        }

        /// <summary>
        /// Reflected CRC-16 with polynomial 0x8408, processing the low bit first; a negative len
        /// means the whole array. The padding parameter is never used.
        /// </summary>
        private ushort CRC16(byte[] data, int len = -1, byte padding = 0x00, UInt16 startCrc = 0) {
            if (len < 0) {
                len = data.Length;
            }
            UInt16 crc = startCrc;
            for (UInt32 i = 0; i < len; i++) {
                byte b = data[i];
                for (int n = 0; n < 8; n++) {
                    if (((b ^ crc) & 1) != 0)
                        crc = (UInt16)((crc >> 1) ^ 0x8408);
                    else
                        crc = (UInt16)(crc >> 1);
                    b = (byte)(b >> 1);
                }
            }
            return (crc);
        }
    }
}  
