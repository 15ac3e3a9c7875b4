using System;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
	/// <summary>
	/// Provdes information about the completed state/event (transition) action.
	/// </summary>
	public class TransitionCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// Inititalizes a new instance of the <see cref="TransitionCompletedEventArgs"/> class.
		/// </summary>
		/// <param name="stateID">The identifier of the state.</param>
		/// <param name="eventID">The identifier of the event.</param>
		/// <param name="actionResult">The result of the action returned from the stat/event (transition) action.
		/// This values can be <code>null</code>.</param>
		/// <param name="error">Any exceptions that may occur during transition.</param>
		public TransitionCompletedEventArgs(int stateID, int eventID, object actionResult, Exception error)
		{
			_stateID = stateID;
			_eventID = eventID;
			_actionResult = actionResult;
			_error = error;
		}


		/// <summary>
		/// Gets the identifier of the performed state.
		/// </summary>
		public int StateID
		{
			get
			{
				return _stateID;
			}
		}

		/// <summary>
		/// Gets the identifier of the performed event.
		/// </summary>
		public int EventID
		{
			get
			{
				return _eventID;
			}
		}

		/// <summary>
		/// Gets the result of the performed action.
		/// </summary>
		public object ActionResult
		{
			get
			{
				return _actionResult;
			}
		}

		/// <summary>
		/// Gets any exceptions that might have occured.
		/// </summary>
		public Exception Error
		{
			get
			{
				return _error;
			}
		}

		private readonly int _stateID;
		private readonly int _eventID;
		private readonly object _actionResult;
		private readonly Exception _error;
	}
}
