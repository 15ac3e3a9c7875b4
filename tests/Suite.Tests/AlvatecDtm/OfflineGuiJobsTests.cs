/*
 * Opens the DTM's offline GUI and checks two of its jobs: the ALVATEC check of the comm settings,
 * first against a running service and then a stopped one, and the switch to an external snapshot
 * file. Both tests create the DTM with an empty Frame container, initialize it as GenericFDTMain
 * and open OfflineGui through AlvatecGui.Init. They reach private controls and the session by
 * reflection and poll with Until. The DTM is released in a finally block, so a failed assertion
 * still frees it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALVATEC;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.Alvatec.DeviceModel;
using Briririx.Services;
using Briririx.Services.Application.SnapshotLocationService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.DataTypes;
using Briririx.Services.Communication.AlvatecCommunicationService;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The jobs of the ALVATEC DTM's offline GUI (077, opened by the frame on 074's device model)
    /// against the ALVATEC server stand-in at the port of the comm settings' registry override.
    /// </summary>
    [Collection("Alvatec")]
    public class OfflineGuiJobsTests
    {
        /// <summary>
        /// These tests need no frame callbacks, so the container is left empty.
        /// </summary>
        private sealed class Frame : IFdtContainer
        {
        }

        /// <summary>
        /// Wraps AlvatecTestSetup.WaitFor with a fixed limit of 30000 and turns a timeout into a
        /// failed assertion with the given message.
        /// </summary>
        private static void Until(Func<bool> condition, string failure)
        {
            Assert.True(AlvatecTestSetup.WaitFor(condition, 30000), failure);
        }

        /// <summary>
        /// Opening the GUI runs the ALVATEC check of the comm settings (TCP, then the server's
        /// revision); the check button runs it again and tells a server that is gone.
        /// </summary>
        [Fact]
        public void OpeningChecksTheServerAndTheButtonChecksAgain()
        {
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH))
                {
                    // The port is written under the current user's settings path and removed again
                    // in the finally block.
                    key.SetValue("IpPort", AlvatecTestSetup.Port.ToString());
                }
                // Deleting the configuration makes the service start without one; the check only
                // needs the server to answer.
                File.Delete(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"));
                AlvatecServiceCtrl service = new AlvatecServiceCtrl();
                // Kept in a variable so the same service can be stopped halfway through.
                service.Start();
                Assert.True(AlvatecTestSetup.WaitForServer());
                global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
                try
                {
                    Assert.True(dtm.Environment("Tests_1", new Frame()));
                    Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
                    using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui())
                    {
                        Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                        global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui offline = gui.Controls.OfType<global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui>().Single();
                        // The GUI shows the check result in the inner _label of universalLabel1,
                        // read here through two reflection steps.
                        Control shown = AlvatecTestSetup.Field<Control>(AlvatecTestSetup.Field<UniversalLabel>(offline, "universalLabel1"), "_label");
                        DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                            .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                        AlvatecCheckCommandContainer check = AlvatecTestSetup.Field<AlvatecOfflineSession>(
                            application.GetModule("DeviceModel").GetPort("OfflineGui"), "_session").CheckAlvatecCommand;
                        // The check that runs on opening must reach Success before the label is
                        // compared.
                        Until(() => check.CheckResult.Value == enumCheckAlvatec.Success, "the check on opening never reaches the server: " + check.CheckResult.Value);
                        // the result is shown by its enumeration entry's label
                        Until(() => shown.Text == "Connection Ok", "the GUI never shows the check's result by its label");

                        // With the service stopped, the button's new check must end in
                        // FailedConnectionRefused, and the label must change to match.
                        service.Stop();
                        AlvatecTestSetup.Field<CommandButton>(offline, "buttonCheckAlvatec").PerformClick();
                        Until(() => check.CheckResult.Value == enumCheckAlvatec.FailedConnectionRefused, "the check button never finds the server gone: " + check.CheckResult.Value);
                        Until(() => shown.Text == "No ALVATEC found", "the GUI never shows the new result");
                        Assert.True(gui.PrepareToRelease());
                    }
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                    Registry.CurrentUser.DeleteSubKeyTree(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH, false);
                }
            }
        }

        /// <summary>
        /// Choosing a snapshot file of its own and OK: the dataset takes the location and the
        /// device model tells the user that the snapshots kept so far stay where they are.
        /// </summary>
        [Fact]
        public void AnotherSnapshotLocationTakenWithOkTellsTheUser()
        {
            // No setup scope and no service here: choosing the snapshot location needs no server.
            global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
            try
            {
                using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui offline = gui.Controls.OfType<global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui>().Single();
                    EnumRadioGroup location = AlvatecTestSetup.Field<EnumRadioGroup>(offline, "enumRadioGroupSnapshotLocation");
                    // EnumRadioGroup keeps its buttons in the private radioGroupValue field. The
                    // wait for two items makes sure the enumeration entries have arrived before
                    // one is checked.
                    RadioButtonGroup buttons = (RadioButtonGroup)typeof(EnumRadioGroup).GetField("radioGroupValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(location);
                    Until(() => buttons.Items.Count == 2, "the snapshot locations never reach the GUI");
                    // Each item's Tag is an EnumerationListEntry, and the item whose value equals
                    // ExternalFile is the one checked.
                    buttons.Items.Cast<RadioButtonGroupItem>().Single(i => ((EnumerationListEntry)i.Tag).Value.Value == (int)EnumSnapshotLocation.ExternalFile).Checked = true;

                    List<string> shown = new List<string>();
                    using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // Unlike the gateway tests' closer, this one closes every visible form,
                        // since the GUI is not hosted in a form of its own.
                        closer.Tick += delegate
                        {
                            foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                            {
                                shown.Add(window.Text);
                                window.Close();
                            }
                        };
                        closer.Start();
                        // OK is pressed through the ActionArea's private _buttonOk, and the closer
                        // keeps the resulting dialog's title.
                        AlvatecTestSetup.Field<Button>(AlvatecTestSetup.Field<ActionArea>(offline, "actionArea"), "_buttonOk").PerformClick();
                        Until(() => shown.Contains("Snapshot Location Changed"), "no word of the new location: " + string.Join(", ", shown));
                    }
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                        .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                    StaticMainPort deviceModel = (StaticMainPort)application.GetModule("DeviceModel").MainPort;
                    // Once the dialog has been seen, the dataset must hold the ExternalFile value
                    // as its snapshot location.
                    Assert.Equal((int)EnumSnapshotLocation.ExternalFile, deviceModel.AlvatecDataset.CommSettings.SnapshotLocation.Value);
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
