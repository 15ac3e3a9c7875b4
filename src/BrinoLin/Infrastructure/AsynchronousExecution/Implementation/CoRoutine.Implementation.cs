using System;
using System.ComponentModel;
using System.Threading;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Infrastructure.Win32;
using Microsoft.Win32;

namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
	/// <summary>
	/// Holds more informations about a sequence context. You usually do not need this informations unless you develop using
	/// an external sequence compiler.
	/// </summary>
	public class SequenceContextInformation
	{
		/// <summary>
		/// Stores whether to dispose context automatically after close().
		/// </summary>
		private readonly bool _AutoDispose;

		/// <summary>
		/// Stores sequence entry point.
		/// </summary>
		private SequenceFunction _SequenceFunction;

		/// <summary>
		/// Stores the parent sequence context in case of child sequence.
		/// </summary>
		private readonly SequenceContext _ParentSequenceContext;

		/// <summary>
		/// Is the sequence operating in a synchronization context.
		/// </summary>
		private bool _Synchronized;

		/// <summary>
		/// If the sequence is running in an synchronized context, this flag is used to indicate
		/// whether synchronous continuation of 
		/// the sequence after yield is allowed.
		/// </summary>
		private bool _SynchronousContinueAllowed;

		/// <summary>
		/// Sequence domain name.
		/// </summary>
		private readonly string _SequenceDomainName;

		/// <summary>
		/// Whether the user wants to handle local variables manually.
		/// </summary>
		private bool _ManualLocalVariables;

		/// <summary>
		/// .Ctor
		/// </summary>
		internal SequenceContextInformation(
			bool autoDispose, string sequenceDomainName, SequenceContext parentContext,
			SequenceSynchronizationType syncType
			)
		{
			_AutoDispose = autoDispose;
			_SequenceFunction = null;
			_ParentSequenceContext = parentContext;
			// Synchronized starts true unless synchronization is Required; for a child, it is
			// replaced by the parent's value.
			_Synchronized = syncType != SequenceSynchronizationType.Required;

			if (parentContext != null)
			{
				_Synchronized = parentContext.ContextInformation._Synchronized;
				_SynchronousContinueAllowed = parentContext.ContextInformation._SynchronousContinueAllowed;
			}
			_SequenceDomainName = sequenceDomainName;
			_ManualLocalVariables = false;
			// Resets the continue flag after the parent's value was copied, so a child never
			// inherits it; only the entry point's attribute can set it.
			_SynchronousContinueAllowed = false;
		}

		/// <summary>
		/// Returns whether this is a sequence context related to a child sequence.
		/// </summary>
		public bool IsChildContext
		{
			get { return _ParentSequenceContext != null; }
		}

		/// <summary>
		/// If true there are manual storage of local variables is active. This means the user
		/// uses PushObject(...) and PopObject() methods. The manual usage of these has usually
		/// a better performance in active execution style, and should be only used there.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsManualLocalVariables
		{
			get { return _ManualLocalVariables; }
		}

		/// <summary>
		/// Returns the parent sequence context for child sequences. Do not use it from user code.
		/// </summary>
		internal SequenceContext ParentSequenceContext
		{
			get { return _ParentSequenceContext; }
		}

		internal object SyncRoot
		{
			get { return this; }
		}

		/// <summary>
		/// Whether the sequence is synchronized with the application.
		/// </summary>
		public bool IsSynchronized
		{
			get { return _Synchronized; }
		}

		/// <summary>
		/// In <see cref="IsSynchronized"/> is <code>true</code> you can call synchronous calls
		/// to request actions. The execution will be continued immediately (if the synchronous
		/// channel does not block this).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsSynchronousContinueAllowed
		{
			get { return _SynchronousContinueAllowed; }
		}

		/// <summary>
		/// Whether to dispose context automatically after action is called (only for internal usage - do not use it)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsAutoDispose
		{
			get { return _AutoDispose; }
		}

		/// <summary>
		/// Holds the sequence function to be executed within the context.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SequenceFunction SequenceFunction
		{
			get { return _SequenceFunction; }
			set
			{
				DbC.RequireParameterNotNull(this, value);
				bool sync;
				checkEntryPoint(value, out sync);
				// An unsynchronized context stays unsynchronized; otherwise the entry point's
				// attribute decides, and a child must match its parent.
				if (_Synchronized)
				{
					if (ParentSequenceContext != null)
						DbC.Assert(this,
												ParentSequenceContext.ContextInformation.IsSynchronized == sync,
												"Parent and child sequence must have same synchronization type");
					_Synchronized = sync;
				}
				_SequenceFunction = value;
			}
		}

		/// <summary>
		/// The thread instance for the "SequenceDiagnosticThread".
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SequenceDiagnosticThread DiagnosticThread { get; set; }

		/// <summary>
		/// Holds the sequence domain.
		/// </summary>
		public string SequenceDomainName
		{
			get { return _SequenceDomainName; }
		}

		private void checkEntryPoint(SequenceFunction entryPoint, out bool bSynchronized)
		{
			var bHasEntryPointAttribute = false;
			// The default is synchronized; only a SequenceImplementationFound attribute requiring
			// synchronization turns it off.
			bSynchronized = true;

			object[] sequenceImplementation =
				entryPoint.Method.GetCustomAttributes(typeof (SequenceImplementationFoundAttribute), false);

			if (sequenceImplementation.Length > 0)
			{
				// Manual storage and synchronous continuation are read only from methods carrying
				// SequenceImplementationFound; a plain [Sequence] method keeps both flags off.
				var sequenceImplementationFoundAttribute = sequenceImplementation[0] as SequenceImplementationFoundAttribute;
				SequenceSynchronizationType synchronizationType = sequenceImplementationFoundAttribute.SequenceSynchronizationType;
				if (synchronizationType == SequenceSynchronizationType.Required || synchronizationType == SequenceSynchronizationType.Synchronous)
				{
					bSynchronized = false;
				}
				bHasEntryPointAttribute = true;
				// Did the user set local variables storage policy to manual?
				sequenceImplementation =
					entryPoint.Method.GetCustomAttributes(typeof (ManualLocalVariablesStorageAttribute), false);
				if (sequenceImplementation.Length > 0)
				{
					_ManualLocalVariables = true;
				}
				// Did the user allow synchronous continuation after yield,
				// if sequence runs in a synchronous context?
				sequenceImplementation =
					entryPoint.Method.GetCustomAttributes(typeof (SynchronousExecutionAllowedAttribute), false);
				if (sequenceImplementation.Length > 0 || synchronizationType == SequenceSynchronizationType.Synchronous)
				{
					_SynchronousContinueAllowed = true;
				}
			}
			else
			{
				sequenceImplementation = entryPoint.Method.GetCustomAttributes(typeof (SequenceAttribute), false);
				if (sequenceImplementation.Length > 0)
				{
					bHasEntryPointAttribute = true;
				}
			}

			DbC.Assert(this, bHasEntryPointAttribute,
			                        "The attribute [Sequence] should be applied to ExecutionEntryPoint function.");
		}
	}


	/// <summary>
	/// SequenceDiagnosticThread Class
	/// </summary>
	public sealed class SequenceDiagnosticThread
	{
		/// <summary>
		/// this is a diagnotic thread context
		/// </summary>
		private volatile bool _threadAction;

		/// <summary>
		/// The two events form a handshake: the controller sets _waitEvent to let the thread run,
		/// and the thread sets _waitSettledEvent via DiagThreadReady when it reaches its next stop.
		/// </summary>
		private Thread _diagnosticThread;
		private AutoResetEvent _waitEvent = new AutoResetEvent(false);
		private readonly AutoResetEvent _waitSettledEvent = new AutoResetEvent(false);
		private bool _closeCalled;
		private readonly SequenceFunction _diagnosticFunction;
		private readonly SequenceContext _context;

		/// <summary>
		/// Instantiates the new <see cref="SequenceDiagnosticThread"/> class.
		/// </summary>
		/// <param name="name">Name to be used for new thread.</param>
		/// <param name="diagFunction">Diagnostic function.</param>
		/// <param name="context">Sequence context.</param>
		public SequenceDiagnosticThread(string name, SequenceFunction diagFunction, SequenceContext context)
		{
			DbC.RequireParameterNotNull(this, diagFunction);
			DbC.RequireParameterNotNull(this, context);
			DbC.RequireParameterNotNull(this, name);
			DbC.Assert(this, name != string.Empty, "Diagnostic thread name cannot be empty");

			_diagnosticThread = new Thread(Run);
			_diagnosticThread.IsBackground = true;
			_diagnosticThread.Name = context.RequestIdentifier + ": " + name;
			_context = context;
			_diagnosticFunction = diagFunction;
		}

		private void Run()
		{
			_diagnosticFunction(_context);
		}

		public object[] TempLocals { get; set; }

		/// <summary>
		/// Returns thread context.
		/// </summary>
		public bool IsDiagThreadContext
		{
			get { return _threadAction; }
		}

		/// <summary>
		/// Starts diagnostic thread execution.
		/// </summary>
		public void Start()
		{
			// IsDiagThreadContext is true only while the controller is blocked waiting on the
			// diagnostic thread.
			_threadAction = true;
			_diagnosticThread.Start();
			// Blocks with an infinite timeout until the thread signals DiagThreadReady; if the
			// function never calls it, Start never returns.
			Win32Api.WaitForSingleObject(_waitSettledEvent.SafeWaitHandle.DangerousGetHandle(), -1);
			_threadAction = false;
		}

		/// <summary>
		/// Goes to next yield point.
		/// </summary>
		public void GotoNextYield()
		{
			_threadAction = true;
			_waitEvent.Set();
			Win32Api.WaitForSingleObject(_waitSettledEvent.SafeWaitHandle.DangerousGetHandle(), -1);
			_threadAction = false;
		}

		/// <summary>
		/// Returns a value whether execution should continue.
		/// </summary>
		public bool GoOn
		{
			get { return !_closeCalled; }
		}

		/// <summary>
		/// Invoice this method if is diagThread ready.
		/// </summary>
		public void DiagThreadReady()
		{
			_waitSettledEvent.Set();
		}

		/// <summary>
		/// Returns wait event.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public AutoResetEvent GetWaitEvent()
		{
			return _waitEvent;
		}

		/// <summary>
		/// Closes the diagnostic thread.
		/// </summary>
		public void Close()
		{
			// GoOn turns false before the wake-up, so a thread released from its wait sees the
			// close request and can exit before the Join.
			_closeCalled = true;
			_threadAction = true;
			if (_diagnosticThread.IsAlive)
			{
				_waitEvent.Set();
				_diagnosticThread.Join();
			}

			_threadAction = false;
			// The event is discarded only after the thread has been joined, so the thread no
			// longer waits on it.
			_waitEvent.Close();
			_waitEvent = null;
			_diagnosticThread = null;
		}

		/// <summary>
		/// The setting is read once per process; later changes take effect only through
		/// LateStartDiagThreads.
		/// </summary>
		private static bool _areDiagThreadsEnabled = GetDiagThreadsEnabled();

		/// <summary>
		/// Signalize wheter the debug <see cref="SequenceDiagnosticThread"/> are enabled or not.
		/// </summary>
		public static bool AreDiagThreadsEnabled
		{
			get { return _areDiagThreadsEnabled; }
		}

		private static bool GetDiagThreadsEnabled()
		{
			var bEnabled = false;
			try
			{
				var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\ZenbeFen\\CoRoutineCompiler");
				if (key != null)
				{
					var subKey = (string)key.GetValue("RuntimeDeactivateDiagnosticThreads");
					if (subKey != null)
					{
						// Diagnostic threads are enabled only when the value exists and is not
						// "TRUE", ignoring case and surrounding whitespace; a missing key or
						// value, or any read error, leaves them off.
						if (subKey.Trim().ToUpper() != "TRUE")
						{
							bEnabled = true;
						}
					}
					key.Close();
				}
			}
			catch (Exception)
			{
			}
			return bEnabled;
		}

		/// <summary>
		/// Starts a diagnostic thread for each context that lacks one, blocking on each until it
		/// settles, then marks them enabled; calling it again asserts.
		/// </summary>
		public static void LateStartDiagThreads(SequenceContext[] contexts)
		{
			DbC.Assert(typeof (SequenceDiagnosticThread), !AreDiagThreadsEnabled,
			                        "DiagThreads are already enabled!");
			foreach (var context in contexts)
			{
				if (context.ContextInformation != null)
				{
					if (context.ContextInformation.DiagnosticThread == null)
					{
						context.ContextInformation.DiagnosticThread = new SequenceDiagnosticThread(context.ToString(),
						                                                                           context.ContextInformation.
						                                                                               SequenceFunction,
						                                                                           context);

						context.ContextInformation.DiagnosticThread.Start();
					}
				}
			}
			_areDiagThreadsEnabled = true;
		}
	}

	/// <summary>
	/// Class to create a pool of threads for SequenceDiagnosticThreads
	/// </summary>
	public class SequenceDiagnosticThreadPool
	{
		/// <summary>
		/// fetch a new thread from pool
		/// <returns>a thread</returns>
		/// </summary>
		public static Thread GetThread(ThreadStart fn)
		{
			return new Thread(fn);
		}

		/// <summary>
		/// Thread has finished his work
		/// </summary>
		/// <param name="t">Thread</param>
		public static void ThreadFinished(Thread t)
		{
		}
	}
}
