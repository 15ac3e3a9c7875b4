/*
 * Exercises the import of a topology config into the ALVATEC server. The XML is parsed by
 * TopologyConverter, flattened by ConvertAlleLix.ConvertPF2Alvatec and sent through
 * SetConfigInProgressDlg, whose SoapException, ClientId and SetConfigurationResult are then
 * checked. The server tests run inside AlvatecTestSetup, start the server through the model's
 * IAlvatecStartStop and wait for its status before sending. One test follows the model's used-port
 * list through two imports and a stop, one sends with no server listening, and one checks the
 * flattening and regrouping of ports and modules on their own.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ALVATEC;
using ALVATEC.NorleRix;
using ALVATECServer;
using AlleLix;
using Xunit;

namespace Suite.Tests.Alvatec
{
    /// <summary>
    /// The shared Alvatec collection keeps these tests from running in parallel with the others
    /// that change the same registry keys and service.
    /// </summary>
    [Collection("Alvatec")]
    public class ImportConfigTests
    {
        /// <summary>
        /// Two ports, the first with one module at address 3 and the second with none; both are
        /// checked in what the server keeps.
        /// </summary>
        private const string ConfigXml =
            "<config><tagALVATEC>PLANT-A</tagALVATEC><pArrConfig>" +
            "<item><portHandle><name>COM1</name><tag>PORT-1</tag></portHandle>" +
            "<dmaHandle><dmaAddress>3</dmaAddress><tag>DMA-3</tag><tagSeg1>S1</tagSeg1><tagSeg2>S2</tagSeg2><tagSeg3>S3</tagSeg3><tagSeg4>S4</tagSeg4></dmaHandle>" +
            "</item><item><portHandle><name>COM2</name><tag>PORT-2</tag></portHandle></item>" +
            "</pArrConfig></config>";

        /// <summary>
        /// Shows the progress dialog as the control center does; its worker starts when the
        /// dialog is activated, which an X server without window manager never does, so the
        /// dialog's own activation handler is called once it is shown.
        /// </summary>
        private static SetConfigInProgressDlg SendThroughDialog(ALVATECServer.ALVATECConfig config, string port)
        {
            // ShowDialog blocks until the dialog closes, and only then are its result properties
            // read by the caller.
            SetConfigInProgressDlg dialog = new SetConfigInProgressDlg(AlvatecTestSetup.Resources(), config, port);
            MethodInfo onActivated = typeof(SetConfigInProgressDlg).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic);
            dialog.Shown += (sender, e) => onActivated.Invoke(dialog, new object[] { EventArgs.Empty });
            dialog.ShowDialog();
            return dialog;
        }

        [Fact]
        public void ImportedConfigXmlReachesTheServer()
        {
            using (new AlvatecTestSetup())
            {
                string file = Path.Combine(Path.GetTempPath(), "alvatec-import-test.xml");
                File.WriteAllText(file, ConfigXml);
                DeviceModel model = AlvatecTestSetup.NewModel(new MessageRecorder());
                ((IAlvatecStartStop)model).StartAlvatec();
                // Sending needs the server up; WaitForServer polls its status for up to 10
                // seconds.
                Assert.True(AlvatecTestSetup.WaitForServer());

                // ControlCenter.ImportConfig: parse, convert, send
                global::AlleLix.ALVATECConfig config = TopologyConverter.CreateALVATECConfigFromFile(file);
                // The port goes to the dialog as its decimal text.
                SetConfigInProgressDlg sent = SendThroughDialog(ConvertAlleLix.ConvertPF2Alvatec(config), AlvatecTestSetup.Port.ToString());

                Assert.Null(sent.SoapException);
                // A nonzero ClientId together with result 0 shows that the server accepted both
                // the client and the configuration.
                Assert.NotEqual(0u, sent.ClientId);
                Assert.Equal(0u, sent.SetConfigurationResult);
                // the server keeps what it was sent, in the config.xml layout
                global::AlleLix.ALVATECConfig kept = TopologyConverter.CreateALVATECConfigFromFile(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"));
                Assert.Equal("PLANT-A", kept.AlvatecTag.Trim());
                Assert.Equal(2, kept.Config.Length);
                Assert.Equal(3, kept.Config[0].Dmas[0].DmaAddress);
                Assert.Equal("COM2", kept.Config[1].Port.Name);
            }
        }

        /// <summary>
        /// Writes, parses and sends one config and requires result 0; each call reuses the same
        /// temp file name.
        /// </summary>
        private static void Import(string xml)
        {
            string file = Path.Combine(Path.GetTempPath(), "alvatec-import-test.xml");
            File.WriteAllText(file, xml);
            global::AlleLix.ALVATECConfig config = TopologyConverter.CreateALVATECConfigFromFile(file);
            Assert.Equal(0u, SendThroughDialog(ConvertAlleLix.ConvertPF2Alvatec(config), AlvatecTestSetup.Port.ToString()).SetConfigurationResult);
        }

        [Fact]
        public void UsedPortsListFollowsTheImportedConfiguration()
        {
            using (new AlvatecTestSetup())
            {
                DeviceModel model = AlvatecTestSetup.NewModel(new MessageRecorder());
                IDataProvider data = model;
                // Joins the model's used COM ports with |; the list also carries status texts,
                // such as the no-ports and not-running messages, as single entries.
                Func<string> ports = () => string.Join("|", data.Information.Alvatec.UsedComPorts);
                // Start is paired with Stop in the finally, so the model stops even when an
                // assertion fails.
                model.Start();
                try
                {
                    ((IAlvatecStartStop)model).StartAlvatec();
                    Assert.True(AlvatecTestSetup.WaitForServer());

                    Import("<config><tagALVATEC>PLANT-A</tagALVATEC><pArrConfig>" +
                        "<item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle><dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item>" +
                        "<item><portHandle><name>COM5</name><tag>P-SOUTH</tag></portHandle><dmaHandle><dmaAddress>9</dmaAddress></dmaHandle></item>" +
                        "</pArrConfig></config>");
                    // Within the wait the list follows the import: COM4 and COM5 give "COM4|COM5",
                    // and the later empty pArrConfig gives the no-ports text.
                    Assert.True(AlvatecTestSetup.WaitFor(() => ports() == "COM4|COM5", 10000), ports());

                    Import("<config><tagALVATEC>PLANT-B</tagALVATEC><pArrConfig></pArrConfig></config>");
                    Assert.True(AlvatecTestSetup.WaitFor(() => ports() == "No ports configured.", 10000), ports());

                    ((IAlvatecStartStop)model).StopAlvatec();
                    // Stopping the server gets a longer wait of 15 seconds before the list must
                    // show the not-running text.
                    Assert.True(AlvatecTestSetup.WaitFor(() => ports() == "ALVATEC is not running.", 15000), ports());
                }
                finally
                {
                    model.Stop();
                }
            }
        }

        [Fact]
        public void ImportWithoutServerGivesTheConnectionError()
        {
            ALVATECServer.ALVATECConfig config = new ALVATECServer.ALVATECConfig();
            config.tagALVATEC = "PLANT-A";
            // nothing listens on this port
            SetConfigInProgressDlg sent = SendThroughDialog(config, "25163");

            // With no listener the send fails with a SOAP exception, leaving ClientId at 0 and the
            // result at 0xFFFFFFFF.
            Assert.NotNull(sent.SoapException);
            Assert.Equal(0u, sent.ClientId);
            Assert.Equal(0xFFFFFFFFu, sent.SetConfigurationResult);
        }

        [Fact]
        public void PortsAreFlattenedToOneEntryPerModuleAndRegroupedInOrder()
        {
            global::AlleLix.DmaHandle dma3 = new global::AlleLix.DmaHandle(3);
            global::AlleLix.DmaHandle dma4 = new global::AlleLix.DmaHandle(4);
            global::AlleLix.ConfigPort[] ports =
            {
                new global::AlleLix.ConfigPort(new global::AlleLix.PortHandle("COM1", "A"), new[] { dma3, dma4 }),
                new global::AlleLix.ConfigPort(new global::AlleLix.PortHandle("COM2", "B"), new global::AlleLix.DmaHandle[0]),
            };

            // Flattening gives one entry per module plus one per port without modules: two for
            // COM1 and one for COM2, 3 in all, in port then module order, so flat[1] is COM1's
            // second module.
            Config[] flat = ConvertAlleLix.ConvertPF2Alvatec(ports);
            Assert.Equal(3, flat.Length);
            Assert.Equal(4, flat[1].dmaHandle.dmaAddress);
            // a port without modules keeps one entry without a module
            Assert.Equal("COM2", flat[2].portHandle.name);
            Assert.Null(flat[2].dmaHandle);

            // Regrouping gives back two ports, the first again holding both modules and the second
            // keeping its tag B.
            global::AlleLix.ConfigPort[] back = ConvertAlleLix.ConvertAlvatec2PF(flat);
            Assert.Equal(2, back.Length);
            Assert.Equal(2, back[0].Dmas.Length);
            Assert.Equal("B", back[1].Port.Tag.Trim());
        }
    }
}
