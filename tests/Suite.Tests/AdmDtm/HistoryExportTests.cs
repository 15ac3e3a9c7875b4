/*
 * Runs the ADM's History Export GUI in a shown window once per export type: it waits for the
 * connection to enable Start, picks the type's radio entry, sets the target file, advances the
 * wizard to the Finished page, and checks the written file and the layout of the result label.
 * Between passes the wizard is restarted through its private Restart method.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.DataTypes;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AdmDtm
{
    /// <summary>
    /// History Export (022) on the ADM of ALVATEC / port / ADM, as a user runs it: the GUI follows
    /// the device model's connection, its Start of segment 1 and Next export the ADM stand-in's
    /// history (entries read from its last history index backwards) to a CSV and to a .his file.
    /// </summary>
    [Collection("Alvatec")]
    public class HistoryExportTests
    {
        /// <summary>
        /// Reads a private instance field of the object's runtime type by name; a wrong name leaves
        /// GetField null and the call throws.
        /// </summary>
        private static T Field<T>(object gui, string name)
        {
            return (T)gui.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
        }

        [Fact]
        public void TheConnectedAdmsHistoryIsExportedToCsvAndHis()
        {
            OnlineGuiTests.WithAdmGui("HistoryExport", (gui, port) =>
            {
                // in a window, as the frame shows it
                Form window = new Form { ClientSize = new System.Drawing.Size(960, 600) };
                // The form sits in a host control owned by WithAdmGui; that host is moved into the
                // window here and taken out again at the end.
                Control host = gui.Parent;
                host.Dock = DockStyle.Fill;
                window.Controls.Add(host);
                window.Show();
                Control start = Field<Control>(gui, "buttonStartSegment1");
                Wizard wizard = Field<Wizard>(gui, "exportWizard");
                // Waiting up to a minute for Start to enable gives the device model time to
                // connect; the next line then requires the Connected state.
                Assert.True(AlvatecTestSetup.WaitFor(() => start.Enabled, 60000), "the start button stays disabled");
                Assert.Equal(ConnectionState.Connected, ((PrireLin.Frameworks.GUIBase.BaseControls.BaseForm)gui).GuiManager.ConnectionState);
                // the page's title, as its designer's template names the step
                Assert.Equal("History Export - Step 1 of 4", AlvatecTestSetup.Field<Label>(wizard, "_labelTitle").Text);
                foreach (HistoryExportTypeEnum type in new[] { HistoryExportTypeEnum.CSV, HistoryExportTypeEnum.HIS })
                {
                    // The path ends in the enum's lower-case name, history.csv or history.his;
                    // deleting it first lets File.Exists below prove this pass wrote it.
                    string file = Path.Combine(Path.GetTempPath(), "history." + type.ToString().ToLowerInvariant());
                    File.Delete(file);
                    ((Button)start).PerformClick();
                    EnumRadioGroup exportType = Field<EnumRadioGroup>(gui, "enumRadioGroup1");
                    RadioButtonGroup group = Field<RadioButtonGroup>(exportType, "radioGroupValue");
                    // More items than the enum's integer value means an entry for that value
                    // exists; for example a type of value 1 needs at least two items.
                    Assert.True(AlvatecTestSetup.WaitFor(() => group.Items.Count > (int)type, 20000), "no export types");
                    // the user clicks the type's entry, seen within the group
                    RadioButton entry = group.Controls.OfType<RadioButton>().Single(b => ((PrireLin.DataTypes.EnumerationListEntry)((RadioButtonGroupItem)b.Tag).Tag).Value.Value == (int)type);
                    // The entry's position is relative to the radio group, so the group's offset
                    // is added to test it against the enclosing control's client area.
                    Assert.True(exportType.ClientRectangle.Contains(new System.Drawing.Rectangle(entry.Left + group.Left, entry.Top + group.Top, entry.Width, entry.Height)), entry.Text + " is outside the group");
                    entry.PerformClick();
                    Assert.Equal((int)type, exportType.Value);
                    Field<StringTextbox>(gui, "stringTextboxExportFileName").Value = file;
                    WizardPage select = wizard.CurrentPage;
                    // Next is pressed again on each poll until the page changes, so a press that
                    // does not advance is retried.
                    Assert.True(AlvatecTestSetup.WaitFor(() => { wizard.PerformNext(); return wizard.CurrentPage != select; }, 20000), "Next does not start the export");
                    Assert.True(AlvatecTestSetup.WaitFor(() => wizard.CurrentPage == Field<WizardPage>(gui, "defaultWizardPageFinished"), 60000), "the export does not finish");
                    Assert.True(File.Exists(file), Field<Control>(gui, "universalLabelFinishedSubStatus").Text);
                    // the result reads whole, beside its icon
                    Label result = Field<Label>(Field<UniversalLabel>(gui, "universalLabelFinishedStatus"), "_label");
                    Control icon = Field<Control>(gui, "imagePicturebox1");
                    Assert.True(AlvatecTestSetup.WaitFor(() => result.Text.Length > 0, 20000), "no result");
                    // The text is measured with word breaks at the label's width; it must fit the
                    // label's height too, and start at or right of the icon's right edge on
                    // screen.
                    System.Drawing.Size text = TextRenderer.MeasureText(result.Text, result.Font, new System.Drawing.Size(result.Width, int.MaxValue), TextFormatFlags.WordBreak);
                    Assert.True(text.Width <= result.Width && text.Height <= result.Height && result.RectangleToScreen(result.ClientRectangle).Left >= icon.RectangleToScreen(icon.ClientRectangle).Right,
                        result.Text + " is cut: " + result.Width + "x" + result.Height);
                    if (type == HistoryExportTypeEnum.CSV)
                        Assert.Contains(";", File.ReadAllText(file));
                    // Restart is non-public, so it is invoked by reflection before the next pass
                    // presses Start again.
                    typeof(Wizard).GetMethod("Restart", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, null);
                }
                // The host is removed before the window is disposed, because disposing a form also
                // disposes the controls it still holds.
                window.Controls.Remove(host);
                window.Dispose();
            });
        }
    }
}
