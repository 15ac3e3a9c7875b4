/*
 * Drives the gateway comm DTM in-process. Each test creates the DTM with a container that ignores
 * its events, starts a gateway on the test run's loopback address that does not answer broadcasts,
 * and opens the DTM's offline GUI. It then presses Connect to Subnet with the gateway's address in
 * the button's Tag and waits until the gateway's row appears in the grid. The job then works on
 * that row: checking the address shown, locating the gateway through the locate dialog, or
 * choosing and applying it and sending a child's connect, initiate, read and disconnect through
 * the DTM. Private controls are reached by reflection, and every wait pumps window messages.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.ZenraFenComm.Dtm;
using Briririx.ZenraFenComm.Gui.OfflineGui;
using Jigfdt.Fdt100;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Suite.Tests.Pfdcp;
using Xunit;

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The DTM's jobs on a gateway, as the FDT frame runs them: the offline GUI connects to the
    /// subnet of a gateway that broadcasts do not reach, locates it, and a child's read goes
    /// through the DTM's channel to the gateway chosen in the list.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class DtmGatewayJobsTests
    {
        /// <summary>
        /// The function call XML that makes the GUI show the offline GUI.
        /// </summary>
        private const string OfflineGuiCall = "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>";

        /// <summary>
        /// Container and event sink for the DTM's Environment call; all its events are ignored.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null and the
        /// call throw, and a field of another type fails the cast.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Polls the condition every 20 ms for up to 20 seconds, pumping window messages between
        /// polls, and fails with the given text on timeout.
        /// </summary>
        private static void Until(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, what);
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs a job on the DTM's offline GUI with a gateway in another subnet (unicasts only)
        /// on the test run's loopback address, connected to through the GUI's Connect to Subnet.
        /// </summary>
        private static void WithListedGateway(Action<global::Briririx.ZenraFenComm.Dtm.ZenraFenComm, DgwListControl, Xceed.Grid.DataRow, ZenraFenGateway.Gateway> job)
        {
            global::Briririx.ZenraFenComm.Dtm.ZenraFenComm dtm = new global::Briririx.ZenraFenComm.Dtm.ZenraFenComm();
            // Environment and InitNew must both succeed before the GUI is opened.
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DTM_ZENRAFEN_COMM.DTMMain"));
            // With HearsBroadcasts false the gateway does not answer broadcast searches, so only
            // the subnet connect can find it.
            using (ZenraFenGateway.Gateway gateway = new ZenraFenGateway.Gateway(LoopbackAddress.Address.DotNetIpAddress, "GW-R", "40005678") { HearsBroadcasts = false })
            {
                // Index 4660, subindex 2 is the object the child's read asks for below.
                gateway.SetObject(4660, 2, new byte[] { 0x34, 0x12, 0x02, 0x5A });
                gateway.Start();
                try
                {
                    using (ZenraFenCommGui gui = new ZenraFenCommGui())
                    {
                        Assert.True(gui.Init(dtm, OfflineGuiCall));
                        // The list control is taken from the single OfflineGui among the GUI's
                        // controls; Single fails if there is none or more than one.
                        DgwListControl list = Field<DgwListControl>(gui.Controls.OfType<OfflineGui>().Single(), "dgwListControl");
                        Xceed.Grid.GridControl grid = Field<Xceed.Grid.GridControl>(list, "gridDgwList");
                        CommandButton connect = Field<CommandButton>(list, "commandbuttonConnectSubnet");
                        // The click has to wait until the button is enabled.
                        Until(() => connect.Enabled, "Connect to Subnet stays disabled");
                        // as the Connect to Subnet dialog hands its address on when closed with OK
                        connect.Tag = gateway.Address.ToString();
                        connect.PerformClick();
                        // Cell 3 of a row holds the name the test matches the gateway by.
                        Until(() => grid.DataRows.Cast<Xceed.Grid.DataRow>().Any(r => "GW-R".Equals(r.Cells[3].Value)), "the gateway is not listed");
                        // The job gets the single row with that name; Single fails if the gateway
                        // is listed twice.
                        job(dtm, list, grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => "GW-R".Equals(r.Cells[3].Value)), gateway);
                        // PrepareToRelease must succeed before the GUI is disposed, and the DTM is
                        // released in finally even if the job fails.
                        Assert.True(gui.PrepareToRelease());
                    }
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                }
            }
        }

        [Fact]
        public void ConnectToSubnetListsAGatewayThatBroadcastsDoNotReach()
        {
            // Some cell of the row must show the gateway's address as text.
            WithListedGateway((dtm, list, row, gateway) =>
                Assert.Contains(gateway.Address.ToString(), row.Cells.Cast<Xceed.Grid.Cell>().Select(c => Convert.ToString(c.Value))));
        }
    
        [Fact]
        public void LocateDeviceMakesTheListedGatewayLocateUntilStopped()
        {
            WithListedGateway((dtm, list, row, gateway) =>
            {
                // Set by the Idle handler once it sees the gateway locating.
                bool located = false;
                // the locate dialog stays open while the gateway locates; closing it stops locating
                EventHandler stop = delegate
                {
                    if (gateway.Locating)
                    {
                        located = true;
                        // The open forms are copied to an array first, because clicking Stop can
                        // close forms and change the collection.
                        foreach (Form window in Application.OpenForms.OfType<Form>().ToArray())
                            foreach (LocateDialog dialog in window.Controls.OfType<LocateDialog>().ToArray())
                                Field<CommandButton>(dialog, "commandbuttonStopLocating").PerformClick();
                    }
                };
                // Idle runs on the GUI thread after pumped messages are processed, which lets the
                // handler act while the locate dialog is open.
                Application.Idle += stop;
                try
                {
                    // Making the row current selects the gateway that Locate Device works on.
                    Field<Xceed.Grid.GridControl>(list, "gridDgwList").CurrentRow = row;
                    CommandButton locate = Field<CommandButton>(list, "commandbuttonLocateDevice");
                    locate.PerformClick();
                    Until(() => located, "the gateway does not locate");
                    // After Stop is clicked, the gateway must leave the locating state.
                    Until(() => !gateway.Locating, "the gateway does not stop locating");
                }
                finally
                {
                    // Removed in finally so the handler does not run during later tests.
                    Application.Idle -= stop;
                }
            });
        }

        /// <summary>
        /// Collects connect, transaction and disconnect answers as "invokeId: response" in the
        /// order they arrive.
        /// </summary>
        private sealed class Child : IFdtCommunicationEvents
        {
            public readonly System.Collections.Concurrent.ConcurrentQueue<string> Answers = new System.Collections.Concurrent.ConcurrentQueue<string>();

            public void OnConnectResponse(string invokeId, string response) { Answers.Enqueue(invokeId + ": " + response); }
            public void OnTransactionResponse(string invokeId, string response) { Answers.Enqueue(invokeId + ": " + response); }
            public void OnDisconnectResponse(string invokeId, string response) { Answers.Enqueue(invokeId + ": " + response); }

            /// <summary>
            /// Takes the next answer by waiting with Until; the lambda stores it in answer when
            /// TryDequeue succeeds.
            /// </summary>
            public string Next()
            {
                string answer = null;
                Until(() => Answers.TryDequeue(out answer), "no answer");
                return answer;
            }
        }

        [Fact]
        public void AChildsReadIsAnsweredByTheGatewayChosenInTheList()
        {
            // The root element declares the namespace prefixes the requests below use, and each
            // request closes it with </FDT>.
            const string root = "<FDT xmlns=\"x-schema:FdtFFH1CommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\" xmlns:fftypes=\"x-schema:FdtFFDataTypesSchema.xml\" xmlns:fms=\"x-schema:FdtFFFmsSchema.xml\">";
            WithListedGateway((dtm, list, row, gateway) =>
            {
                Control shown = list;
                // Walks up from the list to the OfflineGui that holds it, whose private fields
                // give the address box and the action area.
                while (!(shown is OfflineGui))
                    shown = shown.Parent;
                // The IP address field is a control that holds exactly one ComboBox.
                ComboBox addresses = Field<Control>(shown, "comboboxIpAddress").Controls.OfType<ComboBox>().Single();
                Until(() => addresses.Items.Cast<object>().Any(i => Convert.ToString(i).Contains(gateway.Address.ToString())), "the IP address list lacks the gateway");
                // as a double click on the gateway's row: its IP address goes into the dataset
                object select = list.GetType().GetField("selectDeviceCommandObject", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
                // The row's Tag is the argument of the private select command, which is found and
                // invoked by reflection.
                select.GetType().GetMethod("ExecuteCommand", new[] { typeof(string[]) }).Invoke(select, new object[] { new[] { row.Tag.ToString() } });
                Until(() => addresses.Text.Contains(gateway.Address.ToString()), "the gateway is not chosen");
                // Apply: the choice goes from the GUI's session into the dataset
                Field<Button>(Field<ActionArea>(shown, "actionArea"), "_buttonApply").PerformClick();
                // One more message pump lets the work started by Apply run before the connect.
                Application.DoEvents();

                Child child = new Child();
                // Connects over FF H1; the answer carries the communication reference the later
                // requests need.
                Assert.True(dtm.ConnectRequest(child, "connect", "FF H1", root + "<ConnectRequest /></FDT>"));
                // Takes the communicationReference attribute from the connect answer; without a
                // match the reference is an empty string.
                string reference = System.Text.RegularExpressions.Regex.Match(child.Next(), "communicationReference=\"([^\"]+)\"").Groups[1].Value;
                // Initiate to node 20, link 0, selector 0 with tag ZENRAFEN.
                Assert.True(dtm.TransactionRequest(reference, "initiate", root + "<fms:FmsInitiateRequest fdt:tag=\"ZENRAFEN\"><fftypes:DataLinkAddress nodeId=\"20\" linkId=\"0\" selector=\"0\" /></fms:FmsInitiateRequest></FDT>"));
                string initiated = child.Next();
                Assert.True(initiated.Contains("FmsInitiateResponse"), initiated);
                // Reads index 4660, subindex 2, the object set on the gateway.
                Assert.True(dtm.TransactionRequest(reference, "read", root + "<fms:FmsReadRequest><fms:AccessSpecificationVar><fftypes:Index fdt:index=\"4660\" /></fms:AccessSpecificationVar><fftypes:SubIndex subIndex=\"2\" /></fms:FmsReadRequest></FDT>"));
                string read = child.Next();
                Assert.Contains("FmsReadResponse", read);
                // The object's four bytes must appear in the answer as hex text.
                Assert.Contains("3412025A", read);
                // The disconnect names the same communication reference as the connect answer.
                Assert.True(dtm.DisconnectRequest(reference, "disconnect", root + "<DisconnectRequest fftypes:communicationReference=\"" + reference + "\" /></FDT>"));
                Assert.Contains("DisconnectResponse", child.Next());
            });
        }
    }
}
