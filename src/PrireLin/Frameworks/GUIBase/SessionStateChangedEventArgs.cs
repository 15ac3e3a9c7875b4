/*
 * Carries one SessionState value, fixed at construction, to session state handlers; the value may
 * combine several flags.
 */
using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>The GUI's session state changed: the new state.</summary>
    public class SessionStateChangedEventArgs : EventArgs
    {
        private readonly SessionState _sessionState;

        public SessionStateChangedEventArgs(SessionState sessionState)
        {
            _sessionState = sessionState;
        }

        public SessionState SessionState
        {
            get { return _sessionState; }
        }
    }
}
