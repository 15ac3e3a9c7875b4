/*
 * Checks the Wizard's page flow. In the first test a Next handler redirects from the first page to
 * the error page, a Back handler cancels going back, and page enter/leave events report old and
 * new indices. In the second test the first page's NextAction writes a command path and moves to a
 * ProgressWizardPage. When the command's observer publishes a final state, the progress page moves
 * on, and its Next handler routes an Error result to the error page. A recording control manager
 * collects the written paths and registered observers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Xunit;

namespace Suite.Tests.GuiControls
{
    public class WizardTests
    {
        /// <summary>
        /// Keeps every observer registered and the path of every write; resource and interaction
        /// managers are null.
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
        /// Looks for the button among the wizard's child controls and their children (two levels
        /// deep) by its exact text; Single() throws if there is none or more than one.
        /// </summary>
        private static void Click(Wizard wizard, string text)
        {
            Button button = wizard.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == text);
            button.PerformClick();
        }

        [Fact]
        public void TheNextHandlerChoosesThePageAndThePagesHearWhenTheyAreEnteredAndLeft()
        {
            using (Form form = new Form())
            {
                Wizard wizard = new Wizard { Dock = DockStyle.Fill };
                WizardPage select = new WizardPage(), report = new WizardPage(), error = new WizardPage();
                wizard.Pages.AddRange(new[] { select, report, error });
                List<string> events = new List<string>();
                select.PageLeave += (sender, e) => events.Add("leave " + e.OldIndex + "->" + e.NewIndex);
                error.PageEnter += (sender, e) => events.Add("enter error from " + e.OldIndex);
                report.PageEnter += (sender, e) => events.Add("enter report");
                // Setting NewIndex overrides the default next page: from index 0 to error, index
                // 2, skipping report.
                select.Next += (sender, e) => e.NewIndex = error.Index;
                error.Back += (sender, e) => e.Cancel = true;
                form.Controls.Add(wizard);
                form.Show();

                Assert.Same(select, wizard.CurrentPage);
                Click(wizard, "Next >");
                Assert.Same(error, wizard.CurrentPage);
                // The leave event of select fires before the enter event of error, and both carry
                // the old index 0.
                Assert.Equal(new[] { "leave 0->2", "enter error from 0" }, events);

                Click(wizard, "< Back");
                Assert.Same(error, wizard.CurrentPage);
                // a GUI localizes the step texts after the page shows: the header takes them
                error.StepTitle = "Reading failed";
                // The search covers the wizard's children and their children, where the header
                // label is expected to show the new step title.
                Assert.Contains(wizard.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())), c => c is Label && c.Text == "Reading failed");
            }
        }

        [Fact]
        public void TheProgressPageMovesOnWhenItsCommandEndsAndItsNextHandlerSeesTheResult()
        {
            using (Form form = new Form())
            {
                Wizard wizard = new Wizard { Dock = DockStyle.Fill };
                WizardPage select = new WizardPage(), report = new WizardPage(), error = new WizardPage();
                ProgressWizardPage progress = new ProgressWizardPage();
                // With ExecuteCommand as the next action, clicking Next writes the command path to
                // the manager and goes on to the progress page.
                select.NextAction.SessionAction = SessionAction.ExecuteCommand;
                select.NextAction.CommandDataPath = new DataPath("ReportWizard.Progress.CreateReport");
                progress.Next += (sender, e) =>
                {
                    if (progress.CommandResult == ECommandState.Error)
                    {
                        e.NewIndex = error.Index;
                    }
                };
                wizard.Pages.AddRange(new WizardPage[] { select, progress, report, error });
                form.Controls.Add(wizard);
                Manager manager = new Manager();
                wizard.Initialize(manager, null, null, null);
                form.Show();

                Click(wizard, "Next >");
                Assert.Same(progress, wizard.CurrentPage);
                Assert.Contains("ReportWizard.Progress.CreateReport", manager.Written);

                // The last registered observer is taken as the one watching the command just
                // started.
                Observer command = manager.Observers.Last();
                // Active is not a final state, so the wizard stays on the progress page.
                command.Publish(new SubscriptionData(null, 0, new CommandValue(ECommandState.Active), true, false, "CreateReport"));
                Assert.Same(progress, wizard.CurrentPage);
                // Error ends the command; the progress page's Next handler sees it in
                // CommandResult and sends the wizard to the error page.
                command.Publish(new SubscriptionData(null, 0, new CommandValue(ECommandState.Error), true, false, "CreateReport"));
                Assert.Same(error, wizard.CurrentPage);
            }
        }
    }
}
