namespace BrinoLin.Infrastructure.Logging
{
	using System;
	using System.Reflection;
	using System.Text;
  using System.Runtime.Remoting;

	using log4net;
	using log4net.Core;

  using BrinoLin.Infrastructure.Text;

	/// <summary>
	/// This class is a collection of TRACE logging methods supporting an tracing of the code execution in detail for testing purposes.
	/// </summary>
	public static class LogTrace
	{
		#region Fields ...

		/// <summary>
		/// Read once when the type is initialised. A trace level switched on or off later does not
		/// change the gated methods below.
		/// </summary>
		private static readonly bool _LogLevelTraceEnabled = Log.IsEnabledFor.Level(typeof(LogTrace), Level.Trace);
		#endregion Fields ...

    #region Functions ...
    #region Public ...

    /// <summary>
    /// Traces the entry of a method of o with its arguments (as Method.Enter).
    /// </summary>
    public static void LogEnter(this object o, string methodName, params object[] args)
    {
      Method.Enter(o, methodName, args);
    }

    /// <summary>
    /// Traces the exit of a method of o with its result.
    /// </summary>
    public static void LogExit(this object o, string methodName, object result)
    {
      Trace(o, "Leaving method: " + methodName + " = " + result);
    }

    /// <summary>
    /// Dropped without building anything when trace was off at start-up.
    /// </summary>
    public static void Trace(object o, string message)
    {
      if (_LogLevelTraceEnabled)
      {
        Log.DoLog(Level.Trace, o, message, null);
      }
    }

    public static void Trace(object o, string message, System.Exception exception)
    {
      if (_LogLevelTraceEnabled)
      {
        Log.DoLog(Level.Trace, o, message, exception);
      }
    }
    #endregion Public ...
    #endregion Functions ...

		#region Namespaces ...

		/// <summary>
		/// Assertion logging 
		/// </summary>
		public static class Assertion
		{
			#region Functions ...
			#region Public ...

			/// <summary>
			/// An assertion failed, log as appropriate.
			/// </summary>
			/// <param name="o">The object that reports the failed assertion.</param>
			/// <param name="message">The message describing the failed assertion.</param>
			public static void Fail(object o, string message)
      {
        // Fatal level, written no matter what the trace flag says.
        Log.DoLog(Level.Fatal, o, "Assertion failed: " + message, null);
			}

			/// <summary>
			/// An assertion failed, log as appropriate.
			/// </summary>
			/// <param name="o">The object that reports the failed assertion.</param>
			/// <param name="message">The message describing the failed assertion.</param>
			/// <param name="exception">The exception belonging to the failed assertion.</param>
			public static void Fail(object o, string message, System.Exception exception)
			{
        Log.DoLog(Level.Fatal, o, "Assertion failed: " + message, exception);
			}
			#endregion Public ...
			#endregion Functions ...
		}

		/// <summary>
		/// Method call logging.
		/// </summary>
		public static class Method
		{
			#region Constants ...

			private const string _LoggerRoot = "InterComponentMessages.";
			#endregion Constants ...

			#region Functions ...
			#region Public ...

			/// <summary>
      /// Produces logging output, reporting a method call.
      /// Enter is called at the entry of the methodName method by the method of o, which itself might be called
      /// by the method context.
      /// </summary>
      /// <param name="o">The object that has called the method which entry had to be reported.</param>
      /// <param name="MethodName">Name of method that is entered.</param>
			/// <param name="args">The array of arguments of the method, that is entered.</param>
			public static void Enter(object o, string MethodName, params object[] args)
			{
        // A null context means no prefix is added before the method name.
        Enter(o, (LazyString)null, MethodName, args);
			}

      /// <summary>
      /// Example: context "Conn" and name "Open" with args 1 and "x" give: Entering method: Conn:
      /// Open( 1, "x" ).
      /// </summary>
      public static void Enter(object o, LazyString context, string MethodName, params object[] args)
			{
        if (_LogLevelTraceEnabled)
		    {
			    Level level = Level.Trace;
          System.Text.StringBuilder sb = new System.Text.StringBuilder();
			    sb.Append("Entering method: ");
				    if (context != null)
					    {
            sb.Append(context.ToString());
						    sb.Append(": ");
					    }
				    sb.Append(MethodName);
          ArgsToStringBuilder(sb, args);
			    Log.DoLog(level, o, sb.ToString(), null);
        }
			}

