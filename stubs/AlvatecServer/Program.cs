// Stand-in for the ALVATEC server, the Windows service (ALVATECService.exe) that commands the
// diagnostic devices. It serves the web-service calls of the ALVATEC control center (GetStatus,
// AttachClient, SetConfiguration, DetachClient) and those the ALVATEC comm server makes to go
// online and read the server (GetRevision: protocol revision 2.7, RefreshClient,
// GetMaxRequestTimeout2, GetConfiguration; SOAP 1.1, namespace "urn:alvatec"), and the reads of
// the DTM's helper functions: GetPorts (the ports of the configuration it keeps),
// GetAlarmsAndWarnings, FindNeighbours, LocateDiagGateways, ScanPort2, doModbus. No devices are attached to
// it but the ADMs of its configuration that stubs/AdmDevice attaches (ConnectDma and doModbus reach
// their registers): each ADM is reported not available (GetAlarmsAndWarnings); a scan of a port
// (ScanPort2) finds the attached ones in the address range asked for. Its diagnostic gateways are the ports of its configuration named by an IPv4
// address (the port's tag is the gateway's): FindNeighbours lists each in the subnet asked for that
// shares its first three numbers, the others in the local subnet; LocateDiagGateways answers 0 for
// each of them (and prints "Locate <address> := True|False"), host-not-found for any other address.
// It serves on 127.0.0.1 at the port of the settings key (HKLM\Software\Dordevel+Quadalio\ALVATEC\Settings,
// value Port, 25061 if absent). It keeps the configuration it is sent, in the file
// <temp>/ALVATECService.config.xml (in the config.xml layout). While it serves, the settings
// value usedComPorts holds the port names of that configuration (';'-separated), which the
// control center lists; a stop request (SIGTERM, as the service manager stand-in sends it)
// removes the value and ends the server.
//   ALVATECService.exe            serve until ended
//   ALVATECService.exe -install   register as the service ALVATECService (its ImagePath) and
//                                 create the settings key, as the product's setup does
//   ALVATECService.exe -i -opconly   register the OPC servers (data access, alarms and events)
//                                 the COM way, run by the service ALVATECService: the keys
//                                 HKCR\AppID\{<AppID>} with the value LocalService; exit at once
//   ALVATECService.exe -d -opconly   unregister them (delete those keys); exit at once
// Exit code 2: the port is in use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using System.Threading;
using Microsoft.Win32;
using Mono.Unix;
using Mono.Unix.Native;

namespace AlvatecServer
{
	public static class Program
	{
		private const string SettingsKey = @"Software\Dordevel+Quadalio\ALVATEC\Settings";
		private const string ServiceKey = @"System\CurrentControlSet\Services\ALVATECService";
		private const string UsedComPortsValue = "usedComPorts";
		private const int DefaultPort = 25061;
		private const string ServiceName = "ALVATECService";

		// AppIDs of the OPC data access and the OPC alarms and events server (as the OPC wizard
		// names them).
		private static readonly string[] OpcAppIds =
		{
			"7B414A20-EF6E-44F7-8F0E-ECC9D7DD4A95",
			"74DFD088-2A41-47BB-99E0-D665AAD1E581"
		};
		private const int ExitPortBusy = 2;

		private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
		private static readonly XNamespace Ns = "urn:alvatec";

		// Exception codes the server answers with (see AlleLix.AlvatecExceptionCode).
		private const uint Success = 0;
		private const uint ErrorInvalidHandle = 6;
		// Alarm status bit of an ADM the server does not reach.
		private const uint AdmNotAvailable = 0x10000;
		private const uint ErrorConfigurationFault = 0x20000006;
		private const uint ErrorHostNotFound = 11001;
		private const uint ErrorTimeout = 1460;
		private const uint ErrorPortIsNotConfigured = 0x20000002;
		private const uint ErrorInvalidAccessHandle = 0x20000103;
		// Error codes of a MODBUS exception response: the device, the port, the server.
		private const ushort DeviceError = 0x100;
		private const ushort PortError = 0x101;
		private const ushort ServerError = 0x102;

