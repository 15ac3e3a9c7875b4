/*
 * Drives the device's online GUI through its address filter dialog and checks that a node given
 * another node's address fails its constraints. A 200 ms WinForms timer polls the visible modal
 * windows. When one holds the configuration dialog, the tick adds two nodes, copies the first
 * node's address into the second and records whether the second's constraints hold. The GUI
 * callback brings the port online, stores the session the tick reads, switches the filter on and
 * clicks Configure, then waits for the recorded result.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The DM-AM's online GUI (055) below the ALVATEC, the DM-AM online: Configure Address Filter
    /// opens the address filter dialog (001) on the session's first segment; a field device added
    /// there with the address of another is refused (the address's duplicate constraint).
    /// </summary>
    [Collection("Alvatec")]
    public class AddressFilterDialogTests
    {
        /// <summary>
        /// Yields the control and then every descendant depth-first, recursing through each child's
        /// Controls collection.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> All(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));
        }

        [Fact]
        public void ADuplicateAddressInTheAddressFilterIsRefused()
        {
            // Assigned in the GUI callback before Configure is clicked, so it is already set when
            // the tick handler uses it.
            IDataObjectNavigation session = null;
            // Null means no result yet. The tick sets it once, which keeps a later dialog from
            // being handled again, and the callback waits for it to become non-null.
            bool? duplicateAccepted = null;
            using (Timer dialogs = new Timer { Interval = 200 })
            {
                dialogs.Tick += delegate
                {
                    // ToArray snapshots the forms because closing a window inside the loop changes
                    // Application.OpenForms.
                    foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
                    {
                        // the fieldbus type question (the stand-in's type is not adjusted) is cancelled
                        global::Briririx.Adm.Controls.AddressFilterConfigurationDialog dialog = All(window).OfType<global::Briririx.Adm.Controls.AddressFilterConfigurationDialog>().FirstOrDefault();
                        if (dialog != null && duplicateAccepted == null)
                        {
                            // Stopped while this tick works the dialog, and started again once the
                            // result is stored.
                            dialogs.Stop();
                            Button add = All(dialog).OfType<Button>().Single(b => b.Text == "Add new Field Device");
                            ByteArrayDataObject addresses = (ByteArrayDataObject)session.FindDataObject("Segment[0].Nodes.ConfiguredNodeAddressListInternal");
                            add.PerformClick();
                            // Each click appends one entry to the configured address array, so its
                            // length counts the nodes (0, then 1, then 2). Waiting lets each add
                            // finish before the next.
                            AlvatecTestSetup.WaitFor(() => addresses.Value.Length == 1, 10000);
                            add.PerformClick();
                            AlvatecTestSetup.WaitFor(() => addresses.Value.Length == 2, 10000);
                            U8DataObject second = (U8DataObject)session.FindDataObject("Segment[0].Nodes.CONFIGURED_NODES_LIST[1].General.Address.ADDRESS");
                            // For example, if node 0 has address 20, node 1 is written as 20 too.
                            dialog.ControlManager.Write(new DataPath("Segment[0].Nodes.CONFIGURED_NODES_LIST[1].General.Address.ADDRESS"), new U8Value(addresses.Value[0]));
                            // the constraints are calculated after the value is set
                            AlvatecTestSetup.WaitFor(() => second.Value == addresses.Value[0] && !second.AreConstraintsSatisfied, 10000);
                            // Normally false, because the wait above ends only once the
                            // constraints are unsatisfied; on a timeout, whatever value is current
                            // gets recorded.
                            duplicateAccepted = second.AreConstraintsSatisfied;
                            dialogs.Start();
                        }
                        // Every visible modal window is closed, both unrelated questions and the
                        // dialog itself once it has been handled.
                        window.Close();
                    }
                };
                dialogs.Start();
                HistoryExportTests.WithDmamGui<DataAccessServerOnlinePortBase>("OnlineGui", (gui, port, state) =>
                {
                    // online, and the device's values the GUI's subscriptions read then in the session
                    SequenceContext online = new SequenceContext(port.MainPort.SequenceDomain);
                    port.MainPort.Sequence_WaitOnline(online);
                    // The port's private _reads field, an int, is read by reflection; the online
                    // wait also requires it to reach zero.
                    FieldInfo reads = typeof(DataAccessServerOnlinePortBase).GetField("_reads", BindingFlags.Instance | BindingFlags.NonPublic);
                    Assert.True(AlvatecTestSetup.WaitFor(() => online.IsFinished() && (int)reads.GetValue(port) == 0, 30000), "the DM-AM does not go online");
                    session = (IDataObjectNavigation)port.SessionDataObjectContainer;
                    // the address filter on (the GUI's checkbox), then its Configure button
                    ((BooleanDataObject)session.FindDataObject("Segment[0].NodeManagement.C_H1_PROFIBUS_ADDRESS_FILTER")).Value = true;
                    // The button is a private field of the GUI and is reached by reflection.
                    CommandButton configure = (CommandButton)gui.GetType().GetField("commandbuttonConfigureAddressFilter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
                    Assert.True(AlvatecTestSetup.WaitFor(() => configure.Enabled, 20000), "Configure Address Filter stays disabled");
                    configure.PerformClick();
                    Assert.True(AlvatecTestSetup.WaitFor(() => duplicateAccepted != null, 30000), "the address filter dialog does not open");
                });
            }
            // Null fails as well, since xUnit's Assert.False on a nullable bool passes only for
            // false.
            Assert.False(duplicateAccepted);
        }
    }
}
