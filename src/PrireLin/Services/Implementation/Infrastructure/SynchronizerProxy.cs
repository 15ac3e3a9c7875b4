/*
 * Wraps a MarshalByRefObject in a remoting transparent proxy for one interface, so that each
 * method call first asks the timer service to synchronize and only then runs on the target.
 * CreateProxy checks the inputs, and the constructor marshals the target and records its URI.
 * Invoke then runs each method call as a coroutine sequence. Sequence_Call boxes the arguments,
 * Sequence_Call_Proxy unboxes them on each run, and Sequence_Call_Impl sends the synchronize
 * request, suspends if it must wait, and finally invokes the method by reflection.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Messaging;
using System.Reflection;
using System.Security.Permissions;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Infrastructure.Base.TimerService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

namespace PrireLin.Services.Implementation.Infrastructure
{
	/// <summary>
	/// Proxy that synchronizes every call with the timer service before forwarding it.
	/// </summary>
	[PermissionSet(SecurityAction.Demand, Name="FullTrust")]
	internal class SynchronizerProxy : RealProxy
	{
		/// <summary>
		/// the name of the proxied type
		/// </summary>
		private readonly string _nameOfProxiedObject;

		/// <summary>
		/// The timer service server.
		/// </summary>
		private readonly ITimerServer _timerServer;

		/// <summary>
		/// my server reference
		/// </summary>
		private readonly MarshalByRefObject _marshalByRefObject;

		/// <summary>
		/// my URI
		/// </summary>
		private readonly string _uri;

        /// <summary>
        /// The name of the module of the service instance.
        /// </summary>
        private readonly string _moduleName;

        /// <summary>
        /// Domain name given to the new SequenceContext that Invoke creates for each call.
        /// </summary>
        private readonly string _sequenceDomain;

        /// <summary>
        /// Creates the proxy. This proxy will encapsulate the given Object.
        /// </summary>
        /// <param name="objectToBeProxied">it is the object which the new proxy will encapsulate. </param>
        /// <param name="type">The type which proxy should have.</param>
        /// <param name="timerServer">The timer service server.</param>
        /// <param name="moduleName">The name of the module of the service instance.</param>
        /// <param name="sequenceDomain">The domain name where the sequences execution.</param>
        /// <remarks>it will marshal the proxied object</remarks>
        /// <returns>the transparent proxy</returns>
        public static Object CreateProxy(Object objectToBeProxied, Type type, ITimerServer timerServer,
            string moduleName, string sequenceDomain)
        {
            // The proxy can only stand for an interface type, and the target must be a non-null
            // MarshalByRefObject because the constructor marshals it. Any failure is reported
            // through DbC.
            DbC.Require(typeof(SynchronizerProxy), type.IsInterface, "Only interfaces should be proxied");
            DbC.Require(typeof(SynchronizerProxy), objectToBeProxied != null, "objectToBeProxied is null");
            DbC.Require(typeof(SynchronizerProxy), objectToBeProxied is MarshalByRefObject, "objectToBeProxied is no MarshalByRefObject");

            SynchronizerProxy realProxy = new SynchronizerProxy(type, objectToBeProxied as MarshalByRefObject, timerServer, moduleName, sequenceDomain);

            // The transparent proxy implements the requested interface, so callers cast the
            // returned object to that type.
            return realProxy.GetTransparentProxy() as MarshalByRefObject;
        }

        private SynchronizerProxy(Type targetType,
            MarshalByRefObject targetObject,
            ITimerServer timerServer,
            string moduleName,
            string sequenceDomain)
            : base(targetType)
        {
            _nameOfProxiedObject = targetType.Name;
            _marshalByRefObject = targetObject;
            // Marshalling registers the target with remoting. The URI from its ObjRef is later
            // added to every forwarded call message as "__Uri".
            ObjRef refToMarshalledObject = RemotingServices.Marshal(_marshalByRefObject);
            _uri = refToMarshalledObject.URI;
            _timerServer = timerServer;
            _moduleName = moduleName;
            _sequenceDomain = sequenceDomain;
        }

        /// <summary>
        /// Forward call to encapsulated object.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public override IMessage Invoke(IMessage message)
        {
            IMessage returnMessage = null;

            // A construction call is answered by letting RealProxy create the server object and
            // returning a construction response.
            IConstructionCallMessage ctor = message as IConstructionCallMessage;
            if (ctor != null)
            {
                InitializeServerObject(ctor);

                returnMessage = new ConstructionResponse(null, (IMethodCallMessage)message);
            }

            IMethodCallMessage msg = message as IMethodCallMessage;
            if (msg != null)
            {
                //add uri to be known by the messages receivers
                message.Properties["__Uri"] = _uri;

                // Each call gets a fresh SequenceContext, so no sequence state is shared between
                // calls.
                Sequence_Call(new SequenceContext(_sequenceDomain), _marshalByRefObject, msg, _nameOfProxiedObject);
                // The reply carries no return value and no out arguments, only the call's logical
                // call context.
                returnMessage = new ReturnMessage(null, null, 0, msg.LogicalCallContext, msg);
            }

            // A message that is neither a construction call nor a method call leaves returnMessage
            // null and fails this contract check.
            DbC.Ensure(this, returnMessage != null, "returnMessage not set");

            return returnMessage;
        }

        /// <summary>
        /// Runs in one or two passes. At position 0 it sends the synchronize request and yields. If
        /// WaitForResponse(1) reports that it must wait, the locals and the three arguments are
        /// saved in the context and the method returns. When re-entered at position 1, the saved
        /// locals are popped, part 1 is skipped, and the target is invoked. If no wait is needed,
        /// BreakAfterYield is set and the invoke happens in the same pass.
        /// </summary>
        private void Sequence_Call_Impl_0E1FEB09(SequenceContext context, MarshalByRefObject mbrObj,
            IMethodCallMessage callMsg, string calleeInfo)
        {
            object[] savedLocals = null;

            #region Pre-Execution-Point-Handler
            // A negative position is rejected as not started, and a position above 1 is rejected
            // further down as already finished.
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
            {
                savedLocals = (object[])(context.PopObject());
            }
            #endregion

            #region Execution-Part-1
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                {
                    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                }
                #region Break-Conditions
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic
                    .AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();
                #endregion
                // The request is tagged with the context's request identifier and the module name.
                _timerServer.SynchronizeRequest(context.RequestIdentifier, _moduleName);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    //[Post]-Execution-Point-Marker
                    context.PushObject(savedLocals);
                    // Parameters are written back in the order Sequence_Call_Proxy reads them when
                    // the sequence resumes.
                    context.SequenceParameters[0] = mbrObj;
                    context.SequenceParameters[1] = callMsg;
                    context.SequenceParameters[2] = calleeInfo;
                    return;
                }
                context.BreakAfterYield = true;
            }
            #endregion

            #region Break-Conditions
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic
                .AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            #endregion
            LogTrace.Trace(this, "SynchronizerRealProxy \"" + calleeInfo + "\" calling ."
                + callMsg.MethodBase.Name + " with " + callMsg.Args.Length + " arguments");

            // The target's return value is discarded, and exceptions from the reflected call are
            // not caught here. The state becomes Finished only after the call returns.
            callMsg.MethodBase.Invoke(mbrObj, callMsg.Args);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }


        /// <summary>
        /// Entry point bound as the SequenceFunction. Its casts unbox the three parameters and must
        /// match the order used in Sequence_Call.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_Call_Proxy_0E1FEB09(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            this.Sequence_Call_Impl_0E1FEB09(context,
                (MarshalByRefObject)parameters[0],
                (IMethodCallMessage)parameters[1],
                (string)parameters[2]);
        }

        private void Sequence_Call(SequenceContext context, MarshalByRefObject mbrObj,
            IMethodCallMessage callMsg, string calleeInfo)
        {

            SequenceFunction func = new SequenceFunction(this.Sequence_Call_Proxy_0E1FEB09);
            if (context == null)
            {
                context = new SequenceContext();
            }

            // A null context has already been replaced by a new one, but a disposed context cannot
            // be reused.
            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException(
                    "SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is disposed. "
                    + "Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = func;
            const int argumentCount = 3;
            // boxing
            object[] arguments = new object[argumentCount];
            // Index 0 is the target, 1 the call message and 2 the callee name. Sequence_Call_Proxy
            // and the suspend path both rely on this order.
            arguments[0] = mbrObj;
            arguments[1] = callMsg;
            arguments[2] = calleeInfo;
            CoRoutine.ExecuteSequence(context, arguments);
        }
	}
}
