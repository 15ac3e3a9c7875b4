using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Adm.DeviceModel.FirmwareUpdate;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AdmDtm
{
    /// <summary>
    /// Firmware Update (006) on the ADM of ALVATEC / port / ADM (the ADM stand-in): a firmware file
    /// picked and started is written to the ADM (reset into its bootloader, the file's blocks),
    /// which then runs it and reports its version.
    /// </summary>
    [Collection("Alvatec")]
    public class FirmwareUpdateTests
    {
        [Fact]
        public void TheFirmwareFileIsWrittenToTheAdm()
        {
            string file = Suite.Tests.Dmam.FirmwareUpdateTests.FirmwareFile(Path.GetTempPath(), "HD2-DM-A", "1.07");
            OnlineGuiTests.WithAdm((frame, adm) =>
            {
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui())
                {
                    Assert.True(gui.Init(adm, "<FDT><FunctionCall functionId=\"FirmwareUpdate\" /></FDT>"));
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(adm);
                    SystemFirmwareUpdateSession session = (SystemFirmwareUpdateSession)((DataAccessServerOfflinePortBase)application.GetModule("DeviceModel").GetPort("FirmwareUpdateGui")).SessionDataObjectContainer;
                    FirmwareUpdateContainer firmware = session.FirmwareUpdate;
                    firmware.InternalOrFile.Value = 1;
                    firmware.UpdateFile.FileName.Value = file;
                    Assert.True(AlvatecTestSetup.WaitFor(() => firmware.Start.IsDAWritable, 20000), "Start stays disabled");
                    Control form = gui.Controls.Cast<Control>().Single();
                    ((Wizard)form.GetType().GetField("fwupWizard", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformNext();
                    Assert.True(AlvatecTestSetup.WaitFor(() => !string.IsNullOrEmpty(firmware.MessageFinishedSuccessOrError.Value), 120000), "the update does not end");
                    Assert.Equal("Firmware update successfully finished!", firmware.MessageFinishedSuccessOrError.Value);
                    Assert.Equal("1.07", session.DeviceIdentification.SW_REVISION.Value.Trim());
                    Assert.True(gui.PrepareToRelease());
                }
            });
        }
    }
}
