/*
 * Checks that a CommandExecuter, registered with a GuiManager connected to a session-backed data
 * access server, drives its control's enabled state from the command data object and runs the
 * command only while the command is writable. The session hands out one CommandDataObject, and the
 * test's ExecuteCommandEvent handler plays the device model by recording the arguments and
 * finishing the command at once. The finish happens inside ExecuteControlCommand, so the
 * completion callback fires only after Application.DoEvents pumps the message loop. Busy flags
 * from CommandStateChanged are collected along the way, and the last one must be false.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using Xunit;

namespace Suite.Tests.GuiControls
{
    public class CommandExecuterTests
    {
        /// <summary>A device model session holding one command data object.</summary>
        private sealed class Session : ISessionDataAccessPort
        {
            /// <summary>
            /// The single data object this session can resolve; the test toggles its flags and
            /// subscribes to its execute event directly.
            /// </summary>
            public readonly CommandDataObject Command = new CommandDataObject();
            private int _subscriptionId;

            /// <summary>
            /// Resolves only the exact path "Snapshot.StartSnapshot" and returns null for any other
            /// path, so the executer's DataPath must match it character for character.
            /// </summary>
            public DataObjectBase FindSessionDataObject(string path) { return path == "Snapshot.StartSnapshot" ? Command : null; }
            public void Commit() { }
            public void Rollback() { }
            public DataAccessMode AccessMode { get; set; }
            /// <summary>
            /// Pre-increment, so the first id handed out is 1 and each later call returns one more.
            /// </summary>
            public int NextSubscriptionId() { return ++_subscriptionId; }
        }

        [Fact]
        public void ACommandStartedThroughTheExecuterRunsAndItsStateChangesAreReported()
        {
            using (Form form = new Form())
            {
                GuiManager manager = new GuiManager(form, new InteractionManager(form));
                Session session = new Session();
                session.Command.IsSourceSynchronized = true;
                List<string> ran = new List<string>();
                // Runs synchronously inside the executer's start call: it copies the passed
                // arguments and reports success with the message "done" before
                // ExecuteControlCommand returns.
                session.Command.ExecuteCommandEvent += delegate(object sender, CommandExecutionEventArgs e)
                {
                    ran.AddRange(session.Command.Value.Arguments);
                    session.Command.ExecutionFinishedWithSuccess("done");
                };
                SessionDataAccessServer server = new SessionDataAccessServer(session, manager);
                manager.Connect(server, server);

                // Any object serves as the control key; the executer only looks it up again by
                // reference, and the update delegate receives it back.
                object button = new object();
                List<bool> enabled = new List<bool>();
                List<bool> busy = new List<bool>();
                CommandExecuter executer = new CommandExecuter();
                manager.RegisterManageableControl(executer);
                executer.AddCommandExecutionControl(button, new DataPath("Snapshot.StartSnapshot"),
                    delegate(object control, bool visible, bool isEnabled) { enabled.Add(isEnabled); });
                executer[button].CommandStateChanged += delegate(object sender, CommandStateChangedEventArgs e) { busy.Add(e.Busy); };
                Assert.Equal(new[] { false }, enabled);
                // While the command is not writable the start is refused and returns false without
                // raising ExecuteCommandEvent.
                Assert.False(executer.ExecuteControlCommand(button));

                // the device model makes the command writable: the executer enables it
                session.Command.IsDAWritable = true;
                Assert.Equal(new[] { false, true }, enabled);

                ECommandState finished = ECommandState.None;
                string[] results = null;
                // The trailing "A1" becomes the command's argument list, and the delegate stores
                // the final state and messages once completion is reported.
                Assert.True(executer.ExecuteControlCommand(button,
                    delegate(ECommandState state, string[] messages) { finished = state; results = messages; }, "A1"));

                Assert.Equal(new[] { "A1" }, ran);
                // (ended while started, it is reported once ExecuteControlCommand has returned)
                Assert.Equal(ECommandState.None, finished);
                // Pumps the queued completion report, after which the callback has run with
                // Success and the messages ["done"].
                Application.DoEvents();
                Assert.Equal(ECommandState.Success, finished);
                Assert.Equal(new[] { "done" }, results);
                Assert.Equal(ECommandState.Success, executer[button].CommandState);
                // The command must have been reported busy at least once, and the last busy report
                // must be false once it has ended.
                Assert.Contains(true, busy);
                Assert.False(busy[busy.Count - 1]);

                // an unknown control starts nothing
                Assert.False(executer.ExecuteControlCommand(new object()));
            }
        }
    }
}
