/*
 * Builds a frame, adds the gateway comm DTM as node FdtFrame_1 and a child DTM under it as
 * FdtFrame_2, then reads the child's device application through reflection to get the FFToFdt
 * transaction management server of its FdtAdapter module. A recording client collects the open and
 * transaction answers as strings in a blocking queue, and the test pumps window messages while it
 * waits so the hosts can run. Console output is captured so the frame's log line can be checked,
 * and the finally block restores it and calls ReleaseAll.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin.Components.FdtFFAdapter.ProtocolSpecific;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.ProtocolSpecific.FF;
using Xunit;

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The ZenraFen DTM placed below the ZenraFenComm DTM in the frame stand-in (--add-child): the
    /// gateway's topology port takes it, and the child's FF communication (its FDT adapter's
    /// FFToFdt port, through its host) goes to the gateway DTM's channel and on to its device model.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class ChildDtmTests
    {
        /// <summary>
        /// Turns the open, transaction and close answers into one-line strings the test can
        /// compare, and ignores the others.
        /// </summary>
        private sealed class Client : ITransactionManagementClient
        {
            /// <summary>
            /// Filled on whatever thread the server answers on and drained by Next on the test
            /// thread, so a thread-safe queue is needed.
            /// </summary>
            public readonly BlockingCollection<string> Answers = new BlockingCollection<string>();
            /// <summary>
            /// Set by OpenConnectionResponse and passed to ExecuteTransactionsRequest, so the
            /// transaction can only be sent after the open answer has been taken.
            /// </summary>
            public ConnectionHandle Handle;

            /// <summary>
            /// The result's success flag becomes the text; for example, a successful open adds
            /// "open True".
            /// </summary>
            public void OpenConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, OpenResponseParameters parameters) { Handle = handle; Answers.Add("open " + result.IsSuccess()); }
            public void ExecuteTransactionsResponse(int requestId, CoDIAException result, ConnectionHandle handle, TransactionResponseBase[] transactionResponses)
            {
                // A null response array is treated as empty, so the string then ends after the
                // result text; otherwise the ToString of each response follows, separated by
                // spaces.
                Answers.Add("transaction " + result + " " + string.Join(" ", Array.ConvertAll(transactionResponses ?? new TransactionResponseBase[0], r => r.ToString())));
            }
            public void CloseConnectionResponse(int requestId, CoDIAException result, CloseResponseParameters parameters) { Answers.Add("close " + result.IsSuccess()); }
            /// <summary>
            /// Abort, lock and unlock answers are not recorded because the test never asks for
            /// them.
            /// </summary>
            public void AbortConnectionResponse(int requestId, CoDIAException result, AbortResponseParameters parameters) { }
            public void ConnectionAbortedNotification(ConnectionHandle handle, AbortResponseParameters parameters) { }
            public void LockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, string lockReference) { }
            public void UnlockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle) { }
            public void LockStateChangedNotification(ConnectionHandle handle, bool newLockState) { }

            /// <summary>
            /// Waits up to 30 seconds for the next answer, polling every 20 ms and pumping pending
            /// window messages between polls; the test fails once the deadline passes.
            /// </summary>
            public string Next()
            {
                string answer;
                DateTime end = DateTime.Now.AddSeconds(30);
                // (the frame's GUI thread serves the DTMs' hosts meanwhile)
                while (!Answers.TryTake(out answer, 20))
                {
                    Assert.True(DateTime.Now < end, "no answer");
                    // DoEvents processes queued window messages on this thread, so work posted to
                    // it can run and produce the answer.
                    System.Windows.Forms.Application.DoEvents();
                }
                return answer;
            }
        }

        [Fact]
        public void TheZenraFenDtmIsTakenAsChildAndItsInitiateGoesThroughTheGatewayDtmsChannel()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console.Out is process-wide, so the original writer is kept and restored in finally.
            Console.SetOut(output);
            try
            {
                // The gateway comm DTM becomes the top node with tag FdtFrame_1, and a false
                // return fails the test here.
                Assert.True(frame.AddNode("FdtFrame_1", frame.CreateDtm("DTM_ZENRAFEN_COMM.DTMMain"), null, "DTM_ZENRAFEN_COMM.DTMMain"));
                // The child is added under FdtFrame_1 with tag FdtFrame_2, and the next assertion
                // finds this in the frame's console log.
                Assert.True(frame.AddChild("FdtFrame_1", "DTM_ZENRAFEN.DTMMain", "FdtFrame_2"));
                Assert.Contains("FdtFrame_1: child FdtFrame_2 added", output.ToString());

                DTMTransparentProxyBase child = (DTMTransparentProxyBase)frame.GetDtmForSystemTag("FdtFrame_2");
                frame.ReleaseDtmForSystemTag("FdtFrame_2");
                // Reflection reads the proxy's private _application field to reach the child's
                // device application and its modules.
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(child);
                Client client = new Client();
                // Asking the FdtAdapter module for FFToFdt with the recording client makes that
                // client the receiver of the server's answers.
                ITransactionManagementServer channel = (ITransactionManagementServer)application.GetModule("FdtAdapter").GetService("FFToFdt", typeof(ITransactionManagementServer), client);

                // Opens an FF H1 connection to node 20 with tag ZENRAFEN; the answer must be taken
                // before the transaction because it carries the handle.
                channel.OpenConnectionRequest(1, 1, "Child", new FFOpenRequestParameters("FF H1", 20, "ZENRAFEN", 0, 0));
                Assert.Equal("open True", client.Next());
                // An FMS initiate with FBAP connect to the same node and tag, sent on the handle
                // from the open.
                channel.ExecuteTransactionsRequest(2, client.Handle, null, new TransactionRequestBase[] { new FFFmsInitiateRequest(FFFmsInitiateRequest.enumConnectOption.FBAPConnect, 20, "ZENRAFEN", null, 0, 0) });
                // no gateway in the test's network: the gateway DTM's device model finds none
                Assert.Contains("IP autodetect failed (either no device or more than one device found)", client.Next());
            }
            finally
            {
                // The console is restored before ReleaseAll, so it is back in place even if the
                // release throws.
                Console.SetOut(console);
                frame.ReleaseAll();
            }
        }
    }
}
