/*
 * Tests the ADM address test of DgwOnlineSessionBase through Session, a subclass whose
 * Sequence_AdmAddressChanged records each tested address and runs Answer as a coroutine sequence.
 * Answer can park the sequence until a test resumes it through CoRoutine.ContinueSequence. It
 * fails the sequence with a CoDIAException when Reachable is false. The tests start the test
 * command, or subscribe to address changes, then read MODBUS_ADDRESS, DirectCommAdmReachable and
 * the command state. Without Hold each sequence completes within StartCommand, so results are
 * checked right after it.
 */
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.DeviceModel.Structure;
using PrireLin.DataTypes;
using Xunit;

namespace Suite.Tests.ZenraFen
{
    /// <summary>
    /// The ADM address test of the ZenraFen online sessions (014's DgwOnlineSessionBase): the
    /// command takes the entered address into MODBUS_ADDRESS, lets the session test it and shows
    /// whether the ADM answered; an address entered while a test runs is tested next by the same
    /// run; address 0 resets the test.
    /// </summary>
    public class AdmAddressTestTests
    {
        public class Session : DgwOnlineSessionBase
        {
            /// <summary>
            /// Each address passed to Sequence_AdmAddressChanged, in call order.
            /// </summary>
            public readonly List<byte> Tested = new List<byte>();
            /// <summary>
            /// Contexts of held sequences in the order they were parked; the tests resume them by
            /// index.
            /// </summary>
            public readonly List<SequenceContext> Pending = new List<SequenceContext>();
            public bool Reachable = true;
            public bool Hold;

            /// <summary>
            /// Called by the base session for each address it tests; here the address is only
            /// recorded and answered.
            /// </summary>
            protected override void Sequence_AdmAddressChanged(SequenceContext context, byte admAddress)
            {
                Tested.Add(admAddress);
                CoRoutine.ExecuteSequenceFunction(context, Answer(context));
            }

            private IEnumerable Answer(SequenceContext context)
            {
                // With Hold set the sequence stops at WaitForResponse until ContinueSequence is
                // called with this context's RequestIdentifier.
                if (Hold)
                {
                    Pending.Add(context);
                    yield return context.WaitForResponse();
                }
                // An exception as the sequence result marks the address as not answering; with the
                // result left unset it counts as reachable.
                if (!Reachable)
                    context.SetSequenceResult(new CoDIAException("no answer"));
            }
        }

        private static Session NewSession()
        {
            Session session = new Session();
            // Decorate and then Initialize, with a SequenceDomain entry named after this test
            // class, prepare the session before any command runs.
            session.Decorate(null, false, null, true);
            session.Initialize(new Hashtable { { "SequenceDomain", "AdmAddressTestTests" } });
            return session;
        }

        [Fact]
        public void TheEnteredAddressIsTestedAndItsAnswerShown()
        {
            Session session = NewSession();
            session.AdmAddress.Value = 7;
            session.TestDirectCommAdmReachableCommand.StartCommand();

            // Hold is false, so the sequence has already run when StartCommand returns.
            Assert.Equal(new byte[] { 7 }, session.Tested);
            Assert.Equal(7, session.MODBUS_ADDRESS.Value);
            Assert.Equal(DirectCommAdmStatusEnum.REACHABLE, session.DirectCommAdmReachable.Value);
            Assert.Equal(ECommandState.Success, session.TestDirectCommAdmReachableCommand.State);

            // Same session, second run: the unreachable answer turns the status to NOT_REACHABLE.
            session.Reachable = false;
            session.AdmAddress.Value = 9;
            session.TestDirectCommAdmReachableCommand.StartCommand();
            Assert.Equal(DirectCommAdmStatusEnum.NOT_REACHABLE, session.DirectCommAdmReachable.Value);
        }

        [Fact]
        public void AddressZeroResetsTheTestWithoutAnAnswer()
        {
            Session session = NewSession();
            session.AdmAddress.Value = 0;
            session.TestDirectCommAdmReachableCommand.StartCommand();

            // Address 0 is still passed to the sequence, yet the status stays IN_PROGRESS while
            // the command ends in Success.
            Assert.Equal(new byte[] { 0 }, session.Tested);
            Assert.Equal(DirectCommAdmStatusEnum.IN_PROGRESS, session.DirectCommAdmReachable.Value);
            Assert.Equal(ECommandState.Success, session.TestDirectCommAdmReachableCommand.State);
        }

        [Fact]
        public void AnAddressEnteredWhileATestRunsIsTestedNextByTheSameRun()
        {
            Session session = NewSession();
            session.Hold = true;
            session.AdmAddress.Value = 7;
            session.TestDirectCommAdmReachableCommand.StartCommand();
            session.AdmAddress.Value = 8;
            // This start comes while the first run is parked, so address 8 is not tested yet.
            session.TestDirectCommAdmReachableCommand.StartCommand();
            Assert.Equal(new byte[] { 7 }, session.Tested);

            // Resuming the first run makes it test 8 in the same sequence; that test is parked as
            // Pending[1], so the status is still IN_PROGRESS.
            CoRoutine.ContinueSequence(session.Pending[0].RequestIdentifier, CoDIAException.Success);
            Assert.Equal(new byte[] { 7, 8 }, session.Tested);
            Assert.Equal(DirectCommAdmStatusEnum.IN_PROGRESS, session.DirectCommAdmReachable.Value);

            CoRoutine.ContinueSequence(session.Pending[1].RequestIdentifier, CoDIAException.Success);
            // Only the address of the last test reaches MODBUS_ADDRESS.
            Assert.Equal(8, session.MODBUS_ADDRESS.Value);
            Assert.Equal(DirectCommAdmStatusEnum.REACHABLE, session.DirectCommAdmReachable.Value);
            Assert.Equal(ECommandState.Success, session.TestDirectCommAdmReachableCommand.State);
        }

        [Fact]
        public void AnAddressChangedWhileASubscribedTestRunsIsTestedNextByTheSameRun()
        {
            Session session = NewSession();
            // After subscribing, changes of AdmAddress start a test without StartCommand.
            session.SubscribeAdmAddressChanges();
            // Cleared after subscribing, with Hold set only after that, so only the tests started
            // by the two changes below are recorded and parked.
            session.Tested.Clear();
            session.Hold = true;
            session.AdmAddress.Value = 7;
            // 8 arrives while the test of 7 is parked.
            session.AdmAddress.Value = 8;

            CoRoutine.ContinueSequence(session.Pending[0].RequestIdentifier, CoDIAException.Success);
            Assert.Equal(new byte[] { 7, 8 }, session.Tested);
            CoRoutine.ContinueSequence(session.Pending[1].RequestIdentifier, CoDIAException.Success);
            Assert.Equal(8, session.MODBUS_ADDRESS.Value);
            Assert.Equal(DirectCommAdmStatusEnum.REACHABLE, session.DirectCommAdmReachable.Value);
        }
    }
}
