using System;
using System.IO;
using System.Threading;
using ALVATEC;
using Briririx.Services;
using Microsoft.Win32;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// A scripted frame run opens Diagnostics and closes it at once while the server's configuration
    /// differs from the project's: the device model's go-online is still waiting on the comm server's
    /// "Configuration is different" question when the DTM is released, so going offline waits for it
    /// and closes the connection it opened, and the release ends.
    /// </summary>
    [Collection("Alvatec")]
    public class ScriptedDiagnosticsReleaseTests
    {
        [Fact]
        public void TheReleaseClosesTheConnectionOpenedAfterTheConfigurationQuestion()
        {
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH))
                    key.SetValue("IpPort", AlvatecTestSetup.Port.ToString());
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"),
                    "<config><tagALVATEC>PLANT-A</tagALVATEC><nConfigRevision>1</nConfigRevision><pArrConfig><item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle>" +
                    "<dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item></pArrConfig></config>");
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer());
                TextWriter console = Console.Out;
                StringWriter output = new StringWriter();
                string close = Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN");
                Thread gui = new Thread(() => FdtFrame.Frame.Main(new[] { "ALVATECCommMain.GenericFDTMain", "Diagnostics" })) { IsBackground = true };
                gui.SetApartmentState(ApartmentState.STA);
                bool ended;
                try
                {
                    Console.SetOut(output);
                    Environment.SetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN", "1");
                    gui.Start();
                    ended = gui.Join(60000);
                }
                finally
                {
                    Console.SetOut(console);
                    Environment.SetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN", close);
                    Registry.CurrentUser.DeleteSubKeyTree(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH, false);
                }
                Assert.True(ended, "the frame's release hangs: " + output);
                Assert.Contains("window Configuration is different", output.ToString());
            }
        }
    }
}
