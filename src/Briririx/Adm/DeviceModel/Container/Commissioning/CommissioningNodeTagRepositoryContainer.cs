/*
 * Runs three resumable sequences against node tag repository servers: stored tags for one segment
 * from the Alvatec server, the available sources from the NiFBus server, and field device tags for
 * one interface from the NiFBus server. Each public method binds a proxy delegate to the
 * SequenceContext and passes its arguments to CoRoutine.ExecuteSequence. The proxy unpacks
 * SequenceParameters and calls the Impl body. The body switches on ExecutionPosition: at 0 it
 * sends a request and may suspend, and at 1 it turns the response into the sequence result. Both
 * servers are set through write-only properties; the NiFBus sequences call theirs without a null
 * check, so it must be set before they run.
 */
using Briririx.Services.Application.NodeTagRepositoryService;
using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using Briririx.Services.Implementation.Application.NodeTagRepositoryService;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
	[SessionOnlyContainer]
	public class CommissioningNodeTagRepositoryContainer : DataObjectContainerBase
	{
		/// <summary>
		/// Coroutine body for reading stored tags of one segment from the Alvatec repository; one wait
		/// point (position 1).
		/// </summary>
		private void Sequence_SegmentGetAlvatecRepositoryTags_Impl_0439BA2F(SequenceContext context, int segmentIndex)
		{
			// Starts as default on the first pass; on a resumed pass it is replaced by the value
			// saved on the object stack before suspending.
			NodeTagRepositoryClientData.GetNodeTagsResponse response = default(NodeTagRepositoryClientData.GetNodeTagsResponse);
			// A negative position means the context was never started through ExecuteSequence.
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			else
				context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// Any pass after the first pops the response pushed at __l1, so every suspend must
			// push exactly one object for this pop.
			if (context.ExecutionPosition != 0)
				response = (NodeTagRepositoryClientData.GetNodeTagsResponse)(context.PopObject());
			// Position 0 sends the request, position 1 jumps straight to response handling, and
			// anything above 1 means the sequence has already finished.
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				if (_alvatecNodeTagRepositoryServer != null)
				{
					// Sends a null interface, two empty Guids and the segment index; the request
					// identifier links the later response to this context.
					_alvatecNodeTagRepositoryServer.GetNodeTagsRequest(context.RequestIdentifier, null, Guid.Empty, Guid.Empty, segmentIndex);

					context.Yield();
					// If this returns true, the body suspends through __l1 and is re-entered at
					// position 1 when the response arrives. Otherwise it falls through to response
					// handling in this same pass, using the result already stored on the context.
					if (context.WaitForResponse(1) == true)
						goto __l1;
					context.BreakAfterYield = true;
				}
				else
				{
					// With no Alvatec server the sequence finishes at once with an error result
					// instead of waiting for a response that would never come.
					context.SetSequenceResult(new CoDIAException("No AlvatecNodeTagRepositoryServer available!"), new object[0]);
					// Jumps past response handling, because there is no response to check.
					goto __l2;
				}
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			// Checks that the stored result is a GetNodeTagsResponse before the cast below relies
			// on it.
			DbC.AssertResponseType(this, context, typeof(NodeTagRepositoryClientData.GetNodeTagsResponse));
			if (context.ExecutionResult.IsSuccessful())
			{
				// On success only the NodeTags list becomes the sequence data; on failure the raw
				// failure result is passed on as it is.
				response = context.ExecutionResult.Result as NodeTagRepositoryClientData.GetNodeTagsResponse;
				context.SetSequenceResult(CoDIAException.Success, response.NodeTags);
			}
			else
				context.SetSequenceResult(context.ExecutionResult.Result);
		// Both the error exit and normal completion arrive here and mark the sequence finished.
		__l2:
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			return;
		// On suspension the response and segmentIndex are saved, so the proxy can pass the same
		// argument again when it re-enters the body.
		__l1:
			context.PushObject(response);
			context.SequenceParameters[0] = segmentIndex;
		}

		[SequenceImplementationFoundAttribute]
		[SynchronousExecutionAllowed] // the node tag servers answer before the yield
		private void Sequence_SegmentGetAlvatecRepositoryTags_Proxy_0439BA2F(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			// The int cast matches the boxed segmentIndex that the public method put into the
			// parameters array.
			Sequence_SegmentGetAlvatecRepositoryTags_Impl_0439BA2F(context, (int)parameters[0]);
		}

		public void Sequence_SegmentGetAlvatecRepositoryTags(SequenceContext context, int segmentIndex)
		{
			SequenceFunction function = new SequenceFunction(Sequence_SegmentGetAlvatecRepositoryTags_Proxy_0439BA2F);
			// A null context starts a fresh run. A disposed context belongs to a run that has
			// finished and cannot be reused.
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			// The proxy must be set on the context before ExecuteSequence, because that is the
			// body the coroutine calls and later resumes.
			context.ContextInformation.SequenceFunction = function;
			object[] parameters = new object[1] {
			segmentIndex
		};
			CoRoutine.ExecuteSequence(context, parameters);
		}

		private void Sequence_SegmentGetHostInterfaces_Impl_B57CC8A6(SequenceContext context)
		{
			NodeTagRepositoryClientData.GetAvailableSourcesResponse response = default(NodeTagRepositoryClientData.GetAvailableSourcesResponse);
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			else
				context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition != 0)
				response = (NodeTagRepositoryClientData.GetAvailableSourcesResponse)(context.PopObject());
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				// Takes no arguments beyond the request identifier, so nothing has to be written
				// back into SequenceParameters on suspension.
				_niFBusNodeTagRepositoryServer.GetAvailableSourcesRequest(context.RequestIdentifier);

				context.Yield();
				if (context.WaitForResponse(1) == true)
					goto __l1;
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			DbC.AssertResponseType(this, context, typeof(NodeTagRepositoryClientData.GetAvailableSourcesResponse));
			if (context.ExecutionResult.IsSuccessful())
			{
				response = context.ExecutionResult.Result as NodeTagRepositoryClientData.GetAvailableSourcesResponse;
				// On success only the Sources of the response become the sequence data.
				context.SetSequenceResult(CoDIAException.Success, response.Sources);
			}
			else
				context.SetSequenceResult(context.ExecutionResult.Result);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			return;
		__l1:
			context.PushObject(response);
		}

		[SequenceImplementationFoundAttribute]
		[SynchronousExecutionAllowed] // the node tag servers answer before the yield
		private void Sequence_SegmentGetHostInterfaces_Proxy_B57CC8A6(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_SegmentGetHostInterfaces_Impl_B57CC8A6(context);
		}

		public void Sequence_SegmentGetHostInterfaces(SequenceContext context)
		{
			SequenceFunction function = new SequenceFunction(Sequence_SegmentGetHostInterfaces_Proxy_B57CC8A6);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = function;
			// This sequence has no arguments, so the proxy receives an empty parameter array.
			object[] parameters = new object[0] { };
			CoRoutine.ExecuteSequence(context, parameters);
		}

		private void Sequence_SegmentReadFieldDeviceTags_Impl_7D8A30FD(SequenceContext context, string niInterface)
		{
			NodeTagRepositoryClientData.GetNodeTagsResponse response = default(NodeTagRepositoryClientData.GetNodeTagsResponse);
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			else
				context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition != 0)
				response = (NodeTagRepositoryClientData.GetNodeTagsResponse)(context.PopObject());
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				// Unlike the Alvatec read, this passes the interface name and a segment index of
				// 0.
				_niFBusNodeTagRepositoryServer.GetNodeTagsRequest(context.RequestIdentifier, niInterface, Guid.Empty, Guid.Empty, 0);

				context.Yield();
				if (context.WaitForResponse(1) == true)
					goto __l1;
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			DbC.AssertResponseType(this, context, typeof(NodeTagRepositoryClientData.GetNodeTagsResponse));
			if (context.ExecutionResult.IsSuccessful())
			{
				response = context.ExecutionResult.Result as NodeTagRepositoryClientData.GetNodeTagsResponse;
				context.SetSequenceResult(CoDIAException.Success, response.NodeTags);
			}
			else
				context.SetSequenceResult(context.ExecutionResult.Result);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			return;
		__l1:
			context.PushObject(response);
			// Writes niInterface back so that the proxy's string cast finds it when the body
			// resumes.
			context.SequenceParameters[0] = niInterface;
		}

		[SequenceImplementationFoundAttribute]
		[SynchronousExecutionAllowed] // the node tag servers answer before the yield
		private void Sequence_SegmentReadFieldDeviceTags_Proxy_7D8A30FD(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_SegmentReadFieldDeviceTags_Impl_7D8A30FD(context, (string)parameters[0]);
		}

		public void Sequence_SegmentReadFieldDeviceTags(SequenceContext context, string niInterface)
		{
			SequenceFunction function = new SequenceFunction(Sequence_SegmentReadFieldDeviceTags_Proxy_7D8A30FD);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = function;
			object[] parameters = new object[1] {
			niInterface
		};
			CoRoutine.ExecuteSequence(context, parameters);
		}

		/// <summary>
		/// The NiFBus server handles the source list and the field device tag reads; the Alvatec
		/// server handles the per-segment stored tag reads.
		/// </summary>
		INodeTagRepositoryServer _niFBusNodeTagRepositoryServer, _alvatecNodeTagRepositoryServer;

		/// <summary>
		/// Write-only setters; the container reads these only inside the sequence bodies, at the
		/// moment a request is sent.
		/// </summary>
		public INodeTagRepositoryServer NiFBusNodeTagRepositoryServer { set => _niFBusNodeTagRepositoryServer = value; }
		public INodeTagRepositoryServer AlvatecNodeTagRepositoryServer { set => _alvatecNodeTagRepositoryServer = value; }
	}
}
