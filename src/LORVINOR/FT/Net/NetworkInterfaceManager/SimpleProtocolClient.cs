/*
 * Adapts typed protocol requests to the network interface manager and collects their results. Send
 * wraps each TReq in an InternalRequest, which exposes the request through
 * INetworkInterfaceManagerRequest and carries a fresh TRes. ParseResponse and IsMatch turn raw
 * datagrams into T and leave the decisions to the subclass's ParseResponse2 and IsMatch2.
 * AddResponse appends frames to that TRes. RequestCompleted files the TRes in a locked list and
 * then signals the waiter or callback, after which a subclass claims it with GetResponse.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.ComponentModel;
using System.Threading;

namespace LORVINOR.FT.Net.NetworkInterfaceManager
{
	public abstract class SimpleProtocolClient<T, TReq, TRes, TResFr> : NetworkInterfaceManagerClient where T : class where TReq : ProtocolRequest<T> where TRes : ProtocolResponse<T, TReq, TResFr>, new() where TResFr : ProtocolResponseFrame<T>, new()
	{
		public delegate void RequestCompletedDelegate(TReq request);

		protected delegate bool ResolveResponseDelegate(TRes response, object responseId);

		/// <summary>
		/// Bridges one TReq to the manager's request interface; its getters read through to Request
		/// on every call, so they reflect the request's current values.
		/// </summary>
		private class InternalRequest : INetworkInterfaceManagerRequest
		{
			private SimpleProtocolClient<T, TReq, TRes, TResFr> protocolClient;

			public TReq Request { get; private set; }

			public TRes Response { get; private set; }

			public EventWaitHandle WaitHandle { get; set; }

			public ISynchronizeInvoke CompletedTarget { get; set; }

			public RequestCompletedDelegate CompletedDelegate { get; set; }

			public IPAddress IPAddress
			{
				get
				{
					return Request.TargetAddress;
				}
			}

			public int Port
			{
				get
				{
					return Request.Port;
				}
			}

			public byte[] Data
			{
				get
				{
					// Calls the subclass's GetRequestData on every read, so the payload is rebuilt
					// each time it is asked for.
					return protocolClient.GetRequestData(Request);
				}
			}

			public uint Retries
			{
				get
				{
					return Request.Retries;
				}
			}

			public bool MultipleResponsesExpected
			{
				get
				{
					return Request.MultipleResponsesExpected;
				}
			}

			public uint TimeoutMs
			{
				get
				{
					return Request.TimeoutMs;
				}
			}

			public InternalRequest(SimpleProtocolClient<T, TReq, TRes, TResFr> protocolClient, TReq request)
			{
				this.protocolClient = protocolClient;
				Request = request;
				Response = Activator.CreateInstance<TRes>();
				TRes response = Response;
				response.Initialize(request);
			}

			public void AddResponse(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint, byte[] data, object protocolFrame, TimeSpan? responseDelay = null, DateTime? requestTimestamp = null)
			{
				T typedProtocolFrame = protocolFrame as T;
				TRes response = Response;
				response.AddResponse(localEndPoint, remoteEndPoint, typedProtocolFrame, responseDelay, requestTimestamp);
			}
		}

		/// <summary>
		/// True only when this client created its own manager; otherwise Close leaves the manager
		/// open.
		/// </summary>
		private bool privateNetworkInterfaceManager;

		/// <summary>
		/// Completed responses waiting to be claimed; both RequestCompleted and GetResponse lock
		/// the list itself, and entries stay until a GetResponse predicate matches them.
		/// </summary>
		private List<TRes> responses = new List<TRes>();

		protected abstract byte[] GetRequestData(TReq request);

		protected SimpleProtocolClient()
		{
		}

		protected SimpleProtocolClient(bool unblockFirewall)
			: this()
		{
			privateNetworkInterfaceManager = true;
			NetworkInterfaceManager networkInterfaceManager = new NetworkInterfaceManager(unblockFirewall);
			networkInterfaceManager.RegisterProtocolClient(this);
		}

		public virtual WaitHandle Send(TReq request)
		{
			if (request == null)
			{
				throw new ArgumentNullException("request");
			}
			// A port of 0 means unset and is replaced by the client's Port; for example, a request
			// with Port 0 on a client whose Port is 161 goes to 161.
			if (request.Port == 0)
			{
				request.Port = Port;
			}
			InternalRequest internalRequest = new InternalRequest(this, request);
			// Manual reset keeps the handle signaled after completion, so a wait that starts after
			// the reply arrived still returns at once. The handle only signals; the result is
			// fetched through GetResponse.
			internalRequest.WaitHandle = new EventWaitHandle(initialState: false, EventResetMode.ManualReset);
			base.Send(internalRequest);
			return internalRequest.WaitHandle;
		}

		public virtual void Send(TReq request, ISynchronizeInvoke completedTarget, RequestCompletedDelegate completedDelegate)
		{
			if (request == null)
			{
				throw new ArgumentNullException("request");
			}
			if (completedDelegate == null)
			{
				throw new ArgumentNullException("completedDelegate");
			}
			if (request.Port == 0)
			{
				request.Port = Port;
			}
			InternalRequest internalRequest = new InternalRequest(this, request);
			// A null completedTarget makes RequestCompleted run the delegate directly on its own
			// thread.
			internalRequest.CompletedTarget = completedTarget;
			internalRequest.CompletedDelegate = completedDelegate;
			base.Send(internalRequest);
		}

		public virtual void Close()
		{
			if (privateNetworkInterfaceManager)
			{
				base.NetworkInterfaceManager.Close();
			}
		}

		protected TRes GetResponse(ResolveResponseDelegate respCompDelegate, object responseId)
		{
			if (respCompDelegate == null)
			{
				throw new ArgumentNullException("respCompDelegate");
			}
			// Scans in insertion order and removes the first response the delegate accepts, so
			// each completed response is handed out at most once; returns null when nothing
			// matches.
			TRes matchingResponse = default(TRes);
			object lockedResponses = responses;
			Monitor.Enter(lockedResponses);
			try
			{
				for (int i = 0; i < responses.Count; i++)
				{
					if (respCompDelegate.Invoke(responses[i], responseId))
					{
						matchingResponse = responses[i];
						responses.RemoveAt(i);
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(lockedResponses);
			}
			return matchingResponse;
		}

		public sealed override bool ParseResponse(IPEndPoint remoteEndPoint, byte[] data, out object protocolFrame)
		{
			protocolFrame = null;
			// With a nonzero client Port only datagrams from that source port are parsed; for
			// example, Port 161 rejects a reply from port 5000, while Port 0 accepts any port.
			if (remoteEndPoint.Port != Port && Port != 0)
			{
				return false;
			}
			T typedProtocolFrame = default(T);
			bool result;
			try
			{
				result = ParseResponse2(remoteEndPoint, data, out typedProtocolFrame);
			}
			catch
			{
				// Any exception from the subclass parser is treated as "not this protocol" instead
				// of reaching the caller.
				result = false;
			}
			if (result)
			{
				// A parser that reports success must supply a frame; returning true with a null
				// frame raises an exception.
				if (typedProtocolFrame == null)
				{
					throw new Exception("Expected 'typedProtocolFrame' to contain a valid protocol specific object after successful return of 'ParseResponse2()' method (but is null).");
				}
				protocolFrame = typedProtocolFrame;
				return true;
			}
			return false;
		}

		protected abstract bool ParseResponse2(IPEndPoint remoteEndPoint, byte[] data, out T protocolFrame);

		public sealed override bool IsMatch(IPEndPoint remoteEndPoint, byte[] data, ref object protocolFrame, INetworkInterfaceManagerRequest request)
		{
			InternalRequest internalRequest = request as InternalRequest;
			// Requests reaching this method must be the InternalRequest objects built by Send, and
			// the frame must be a T.
			Trace.Assert(internalRequest != null);
			T typedProtocolFrame = protocolFrame as T;
			Trace.Assert(typedProtocolFrame != null);
			return IsMatch2(remoteEndPoint, typedProtocolFrame, internalRequest.Request);
		}

		protected abstract bool IsMatch2(IPEndPoint remoteEndPoint, T protocolFrame, TReq request);

		public sealed override void RequestCompleted(INetworkInterfaceManagerRequest request, uint retriesSent)
		{
			InternalRequest internalRequest = request as InternalRequest;
			Trace.Assert(internalRequest != null);
			TRes response = internalRequest.Response;
			Trace.Assert(response != null);
			response.RetriesSent = retriesSent;
			object lockedResponses = responses;
			Monitor.Enter(lockedResponses);
			try
			{
				// The response is filed before signaling, so a waiter woken by the handle or the
				// callback can already find it through GetResponse.
				responses.Add(response);
			}
			finally
			{
				Monitor.Exit(lockedResponses);
			}
			if (internalRequest.WaitHandle != null)
			{
				internalRequest.WaitHandle.Set();
			}
			if (internalRequest.CompletedDelegate != null)
			{
				if (internalRequest.CompletedTarget != null)
				{
					ISynchronizeInvoke completedTarget = internalRequest.CompletedTarget;
					RequestCompletedDelegate completedDelegate = internalRequest.CompletedDelegate;
					object[] invokeArgs = new object[1];
					invokeArgs[0] = internalRequest.Request;
					// BeginInvoke queues the callback on the target's thread and does not wait for
					// it to run.
					completedTarget.BeginInvoke(completedDelegate, invokeArgs);
				}
				else
				{
					internalRequest.CompletedDelegate.Invoke(internalRequest.Request);
				}
			}
		}
	}
}
