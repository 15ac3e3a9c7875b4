/*
 * Runs the report wizard on a form against a fake control manager and follows it from its first
 * page through the progress page to the error page. The fake connects parameter controls to
 * itself, keeps their observers, logs each written path and publishes a value to a subscribed
 * path. The test checks the start page and the report data subscription and clicks "Next >". It
 * then publishes the create-report command first as active and then as failed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Briririx.Adm.Controls.ReportWizard;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Xunit;

namespace Suite.Tests.AdmControls
{
    public class ReportWizardTests
    {
        /// <summary>The GUI's control manager as the report wizard sees it: connects its controls, keeps observers and writes.</summary>
        private class Manager : IControlManager
        {
            public readonly List<Observer> Observers = new List<Observer>();
            public readonly List<string> Written = new List<string>();

            public IResourceManager ResourceManager
            {
                get
                {
                    // Each read of this property registers the device type again before loading
                    // its resource manager.
                    CodiaResourceManager.RegisterDeviceType("Suite.Tests.AdmControls", "1");
                    return CodiaResourceManager.GetResourceManager("Suite.Tests.AdmControls", "1");
                }
            }

            public IInteractionManager InteractionManager { get { return null; } }

            /// <summary>
            /// Only parameter controls are connected; any other managed control is ignored.
            /// </summary>
            public void RegisterManageableControl(IManageableControl control)
            {
                ParameterControlBase parameter = control as ParameterControlBase;
                if (parameter != null)
                {
                    parameter.Connect(this);
                }
            }

            public void UnregisterManageableControl(IManageableControl control) { }

            public void RegisterObserver(Observer observer) { Observers.Add(observer); }

            /// <summary>
            /// Only the path is logged, not the value, which is enough to check which command was
            /// written.
            /// </summary>
            public void Write(DataPath dataPath, CoDIAValue value) { Written.Add(dataPath.ToString()); }

            public void Publish(string path, CoDIAValue value)
            {
                // The newest observer on the path wins and the first of its matching subscriptions
                // is used; when nothing subscribes to the path, Last throws.
                Observer observer = Observers.Last(o => o.Subscriptions.Values.Any(p => p.ToString() == path));
                int reference = observer.Subscriptions.First(s => s.Value.ToString() == path).Key;
                observer.Publish(new SubscriptionData(null, reference, value, true, false, path));
            }
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches depth-first and clicks a button whose text matches exactly, so the text must
        /// match the wizard's caption down to its spaces and sign.
        /// </summary>
        private static void Click(Control parent, string text)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is Button && child.Text == text)
                {
                    ((Button)child).PerformClick();
                    return;
                }
                Click(child, text);
            }
        }

        [Fact]
        public void TheProgressPageStartsCreateReportAndAFailedReportLeadsToTheErrorPage()
        {
            using (Form form = new Form())
            {
                ReportWizard reportWizard = new ReportWizard { DataPath = new DataPath("ReportWizard"), DataPathValid = true, Dock = DockStyle.Fill };
                form.Controls.Add(reportWizard);
                Manager manager = new Manager();
                reportWizard.Initialize(manager, null, null, manager.ResourceManager);
                form.Show();
                Wizard wizard = Find<Wizard>(reportWizard);
                Assert.Equal(0, wizard.Pages.IndexOf(wizard.CurrentPage));
                // The wizard must have subscribed to its report data during Initialize, before any
                // page is left.
                Assert.Contains(manager.Observers, o => o.Subscriptions.Values.Any(p => p.ToString() == "ReportWizard.ReportData"));

                Click(wizard, "Next >");
                Assert.IsType<ProgressWizardPage>(wizard.CurrentPage);
                // Entering the progress page writes the create-report command.
                Assert.Contains("ReportWizard.Progress.CreateReport", manager.Written);

                manager.Publish("ReportWizard.Progress.CreateReport", new CommandValue(ECommandState.Active));
                // An active command keeps the wizard on the progress page; the error state is what
                // moves it on.
                Assert.IsType<ProgressWizardPage>(wizard.CurrentPage);
                manager.Publish("ReportWizard.Progress.CreateReport", new CommandValue(ECommandState.Error));
                // The error page is the last page of the wizard.
                Assert.Equal(wizard.Pages.Count - 1, wizard.Pages.IndexOf(wizard.CurrentPage));
                Assert.Equal("page3Error", wizard.CurrentPage.Name);
            }
        }
    }
}
