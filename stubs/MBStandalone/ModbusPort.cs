// Stand-in for the MBStandalone library: the direct MODBUS connection to a device on a serial
// (COM/USB) port, which the ALVATEC comm server's direct port uses when no ALVATEC server is in
// between. No such device is attached here: the port is opened as the operating system has it
// (opening a port that does not exist fails as with the library), and the MODBUS RTU framing of
// the device is not part of the stand-in, so a request on an opened port fails with an IOException.
// Built into Suite (it takes AlleLix's MODBUS types), not into Stubs.
using System;
using System.IO;
using System.IO.Ports;
using AlleLix;

namespace MBStandalone
{
    public class ModbusPort : IDisposable
    {
        private SerialPort _port;

        /// <param name="comPortName">the serial port the device is on (e.g. "COM3")</param>
        /// <param name="bypassZenraFenBlockModeChecks">skip the device's block mode checks</param>
        public ModbusPort(string comPortName, bool bypassZenraFenBlockModeChecks)
        {
            _port = new SerialPort(comPortName);
            _port.Open();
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
            if (_port == null)
                throw new ObjectDisposedException("ModbusPort");
            throw new IOException("No MODBUS device answers on " + _port.PortName);
        }

        public void Dispose()
        {
            if (_port != null)
            {
                _port.Dispose();
                _port = null;
            }
        }
    }
}
