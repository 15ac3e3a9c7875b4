using System.Linq;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AdmDtm
{
    /// <summary>
    /// The ADM's Commissioning wizard (020) in a window as the frame shows it, on ALVATEC / port /
    /// ADM with the ADM stand-in attached: the wizard (hidden by its designer) shows its first page
    /// once initialized, and the device parameters its page shows stay monitored (the session's
    /// commissioning module types, which the model fills, are not read from the device: their
    /// segment register had no segment, which ended the monitoring and, in the frame, the process);
    /// its rows read as the designer lays them out.
    /// </summary>
    [Collection("Alvatec")]
    public class CommissioningWizardTests
    {
        [Fact]
        public void TheWizardShowsItsFirstPageAndAFieldbusTypeTheAdmTakesReachesIt()
        {
            OnlineGuiTests.WithAdmGui("CommissioningGui", (gui, port) =>
            {
                Control host = gui.Parent;
                using (Form window = new Form { Size = new System.Drawing.Size(800, 600) })
                {
                    host.Dock = DockStyle.Fill;
                    window.Controls.Add(host);
                    window.Show();
                    Wizard wizard = AlvatecTestSetup.Field<Wizard>(gui, "wizardCommissioning");
                    Assert.True(AlvatecTestSetup.WaitFor(() => wizard.Visible && wizard.CurrentPage == AlvatecTestSetup.Field<WizardPage>(gui, "defaultWizardMainPage"), 20000), "the first page is not shown");
                    Assert.True(AlvatecTestSetup.WaitFor(() => AlvatecTestSetup.Field<Control>(gui, "parameterSectionMainPageSegmentCommissioning").Enabled, 60000), "not connected");
                    // the page reads as its designer lays it out: no two controls of a commissioning row overlap
                    // (the date docked beside the buttons by its margin, a button as wide as its designer set it)
                    Control[] shown = new[] { "parameterSectionMainPageSystemCommissioning", "parameterSectionMainPageSegmentCommissioning" }
                        .SelectMany(section => AlvatecTestSetup.Field<Control>(gui, section).Controls.Cast<Control>())
                        .SelectMany(row => row.Controls.Cast<Control>()).Where(c => c.Visible).ToArray();
                    foreach (Control a in shown)
                        foreach (Control b in shown)
                            Assert.True(a == b || !a.RectangleToScreen(a.ClientRectangle).IntersectsWith(b.RectangleToScreen(b.ClientRectangle)), a.Name + " " + a.Bounds + " overlaps " + b.Name + " " + b.Bounds);
                    Control fieldbusType = gui.Controls.Find("enumComboboxMainPageFieldbusType", true).Single().Controls.OfType<ComboBox>().Single();
                    Assert.True(AlvatecTestSetup.WaitFor(() => fieldbusType.Text == "FOUNDATION fieldbus H1", 30000), fieldbusType.Text);
                    // written to the ADM past the session's data object
                    SequenceContext context = new SequenceContext(port.MainPort.SequenceDomain);
                    bool written = false;
                    context.OnExecutionFinished += delegate { written = true; };
                    port.MainPort.SessionExplicitDataObjectCommunicationServer.Sequence_WriteMultipleDataObjectValuesRequest(context, 1, new IDataObjectBase[] { port.FindSessionDataObject("Management.C_FIELDBUS_TYPE") }, new CoDIAValue[] { new U16Value(1) });
                    Assert.True(AlvatecTestSetup.WaitFor(() => written, 30000), "the write never ends");
                    Assert.True(context.ExecutionResult.IsSuccessful());
                    Assert.True(AlvatecTestSetup.WaitFor(() => fieldbusType.Text == "PROFIBUS PA", 30000), "the ADM's fieldbus type never reached the page: " + fieldbusType.Text);
                    window.Controls.Remove(host);
                }
            });
        }
    }
}
