using System;
using System.Reflection;
using System.Windows.Forms;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Suite.Tests.Alvatec;
using Suite.Tests.AdmDtm;
using Xunit;

namespace Suite.Tests.AdmGui
{
    /// <summary>
    /// The ADM's commissioning wizard (020) in the frame's topology (ALVATEC / port / ADM, the ADM
    /// stand-in on the port), clicked through as a user does: Segment 1's commissioning reads the
    /// system's RAW_DATA (C_RAW); the stand-in's system was never commissioned, so the start is
    /// canceled without error and the wizard offers System Commissioning first; without it the
    /// segment commissioning starts on the ADM and takes the commissioning lock (UI mode locked).
    /// The wizard's close cancels the commissioning (the port's deactivation).
    /// </summary>
    [Collection("Alvatec")]
    public class CommissioningGuiTests
    {
        private static T Field<T>(object gui, string name)
        {
            return (T)gui.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
        }

        [Fact]
        public void TheSegmentCommissioningAsksForSystemCommissioningFirstAndThenTakesTheLock()
        {
            OnlineGuiTests.WithAdmGui("CommissioningGui", (gui, port) =>
            {
                Wizard wizard = Field<Wizard>(gui, "wizardCommissioning");
                Control segment1 = Field<Control>(gui, "buttonSegment1Commissioning");
                Assert.True(AlvatecTestSetup.WaitFor(() => Field<Control>(gui, "parameterSectionMainPageSegmentCommissioning").Enabled, 60000), "not connected");
                CommandDataObject start = (CommandDataObject)port.FindSessionDataObject("Commissioning.Segment.StartCommissioning");
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(segment1, new object[] { EventArgs.Empty });
                Assert.True(AlvatecTestSetup.WaitFor(() => wizard.CurrentPage == Field<WizardPage>(gui, "defaultWizardSystemBeforeSegmentPage"), 60000), "not asked for system commissioning: " + wizard.CurrentPage.Name + " " + start.State);
                Assert.Equal(ECommandState.Canceled, start.State);
                CheckBox runSystem = Field<CheckBox>(Field<object>(gui, "booleanCheckboxSystemBeforeSegmentCommissioning"), "_checkBox");
                Assert.True(AlvatecTestSetup.WaitFor(() => runSystem.Checked, 20000), "System Commissioning is not proposed");
                runSystem.Checked = false;
                wizard.PerformNext();
                Assert.True(AlvatecTestSetup.WaitFor(() => start.State == ECommandState.Success || start.State == ECommandState.Error, 60000), "the start never ends: " + start.State);
                Assert.Equal(ECommandState.Success, start.State);
                Assert.True(((BooleanDataObject)port.MainPort.OnlineDeviceModel.FindDataObject("UIMode.Locked")).Value, "no commissioning lock");
                Assert.True(AlvatecTestSetup.WaitFor(() => wizard.CurrentPage == Field<WizardPage>(gui, "defaultWizardSegmentTopologyPage"), 20000), wizard.CurrentPage.Name);
                // Next reads the node tags, which the servers answer within the request, on to the
                // field device tags page, and Cancel ends there
                using (Form window = new Form { Size = new System.Drawing.Size(800, 600) })
                {
                    window.Controls.Add(gui.Parent);
                    window.Show();
                    Button next = Field<Button>(wizard, "_buttonNext");
                    next.PerformClick();
                    Assert.True(AlvatecTestSetup.WaitFor(() => wizard.CurrentPage == Field<WizardPage>(gui, "defaultWizardSegmentPage1") && next.Enabled, 60000), wizard.CurrentPage.Name);
                    Field<Button>(wizard, "_buttonCancel").PerformClick();
                    Assert.True(AlvatecTestSetup.WaitFor(() => wizard.CurrentPage == Field<WizardPage>(gui, "defaultWizardFinalPage"), 30000), wizard.CurrentPage.Name);
                    window.Controls.Remove(gui.Parent);
                }
            });
        }

        /// <summary>
        /// The field device limits grid's coupler warning and alarm columns follow
        /// DeviceIdentification.SupportsNodeCouplerAlarms: the stand-in's ADM has none, so both hide.
        /// </summary>
        [Fact]
        public void TheCouplerColumnsHideForAnAdmWithoutNodeCouplerAlarms()
        {
            OnlineGuiTests.WithAdmGui("CommissioningGui", (gui, port) =>
            {
                Assert.True(AlvatecTestSetup.WaitFor(() => Field<Control>(gui, "parameterSectionMainPageSegmentCommissioning").Enabled, 60000), "not connected");
                Assert.False(((BooleanDataObject)port.MainPort.OnlineDeviceModel.FindDataObject("DeviceIdentification.SupportsNodeCouplerAlarms")).Value);
                Xceed.Grid.Column warning = Field<Xceed.Grid.Column>(gui, "columnSegmentPage5NodeCouplerWarning");
                Xceed.Grid.Column alarm = Field<Xceed.Grid.Column>(gui, "columnSegmentPage5NodeCouplerAlarm");
                Assert.True(AlvatecTestSetup.WaitFor(() => !warning.Visible && !alarm.Visible, 20000), "coupler columns shown: " + warning.Visible + " " + alarm.Visible);
            });
        }

        /// <summary>
        /// System Commissioning stops at "Initializing Data for Diagnostic Overview" (the monitoring
        /// needs PFSegPlan.DAT); the wizard's Cancel there ends it on its result page (the cancel
        /// command's end was never told, so "Canceling Commissioning" stayed with every button disabled).
        /// Cancel comes as soon as the page shows, so the start may resume after it: it must still end.
        /// </summary>
        [Fact]
        public void CancelWhileTheDiagnosticOverviewInitializesEndsTheWizard()
        {
            OnlineGuiTests.WithAdmGui("CommissioningGui", (gui, port) =>
            {
                Control host = gui.Parent;
                using (Form window = new Form { Size = new System.Drawing.Size(800, 600) })
                {
                    host.Dock = DockStyle.Fill;
                    window.Controls.Add(host);
                    window.Show();
                    Wizard wizard = Field<Wizard>(gui, "wizardCommissioning");
                    Assert.True(AlvatecTestSetup.WaitFor(() => Field<Control>(gui, "parameterSectionMainPageSystemCommissioning").Enabled, 60000), "not connected");
                    Field<Button>(gui, "buttonSystemCommissioning").PerformClick();
                    CommandDataObject start = (CommandDataObject)port.FindSessionDataObject("Commissioning.System.StartCommissioning");
                    Assert.True(AlvatecTestSetup.WaitFor(() => wizard.CurrentPage == Field<WizardPage>(gui, "progressWizardSystemPageInitMonitoring") && start.State == ECommandState.Active, 20000), wizard.CurrentPage.Name + " " + start.State);
                    // Cancel at once, mostly while the start still waits for direct communication (before its UI mode lock)
                    Field<Button>(wizard, "_buttonCancel").PerformClick();
                    Assert.True(AlvatecTestSetup.WaitFor(() => wizard.CurrentPage == Field<WizardPage>(gui, "defaultWizardFinalPage"), 30000), wizard.CurrentPage.Name);
                    // a start that resumes after the cancel gives its lock back and ends
                    Assert.True(AlvatecTestSetup.WaitFor(() => start.State != ECommandState.Active, 5000), "start still " + start.State);
                    Assert.True(Field<Button>(wizard, "_buttonClose").Enabled);
                    window.Controls.Remove(host);
                }
            });
        }
    }
}
