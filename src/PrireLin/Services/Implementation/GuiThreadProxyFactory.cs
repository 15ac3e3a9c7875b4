/*
 * Runs interface calls and coroutine continuations on the thread that created the factory's window
 * handle, which is meant to be the GUI thread. Initialize builds the single hidden Form instance;
 * later, InvokeRequired and BeginInvoke on it decide whether work is queued to that thread or run
 * at once. CreateProxy wraps a MarshalByRefObject in a RealProxy, so each interface call goes
 * through Call and InvokeTarget. ProxyCoRoutineResponseToGuiThread starts a helper sequence that
 * takes a response meant for one request and passes it on to the original request on the GUI
 * thread. Exceptions on the GUI thread go to the system failure client if one is set, otherwise
 * they are rethrown.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using AsyncResult = BrinoLin.Infrastructure.AsynchronousExecution.AsyncResult;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;

namespace PrireLin.Services.Implementation
{
	/// <summary>
	/// Summary description for GuiThreadProxyFactory.
	/// </summary>
	public sealed partial class GuiThreadProxyFactory : Form
	{
		/// <summary>
		/// Signature used with BeginInvoke so that InvokeContinueSequence can be queued to the GUI
		/// thread with a request id and its result.
		/// </summary>
		private delegate void ContinueSequenceDelegate(int requestId, AsyncResult result);
		private delegate void InvokeTargetDelegate(MarshalByRefObject MBRObj, MethodBase callMethod, object[] callArgs, string CalleeInfo);
		/// <summary>
		/// The single instance whose window handle ties InvokeRequired and BeginInvoke to the GUI
		/// thread; it stays null until Initialize runs, and the static methods need it.
		/// </summary>
		static private GuiThreadProxyFactory _instance = null;
		/// <summary>
		/// While this is null, exceptions caught on the GUI thread are rethrown instead of being
		/// reported as fatal errors.
		/// </summary>
		private static ISystemFailureClient _sysFailClient = null;

		public static void Initialize()
		{
			// Whichever thread calls this owns the handle, so it must be the GUI thread for every
			// later marshalling to land there.
			_instance = new GuiThreadProxyFactory();
		}

		public GuiThreadProxyFactory()
		{
			// Creates the window handle without showing the form, because InvokeRequired and
			// BeginInvoke need an existing handle.
			CreateHandle();
		}

		/// <param name="sysFailClient"></param>
		public static void SetSystemFailureClient(ISystemFailureClient sysFailClient)
		{
			_sysFailClient = sysFailClient;
		}

		/// <param name="context"></param>
		public static void ContinueSequenceInGuiThread(SequenceContext context)
		{
			// Throws NullReferenceException if Initialize was never called, since _instance is
			// used without a check.
			if (_instance.InvokeRequired)
			{
				// BeginInvoke only queues the continuation and returns at once; the sequence
				// resumes later, when the GUI message loop handles it.
				_instance.BeginInvoke(new ContinueSequenceDelegate(InvokeContinueSequence), new object[] {context.RequestIdentifier, context.ExecutionResult.Result});
			}
			else
			{
				CoRoutine.ContinueSequence(context.RequestIdentifier, context.ExecutionResult.Result);
			}
		}

		/// <param name="sequenceDomainName"></param>
		/// <param name="originalRequestIdentifier"></param>
		/// <returns></returns>
		public static int ProxyCoRoutineResponseToGuiThread(string sequenceDomainName, int originalRequestIdentifier)
		{
			SequenceContext context = new SequenceContext(sequenceDomainName);
			new CoRoutineGuiHelper().Sequence_ProxyResponseToGuiThread(context, originalRequestIdentifier);
			// The caller hands this new identifier to the responder; when the response comes, the
			// helper sequence forwards it to originalRequestIdentifier.
			return context.RequestIdentifier;
		}

		private partial class CoRoutineGuiHelper
		{
			/// <summary>
			/// Starts the sequence: it waits (on the GUI thread) for the response to its own request
			/// identifier, has itself continued on the GUI thread, and hands the response on to
			/// the original requester there.
			/// </summary>
			public void Sequence_ProxyResponseToGuiThread(SequenceContext context, int originalRequestIdentifier)
			{
				if (context.IsDisposed())
				{
					throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
						"Re-create the SequenceContext object or set it to null to start sequence again.");
				}
				context.ContextInformation.SequenceFunction = Sequence_ProxyResponseToGuiThread_Proxy;
				CoRoutine.ExecuteSequence(context, new object[] { originalRequestIdentifier });
			}

			[SequenceImplementationFound(SequenceSynchronizationType.Required)]
			private void Sequence_ProxyResponseToGuiThread_Proxy(SequenceContext context)
			{
				// Each time the sequence is entered again, the original identifier is read back
				// from SequenceParameters, which the Impl refills before each suspension.
				Sequence_ProxyResponseToGuiThread_Impl(context, (int)context.SequenceParameters[0]);
			}

			private void Sequence_ProxyResponseToGuiThread_Impl(SequenceContext context, int originalRequestIdentifier)
			{
				AsyncResult result = null;

				if (context.ExecutionPosition < 0)
				{
					throw new ExecutionNotStartedException();
				}
				context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
				if (context.ExecutionPosition == 3)
				{
					// Locals are lost between re-entries, so the result pushed before waiting on
					// position 3 is popped here.
					result = (AsyncResult)context.PopObject();
				}
				if (context.ExecutionPosition > 3)
				{
					throw new ExecutionFinishedException();
				}

				// Stage one starts on the GUI thread and suspends until the response to this
				// context's own request identifier arrives.
				if (context.ExecutionPosition < 2)
				{
					DbC.AssertCurrentThreadIsGuiThread(typeof(GuiThreadProxyFactory));
					context.Yield();
					if (context.WaitForResponse(2))
					{
						context.SequenceParameters[0] = originalRequestIdentifier;
						return;
					}
					context.BreakAfterYield = true;
				}

				// Stage two may be resumed on any thread, so it posts its own continuation back to
				// the GUI thread and waits for it at position 3.
				if (context.ExecutionPosition < 3)
				{
					result = context.ExecutionResult.Result;
					GuiThreadProxyFactory.ContinueSequenceInGuiThread(context);
					context.Yield();
					if (context.WaitForResponse(3))
					{
						context.PushObject(result);
						context.SequenceParameters[0] = originalRequestIdentifier;
						return;
					}
					context.BreakAfterYield = true;
				}

				// Runs on the GUI thread and passes the result received in stage two on to the
				// original requester before the helper finishes.
				CoRoutine.ContinueSequence(originalRequestIdentifier, result);
				context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			}
		}

		private static void InvokeContinueSequence(int requestId, AsyncResult result)
		{
			try
			{
				CoRoutine.ContinueSequence(requestId, result);
			}
			catch (Exception ex)
			{
				// The exception is reported as fatal when a failure client is set; otherwise it is
				// rethrown from the GUI thread's message loop.
				if (_sysFailClient != null)
				{
					CoDIAException fatalError = new CoDIAException("Fatal: GuiThreadProxy caught exception in a component",ex);
					_sysFailClient.FatalErrorNotification("GuiThreadProxy", fatalError);
				}
				else
				{
					PrireLin.Infrastructure.Exceptions.ExceptionHelper.PreserveFullStackTrace(ex);
					throw;
				}
			}
		}

		/// <summary>
		/// Used to create a proxy
		/// </summary>
		/// <param name="objectToBeProxied">Object that should be proxied. Must be a subclass of MarshalByRefObject</param>
		/// <param name="type">Interface of the object that should be proxied.</param>
		/// <returns>New proxy object</returns>
		public static object CreateProxy(object objectToBeProxied, Type type)
		{
			DbC.Require(typeof (GuiThreadProxyFactory), type.IsInterface, "Only interfaces should be proxied");
			DbC.Require(typeof (GuiThreadProxyFactory), (objectToBeProxied != null), "objectToBeProxied is null");

			// An object that is not a MarshalByRefObject becomes null here and then fails the obj
			// != null check in the private overload.
			MarshalByRefObject mbrObject = objectToBeProxied as MarshalByRefObject;
			return CreateProxy(mbrObject, type);
		}

		private static object CreateProxy(MarshalByRefObject obj, Type type)
		{
			DbC.Require(typeof (GuiThreadProxyFactory), _instance != null, "Initialize() has to be called before calling CreateXXXProxy()!");
			DbC.Require(typeof (GuiThreadProxyFactory), (obj != null), "obj is null");

			// Each call makes a new RealProxy, which also registers the target object with
			// remoting (see the GuiThreadProxy constructor).
			GuiThreadProxy gtProxy = new GuiThreadProxy(type, obj, _instance);

			// the proxy of an interface (Mono does not see it as a MarshalByRefObject)
			return gtProxy.GetTransparentProxy();
		}

		#region ProxyClasses

		[PermissionSet(SecurityAction.Demand,Name="FullTrust")]
		internal class GuiThreadProxy : RealProxy
		{
			#region Members
			private readonly string _nameOfProxiedObject; // for debugging purposes
			private readonly GuiThreadProxyFactory _factory;
			private readonly MarshalByRefObject _marshalByRefObject;
			private readonly string _uri;

			#endregion

			#region Constructors

			public GuiThreadProxy(Type targetType, MarshalByRefObject targetObject, GuiThreadProxyFactory factory) : base(targetType)
			{
				_nameOfProxiedObject = targetType.Name;
				_marshalByRefObject = targetObject;
				// Marshal registers the target and gives it the URI that each intercepted call
				// message and CreateObjRef will carry.
				ObjRef objRef = RemotingServices.Marshal(_marshalByRefObject);
				_uri = objRef.URI;
				_factory = factory; 
			}

			#endregion

			#region Members of RealProxy

			public override IMessage Invoke(IMessage Message) 
			{
				IMessage returnMessage = null; 
				// Process requests to invoke a constructor on the server object. 
				IConstructionCallMessage ConstructMessage = Message as IConstructionCallMessage; 
				if (ConstructMessage != null) 
				{ 
					InitializeServerObject(ConstructMessage); 
					returnMessage = new ConstructionResponse( 
						null, ConstructMessage); 
				} 
				IMethodCallMessage CallMessage = Message as IMethodCallMessage; 
				if (CallMessage != null) 
				{ 
					// The intercepted message is marked with the registered URI of the target
					// before the call is dispatched.
					Message.Properties["__Uri"] = _uri; 
					_factory.Call(_marshalByRefObject, CallMessage, _nameOfProxiedObject);
					// The caller always gets a null return value and no out arguments; when Call
					// queued the work, this returns before the target method has run.
					returnMessage = new ReturnMessage( 
						null, null, 0, CallMessage.LogicalCallContext, CallMessage); 
				}

				DbC.Ensure(this, (returnMessage != null), "returnMessage not set", null);
				return returnMessage; 
			}

			
			/// <summary>
			/// Overridden to handle the CreateObjRef method and return a CustomObjRef instance.
			/// </summary>
			/// <param name="ServerType"></param>
			/// <returns></returns>
			public override ObjRef CreateObjRef(Type ServerType)
			{
				// The reference created here carries the proxy's registered URI instead of a newly
				// assigned one.
				CustomObjRef objRef = new CustomObjRef(_marshalByRefObject, ServerType);
				objRef.URI = _uri;
				return objRef;
			}

			[PermissionSet(SecurityAction.Demand,Name="FullTrust")]
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				base.GetObjectData(info, context);
			}

			#endregion
			#region Nested types

			/// <summary>
			/// Custom class that extends ObjRef with the serializable ancestor.
			/// </summary>
			[PermissionSet(SecurityAction.Demand,Name="FullTrust")]
			public class CustomObjRef : ObjRef
			{
				public CustomObjRef(MarshalByRefObject MBRObj, Type serverType) : base(MBRObj, serverType) {}

				[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
				public override void GetObjectData(SerializationInfo info, StreamingContext context)
				{
					base.GetObjectData(info, context);
				}
			}
			#endregion
		}

		#endregion

		private void Call(MarshalByRefObject mbrObj, IMethodCallMessage callMsg, string calleeInfo)
		{
			// Off the GUI thread the call is queued with BeginInvoke, without blocking; on the GUI
			// thread it runs synchronously right away.
			if (InvokeRequired)
				BeginInvoke(new InvokeTargetDelegate(InvokeTarget), new object[] { mbrObj, callMsg.MethodBase, callMsg.Args, calleeInfo});
			else
				InvokeTarget(mbrObj, callMsg.MethodBase, callMsg.Args, calleeInfo);
		}

		private void InvokeTarget(MarshalByRefObject mbrObj, MethodBase callMethod, object[] callArgs, string calleeInfo)
		{
			DbC.Require(this, !InvokeRequired, "InvokeTarget was called in wrong thread");

			Type type = mbrObj.GetType();
			LogTrace.Trace(this, "GuiThreadProxy \"" + calleeInfo + "\" calling " + type + "." + callMethod.Name + " with " + callArgs.Length + " arguments");
			try
			{
				// The call is made by reflection, so an exception thrown by the target arrives
				// wrapped in a TargetInvocationException.
				callMethod.Invoke(mbrObj, callArgs);
			}
			catch (Exception ex)
			{
				if (_sysFailClient != null)
				{
					CoDIAException fatalError = new CoDIAException("Fatal: GuiThreadProxy \"" + calleeInfo + "\" caught exception in a component",ex);
					_sysFailClient.FatalErrorNotification("GuiThreadProxy", fatalError);
				}
				else
				{
					PrireLin.Infrastructure.Exceptions.ExceptionHelper.PreserveFullStackTrace(ex);
					throw;
				}
			}
			LogTrace.Trace(this, "GuiThreadProxy \"" + calleeInfo + "\" calling " + type + "." + callMethod.Name + " succeeded.");
		}
	}
}
