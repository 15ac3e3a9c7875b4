// Stand-in for the ADM's history (part of the ADM stand-in, ModbusDevice.cs): the history entries
// an ADM keeps, answered to the read history data request (43, MEI type 196, a number chosen here:
// the device's is not in the repository). The ADM has the entries 0 to its last history index
// (input register 25, D_LAST_HISTORY_INDEX); each entry is made from the ADM's own state as it is
// now, in the layout of history revision 4 (big-endian): the system record (index, reboot flag of
// entry 0, revision, software revision, actual time from input registers 16/17, supply voltages
// from input registers 0 and 1, last time sync from 28/29, temperature from 33), the segment record
// (H1 enable from the segment's holding register 8, module type A 1, voltage and current from its
// input registers 0 and 17) and the node records (none live: all 0, no node). The request (5 bytes: index high, low,
// segment (0 the system, 1-4 a segment), node (from 1), count) is echoed before 104 data bytes (8
// node records of 13, the largest answer): the records asked for, then 0; an entry past the last
// index is illegal data address (2).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace AdmDevice
{
	internal static partial class ModbusDevice
	{
		private const byte ReadHistoryData = 196;
		private const int HistoryDataLength = 104;
		// the module type the ADM's segments have (module A; none as B)
		private const byte SegmentModuleType = 1;

		private static XElement HistoryEntries(XElement request, string key, byte[] mei)
		{
			ushort[] input = Of(key + "I"), holding = Of(key + "H");
			if (mei.Length < 5 || mei[2] > 4)
				return Exception(request, "MBReadEncapsulatedReq", IllegalDataValue);
			ushort index = (ushort)(mei[0] << 8 | mei[1]);
			if (index > input[25])
				return Exception(request, "MBReadEncapsulatedReq", IllegalDataAddress);
			List<byte> data = new List<byte>(mei.Take(5));
			if (mei[2] == 0)
			{
				data.AddRange(Word(index));
				data.Add((byte)(index == 0 ? 1 : 0));
				data.Add(4);
				data.AddRange(System.Text.Encoding.ASCII.GetBytes(Identification[2].PadRight(16, '\0')));
				data.AddRange(Word(input[16]).Concat(Word(input[17])));
				data.AddRange(new byte[5]);
				data.AddRange(Word(input[0]).Concat(Word(input[1])));
				data.AddRange(Word(input[28]).Concat(Word(input[29])));
				data.AddRange(Word(input[33]));
			}
			else if (mei[3] == 0)
			{
				int segment = 4096 * mei[2];
				data.Add((byte)(holding[segment + 8] != 0 ? 1 : 0));
				data.AddRange(new byte[] { SegmentModuleType, 0, 0, 0 });
				data.AddRange(Word(input[segment]).Concat(Word(input[segment + 17])));
			}
			data.AddRange(new byte[5 + HistoryDataLength - data.Count]);
			return Response(request, "MBReadEncapsulatedRes", "EncapsulatedInterfaceTransport",
				new XElement(Ns + "meiType", ReadHistoryData), new XElement(Ns + "meiData", Convert.ToBase64String(data.ToArray())));
		}

		private static byte[] Word(ushort value)
		{
			return new[] { (byte)(value >> 8), (byte)value };
		}
	}
}
