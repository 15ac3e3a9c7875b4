namespace BrinoLin.Infrastructure.AsynchronousExecution
{
	#region using Statements

	using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
	using Exceptions;
	using Logging;

	#endregion

	/// <summary>
	/// Encapsulation of the pending request. This means
	/// this object could be used to verify the request and to
	/// synchronize the asynchronous response.
	/// </summary>
	public sealed class ExecutionResult
	{
		#region public fields

		///<summary>All exceptions which were unhandled during the sequence.</summary>
		public readonly SequenceExceptionsHandler UnhandledExceptions;

		#endregion

		#region Properties

		///<summary>The detailed result object to interpretate in order to inquire more detailled results.
		///</summary>
		public AsyncResult Result { get; set; }

		#endregion

		#region internal Constructors and Destructor

		///<summary>
		/// Constructor.
		///</summary>
		internal ExecutionResult(SequenceExceptionsHandler sequenceExceptionsHandler, AsyncResult result)
		{
			// Result has a public setter, and the members below read it at call time. They reflect
			// any replacement and throw NullReferenceException while it is null.
			Result = result;
			UnhandledExceptions = sequenceExceptionsHandler;
		}

		#endregion

		public CoDIAException ResponseCode
		{
			get
			{
				// This is the success marker when the result was created without a code.
				return Result.ResponseCode;
			}
		}

		public bool IsSuccessful()
		{
			return Result.IsSuccessful();
		}

		public object[] ResponseParameters
		{
			get
			{
				return Result.ResponseParameters;
			}
		}

		public int ToInt32()
		{
			return Result.ToInt32();
		}

		public object ToObject()
		{
			return Result.ToObject();
		}

		public bool ToBoolean()
		{
			return Result.ToBoolean();
		}

		public override string ToString()
		{
			return Result.ToString();
		}

		public int RequestIdentifier
		{
			get
			{
				return Result.RequestIdentifier;
			}
		}
	}
}
