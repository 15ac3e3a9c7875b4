/*
 * Runs a wizard inside a form, either against a control manager that keeps observers and records
 * written data paths, or against a GUI manager whose connection state is switched. Next is pressed
 * by finding the button by its text two levels below the wizard. Command states are pushed to the
 * observer registered last. Three cases are checked. A command executed by Next keeps the page
 * until it ends, and its finished handler decides between staying and the specified page. Waiting
 * for idle ends once the command runs. A connection break goes to the configured page unless the
 * shown page cancels the break.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Xunit;

namespace Suite.Tests.Gui
{
    public class WizardCommandFinishedTests
    {
        /// <summary>
        /// Write keeps only the data path as text, so assertions compare written paths.
        /// </summary>
        private class Manager : IControlManager
        {
            public readonly List<Observer> Observers = new List<Observer>();
            public readonly List<string> Written = new List<string>();

            public IResourceManager ResourceManager { get { return null; } }

            public IInteractionManager InteractionManager { get { return null; } }

            public void RegisterManageableControl(IManageableControl control) { }

            public void UnregisterManageableControl(IManageableControl control) { }

            public void RegisterObserver(Observer observer) { Observers.Add(observer); }

            public void Write(DataPath dataPath, CoDIAValue value) { Written.Add(dataPath.ToString()); }
        }

        /// <summary>
        /// Searches only the controls of the wizard's direct children; Single throws unless exactly
        /// one button there has this text.
        /// </summary>
        private static void Click(Wizard wizard, string text)
        {
            wizard.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// Publishes a command state with null flags and reference 0 to the given observer.
        /// </summary>
        private static void Publish(Observer observer, ECommandState state)
        {
            observer.Publish(new SubscriptionData(null, 0, new CommandValue(state), true, false, "Command"));
        }

        [Fact]
        public void AnExecutedCommandKeepsThePageUntilItEndsAndItsFinishedHandlerChoosesTheNextPage()
        {
            using (Form form = new Form())
            {
                Wizard wizard = new Wizard { Dock = DockStyle.Fill };
                DefaultWizardPage overview = new DefaultWizardPage(), result = new DefaultWizardPage(), cancel = new DefaultWizardPage();
                // Pages are added as overview, cancel, result, so index 2 is the result page.
                wizard.Pages.AddRange(new WizardPage[] { overview, cancel, result });
                overview.NextAction.CommandDataPath = new DataPath("Commissioning.GenerateSnapshotReport");
                overview.NextAction.CommandExecution = CommandBehavior.Execute;
                overview.NextAction.SessionAction = SessionAction.Allowed;
                overview.NextAction.SwitchTo = PageSelection.Specified;
                // With Specified and page 2, a finished command leads to the result page unless
                // the handler changes NewIndex.
                overview.NextAction.SpecifiedPage = 2;
                List<ECommandState> results = new List<ECommandState>();
                overview.NextAction.CommandExecutionFinished += (sender, e) =>
                {
                    results.Add(e.CommandExecutionResult);
                    // Any result other than Done sets NewIndex to -1. After Error, the wizard
                    // stays on the overview page.
                    if (e.CommandExecutionResult != ECommandState.Done)
                    {
                        e.NewIndex = -1;
                    }
                };
                Manager manager = new Manager();
                wizard.Initialize(manager, null, null, null);
                form.Controls.Add(wizard);
                form.Show();

                Click(wizard, "Next >");
                Assert.Equal(new[] { "Commissioning.GenerateSnapshotReport" }, manager.Written);
                // The command run's observer is taken as the last registered one, and it is looked
                // up again after the second click.
                Observer command = manager.Observers.Last();
                Publish(command, ECommandState.Start);
                Publish(command, ECommandState.Active);
                // Start and Active keep the overview page and do not reach the handler.
                Assert.Same(overview, wizard.CurrentPage);
                Assert.Empty(results);
                Publish(command, ECommandState.Error);
                // Error reaches the handler once, and the page does not change.
                Assert.Equal(new[] { ECommandState.Error }, results.ToArray());
                Assert.Same(overview, wizard.CurrentPage);

                Click(wizard, "Next >");
                command = manager.Observers.Last();
                Publish(command, ECommandState.Start);
                Publish(command, ECommandState.Success);
                // After Start and Success from the second run, the wizard shows the result page.
                Assert.Same(result, wizard.CurrentPage);
            }
        }

        [Fact]
        public void WaitingForBeingIdleEndsWhenTheDeviceRunsTheCommand()
        {
            using (Form form = new Form())
            {
                Wizard wizard = new Wizard { Dock = DockStyle.Fill };
                DefaultWizardPage start = new DefaultWizardPage(), devices = new DefaultWizardPage(), cancel = new DefaultWizardPage();
                wizard.Pages.AddRange(new WizardPage[] { start, devices, cancel });
                start.NextAction.CommandDataPath = new DataPath("FailureMarginTest.EnableMaster");
                // With this behavior, Running ends the wait: the wizard shows devices, the page
                // after start, not the cancel page the handler would pick for other results.
                start.NextAction.CommandExecution = CommandBehavior.ExecuteAndWaitForBeingIdle;
                start.NextAction.CommandExecutionFinished += (sender, e) =>
                {
                    if (e.CommandExecutionResult != ECommandState.Running)
                    {
                        e.NewIndex = cancel.Index;
                    }
                };
                Manager manager = new Manager();
                wizard.Initialize(manager, null, null, null);
                form.Controls.Add(wizard);
                form.Show();

                Click(wizard, "Next >");
                Publish(manager.Observers.Last(), ECommandState.Start);
                Publish(manager.Observers.Last(), ECommandState.Running);
                Assert.Same(devices, wizard.CurrentPage);
            }
        }

        [Fact]
        public void AConnectionBreakLeadsToTheBreakPageUnlessThePageCancelsIt()
        {
            using (Form form = new Form())
            {
                GuiManager guiManager = new GuiManager(form, new InteractionManager(form));
                Wizard wizard = new Wizard { Dock = DockStyle.Fill };
                DefaultWizardPage start = new DefaultWizardPage(), running = new DefaultWizardPage(), cancel = new DefaultWizardPage(), result = new DefaultWizardPage();
                wizard.Pages.AddRange(new WizardPage[] { start, running, cancel, result });
                // The wizard opens on index 1, the running page, rather than on start.
                wizard.StartPageIndex = 1;
                // A connection break switches to index 2, the cancel page.
                wizard.ConnectionBreakAction.SwitchTo = PageSelection.Specified;
                wizard.ConnectionBreakAction.SpecifiedPage = 2;
                // The result page cancels its ConnectionBreak event, so a break while it shows
                // leaves it in place.
                result.ConnectionBreak += (sender, e) => e.Cancel = true;
                form.Controls.Add(wizard);
                wizard.Initialize(guiManager, null, null, null);
                form.Show();
                Assert.Same(running, wizard.CurrentPage);

                // Connected followed by Disconnected is the break that moves the wizard from
                // running to cancel.
                guiManager.ConnectionState = ConnectionState.Connected;
                guiManager.ConnectionState = ConnectionState.Disconnected;
                Assert.Same(cancel, wizard.CurrentPage);

                cancel.NextAction.SwitchTo = PageSelection.Specified;
                cancel.NextAction.SpecifiedPage = 3;
                // Next on cancel goes to index 3, the result page, where the second break is
                // cancelled.
                Click(wizard, "Next >");
                guiManager.ConnectionState = ConnectionState.Connected;
                guiManager.ConnectionState = ConnectionState.Disconnected;
                Assert.Same(result, wizard.CurrentPage);
            }
        }
    }
}
