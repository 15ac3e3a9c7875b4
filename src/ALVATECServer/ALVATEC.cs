using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace ALVATECServer
{
	/// <summary>
	/// Client of the ALVATEC server's web service (SOAP over HTTP, namespace "urn:alvatec"). Url
	/// names the server, e.g. "http://127.0.0.1:25061"; Timeout is in milliseconds.
	/// </summary>
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "ALVATEC", Namespace = ALVATEC.ServiceNamespace)]
	public class ALVATEC : SoapHttpClientProtocol
	{
		/// <summary>
		/// XML namespace of the service's messages and types.
		/// </summary>
		public const string ServiceNamespace = "urn:alvatec";

		public ALVATEC()
		{
			Url = "http://localhost:25061";
		}

		/// <summary>
		/// Status of the server.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/GetStatus", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public ALVATECStatus GetStatus()
		{
			object[] results = Invoke("GetStatus", new object[0]);
			return (ALVATECStatus)results[0];
		}

		/// <summary>
		/// Attaches a client to the server. The client id returned is 0 if no client could be
		/// attached; it is released by DetachClient or after timeout milliseconds without a call.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/AttachClient", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public uint AttachClient(uint timeout)
		{
			object[] results = Invoke("AttachClient", new object[] { timeout });
			return (uint)results[0];
		}

		/// <summary>
		/// Hands the server a new configuration. Returns 0 on success, otherwise an ALVATEC
		/// exception code.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/SetConfiguration", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public uint SetConfiguration(uint clientId, ALVATECConfig config)
		{
			object[] results = Invoke("SetConfiguration", new object[] { clientId, config });
			return (uint)results[0];
		}

		/// <summary>
		/// Detaches a client attached by AttachClient.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/DetachClient", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void DetachClient(uint clientId)
		{
			Invoke("DetachClient", new object[] { clientId });
		}

		/// <summary>
		/// Revision (protocol revision, subrevision, software revision, name) of the server.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/GetRevision", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public Revision GetRevision()
		{
			object[] results = Invoke("GetRevision", new object[0]);
			return (Revision)results[0];
		}

		/// <summary>
		/// GetRevision, asynchronously; the callback gets the result through EndGetRevision.
		/// </summary>
		public System.IAsyncResult BeginGetRevision(System.AsyncCallback callback, object asyncState)
		{
			return BeginInvoke("GetRevision", new object[0], callback, asyncState);
		}

		public Revision EndGetRevision(System.IAsyncResult asyncResult)
		{
			object[] results = EndInvoke(asyncResult);
			return (Revision)results[0];
		}

		/// <summary>
		/// The configuration the server works with.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/GetConfiguration", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public ALVATECConfig GetConfiguration()
		{
			object[] results = Invoke("GetConfiguration", new object[0]);
			return (ALVATECConfig)results[0];
		}

		/// <summary>
		/// The ports the server knows.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/GetPorts", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlArrayItem("item")]
		public PortHandle[] GetPorts()
		{
			object[] results = Invoke("GetPorts", new object[0]);
			return (PortHandle[])results[0];
		}

		/// <summary>
		/// The server's alarms and warnings.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/GetAlarmsAndWarnings", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlArrayItem("item")]
		public Alarm[] GetAlarmsAndWarnings()
		{
			object[] results = Invoke("GetAlarmsAndWarnings", new object[0]);
			return (Alarm[])results[0];
		}

		/// <summary>
		/// Locks the server for one client (protocol revisions before 2.5). The access handle returned is 0 if the server is locked by another client; the lock is released by Unlock or after timeout milliseconds without a call.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/Lock", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public uint Lock(uint timeout)
		{
			object[] results = Invoke("Lock", new object[] { timeout });
			return (uint)results[0];
		}

		/// <summary>
		/// Releases the lock taken by Lock.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/Unlock", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void Unlock(uint accessHandle)
		{
			Invoke("Unlock", new object[] { accessHandle });
		}

		/// <summary>
		/// Keeps the lock of Lock; 0 on success, otherwise an ALVATEC exception code.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/RefreshLock", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int RefreshLock(uint accessHandle)
		{
			object[] results = Invoke("RefreshLock", new object[] { accessHandle });
			return (int)results[0];
		}

		/// <summary>
		/// Keeps a client of AttachClient attached; 0 on success, otherwise an ALVATEC exception code.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/RefreshClient", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int RefreshClient(uint clientId)
		{
			object[] results = Invoke("RefreshClient", new object[] { clientId });
			return (int)results[0];
		}

		/// <summary>
		/// Scans the addresses startAddress..endAddress of a port for devices (before protocol revision 2.5).
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/ScanPort", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlArrayItem("item")]
		public Config[] ScanPort(uint accessHandle, PortHandle port, uint startAddress, uint endAddress)
		{
			object[] results = Invoke("ScanPort", new object[] { accessHandle, port, startAddress, endAddress });
			return (Config[])results[0];
		}

		/// <summary>
		/// Scans ports for devices: one result a setting.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/ScanPort2", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlArrayItem("item")]
		public ScanPortResult[] ScanPort2(uint accessHandle, ScanPortSettings[] settings)
		{
			object[] results = Invoke("ScanPort2", new object[] { accessHandle, settings });
			return (ScanPortResult[])results[0];
		}

		/// <summary>
		/// Sends MODBUS requests to the devices on a port: one response a request, in their order.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/doModbus", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlArrayItem("item")]
		public ModbusResponse[] doModbus(uint accessHandle, PortHandle port, ModbusRequest[] requests)
		{
			object[] results = Invoke("doModbus", new object[] { accessHandle, port, requests });
			return (ModbusResponse[])results[0];
		}

		/// <summary>
		/// The largest request timeout of the server's ports, in milliseconds.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/GetMaxRequestTimeout", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public uint GetMaxRequestTimeout()
		{
			object[] results = Invoke("GetMaxRequestTimeout", new object[0]);
			return (uint)results[0];
		}

		/// <summary>
		/// The largest request timeout of each port named in data, in milliseconds.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/GetMaxRequestTimeout2", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public Timeout GetMaxRequestTimeout2(TimeoutData data)
		{
			object[] results = Invoke("GetMaxRequestTimeout2", new object[] { data });
			return (Timeout)results[0];
		}

		/// <summary>
		/// Connects a diagnostic module on a port; 0 on success, otherwise an ALVATEC exception code.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/ConnectDma", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public uint ConnectDma(uint accessHandle, PortHandle port, DmaHandle dma, uint connectType)
		{
			object[] results = Invoke("ConnectDma", new object[] { accessHandle, port, dma, connectType });
			return (uint)results[0];
		}

		/// <summary>
		/// ConnectDma, with the MODBUS error of a failed connection.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/ConnectDma2", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public ConnectDmaStatus ConnectDma2(uint accessHandle, PortHandle port, DmaHandle dma, uint connectType)
		{
			object[] results = Invoke("ConnectDma2", new object[] { accessHandle, port, dma, connectType });
			return (ConnectDmaStatus)results[0];
		}

		/// <summary>
		/// Disconnects a diagnostic module connected by ConnectDma; 0 on success, otherwise an ALVATEC exception code.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/DisconnectDma", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public uint DisconnectDma(uint accessHandle, PortHandle port, DmaHandle dma)
		{
			object[] results = Invoke("DisconnectDma", new object[] { accessHandle, port, dma });
			return (uint)results[0];
		}

		/// <summary>
		/// Searches the diagnostic gateways of the local and the given remote subnets.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/FindNeighbours", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public FindNeighboursStatus FindNeighbours(string[] remoteSubnets)
		{
			object[] results = Invoke("FindNeighbours", new object[] { remoteSubnets });
			return (FindNeighboursStatus)results[0];
		}

		/// <summary>
		/// Switches the locating of the given diagnostic gateways on or off: one error code a gateway.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/LocateDiagGateways", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlArrayItem("item")]
		public uint[] LocateDiagGateways(bool enable, string[] diagGateways)
		{
			object[] results = Invoke("LocateDiagGateways", new object[] { enable, diagGateways });
			return (uint[])results[0];
		}

		/// <summary>
		/// Hands Hessian calls to the diagnostic gateway on a port.
		/// </summary>
		[SoapDocumentMethod(ServiceNamespace + "/HessianCalls", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
			Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public HessianCallsResponseData HessianCalls(uint accessHandle, PortHandle port, HessianCallData[] calls)
		{
			object[] results = Invoke("HessianCalls", new object[] { accessHandle, port, calls });
			return (HessianCallsResponseData)results[0];
		}
	}
}
