// Stand-in for the HD2-GT-2AD.FF.IO diagnostic gateway (an Ethernet gateway to an FF H1 device):
// one gateway on a given IP address (a loopback one here). Everything it answers comes from its
// state: the PFDCP configuration variables (tag, serial number, addresses ... from its command
// line) and the FF objects of the device behind it (index/subindex -> bytes).
//  - PFDCP (UDP 25062): a request with "GetConfigurationKeys" is answered with the variables it
//    holds for those keys; other variables are written into the state (a tag that does not match
//    the state's "TagRegex" is refused with an error status). Requests addressed to another MAC
//    address are not answered. Broadcasts are heard on 255.255.255.255:25062, unicasts on the
//    gateway's own address.
//  - Hessian 1.0 over TCP 25063 (IZenraFenServer): Read(index, subIndex) -> status byte + the
//    object's bytes (status 1 where it holds no such object), Write(index, subIndex, data) -> 0
//    (the object is stored), Identify() -> status byte + 32 bytes vendor + 32 bytes product type
//    (FF visible strings, blank-padded).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using LORVINOR.FT.Communication.Pfdcp;
using LORVINOR.FT.Net;
using FtIPAddress = LORVINOR.FT.Net.IPAddress;

namespace ZenraFenGateway
{
	public sealed class Gateway : IDisposable
	{
		public const int FfServerPort = 25063;

		/// <summary>PFDCP header status of a refused write.</summary>
		public const uint WriteRefused = 0x12;

		private readonly System.Net.IPAddress _address;
		private readonly MacAddress _mac;
		private readonly Dictionary<string, PfdcpVariable> _variables = new Dictionary<string, PfdcpVariable>();
		private readonly Dictionary<string, byte[]> _objects = new Dictionary<string, byte[]>();
		private readonly List<Thread> _threads = new List<Thread>();
		private readonly List<TcpClient> _clients = new List<TcpClient>();
		private UdpClient _unicast;
		private UdpClient _broadcast;
		private TcpListener _ffServer;

		/// <summary>
		/// False: the gateway stands in another subnet, where the broadcasts of this machine do not
		/// reach it (it answers unicasts only). Set before Start.
		/// </summary>
		public bool HearsBroadcasts = true;

		/// <summary>Where the gateway tells what it was asked and what changed (null: nowhere).</summary>
		public Action<string> Log;

		public Gateway(System.Net.IPAddress address, string tag, string serialNumber)
		{
			_address = address;
			byte[] ip = address.GetAddressBytes();
			_mac = new MacAddress(new byte[] { 0x00, 0x0d, 0x81, ip[1], ip[2], ip[3] });
			Set(new PfdcpVarString("Manufacturer", "Dordevel+Quadalio"));
			Set(new PfdcpVarString("ProductGroup", "GATEWAY"));
			Set(new PfdcpVarString(PfdcpKeys.ProductType, "HD2-GT-2AD.FF.IO"));
			Set(new PfdcpVarString("ProductSoftwareNr", "123-45"));
			Set(new PfdcpVarString("SoftwareRevision", "1.2.0"));
			Set(new PfdcpVarString(PfdcpKeys.Serial, serialNumber));
			Set(new PfdcpVarString("Tag", tag));
			Set(new PfdcpVarString("TagRegex", ".*"));
			Set(new PfdcpVarUnsignedInteger("GenCapabilities", (uint)PfdcpGenericCapabilities.ConfigurableTag));
			Set(new PfdcpVarUnsignedInteger("IpCapabilities", 0));
			Set(new PfdcpVarUnsignedInteger("LogCapabilities", 0));
			Set(new PfdcpVarUnsignedInteger("FwCapabilities", 0));
			Set(new PfdcpVarBoolean("GenConfigChangePending", false));
			Set(new PfdcpVarBoolean("Locate", false));
			Set(new PfdcpVarUnsignedInteger("HwIfCount", 1));
			Set(new PfdcpVarMacAddress(PfdcpKeys.Ethernet.MacAddress(0), _mac));
			Set(new PfdcpVarUnsignedInteger(PfdcpKeys.Ethernet.Capabilities(0), 0));
			Set(new PfdcpVarString(PfdcpKeys.Ethernet.Description(0), "Port 1"));
			Set(new PfdcpVarBoolean(PfdcpKeys.Ethernet.InterfaceUp(0), true));
			Set(new PfdcpVarBoolean(PfdcpKeys.Ethernet.LinkUp(0), true));
			Set(new PfdcpVarUnsignedInteger(PfdcpKeys.IP.ConfigCount(0), 1));
			Set(new PfdcpVarUnsignedInteger(PfdcpKeys.IP.ConfigCapabilities(0, 0), 0));
			Set(new PfdcpVarUnsignedInteger(PfdcpKeys.IP.AddrSource(0, 0), (uint)PfdcpIpAddressSource.Static));
			Set(new PfdcpVarIPAddress(PfdcpKeys.IP.AddrIpv4(0, 0), new FtIPAddress(ip)));
			Set(new PfdcpVarIPAddress(PfdcpKeys.IP.AddrActIpv4(0, 0), new FtIPAddress(ip)));
			Set(new PfdcpVarIPAddress(PfdcpKeys.IP.NetmaskActIpv4(0, 0), new FtIPAddress("255.0.0.0")));
			Set(new PfdcpVarIPAddress(PfdcpKeys.IP.GatewayActIpv4(0, 0), FtIPAddress.EmptyIPv4Address));
		}

