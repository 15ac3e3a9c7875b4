/*
 * Plays an ADM device on the device model communication server interface. Each request is logged
 * through Asked, changes the simulated state (reachability, bootloader flag, firmware version,
 * collected blocks), and hands its answer to Run. Run parks the answer under a fresh key and asks
 * the module timer server to synchronize. SynchronizeResponse later takes the key back and calls
 * the client on the application timer's thread. Blocks are stored only while InBootloader is set,
 * which a reset write turns on. The last block joins them in block order and adopts the image's
 * version if the header's length matches. The first exception the client throws while handling an
 * answer is kept in Failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Infrastructure.Base.TimerService;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Suite.Tests.Briririx
{
    /// <summary>
    /// Test stand-in for an ADM behind the device model communication that the firmware update
    /// manager is handed (the ADM's Modbus communication modules are not in the build). It
    /// answers the manager's requests as the device does: its identity, a reset into the
    /// bootloader, firmware blocks taken only in the bootloader, the last block starting a
    /// complete new image, the leave-boot block starting the firmware. Its answers reach the
    /// manager's client on the device application's thread (through a module timer's
    /// synchronize), after the asking step has ended, as the communication modules' do.
    /// </summary>
    internal sealed class LoopbackAdmDevice : IDeviceModelCommunicationServer, IModuleTimerClient
    {
        /// <summary>
        /// Block numbers reserved as commands; any other number is a data block stored under that
        /// number.
        /// </summary>
        private const ushort LastBlock = 0xFFFF;
        private const ushort LeaveBootBlock = 0xFFFE;

        private readonly IDeviceModelCommunicationClient _client;
        private readonly ModuleTimerServer _applicationThread;
        /// <summary>
        /// Answers waiting for the application thread, keyed by the id given to SynchronizeRequest;
        /// locked on itself because Run and SynchronizeResponse can run on different threads.
        /// </summary>
        private readonly Dictionary<int, Action> _pending = new Dictionary<int, Action>();
        /// <summary>
        /// Received data blocks keyed by block number; sorted, so ImageVersion joins them in
        /// ascending order whatever order they arrived in, and a repeated number replaces the
        /// earlier data.
        /// </summary>
        private readonly SortedDictionary<int, byte[]> _blocks = new SortedDictionary<int, byte[]>();
        /// <summary>
        /// Last key handed out by Run; it is pre-incremented, so the first key is 1.
        /// </summary>
        private int _next;

        /// <summary>
        /// Settings read by the request handlers: Reachable false makes open fail, InBootloader
        /// gates data blocks and turns SW_REVISION into BOOT, and the identity strings are what
        /// identification reads report.
        /// </summary>
        public bool Reachable = true;
        public bool InBootloader;
        public string ProductCode = "HD2-DM-A";
        public string Firmware = "2.00";
        public string SerialNumber = "0815";
        /// <summary>What the device was asked, in order: open, close, reset, block n, last, leave.</summary>
        public readonly List<string> Requests = new List<string>();
        /// <summary>Called with each request's name before it is answered.</summary>
        public Action<string> OnRequest;
        /// <summary>An exception thrown while the manager went on with an answer.</summary>
        public Exception Failure;

        public LoopbackAdmDevice(IDeviceModelCommunicationClient client, ITimerServer applicationTimer)
        {
            _client = client;
            // The module timer server calls this object's IModuleTimerClient members back on the
            // thread driven by applicationTimer.
            _applicationThread = new ModuleTimerServer("FirmwareUpdateTests", "LoopbackAdmDevice", this, applicationTimer);
        }

        /// <summary>Runs the action on the device application's thread.</summary>
        public void Run(Action action)
        {
            int key;
            lock (_pending)
            {
                // Each call gets a new key, so answers queued before the timer runs never
                // overwrite one another.
                key = ++_next;
                _pending[key] = action;
            }
            // Only the key goes through the timer server; the action stays in _pending until
            // SynchronizeResponse picks it up.
            _applicationThread.SynchronizeRequest(key);
        }

        void IModuleTimerClient.SynchronizeResponse(int requestId, CoDIAException result)
        {
            Action action;
            lock (_pending)
            {
                // Every id arriving here was issued by Run; the entry is removed so that each
                // answer runs once.
                action = _pending[requestId];
                _pending.Remove(requestId);
            }
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // Only the first exception is kept, so a later failure cannot hide the one that
                // started it; nothing is rethrown into the timer server.
                Failure = Failure ?? ex;
            }
        }

        /// <summary>
        /// Nothing here asks for a delay, so there is nothing to answer.
        /// </summary>
        void IModuleTimerClient.DelayResponse(int requestId, CoDIAException result)
        {
        }

        private void Asked(string request)
        {
            // The request is recorded before OnRequest runs, so a callback already finds its own
            // request in the list.
            Requests.Add(request);
            if (OnRequest != null)
                OnRequest(request);
        }

        public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
        {
            Asked("open");
            // The context values are cast to the types read below; a value of another type makes
            // the cast throw instead of an answer being sent.
            IDictionary context = ((DeviceModelCommunicationOpenRequestParameters)parameters).Context;
            if (!Reachable)
            {
                // An unreachable device still answers asynchronously, with a failure result and no
                // handle or parameters.
                CoDIAException noAnswer = new CannotOpenConnectionException("No answer from Modbus address " + context["Adm.ModbusAddress"]);
                Run(() => _client.OpenConnectionResponse(requestId, noAnswer, null, null));
                return;
            }
            // The handle returns the client's own connection name and reference; the response
            // parameters echo the requested port, address and connect type.
            ConnectionHandle handle = new ConnectionHandle(connectionName, clientReference);
            ModbusOpenResponseParameters opened = new ModbusOpenResponseParameters(
                ((StringValue)context["AlvatecPort.ComPort"]).Value, ((U8Value)context["Adm.ModbusAddress"]).Value,
                ((U32Value)context["Adm.ModbusConnectType"]).Value, 0);
            Run(() => _client.OpenConnectionResponse(requestId, CoDIAException.Success, handle, opened));
        }

        public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            Asked("close");
            Run(() => _client.CloseConnectionResponse(requestId, CoDIAException.Success, new CloseResponseParameters()));
        }

        public void ReadDeviceParametersRequest(int requestId, ConnectionHandle handle, int clientRef, DeviceParameterDescription[] deviceParameters)
        {
            // One refused parameter makes the overall result a failure while the others keep their
            // values; if several are refused, the last one's error is the overall result.
            CoDIAException result = CoDIAException.Success;
            DeviceParameterValue[] values = new DeviceParameterValue[deviceParameters.Length];
            for (int i = 0; i < deviceParameters.Length; i++)
            {
                DeviceParameterDescription parameter = deviceParameters[i];
                CoDIAValue data = null;
                switch (parameter.DeviceParameterName)
                {
                    case "VENDOR_NAME": data = new StringValue("Loopback"); break;
                    case "PRODUCT_CODE": data = new StringValue(ProductCode); break;
                    // SW_REVISION shows BOOT while InBootloader is set; otherwise it shows
                    // Firmware, which a complete last block replaces.
                    case "SW_REVISION": data = new StringValue(InBootloader ? "BOOT" : Firmware); break;
                    case "SERIAL_NUMBER": data = new StringValue(SerialNumber); break;
                    // A FIRMWARE_BLOCK read does the block transfer: FirmwareBlock changes state
                    // and returns null to refuse a data block outside the bootloader.
                    case "FIRMWARE_BLOCK": data = FirmwareBlock(parameter); break;
                }
                if (data == null)
                {
                    result = new CoDIAException("Parameter refused: " + parameter.DeviceParameterName);
                    values[i] = new DeviceParameterValue(parameter.DeviceParameterName, parameter.Context, parameter.ClientId, null, result);
                }
                else
                {
                    values[i] = new DeviceParameterValue(parameter.DeviceParameterName, parameter.Context, parameter.ClientId, data);
                }
            }
            // Only the first parameter decides the log entry, and an empty array makes this index
            // throw; a block request was already logged by FirmwareBlock as block, last or leave.
            if (deviceParameters[0].DeviceParameterName != "FIRMWARE_BLOCK")
                Asked("identification");
            Run(() => _client.ReadDeviceParametersResponse(requestId, result, handle, clientRef, values));
        }

        /// <summary>
        /// Takes a firmware block in the bootloader; the last block starts a complete image, the
        /// leave-boot block the firmware the device has.
        /// </summary>
        private CoDIAValue FirmwareBlock(DeviceParameterDescription parameter)
        {
            // The block number comes from the parameter's context; the two command numbers are
            // checked first, so they are never stored as data.
            ushort block = ((U16Value)parameter.Context["Adm.FirmwareBlockNumber"]).Value;
            if (block == LeaveBootBlock)
            {
                Asked("leave");
                // Leaving keeps the current Firmware whether or not blocks were sent, and already
                // received blocks stay in _blocks.
                InBootloader = false;
            }
            else if (block == LastBlock)
            {
                Asked("last");
                // With a complete image the version is switched and the bootloader left; with an
                // incomplete one the device stays in the bootloader with its old Firmware.
                string version = ImageVersion();
                if (version != null)
                {
                    Firmware = version;
                    InBootloader = false;
                }
                // The collected blocks are dropped in both cases, so another attempt must send
                // every block again.
                _blocks.Clear();
            }
            else
            {
                Asked("block " + block);
                // Outside the bootloader the block is refused with null, although Asked has
                // already recorded it.
                if (!InBootloader)
                    return null;
                _blocks[block] = ((ByteArrayValue)parameter.Context["Adm.FirmwareData"]).Value;
            }
            // Commands and stored blocks answer with an empty byte array, which the read request
            // counts as success.
            return new ByteArrayValue(new byte[0]);
        }

        /// <summary>The version in the header of the received image, null if it is incomplete.</summary>
        private string ImageVersion()
        {
            List<byte> image = new List<byte>();
            foreach (byte[] data in _blocks.Values)
                image.AddRange(data);
            // The image needs a 256-byte header whose 32-bit integer at offset 250 equals the
            // length after the header. For example, 300 bytes received need 44 there. BitConverter
            // reads it in the machine's byte order.
            if (image.Count < 256 || BitConverter.ToInt32(image.ToArray(), 250) != image.Count - 256)
                return null;
            // The version is the 20 ASCII bytes from offset 32, with trailing NUL padding removed.
            return Encoding.ASCII.GetString(image.ToArray(), 32, 20).TrimEnd('\0');
        }

        public void WriteDeviceParametersRequest(int requestId, ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters)
        {
            CoDIAException result = CoDIAException.Success;
            // Only a first parameter of C_RESET_CMD with value 2 is accepted, and it enters the
            // bootloader before the answer is delivered; otherwise the whole write is refused and
            // later parameters are not looked at.
            if (deviceParameters[0].DeviceParameterName == "C_RESET_CMD" && ((U16Value)deviceParameters[0].Data).Value == 2)
            {
                Asked("reset");
                InBootloader = true;
            }
            else
            {
                result = new CoDIAException("Parameter refused: " + deviceParameters[0].DeviceParameterName);
            }
            // The written parameters are echoed back unchanged in the answer.
            Run(() => _client.WriteDeviceParametersResponse(requestId, result, handle, clientRef, deviceParameters));
        }

        /// <summary>
        /// These requests throw at once, so a test that makes one fails visibly.
        /// </summary>
        public void GetConnectionStateRequest(int requestId, ConnectionHandle handle)
        {
            throw new NotSupportedException();
        }

        public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
        {
            throw new NotSupportedException();
        }

        public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
        {
            throw new NotSupportedException();
        }

        public void LockConnectionRequest(int requestId, ConnectionHandle handle)
        {
            throw new NotSupportedException();
        }

        public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference)
        {
            throw new NotSupportedException();
        }
    }
}