			/// <summary>
			/// Produces logging output, reporting a method invocation.
			/// NOTE: method name itself not displayed.
			/// </summary>
      /// <param name="o">The object that invoked the method.</param>
			/// <param name="args">The array of arguments of the method, that has been invoked.</param>
			public static void Invoke( object o, params object[] args)
			{
        if (_LogLevelTraceEnabled)
		    {
			    Level level = Level.Trace;
			    System.Text.StringBuilder sb = new System.Text.StringBuilder();
			    sb.Append("Invoking method: ");
			    ArgsToStringBuilder(sb, args);
			    Log.DoLog(level, o, sb.ToString(), null);
		    }
			}

			/// <summary>
			/// Produces logging output, through reporting a method invocation.
			/// Invoke is called by the method context to call the method methodName of o.
      /// </summary>
			/// <param name="o">The object that is invoked by the method method from the object context.</param>
      /// <param name="MethodName">Name of method that is invoked by the method from the object context.</param>
			/// <param name="args">The array of arguments of the arguments of the method that is invoked.</param>       		
			public static void Invoke(object o, string MethodName, params object[] args)
			{
        Invoke(o, (LazyString)null, MethodName, args);
			}

			public static void Invoke(object o, LazyString context, string MethodName, params object[] args)
			{
        if (_LogLevelTraceEnabled)
		    {
			    Level level = Level.Trace;
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
				    sb.Append("Invoking method: ");
					if (context != null)
						{
							sb.Append(context.ToString());
							sb.Append(": ");
						}
				    sb.Append(MethodName);
					ArgsToStringBuilder(sb, args);
				    Log.DoLog(level, o, sb.ToString(), null);
		    }
			}

			/// <summary>
			/// Produces logging output, through reporting a method call.
			/// Call is called by the method context to call the methodName method of o.
			/// </summary>
			/// <param name="o">The object that is called by the context method.</param>
			/// <param name="MethodName">Name of the method that is call by the context method.</param>
			/// <param name="args">The array of arguments of the methodName method that is call by the context method.</param>
			public static void Call( object o, string MethodName, params object[] args)
			{
        Call(o, (LazyString)null, MethodName, args);
			}

			public static void Call( object o, LazyString context, string MethodName, params object[] args)
			{
        if (_LogLevelTraceEnabled)
        {
				  Level level = Level.Trace;
				  System.Text.StringBuilder sb = new System.Text.StringBuilder();
				  sb.Append("Calling method: ");
					if (context != null)
					{
						sb.Append(context.ToString());
						sb.Append(": ");
					}
				  sb.Append(MethodName);
				  ArgsToStringBuilder(sb, args);
				  Log.DoLog(level, o, sb.ToString(), null);
			  }
      }

			/// <summary>
			/// Produces logging output, through reporting the entry of a method, which is a part of the execution of a state machine signal.
			/// StateMachineSignalEnter is called by the method context, which executes the methodName method of the StateMachine, because 
			/// it has received the method signal.
			/// </summary>
			/// <param name="o">The object that is called by the context method.</param>
			/// <param name="curState">Name of the current state.</param>
			/// <param name="signal">Name of the current signal.</param>
			public static void StateMachineSignalEnter(object o, string curState, string signal, params object[] args)
			{
				// Checked on every call at Info level for the given object, not through the cached
				// trace flag.
				if (Log.IsEnabledFor.Level(o, Level.Info))
				{
					Level level = Level.Info;
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					sb.Append("Begin Execute signal: ");
					sb.Append(signal);
          ArgsToStringBuilder(sb, args);
					Log.DoLog(level, o, sb.ToString(), null);
				}
			}

			/// <summary>
			/// Produces logging output, through reporting an exit from a method, which is a part of the execution of a state machine signal.
			/// StateMachineSignalExit is called by the method context, which executes the methodName method of the StateMachine, because 
			/// it has received the method signal.
			/// </summary>
			/// <param name="o">The object that is called by the context method.</param>
			/// <param name="signal">Name of the current signal.</param>
      /// <param name="args">The array of arguments of the method, that has been ended.</param>
			public static void StateMachineSignalExit(object o, string signal, params object[] args)
			{
				if(Log.IsEnabledFor.Level(o, Level.Info))
				{
					Level level = Level.Info;
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					sb.Append("Finished signal execution: ");
					sb.Append(signal);
          // The limit of 1 means only the first argument is written.
          ArgsToStringBuilder(sb, args, 1);
					Log.DoLog(level, o, sb.ToString(), null);
				}
			}

