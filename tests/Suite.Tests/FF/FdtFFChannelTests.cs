/*
 * Connects a device-side FdtFFCommDocumentManager to an FdtToFFTransactionProxy that runs over a
 * scripted FF communication, then opens a channel, initiates an FMS connection and reads one
 * object. In each step the device side builds an FDT FF XML document, which is formatted and
 * handed to the proxy. The queued FF answers are then run, and the proxy's XML answer is converted
 * back by the same device manager. The FF stub queues its answers in _pending instead of sending
 * them, and each step drains that queue before the Host's fields are checked.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.TransactionManagementService;
using PrireLin.Components.FdtFFAdapter;
using PrireLin.Components.FdtFFAdapter.ProtocolSpecific;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.ProtocolSpecific.FF;
using Xunit;

namespace Suite.Tests.FF
{
    /// <summary>
    /// An FF device DTM reads an object through the FDT channel of the communication DTM above it:
    /// the device DTM's FDT FF documents (101's document manager) go to the communication DTM's FDT
    /// to FF proxy (101), which carries them out on its own FF communication and answers with FDT
    /// FF documents.
    /// </summary>
    public class FdtFFChannelTests
    {
        /// <summary>
        /// Shared between the FF stub and the test; queued answers run only when the test drains
        /// the queue, after the proxy's request call has returned.
        /// </summary>
        private readonly Queue<Action> _pending = new Queue<Action>();

        /// <summary>
        /// The communication DTM's FF communication: one device, objects by index.
        /// </summary>
        private sealed class FFCommunication : ITransactionManagementServer
        {
            public FdtFFChannelTests Test;
            public TransactionManagementClient Client;
            public readonly Dictionary<ushort, byte[]> Objects = new Dictionary<ushort, byte[]>();
            public FFOpenRequestParameters Opened;
            /// <summary>
            /// There is a single handle for the single device, and ExecuteTransactionsRequest
            /// asserts that the proxy passes this same instance back.
            /// </summary>
            private readonly ConnectionHandle _handle = new ConnectionHandle("FF", 1);

            public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
            {
                // Kept so the test can check the address the proxy placed in the FF open; the cast
                // fails on anything other than FF open parameters.
                Opened = (FFOpenRequestParameters)parameters;
                Test._pending.Enqueue(() => Client.OpenConnectionResponse(requestId, CoDIAException.Success, _handle, new FFOpenResponseParameters(LocalizedString.Empty)));
            }

            public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
            {
                Assert.Same(_handle, handle);
                // Only the first transaction is answered, and it must be a read. The response
                // echoes the reference, index and subindex along with the stored bytes.
                FFFmsReadRequest read = (FFFmsReadRequest)transactions[0];
                Test._pending.Enqueue(() => Client.ExecuteTransactionsResponse(requestId, CoDIAException.Success, handle,
                    new TransactionResponseBase[] { new FFFmsReadResponse(read.Reference, read.Index, read.SubIndex, Objects[read.Index]) }));
            }

            public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters) { }
            public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters) { }
            public void LockConnectionRequest(int requestId, ConnectionHandle handle) { }
            public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference) { }
        }

        /// <summary>
        /// The FDT host's side of the channel: what the proxy answers.
        /// </summary>
        private sealed class Host : ITransactionManagementClient
        {
            /// <summary>
            /// Each field keeps only the latest answer, which is enough because every step checks
            /// its own reply before sending the next request.
            /// </summary>
            public ConnectionHandle Handle;
            public OpenResponseParameters Opened;
            public TransactionResponseBase[] Responses;
            public void OpenConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, OpenResponseParameters parameters) { Handle = handle; Opened = parameters; }
            public void ExecuteTransactionsResponse(int requestId, CoDIAException result, ConnectionHandle handle, TransactionResponseBase[] transactionResponses) { Responses = transactionResponses; }
            public void CloseConnectionResponse(int requestId, CoDIAException result, CloseResponseParameters parameters) { }
            public void AbortConnectionResponse(int requestId, CoDIAException result, AbortResponseParameters parameters) { }
            public void ConnectionAbortedNotification(ConnectionHandle handle, AbortResponseParameters parameters) { }
            public void LockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle, string lockReference) { }
            public void UnlockConnectionResponse(int requestId, CoDIAException result, ConnectionHandle handle) { }
            public void LockStateChangedNotification(ConnectionHandle handle, bool newLockState) { }
        }

        /// <summary>
        /// The device's document is passed through XmlDocumentFormatter.Format and wrapped again as
        /// an FdtFFXmlDocument, the form placed in the translated requests here.
        /// </summary>
        private static FdtFFXmlDocument Sent(XmlDocument document)
        {
            return new FdtFFXmlDocument(XmlDocumentFormatter.Format(document));
        }

        /// <summary>
        /// Sends one request over the proxy's channel with a fixed request id of 2 and an empty
        /// lock reference, then returns the device manager's conversion of the single answer.
        /// </summary>
        private TransactionResponseBase Transact(FdtToFFTransactionProxy proxy, Host host, FdtFFCommDocumentManager device, TransactionRequestBase request, string commReference)
        {
            string id;
            proxy.ExecuteTransactionsRequest(2, host.Handle, string.Empty,
                new TransactionRequestBase[] { new TranslatedTransactionRequestBase(Sent(device.CreateDocument(new[] { request }, commReference, out id))) });
            // Draining the queue after the call lets the FF answers arrive after the request has
            // returned; Host.Responses is read only once the queue is empty.
            while (_pending.Count > 0)
                _pending.Dequeue()();
            FdtCommTransactionResponseParameters answer = Assert.IsType<FdtCommTransactionResponseParameters>(Assert.Single(host.Responses));
            CoDIAException result = null;
            bool abort;
            // The original request is passed back so the manager can pair the XML answer with it;
            // result and abort are outputs that this test does not check.
            return Assert.Single(device.ConvertTransactionResponses(new FdtFFXmlDocument(answer.XmlDocument), new[] { request }, ref result, out abort));
        }

        [Fact]
        public void TheDeviceDtmReadsAnObjectThroughTheChannel()
        {
            // The proxy gets its own document manager, separate from the device's, so each end
            // parses the XML with its own instance.
            FdtToFFTransactionProxy proxy = new FdtToFFTransactionProxy("FdtFFChannelTests", new FdtFFCommDocumentManager(), null);
            FFCommunication ff = new FFCommunication { Test = this, Client = (TransactionManagementClient)proxy.GetTransactionManagementClient() };
            // Index 1002 is the object read below.
            ff.Objects[1002] = new byte[] { 0x41, 0xAC, 0x00, 0x00 };
            proxy.SetNextTransactionServer(ff);
            Host host = new Host();
            proxy.AddClient(host);
            FdtFFCommDocumentManager device = new FdtFFCommDocumentManager();

            // connect
            proxy.OpenConnectionRequest(1, 1, "Device", new TranslatedOpenRequestParameters(string.Empty,
                Sent(device.CreateDocument(new FFOpenRequestParameters(string.Empty, 20, "TT-101", 0, 0))), new DtmChannel()));
            // The comm reference comes out of the open answer's XML and must not be empty, because
            // the FMS initiate is sent with it.
            string commReference;
            device.ConvertOpenResponseParameters(new FdtFFXmlDocument(Assert.IsType<FdtCommOpenResponseParameters>(host.Opened).XmlDocument), out commReference, null);
            Assert.NotEqual(string.Empty, commReference);

            // FMS initiate: the FF connection to the device's address
            FFFmsInitiateResponse initiated = Assert.IsType<FFFmsInitiateResponse>(Transact(proxy, host, device,
                new FFFmsInitiateRequest(FFFmsInitiateRequest.enumConnectOption.VCRSelector, 20, "TT-101", "VFD", 0, 0), commReference));
            // The address 20, given in the open and in the initiate, reaches the FF open
            // parameters.
            Assert.Equal(20, ff.Opened.Address);

            // FMS read of the object
            FFFmsReadResponse read = Assert.IsType<FFFmsReadResponse>(Transact(proxy, host, device, new FFFmsReadRequest(7, false, 1002, 0), initiated.FmsCommReference));
            // The data arrives byte for byte as stored on the FF side.
            Assert.Equal(ff.Objects[1002], read.Data);
            Assert.Equal(7u, read.Reference);
        }
    }
}