		public System.Net.IPAddress Address { get { return _address; } }

		public MacAddress MacAddress { get { return _mac; } }

		/// <summary>Opens the gateway's ports and starts answering.</summary>
		public void Start()
		{
			_unicast = Bind(new IPEndPoint(_address, PfdcpClient.PfdcpPort));
			_ffServer = new TcpListener(_address, FfServerPort);
			_ffServer.Start();
			Run(() => ServePfdcp(_unicast));
			if (HearsBroadcasts)
			{
				_broadcast = Bind(new IPEndPoint(System.Net.IPAddress.Broadcast, PfdcpClient.PfdcpPort));
				Run(() => ServePfdcp(_broadcast));
			}
			Run(ServeFf);
		}

		private static UdpClient Bind(IPEndPoint endPoint)
		{
			UdpClient socket = new UdpClient();
			// several gateways on one machine hear the same broadcasts
			socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			socket.Client.Bind(endPoint);
			return socket;
		}

		private void Run(ThreadStart body)
		{
			Thread thread = new Thread(body) { IsBackground = true };
			_threads.Add(thread);
			thread.Start();
		}

		private void Tell(string text)
		{
			Action<string> log = Log;
			if (log != null)
				log(text);
		}

		#region State

		public void Set(PfdcpVariable variable)
		{
			lock (_variables)
				_variables[variable.Key] = variable;
		}

		public PfdcpVariable Get(string key)
		{
			lock (_variables)
			{
				PfdcpVariable variable;
				return _variables.TryGetValue(key, out variable) ? variable : null;
			}
		}

		public string Tag { get { return ((PfdcpVarString)Get("Tag")).Value; } }

		public bool Locating { get { return ((PfdcpVarBoolean)Get("Locate")).Value; } }

		private static string ObjectKey(uint index, uint subIndex)
		{
			return index + "." + subIndex;
		}

		public void SetObject(uint index, uint subIndex, byte[] data)
		{
			lock (_objects)
				_objects[ObjectKey(index, subIndex)] = data;
		}

		/// <summary>The FF object's bytes, null where the gateway holds no such object.</summary>
		public byte[] GetObject(uint index, uint subIndex)
		{
			lock (_objects)
			{
				byte[] data;
				return _objects.TryGetValue(ObjectKey(index, subIndex), out data) ? data : null;
			}
		}

		#endregion

		#region PFDCP

