using System;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
   /// <summary>
   /// Represents the result of the execution of a transition in a
   /// CoRoutine Statemachine
   /// </summary>
   internal class TransitionResult
   {
      /// <summary>
      /// The three values are fixed at construction, so a result never changes after the
      /// statemachine hands it out.
      /// </summary>
      private readonly bool _hasFired;
      private readonly State _newState;
      private readonly Exception _error;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="hasFired">true if a transition has fired
      /// , false if there was no transition and the statemachine is deadlocked</param>
      /// <param name="newState">the new state the statemachine has now</param>
      /// <param name="error">not null if there was an error while executing it</param>
      public TransitionResult(bool hasFired, State newState, Exception error)
      {
         // A result can report HasFired as false together with a null error; that combination
         // means no transition was enabled, not that one failed.
         _hasFired = hasFired;
         _newState = newState;
         _error = error;
      }

      /// <summary>
      /// Has a transition been executed?
      /// </summary>
      public bool HasFired
      {
         get { return _hasFired; }
      }

      /// <summary>
      /// Not null if while executing the transition, an error occured
      /// </summary>
      public Exception Error
      {
         get { return _error; }
      }

      /// <summary>
      /// Gets the new state of the statemachine
      /// </summary>
      public State NewState
      {
         get { return _newState; }
      }
   }
}