      /// <summary>
      /// Enter logger for queued invocations : method to log a queued invocation
      /// valid names for CallerInfo and CalleeInfo :
      /// - SM=system manager
      /// - APP=SubscriptionManager
      /// - DA=DataAccess (base layer)
      /// - A=Archive
      /// - DB=Database access service
      /// </summary>
      /// <param name="CallerInfo">Module info of the caller.</param>
      /// <param name="CalleeInfo">Module info of the callee.</param>
      /// <param name="MBRObj">The object the call is executed on.</param>
      /// <param name="CalleeMethodBase">The method that is executed.</param>
      /// <param name="args">The arguments of the executed method.</param>
      public static void EnterQueued(string CallerInfo, string CalleeInfo, MarshalByRefObject MBRObj, MethodBase CalleeMethodBase, params object[] args)
      {
        string objectTypeName = MBRObj.GetType().Name;
        // Example: callee "DA" and an object of type Foo give the logger
        // "InterComponentMessages.DA.Foo.Exec". The message is logged under that name at Debug
        // level, not under the object.
        string LoggerName = _LoggerRoot + CalleeInfo + "." + objectTypeName + ".Exec";
        if (LogTrace.Method.IsEnabledFor.EnterQueued(LoggerName))
        {
          Level logLevel = Level.Debug;

          // A null caller is shown as a placeholder instead of an empty text.
          if (CallerInfo == null)
            CallerInfo = "<noModuleInfo>";
          System.Text.StringBuilder msgBuilder = new System.Text.StringBuilder();
          msgBuilder.Append("Execute call from : ");
          msgBuilder.Append(CallerInfo);
          msgBuilder.Append(" to: ");
          msgBuilder.Append(CalleeMethodBase.Name);
          ArgsToStringBuilder(msgBuilder, args);
          Log.DoLog(logLevel, LoggerName, msgBuilder.ToString(), null);
        }
      }

			/// <summary>
			/// Produces logging output, through reporting a proper exit of a method (without exceptions).
			/// TerminateNormally is called at the exit of the method, which itself might be called
			/// by the method context.
			/// </summary>
			/// <param name="o">The object that has returned normally from the method wich exit had to be reported.</param>
			public static void TerminateNormally(object o, string methodName)
			{
        if (_LogLevelTraceEnabled)
		    {
			    System.Text.StringBuilder sb = new System.Text.StringBuilder();
			    sb.Append("Exiting method: ");
			    sb.Append(methodName);
			    Log.DoLog(Level.Trace, o, sb.ToString(), null);
		    }
			}

			/// <summary>
			/// Produces logging output, through reporting a proper exit of a method (without exceptions).
			/// TerminateNormally is called at the exit of the method, which itself might be called by the method context
			/// </summary>
			/// <param name="o">The object that has returned normally from the method wich exit had to be reported.</param>
			/// <param name="result">the result of the method wich exit has to be reported.</param>
			public static void TerminateNormally(object o, string methodName, object result)
			{
        if (_LogLevelTraceEnabled)
		    {
			    System.Text.StringBuilder sb = new System.Text.StringBuilder();
			    sb.Append("Exiting method: ");
			    sb.Append(methodName);
			    sb.Append("; Result: ");
			    sb.Append(result);
			    Log.DoLog(Level.Trace, o, sb.ToString(), null);
		    }
			}

      /// <summary>
      /// Produces logging output, through reporting the exit of method with return values
      /// </summary>
      /// <param name="o">The object that has returned from the method.</param>
      /// <param name="context">The context of the method.</param>
      /// <param name="MethodName">Name of the method that is exited.</param>
      /// <param name="args">The return values of the method.</param>
      public static void TerminateNormally(object o, LazyString context, string MethodName, params object[] args)
      {
        if (_LogLevelTraceEnabled)
		    {
			    Level logLevel = Level.Trace;
			    System.Text.StringBuilder sb = new System.Text.StringBuilder();
			    sb.Append("Exiting method: ");
					if (context != null)
						{
							sb.Append(context.ToString());
							sb.Append(": ");
						}
				    sb.Append(MethodName);
					ArgsToStringBuilder(sb, args);
          Log.DoLog(logLevel, o, sb.ToString(), null);
		    }
      }

