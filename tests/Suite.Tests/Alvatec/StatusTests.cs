/*
 * Checks that the model's status poll moves from ServiceNotRunning to Running after a start and
 * reports the host name and SOAP port. It also checks that COM port names sort by their number.
 */
using System.Net;
using ALVATEC.NorleRix;
using Xunit;

namespace Suite.Tests.Alvatec
{
    [Collection("Alvatec")]
    public class StatusTests
    {
        [Fact]
        public void StatusPollShowsTheRunningServerAndTheHost()
        {
            using (new AlvatecTestSetup())
            {
                MessageRecorder messages = new MessageRecorder();
                DeviceModel model = AlvatecTestSetup.NewModel(messages);
                IDataProvider data = model;
                model.Start();
                try
                {
                    // Waits up to 10 s for the first poll to report the stopped service, the
                    // precondition for seeing the change to Running.
                    Assert.True(AlvatecTestSetup.WaitFor(() => data.Information.Alvatec.Status == EnumAlvatecStatus.ServiceNotRunning, 10000));
                    ((IAlvatecStartStop)model).StartAlvatec();
                    // Running needs the service up and the SOAP GetStatus answered with OK.
                    Assert.True(AlvatecTestSetup.WaitFor(() => data.Information.Alvatec.Status == EnumAlvatecStatus.Running, 15000));
                    Assert.Equal(Dns.GetHostName(), data.Information.System.Hostname);
                    Assert.Equal(AlvatecTestSetup.Port, data.Information.Alvatec.SoapPort);
                    Assert.Empty(messages.Messages);
                }
                finally
                {
                    // Stops the polling in finally, so a failed assertion leaves no poll running
                    // into the next test.
                    model.Stop();
                }
            }
        }

        [Fact]
        public void ComPortsAreOrderedByTheirNumber()
        {
            string[] ports = { "COM10", "COM9 (USB)", "COM2" };
            // Plain string order would put "COM10" before "COM2"; the comparer orders by the
            // number, and a suffix such as " (USB)" does not change the place.
            System.Array.Sort(ports, new ComPortStringComparer());
            Assert.Equal(new[] { "COM2", "COM9 (USB)", "COM10" }, ports);
        }
    }
}
