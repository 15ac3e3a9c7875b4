// Stand-in for the ADM's history (part of the ADM stand-in, ModbusDevice.cs): the read history
// data request (43, MEI type 196) is answered from the ADM's own registers by the history of the
// ADM-like devices, HistoryData.c (libAdmHistory.so beside the programs; the DM-AM of the USB
// stand-in answers with it too), whose comment gives the layout; a request it does not take is
// the MODBUS exception it names.
using System;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace AdmDevice
{
	internal static partial class ModbusDevice
	{
		private const byte ReadHistoryData = 196;
		private const int HistoryDataLength = 104;

		[DllImport("AdmHistory")]
		private static extern int adm_history_entry(ushort[] inputs, ushort[] holding, string revision, byte[] mei, uint len, byte[] answer);

		private static XElement HistoryEntries(XElement request, string key, byte[] mei)
		{
			byte[] data = new byte[5 + HistoryDataLength];
			int length = adm_history_entry(Of(key + "I"), Of(key + "H"), Identification[2], mei, (uint)mei.Length, data);
			if (length < 0)
				return Exception(request, "MBReadEncapsulatedReq", (uint)-length);
			return Response(request, "MBReadEncapsulatedRes", "EncapsulatedInterfaceTransport",
				new XElement(Ns + "meiType", ReadHistoryData), new XElement(Ns + "meiData", Convert.ToBase64String(data, 0, length)));
		}
	}
}