			/// <summary>
			/// Produces logging output, through reporting an abnormal method termination.
			/// TerminateAbnormal is called at the exit of the method the exit of which had to be reported, but which 
			/// exited abnormally due to an exception.
			/// </summary>
			/// <param name="o">The object that exits from the method and reports this exit.</param>
			/// <param name="reason">The reason for the abnormally method termination.</param>
			public static void TerminateAbnormal(object o, string reason)
			{
				// Warn level, written whatever the trace flag says.
				Log.DoLog(Level.Warn, o, "Abnormal method termination: " + reason, null);
			}

			/// <summary>
			/// Produces logging output, through reporting an abnormal method termination.
			/// TerminateAbnormal is called at the exit of the method the exit of which had to be reported, but which 
			/// exited abnormally due to an exception.
			/// </summary>
			/// <param name="o">The object that exits from the method and reports this exit.</param>
			/// <param name="reason">The reason for the abnormally method termination.</param>
			/// <param name="result">The result of the method the exit of which is reported.</param>
			public static void TerminateAbnormal(object o, string reason, object result)
			{
				Log.DoLog(Level.Warn, o, "Abnormal method termination: " + reason + "; Result: " + result, null);
			}

			/// <summary>
			/// Produces logging output, through reporting an abnormal method termination.
			/// TerminateAbnormal is called at the exit of the method the exit of which had to be reported, but which 
			/// exited abnormally due to an exception.
			/// </summary>
			/// <param name="o">The object that exits from the method and reports this exit.</param>
			/// <param name="reason">The reason for the abnormally method termination.</param>
			/// <param name="result">The result of the method the exit of which is reported.</param>
			public static void TerminateAbnormal(object o, string methodName, string reason, object result)
			{
				Log.DoLog(Level.Warn, o, "Exiting method: " + methodName + "; abnormal termination: " + reason + "; Result: " + result, null);
			}

      /// <summary>
      /// Not gated by the trace flag. Whether it appears depends only on the Trace level of the
      /// object's logger.
      /// </summary>
      public static void Disposing(object o)
      {
        Log.DoLog(Level.Trace, o, "Disposing object", null);
      }

      private static void ArgsToStringBuilder(StringBuilder appendToThis,
        object[] args)
      {
        // Int32.MaxValue means every argument is written.
        ArgsToStringBuilder(appendToThis, args, Int32.MaxValue);
      }

			static private void ArgsToStringBuilder(StringBuilder appendToThis,
				object[] args, int argMaxEmitCount)
			{
        StringBuilder sb = appendToThis;
				// A null array appends nothing, not even the brackets.
				if (args == null)
					return;
				sb.Append("( ");
				try
				{
					// The ", " separator depends on the full length, not on the limit. With limit
					// 1 and three arguments the output is "( a,  ...  )".
					for (int i = 0; i < args.Length && i < argMaxEmitCount; i++)
					{
						object arg = args[i];
						if (arg == null)
						{
							sb.Append("<null>");
						}
						else if (System.Runtime.Remoting.RemotingServices.IsTransparentProxy(arg))
						{
							sb.Append("<Proxy>");
						}
						else if (arg is string)
						{
							sb.Append('"');
							sb.Append(arg);
							sb.Append('"');
						}
						else if (arg is System.Array
							&& !(arg is byte[]))
						{
							System.Array sbArg = arg as System.Array;
							sb.Append("{ ");
							bool First = true;
							foreach (object arrayElement in sbArg)
							{
								if (!First) sb.Append("; ");
								else First = false;
								if (arrayElement == null)
									sb.Append("<null>");
								else
									sb.Append(arrayElement.ToString());
							}
							sb.Append(" }");
						}
						else
						{
							sb.Append(arg.ToString());
						}
						if (i + 1 < args.Length)
							sb.Append(", ");
					}
				}
				catch (System.Exception)
				{
				}
				if (argMaxEmitCount < args.Length)
					sb.Append(" ... ");
				sb.Append(" )");
			}
			#endregion Public ...
			#endregion Functions ...

