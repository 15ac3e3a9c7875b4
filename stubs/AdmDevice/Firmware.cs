// Stand-in for the ADM's bootloader (part of the ADM stand-in, ModbusDevice.cs), as the USB
// stand-in's devices have one (stubs/SiUSBXp/SiUSBXp.c): a write of 2 to its system holding
// register 26 (007's C_RESET_CMD) puts the ADM into its bootloader, which takes firmware blocks
// (43, MEI type 133: block number high byte first, length, bytes); outside it a block is the
// exception illegal data value (3). The version the image's header names (bytes 32-51 of block 0,
// zero-terminated) is kept; the closing block 0xFFFF starts the new firmware, which then reports
// that version as its software revision (identification object 2), 0xFFFE starts the old one.
// The answer is a block (length byte 3): the boot type word 0 and result byte 0 (accepted).
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace AdmDevice
{
	internal static partial class ModbusDevice
	{
		private const byte FirmwareBlock = 133;
		private const ushort ResetCommand = 26, ResetToBootloader = 2;
		private const int VersionAt = 32, VersionLength = 20;

		/// <summary>The ADMs in their bootloader, with the version of the firmware being written (lock Booting).</summary>
		private static readonly Dictionary<string, string> Booting = new Dictionary<string, string>();

		/// <summary>The software revision of each ADM whose firmware was updated (lock Booting).</summary>
		private static readonly Dictionary<string, string> Revisions = new Dictionary<string, string>();

		private static void ResetCommandWritten(string key, int start, int count)
		{
			lock (Booting)
				if (start <= ResetCommand && ResetCommand < start + count && Of(key + "H")[ResetCommand] == ResetToBootloader && !Booting.ContainsKey(key))
					Booting[key] = null;
		}

		private static string Revision(string key)
		{
			string revision;
			lock (Booting)
				return Revisions.TryGetValue(key, out revision) ? revision : Identification[2];
		}

		private static XElement FirmwareBlockAnswer(XElement request, string key, byte[] mei)
		{
			lock (Booting)
			{
				if (!Booting.ContainsKey(key) || mei.Length < 3 || mei.Length < 3 + mei[2])
					return Exception(request, "MBReadEncapsulatedReq", IllegalDataValue);
				int block = mei[0] << 8 | mei[1];
				if (block == 0 && mei[2] >= VersionAt + VersionLength)
					Booting[key] = System.Text.Encoding.ASCII.GetString(mei, 3 + VersionAt, VersionLength).Split('\0')[0];
				if (block == 0xFFFF || block == 0xFFFE)
				{
					if (block == 0xFFFF && !string.IsNullOrEmpty(Booting[key]))
						Revisions[key] = Booting[key];
					Booting.Remove(key);
				}
			}
			return Response(request, "MBReadEncapsulatedRes", "EncapsulatedInterfaceTransport",
				new XElement(Ns + "meiType", FirmwareBlock), new XElement(Ns + "meiData", Convert.ToBase64String(new byte[] { 3, 0, 0, 0 })));
		}
	}
}
