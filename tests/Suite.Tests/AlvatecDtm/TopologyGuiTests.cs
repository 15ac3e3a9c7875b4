using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.DataTypes.TopologyImportType;
using Jigfdt.Fdt100;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC DTM (074) opens its topology import GUI (079) as an FDT frame asks for it, on the
    /// device model's TopologyGui port: importing from a file (not set to the server) may go on
    /// offline, setting the result to the server or importing the server's configuration asks for
    /// the ALVATEC connection first.
    /// </summary>
    public class TopologyGuiTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void ImportingTheServersTopologyWaitsForTheAlvatecConnection()
        {
            global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
            try
            {
                using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"TopologyGui\" /></FDT>"));
                    global::Briririx.Alvatec.TopologyGui.TopologyGui topology = gui.Controls.OfType<global::Briririx.Alvatec.TopologyGui.TopologyGui>().Single();
                    EnumRadioGroup source = AlvatecTestSetup.Field<EnumRadioGroup>(topology, "enumImportSource");
                    RadioButtonGroup sources = (RadioButtonGroup)typeof(EnumRadioGroup).GetField("radioGroupValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(source);
                    Wizard wizard = AlvatecTestSetup.Field<Wizard>(topology, "wizard");
                    Assert.True(AlvatecTestSetup.WaitFor(() => sources.Items.Count == 4 && AlvatecTestSetup.Field<BooleanCheckbox>(topology, "checkboxSetTopology").Value != null, 20000), "the import sources never reach the wizard");
                    // from a file, then set to the server: the connection is needed
                    Assert.Equal("ALVATEC connection required", ((MessageTemplate)wizard.ActionAreaMessage).Title);
                    // from a file only, as the user unticks setting it to the server: no connection needed
                    ((CheckBox)typeof(BooleanCheckbox).GetField("_checkBox", BindingFlags.Instance | BindingFlags.NonPublic)
                        .GetValue(AlvatecTestSetup.Field<BooleanCheckbox>(topology, "checkboxSetTopology"))).Checked = false;
                    Assert.Null(wizard.ActionAreaMessage);

                    sources.Items.Cast<RadioButtonGroupItem>().Single(i => ((EnumerationListEntry)i.Tag).Value.Value == (int)TopologyImportEnumList.TopologyImportEnum.TopologyFromDtmDescription).Checked = true;
                    Assert.True(AlvatecTestSetup.WaitFor(() => wizard.ActionAreaMessage != null, 20000), "the wizard never asks for the connection");
                    Assert.Equal("ALVATEC connection required", ((MessageTemplate)wizard.ActionAreaMessage).Title);
                    Assert.Equal(PrireLin.Components.GUI.NativeControls.BooleanSetting.False, AlvatecTestSetup.Field<DefaultWizardPage>(topology, "wizardStartPage").NextAction.Enabled);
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
