// Stand-in for the MBStandalone library: the direct MODBUS connection to a device on a serial
// (COM/USB) port, which the ALVATEC comm server's direct port uses when no ALVATEC server is in
// between. A serial port is opened as the operating system has it (opening a port that does not
// exist fails as with the library); no device is attached there, and the MODBUS RTU framing of the
// device is not part of the stand-in, so a request on an opened serial port fails with an
// IOException. A USB port ("USB_VID=<vid>_PID=<pid>_SERNR=<serial>") is the USBXpress device of
// that serial number (SiUSBXp.dll, under Mono the FDH-1 device stand-in of stubs/SiUSBXp): an
// encapsulated interface transport, write multiple or single register or read input registers request goes to it as one MODBUS
// PDU (address, function code, data) and its answer comes back as the response (an exception
// answer as MBExceptionRes; a broadcast, address 0, has none).
// Built into Suite (it takes AlleLix's MODBUS types), not into Stubs.
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using AlleLix;
using SIUSBXP_DLL;

namespace MBStandalone
{
    public class ModbusPort : IDisposable
    {
        private const string UsbPortPrefix = "USB_VID=";

        private SerialPort _port;
        private IntPtr _usbHandle = IntPtr.Zero;
        private readonly string _portName;

        /// <param name="comPortName">the serial port the device is on (e.g. "COM3")</param>
        /// <param name="bypassZenraFenBlockModeChecks">skip the device's block mode checks</param>
        public ModbusPort(string comPortName, bool bypassZenraFenBlockModeChecks)
        {
            _portName = comPortName;
            if (comPortName.StartsWith(UsbPortPrefix, StringComparison.Ordinal))
            {
                _usbHandle = OpenUsbDevice(comPortName);
                return;
            }
            _port = new SerialPort(comPortName);
            _port.Open();
        }

        /// <summary>
        /// Opens the USBXpress device whose vendor id, product id and serial number the port name
        /// gives.
        /// </summary>
        private static IntPtr OpenUsbDevice(string portName)
        {
            string[] parts = portName.Split('_');
            string vid = null, pid = null, serial = null;
            foreach (string part in parts)
            {
                if (part.StartsWith("VID=")) vid = part.Substring(4);
                else if (part.StartsWith("PID=")) pid = part.Substring(4);
                else if (part.StartsWith("SERNR=")) serial = portName.Substring(portName.IndexOf("SERNR=", StringComparison.Ordinal) + 6);
            }
            uint count = 0;
            if (SIUSBXP.SI_GetNumDevices(ref count) == 0)
            {
                for (uint i = 0; i < count; i++)
                {
                    if (ProductString(i, 3) == vid && ProductString(i, 4) == pid && ProductString(i, 0) == serial)
                    {
                        IntPtr handle = IntPtr.Zero;
                        if (SIUSBXP.SI_Open(i, ref handle) == 0)
                            return handle;
                        break;
                    }
                }
            }
            throw new IOException("The USB device " + portName + " is not attached");
        }

        private static string ProductString(uint device, uint flags)
        {
            StringBuilder sb = new StringBuilder(128);
            return SIUSBXP.SI_GetProductString(device, sb, flags) == 0 ? sb.ToString() : null;
        }

