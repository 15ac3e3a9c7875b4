using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using BrinoLin.Infrastructure.AsynchronousExecution;
using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>
    /// The AlvatecPort DTM's parameters after an old project is loaded: the FDT parameter document
    /// its adapter (088) writes for the frame (tag, the COM port number as bus address and the port
    /// as exported variable), and the port's parameters another DTM reads directly through its
    /// topology port (tag, UUID, COM port).
    /// </summary>
    public class FdtParametersTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        private static IEnumerable Read(SequenceContext context, IFcdParametersServer server, FcdDtmParameters[] read)
        {
            server.GetPrivateParametersRequest(context.RequestIdentifier);
            yield return context.WaitForResponse();
            read[0] = ((FcdParametersClientData.GetPrivateParametersResponse)context.ExecutionResult.Result).Parameters;
        }

        [Fact]
        public void TheLoadedPortsTagComPortAndUuidAreTheDtmsParameters()
        {
            global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = new global::Briririx.AlvatecPort.Dtm.AlvatecPort();
            Assert.True(dtm.Environment("Tests_4", new Frame()));
            try
            {
                Assert.True(dtm.Load(DtmTests.OldProject(3)));
                string parameters = dtm.GetParameters(string.Empty);
                Assert.Contains("tag=\"PORT-3\"", parameters);
                Assert.Contains("busAddress=\"003\"", parameters);
                Assert.Contains("COM3", parameters);

                IFcdParametersServer server = (IFcdParametersServer)dtm.GetDirectServer(typeof(IFcdParametersServer), new FcdParametersClient(), null);
                FcdDtmParameters[] read = new FcdDtmParameters[1];
                SequenceContext context = new SequenceContext("FdtParametersTests");
                CoRoutine.ExecuteSequenceFunction(context, Read(context, server, read));
                DateTime end = DateTime.Now.AddSeconds(20);
                while (read[0] == null && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                FcdPortParameters port = Assert.IsType<FcdPortParameters>(read[0]);
                Assert.Equal("PORT-3", port.Tag);
                Assert.Equal("COM3", port.Address);
                Assert.Equal(new Guid("{2C7E5B1A-0D3F-4E6A-8B9C-1D2E3F4A5B6C}"), port.Uuid);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