      #region Namespaces ...
      /// <summary>
      /// These checks ask the logger of the given object each time, at the level the matching
      /// method writes at. They do not use the cached trace flag.
      /// </summary>
      public static class IsEnabledFor
      {
        public static bool Call(Object o)
        {
          return Log.IsEnabledFor.Level(o, Level.Trace);
        }

        public static bool Enter(object o)
        {
          return Log.IsEnabledFor.Level(o, Level.Trace);
        }

        public static bool StateMachineSignal(object o)
        {
          return Log.IsEnabledFor.Level(o, Level.Info);
        }

        public static bool Invoke(object o)
        {
          return Log.IsEnabledFor.Level(o, Level.Trace);
        }

        public static bool Enqueue(object o)
        {
          return Log.IsEnabledFor.Level(o, Level.Debug);
        }

		    public static bool Enqueue(System.Type o)
		    {
			    return Log.IsEnabledFor.Level(o, Level.Debug);
		    }

        public static bool EnterQueued(string o)
        {
          return Log.IsEnabledFor.Level(o, Level.Debug);
        }

        public static bool TerminateNormally(object o)
        {
          return Log.IsEnabledFor.Level(o, Level.Trace);
        }

        public static bool TerminateAbnormally(object o)
        {
          return Log.IsEnabledFor.Level(o, Level.Warn);
        }
      }
      #endregion Namespaces ...

    }

		/// <summary>
		/// Exception Logging Methoden.
		/// </summary>
		public static class Exception
		{
			#region Functions ...
			#region Public ...

			/// <summary>
			/// An unexpected exception ocurred, log as appropriate.
			/// </summary>
			/// <param name="o">The object that reports the exception.</param>
			/// <param name="message">The message describing the situation.</param>
			/// <param name="exception">The unexpected exception.</param>
			public static void Unexpected(object o, string message, System.Exception exception)
			{
        Log.DoLog(Level.Fatal, o, "Unexpected exception occurred: " + message, exception);
			}
			#endregion Public ...
			#endregion Functions ...
		}

		/// <summary>
		/// Communication logging class
		/// </summary>
		public sealed class Communication
		{
			#region Constants ...

			/// <summary>
			/// The logger name becomes "Communication." followed by the object's log4net hierarchy.
			/// That string is passed on as the log target.
			/// </summary>
			private const string CommunicationLoggerBase = "Communication";
			#endregion Constants ...

			#region Functions ...
			#region Public ...

			/// <summary>
      /// Produces logging output, reporting a method call.
      /// Enter is called at the entry of the methodName method by the class d, which itself might be called
      /// by the method context.
      /// </summary>
      /// <param name="o">The object that has called the method which entry had to be reported.</param>
			/// <param name="MethodName">Name of the method that is entered.</param>
			/// <param name="args">The array of arguments of the methodName method, that is entered.</param>
			public static void Enter(object o, string MethodName, params object[] args)
			{
        // Gated by the global trace flag first, so the hierarchy string is not built when trace is
        // off.
        if (_LogLevelTraceEnabled)
			  {
				  string hierarchy = CommunicationLoggerBase + "." + Log.GetLog4NetLogHierarchy(o);
				  LogTrace.Method.Enter(hierarchy, MethodName, args);
				}
			}

      public static void Enter(object o, LazyString context, string MethodName, params object[] args)
      {
        if (_LogLevelTraceEnabled)
        {
          string hierarchy = CommunicationLoggerBase + "." + Log.GetLog4NetLogHierarchy(o);
          LogTrace.Method.Enter(hierarchy, context, MethodName, args);
        }
      }

      /// <summary>
			/// Produces logging output, through reporting a proper exit of a method (without exceptions).
			/// TerminateNormally is called at the exit of the method, which itself might be called
			/// by the method context.
			/// </summary>
			/// <param name="o">The object that has returned normally from the method wich exit had to be reported.</param>
			public static void TerminateNormally(object o, string methodName)
			{
				if(_LogLevelTraceEnabled)
				{
					string hierarchy = CommunicationLoggerBase + "." + Log.GetLog4NetLogHierarchy(o);
					LogTrace.Method.TerminateNormally(hierarchy, methodName);
				}
			}