		// The protocol revision served (2.7: clients attach, request timeouts by port) and the
		// request timeout of each port in milliseconds (the stand-in answers at once).
		private const ushort ProtocolRevision = 2;
		private const ushort ProtocolSubRevision = 7;
		private const uint RequestTimeout = 2500;

		/// <summary>
		/// Attached clients and the time each one is released unless it calls again.
		/// </summary>
		private static readonly Dictionary<uint, DateTime> Clients = new Dictionary<uint, DateTime>();
		private static readonly Dictionary<uint, TimeSpan> ClientTimeouts = new Dictionary<uint, TimeSpan>();
		private static uint _lastClientId;

		public static int Main(string[] args)
		{
			if (args.Length > 0 && args[0].ToLowerInvariant() == "-install")
			{
				Install();
				return 0;
			}
			if (args.Length == 2 && args[1] == "-opconly" && (args[0] == "-i" || args[0] == "-d"))
			{
				RegisterOpc(args[0] == "-i");
				return 0;
			}

			int port = ReadPort();
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Prefixes.Add("http://localhost:" + port + "/");
			try
			{
				listener.Start();
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("ALVATECService: port " + port + " is in use: " + ex.Message);
				return ExitPortBusy;
			}
			Console.WriteLine("ALVATECService: serving on 127.0.0.1:" + port);
			PublishUsedComPorts();
			new Thread(StopOnRequest) { IsBackground = true }.Start();
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Serve(context);
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine("ALVATECService: " + ex.Message);
				}
			}
		}

		private static void Install()
		{
			string exePath = Assembly.GetEntryAssembly().Location;
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceKey))
			{
				key.SetValue("ImagePath", "\"" + exePath + "\"");
				key.SetValue("Start", 3);
			}
			Registry.LocalMachine.CreateSubKey(SettingsKey).Close();
			Console.WriteLine("ALVATECService installed: " + exePath);
		}

		private static void RegisterOpc(bool register)
		{
			foreach (string appId in OpcAppIds)
			{
				string appIdKey = @"AppID\{" + appId + "}";
				if (register)
				{
					using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(appIdKey))
					{
						key.SetValue("LocalService", ServiceName);
					}
				}
				else
				{
					Registry.ClassesRoot.DeleteSubKeyTree(appIdKey, false);
				}
			}
			Console.WriteLine("ALVATECService: OPC servers " + (register ? "registered" : "unregistered"));
		}

		private static int ReadPort()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SettingsKey))
			{
				return key != null ? Convert.ToInt32(key.GetValue("Port", DefaultPort)) : DefaultPort;
			}
		}

		private static string ConfigurationFile
		{
			get { return Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"); }
		}

		private static void Serve(HttpListenerContext context)
		{
			XElement call;
			using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
			{
				call = XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body").Elements().First();
			}
			ReleaseExpiredClients();

			XElement result;
			switch (call.Name.LocalName)
			{
				case "GetStatus":
					result = Result("GetStatus", "OK");
					break;
				case "AttachClient":
					result = Result("AttachClient", AttachClient(UInt32Of(call, "timeout")));
					break;
				case "SetConfiguration":
					result = Result("SetConfiguration", SetConfiguration(UInt32Of(call, "clientId"), call.Element(Ns + "config")));
					break;
				case "GetRevision":
					result = new XElement(Ns + "GetRevisionResponse", new XElement(Ns + "GetRevisionResult",
						new XElement(Ns + "protocolRevision", ProtocolRevision),
						new XElement(Ns + "protocolSubRevision", ProtocolSubRevision),
						new XElement(Ns + "swRevision", typeof(Program).Assembly.GetName().Version),
						new XElement(Ns + "name", ServiceName)));
					break;
				case "RefreshClient":
					result = Result("RefreshClient", RefreshClient(UInt32Of(call, "clientId")));
					break;
				case "GetMaxRequestTimeout2":
					XElement ports = call.Element(Ns + "data").Element(Ns + "ports");
					result = new XElement(Ns + "GetMaxRequestTimeout2Response", new XElement(Ns + "GetMaxRequestTimeout2Result",
						new XElement(Ns + "Values", ports.Elements().Select(p => new XElement(Ns + "item", RequestTimeout)))));
					break;
				case "GetConfiguration":
					result = new XElement(Ns + "GetConfigurationResponse", StoredConfiguration());
					break;
				case "GetPorts":
					result = new XElement(Ns + "GetPortsResponse", new XElement(Ns + "GetPortsResult", ConfiguredPorts()
						.Select(p => new XElement(Ns + "item", new XElement(Ns + "name", p.Key), new XElement(Ns + "tag", p.Value)))));
					break;
				case "GetAlarmsAndWarnings":
					result = new XElement(Ns + "GetAlarmsAndWarningsResponse", new XElement(Ns + "GetAlarmsAndWarningsResult", ConfiguredAdmAlarms()));
					break;
				case "FindNeighbours":
					result = new XElement(Ns + "FindNeighboursResponse", new XElement(Ns + "FindNeighboursResult",
						new XElement(Ns + "result", Success),
						new XElement(Ns + "subnets", new[] { Subnet("127.0.0.1", true, ItemsOf(call, "remoteSubnets")) }
							.Concat(ItemsOf(call, "remoteSubnets").Select(subnet => Subnet(subnet, false, null))))));
					break;
				case "LocateDiagGateways":
					result = new XElement(Ns + "LocateDiagGatewaysResponse", new XElement(Ns + "LocateDiagGatewaysResult",
						ItemsOf(call, "diagGateways").Select(gateway => new XElement(Ns + "item", Locate(gateway.Trim(), (string)call.Element(Ns + "enable"))))));
					break;
				case "ScanPort2":
					// one result a port scanned: the ADMs attached at its addresses (stubs/AdmDevice)
					XElement settings = call.Element(Ns + "settings");
					result = new XElement(Ns + "ScanPort2Response", new XElement(Ns + "ScanPort2Result",
						(settings == null ? Enumerable.Empty<XElement>() : settings.Elements()).Select(setting =>
							new XElement(Ns + "item", new XElement(Ns + "result", Success), new XElement(Ns + "dmaConfig",
								ScannedAdms(((string)setting.Element(Ns + "portHandle").Element(Ns + "name") ?? "").Trim(),
									UInt32Of(setting, "startAddress"), UInt32Of(setting, "endAddress")))))));
					break;
				case "doModbus":
					result = new XElement(Ns + "doModbusResponse", new XElement(Ns + "doModbusResult",
						DoModbus(UInt32Of(call, "accessHandle"), (string)call.Element(Ns + "port").Element(Ns + "name"), call.Element(Ns + "requests"))));
					break;
				case "DetachClient":
					Clients.Remove(UInt32Of(call, "clientId"));
					result = new XElement(Ns + "DetachClientResponse");
					break;
				default:
					result = FfPortDevice.Serve(call, Clients.ContainsKey) ?? AdmDevice.ModbusDevice.Serve(call, Clients.ContainsKey, AdmConfigured);
					if (result != null)
						break;
					Reply(context, 500, new XElement(Soap + "Fault",
						new XElement("faultcode", "soap:Client"),
						new XElement("faultstring", "Unknown method " + call.Name.LocalName)));
					return;
			}
			Reply(context, 200, result);
		}

		private static uint AttachClient(uint timeout)
		{
			uint clientId = ++_lastClientId;
			ClientTimeouts[clientId] = TimeSpan.FromMilliseconds(timeout);
			Clients[clientId] = DateTime.Now.AddMilliseconds(timeout);
			return clientId;
		}

		/// <summary>
		/// Keeps the configuration if the client is attached and the configuration names the
		/// ALVATEC; the configuration is stored in the config.xml layout (root "config", no
		/// namespace).
		/// </summary>
		private static uint SetConfiguration(uint clientId, XElement config)
		{
			if (!Clients.ContainsKey(clientId))
			{
				return ErrorInvalidHandle;
			}
			if (config == null || config.Element(Ns + "tagALVATEC") == null)
			{
				return ErrorConfigurationFault;
			}
			XElement stored = new XElement(config);
			foreach (XElement element in stored.DescendantsAndSelf())
			{
				element.Name = element.Name.LocalName;
				element.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
			}
			stored.Name = "config";
			stored.Save(ConfigurationFile);
			PublishUsedComPorts();
			return Success;
		}

		/// <summary>
		/// Keeps an attached client attached for the timeout it attached with: 0, or the invalid
		/// handle error for a client not attached (any more).
		/// </summary>
		private static uint RefreshClient(uint clientId)
		{
			if (!Clients.ContainsKey(clientId))
			{
				return ErrorInvalidHandle;
			}
			Clients[clientId] = DateTime.Now.Add(ClientTimeouts[clientId]);
			return Success;
		}

		/// <summary>
		/// The configuration kept (SetConfiguration), as the result of GetConfiguration; none kept
		/// yet: a configuration without a name and without ports.
		/// </summary>
		private static XElement StoredConfiguration()
		{
			XElement result = new XElement(Ns + "GetConfigurationResult");
			if (!File.Exists(ConfigurationFile))
			{
				result.Add(new XElement(Ns + "tagALVATEC", ""), new XElement(Ns + "nConfigRevision", 0));
				return result;
			}
			XElement stored = XElement.Load(ConfigurationFile);
			foreach (XElement element in stored.DescendantsAndSelf())
			{
				element.Name = Ns + element.Name.LocalName;
			}
			result.Add(stored.Elements());
			return result;
		}

		/// <summary>
		/// The alarms of the ADMs the configuration kept names: none of them is attached, so each
		/// is "not available" (status bit 16), with its port and DMA handle as configured (tags
		/// empty where the configuration has none) and no alarm times known.
		/// </summary>
		private static IEnumerable<XElement> ConfiguredAdmAlarms()
		{
			if (!File.Exists(ConfigurationFile))
			{
				return new XElement[0];
			}
			string[] tags = { "tag", "tagSeg1", "tagSeg2", "tagSeg3", "tagSeg4" };
			return XElement.Load(ConfigurationFile).Descendants("item")
				.Where(item => item.Element("portHandle") != null && item.Element("dmaHandle") != null)
				.Select(item => new XElement(Ns + "item",
					new XElement(Ns + "portHandle", new XElement(Ns + "name", ((string)item.Element("portHandle").Element("name") ?? "").Trim()),
						new XElement(Ns + "tag", (string)item.Element("portHandle").Element("tag") ?? "")),
					new XElement(Ns + "dmaHandle", new XElement(Ns + "dmaAddress", (string)item.Element("dmaHandle").Element("dmaAddress") ?? "0"),
						tags.Select(tag => new XElement(Ns + tag, (string)item.Element("dmaHandle").Element(tag) ?? ""))),
					new XElement(Ns + "status", AdmNotAvailable)));
		}

		/// <summary>
		/// The answers of the MODBUS requests to the devices on a port, one a request: the ADM the
		/// configuration names at the request's address answers (stubs/AdmDevice), a request to
		/// another address of a port of the configuration times out at its device (device
		/// error, system timeout), one to another port finds it not configured (port error); a
		/// client not attached gets the invalid access handle error (server error).
		/// </summary>
		private static IEnumerable<XElement> DoModbus(uint accessHandle, string port, XElement requests)
		{
			XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
			ushort errorCode = DeviceError;
			uint exceptionCode = ErrorTimeout;
			if (!Clients.ContainsKey(accessHandle))
			{
				errorCode = ServerError;
				exceptionCode = ErrorInvalidAccessHandle;
			}
			else if (!ConfiguredPorts().Any(p => p.Key == (port ?? "").Trim()))
			{
				errorCode = PortError;
				exceptionCode = ErrorPortIsNotConfigured;
			}
			return (requests == null ? Enumerable.Empty<XElement>() : requests.Elements()).Select(request =>
				errorCode == DeviceError && AdmConfigured(port.Trim(), byte.Parse((string)request.Element(Ns + "modbusAddress") ?? "0"))
				? AdmDevice.ModbusDevice.Answer(port.Trim(), request) : new XElement(Ns + "item",
				new XAttribute(XNamespace.Xmlns + "xsi", xsi), new XAttribute(xsi + "type", "MBExceptionRes"),
				new XElement(Ns + "functionCode", "ModbusException"),
				new XElement(Ns + "modbusAddress", (string)request.Element(Ns + "modbusAddress") ?? "0"),
				new XElement(Ns + "reference", (string)request.Element(Ns + "reference") ?? "0"),
				new XElement(Ns + "error", new XElement(Ns + "errorCode", errorCode), new XElement(Ns + "exceptionCode", exceptionCode),
					new XElement(Ns + "meiType", (string)request.Element(Ns + "meiType") ?? "0"))));
		}

		/// <summary>
		/// The ADMs a scan of the port finds from the start to the end address: those the configuration
		/// kept names there that are attached (AdmConfigured), each with its port and DMA handle as
		/// configured.
		/// </summary>
		private static IEnumerable<XElement> ScannedAdms(string port, uint startAddress, uint endAddress)
		{
			if (!File.Exists(ConfigurationFile))
			{
				return new XElement[0];
			}
			string[] tags = { "tag", "tagSeg1", "tagSeg2", "tagSeg3", "tagSeg4" };
			return XElement.Load(ConfigurationFile).Descendants("item")
				.Where(item => item.Element("portHandle") != null && item.Element("dmaHandle") != null)
				.Select(item => new { Port = item.Element("portHandle"), Dma = item.Element("dmaHandle"), Address = byte.Parse((string)item.Element("dmaHandle").Element("dmaAddress") ?? "0") })
				.Where(adm => adm.Address >= startAddress && adm.Address <= endAddress && AdmConfigured(port, adm.Address)
					&& ((string)adm.Port.Element("name") ?? "").Trim() == port)
				.Select(adm => new XElement(Ns + "item",
					new XElement(Ns + "portHandle", new XElement(Ns + "name", port), new XElement(Ns + "tag", (string)adm.Port.Element("tag") ?? "")),
					new XElement(Ns + "dmaHandle", new XElement(Ns + "dmaAddress", adm.Address),
						tags.Select(tag => new XElement(Ns + tag, (string)adm.Dma.Element(tag) ?? "")))));
		}

		/// <summary>
		/// Whether the configuration kept names an ADM at the address on the port and it is attached
		/// (stubs/AdmDevice answers for it).
		/// </summary>
		private static bool AdmConfigured(string port, byte address)
		{
			return File.Exists(ConfigurationFile) && XElement.Load(ConfigurationFile).Descendants("item").Any(item =>
				item.Element("portHandle") != null && item.Element("dmaHandle") != null
				&& ((string)item.Element("portHandle").Element("name") ?? "").Trim() == port
				&& ((string)item.Element("dmaHandle").Element("dmaAddress") ?? "").Trim() == address.ToString())
				&& AdmDevice.ModbusDevice.Attached(port, address);
		}

		/// <summary>
		/// The ports of the configuration kept, each once: name and tag.
		/// </summary>
		private static IEnumerable<KeyValuePair<string, string>> ConfiguredPorts()
		{
			if (!File.Exists(ConfigurationFile))
			{
				return new KeyValuePair<string, string>[0];
			}
			return XElement.Load(ConfigurationFile).Descendants("portHandle")
				.Select(p => new KeyValuePair<string, string>(((string)p.Element("name") ?? "").Trim(), ((string)p.Element("tag") ?? "").Trim()))
				.Where(p => p.Key.Length > 0).GroupBy(p => p.Key).Select(g => g.First());
		}

		/// <summary>
		/// A subnet searched for diagnostic gateways: the gateways of the configuration in it (see
		/// InSubnet) answer.
		/// </summary>
		private static XElement Subnet(string name, bool isLocal, IEnumerable<string> remoteSubnets)
		{
			return new XElement(Ns + "item", new XElement(Ns + "name", name), new XElement(Ns + "status", Success),
				new XElement(Ns + "diagGateways", ConfiguredGateways()
					.Where(g => isLocal ? !remoteSubnets.Any(r => InSubnet(g.Key, r)) : InSubnet(g.Key, name))
					.Select(g => new XElement(Ns + "item", new XElement(Ns + "tag", g.Value),
						new XElement(Ns + "ipv4address", BitConverter.ToUInt32(IPAddress.Parse(g.Key).GetAddressBytes(), 0)),
						new XElement(Ns + "ipv4LockedBy", 0), new XElement(Ns + "unicastOK", "true"), new XElement(Ns + "productGroup", "DGW_V1")))),
				new XElement(Ns + "isLocal", isLocal ? "true" : "false"));
		}

		/// <summary>
		/// The ports of the configuration kept that are diagnostic gateways (named by an IPv4
		/// address): address and tag.
		/// </summary>
		private static IEnumerable<KeyValuePair<string, string>> ConfiguredGateways()
		{
			IPAddress address;
			return ConfiguredPorts().Where(p => p.Key.Count(c => c == '.') == 3 && IPAddress.TryParse(p.Key, out address));
		}

		/// <summary>
		/// Whether the gateway's address shares its first three numbers with the subnet's.
		/// </summary>
		private static bool InSubnet(string gateway, string subnet)
		{
			return gateway.Substring(0, gateway.LastIndexOf('.')) == subnet.Trim().Substring(0, Math.Max(0, subnet.Trim().LastIndexOf('.')));
		}

		/// <summary>
		/// Locates (its LEDs flash while enabled) a gateway of the configuration: 0; another address
		/// is not found.
		/// </summary>
		private static uint Locate(string gateway, string enable)
		{
			if (!ConfiguredGateways().Any(g => g.Key == gateway))
				return ErrorHostNotFound;
			Console.WriteLine("Locate " + gateway + " := " + (enable == "true" ? "True" : "False"));
			return Success;
		}

		private static IEnumerable<string> ItemsOf(XElement call, string parameter)
		{
			XElement list = call.Element(Ns + parameter);
			return list == null ? Enumerable.Empty<string>() : list.Elements().Select(e => e.Value);
		}

		/// <summary>
		/// Writes the port names of the configuration kept to the settings value usedComPorts,
		/// separated by ';' (empty for a configuration without ports or none kept).
		/// </summary>
		private static void PublishUsedComPorts()
		{
			string ports = string.Join(";", ConfiguredPorts().Select(p => p.Key));
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SettingsKey))
			{
				key.SetValue(UsedComPortsValue, ports);
			}
		}

		/// <summary>
		/// Waits for the stop request (SIGTERM or SIGINT); then the server no longer works on any
		/// port: the usedComPorts value is removed and the server ends.
		/// </summary>
		private static void StopOnRequest()
		{
			UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) });
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SettingsKey, true))
			{
				if (key != null)
				{
					key.DeleteValue(UsedComPortsValue, false);
				}
			}
			Console.WriteLine("ALVATECService: stopped");
			Environment.Exit(0);
		}

		private static void ReleaseExpiredClients()
		{
			foreach (uint clientId in Clients.Where(c => c.Value < DateTime.Now).Select(c => c.Key).ToList())
			{
				Clients.Remove(clientId);
			}
		}

		private static uint UInt32Of(XElement call, string parameter)
		{
			return uint.Parse(call.Element(Ns + parameter).Value);
		}

		private static XElement Result(string method, object value)
		{
			return new XElement(Ns + (method + "Response"), new XElement(Ns + (method + "Result"), value));
		}

		private static void Reply(HttpListenerContext context, int statusCode, XElement body)
		{
			XDocument envelope = new XDocument(new XElement(Soap + "Envelope",
				new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
				new XElement(Soap + "Body", body)));
			byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
			context.Response.StatusCode = statusCode;
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
}
