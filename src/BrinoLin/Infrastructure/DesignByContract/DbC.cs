namespace BrinoLin.Infrastructure.DesignByContract
{
	#region using Statements

	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.Exceptions;
	using BrinoLin.Infrastructure.Logging;
	using JetBrains.Annotations;
	using Microsoft.Win32;
	using System;
	using System.Diagnostics;

	#endregion

	/// <summary>
	/// Implementation of design by contract.
	/// </summary>
	public static class DbC
	{
		#region private Methods

		/// <summary>
		/// Shared by all callers and false by default, so failed checks throw unless a caller
		/// switches to assertion mode.
		/// </summary>
		private static bool _useAssertions;

		///<summary>
		/// Checks preconditions
		///</summary>
		///<remarks>
		/// Please used this method in order to create non standard preconditions
		///</remarks>
		///<param name="o"> 
		/// Reference to object where this function is called from.
		///</param>
		///<param name="assertion"> 
		/// The precondition that has to be fulfilled.
		///</param>
		///<param name="message"> 
		/// Message that will be passed to the exception or the assertion. 
		/// In fact this object is implicitly converted with <code>message.ToString()</code>. 
		/// Null is not allowed. The caller has to ensure that message is not null. 
		/// Please use <b>only english messages</b> (this requirement will propably raised in future) 
		/// and do not use any dynamic variables e.g. 'CreateClass failed'. 
		/// Instead please use something in the following format: '<code>"CreateClass[Type: + c.GetType () + ] failed"</code>'.
		///</param>
		///<exception cref="AssertionException">
		/// Is thrown if assertion is false and <code>useAssertions=false</code>.
		///</exception>
		[AssertionMethod]
		public static void Require([NotNull] this object o, [AssertionCondition(AssertionConditionType.IS_TRUE)]bool assertion, [NotNull] object message)
		{
			// A failed precondition goes through Assert, so it is logged and thrown as
			// AssertionException, not PreconditionException.
			if (!assertion)
			{
				// ToString is called before anything is logged, so a null message throws
				// NullReferenceException here instead of reporting the failure.
				Assert(o, false, message.ToString());
			}
		}

		///<summary>
		/// Checks a precondition that names no message of its own.
		///</summary>
		[AssertionMethod]
		public static void Require([NotNull] object o, [AssertionCondition(AssertionConditionType.IS_TRUE)]bool assertion)
		{
			Require(o, assertion, "Precondition failed");
		}
		
		///<summary>
		/// Checks preconditions
		///</summary>
		///<param name="o"> 
		/// Reference to object where this function is called from.
		///</param>
		///<param name="parameter"> 
		/// Parameter of the caller method, the caller has to ensure this DbC.Pre() is not before the 
		/// first usage of this parameter in his implementation. Otherwise this will lead to an NullReferenceException.
		///</param>
		///<param name="additionalParameters"> 
		/// Further parameters that are checked as well.
		///</param>
		///<exception cref="PreconditionException">
		/// Is thrown if any of the parameters are null and <code>useAssertions=false</code>.
		///</exception>
		public static void RequireParameterNotNull([NotNull] this object o, object parameter, params object[] additionalParameters)
		{
			// All arguments are checked before reporting, so one log entry covers any number of
			// nulls without saying which one was null.
			bool invalid = (parameter == null);
			// A single literal null passed as the third argument binds to the array itself, and
			// this loop then throws NullReferenceException.
			foreach (object p in additionalParameters)
			{
				invalid |= (p == null);
			}
			if (invalid)
			{
				// Logging comes before the debugger break and the throw, so the record exists even
				// when assertion mode suppresses the exception.
				Log.Fatal(o, "DbC Precondition failed: Parameter is null");
				// Because we cal handle the message with UseAssertions = false in the Unit Tests
				// we still want this to trigger a debugger
				BreakIntoDebugger();
				// In assertion mode the method returns normally after logging, and the caller
				// keeps running past the failed check.
				if (UseExceptions)
				{
					throw new PreconditionException(GetExceptionMessage(o, "DbC Precondition failed: Parameter is null"));
				}
			}
		}

		///<summary>
		/// Checks preconditions
		///</summary>
		///<param name="o"> 
		/// Reference to object where this function is called from.
		///</param>
		///<param name="member"> 
		/// Member of the caller o object, the caller has to ensure this DbC.Pre() is not before the 
		/// first usage of this member in his implementation. Otherwise this will lead to an NullReferenceException.
		///</param>
		///<param name="additionalMembers"> 
		/// Further members that are checked as well.
		///</param>
		///<exception cref="PreconditionException">
		/// Is thrown if member is null and <code>useAssertions=false</code>.
		///</exception>
		public static void RequireMemberNotNull([NotNull] this object o, object member, params object[] additionalMembers)
		{
			bool invalid = (member == null);
			foreach (object m in additionalMembers)
			{
				invalid |= (m == null);
			}
			if (invalid)
			{
				Log.Fatal(o, "DbC Precondition failed: Member is null");
				// Because we cal handle the message with UseAssertions = false in the Unit Tests
				// we still want this to trigger a debugger
				BreakIntoDebugger();
				if (UseExceptions)
				{
					throw new PreconditionException(GetExceptionMessage(o, "DbC Precondition failed: Member is null"));
				}
			}
		}

		///<summary>
		/// Checks preconditions
		///</summary>
		///<param name="o"> 
		/// Reference to object where this function is called from.
		///</param>
		///<param name="isDisposed"> 
		/// Indicates if the object was flagged as disposed.
		///</param>
		///<exception cref="PreconditionException">
		/// Is thrown if isDisposed is true and <code>useAssertions=false</code>.
		///</exception>
		[AssertionMethod]
		public static void RequireNotDisposed([NotNull] object o, [AssertionCondition(AssertionConditionType.IS_TRUE)]bool isDisposed)
		{
			// The failure fires when the flag is true, meaning the object is already disposed.
			if (isDisposed)
			{
				Log.Fatal(o, "DbC Precondition failed: Object already disposed");
				// Because we cal handle the message with UseAssertions = false in the Unit Tests
				// we still want this to trigger a debugger
				BreakIntoDebugger();
				if (UseExceptions)
				{
					throw new PreconditionException(GetExceptionMessage(o, "DbC Precondition failed: Object already disposed"));
				}
			}
		}

		///<summary>
		/// Checks postconditions
		///</summary>
		///<param name="o"> 
		/// Reference to object where this function is called from.
		///</param>
		///<param name="assertion"> 
		/// The postcondition that has to be fulfilled.
		///</param>
		///<param name="message"> 
		/// Message that will be passed to the exception or the assertion. 
		/// In fact this object is implicitly converted with <code>message.ToString()</code>. 
		/// Null is not allowed. The caller has to ensure that message is not null. 
		/// Please use <b>only english messages</b> (this requirement will propably raised in future) 
		/// and do not use any dynamic variables e.g. 'CreateClass failed'. 
		/// Instead please use something in the following format: '<code>"CreateClass[Type: + c.GetType () + ] failed"</code>'.
		///</param>
		///<param name="inner"> 
		/// An optional inner <code>Exception</code>
		///</param>
		///<exception cref="PostconditionException">
		/// Is thrown if assertion is false and <code>useAssertions=false</code>.
		///</exception>
		[AssertionMethod]
		public static void Ensure ([NotNull]object o, [AssertionCondition(AssertionConditionType.IS_TRUE)]bool assertion, [NotNull]object message, Exception inner = null)
		{
			if (!assertion)
			{
				// The message is converted to text by the concatenation, and the inner exception
				// goes both to the log entry and to the thrown exception.
				Log.Fatal(o, "DbC Postcondition failed: " + message, inner);
				// Because we cal handle the message with UseAssertions = false in the Unit Tests
				// we still want this to trigger a debugger
				BreakIntoDebugger();
				if (UseExceptions)
				{
					throw new PostconditionException(GetExceptionMessage(o, message.ToString()), inner);
				}
			}
		}

		///<summary>
		/// Checks invariants .
		///</summary>
		///<param name="o"> 
		/// Reference to object where this function is called from.
		///</param>
		///<param name="assertion"> 
		/// The invariant that has to be fulfilled.
		///</param>
		///<param name="message"> 
		/// Message that will be passed to the exception or the assertion. 
		/// In fact this object is implicitly converted with <code>message.ToString()</code>. 
		/// Null is not allowed. The caller has to ensure that message is not null. 
		/// Please use <b>only english messages</b> (this requirement will propably raised in future) 
		/// and do not use any dynamic variables e.g. 'CreateClass failed'. 
		/// Instead please use something in the following format: '<code>"CreateClass[Type: + c.GetType () + ] failed"</code>'.
		///</param>
		///<param name="inner"> 
		/// An optional inner <code>Exception</code>
		///</param>
		///<exception cref="InvariantException">
		/// Is thrown if assertion is false and <code>useAssertions=false</code>.
		///</exception>
		[AssertionMethod]
		public static void Invariant([NotNull]object o, [AssertionCondition(AssertionConditionType.IS_TRUE)]bool assertion, [NotNull]object message, Exception inner = null)
		{
			if (!assertion)
			{
				Log.Fatal(o, "DbC Invariant failed: " + message, inner);
				// Because we cal handle the message with UseAssertions = false in the Unit Tests
				// we still want this to trigger a debugger
				BreakIntoDebugger();
				if (UseExceptions)
				{
					throw new InvariantException(GetExceptionMessage(o, message.ToString()), inner);
				}
			}
		}

		/// <summary>
		/// Checks an assertion like Assert, except that a failure is only logged on an Error level
		/// and neither breaks into the debugger nor throws.
		/// </summary>
		/// <param name="o"> 
		/// Reference to object where this function is called from.
		///</param>
		///<param name="assertion"> 
		/// The assertion that has to be fulfilled.
		///</param>
		///<param name="message"> 
		/// Message that will be passed to the exception or the assertion. 
		/// In fact this object is implicitly converted with <code>message.ToString()</code>. 
		/// Null is not allowed. The caller has to ensure that message is not null. 
		/// Please use <b>only english messages</b> (this requirement will propably raised in future) 
		/// and do not use any dynamic variables e.g. 'CreateClass failed'. 
		/// Instead please use something in the following format: '<code>"CreateClass[Type: + c.GetType () + ] failed"</code>'.
		///</param>
		///<param name="inner"> 
		/// An optional inner <code>Exception</code>
		///</param>
		/// <returns>The result of assertion</returns>
		[AssertionMethod]
		public static bool DebugAssert([NotNull]object o, [AssertionCondition(AssertionConditionType.IS_TRUE)]bool assertion, [NotNull]object message, Exception inner = null)
		{
			// This only logs at Error level; it never breaks into the debugger or throws, whatever
			// UseAssertions says.
			if (!assertion)
			{
				Log.Error(o, "DebugAssert: " + message, inner);
			}
			// The result is returned so callers can branch on it, e.g. if (!DbC.DebugAssert(this,
			// x > 0, "...")) return;
			return assertion;
		}

		///<summary>
		/// Checks assertions
		///</summary>
		///<param name="o"> 
		/// Reference to object where this function is called from.
		///</param>
		///<param name="assertion"> 
		/// The assertion that has to be fulfilled.
		///</param>
		///<param name="message"> 
		/// Message that will be passed to the exception or the assertion. 
		/// In fact this object is implicitly converted with <code>message.ToString()</code>. 
		/// Null is not allowed. The caller has to ensure that message is not null. 
		/// Please use <b>only english messages</b> (this requirement will propably raised in future) 
		/// and do not use any dynamic variables e.g. 'CreateClass failed'. 
		/// Instead please use something in the following format: '<code>"CreateClass[Type: + c.GetType () + ] failed"</code>'.
		///</param>
		///<param name="inner"> 
		/// An optional inner <code>Exception</code>
		///</param>
		///<exception cref="AssertionException">
		/// Is thrown if assertion is false and <code>useAssertions=false</code>.
		///</exception>
		/// <summary>
		/// Requires the sequence context a sequence runs in (the failure is the DbC class's own).
		/// </summary>
		public static void RequireSequenceMemberNotNull(SequenceContext context)
		{
			Require(typeof(DbC), context != null, "Sequence context is null");
		}

		/// <summary>
		/// The assertion without a message of its own (the failure says only that it failed).
		/// </summary>
		[AssertionMethod]
		public static void Assert([NotNull] this object o, [AssertionCondition(AssertionConditionType.IS_TRUE)]bool assertion)
		{
			Assert(o, assertion, "Assertion failed");
		}

		[AssertionMethod]
		public static void Assert([NotNull] this object o, [AssertionCondition(AssertionConditionType.IS_TRUE)]bool assertion, [NotNull]object message, Exception inner = null)
		{
			// This is the common failure path used by Fail and Require: log as fatal, break into
			// the debugger if switched on, then throw only in exception mode.
			if (!assertion)
			{
				Log.Fatal(o, "DbC Assertion failed: " + message, inner);
				// Because we cal handle the message with UseAssertions = false in the Unit Tests
				// we still want this to trigger a debugger
				BreakIntoDebugger();
				if (UseExceptions)
				{
					throw new AssertionException(GetExceptionMessage(o, message.ToString()), inner);
				}
			}
		}

		
		///<summary>
		/// Causes an assertion failure.
		/// Calling this function is equal to DbC.Assert(o, false, message) 
		///</summary>
		///<remarks>
		/// Please use only if some "impossible code" has been reached.
		/// Attention: Never call this function if the assertion could be true in any valid context.
		///</remarks>
		///<param name="o"> 
		/// Reference to object where this function is called from.
		///</param>
		///<param name="message"> 
		/// Message that will be passed to the exception or the assertion. 
		/// In fact this object is implicitly converted with <code>message.ToString()</code>. 
		/// Null is not allowed. The caller has to ensure that message is not null. 
		/// Please use <b>only english messages</b> (this requirement will propably raised in future) 
		/// and do not use any dynamic variables e.g. 'CreateClass failed'. 
		/// Instead please use something in the following format: '<code>"CreateClass[Type: + c.GetType () + ] failed"</code>'.
		///</param>
		///<param name="inner"> 
		/// An optional inner <code>Exception</code>
		///</param>
		///<exception cref="AssertionException">
		/// Is thrown always and <code>useAssertions=false</code>.
		///</exception>
		public static void Fail ([NotNull]object o, [NotNull]object message, Exception inner = null)
		{
			// In exception mode this never returns; in assertion mode it returns after logging, so
			// code after a Fail call must tolerate being reached.
			Assert (o, false, message, inner);
		}

		///<summary>
		/// The value of useAssertions determines if Exceptions (if false) or
		/// Assertions (if true) will be thrown.
		///</summary>
		public static bool UseAssertions { get { return _useAssertions; } set { _useAssertions = value; } }

		/// <summary>
		/// Builds "TypeName [instance info]: message", or "TypeName: message" when there is no
		/// instance info. When o is itself a Type, as static callers pass typeof(...), that type's
		/// name is used instead of the name of the Type object's own class.
		/// </summary>
		private static string GetExceptionMessage (object o, string message)
		{
			string res = o.GetType().ToString();
			if(o is Type) res = o.ToString();
			// An empty result selects the shorter format without brackets.
			string instanceInfo = Log.HandleIInstanceInfo(o);
			return instanceInfo.Length > 0 ? (res + " [" + instanceInfo + "]: " + message) : (res + ": " + message);
		}

		/// <summary>
		/// Exception mode and assertion mode are mutually exclusive, and exactly one of them is
		/// active.
		/// </summary>
		private static bool UseExceptions { get { return !_useAssertions; } }

		public static void BreakIntoDebugger ()
		{
			// The per-user key is opened read-only, and the debugger break happens only when the
			// key exists and its EnableDebugger value reads as true.
			RegistryKey prireLinKey = Registry.CurrentUser.OpenSubKey(
				@"SOFTWARE\Dordevel+Quadalio\PrireLin\", false
				);
			bool dbcBreak = false;
			if (prireLinKey != null)
			{
				// A missing value defaults to "false". Convert.ToBoolean accepts "true" or "false"
				// in any case and throws FormatException for other text, and the cast throws if
				// the stored value is not a string.
				dbcBreak = Convert.ToBoolean((string)prireLinKey.GetValue("EnableDebugger", "false"));
				prireLinKey.Close();
			}
			if (dbcBreak)
			{
				Debugger.Break ();
			}
		}

		#endregion

		#region AssertResponse Methods

		public static void AssertResponseType(this object o, SequenceContext context, Type expectedResponseType)
		{
			AssertResponseType(o, context, expectedResponseType, null);
		}

		public static void AssertResponseType(this object o, SequenceContext context, Type expectedResponseType, object additionalMessage)
		{
			// IsInstanceOfType returns false for a null Result, so a missing response also fails
			// and is reported as "null".
			if (!expectedResponseType.IsInstanceOfType(context.ExecutionResult.Result))
			{
				string msg = "Sequence received response of wrong type: " + (null != context.ExecutionResult.Result ? context.ExecutionResult.Result.GetType().ToString() : "null");
				if (additionalMessage != null)
				{
					// additionalMessage's ToString runs during the concatenation and may throw,
					// and the fallback text keeps the original failure reported.
					try
					{
						msg += "\n" + additionalMessage;
					}
					catch (Exception)
					{
						msg += "\nadditionalMessage.ToString() failed";
					}
				}
				// This goes through Fail, so in assertion mode execution continues with the
				// wrong-typed result.
				Fail(o, msg);
			}
		}

		public static void AssertResponseSuccess(this object o, SequenceContext context)
		{
			AssertResponseSuccess(o, context, null);
		}

		public static void AssertResponseSuccess(this object o, SequenceContext context, object additionalMessage)
		{
			if (!context.ExecutionResult.IsSuccessful())
			{
				string msg = "Sequence received exception response";
				if (additionalMessage != null)
				{
					try
					{
						msg += "\n" + additionalMessage;
					}
					catch (Exception)
					{
						msg += "\nadditionalMessage.ToString() failed";
					}
				}
				// The response code is passed as the inner exception, so the failing result code
				// appears in both the log and the thrown exception.
				Fail(o, msg, context.ExecutionResult.ResponseCode);
			}
		}

		/// <summary>
		/// This only warns; it never breaks into the debugger or throws.
		/// </summary>
		public static void WarnIfNotSuccess(this object o, SequenceContext context, object additionalFunctionName)
		{
			if (!context.ExecutionResult.IsSuccessful())
			{
				string functionName = "Execution";
				// additionalFunctionName replaces the default prefix, e.g. "Read" gives "Read
				// failed on context: ...".
				if(null != additionalFunctionName) functionName = additionalFunctionName.ToString();
				functionName += " failed on context: " + context;
				Log.Warn(o, functionName, context.ExecutionResult.ResponseCode);
			}
		}

		#endregion // AssertResponse Methods

		public static void AssertCurrentThreadIsGuiThread([ NotNull ] object o)
		{
			Assert(o, PrireLin.Infrastructure.Threading.GuiThreadInformation.CurrentThreadIsGuiThread, "Current thread is not the GUI thread");
		}

		/// <summary>
		/// This overload takes a result code and fails whenever it is not the success marker,
		/// attaching the code as the inner exception.
		/// </summary>
		public static void Assert([NotNull] object o, [JetBrains.Annotations.NotNull] CoDIAException assertion, [NotNull] object message)
		{
			// Success is detected by message text, so a success code that crossed a remoting
			// boundary also passes.
			if (!assertion.IsSuccess())
			{
				Log.Fatal(o, "DbC Assertion failed: " + message, assertion);
				// Because we cal handle the message with UseAssertions = false in the Unit Tests
				// we still want this to trigger a debugger
				BreakIntoDebugger();
				if (UseExceptions)
				{
					throw new AssertionException(GetExceptionMessage(o, message.ToString()), assertion);
				}
			}
		}
	}
}
