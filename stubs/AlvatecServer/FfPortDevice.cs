// Stand-in for the FF device on a port of the ALVATEC server (a diagnostic gateway's port): the
// server's ConnectDma/ConnectDma2 with the connect type PortOnly (64) connects the port, DisconnectDma
// without a DMA disconnects it (any other connect or disconnect is not the port device's), and HessianCalls hands the port's device the FMS services of the comm server:
// Read(index, subIndex) answers the status byte (0) and the object's bytes, Write(index, subIndex, data)
// keeps the bytes and answers the status 0. The device holds in memory what was written to it; an
// object it does not have is not readable (status E_FB_DATA_NO_READ, -125). A port's device starts
// with the objects of its resource block (from index 1000) and IO transducer block (from 1200) at
// the indexes and sizes the AlvatecPort DTM's device communication gives them, zero-filled, both
// blocks' MODE_BLK (1005, 1205: target, actual, permitted, normal) Auto, Auto, Auto|OOS, Auto, and
// its identification: ST_REV 1, MANUFAC_ID 0x502B46 (1010), DEV_TYPE 5 (1011), DEV_REV 1 (1012),
// WRITE_LOCK 2 = locked (1034), SERIAL_NUMBER "FF-PORT-1" (1070), ADM_MODE 2 = FF mode (1071), and
// the IO board a diagnostic gateway's port carries: IO_BOARD_INFO (1255) board type 2 = FF420, software revision "1.00".
// While WRITE_LOCK is 2 the device refuses a write of any other object (status E_FB_WRITE_LOCK, 4).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace AlvatecServer
{
	internal static class FfPortDevice
	{
		private static readonly XNamespace Ns = "urn:alvatec";
		private const uint PortOnly = 64;
		private const uint ErrorInvalidHandle = 6;
		private const uint ErrorPortOpenFailed = 0x20000009;
		private const uint IntType = 5, ByteArrayType = 8;
		private const byte DataNoRead = unchecked((byte)-125);
		private const int WriteLocked = 4;
		private const string WriteLock = "/1034/0";

		/// <summary>The objects of a port's device: index and size.</summary>
		private const string Directory = "1000:32 1001:2 1002:32 1003:2 1004:1 1005:4 1006:2 1007:1 1010:4 1011:2 1012:1 1013:1 1016:1 1017:2 1018:2 1026:4 1027:4 1028:1 1029:1 1030:1 1032:1 1033:4 1034:1 1037:8 1038:2 1039:1 1041:2 1043:4 1044:4 1045:4 1046:4 1047:4 1048:4 1049:4 1050:4 1051:4 1052:4 1053:4 1054:4 1059:1 1060:1 1061:1 1062:1 1063:9 1064:2 1070:32 1071:1 1072:32 1073:16 1074:8 1075:8 1076:8 1077:8 1078:8 1079:8 1080:8 1081:8 1082:8 1083:8 1084:8 1085:8 1200:32 1201:2 1202:32 1203:2 1204:1 1205:4 1206:2 1207:1 1208:4 1209:4 1210:4 1211:4 1212:5 1213:5 1214:5 1215:5 1216:5 1217:5 1218:2 1219:2 1220:2 1221:2 1222:2 1223:2 1224:2 1225:2 1226:2 1227:2 1228:2 1229:2 1230:2 1231:2 1232:2 1233:2 1234:37 1235:37 1236:17 1237:17 1238:17 1239:17 1240:39 1241:39 1242:22 1243:20 1244:2 1245:17 1246:17 1247:1 1248:4 1249:10 1250:10 1251:10 1252:10 1253:4 1254:4 1255:17";

		/// <summary>The objects a port's device starts with: index/subindex and bytes.</summary>
		private static readonly Dictionary<string, byte[]> Initial = Directory.Split(' ').Select(o => o.Split(':'))
			.ToDictionary(o => "/" + o[0] + "/0", o => new byte[int.Parse(o[1])]);

		static FfPortDevice()
		{
			Initial["/1001/0"] = new byte[] { 0, 1 };
			Initial["/1201/0"] = new byte[] { 0, 1 };
			Initial["/1005/0"] = new byte[] { 8, 8, 0x88, 8 };
			Initial["/1205/0"] = new byte[] { 8, 8, 0x88, 8 };
			Initial["/1010/0"] = new byte[] { 0, 0x50, 0x2B, 0x46 };
			Initial["/1011/0"] = new byte[] { 0, 5 };
			Initial["/1012/0"] = new byte[] { 1 };
			Initial[WriteLock] = new byte[] { 2 };
			Initial["/1070/0"] = System.Text.Encoding.ASCII.GetBytes("FF-PORT-1".PadRight(32));
			Initial["/1071/0"] = new byte[] { 2 };
			Initial["/1255/0"] = new byte[] { 2 }.Concat(System.Text.Encoding.ASCII.GetBytes("1.00".PadRight(16))).ToArray();
		}

		private static readonly HashSet<string> ConnectedPorts = new HashSet<string>();
		private static readonly Dictionary<string, byte[]> Objects = new Dictionary<string, byte[]>();

		/// <summary>
		/// The answer to a call of the port's device; null for any other call.
		/// </summary>
		public static XElement Serve(XElement call, Func<uint, bool> attached)
		{
			string method = call.Name.LocalName;
			XElement connectType = call.Element(Ns + "connectType"), dma = call.Element(Ns + "dma");
			if (method.StartsWith("ConnectDma") ? connectType == null || uint.Parse(connectType.Value) != PortOnly
				: method == "DisconnectDma" ? dma != null && dma.HasElements : method != "HessianCalls")
				return null;
			XElement portElement = call.Element(Ns + "port");
			string port = portElement == null ? "" : ((string)portElement.Element(Ns + "name") ?? "").Trim();
			uint result = attached(uint.Parse(call.Element(Ns + "accessHandle").Value)) ? 0 : ErrorInvalidHandle;
			switch (method)
			{
				case "ConnectDma":
				case "ConnectDma2":
					if (result == 0 && ConnectedPorts.Add(port))
						foreach (KeyValuePair<string, byte[]> o in Initial)
							if (!Objects.ContainsKey(port + o.Key))
								Objects[port + o.Key] = o.Value;
					return method == "ConnectDma" ? Result(method, result) : Result(method, new XElement(Ns + "result", result));
				case "DisconnectDma":
					if (result == 0 && !ConnectedPorts.Remove(port))
						result = ErrorPortOpenFailed;
					return Result(method, result);
				default:
					if (result == 0 && !ConnectedPorts.Contains(port))
						result = ErrorPortOpenFailed;
					XElement calls = call.Element(Ns + "calls");
					return Result(method, new XElement(Ns + "result", result), new XElement(Ns + "callResults", result != 0 || calls == null ? null
						: calls.Elements().Select(c => Call(port, (string)c.Element(Ns + "functionName"),
							c.Element(Ns + "parameters").Elements().Select(p => Convert.FromBase64String((string)p.Element(Ns + "data") ?? "")).ToArray()))));
			}
		}

		/// <summary>
		/// One FMS service of the port's device: the call result and the response object.
		/// </summary>
		private static XElement Call(string port, string function, byte[][] parameters)
		{
			string key = port + "/" + BigEndian(parameters[0]) + "/" + BigEndian(parameters[1]);
			byte[] data;
			if (function == "Read")
				return Item(ByteArrayType, Objects.TryGetValue(key, out data) ? new byte[] { 0 }.Concat(data).ToArray() : new byte[] { DataNoRead });
			if (function == "Write")
			{
				if (key != port + WriteLock && Objects.TryGetValue(port + WriteLock, out data) && data[0] == 2)
					return Item(IntType, BitConverter.GetBytes(WriteLocked).Reverse().ToArray());
				Objects[key] = parameters[2];
				return Item(IntType, new byte[4]);
			}
			return new XElement(Ns + "item", new XElement(Ns + "result", ErrorPortOpenFailed));
		}

		private static uint BigEndian(byte[] bytes)
		{
			return bytes.Aggregate(0u, (value, b) => (value << 8) | b);
		}

		private static XElement Item(uint dataType, byte[] data)
		{
			return new XElement(Ns + "item", new XElement(Ns + "result", 0), new XElement(Ns + "responseObject",
				new XElement(Ns + "dataType", dataType), new XElement(Ns + "data", Convert.ToBase64String(data))));
		}

		private static XElement Result(string method, params object[] content)
		{
			return new XElement(Ns + (method + "Response"), new XElement(Ns + (method + "Result"), content));
		}
	}
}
