using System;
using System.Collections.Generic;
using System.Xml;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.TransactionManagementService;
using Jigfdt.Fdt100;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// A DTM's own communication with its device through its parent DTM's FDT channel: the FDT
	/// documents of the DTM's communication (the connect, transaction and disconnect documents a
	/// protocol-to-FDT proxy makes) go to the parent's IFdtCommunication (as the DTM's
	/// communication callbacks check them), and the parent's answer documents come back to the one
	/// client with the request's id. A connection keeps the communication reference of the
	/// parent's connect answer. Where the DTM has no parent with a channel, or the parent refuses
	/// or answers with no document, the request fails. The client is answered on a thread of its
	/// own, after the asking sequence waits (the parent may answer within the request).
	/// </summary>
	public sealed class DtmParentChannel : ITransactionManagementServer, IFdtCommunicationEvents
	{
		private readonly ITransactionManagementClient _client;
		private readonly Func<IFdtCommunication> _parent;
		private readonly string _systemTag;
		// the answer awaited of each request sent to the parent, by its invokeId
		private readonly Dictionary<string, Action<string>> _answers = new Dictionary<string, Action<string>>();
		private readonly Dictionary<ConnectionHandle, Connection> _connections = new Dictionary<ConnectionHandle, Connection>();
		private int _invokeId;

		private sealed class Connection
		{
			public IFdtCommunication Parent;
			public string CommunicationReference;
		}

		/// <param name="client">the client the answers go to</param>
		/// <param name="systemTag">the DTM's system tag (names its connections)</param>
		/// <param name="parent">the parent DTM's channel as the DTM reaches it, null where it has none</param>
		public DtmParentChannel(ITransactionManagementClient client, string systemTag, Func<IFdtCommunication> parent)
		{
			_client = client;
			_systemTag = systemTag;
			_parent = parent;
		}

		/// <summary>
		/// Sends a request to the parent under a new invokeId; its answer goes to the handler.
		/// False where the parent takes no request (the handler is dropped).
		/// </summary>
		private bool Send(Func<string, bool> request, Action<string> answer)
		{
			string invokeId;
			lock (_answers)
			{
				invokeId = _systemTag + "-" + ++_invokeId;
				_answers[invokeId] = answer;
			}
			if (request(invokeId))
				return true;
			lock (_answers)
				_answers.Remove(invokeId);
			return false;
		}

		private void Answer(string invokeId, string response)
		{
			Action<string> answer;
			lock (_answers)
			{
				if (!_answers.TryGetValue(invokeId, out answer))
					return;
				_answers.Remove(invokeId);
			}
			answer(response);
		}

		/// <summary>
		/// The FDT document the parent answered, null where the answer is none (e.g. an error text).
		/// </summary>
		private static XmlDocument Document(string response)
		{
			if (string.IsNullOrEmpty(response) || !response.TrimStart().StartsWith("<"))
				return null;
			XmlDocument document = new XmlDocument();
			try
			{
				document.LoadXml(response);
			}
			catch (XmlException)
			{
				return null;
			}
			return document;
		}

		private static void Respond(System.Threading.WaitCallback answer)
		{
			System.Threading.ThreadPool.QueueUserWorkItem(answer);
		}

		private static Guid ReferenceOf(string communicationReference)
		{
			Guid reference;
			return Guid.TryParse(communicationReference, out reference) ? reference : Guid.Empty;
		}

		private Connection ConnectionOf(ConnectionHandle handle)
		{
			lock (_connections)
			{
				Connection connection;
				return handle != null && _connections.TryGetValue(handle, out connection) ? connection : null;
			}
		}

		public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
		{
			TranslatedOpenRequestParameters open = (TranslatedOpenRequestParameters)parameters;
			IFdtCommunication parent = _parent == null ? null : _parent();
			if (parent == null)
			{
				Respond(delegate { _client.OpenConnectionResponse(requestId, new CannotOpenConnectionException("The DTM has no parent DTM with a communication channel"), null, null); });
				return;
			}
			ConnectionHandle handle;
			lock (_connections)
				handle = new ConnectionHandle(_systemTag + "/" + (string.IsNullOrEmpty(connectionName) ? "Connection" : connectionName) + "/" + (_invokeId + 1), clientReference);
			bool sent = Send(invokeId => parent.ConnectRequest(this, invokeId, open.Channel, open.XmlDocument.OuterXml), response =>
			{
				XmlDocument document = Document(response);
				XmlAttribute reference = document == null ? null : (XmlAttribute)document.SelectSingleNode("//*[local-name()='ConnectResponse']/@*[local-name()='communicationReference']");
				if (reference == null || reference.Value.Length == 0)
				{
					Respond(delegate { _client.OpenConnectionResponse(requestId, new CannotOpenConnectionException("The parent DTM did not connect: " + response), null, document == null ? null : new FdtCommOpenResponseParameters(Guid.Empty, response)); });
					return;
				}
				lock (_connections)
					_connections[handle] = new Connection { Parent = parent, CommunicationReference = reference.Value };
				Respond(delegate { _client.OpenConnectionResponse(requestId, CoDIAException.Success, handle, new FdtCommOpenResponseParameters(ReferenceOf(reference.Value), response)); });
			});
			if (!sent)
				Respond(delegate { _client.OpenConnectionResponse(requestId, new CannotOpenConnectionException("The parent DTM's channel refused the connection"), null, null); });
		}

		public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
		{
			Connection connection = ConnectionOf(handle);
			FdtTransactionRequestParameters transaction = transactions == null || transactions.Length == 0 ? null : transactions[0] as FdtTransactionRequestParameters;
			if (connection == null || transaction == null)
			{
				Respond(delegate { _client.ExecuteTransactionsResponse(requestId, new CoDIAException(connection == null ? "Connection not open" : "No FDT transaction document"), handle, new TransactionResponseBase[0]); });
				return;
			}
			bool sent = Send(invokeId => connection.Parent.TransactionRequest(connection.CommunicationReference, invokeId, transaction.XmlDocument), response =>
			{
				if (Document(response) == null)
					Respond(delegate { _client.ExecuteTransactionsResponse(requestId, new CoDIAException("The parent DTM did not carry out the transaction: " + response), handle, new TransactionResponseBase[0]); });
				else
					Respond(delegate { _client.ExecuteTransactionsResponse(requestId, CoDIAException.Success, handle,
						new TransactionResponseBase[] { new FdtCommTransactionResponseParameters(transaction.TransactionIdentifier, ReferenceOf(connection.CommunicationReference), response) }); });
			});
			if (!sent)
				Respond(delegate { _client.ExecuteTransactionsResponse(requestId, new CoDIAException("The parent DTM's channel refused the transaction"), handle, new TransactionResponseBase[0]); });
		}

		public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			Connection connection = ConnectionOf(handle);
			if (connection == null)
			{
				Respond(delegate { _client.CloseConnectionResponse(requestId, new CoDIAException("Connection not open"), null); });
				return;
			}
			lock (_connections)
				_connections.Remove(handle);
			bool sent = Send(invokeId => connection.Parent.DisconnectRequest(connection.CommunicationReference, invokeId, ((TranslatedCloseRequestParameters)parameters).XmlDocument.OuterXml), response =>
			{
				if (Document(response) == null)
					Respond(delegate { _client.CloseConnectionResponse(requestId, new CoDIAException("The parent DTM did not disconnect: " + response), null); });
				else
					Respond(delegate { _client.CloseConnectionResponse(requestId, CoDIAException.Success, new FdtCommCloseResponseParameters(ReferenceOf(connection.CommunicationReference), response)); });
			});
			if (!sent)
				Respond(delegate { _client.CloseConnectionResponse(requestId, new CoDIAException("The parent DTM's channel refused the disconnect"), null); });
		}

		/// <summary>
		/// An abort gives the connection up here; the parent's connection goes with the disconnect.
		/// </summary>
		public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
		{
			lock (_connections)
				_connections.Remove(handle);
			Respond(delegate { _client.AbortConnectionResponse(requestId, CoDIAException.Success, null); });
		}

		/// <summary>
		/// The parent's channel carries one request at a time; a lock holds nothing more.
		/// </summary>
		public void LockConnectionRequest(int requestId, ConnectionHandle handle)
		{
			Respond(delegate { _client.LockConnectionResponse(requestId, CoDIAException.Success, handle, string.Empty); });
		}

		public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference)
		{
			Respond(delegate { _client.UnlockConnectionResponse(requestId, CoDIAException.Success, handle); });
		}

		#region IFdtCommunicationEvents

		public void OnConnectResponse(string invokeId, string response)
		{
			Answer(invokeId, response);
		}

		public void OnTransactionResponse(string invokeId, string response)
		{
			Answer(invokeId, response);
		}

		public void OnDisconnectResponse(string invokeId, string response)
		{
			Answer(invokeId, response);
		}

		#endregion
	}
}
