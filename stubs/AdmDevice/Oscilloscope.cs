// Stand-in for the ADM's oscilloscope (part of the ADM stand-in, ModbusDevice.cs): the MODBUS
// framing of the oscilloscope of the ADM-like devices, stubs/SiUSBXp/Oscilloscope.c
// (libAdmOscilloscope.so beside the programs; the DM-AM of the USB stand-in records with it too),
// whose comment gives the registers, the bus, the triggers and the recorded bytes: a write of the
// ADM's holding registers arms or stops its recording, a read of its input registers puts the
// recording's state and results into them, and the read oscilloscope data request (43, MEI type
// 199) is answered with a block of the recorded bytes or the MODBUS exception the C file names.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace AdmDevice
{
	internal static partial class ModbusDevice
	{
		private const byte ReadOsziData = 199;

		[DllImport("AdmOscilloscope")]
		private static extern IntPtr oszi_new();

		[DllImport("AdmOscilloscope")]
		private static extern void oszi_command(IntPtr recording, ushort[] holding, ushort[] input, uint start, uint count);

		[DllImport("AdmOscilloscope")]
		private static extern void oszi_update(IntPtr recording, ushort[] input);

		[DllImport("AdmOscilloscope")]
		private static extern int oszi_data(IntPtr recording, byte[] mei, uint len, byte[] answer);

		private static readonly Dictionary<string, IntPtr> OsziRecordings = new Dictionary<string, IntPtr>();

		/// <summary>The recording of the ADM, made at its first use (lock OsziRecordings).</summary>
		private static IntPtr OsziRecording(string key)
		{
			IntPtr r;
			if (!OsziRecordings.TryGetValue(key, out r))
				OsziRecordings[key] = r = oszi_new();
			return r;
		}

		private static void OsziCommand(string key, int start, int count)
		{
			lock (OsziRecordings)
				oszi_command(OsziRecording(key), Of(key + "H"), Of(key + "I"), (uint)start, (uint)count);
		}

		private static void OsziUpdate(string key)
		{
			lock (OsziRecordings)
				oszi_update(OsziRecording(key), Of(key + "I"));
		}

		private static XElement OsziData(XElement request, string key, byte[] mei)
		{
			byte[] data = new byte[3 + 255];
			int length;
			lock (OsziRecordings)
				length = oszi_data(OsziRecording(key), mei, (uint)mei.Length, data);
			if (length < 0)
				return Exception(request, "MBReadEncapsulatedReq", (uint)-length);
			return Response(request, "MBReadEncapsulatedRes", "EncapsulatedInterfaceTransport",
				new XElement(Ns + "meiType", ReadOsziData), new XElement(Ns + "meiData", Convert.ToBase64String(data, 0, length)));
		}
	}
}
