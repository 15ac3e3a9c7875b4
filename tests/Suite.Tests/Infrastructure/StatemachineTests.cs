/*
 * Drives the communication driver state machine with a recording subclass. The events open a
 * connection, then close it again, partly queued with Send and run with Execute. The test checks
 * the current state after each step and the full ordered list of entry, exit and transition
 * actions the base class called.
 */
using System.Collections.Generic;
using PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService;
using Xunit;
using EventID = PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService.CommDriverStateMachineBase.EventID;
using StateID = PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService.CommDriverStateMachineBase.StateID;

namespace Suite.Tests.Infrastructure
{
    public class StatemachineTests
    {
        /// <summary>A communication driver that records what the state machine makes it do.</summary>
        private sealed class RecordingDriver : CommDriverStateMachineBase
        {
            /// <summary>
            /// Null until the first Record call.
            /// </summary>
            public List<string> Calls;

            private void Record(string call)
            {
                // the constructor enters the first state before the list exists
                (Calls ?? (Calls = new List<string>())).Add(call);
            }

            protected override void EntryConnectionEstablished() { Record("EntryConnectionEstablished"); }
            protected override void EntryConnectionEstablished_Disconnecting_CommAllowed() { Record("EntryDisconnecting"); }
            protected override void EntryConnectionEstablished_Disconnecting_CommNotAllowed() { Record("EntryDisconnectingNotAllowed"); }
            protected override void EntryConnectionEstablished_WaitPendingTransactions() { Record("EntryWaitPendingTransactions"); }
            protected override void EntryNoConnection_CommNotDesired_CommAllowed() { Record("EntryCommAllowed"); }
            protected override void EntryNoConnection_CommNotDesired_CommNotAllowed() { Record("EntryCommNotAllowed"); }
            protected override void EntryNoConnection_EstablishConnection() { Record("EntryEstablishConnection"); }
            protected override void ExitConnectionEstablished() { Record("ExitConnectionEstablished"); }
            protected override void OpenCommResponseNegative(object[] args) { Record("OpenCommResponseNegative"); }
            protected override void OpenCommResponsePositive(object[] args) { Record("OpenCommResponsePositive " + args[0]); }
            protected override void CommErrorCancelPendingTransactions(object[] args) { Record("CommErrorCancelPendingTransactions"); }
            protected override void CancelPendingTransactions(object[] args) { Record("CancelPendingTransactions"); }
            protected override void CloseCommunicationResponse(object[] args) { Record("CloseCommunicationResponse"); }
        }

        [Fact]
        public void ConnectionIsOpenedAndClosedThroughTheDriverStates()
        {
            RecordingDriver driver = new RecordingDriver();
            // The first recorded call, EntryCommNotAllowed, comes from entering this initial state
            // during construction.
            Assert.Equal(StateID.NoConnection_CommNotDesired_CommNotAllowed, driver.CurrentState);

            // not yet allowed: the request is refused and the state kept
            driver.SendAndExecute(EventID.CommDesired);
            // The refusal runs OpenCommResponseNegative and then re-enters the same state, which
            // adds a second EntryCommNotAllowed.
            Assert.Equal(StateID.NoConnection_CommNotDesired_CommNotAllowed, driver.CurrentState);

            driver.SendAndExecute(EventID.CommAllowed);
            driver.SendAndExecute(EventID.CommDesired);
            Assert.Equal(StateID.NoConnection_EstablishConnection, driver.CurrentState);

            // "handle-1" reaches OpenCommResponsePositive as args[0]. That action runs before the
            // composite's EntryConnectionEstablished.
            driver.SendAndExecute(EventID.ConnectSuccess, "handle-1");
            // the composite target descends through its initial states
            Assert.Equal(StateID.ConnectionEstablished_Communicating_Online, driver.CurrentState);

            // queued events wait for Execute, and run in order
            driver.Send(EventID.CommNotDesired);
            driver.Send(EventID.LastTransaction);
            Assert.Equal(StateID.ConnectionEstablished_Communicating_Online, driver.CurrentState);
            // Execute runs both queued events in order. CommNotDesired enters
            // WaitPendingTransactions, then LastTransaction runs CloseCommunicationResponse and
            // enters Disconnecting. No ExitConnectionEstablished is recorded because both states
            // lie inside the composite.
            Assert.True(driver.Execute());
            Assert.Equal(StateID.ConnectionEstablished_Disconnecting_CommAllowed, driver.CurrentState);

            // Leaving the composite runs ExitConnectionEstablished before EntryCommAllowed.
            driver.SendAndExecute(EventID.DisconnectSuccess);
            Assert.Equal(StateID.NoConnection_CommNotDesired_CommAllowed, driver.CurrentState);

            Assert.Equal(new[]
            {
                "EntryCommNotAllowed",
                "OpenCommResponseNegative", "EntryCommNotAllowed",
                "EntryCommAllowed",
                "EntryEstablishConnection",
                "OpenCommResponsePositive handle-1", "EntryConnectionEstablished",
                "EntryWaitPendingTransactions",
                "CloseCommunicationResponse", "EntryDisconnecting",
                "ExitConnectionEstablished", "EntryCommAllowed",
            }, driver.Calls);
        }
    }
}
