using System;

namespace PrireLin.Infrastructure.Statemachine
{
    /// <summary>
    /// Tells which state a transition ended in, for which event, and the error it met, if any.
    /// </summary>
    public class TransitionCompletedEventArgs : EventArgs
    {
        public TransitionCompletedEventArgs(int stateID, int eventID, Exception error)
        {
            StateID = stateID;
            EventID = eventID;
            Error = error;
        }

        public int StateID { get; private set; }

        public int EventID { get; private set; }

        public Exception Error { get; private set; }
    }
}