		private void ServePfdcp(UdpClient socket)
		{
			try
			{
				while (true)
				{
					IPEndPoint from = new IPEndPoint(System.Net.IPAddress.Any, 0);
					byte[] received = socket.Receive(ref from);
					PfdcpFrame reply;
					try
					{
						reply = Answer(new PfdcpFrame(received));
					}
					catch (Exception exception)
					{
						Tell("PFDCP frame not understood: " + exception.Message);
						continue;
					}
					if (reply == null)
						continue;
					MemoryStream stream = new MemoryStream();
					reply.Serialize(new PfdcpWriter(stream));
					byte[] bytes = stream.ToArray();
					_unicast.Send(bytes, bytes.Length, from);
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		/// <summary>The answer to a PFDCP request, null where the gateway does not answer it.</summary>
		public PfdcpFrame Answer(PfdcpFrame request)
		{
			if (request.Header.PacketType != (uint)PfdcpPacketType.Request)
				return null;
			PfdcpAddressMac destination = request.Header.DestinationAddress as PfdcpAddressMac;
			if (destination != null && !destination.MacAddress.Equals(_mac))
				return null;
			PfdcpFrame reply = new PfdcpFrame();
			reply.Header.PacketType = (uint)PfdcpPacketType.Response;
			reply.Header.RequestId = request.Header.RequestId;
			foreach (PfdcpVariable variable in request.Variables)
			{
				PfdcpVarGetConfigurationKeys read = variable as PfdcpVarGetConfigurationKeys;
				if (read != null)
				{
					foreach (string key in read.Keys)
					{
						PfdcpVariable value = Get(key);
						if (value != null)
							reply.Variables.Add(value);
					}
					continue;
				}
				PfdcpVarString tag = variable as PfdcpVarString;
				if (tag != null && tag.Key == "Tag" && !Regex.IsMatch(tag.Value, "^(" + ((PfdcpVarString)Get("TagRegex")).Value + ")$"))
				{
					Tell("tag refused: " + tag.Value);
					reply.Header.Status = WriteRefused;
					reply.Variables.Clear();
					return reply;
				}
				Set(variable);
				System.Reflection.PropertyInfo valueProperty = variable.GetType().GetProperty("Value");
				Tell("PFDCP " + variable.Key + " := " + (valueProperty == null ? variable : valueProperty.GetValue(variable, null)));
			}
			return reply;
		}

		#endregion

		#region Hessian FF server

		private void ServeFf()
		{
			try
			{
				while (true)
				{
					TcpClient client = _ffServer.AcceptTcpClient();
					lock (_clients)
						_clients.Add(client);
					new Thread(() => ServeConnection(client)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void ServeConnection(TcpClient client)
		{
			using (client)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					while (true)
					{
						byte[] reply = Call(stream);
						stream.Write(reply, 0, reply.Length);
					}
				}
				catch (IOException)
				{
				}
				catch (ObjectDisposedException)
				{
				}
			}
		}

		/// <summary>Reads one Hessian call from the stream and gives the reply's bytes.</summary>
		private byte[] Call(Stream stream)
		{
			if (ReadByte(stream) != 'c')
				throw new IOException("Hessian call expected");
			// The two bytes after 'c' are the Hessian 1.0 major and minor version; this stub reads
			// them without checking them.
			ReadByte(stream);
			ReadByte(stream);
			// Hessian 1.0 allows headers ('H') before the method; this stub does not take them, so
			// such a call throws an IOException, which ServeConnection catches before closing the
			// connection.
			if (ReadByte(stream) != 'm')
				throw new IOException("Hessian method expected");
			string method = Encoding.UTF8.GetString(ReadBytes(stream, ReadLength(stream)));
			List<object> args = new List<object>();
			for (int tag = ReadByte(stream); tag != 'z'; tag = ReadByte(stream))
				args.Add(ReadValue(stream, tag));

			MemoryStream reply = new MemoryStream();
			reply.WriteByte((byte)'r');
			reply.WriteByte(1);
			reply.WriteByte(0);
			if (method == "Read" && args.Count == 2)
			{
				uint index = (uint)(int)args[0], subIndex = (uint)(int)args[1];
				byte[] data = GetObject(index, subIndex);
				Tell("FF read " + index + "." + subIndex + (data == null ? ": no such object" : ""));
				WriteBytes(reply, data == null ? new byte[] { 1 } : Prefixed(0, data));
			}
			else if (method == "Write" && args.Count == 3)
			{
				uint index = (uint)(int)args[0], subIndex = (uint)(int)args[1];
				SetObject(index, subIndex, (byte[])args[2]);
				Tell("FF write " + index + "." + subIndex + " := " + BitConverter.ToString((byte[])args[2]));
				reply.WriteByte((byte)'I');
				WriteInt32(reply, 0);
			}
			else if (method == "Identify" && args.Count == 0)
			{
				// two FF visible strings of 32 characters, blank-padded
				byte[] names = Encoding.ASCII.GetBytes(new string(' ', 64));
				Encoding.UTF8.GetBytes(((PfdcpVarString)Get("Manufacturer")).Value).CopyTo(names, 0);
				Encoding.UTF8.GetBytes(((PfdcpVarString)Get(PfdcpKeys.ProductType)).Value).CopyTo(names, 32);
				Tell("FF identify");
				WriteBytes(reply, Prefixed(0, names));
			}
			else
			{
				reply.SetLength(0);
				reply.WriteByte((byte)'r');
				reply.WriteByte(1);
				reply.WriteByte(0);
				reply.WriteByte((byte)'f');
				WriteString(reply, "code");
				WriteString(reply, "NoSuchMethodException");
				WriteString(reply, "message");
				WriteString(reply, "The gateway has no method " + method + "/" + args.Count);
			}
			reply.WriteByte((byte)'z');
			return reply.ToArray();
		}

		private static byte[] Prefixed(byte status, byte[] data)
		{
			byte[] bytes = new byte[data.Length + 1];
			bytes[0] = status;
			data.CopyTo(bytes, 1);
			return bytes;
		}

		/// <summary>
		/// Hessian 1.0 also has longs, doubles, dates, strings, lists, maps and references as
		/// arguments, but this stub reads only null, booleans, 32-bit ints and binary data; any
		/// other tag throws an IOException that ends the connection without a fault reply.
		/// </summary>
		private static object ReadValue(Stream stream, int tag)
		{
			switch (tag)
			{
				case 'N':
					return null;
				case 'T':
					return true;
				case 'F':
					return false;
				case 'I':
					return ReadInt32(stream);
				case 'B':
				case 'b':
					{
						MemoryStream bytes = new MemoryStream();
						for (bool last = tag == 'B'; ; last = tag == 'B')
						{
							byte[] chunk = ReadBytes(stream, ReadLength(stream));
							bytes.Write(chunk, 0, chunk.Length);
							if (last)
								return bytes.ToArray();
							tag = ReadByte(stream);
						}
					}
				default:
					throw new IOException("Hessian argument '" + (char)tag + "' not served");
			}
		}

		private static void WriteBytes(Stream stream, byte[] data)
		{
			stream.WriteByte((byte)'B');
			stream.WriteByte((byte)(data.Length >> 8));
			stream.WriteByte((byte)data.Length);
			stream.Write(data, 0, data.Length);
		}

		private static void WriteString(Stream stream, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			stream.WriteByte((byte)'S');
			stream.WriteByte((byte)(text.Length >> 8));
			stream.WriteByte((byte)text.Length);
			stream.Write(bytes, 0, bytes.Length);
		}

		private static void WriteInt32(Stream stream, int value)
		{
			stream.WriteByte((byte)(value >> 24));
			stream.WriteByte((byte)(value >> 16));
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
		}

		private static int ReadLength(Stream stream)
		{
			return (ReadByte(stream) << 8) | ReadByte(stream);
		}

		private static int ReadInt32(Stream stream)
		{
			return (ReadByte(stream) << 24) | (ReadByte(stream) << 16) | (ReadByte(stream) << 8) | ReadByte(stream);
		}

		private static byte[] ReadBytes(Stream stream, int count)
		{
			byte[] bytes = new byte[count];
			for (int read = 0; read < count; )
			{
				int n = stream.Read(bytes, read, count - read);
				if (n <= 0)
					throw new IOException("connection closed");
				read += n;
			}
			return bytes;
		}

		private static int ReadByte(Stream stream)
		{
			int b = stream.ReadByte();
			if (b < 0)
				throw new IOException("connection closed");
			return b;
		}

		#endregion

		public void Dispose()
		{
			if (_ffServer != null)
				_ffServer.Stop();
			if (_unicast != null)
				_unicast.Close();
			if (_broadcast != null)
				_broadcast.Close();
			lock (_clients)
				foreach (TcpClient client in _clients)
					client.Close();
			foreach (Thread thread in _threads)
				thread.Join(1000);
		}
	}
}