        private ModbusResponse UsbRequestResponse(ModbusRequest request)
        {
            byte[] pdu;
            MBReadEncapsulatedReq mei = request as MBReadEncapsulatedReq;
            MBWriteMultipleRegistersReq write = request as MBWriteMultipleRegistersReq;
            MBWriteSingleRegisterReq single = request as MBWriteSingleRegisterReq;
            MBReadInputRegistersReq input = request as MBReadInputRegistersReq;
            if (mei != null)
            {
                byte[] meiData = mei.MeiData ?? new byte[0];
                pdu = new byte[3 + meiData.Length];
                pdu[1] = 0x2B;
                pdu[2] = mei.MeiType;
                meiData.CopyTo(pdu, 3);
            }
            else if (write != null)
            {
                ushort[] values = write.RegisterValues;
                pdu = new byte[7 + 2 * values.Length];
                pdu[1] = 0x10;
                pdu[2] = (byte)(write.StartingAddress >> 8);
                pdu[3] = (byte)write.StartingAddress;
                pdu[4] = (byte)(values.Length >> 8);
                pdu[5] = (byte)values.Length;
                pdu[6] = (byte)(2 * values.Length);
                for (int i = 0; i < values.Length; i++)
                {
                    pdu[7 + 2 * i] = (byte)(values[i] >> 8);
                    pdu[8 + 2 * i] = (byte)values[i];
                }
            }
            else if (single != null)
                pdu = new byte[] { 0, 0x06, (byte)(single.RegisterAddress >> 8), (byte)single.RegisterAddress, (byte)(single.RegisterValue >> 8), (byte)single.RegisterValue };
            else if (input != null)
                pdu = new byte[] { 0, 0x04, (byte)(input.StartingAddress >> 8), (byte)input.StartingAddress, (byte)(input.Quantity >> 8), (byte)input.Quantity };
            else
                throw new IOException("No MODBUS device answers " + request + " on " + _portName);
            pdu[0] = request.ModbusAddress;
            uint written = 0, read = 0;
            if (SIUSBXP.SI_Write(_usbHandle, pdu, (uint)pdu.Length, ref written, IntPtr.Zero) != 0)
                throw new IOException("The USB device " + _portName + " does not answer");
            // a broadcast gets no answer
            if (request.ModbusAddress == 0)
                return null;
            byte[] answer = new byte[260];
            if (SIUSBXP.SI_Read(_usbHandle, answer, (uint)answer.Length, ref read, IntPtr.Zero) != 0 || read < 3)
                throw new IOException("The USB device " + _portName + " does not answer");
            if ((answer[1] & 0x80) != 0)
                return new MBExceptionRes(answer[0], request.Reference, answer[2], answer[2], mei != null ? mei.MeiType : (byte)0, request.FunctionCode);
            if (single != null)
                return new MBWriteSingleRegisterRes(answer[0], request.Reference, (ushort)((answer[2] << 8) | answer[3]), (ushort)((answer[4] << 8) | answer[5]));
            if (write != null)
                return new MBWriteMultipleRegistersRes(answer[0], request.Reference, (ushort)((answer[2] << 8) | answer[3]), (ushort)((answer[4] << 8) | answer[5]));
            if (input != null)
            {
                ushort[] registers = new ushort[answer[2] / 2];
                for (int i = 0; i < registers.Length; i++)
                    registers[i] = (ushort)((answer[3 + 2 * i] << 8) | answer[4 + 2 * i]);
                return new MBReadInputRegistersRes(answer[0], request.Reference, registers);
            }
            byte[] data = new byte[read - 3];
            Array.Copy(answer, 3, data, 0, data.Length);
            return new MBReadEncapsulatedRes(answer[0], request.Reference, answer[2], data);
        }

        /// <summary>
        /// The port with the device's block mode checks (the FDH-1 device list's identification).
        /// </summary>
        public ModbusPort(string comPortName)
            : this(comPortName, false)
        {
        }

        public void Close()
        {
            Dispose();
        }

        public ModbusResponse ModbusRequestResponse(ModbusRequest request)
        {
            return ModbusRequestResponse(new ModbusRequest[] { request })[0];
        }

        public ModbusResponse[] ModbusRequestResponse(ModbusRequest[] requests)
        {
            if (_port == null && _usbHandle == IntPtr.Zero)
                throw new ObjectDisposedException("ModbusPort");
            if (_usbHandle != IntPtr.Zero)
            {
                ModbusResponse[] responses = new ModbusResponse[requests.Length];
                for (int i = 0; i < requests.Length; i++)
                    responses[i] = UsbRequestResponse(requests[i]);
                return responses;
            }
            throw new IOException("No MODBUS device answers on " + _port.PortName);
        }

        public void Dispose()
        {
            if (_port != null)
            {
                _port.Dispose();
                _port = null;
            }
            if (_usbHandle != IntPtr.Zero)
            {
                SIUSBXP.SI_Close(_usbHandle);
                _usbHandle = IntPtr.Zero;
            }
        }
    }
}
