/*
 * Checks that the tagging wizard's tag import follows the connection state. While offline, the
 * Next button is disabled and the action area holds a message; on Connected, both clear. On a
 * disconnect, the wizard writes a cancel command and returns to that offline state on its first
 * page. A fake data access server records every write as text for the assertions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Xunit;
using TaggingWizardGui = Briririx.ZenraFen.Gui.TaggingWizard.TaggingWizard;

namespace Suite.Tests.GuiBase
{
    public class TaggingWizardConnectionTests
    {
        /// <summary>The device model's data access server as the GUI manager calls it: keeps what was written.</summary>
        private class DataAccess : IDataAccessServer
        {
            public readonly List<string> Written = new List<string>();

            public void SetAccessModeRequest(int requestId, DataAccessMode accessMode) { }
            public void ReadDataObjectsRequest(int requestId, DataReference[] dataReferences) { }
            public void WriteDataObjectsRequest(int requestId, WriteRequestData[] writeRequestDatas)
            {
                // Each write is recorded as its data object reference, a space, and its command
                // arguments joined by commas. A null argument array gives an empty list, so such
                // an entry ends with the space.
                Written.AddRange(writeRequestDatas.Select(w => w.DataObjectReference + " " + string.Join(",", ((CommandValue)w.Value).Arguments ?? new string[0])));
            }
            public void CommitRequest(int requestId) { }
            public void RollbackRequest(int requestId) { }
            public void FreezeRequest(int requestId) { }
        }

        [Fact]
        public void TheTagImportWaitsForTheConnectionAndABreakCancelsTheImportButKeepsTheFirstPage()
        {
            using (Form form = new Form())
            using (TaggingWizardGui gui = new TaggingWizardGui())
            {
                gui.Dock = DockStyle.Fill;
                form.Controls.Add(gui);
                DataAccess server = new DataAccess();
                CodiaResourceManager.RegisterDeviceType("Suite.Tests.GuiBase.Tagging", "1");
                gui.Initialize(CodiaResourceManager.GetResourceManager("Suite.Tests.GuiBase.Tagging", "1"), null, server);
                form.Show();
                // Reads the private field by name, so renaming wizardTagImport in the wizard GUI
                // breaks this test.
                Wizard wizard = (Wizard)typeof(TaggingWizardGui).GetField("wizardTagImport", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
                // The Next button is looked up by its text among the wizard's grandchildren;
                // Single fails if none or several match.
                Button next = wizard.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == "Next >");
                WizardPage first = wizard.SelectedPage;

                // offline: the first step cannot be taken, the action area says why
                Assert.False(next.Enabled);
                Assert.NotNull(wizard.ActionAreaMessage);

                gui.GuiManager.ConnectionState = ConnectionState.Connected;
                Assert.True(next.Enabled);
                Assert.Null(wizard.ActionAreaMessage);

                // a break cancels the import (with the break's argument) and stays on the first page
                gui.GuiManager.ConnectionState = ConnectionState.Disconnected;
                // Exactly one write is recorded: the cancel command with the single argument
                // CBreak. This also shows that going Connected wrote nothing.
                Assert.Equal(new[] { "Tagging.Cancel CBreak" }, server.Written);
                Assert.Same(first, wizard.SelectedPage);
                Assert.False(next.Enabled);
                Assert.NotNull(wizard.ActionAreaMessage);
            }
        }
    }
}
