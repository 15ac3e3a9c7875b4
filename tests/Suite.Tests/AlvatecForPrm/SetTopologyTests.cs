/*
 * Sends a PRM topology to the test server through the device model's SetTopology online function
 * and checks the server's configuration file. The old configuration file is deleted before the
 * server starts, then the DTM is created on defaults and pointed at the server's port. A topology
 * document with one port, ADM and segment is set on the model. Its configuration travels through
 * Sequence_ExecuteOnlineFunction; the result arrives in a callback, and the test waits on it
 * before reading the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ALVATEC;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Briririx.Alvatec.DeviceModel.OnlineHelperFunctions;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using Jigfdt.Fdt100;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// Set topology of the AlvatecForPrm DTM (081) against the ALVATEC server stand-in, as the device
    /// model's Set Topology command runs it: the configuration of the PRM topology (the project
    /// builder's document: its ports, ADMs and segments) goes to the server at the address of the
    /// communication settings.
    /// </summary>
    [Collection("Alvatec")]
    public class SetTopologyTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheProjectsTopologyGoesToTheServer()
        {
            string configFile = Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml");
            using (new AlvatecTestSetup())
            {
                // Deleting the file first means the COM7 and P-WEST found in it afterwards must
                // come from this run; File.Delete does not throw for a missing file.
                File.Delete(configFile);
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer());
                global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
                Assert.True(dtm.Environment("Tests_5", new Frame()));
                Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
                try
                {
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                        .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                    // The module dataset's container is the offline device model, whose
                    // CommSettings and Topology are set below.
                    global::Briririx.AlvatecForPrm.DeviceModel.AlvatecForPrmOfflineDeviceModel model = (global::Briririx.AlvatecForPrm.DeviceModel.AlvatecForPrmOfflineDeviceModel)
                        application.GetModule("DeviceModel").MainPort.ModuleDataset.DataObjectContainer;
                    model.CommSettings.IpPort.Value = AlvatecTestSetup.Port;
                    XmlDocument topology = new XmlDocument();
                    // The document holds one port COM7 tagged P-WEST, one ADM A-42 at address 5
                    // with PRM id 1042, and one segment S1.
                    topology.LoadXml("<Topology><ALVATEC><Port Tag='P-WEST' Address='COM7'>" +
                        "<ADM Tag='A-42' Address='5' PrmId='1042'><Segment Tag='S1' Address='1' /></ADM>" +
                        "</Port></ALVATEC></Topology>");
                    // The configuration sent below is read from TopologyTree, so the final checks
                    // also confirm that the tree follows this document.
                    model.Topology.XmlTopologyDocument.Value = topology;

                    // what the device model's Set Topology command sends: the configuration of the topology tree
                    AsyncResult result = null;
                    SequenceContext context = new SequenceContext(application.GetModule("DeviceModel").MainPort.ModuleName);
                    // Execution finishes asynchronously; the handler stores its result, and the
                    // wait below polls for it.
                    context.OnExecutionFinished += c => result = c.ExecutionResult.Result;
                    ((global::Briririx.Alvatec.DeviceModel.StaticMainPortBase)application.GetModule("DeviceModel").MainPort).Sequence_ExecuteOnlineFunction(context, "SetTopology",
                        new SetTopologyParameters(new AlvatecConfigValue(model.Topology.TopologyTree.UnclonedValue.GetALVATECConfiguration())), true);
                    // Waits up to 30 seconds for the callback.
                    Assert.True(AlvatecTestSetup.WaitFor(() => result != null, 30000), "no answer");
                    // Puts the response code in the message when it is not a success.
                    Assert.True(result.ResponseCode.IsSuccess(), result.ResponseCode.ToString());
                    // Reads the configuration file the server holds after SetTopology; the port
                    // name and tag must appear in it.
                    string config = File.ReadAllText(configFile);
                    Assert.Contains("COM7", config);
                    Assert.Contains("P-WEST", config);
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                }
            }
        }
    }
}
