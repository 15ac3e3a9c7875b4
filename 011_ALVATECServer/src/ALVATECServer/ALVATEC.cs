using System.ComponentModel;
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
	}
}