			/// <summary>
			/// Produces logging output, through reporting a proper exit of a method (without exceptions).
			/// TerminateNormally is called at the exit of the method, which itself might be called by the method context
			/// </summary>
			/// <param name="o">The object that has returned normally from the method wich exit had to be reported.</param>
			/// <param name="result">the result of the method wich exit has to be reported.</param>
			public static void TerminateNormally(object o, string methodName, object result)
			{
        if (_LogLevelTraceEnabled)
        {
          string hierarchy = CommunicationLoggerBase + "." + Log.GetLog4NetLogHierarchy(o);
          LogTrace.Method.TerminateNormally(hierarchy, methodName, result);
        }
			}

      public static void TerminateNormally(object o, LazyString context, string methodName, params object[] args)
      {
        if (_LogLevelTraceEnabled)
        {
          string hierarchy = CommunicationLoggerBase + "." + Log.GetLog4NetLogHierarchy(o);
          LogTrace.Method.TerminateNormally(hierarchy, context, methodName, args);
        }
      }

			/// <summary>
			/// Produces logging output, through reporting an abnormal method termination.
			/// TerminateAbnormal is called at the exit of the method the exit of which had to be reported, but which 
			/// exited abnormally due to an exception.
			/// </summary>
			/// <param name="o">The object that exits from the method and reports this exit.</param>
			/// <param name="reason">The reason for the abnormally method termination.</param>
			public static void TerminateAbnormal(object o, string reason)
			{
				// Unlike the Method version, abnormal terminations here are written only when
				// trace was enabled at start-up.
				if(_LogLevelTraceEnabled)
				{
					string hierarchy = CommunicationLoggerBase + "." + Log.GetLog4NetLogHierarchy(o);
					LogTrace.Method.TerminateAbnormal(hierarchy, reason);
				}
			}

			/// <summary>
			/// Produces logging output, through reporting an abnormal method termination.
			/// TerminateAbnormal is called at the exit of the method the exit of which had to be reported, but which 
			/// exited abnormally due to an exception.
			/// </summary>
			/// <param name="o">The object that exits from the method and reports this exit.</param>
			/// <param name="reason">The reason for the abnormally method termination.</param>
			/// <param name="result">The result of the method the exit of which is reported.</param>
			public static void TerminateAbnormal(object o, string reason, object result)
			{
				if(_LogLevelTraceEnabled)
				{
					string hierarchy = CommunicationLoggerBase + "." + Log.GetLog4NetLogHierarchy(o);
					LogTrace.Method.TerminateAbnormal(hierarchy, reason, result);
				}
			}

			/// <summary>
			/// Produces logging output, through reporting an abnormal method termination.
			/// TerminateAbnormal is called at the exit of the method the exit of which had to be reported, but which 
			/// exited abnormally due to an exception.
			/// </summary>
			/// <param name="o">The object that exits from the method and reports this exit.</param>
			/// <param name="reason">The reason for the abnormally method termination.</param>
			/// <param name="result">The result of the method the exit of which is reported.</param>
			public static void TerminateAbnormal(object o, string methodName, string reason, object result)
			{
				if(_LogLevelTraceEnabled)
				{
					string hierarchy = CommunicationLoggerBase + "." + Log.GetLog4NetLogHierarchy(o);
					LogTrace.Method.TerminateAbnormal(hierarchy, methodName, reason, result);
				}
			}

			/// <summary>
			/// Produces logging output, through reporting a method call.
			/// Enter is called at the entry of the methodName method by the class o, which itself might be called
			/// by the method context.
			/// </summary>
			/// <param name="o">The object that has called the method which entry had to be reported.</param>
			/// <param name="MethodName">Name of the method that is entered.</param>
			/// <param name="args">The array of arguments of the methodName method, that is entered.</param>
			public static void Call(object o, string MethodName, params object[] args)
			{
        if (_LogLevelTraceEnabled)
			  {
				  string hierarchy = CommunicationLoggerBase + "." + Log.GetLog4NetLogHierarchy(o);
				  LogTrace.Method.Call(hierarchy, MethodName, args);
				}
			}

      public static void Call(object o, LazyString context, string MethodName, params object[] args)
      {
        if (_LogLevelTraceEnabled)
        {
          string hierarchy = CommunicationLoggerBase + "." + Log.GetLog4NetLogHierarchy(o);
          LogTrace.Method.Call(hierarchy, context, MethodName, args);
        }
      }
			#endregion Public ...
			#endregion Functions ...
		}
		#endregion Namespaces ...




  }
}
