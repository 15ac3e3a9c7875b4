using System;
using System.Collections;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
	/// <summary>
	/// The exception that is thrown when a co-routine implementation method is called outside the regular co-routine execution.
	/// </summary>
	[Serializable]
	public sealed class ExecutionNotStartedException : CoDIAException
	{
		const string	ExceptionMessage = "The execution of sequence cannot be started in this way. Please start the execution with CoRoutine.ExecuteSequence function.";

		/// <summary>
		/// Constructs an object of the ExecutionNotStartedException class.
		/// </summary>
		public ExecutionNotStartedException() : base(ExceptionMessage) {}
		/// <summary>
		/// Constructs an object of the ExecutionNotStartedException class. 
		/// </summary>
		/// <param name="innerException">Inner exception.</param>
		public ExecutionNotStartedException(System.Exception innerException) : base(ExceptionMessage, innerException) {}
		/// <summary>
		/// Constructs an object of the ExecutionNotStartedException class. 
		/// </summary>
		/// <param name="message">Short explanation of the reason for the exception.</param>
		public ExecutionNotStartedException(string message) : base(message) {}
		/// <summary>
		/// Constructs an object of the ExecutionNotStartedException class. 
		/// </summary>
		/// <param name="message">Short explanation of the reason for the exception.</param>
		/// <param name="innerException">Inner exception.</param>
		public ExecutionNotStartedException(string message, System.Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Constructs an object of the ExecutionNotStartedException class. 
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		private ExecutionNotStartedException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}

	/// <summary>
	/// The exception that is thrown when a co-routine implementation method of a finished sequence is called.
	/// This exception is a hint for the developer that it is not guaranteed that the SequenceContext object contains all information needed
	/// to decribe the sequence execution, because the SequenceContext object has been disposed already...
	/// </summary>
	[Serializable]
	public sealed class ExecutionFinishedException : CoDIAException
	{
		const string	ExceptionMessage = "The execution of sequence was already finished. Please restart sequence with CoRoutine.ExecuteSequence function.";

		/// <summary>
		/// Constructs an object of the ExecutionFinishedException class.
		/// </summary>
		public ExecutionFinishedException() : base(ExceptionMessage) {}
		/// <summary>
		/// Constructs an object of the ExecutionFinishedException class. 
		/// </summary>
		/// <param name="innerException">Inner exception.</param>
		public ExecutionFinishedException(System.Exception innerException) : base(ExceptionMessage, innerException) {}
		/// <summary>
		/// Constructs an object of the ExecutionFinishedException class. 
		/// </summary>
		/// <param name="message">Short explanation of the reason for the exception.</param>
		public ExecutionFinishedException(string message) : base(message) {}
		/// <summary>
		/// Constructs an object of the ExecutionFinishedException class. 
		/// </summary>
		/// <param name="message">Short explanation of the reason for the exception.</param>
		/// <param name="innerException">Inner exception.</param>
		public ExecutionFinishedException(string message, System.Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Constructs an object of the ExecutionFinishedException class. 
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		private ExecutionFinishedException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}

	public sealed class SequenceDiagnostic
	{
		AutomaticSequenceBreakpoints	_AutomaticBreakpoints;

		/// <summary>
		/// Please do not create instances of this class directly - all necessary instances are created by-design
		/// </summary>
		internal SequenceDiagnostic()
		{
			_AutomaticBreakpoints = new AutomaticSequenceBreakpoints();
		}

		/// <summary>
		/// Provides support for automatic breakpoints in sequences
		/// </summary>
		public AutomaticSequenceBreakpoints AutomaticBreakpoints
		{
			get { return _AutomaticBreakpoints; }
		}

		/// <summary>
		/// Builds one line per context, then follows the parent links recursively until it reaches
		/// a root or a disposed context. A disposed context ends the chain and shows no position.
		/// </summary>
		public string GetSequenceStackInfo(SequenceContext context)
		{
			int	id = context.RequestIdentifier;
			int position = context.ExecutionPosition;

			// Expected format:
			//
			//		Id: {0}, {1} ..., Position {Yield: {2}}, {3}
			string	stackEntryInfo = String.Concat("Id: ",id.ToString(),", ",context.ExecutionState.ToString(),",\t ");
			string	result;
			if (context.IsDisposed())
			{
				result = String.Concat("Disposed context: ",stackEntryInfo);
			}
			else
			{
				stackEntryInfo = String.Concat(stackEntryInfo," Yield(",position,"), ",context.ToString(true));
				string	stacks = string.Empty;
				// The disposed check is repeated so the walk stops at disposed contexts, whose
				// ContextInformation is not read.
				if ((!context.IsDisposed()) && (context.ContextInformation.ParentSequenceContext != null))
				{
					stacks = GetSequenceStackInfo(context.ContextInformation.ParentSequenceContext);
				}
				result = string.Concat(stackEntryInfo,"\r\n",stacks);
			}
			return result;
		}

		/// <summary>
		/// Collects every registered context, removes all contexts that are the parent of another
		/// one, and prints each remaining context with its chain of parents. The out value is the
		/// total number of contexts, not the number of stacks.
		/// </summary>
		public string GetSequenceStacks(out int sequencesCount)
		{
			string	stacks = string.Empty;
			Hashtable	sequences = CoRoutine.GetClonedSequenceContextHashtable();
			int			sequenceCounter = sequences.Count;
			
			// The loop runs over a copy because removing entries from a Hashtable while
			// enumerating it throws.
			Hashtable	shadow = (Hashtable)sequences.Clone();
			foreach(DictionaryEntry entry in shadow)
			{
				SequenceContext	context = (SequenceContext)entry.Value;
				// Every ancestor is removed, not only the direct parent, so only the innermost
				// context of each chain stays as a key.
				while ((!context.IsDisposed()) && (context.ContextInformation.ParentSequenceContext != null))
				{
					context = context.ContextInformation.ParentSequenceContext;
					sequences.Remove(context.RequestIdentifier);
				}
			}

			int[]	keys = new int[sequences.Count];
			sequences.Keys.CopyTo(keys,0);
			Array.Sort(keys);

			stacks = String.Concat("\nSequences: ",sequenceCounter," in ",sequences.Count," Stacks\n");
			
			// Highest request id first; the ids are sorted ascending, so this lists the newest
			// requests first when ids only grow.
			for (int i=keys.Length-1;i>=0;i--)
			{
				int	topStackId = keys[i];
				SequenceContext	context = (SequenceContext)sequences[topStackId];
				string	stackInfo = GetSequenceStackInfo(context);
				
				stacks = string.Concat(stacks,"Sequence Stack\n",stackInfo,"\n");
			}
			sequencesCount = sequenceCounter;
			return stacks;

		}

		public string GetSequenceStacks()
		{
			int	sequencesCount;
			return GetSequenceStacks(out sequencesCount);
		}

		public void LogSequenceStacks()
		{
			int	sequencesCount;
			string	stacks = GetSequenceStacks(out sequencesCount);
			Log.Warn(typeof(CoRoutine),stacks);
		}
	}

	/// <summary>
	/// This class supports the automatic generation of breakpoints in generated sequences when debugging is enabled.
	/// 
	/// Automatic breaks occur at two strategic locations:
	/// 
	///    Right after yield
	///    Right after the initialisation of a single sequence; therefore no subsequences are broken on initialisation!
	/// </summary>
	public sealed class AutomaticSequenceBreakpoints
	{
		private bool	_ActivateAllBreakpoints;
		private bool	_IsDebugMode;
		
		public AutomaticSequenceBreakpoints ()
		{
#if DEBUG
			_IsDebugMode = true;
#else
			_IsDebugMode = false;
#endif
		}

		/// <summary>
		/// Handles the automatic breakpoint generation
		/// </summary>
		/// <param name="context">The SequenceContext object</param>
		/// <returns>true means that a break should be executed</returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool ProcessAtomaticBreak(SequenceContext context)
		{
			bool	needsBreak = false;

			if (context.BreakpointsCounter>0)
			{	// count down until stop
				if (context.BreakpointsCounter != Int32.MaxValue) context.BreakpointsCounter--;
				needsBreak = true;
			}
			else if (_ActivateAllBreakpoints)
			{
				needsBreak = true;
			}
			return needsBreak;
		}

		/// <summary>
		/// Activates breakpoints for a sequence until the sequence is disposed or the counter reaches 0
		/// </summary>
		/// <param name="sequenceRequestId">The sequence request id to generate breakpoints for</param>
		/// <param name="numberOfBreaks">The number of breaks to generate</param>
		public void Activate(int sequenceRequestId,int numberOfBreaks)
		{
			// Only a contract assertion guards these methods. _IsDebugMode is set in the constructor,
			// true in a debug build only, and never changed here.
			DbC.Assert(this,_IsDebugMode,"Automatic breakpoints functionality is available only in debug mode");
			SequenceContext context = CoRoutine.GetSequenceContext(sequenceRequestId);
			// A zero or negative number of breaks turns per-context breaks off, because only
			// positive counters trigger a break.
			context.BreakpointsCounter = numberOfBreaks;
		}
		/// <summary>
		/// Activates breakpoints for a sequence until the sequence is disposed
		/// </summary>
		/// <param name="sequenceRequestId">The sequence request id to generate breakpoints for</param>
		public void Activate(int sequenceRequestId)
		{
			DbC.Assert(this,_IsDebugMode,"Automatic breakpoints functionality is available only in debug mode");
			SequenceContext context = CoRoutine.GetSequenceContext(sequenceRequestId);
			context.BreakpointsCounter = Int32.MaxValue;
		}
		
		/// <summary>
		/// Activates breakpoints for all sequences until they are disposed
		/// </summary>
		public void Activate()
		{
			DbC.Assert(this,_IsDebugMode,"Automatic breakpoints functionality is available only in debug mode");
			_ActivateAllBreakpoints = true;	
		}

		/// <summary>
		/// Deactivates breakpoints for a sequence until the sequence is disposed
		/// </summary>
		/// <param name="sequenceRequestId">The sequence request id to generate breakpoints for</param>
		public void Deactivate(int sequenceRequestId)
		{
			DbC.Assert(this,_IsDebugMode,"Automatic breakpoints functionality is available only in debug mode");
			SequenceContext context = CoRoutine.GetSequenceContext(sequenceRequestId);
			context.BreakpointsCounter = 0;
		}

		/// <summary>
		/// Deactivates breakpoints for all sequences until they are disposed
		/// </summary>
		public void Deactivate()
		{
			DbC.Assert(this,_IsDebugMode,"Automatic breakpoints functionality is available only in debug mode");
			_ActivateAllBreakpoints = false;	
			// Clears the per-context counters as well, so breaks set through Activate(id) stop
			// too, not only the global switch.
			foreach(SequenceContext context in CoRoutine.GetSequenceContexts())
			{
				if (context!=null) context.BreakpointsCounter = 0;
			}
		}
	}

	// All sequence entry points must be marked with this attribute
	[AttributeUsage(System.AttributeTargets.Method)]
	public sealed class SequenceImplementationFoundAttribute : System.Attribute
	{
		public readonly SequenceSynchronizationType SequenceSynchronizationType;
		/// <summary>
		/// With no argument, the sequence synchronization type defaults to NotRequired.
		/// </summary>
		public SequenceImplementationFoundAttribute()
		{
			SequenceSynchronizationType = SequenceSynchronizationType.NotRequired;
		}	
		public SequenceImplementationFoundAttribute(SequenceSynchronizationType sequenceSynchronizationType)
		{
			SequenceSynchronizationType = sequenceSynchronizationType;
		}	
	}
}
