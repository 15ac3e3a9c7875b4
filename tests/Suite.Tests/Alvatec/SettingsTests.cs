/*
 * Checks that values entered in the settings dialog and confirmed with OK are stored, so that a
 * device model created afterwards reads them back. It also checks that an unknown startup value
 * written straight to the registry is read as starting with the control center. Both tests run
 * inside an AlvatecTestSetup scope that is disposed when the test ends.
 */
using System.Windows.Forms;
using ALVATEC.NorleRix;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests.Alvatec
{
    /// <summary>
    /// xUnit runs the classes of the "Alvatec" collection one after another rather than in
    /// parallel, which these tests need because they touch machine-wide state such as registry
    /// values.
    /// </summary>
    [Collection("Alvatec")]
    public class SettingsTests
    {
        [Fact]
        public void SettingsDialogSavesToTheRegistryAndTheModelReadsThemBack()
        {
            using (new AlvatecTestSetup())
            {
                // wired as Entry.ShowSettingsDialog (the helper's -settings) wires it
                MessageRecorder messages = new MessageRecorder();
                DeviceModel model = new DeviceModel(AlvatecTestSetup.Resources());
                model.AlwaysLoadFirewall = true;
                // The recorder takes both the message boxes and the change notifications, so the
                // final Assert.Empty proves that saving reported nothing.
                model.MsgBox = messages;
                model.ChangeNotificationTarget = messages;
                using (AlvatecSettingsDialog dialog = new AlvatecSettingsDialog(AlvatecTestSetup.Resources(), model, model, model))
                {
                    // The dialog needs the model when it is built, so it can only become the
                    // model's settings provider afterwards.
                    model.SettingsProvider = dialog;
                    dialog.Show();
                    // The private controls are reached by field name through the helper, so
                    // renaming a control in the dialog breaks this test.
                    AlvatecTestSetup.Field<CheckBox>(dialog, "checkMinimizeOnStart").Checked = true;
                    AlvatecTestSetup.Field<RadioButton>(dialog, "radioALVATECStartupControlcenter").Checked = true;
                    AlvatecTestSetup.Field<TextBox>(dialog, "textBoxSoapPort").Text = "25162";
                    // The combo text carries a unit, yet ReadTimeout is expected to come back as
                    // 700, so only the number is kept.
                    AlvatecTestSetup.Field<ComboBox>(dialog, "comboBoxReadTimeout").Text = "700 ms";
                    AlvatecTestSetup.Field<TextBox>(dialog, "textBoxHostNameIp").Text = "plc1";
                    AlvatecTestSetup.Field<Button>(dialog, "buttonOk").PerformClick();
                }

                // A second model, built after the dialog is disposed, can only see what was
                // persisted, not what the first model holds in memory.
                DeviceModel again = AlvatecTestSetup.NewModel(new MessageRecorder());
                Information info = ((IDataProvider)again).Information;
                Assert.Equal(25162, info.Alvatec.SoapPort);
                Assert.Equal(700, info.Alvatec.ReadTimeout);
                Assert.Equal(EnumAlvatecStartupType.WithControlCenter, info.Alvatec.StartupType);
                Assert.True(((IDataProvider)again).ControlCenterSettings.StartMinimized);
                // The host "plc1" and the SOAP port 25162 are read back joined as "plc1:25162".
                Assert.Equal("plc1:25162", ((ISettingsProvider)again).Settings.Alvatec.AlvatecHostName);
                Assert.Empty(messages.Messages);
            }
        }

        [Fact]
        public void UnknownStartupTypeInTheRegistryMeansStartWithControlCenter()
        {
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AlvatecConst.RegistrySettings.REGKEY_PF_SETTINGS))
                {
                    // Seven is not one of the startup types, so this checks the fallback when the
                    // stored value is out of range.
                    key.SetValue(AlvatecConst.RegistrySettings.REGVAL_START_ALVATEC_AUTOMATICALLY, 7);
                }
                DeviceModel model = AlvatecTestSetup.NewModel(new MessageRecorder());
                Assert.Equal(EnumAlvatecStartupType.WithControlCenter, ((IDataProvider)model).Information.Alvatec.StartupType);
            }
        }
    }
}
