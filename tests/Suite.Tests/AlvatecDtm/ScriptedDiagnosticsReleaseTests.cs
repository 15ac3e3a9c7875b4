using System;
using System.IO;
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
                // the frame runs as its own process, as a user starts it
                bool ended;
                string output;
                try
                {
                    ended = global::Suite.Tests.FdtHost.FrameProcess.Run("ALVATECCommMain.GenericFDTMain Diagnostics", 60000, out output);
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH, false);
                }
                Assert.True(ended, "the frame's release hangs: " + output);
                Assert.Contains("window Configuration is different", output);
            }
        }
    }
}
