/*
 * Starts and stops the ALVATEC service through the separate UAC helper executable and checks its
 * running state and server. It also checks that a start is refused, with a message naming the
 * port, when that SOAP port is already taken.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ALVATEC;
using ALVATEC.NorleRix;
using Xunit;

namespace Suite.Tests.Alvatec
{
    [Collection("Alvatec")]
    public class StartStopTests
    {
        /// <summary>
        /// Runs the helper from the test's output folder without the shell, so the Process object
        /// can be waited on. The test fails if the helper has not exited within 30 seconds.
        /// </summary>
        private static void RunUacHelper(string argument)
        {
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), argument);
            start.UseShellExecute = false;
            using (Process helper = Process.Start(start))
            {
                Assert.True(helper.WaitForExit(30000));
            }
        }

        [Fact]
        public void UacHelperStartsAndStopsAlvatec()
        {
            using (new AlvatecTestSetup())
            {
                AlvatecServiceCtrl service = new AlvatecServiceCtrl();
                RunUacHelper(AlvatecConst.UacHelper.ArgStartAlvatec);
                Assert.True(service.IsRunning());
                // A running service alone is not enough here; the server must also become
                // reachable.
                Assert.True(AlvatecTestSetup.WaitForServer());

                RunUacHelper(AlvatecConst.UacHelper.ArgStopAlvatec);
                Assert.False(service.IsRunning());
            }
        }

        [Fact]
        public void StartWithTheSoapPortInUseReportsThePortAndStartsNothing()
        {
            using (new AlvatecTestSetup())
            {
                // Occupies the SOAP port on loopback before the start, so the model finds it in
                // use.
                TcpListener busy = new TcpListener(IPAddress.Loopback, AlvatecTestSetup.Port);
                busy.Start();
                try
                {
                    MessageRecorder messages = new MessageRecorder();
                    DeviceModel model = AlvatecTestSetup.NewModel(messages);
                    ((IAlvatecStartStop)model).StartAlvatec();

                    Assert.False(((IAlvatecStartStop)model).IsRunning);
                    // The message must begin with the fixed text followed by the port number.
                    Assert.Contains(messages.Messages, m => m.StartsWith("Could not start ALVATEC at port " + AlvatecTestSetup.Port));
                }
                finally
                {
                    // Frees the port even when an assertion fails, so later tests in the
                    // collection can bind it.
                    busy.Stop();
                }
            }
        }
    }
}
