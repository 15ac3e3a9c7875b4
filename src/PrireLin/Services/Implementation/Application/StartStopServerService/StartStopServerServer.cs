/*
 * Turns start and stop requests into coroutine sequences: each interface call creates a
 * SequenceContext in the configured domain, stores the request id as the sequence parameter and
 * hands a proxy function to CoRoutine.ExecuteSequence. The sequence body first calls the supplied
 * start or stop delegate with a child context and yields; if a response is still awaited, it saves
 * the request id and returns so the sequence can run again at position 1. On that pass it reports
 * success to the client. The delegates and client are shared state cleared on disposal.
 */
#region Using directives

using System;
using System.Diagnostics;

using PrireLin.Services.Application.StartStopServerService;

using BrinoLin.Services.AbstractService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

#endregion

namespace PrireLin.Services.Implementation.Application.StartStopServerService {
	public sealed class StartStopServerServer : BrinoLin.Services.Implementation.ServiceBase, IStartStopServerServer, IAbstractServer {
		#region typedefs

		/// <summary>
		/// Receives the child context created by the running sequence through NewChild.
		/// </summary>
		public delegate void StartStopServerDelegate(SequenceContext context);

		#endregion

		#region constructor

		/// <summary>
		/// sequenceDomain is passed to every SequenceContext the interface methods create.
		/// </summary>
		public StartStopServerServer(IStartStopServerClient client, String sequenceDomain, StartStopServerDelegate startAdapterDelegate, StartStopServerDelegate stopAdapterDelegate) {
			this._client = client;
			this._sequenceDomain = sequenceDomain;
			this._startServerDelegate = startAdapterDelegate;
			this._stopServerDelegate = stopAdapterDelegate;
		}

		#endregion

		#region fields

		private IStartStopServerClient _client;
		private readonly String _sequenceDomain;

		#endregion

		#region Dispose

		/// <summary>
		/// Only managed disposal clears the delegates and client; base disposal runs last in both
		/// paths.
		/// </summary>
		protected override void Dispose(Boolean disposing) {
			if (disposing) {
				this._startServerDelegate = null;
				this._stopServerDelegate = null;

				this._client = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region IStartStopServerServer Members

		void IStartStopServerServer.StartServerRequest(Int32 requestId) {
			this.Sequence_StartServerRequest(new SequenceContext(this._sequenceDomain), requestId);
		}

		private StartStopServerDelegate _startServerDelegate;
		private void Sequence_StartServerRequest_Impl_02358A8C(SequenceContext context, Int32 requestId) {
			#region prologue
			// The prologue accepts only positions 0 and 1: negative means not started, above 1
			// means the sequence already ran to completion.
			if(context.ExecutionPosition < 0) { throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException(); }
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if(context.ExecutionPosition > 1) { throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException(); }
			#endregion
			if(context.ExecutionPosition == 0) {
				if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }
				// On the first pass (position 0) the start delegate runs with a child context
				// before the sequence yields.
				this._startServerDelegate(context.NewChild());
				context.Yield();
				// When WaitForResponse(1) reports a pending response, the request id is written
				// back into the parameters so the proxy can pass it again on the next pass, and
				// this pass ends; otherwise execution falls through to the response with
				// BreakAfterYield set.
				if(context.WaitForResponse(1)) {
					context.SequenceParameters[0] = requestId;
					return;
				}
				context.BreakAfterYield = true;
			}
			if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }
			// The client always receives CoDIAException.Success here; nothing in this method
			// inspects the delegate's outcome.
			this._client.StartServerResponse(requestId, CoDIAException.Success);

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// The proxy unpacks the boxed request id from SequenceParameters, the array the
		/// implementation writes back into between passes.
		/// </summary>
		[SequenceImplementationFound]
		private void Sequence_StartServerRequest_Proxy_02358A8C(SequenceContext context) {
			Object[] parameters = context.SequenceParameters;
			this.Sequence_StartServerRequest_Impl_02358A8C(context, (Int32)parameters[0]);
		}


		private void Sequence_StartServerRequest(SequenceContext context, Int32 requestId) {
			SequenceFunction sequenceImplementation = new SequenceFunction(this.Sequence_StartServerRequest_Proxy_02358A8C);
			// A null context is replaced with a fresh default one; a disposed context is refused
			// because a finished sequence cannot be restarted with it.
			if(context == null) { context = new SequenceContext(); }
			if(context.IsDisposed()) { throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."); }
			context.ContextInformation.SequenceFunction = sequenceImplementation;
			Object[] parameters = { requestId };
			CoRoutine.ExecuteSequence(context, parameters);
		}

		void IStartStopServerServer.StopServerRequest(Int32 requestId) {
			this.Sequence_StopServerRequest(new SequenceContext(this._sequenceDomain), requestId);
		}

		private StartStopServerDelegate _stopServerDelegate;
		private void Sequence_StopServerRequest_Impl_708E814D(SequenceContext context, Int32 requestId) {
			#region prologue
			if(context.ExecutionPosition < 0) { throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException(); }
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if(context.ExecutionPosition > 1) { throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException(); }
			#endregion
			if(context.ExecutionPosition == 0) {
				if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }
				// Stop mirrors start step for step, using the stop delegate and
				// StopServerResponse.
				this._stopServerDelegate(context.NewChild());
				context.Yield();
				if(context.WaitForResponse(1)) {
					context.SequenceParameters[0] = requestId;
					return;
				}
				context.BreakAfterYield = true;
			}
			if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }
			this._client.StopServerResponse(requestId, CoDIAException.Success);

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_StopServerRequest_Proxy_708E814D(SequenceContext context) {
			Object[] parameters = context.SequenceParameters;
			this.Sequence_StopServerRequest_Impl_708E814D(context, (Int32)parameters[0]);
		}


		private void Sequence_StopServerRequest(SequenceContext context, Int32 requestId) {
			SequenceFunction sequenceImplementation = new SequenceFunction(this.Sequence_StopServerRequest_Proxy_708E814D);
			if(context == null) { context = new SequenceContext(); }
			if(context.IsDisposed()) { throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."); }
			context.ContextInformation.SequenceFunction = sequenceImplementation;
			Object[] parameters = { requestId };
			CoRoutine.ExecuteSequence(context, parameters);
		}
		#endregion
	}
}
