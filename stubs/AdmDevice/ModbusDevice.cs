// Stand-in for the ADMs (the HD2-DM-A diagnostic modules) on the serial ports of the ALVATEC
// server: an ADM the server's kept configuration names (port and dmaAddress) is attached when the
// file <temp>/AdmDevice.attached names it (a line "port:address", e.g. "COM4:7"; none is attached
// without the file, as before), built
// into the ALVATEC server stand-in, which hands it its clients' ConnectDma/ConnectDma2 (connect
// types other than PortOnly), DisconnectDma of a DMA, and the doModbus requests to its MODBUS
// address. An ADM holds 65536 holding and 65536 input registers, all 0 at the server's start but
// the segment state (input register 31, D_SEG_STATE): segment 0 enabled, the segment its
// oscilloscope records (Oscilloscope.cs), and so its C_H1_ENABLE (holding register 4096) set; it answers from them: Read Holding Registers (3), Read
// Input Registers (4), Write Single Register (6), Write Multiple Registers (16); holding registers keep what is written (the registers of a
// read or write past 65535 give the exception illegal data address, 2, and so does a write of a register
// that a line of the file <temp>/AdmDevice.refused names, "port:address register", e.g. "COM4:7 4200"; none
// without the file); any other function is the
// exception illegal function (1). A save request (holding register 27 set, the register 007's
// configuration gives C_SAVE_DATA_CMD) stores the holding registers in the ADM's non-volatile
// store, then clears the register (the command is done). Its alarm history is the lines of the
// file <temp>/AdmDevice.alarmhistory that name it ("port:address alarmIndex fieldDeviceAddress
// category time", the time in seconds since 1970-01-01 UTC; none without the file), served in the
// registers 007's configuration gives: the number of entries in input register 38, and the range
// asked for in holding registers 30 (start index) and 31 (number of entries) from input register
// 2000, 16 bytes an entry (alarm index, field device address, category, time made, the ADM's time
// now, 4 bytes 0). Its oscilloscope records its segment's signal (Oscilloscope.cs). An exception response carries the error code of the device
// (0x100) and the MODBUS exception code. Read Device Identification (43, MEI type 14) gives the
// ADM's identification objects: the basic ones (read device id code 1: 0 vendor name, 1 product
// code "HD2-DM-A", 2 software revision, "1.00" until a firmware update (Firmware.cs) gives another) and, streamed from the object asked for (code 3), the
// private ones (0x80 protocol revision "0006": incompatible 00, compatible 06; 0x81 serial
// number, 0x82 supported languages "1033"), each object id, length, ASCII bytes; another MEI type (but the history's, HistoryData.cs, the oscilloscope's, Oscilloscope.cs, the firmware block, Firmware.cs, and the report data, ReportData.cs) or code is illegal data value (3).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace AdmDevice
{
	internal static partial class ModbusDevice
	{
		private static readonly XNamespace Ns = "urn:alvatec";
		private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
		private const uint PortOnly = 64;
		private const uint ErrorInvalidHandle = 6;
		private const uint ErrorTimeout = 1460;
		private const ushort DeviceError = 0x100;
		private const uint IllegalFunction = 1, IllegalDataAddress = 2, IllegalDataValue = 3;
		private const byte ReadDeviceIdentification = 14;
		private const ushort SaveDataCommand = 27, SegmentState = 31, Segment0Enabled = 0x01;
		private const ushort AlarmHistoryStart = 30, AlarmHistoryCount = 31, AlarmHistoryCounter = 38, AlarmHistoryData = 2000;

		/// <summary>The identification objects of an ADM by object id.</summary>
		private static readonly SortedDictionary<byte, string> Identification = new SortedDictionary<byte, string>
		{
			{ 0, "Dordevel+Quadalio" }, { 1, "HD2-DM-A" }, { 2, "1.00" }, { 0x80, "0006" }, { 0x81, "00000001" }, { 0x82, "1033" }
		};

		/// <summary>The registers of the ADMs: port/address/H (holding) or I (input) -> registers.</summary>
		private static readonly Dictionary<string, ushort[]> Registers = new Dictionary<string, ushort[]>();

		/// <summary>The holding registers each ADM stored at its last save request (its non-volatile memory).</summary>
		private static readonly Dictionary<string, ushort[]> Stored = new Dictionary<string, ushort[]>();

		/// <summary>
		/// A ConnectDma/ConnectDma2 of an ADM (not PortOnly) or a DisconnectDma of one: 0 for an ADM
		/// the configuration names at that port and address, a timeout (no ADM answers) otherwise,
		/// the invalid handle error for a client not attached; null for any other call.
		/// </summary>
		public static XElement Serve(XElement call, Func<uint, bool> attached, Func<string, byte, bool> configured)
		{
			string method = call.Name.LocalName;
			XElement connectType = call.Element(Ns + "connectType"), dma = call.Element(Ns + "dma");
			if (!(method.StartsWith("ConnectDma") && connectType != null && uint.Parse(connectType.Value) != PortOnly
				|| method == "DisconnectDma" && dma != null && dma.HasElements))
				return null;
			string port = ((string)call.Element(Ns + "port").Element(Ns + "name") ?? "").Trim();
			byte address = byte.Parse((string)dma.Element(Ns + "dmaAddress") ?? "0");
			uint result = !attached(uint.Parse(call.Element(Ns + "accessHandle").Value)) ? ErrorInvalidHandle
				: configured(port, address) ? 0 : ErrorTimeout;
			return method == "ConnectDma2" ? Result(method, new XElement(Ns + "result", result)) : Result(method, result);
		}

		/// <summary>
		/// The answer of the ADM at the request's MODBUS address on the port to one doModbus request.
		/// </summary>
		public static XElement Answer(string port, XElement request)
		{
			string type = (string)request.Attribute(Xsi + "type") ?? "";
			type = type.Substring(type.IndexOf(':') + 1);
			string address = (string)request.Element(Ns + "modbusAddress") ?? "0";
			string key = port + "/" + address + "/";
			ushort start = UShort(request, type == "MBWriteSingleRegisterReq" ? "registerAddress" : "startingAddress");
			switch (type)
			{
				case "MBReadHoldingRegisterReq":
				case "MBReadInputRegisterReq":
					int quantity = UShort(request, "quantity");
					if (start + quantity > 65536)
						return Exception(request, type, IllegalDataAddress);
					if (type == "MBReadInputRegisterReq")
					{
						AlarmHistory(port, address, key);
						OsziUpdate(key);
					}
					ushort[] registers = Of(key + (type == "MBReadHoldingRegisterReq" ? "H" : "I"));
					return Response(request, type.Replace("Req", "Res"), type == "MBReadHoldingRegisterReq" ? "ReadHoldingRegisters" : "ReadInputRegisters",
						new XElement(Ns + "inData", registers.Skip(start).Take(quantity).Select(r => new XElement(Ns + "item", r))));
				case "MBWriteSingleRegisterReq":
					ushort value = UShort(request, "registerValue");
					if (Refused(port, address, start, 1))
						return Exception(request, type, IllegalDataAddress);
					Of(key + "H")[start] = value;
					Save(key);
					OsziCommand(key, start, 1);
					ResetCommandWritten(key, start, 1);
					return Response(request, "MBWriteSingleRegisterRes", "WriteSingleRegisters",
						new XElement(Ns + "startingAddress", start), new XElement(Ns + "registerValue", value));
				case "MBWriteMultipleRegisterReq":
					ushort[] values = request.Element(Ns + "registerValues").Elements().Select(e => ushort.Parse(e.Value)).ToArray();
					if (start + values.Length > 65536 || Refused(port, address, start, values.Length))
						return Exception(request, type, IllegalDataAddress);
					Array.Copy(values, 0, Of(key + "H"), start, values.Length);
					Save(key);
					OsziCommand(key, start, values.Length);
					ResetCommandWritten(key, start, values.Length);
					return Response(request, "MBWriteMultipleRegisterRes", "WriteMultipleRegisters",
						new XElement(Ns + "startingAddress", start), new XElement(Ns + "quantityRegisters", values.Length));
				case "MBReadEncapsulatedReq":
					byte[] mei = Convert.FromBase64String((string)request.Element(Ns + "meiData") ?? "");
					if ((string)request.Element(Ns + "meiType") == ReadHistoryData.ToString())
						return HistoryEntries(request, key, mei);
					if ((string)request.Element(Ns + "meiType") == ReadOsziData.ToString())
						return OsziData(request, key, mei);
					if ((string)request.Element(Ns + "meiType") == FirmwareBlock.ToString())
						return FirmwareBlockAnswer(request, key, mei);
					XElement report = ReportAnswer(request, key, byte.Parse((string)request.Element(Ns + "meiType") ?? "0"), mei);
					if (report != null)
						return report;
					if ((string)request.Element(Ns + "meiType") != ReadDeviceIdentification.ToString() || mei.Length < 2 || mei[0] != 1 && mei[0] != 3)
						return Exception(request, type, IllegalDataValue);
					// basic: objects 0-2; extended: the private objects from the one asked for
					KeyValuePair<byte, string>[] objects = Identification.Where(o => mei[0] == 1 ? o.Key < 0x80 : o.Key >= mei[1]).ToArray();
					List<byte> data = new List<byte> { mei[0], 0x83, 0, 0, (byte)objects.Length };
					foreach (KeyValuePair<byte, string> o in objects)
					{
						string text = o.Key == 2 ? Revision(key) : o.Value;
						data.AddRange(new[] { o.Key, (byte)text.Length }.Concat(System.Text.Encoding.ASCII.GetBytes(text)));
					}
					return Response(request, "MBReadEncapsulatedRes", "EncapsulatedInterfaceTransport",
						new XElement(Ns + "meiType", ReadDeviceIdentification), new XElement(Ns + "meiData", Convert.ToBase64String(data.ToArray())));
				default:
					return Exception(request, type, IllegalFunction);
			}
		}

		private static ushort[] Of(string key)
		{
			ushort[] registers;
			if (!Registers.TryGetValue(key, out registers))
			{
				Registers[key] = registers = new ushort[65536];
				if (key.EndsWith("I"))
					registers[SegmentState] = Segment0Enabled;
				else
					registers[SegmentBlock] = 1;
			}
			return registers;
		}

		/// <summary>
		/// Carries out a save request of the ADM: its holding registers are stored, and the request
		/// register is cleared.
		/// </summary>
		private static void Save(string key)
		{
			ushort[] holding = Of(key + "H");
			if (holding[SaveDataCommand] == 0)
				return;
			holding[SaveDataCommand] = 0;
			Stored[key] = (ushort[])holding.Clone();
		}

		/// <summary>
		/// Puts the ADM's alarm history into its input registers: the number of entries and the
		/// entries of the range asked for.
		/// </summary>
		private static void AlarmHistory(string port, string address, string key)
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "AdmDevice.alarmhistory");
			string[][] entries = (System.IO.File.Exists(file) ? System.IO.File.ReadAllLines(file) : new string[0])
				.Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
				.Where(fields => fields.Length == 5 && fields[0] == port + ":" + address).ToArray();
			ushort[] input = Of(key + "I"), holding = Of(key + "H");
			input[AlarmHistoryCounter] = (ushort)entries.Length;
			uint now = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
			for (int i = 0; i < holding[AlarmHistoryCount]; i++)
			{
				int index = holding[AlarmHistoryStart] + i, register = AlarmHistoryData + 8 * i;
				if (index >= entries.Length || register + 8 > 65536)
					break;
				uint time = uint.Parse(entries[index][4]);
				ushort[] entry = { ushort.Parse(entries[index][1]), (ushort)(byte.Parse(entries[index][2]) << 8 | byte.Parse(entries[index][3])),
					(ushort)(time >> 16), (ushort)time, (ushort)(now >> 16), (ushort)now, 0, 0 };
				Array.Copy(entry, 0, input, register, entry.Length);
			}
		}

		private static ushort UShort(XElement request, string name)
		{
			return ushort.Parse((string)request.Element(Ns + name) ?? "0");
		}

		private static XElement Response(XElement request, string type, string functionCode, params object[] content)
		{
			return new XElement(Ns + "item", new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XAttribute(Xsi + "type", type),
				new XElement(Ns + "functionCode", functionCode),
				new XElement(Ns + "modbusAddress", (string)request.Element(Ns + "modbusAddress") ?? "0"),
				new XElement(Ns + "reference", (string)request.Element(Ns + "reference") ?? "0"), content);
		}

		private static XElement Exception(XElement request, string type, uint exceptionCode)
		{
			return Response(request, "MBExceptionRes", "ModbusException",
				new XElement(Ns + "error", new XElement(Ns + "errorCode", DeviceError), new XElement(Ns + "exceptionCode", exceptionCode),
					new XElement(Ns + "meiType", (string)request.Element(Ns + "meiType") ?? "0")));
		}

		/// <summary>
		/// Whether an ADM is attached at the address on the port (a line of the file AdmDevice.attached).
		/// </summary>
		public static bool Attached(string port, byte address)
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "AdmDevice.attached");
			return System.IO.File.Exists(file) && System.IO.File.ReadAllLines(file).Any(line => line.Trim() == port + ":" + address);
		}

		/// <summary>
		/// Whether the ADM refuses a write of the registers from start on (a line of the file AdmDevice.refused names one).
		/// </summary>
		private static bool Refused(string port, string address, int start, int count)
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "AdmDevice.refused");
			return System.IO.File.Exists(file) && System.IO.File.ReadAllLines(file).Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
				.Any(fields => fields.Length == 2 && fields[0] == port + ":" + address && int.Parse(fields[1]) >= start && int.Parse(fields[1]) < start + count);
		}

		private static XElement Result(string method, params object[] content)
		{
			return new XElement(Ns + (method + "Response"), new XElement(Ns + (method + "Result"), content));
		}
	}
}
