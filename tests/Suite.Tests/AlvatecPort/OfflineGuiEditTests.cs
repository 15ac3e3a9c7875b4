/*
 * Changes the IO transducer block's target mode through the AlvatecPort offline GUI, saves the
 * DTM, and loads the saved stream into a second DTM. The second DTM must show the same mode and
 * address. The GUI controls and the device model are reached through private fields by reflection.
 * Until pumps Windows messages while it polls, so the GUI can take the values it is sent.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>
    /// The AlvatecPort DTM's offline GUI (090) on a diagnostic gateway port: the IO transducer
    /// block's target mode picked there and taken with OK is saved with the project and loaded again.
    /// </summary>
    public class OfflineGuiEditTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        /// <summary>
        /// Reads the DTM proxy's private _application and follows the DeviceModel module's main
        /// port to its dataset container; the cast requires that container to be the offline device
        /// model.
        /// </summary>
        private static global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOfflineDeviceModel DeviceModel(object dtm)
        {
            DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
            return (global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOfflineDeviceModel)application.GetModule("DeviceModel").MainPort.ModuleDataset.DataObjectContainer;
        }

        /// <summary>
        /// Polls every 20 ms, calling DoEvents between checks, and fails with the given message
        /// once 20 seconds have passed.
        /// </summary>
        private static void Until(Func<bool> condition, string failure)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, failure);
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void TheTargetModePickedInTheOfflineGuiIsKeptWithTheProject()
        {
            MemoryStream saved = new MemoryStream();
            uint picked;
            global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = new global::Briririx.AlvatecPort.Dtm.AlvatecPort();
            Assert.True(dtm.Environment("Tests_E", new Frame()));
            Assert.True(dtm.InitNew("ALVATECPortMain.GenericFDTMain"));
            try
            {
                // The address is set before the GUI opens and is checked again after the reload.
                DeviceModel(dtm).AddressInformation.ComPort.Value = "127.0.0.5";
                using (global::Briririx.AlvatecPort.Dtm.AlvatecPortGui gui = new global::Briririx.AlvatecPort.Dtm.AlvatecPortGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    Control offline = gui.Controls.OfType<global::Briririx.AlvatecPort.Gui.Offline.OfflineGui>().Single();
                    EnumRadioGroup selector = Field<EnumRadioGroup>(offline, "modeBlockSelector");
                    RadioButtonGroup buttons = (RadioButtonGroup)typeof(EnumRadioGroup).GetField("radioGroupValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(selector);
                    // Waits until more than one mode is listed, so there is an unselected one to
                    // pick.
                    Until(() => buttons.Items.Count > 1, "the target modes never reach the GUI");
                    // Takes the first enabled item that is not checked, so the pick is a real
                    // change of value.
                    RadioButtonGroupItem other = buttons.Items.Cast<RadioButtonGroupItem>().First(i => !i.Checked && i.Enabled);
                    // The item's Tag holds the mode entry, and its value is what the device model
                    // must hold after OK.
                    picked = ((PrireLin.DataTypes.BitEnumerationListEntry)other.Tag).Value.Value;
                    other.Checked = true;
                    // OK is clicked through the private action area and that area's private
                    // button.
                    Field<Button>(Field<ActionArea>(offline, "actionArea"), "_buttonOk").PerformClick();
                    Until(() => DeviceModel(dtm).TransducerBlockIO.MODE_BLK.TARGET.Value == picked, "OK never takes the target mode: " + DeviceModel(dtm).TransducerBlockIO.MODE_BLK.TARGET.Value);
                    Assert.True(gui.PrepareToRelease());
                }
                // The save runs after the GUI is released, with the mode already in the model.
                Assert.True(dtm.Save(saved));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
            dtm = new global::Briririx.AlvatecPort.Dtm.AlvatecPort();
            Assert.True(dtm.Environment("Tests_F", new Frame()));
            try
            {
                // Save left the stream at its end, so it is rewound for Load to read from the
                // start.
                saved.Position = 0;
                Assert.True(dtm.Load(saved));
                Assert.Equal(picked, DeviceModel(dtm).TransducerBlockIO.MODE_BLK.TARGET.Value);
                Assert.Equal("127.0.0.5", DeviceModel(dtm).AddressInformation.ComPort.Value);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>
        /// Walks up the base types because GetField with NonPublic does not return private fields
        /// declared in a base class. Throws MissingFieldException when no type in the chain has the
        /// field.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }
    }
}
