/*
 * Passes a child DTM's connect, transaction and disconnect requests to a transaction server, then
 * sends each answer back to that child. Each outgoing request is stored under a new integer
 * request id, together with the child's invokeId and its events. When the server calls back
 * through the ITransactionManagementClient methods, the request is taken out by that id and the
 * child is answered. A successful open links the communication reference to its handle and the
 * handle to the child, and a close removes both links. The maps and the id counter all share one
 * lock on _requests.
 */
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
using PrireLin.Components.FdtFFAdapter;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// The FDT communication channel of a DTM for its child DTMs: the child's FDT FF documents go,
	/// as translated requests, to the transaction server of the port the DTM's configuration names
	/// (Host attribute "Channel", "instance/port alias", an FDT-to-FF translation port); its answers
	/// go back to the child's IFdtCommunicationEvents with the request's invokeId.
	/// </summary>
	public sealed class DtmCommunicationChannel : IFdtCommunication, ITransactionManagementClient
	{
		/// <summary>
		/// What an answer needs to reach its child: the child's own invokeId and the events object
		/// to call.
		/// </summary>
		private sealed class Request
		{
			public string InvokeId;
			public IFdtCommunicationEvents Events;
		}

		private readonly ITransactionManagementServer _server;
		private readonly string _systemTag;
		/// <summary>
		/// Requests still waiting for an answer, by the request id given to the server; each entry
		/// is removed when its answer arrives.
		/// </summary>
		private readonly Dictionary<int, Request> _requests = new Dictionary<int, Request>();
		/// <summary>
		/// Keys are the communication reference strings from successful open answers, matched
		/// ignoring case.
		/// </summary>
		private readonly Dictionary<string, ConnectionHandle> _connections = new Dictionary<string, ConnectionHandle>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// The child that opened each connection; transaction and disconnect answers on that handle
		/// go to it.
		/// </summary>
		private readonly Dictionary<ConnectionHandle, IFdtCommunicationEvents> _children = new Dictionary<ConnectionHandle, IFdtCommunicationEvents>();
		private int _requestId;

		/// <summary>The channel on the transaction server that the factory gives for this channel as client.</summary>
		public DtmCommunicationChannel(string systemTag, Func<ITransactionManagementClient, ITransactionManagementServer> server)
		{
			_systemTag = systemTag;
			// The factory gets this channel as the client, so the server's answers come back to
			// the methods below.
			_server = server(this);
		}

		private int Remember(string invokeId, IFdtCommunicationEvents events)
		{
			lock (_requests)
			{
				// Pre-increment under the lock, so ids start at 1 and no two pending requests
				// share one.
				int requestId = ++_requestId;
				_requests[requestId] = new Request { InvokeId = invokeId, Events = events };
				return requestId;
			}
		}

		private Request Take(int requestId)
		{
			lock (_requests)
			{
				Request request;
				// Removing the entry means a second answer with the same id finds nothing, and the
				// callers drop it. For example, OpenConnectionResponse(1, …) takes request 1, and
				// a repeat of id 1 returns null.
				if (_requests.TryGetValue(requestId, out request))
					_requests.Remove(requestId);
				return request;
			}
		}

		private ConnectionHandle Connection(string communicationReference)
		{
			// The connection maps share the _requests lock.
			lock (_requests)
			{
				ConnectionHandle handle;
				return _connections.TryGetValue(communicationReference, out handle) ? handle : null;
			}
		}

		#region IFdtCommunication

		public bool ConnectRequest(IFdtCommunicationEvents communicationEvents, string invokeId, string protocolId, string xmlDocument)
		{
			// The request is stored before the server is called, so an answer that arrives during
			// the call still finds it. The result is always true, and any failure reaches the
			// child through OnConnectResponse.
			_server.OpenConnectionRequest(Remember(invokeId, communicationEvents), 0, _systemTag,
				new TranslatedOpenRequestParameters(protocolId, new FdtFFXmlDocument(xmlDocument), null));
			return true;
		}

		public bool TransactionRequest(string communicationReference, string invokeId, string xmlDocument)
		{
			ConnectionHandle handle = Connection(communicationReference);
			// An unknown reference sends nothing, and the child gets only false.
			if (handle == null)
				return false;
			IFdtCommunicationEvents events;
			lock (_requests)
				events = _children[handle];
			// One translated transaction per request, sent with an empty lock reference.
			_server.ExecuteTransactionsRequest(Remember(invokeId, events), handle, string.Empty,
				new TransactionRequestBase[] { new TranslatedTransactionRequestBase(new FdtFFXmlDocument(xmlDocument)) });
			return true;
		}

		public bool DisconnectRequest(string communicationReference, string invokeId, string xmlDocument)
		{
			ConnectionHandle handle = Connection(communicationReference);
			if (handle == null)
				return false;
			IFdtCommunicationEvents events;
			lock (_requests)
				events = _children[handle];
			_server.CloseConnectionRequest(Remember(invokeId, events), handle, new TranslatedCloseRequestParameters(new FdtFFXmlDocument(xmlDocument)));
			return true;
		}

		#endregion

		#region ITransactionManagementClient

		public void OpenConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, OpenResponseParameters parameters)
		{
			Request request = Take(requestId);
			if (request == null)
				return;
			FdtCommOpenResponseParameters opened = parameters as FdtCommOpenResponseParameters;
			// Both maps are filled before the child hears of success, so a transaction it starts
			// inside OnConnectResponse finds its connection.
			if (result.IsSuccess() && opened != null)
			{
				lock (_requests)
				{
					_connections[opened.CommunicationReference.ToString()] = handle;
					_children[handle] = request.Events;
				}
				request.Events.OnConnectResponse(request.InvokeId, opened.XmlDocument);
			}
			else
				request.Events.OnConnectResponse(request.InvokeId, opened != null ? opened.XmlDocument : result.Message);
		}

		public void ExecuteTransactionsResponse(int requestId, CoDIAException result, ConnectionHandle handle, TransactionResponseBase[] transactionResponses)
		{
			Request request = Take(requestId);
			if (request == null)
				return;
			// Only the first transaction response is passed on; if there is none, the child gets
			// the result message.
			FdtCommTransactionResponseParameters answer = transactionResponses != null && transactionResponses.Length > 0
				? transactionResponses[0] as FdtCommTransactionResponseParameters : null;
			request.Events.OnTransactionResponse(request.InvokeId, answer != null ? answer.XmlDocument : result.Message);
		}

		public void CloseConnectionResponse(int requestId, CoDIAException result, CloseResponseParameters parameters)
		{
			Request request = Take(requestId);
			if (request == null)
				return;
			FdtCommCloseResponseParameters closed = parameters as FdtCommCloseResponseParameters;
			if (closed != null)
			{
				lock (_requests)
				{
					// Connection takes the _requests lock again on the same thread; Monitor locks
					// are reentrant, so this does not block.
					ConnectionHandle handle = Connection(closed.CommunicationReference.ToString());
					_connections.Remove(closed.CommunicationReference.ToString());
					if (handle != null)
						_children.Remove(handle);
				}
			}
			// The child is answered even without close parameters, but then the maps keep the
			// connection.
			request.Events.OnDisconnectResponse(request.InvokeId, closed != null ? closed.XmlDocument : result.Message);
		}

		/// <summary>
		/// Abort, lock and unlock callbacks change nothing and tell no child.
		/// </summary>
		public void AbortConnectionResponse(int requestId, CoDIAException result, AbortResponseParameters parameters)
		{
		}

		public void ConnectionAbortedNotification(ConnectionHandle handle, AbortResponseParameters parameters)
		{
		}

		public void LockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, string lockReference)
		{
		}

		public void LockStateChangedNotification(ConnectionHandle handle, bool newLockState)
		{
		}

		public void UnlockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle)
		{
		}

		#endregion
	}
}
