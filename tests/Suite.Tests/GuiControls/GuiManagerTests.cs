/*
 * Covers GuiManager's session handling and its effect on controls. A recording IDataAccessServer
 * keeps the request id of each write, commit and rollback. The test then answers those ids through
 * the manager's response methods, in the order the requests were made. One test checks that user
 * capabilities toggle the online resource block's special device actions section. Another checks
 * that only accepted writes mark the session modified and only a successful commit clears it. A
 * third checks that session control buttons commit or roll back and close the form.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Xunit;
using OnlineResourceBlock = Briririx.ZenraFen.Controls.Online.ResourceBlock;

namespace Suite.Tests.GuiControls
{
    public class GuiManagerTests
    {
        /// <summary>The device model's data access server as the GUI manager calls it: keeps the request ids.</summary>
        private class DataAccess : IDataAccessServer
        {
            /// <summary>
            /// Request ids in call order; a test passes Writes[n] or Commits[n] back so the manager
            /// can match each response to its request.
            /// </summary>
            public readonly List<int> Writes = new List<int>();
            public readonly List<int> Commits = new List<int>();
            public readonly List<int> Rollbacks = new List<int>();

            public void SetAccessModeRequest(int requestId, DataAccessMode accessMode) { }
            public void ReadDataObjectsRequest(int requestId, DataReference[] dataReferences) { }
            public void WriteDataObjectsRequest(int requestId, WriteRequestData[] writeRequestDatas) { Writes.Add(requestId); }
            public void CommitRequest(int requestId) { Commits.Add(requestId); }
            public void RollbackRequest(int requestId) { Rollbacks.Add(requestId); }
            public void FreezeRequest(int requestId) { }
        }

        /// <summary>
        /// Registers the device type before every lookup, so each test can call this helper
        /// independently.
        /// </summary>
        private static IResourceManager Resources()
        {
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.GuiControls", "1");
            return CodiaResourceManager.GetResourceManager("Suite.Tests.GuiControls", "1");
        }

        [Fact]
        public void ServiceModeShowsTheSpecialDeviceActionsOfTheResourceBlockAndAnyOtherUserHidesThem()
        {
            using (Form form = new Form())
            using (OnlineResourceBlock block = new OnlineResourceBlock())
            {
                InteractionManager interaction = new InteractionManager(form);
                GuiManager manager = new GuiManager(form, interaction);
                manager.ResourceManager = Resources();
                block.Initialize(manager, interaction, manager, manager.ResourceManager);

                // The section is a private field of the resource block, so reflection reads it by
                // name; GetField returns null, and the cast line fails, if the field does not
                // exist.
                Control section = (Control)typeof(OnlineResourceBlock)
                    .GetField("parametersectionSpecialDeviceActions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(block);
                // Detached from its parent, the section's Visible reports only its own flag,
                // because WinForms ANDs a control's visibility with its parent's and the form here
                // is never shown.
                section.Parent.Controls.Remove(section);
                Assert.False(section.Visible);

                // Only Service shows the section; the next step shows that
                // ServiceEquipmentManufacturer hides it again.
                manager.UserCapabilities = EUserCapabilities.Service;
                Assert.True(section.Visible);

                manager.UserCapabilities = EUserCapabilities.ServiceEquipmentManufacturer;
                Assert.False(section.Visible);
            }
        }

        [Fact]
        public void AcceptedWritesModifyTheSessionUntilACommitSucceeds()
        {
            using (Form form = new Form())
            {
                InteractionManager interaction = new InteractionManager(form);
                GuiManager manager = new GuiManager(form, interaction);
                DataAccess server = new DataAccess();
                // Only the second argument is used here: the data access server that receives the
                // requests.
                manager.Connect(null, server);
                List<bool> results = new List<bool>();

                // without changes the action goes on at once, nothing is asked or applied
                interaction.EnsureUnmodifiedSession(results.Add, LocalizedString.Empty, LocalizedString.Empty, LocalizedString.Empty, LocalizedString.Empty);
                Assert.Equal(new[] { true }, results);
                Assert.Empty(server.Commits);

                // a refused write leaves the session as it was, an accepted one modifies it
                manager.Write(new DataPath("A"), new U32Value(1));
                // A response carrying an exception counts as refused, so the state stays plain
                // Online.
                manager.WriteDataObjectsResponse(server.Writes[0], new CoDIAException("refused"), new int[0]);
                Assert.Equal(SessionState.Online, manager.SessionState);
                manager.Write(new DataPath("A"), new U32Value(2));
                // A null exception means the write was accepted, and the Modified flag is added to
                // Online.
                manager.WriteDataObjectsResponse(server.Writes[1], null, new int[0]);
                Assert.Equal(SessionState.Online | SessionState.Modified, manager.SessionState);

                // a failed commit keeps the changes, a successful one clears them
                results.Clear();
                // The callback gets the commit result: first false for the failed commit, then
                // true for the successful one, giving [false, true].
                manager.Commit(results.Add);
                manager.CommitResponse(server.Commits[0], new CoDIAException("failed"));
                Assert.Equal(SessionState.Online | SessionState.Modified, manager.SessionState);
                manager.Commit(results.Add);
                manager.CommitResponse(server.Commits[1], null);
                Assert.Equal(new[] { false, true }, results);
                Assert.Equal(SessionState.Online, manager.SessionState);
            }
        }

        [Fact]
        public void SessionControlButtonsApplyOrDiscardTheChangesAndCloseTheGuiOnceTheCommitSucceeded()
        {
            // The same scenario runs once with ApplyAndClose and once with CancelAndClose, each on
            // a fresh form and manager.
            foreach (bool apply in new[] { true, false })
            {
                using (Form form = new Form())
                {
                    InteractionManager interaction = new InteractionManager(form);
                    GuiManager manager = new GuiManager(form, interaction);
                    DataAccess server = new DataAccess();
                    manager.Connect(null, server);
                    SessionControlButton button = new SessionControlButton();
                    button.SessionControlType = apply ? SessionAction.ApplyAndClose : SessionAction.CancelAndClose;
                    form.Controls.Add(button);
                    // as a managed dialog connects its controls
                    manager.RegisterManageableControl(button);
                    form.Show();

                    // Apply sends a commit and keeps the form open until the commit response
                    // arrives; cancel sends a rollback and closes at once.
                    button.PerformClick();
                    if (apply)
                    {
                        Assert.Single(server.Commits);
                        Assert.Empty(server.Rollbacks);
                        Assert.True(form.Visible);
                        // Answering the recorded commit id with success lets the button close the
                        // form, so both branches end with a disposed form.
                        manager.CommitResponse(server.Commits[0], null);
                    }
                    else
                    {
                        Assert.Single(server.Rollbacks);
                        Assert.Empty(server.Commits);
                    }
                    Assert.True(form.IsDisposed);
                }
            }
        }
    }
}
