/*
 * Each test gets its own temporary state folder with an accounts file and points an environment
 * variable at it. It also creates the service's registry key if that key is missing, and Dispose
 * removes only what the constructor added. WizardDriver opens OpcWizardDlg, reaches its private
 * controls by reflection, clicks buttons and pumps events. A 20 ms timer answers each message box
 * with the button named by Answer and records the box's text. The tests then check the permission,
 * service-account and shutdown files written to the state folder, along with the registry settings
 * and the calls to the registrator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALVATEC.OpcWizard;
using CristiPotlog.Controls;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests.DcomWizard
{
    /// <summary>
    /// Drives the OPC remote-access wizard as Main opens it (after the OS check), on the stand-ins
    /// for DcomPerm.dll, the Windows accounts and the service manager, with a state folder of its own.
    /// </summary>
    [Collection("ALVATEC service")]
    public class OpcWizardTests : IDisposable
    {
        private const string ServiceKey = @"System\CurrentControlSet\Services\ALVATECService";
        /// <summary>
        /// These app ids appear in the tab-separated permission lines asserted below.
        /// </summary>
        private const string AppIdAlvatecOpcDA = "7B414A20-EF6E-44F7-8F0E-ECC9D7DD4A95";
        private const string AppIdOpcEnum = "13486D44-4821-11D2-A494-3CB306C10000";

        private readonly string _stateDir;
        /// <summary>
        /// True only when the constructor created the service key, so Dispose never deletes a key
        /// that existed before the test.
        /// </summary>
        private readonly bool _serviceKeyCreated;

        public OpcWizardTests()
        {
            _stateDir = Path.Combine(Path.GetTempPath(), "opcwizard-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_stateDir);
            // Lists the one account the tests treat as known. Another user name is refused as
            // unknown, and a different password fails to log on.
            File.WriteAllText(Path.Combine(_stateDir, "accounts"), "alice:secret\n");
            // This is set before any dialog opens, so the wizard's work lands in this test's own
            // folder.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", _stateDir);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceKey))
            {
                _serviceKeyCreated = key == null;
            }
            if (_serviceKeyCreated)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceKey))
                {
                    key.SetValue("ImagePath", "ALVATECService.exe");
                }
            }
        }

        public void Dispose()
        {
            if (_serviceKeyCreated)
            {
                Registry.LocalMachine.DeleteSubKeyTree(ServiceKey);
            }
            // The variable is cleared before the folder is deleted, so no later code is pointed at
            // a folder that is gone.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
            Directory.Delete(_stateDir, true);
        }

        private string StateFile(string name)
        {
            string path = Path.Combine(_stateDir, name);
            // A missing file reads as an empty string, which the "nothing written" assertions
            // compare against.
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        [Fact]
        public void FinishingForANamedUserGrantsItsDcomRightsSetsTheServiceAccountRegistersAndRestarts()
        {
            RecordingRegistrator registrator = new RecordingRegistrator();
            using (WizardDriver wizard = new WizardDriver(registrator))
            {
                wizard.Click("buttonNext");
                wizard.Field<ComboBox>("comboBoxUsers").Text = "alice";
                // These choices must be made before Next: no anonymous access, change the service
                // account, and register the OPC servers.
                wizard.Field<CheckBox>("checkBoxAllowAnonymous").Checked = false;
                wizard.Field<CheckBox>("checkBoxChangeAlvatecUser").Checked = true;
                wizard.Field<RadioButton>("radioButtonAlvatecOpcReg").Checked = true;
                wizard.Click("buttonNext");
                // Ticking the service-account box routes Next to the service user page, with the
                // chosen user already filled in.
                Assert.Same(wizard.Field<WizardPage>("wizardPageServiceUser"), wizard.CurrentPage);
                Assert.Equal("alice", wizard.Field<TextBox>("textBoxServiceUserName").Text);

                wizard.Field<TextBox>("textBoxPassword").Text = "secret";
                wizard.Field<TextBox>("textBoxPasswordConfirm").Text = "secret";
                wizard.Click("buttonNext");

                Assert.Empty(wizard.Messages);
                Assert.Same(wizard.Field<WizardPage>("wizardPageFinished"), wizard.CurrentPage);
                string permissions = StateFile("dcom-permissions");
                // The user appears in uppercase, with separate launch, activate and access values
                // for each app id.
                Assert.Contains("APP\t" + AppIdAlvatecOpcDA + "\tALICE\tlaunch=0 activate=3 access=3", permissions);
                Assert.Contains("APP\t" + AppIdOpcEnum + "\tALICE\tlaunch=3 activate=3 access=3", permissions);
                Assert.Contains("FORCEGUEST\t0", permissions);
                Assert.Contains("LOGONASSERVICE\tALICE\tgranted", permissions);
                Assert.Contains("ALVATECService\t.\\alice", StateFile("service-accounts"));
                using (RegistryKey settings = Registry.LocalMachine.OpenSubKey(OpcWizardDlg.REGKEY_PF_SETTINGS))
                {
                    Assert.Equal("alice", settings.GetValue(OpcWizardDlg.REGVAL_ALVATEC_SERVICE_USER));
                }
                // Register is called once and Unregister never, as the registration radio button
                // selects.
                Assert.Equal(new[] { "Register" }, registrator.Calls);

                // Answer must be set before Finish, so the restart prompt is accepted and a
                // shutdown request is written.
                wizard.Answer = "Yes";
                wizard.Click("buttonFinish");
                Assert.Equal(new[] { "The changes will not take effect until your computer is restarted. Restart your computer now?" }, wizard.Messages);
                Assert.Contains("flags=0x00000002 reason=0x00040001", StateFile("shutdown-requests"));
            }
        }

        [Fact]
        public void FinishingWithTheServiceAccountBoxUntickedLeavesTheServiceAccount()
        {
            // The file is seeded first, so leaving it untouched can be checked byte for byte.
            File.WriteAllText(Path.Combine(_stateDir, "service-accounts"), "ALVATECService\t.\\alice\n");
            using (WizardDriver wizard = new WizardDriver(new RecordingRegistrator()))
            {
                wizard.Click("buttonNext");
                wizard.Field<ComboBox>("comboBoxUsers").Text = "alice";
                wizard.Field<CheckBox>("checkBoxAllowAnonymous").Checked = false;
                wizard.Field<CheckBox>("checkBoxChangeAlvatecUser").Checked = false;
                wizard.Click("buttonNext");

                Assert.Empty(wizard.Messages);
                Assert.Same(wizard.Field<WizardPage>("wizardPageFinished"), wizard.CurrentPage);
                Assert.Equal("ALVATECService\t.\\alice\n", StateFile("service-accounts"));
            }
        }

        [Theory]
        [InlineData("", "Empty user name. Please enter a user name for remote access or select anonymous access.")]
        [InlineData("carol", "The user you have selected is unknown.")]
        public void TheUserPageRefusesAUserItCannotGrant(string user, string message)
        {
            using (WizardDriver wizard = new WizardDriver(new RecordingRegistrator()))
            {
                wizard.Click("buttonNext");
                wizard.Field<ComboBox>("comboBoxUsers").Text = user;
                wizard.Click("buttonNext");

                Assert.Equal(new[] { message }, wizard.Messages);
                Assert.Same(wizard.Field<WizardPage>("wizardPageUserOrAnonymous"), wizard.CurrentPage);
                // A refused user leads to no permission grant at all.
                Assert.Equal(string.Empty, StateFile("dcom-permissions"));
            }
        }

        [Theory]
        [InlineData("", "", "Password is empty.")]
        [InlineData("secret", "Secret", "The password does not match the password confirmation.")]
        [InlineData("wrong", "wrong", "Username and password could not be verified.")]
        public void TheServiceAccountPageRefusesAPasswordThatDoesNotLogOn(string password, string confirmation, string message)
        {
            using (WizardDriver wizard = new WizardDriver(new RecordingRegistrator()))
            {
                wizard.Click("buttonNext");
                wizard.Field<ComboBox>("comboBoxUsers").Text = "alice";
                wizard.Field<CheckBox>("checkBoxChangeAlvatecUser").Checked = true;
                wizard.Click("buttonNext");
                wizard.Field<TextBox>("textBoxPassword").Text = password;
                wizard.Field<TextBox>("textBoxPasswordConfirm").Text = confirmation;
                wizard.Click("buttonNext");

                Assert.Equal(new[] { message }, wizard.Messages);
                Assert.Same(wizard.Field<WizardPage>("wizardPageServiceUser"), wizard.CurrentPage);
                Assert.Equal(string.Empty, StateFile("dcom-permissions"));
                Assert.Equal(string.Empty, StateFile("service-accounts"));
            }
        }

        [Fact]
        public void AFailedDcomGrantReturnsToTheUserPageWithoutRegisteringOrAskingToRestart()
        {
            // The permission store cannot be written: every grant fails with access denied.
            Directory.CreateDirectory(Path.Combine(_stateDir, "dcom-permissions"));
            // A directory in place of the permission file makes the grant fail before
            // registration.
            RecordingRegistrator registrator = new RecordingRegistrator();
            using (WizardDriver wizard = new WizardDriver(registrator))
            {
                wizard.Click("buttonNext");
                wizard.Field<ComboBox>("comboBoxUsers").Text = "alice";
                wizard.Field<CheckBox>("checkBoxAllowAnonymous").Checked = false;
                wizard.Field<RadioButton>("radioButtonAlvatecOpcReg").Checked = true;
                wizard.Click("buttonNext");

                Assert.Equal(new[] { "Changing access permissions for alice failed.\r\nError is 5." }, wizard.Messages);
                Assert.Same(wizard.Field<WizardPage>("wizardPageUserOrAnonymous"), wizard.CurrentPage);
                // The failed grant stops the wizard before the registrator is called.
                Assert.Empty(registrator.Calls);

                // Cancel adds no further message and writes no shutdown request.
                wizard.Click("buttonCancel");
                Assert.Single(wizard.Messages);
                Assert.Equal(string.Empty, StateFile("shutdown-requests"));
            }
        }

        private sealed class RecordingRegistrator : IOpcRegistrator
        {
            public readonly List<string> Calls = new List<string>();

            public bool Register()
            {
                Calls.Add("Register");
                return true;
            }

            public bool Unregister()
            {
                Calls.Add("Unregister");
                return true;
            }
        }

        /// <summary>
        /// Shows the wizard, clicks its buttons, and answers each message box it shows (recording
        /// the text) with the button named by Answer.
        /// </summary>
        private sealed class WizardDriver : IDisposable
        {
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// A box without a button matching Answer is left open and its text is not recorded.
            /// </summary>
            public string Answer = "OK";

            private readonly OpcWizardDlg _dialog;
            private readonly Wizard _wizard;
            private readonly Timer _timer = new Timer();

            public WizardDriver(IOpcRegistrator registrator)
            {
                // The two strings are the path and file name of the service executable that the
                // dialog is given.
                _dialog = new OpcWizardDlg("/opt/alvatec/ALVATECService.exe", "ALVATECService.exe", registrator);
                _dialog.Show();
                // Pumping events lets the form load before its private fields are read.
                Application.DoEvents();
                _wizard = Field<Wizard>("wizard");
                _timer.Interval = 20;
                _timer.Tick += AnswerMessageBoxes;
                _timer.Start();
            }

            public T Field<T>(string name)
            {
                // The name must match a private instance field exactly, or GetField returns null
                // and the call fails.
                return (T)typeof(OpcWizardDlg).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_dialog);
            }

            public WizardPage CurrentPage
            {
                // Single throws unless exactly one page is visible, so a page change that leaves
                // no visible page or several pages shows up as a failure.
                get { return _wizard.Pages.Single(page => page.Visible); }
            }

            public void Click(string buttonName)
            {
                // A click on a button that opens a message box returns only after the timer has
                // answered it, and DoEvents then lets the page change finish.
                _wizard.Controls.OfType<Button>().Single(button => button.Name == buttonName).PerformClick();
                Application.DoEvents();
            }

            private void AnswerMessageBoxes(object sender, EventArgs e)
            {
                // The timer keeps ticking while a modal message box runs its own loop. ToList
                // takes a snapshot because clicking a button closes the form and changes
                // OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm" && form.Visible).ToList())
                {
                    Type type = box.GetType();
                    Button[] buttons = (Button[])type.GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    // The & mnemonic markers are stripped, so "&Yes" matches "Yes".
                    Button answer = buttons.FirstOrDefault(button => button != null && button.Text.Replace("&", "") == Answer);
                    if (answer == null)
                    {
                        continue;
                    }
                    // Text is recorded only for boxes that are answered.
                    Messages.Add((string)type.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    answer.PerformClick();
                }
            }

            public void Dispose()
            {
                // Answer is switched to No before Close, so any prompt raised while closing is
                // declined.
                Answer = "No";
                _dialog.Close();
                _timer.Dispose();
                _dialog.Dispose();
                // Pumping events lets the close and dispose finish before the next test starts.
                Application.DoEvents();
            }
        }
    }
}
