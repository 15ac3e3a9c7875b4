// Stand-in for the ADM's report data (part of the ADM stand-in, ModbusDevice.cs): the encapsulated
// requests (43) the ALVATEC DTM's surge protector status report sends, answered from the ADM's own
// registers (as 007's configuration numbers them: a segment's block 4096 times its number, 1-4; a
// node's 64 times its index + 1 in it; the alarm area 32768 on top) in the layouts 071's decoders
// read (DeviceMappingRes, MeasurementDataNonBaselineRes, NodeConfigDataReadRes, AlarmStatusRes):
// device mapping (MEI type 153): the index of board type, trunk alarm detected and number of
// coupler errors in the measurement data, 0, 1, 2; measurement data (149, request [4, segment,
// count, first]): those values of the segment from the first asked for, 32 bit each, board type
// from D_BOARD_TYPE (input register 21), trunk alarm from D_H1_TRUNKALARM_DETECTED (the segment's
// input register 39), the coupler errors the number of its nodes whose coupler error alarm state
// (input register of AC_NODE_COUPLER_ERROR) is set; node configuration (154, request [3, segment,
// first node, count]): each node's AC_NODE_COUPLER_ERROR (holding); alarm status (146): D_ALARM_STATUS
// (input register 19): the hardware failure (bit 7) and each segment's alarm (bit 8 + segment) and
// warning (bit 12 + segment). A segment outside 1-4 or a short request is illegal data value (3).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace AdmDevice
{
	internal static partial class ModbusDevice
	{
		private const byte AlarmStatus = 146, MeasurementData = 149, DeviceMapping = 153, NodeConfig = 154;
		private const int SegmentBlock = 4096, NodeBlock = 64, AlarmArea = 32768, Nodes = 63;
		private const ushort BoardType = 21, AlarmStatusRegister = 19, TrunkAlarmDetected = 39;

		/// <summary>The answer to a report request of the MEI type, null for another type.</summary>
		private static XElement ReportAnswer(XElement request, string key, byte meiType, byte[] mei)
		{
			ushort[] input = Of(key + "I"), holding = Of(key + "H");
			List<byte> data = new List<byte>();
			switch (meiType)
			{
				case DeviceMapping:
					data.AddRange(new byte[] { 0, 1, 2 });
					break;
				case MeasurementData:
				case NodeConfig:
					if (mei.Length < 4 || mei[1] < 1 || mei[1] > 4)
						return Exception(request, "MBReadEncapsulatedReq", IllegalDataValue);
					int block = SegmentBlock * mei[1];
					if (meiType == NodeConfig)
					{
						int count = Math.Max(0, Math.Min(mei[3], Nodes - mei[2]));
						data.AddRange(new byte[] { 3, mei[1], mei[2], (byte)count });
						for (int node = mei[2]; node < mei[2] + count; node++)
							data.AddRange(Word(holding[AlarmArea + block + NodeBlock * (node + 1)]));
						break;
					}
					int[] values = { input[BoardType], input[block + TrunkAlarmDetected],
						Enumerable.Range(0, Nodes).Count(node => input[AlarmArea + block + NodeBlock * (node + 1)] != 0) };
					int[] part = values.Skip(mei[3]).Take(mei[2]).ToArray();
					data.AddRange(new byte[] { 4, mei[1], (byte)part.Length, mei[3] });
					foreach (int value in part)
						data.AddRange(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
					break;
				case AlarmStatus:
					ushort status = input[AlarmStatusRegister];
					data.AddRange(new byte[] { 2, (byte)((status >> 7) & 1), 4 });
					for (int segment = 0; segment < 4; segment++)
						data.Add((byte)((status >> (8 + segment)) & 1 | ((status >> (12 + segment)) & 1) << 1));
					break;
				default:
					return null;
			}
			return Response(request, "MBReadEncapsulatedRes", "EncapsulatedInterfaceTransport",
				new XElement(Ns + "meiType", meiType), new XElement(Ns + "meiData", Convert.ToBase64String(data.ToArray())));
		}

		private static byte[] Word(ushort value)
		{
			return new[] { (byte)(value >> 8), (byte)value };
		}
	}
}
