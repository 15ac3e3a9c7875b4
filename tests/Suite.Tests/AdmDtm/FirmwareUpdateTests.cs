/*
 * Drives the ADM's Firmware Update form in a shown window as a user would. Reflection reaches the
 * form's private controls and the DTM's session. The source radio is switched to file, a file of
 * another device type is browsed to and must be refused, then a matching file is browsed to and
 * Next runs the update. The checks then read the session's finish message and the device's
 * software revision, which must equal the written file's version.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Adm.DeviceModel.FirmwareUpdate;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AdmDtm
{
    /// <summary>
    /// Firmware Update (006) on the ADM of ALVATEC / port / ADM (the ADM stand-in): a firmware file
    /// browsed to and started is written to the ADM (reset into its bootloader, the file's blocks),
    /// which then runs it and reports its version.
    /// </summary>
    [Collection("Alvatec")]
    public class FirmwareUpdateTests
    {
        /// <summary>
        /// Reads a private instance field by name from the owner's runtime type; private fields
        /// declared on a base class are not found, and a wrong name makes GetField return null so
        /// the call throws.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// The user picks the source "file from disk" (its radio entry), browses to a firmware file
        /// of the DM-AM, which is refused (Next stays disabled, the device type tells the code's
        /// message), then to one of the ADM, and Next writes it to the ADM.
        /// </summary>
        [Fact]
        public void TheFirmwareFileIsWrittenToTheAdm()
        {
            // A fresh folder per run, also used as the file dialog's starting directory, keeps
            // both firmware files apart from anything else in the temp path.
            string folder = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The first file names another device type and must be refused; the second carries
            // version 1.07, which the final revision check expects.
            string wrong = Suite.Tests.Dmam.FirmwareUpdateTests.FirmwareFile(folder, "DM-AM", "2.1.0.3");
            string file = Suite.Tests.Dmam.FirmwareUpdateTests.FirmwareFile(folder, "HD2-DM-A", "1.07");
            OnlineGuiTests.WithAdm((frame, adm) =>
            {
                // The GUI is docked in a shown form so its controls get real bounds; the
                // visibility and truncation checks below depend on that layout.
                using (Form window = new Form())
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui { Dock = DockStyle.Fill })
                {
                    window.Controls.Add(gui);
                    window.Show();
                    Assert.True(gui.Init(adm, "<FDT><FunctionCall functionId=\"FirmwareUpdate\" /></FDT>"));
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(adm);
                    // The session is taken from the device model's FirmwareUpdateGui port, reached
                    // through the DTM's private _application field.
                    SystemFirmwareUpdateSession session = (SystemFirmwareUpdateSession)((DataAccessServerOfflinePortBase)application.GetModule("DeviceModel").GetPort("FirmwareUpdateGui")).SessionDataObjectContainer;
                    FirmwareUpdateContainer firmware = session.FirmwareUpdate;
                    Control form = gui.Controls.Cast<Control>().Single();
                    RadioButtonGroup source = Field<RadioButtonGroup>(Field<EnumRadioGroup>(form, "enumRadioGroupInternalOrFile"), "radioGroupValue");
                    Assert.True(AlvatecTestSetup.WaitFor(() => source.Controls.OfType<RadioButton>().Count() == 2, 20000), "no firmware sources");
                    // Entries are matched by the enumeration value in their tag, not by caption;
                    // value 1 is the file-from-disk source.
                    RadioButton fromDisk = source.Controls.OfType<RadioButton>().Single(b => ((PrireLin.DataTypes.EnumerationListEntry)((RadioButtonGroupItem)b.Tag).Tag).Value.Value == 1);
                    Assert.True(fromDisk.CanSelect && source.ClientRectangle.Contains(fromDisk.Bounds), fromDisk.Text + " is not shown");
                    RadioButton provided = source.Controls.OfType<RadioButton>().Single(b => b != fromDisk);
                    // The entry's preferred width with no size limit must fit its actual width, so
                    // its caption is not cut.
                    Assert.True(provided.GetPreferredSize(System.Drawing.Size.Empty).Width <= provided.Width, provided.Text + " is cut");
                    fromDisk.PerformClick();
                    Button browse = Field<Button>(Field<CommandButton>(form, "commandButtonBrowse"), "_button");
                    Assert.True(AlvatecTestSetup.WaitFor(() => browse.CanSelect, 20000), "Browse stays disabled");
                    Wizard wizard = Field<Wizard>(form, "fwupWizard");
                    Button next = Field<Button>(wizard, "_buttonNext");
                    ((FileDialog)Field<object>(form, "openFileDialog1")).InitialDirectory = folder;

                    // The DM-AM file is read, its device type fails the check, and the refusal
                    // shows in the tooltip while Next stays disabled.
                    AdmGui.OscilloscopeGuiTests.ClickAndChooseFile(browse, window, wrong);
                    StringTextbox deviceType = Field<StringTextbox>(form, "fileDeviceType");
                    Assert.True(AlvatecTestSetup.WaitFor(() => "DM-AM".Equals(deviceType.Value), 20000), "the file is not read");
                    Assert.True(AlvatecTestSetup.WaitFor(() => Field<ToolTip>(deviceType, "tooltipProxy").GetToolTip(deviceType).EndsWith("The selected firmware file cannot be downloaded into the current device.", StringComparison.Ordinal), 20000),
                        "no refusal: " + Field<ToolTip>(deviceType, "tooltipProxy").GetToolTip(deviceType));
                    Assert.False(next.Enabled);

                    AdmGui.OscilloscopeGuiTests.ClickAndChooseFile(browse, window, file);
                    // Next becomes selectable only after the matching file is read; clicking it
                    // starts the write to the ADM.
                    Assert.True(AlvatecTestSetup.WaitFor(() => next.CanSelect, 20000), "Next stays disabled");
                    next.PerformClick();
                    // The update may take long, so up to two minutes are allowed before the finish
                    // message must be non-empty.
                    Assert.True(AlvatecTestSetup.WaitFor(() => !string.IsNullOrEmpty(firmware.MessageFinishedSuccessOrError.Value), 120000), "the update does not end");
                    Assert.Equal("Firmware update successfully finished!", firmware.MessageFinishedSuccessOrError.Value);
                    Assert.Equal("1.07", session.DeviceIdentification.SW_REVISION.Value.Trim());
                    Assert.True(gui.PrepareToRelease());
                }
            });
            Directory.Delete(folder, true);
        }
    }
}
