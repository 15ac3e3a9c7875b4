/*
 * Checks the interaction manager's default action against an action area. With no action area
 * registered, the default action reports false. With an OK/Cancel/Apply area whose default button
 * is Save, it reports true, commits once through the connected data access server and leaves the
 * form shown. Once the button set becomes OK/Cancel, it reports false and no further commit
 * follows.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Xunit;

namespace Suite.Tests.Gui
{
    public class ActionAreaDefaultActionTests
    {
        /// <summary>
        /// Records the request id of each commit so the test can count them; every other request is
        /// accepted and ignored.
        /// </summary>
        private class DataAccess : IDataAccessServer
        {
            public readonly List<int> Commits = new List<int>();

            public void SetAccessModeRequest(int requestId, DataAccessMode accessMode) { }
            public void ReadDataObjectsRequest(int requestId, DataReference[] dataReferences) { }
            public void WriteDataObjectsRequest(int requestId, WriteRequestData[] writeRequestDatas) { }
            public void CommitRequest(int requestId) { Commits.Add(requestId); }
            public void RollbackRequest(int requestId) { }
            public void FreezeRequest(int requestId) { }
        }

        [Fact]
        public void TheDefaultActionRunsTheDefaultButtonOfTheActionAreaAndNothingWithoutOne()
        {
            using (Form form = new Form())
            {
                InteractionManager interaction = new InteractionManager(form);
                GuiManager manager = new GuiManager(form, interaction);
                DataAccess server = new DataAccess();
                manager.Connect(null, server);
                Assert.False(interaction.ExecuteDefaultAction());

                ActionArea actionArea = new ActionArea { ButtonSet = ButtonSet.OkCancelApply };
                form.Controls.Add(actionArea);
                // The area must be registered with the GUI manager as well as added to the form
                // for the interaction manager to reach its default button.
                manager.RegisterManageableControl(actionArea);
                actionArea.DefaultButton = SessionAction.Save;
                form.Show();

                // Running the default action on Save goes through the connected server as one
                // commit request.
                Assert.True(interaction.ExecuteDefaultAction());
                Assert.Single(server.Commits);
                Assert.True(form.Visible);

                actionArea.ButtonSet = ButtonSet.OkCancel;
                // Without Apply in the set, the Save default has nothing to run: the call returns
                // false and the commit count stays at one.
                Assert.False(interaction.ExecuteDefaultAction());
                Assert.Single(server.Commits);
            }
        }
    }
}
