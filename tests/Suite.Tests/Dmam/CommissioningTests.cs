using System.Reflection;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The commissioning wizard (020) on the DM-AM below the ALVATEC (the USB stand-in's DM-AM): its
    /// session is mobile (General.IsMobile, the device model's own default), so the wizard is the
    /// DM-AM's; Next on its first page starts the segment commissioning, which takes the
    /// commissioning lock (UI mode locked) and goes on to the field device tagging page.
    /// </summary>
    [Collection("Alvatec")]
    public class CommissioningTests
    {
        private static T Field<T>(object gui, string name)
        {
            return (T)gui.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
        }

        [Fact]
        public void TheDmamWizardStartsTheCommissioningAndTakesTheLock()
        {
            HistoryExportTests.WithDmamGui<PrireLin.Frameworks.BaseModules.DataAccessServerOnlinePortBase>("CommissioningGui", (gui, port, state) =>
            {
                Wizard wizard = Field<Wizard>(gui, "wizardCommissioning");
                Assert.Same(Field<WizardPage>(gui, "defaultWizardMainPageMobile"), wizard.CurrentPage);
                port.MainPort.Sequence_WaitOnline(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(port.MainPort.SequenceDomain));
                CommandDataObject start = (CommandDataObject)port.FindSessionDataObject("Commissioning.Segment.StartCommissioning");
                wizard.PerformNext();
                Assert.True(AlvatecTestSetup.WaitFor(() => start.State == ECommandState.Success || start.State == ECommandState.Error || start.State == ECommandState.Canceled, 60000), "the start never ends: " + start.State);
                Assert.Equal(ECommandState.Success, start.State);
                Assert.True(((BooleanDataObject)port.MainPort.OnlineDeviceModel.FindDataObject("UIMode.Locked")).Value, "no commissioning lock");
                Assert.True(AlvatecTestSetup.WaitFor(() => wizard.CurrentPage == Field<WizardPage>(gui, "defaultWizardSegmentPage1"), 20000), wizard.CurrentPage.Name);
            });
        }
    }
}
