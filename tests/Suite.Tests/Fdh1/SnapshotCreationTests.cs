/*
 * Runs the segment snapshot session container with a real module timer and a communication proxy
 * that throws on any call. The test sets a recorded snapshot, starts the cancel command and polls
 * until the command succeeds. It expects the recorded snapshot to be cleared and the result to be
 * Stopped when connected or Disconnected when not.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes.Fdh1;
using Briririx.Fdh1.DeviceModel.Structure;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using Xunit;

namespace Suite.Tests.Fdh1
{
    /// <summary>
    /// The segment snapshot of the check segment and failure margin test GUIs (056's session
    /// container, its sequences in step form): a cancel while no recording runs goes on after the
    /// module timer's answer, drops the recorded snapshot and ends the cancel command.
    /// </summary>
    public class SnapshotCreationTests
    {
        /// <summary>The explicit communication; the cancel without a recording asks nothing of it.</summary>
        private sealed class NoCommunication : RealProxy
        {
            /// <summary>
            /// The interface type given to RealProxy lets GetTransparentProxy return an object that
            /// can be used as IExplicitDataObjectCommunicationServer.
            /// </summary>
            public NoCommunication() : base(typeof(IExplicitDataObjectCommunicationServer)) { }

            public override IMessage Invoke(IMessage msg)
            {
                // Every method called through the proxy ends here.
                throw new InvalidOperationException("no communication expected");
            }
        }

        [Theory]
        [InlineData(true, SnapshotResultEnum.Stopped)]
        [InlineData(false, SnapshotResultEnum.Disconnected)]
        public void ACancelWithoutARecordingDropsTheSnapshotAndEndsTheCommand(bool connected, SnapshotResultEnum result)
        {
            const string domain = "Fdh1SnapshotCreationTests";
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1", "1");
            // The timer is disposed, together with the timer server built on it, when the test
            // ends.
            using (ApplicationTimer timer = new ApplicationTimer())
            {
                SegmentSnapshotCreationSessionContainer snapshot = new SegmentSnapshotCreationSessionContainer();
                snapshot.Decorate(string.Empty, false, null, true);
                // The container takes its dependencies by these keys from the Hashtable.
                snapshot.Initialize(new Hashtable
                {
                    { "SequenceDomain", domain },
                    { "ResourceManager", CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1", "1") },
                    { "ExplicitDataObjectCommunicationServer", new NoCommunication().GetTransparentProxy() },
                    { "ModuleTimerServer", new ModuleTimerServer(domain, "DeviceModel", new ModuleTimerClient(), timer) },
                    { "SnapshotCount", 2u }
                });
                snapshot.IsConnected.Value = connected;
                // A non-empty value, so the test can see the cancel clear it.
                snapshot.RecordedSnapshot.Value = "<snapshot/>";

                snapshot.CancelSnapshot.StartCommand();
                // The test waits up to 10 s, checking every 20 ms. On timeout the loop ends and
                // the assert below reports the last state.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (snapshot.CancelSnapshot.State != ECommandState.Success && DateTime.Now < end)
                    Thread.Sleep(20);

                Assert.Equal(ECommandState.Success, snapshot.CancelSnapshot.State);
                Assert.Equal(string.Empty, snapshot.RecordedSnapshot.Value);
                Assert.Equal(result, snapshot.SnapshotResult.Value);
            }
        }
    }
}
