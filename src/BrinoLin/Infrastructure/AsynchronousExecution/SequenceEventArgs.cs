using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// EventArgs for event raised on a SequenceProvider.
    /// </summary>
    public class SequenceEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance of event args.
        /// </summary>
        public SequenceEventArgs(SequenceContext context)
        {
            _context = context;
            // Reset so the sequence does not break after a yield unless GetContext is called.
            _context.BreakAfterYield = false;
        }

        /// <summary>
        /// If an action requires an additional sequence to be executed, this method
        /// can be used to create a context for the new sequence. When all sequences have 
        /// been executed, the result of the yielded contexts will be merged into the result
        /// of the yielding context and the sequence will be resumed. After the sequence
        /// has been resumend (and has not yielded again), all temporary contexts will be
        /// cleared. It is therefore not necessary to remember those temporary contexts.
        /// </summary>
        /// <returns>
        /// A new sequence context.
        /// </returns>
        public SequenceContext GetContext()
        {
            // The first call only marks the parent to break after yield and creates the lists;
            // later calls add more children.
            if (this._childContexts == null)
            {
                // Set to true because the current sequence will need a context
                _context.BreakAfterYield = true;
                this._childContexts = new List<SequenceContext>();
                this._results = new List<ExecutionResult>();
            }

            // The child runs in the same sequence domain as the parent.
            SequenceContext result = new SequenceContext(_context.ContextInformation.SequenceDomainName);
            result.OnExecutionFinished += this.ChildContext_ExecutionFinished;
            this._childContexts.Add(result);

            return result;
        }

        /// <summary>
        /// Called when the execution of a child sequence has been finished. When all child
        /// sequences have been finished, the original sequence will be resumend.
        /// </summary>
        /// <param name="childContext">The context that raised the event.</param>
        private void ChildContext_ExecutionFinished(SequenceContext childContext)
        {
            // Finishing an unknown or duplicate context is reported through DbC.Fail. Its result
            // is still recorded after that.
            bool removed = this._childContexts.Remove(childContext);
            
            if (!removed)
            {
                DbC.Fail( this, "OnExecutionFinished event raised for unknown SequenceContext!" );
            }

            this._results.Add(childContext.ExecutionResult);
            // A failure overrides success, and the first failure sticks. A later success never
            // replaces an earlier failure, and a later failure replaces an earlier one.
            if (!childContext.ExecutionResult.IsSuccessful() || this._overallResult == null ||
                this._overallResult.IsSuccessful())
            {
                this._overallResult = childContext.ExecutionResult.Result;
            }

            // The parent resumes only after the last child finishes, with the merged result.
            if (this._childContexts.Count == 0)
            {
                CoRoutine.ContinueSequence(_context.RequestIdentifier, this._overallResult);
            }
        }

        /// <summary>
        /// Gets all temporary ExecutionResults if a child sequence been executed. If
        /// no temporary context has been created, an empty list will be returned.
        /// </summary>
        public IList<ExecutionResult> Results
        {
            get
            {
                if (this._results == null)
                {
                    return new ExecutionResult[0];
                }
                
                return this._results.AsReadOnly();
            }
        }

        /// <summary>
        /// The original context.
        /// </summary>
        private readonly SequenceContext _context;

        /// <summary>
        /// All contexts created for the current sequence.
        /// </summary>
        private List<SequenceContext> _childContexts;

        /// <summary>
        /// All results of the child contexts.
        /// </summary>
        private List<ExecutionResult> _results;

        /// <summary>
        /// The overall result of the child sequences.
        /// </summary>
        private AsyncResult _overallResult;
    }
}
