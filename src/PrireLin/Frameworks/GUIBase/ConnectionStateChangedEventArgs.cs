/*
 * Carries the new and the former ConnectionState of a connection change; both are fixed at
 * construction and read-only afterwards.
 */
using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>The connection state of the GUI's DTM changed: the new and the former state.</summary>
    public class ConnectionStateChangedEventArgs : EventArgs
    {
        private readonly ConnectionState _connectionState;
        private readonly ConnectionState _oldConnectionState;

        /// <summary>
        /// The new state comes first; swapping the arguments would make handlers read the two
        /// states the wrong way round.
        /// </summary>
        public ConnectionStateChangedEventArgs(ConnectionState connectionState, ConnectionState oldConnectionState)
        {
            _connectionState = connectionState;
            _oldConnectionState = oldConnectionState;
        }

        public ConnectionState ConnectionState
        {
            get { return _connectionState; }
        }

        public ConnectionState OldConnectionState
        {
            get { return _oldConnectionState; }
        }
    }
}
