// Stand-in for the HD2-GT-2AD.FF.IO diagnostic gateway: the program that runs one gateway.
//
//   ZenraFenGateway.exe [-remote] <IP address> <tag> <serial number> [<index>.<subindex>=<hex bytes>]...
//
// -remote: the gateway stands in another subnet (answers no broadcasts, only its own address);
// serves until its standard input ends (or the process is ended); each FF object given is held
// from the start. What the gateway is asked and what it changes is written to standard output.
using System;
using System.Globalization;
using System.Linq;

namespace ZenraFenGateway
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			bool remote = args.Length > 0 && args[0] == "-remote";
			if (remote)
				args = args.Skip(1).ToArray();
			if (args.Length < 3)
			{
				Console.Error.WriteLine("usage: ZenraFenGateway [-remote] <IP address> <tag> <serial number> [<index>.<subindex>=<hex bytes>]...");
				return 2;
			}
			using (Gateway gateway = new Gateway(System.Net.IPAddress.Parse(args[0]), args[1], args[2]))
			{
				gateway.HearsBroadcasts = !remote;
				for (int i = 3; i < args.Length; i++)
				{
					string[] assignment = args[i].Split('=');
					string[] address = assignment[0].Split('.');
					string hex = assignment[1];
					byte[] data = new byte[hex.Length / 2];
					for (int b = 0; b < data.Length; b++)
						data[b] = byte.Parse(hex.Substring(2 * b, 2), NumberStyles.HexNumber);
					gateway.SetObject(uint.Parse(address[0]), uint.Parse(address[1]), data);
				}
				gateway.Log = Console.WriteLine;
				gateway.Start();
				Console.WriteLine("gateway " + args[1] + " (" + args[2] + ") on " + args[0]);
				while (Console.In.ReadLine() != null)
				{
				}
			}
			return 0;
		}
	}
}
