/*
 * Checks how ModbusUserInteraction turns ALVATEC and Modbus failures into error messages. Each
 * test builds an instance for a set of communication layers and sends its output to a recording
 * messaging server. The test then compares the title and text shown. Close answers the last
 * recorded request through a MessagingClient, as a user closing the dialog would. The constructor
 * registers the resource device type that Create looks up, and Dispose removes it again.
 */
using System;
using System.Collections.Generic;
using AlleLix;
using Briririx.Services;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using Xunit;

namespace Suite.Tests.Briririx
{
    /// <summary>
    /// A failed ALVATEC transaction or open reaches the user through the messaging server that the
    /// module hands to ModbusUserInteraction; the host answers through the messaging client.
    /// </summary>
    public class ModbusUserInteractionTests : IDisposable
    {
        private sealed class Messaging : IMessagingServer
        {
            /// <summary>
            /// Request id and description text of each error message in the order shown; Title
            /// keeps only the latest title.
            /// </summary>
            public readonly List<KeyValuePair<int, string>> Shown = new List<KeyValuePair<int, string>>();
            public string Title;

            public void ShowErrorMessageRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description)
            {
                Title = title.DefaultText;
                Shown.Add(new KeyValuePair<int, string>(requestId, description.DefaultText));
            }

            /// <summary>
            /// Input dialogs are not used by these tests and are ignored.
            /// </summary>
            public void ShowInputDialogRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description, InputDialogIcon icon, InputDialogButtons buttons, InputDialogButton defaultButton)
            {
            }

            /// <summary>
            /// The user closes the last message.
            /// </summary>
            public void Close()
            {
                // Answers with the id of the last request shown; with nothing shown, indexing at
                // -1 throws.
                new MessagingClient().ShowErrorMessageResponse(Shown[Shown.Count - 1].Key, CoDIAException.Success);
            }
        }

        private readonly Messaging _messaging = new Messaging();

        public ModbusUserInteractionTests()
        {
            CodiaResourceManager.RegisterDeviceType("ModbusUserInteractionTests", "1");
        }

        public void Dispose()
        {
            CodiaResourceManager.UnregisterDeviceType("ModbusUserInteractionTests", "1");
        }

        private ModbusUserInteraction Create(ModbusUserInteraction.ModbusCommunicationLayer layers)
        {
            ModbusUserInteraction ui = new ModbusUserInteraction("ModbusUserInteractionTests",
                CodiaResourceManager.GetResourceManager("ModbusUserInteractionTests", "1"), layers, DmaConst.EProduct.ALVATEC);
            // Every instance made here reports to the same _messaging, so messages from several
            // instances pile up in one list, as the open-error test counts.
            ui.SetMessagingServer(_messaging);
            return ui;
        }

        [Fact]
        public void FailedAlvatecTransactionIsShownAsItsPortMessage()
        {
            // Both the Alvatec and Port layers are enabled; the third test shows that a port
            // failure is dropped when only Device is.
            ModbusUserInteraction ui = Create(ModbusUserInteraction.ModbusCommunicationLayer.Alvatec | ModbusUserInteraction.ModbusCommunicationLayer.Port);

            AlvatecScanPortException failure = new AlvatecScanPortException("ScanPort failed", (uint)AlvatecExceptionCode.System_ErrorOpenFailed, "COM3");

            ui.ShowAlvatecCommError(null, failure, "127.0.0.1", 25061, null, 0, enumSoapProxy.NoProxy, failure.PortName);

            Assert.Equal("QuameRen Diagnostic Server", _messaging.Title);
            Assert.Equal("Communication on the port failed: the port could not be opened." + Environment.NewLine +
                "Port: COM3" + Environment.NewLine +
                "ALVATEC server: 127.0.0.1:25061" + Environment.NewLine +
                "Error: 0x101 (Port) / 0x6e (System_ErrorOpenFailed)", Assert.Single(_messaging.Shown).Value);

            // the same failure again is not shown twice, while the dialog is open or after it
            ui.ShowAlvatecCommError(null, failure, "127.0.0.1", 25061, null, 0, enumSoapProxy.NoProxy, failure.PortName);
            // Closing answers the one request shown; a count of one afterwards means neither the
            // repeat nor the close brought up a second message.
            _messaging.Close();
            Assert.Single(_messaging.Shown);
        }

        [Fact]
        public void OpenErrorOfALockedDeviceNamesTheLockingClientOtherCodesTheGeneralError()
        {
            ModbusOpenRequestParameters open = new ModbusOpenRequestParameters("COM3", 7, 0);
            // A Device-layer error with the already-locked code; LockedBy is what the message
            // prints after "Locked by".
            MBError locked = new MBError((ushort)AlvatecErrorCode.Device, (uint)AlvatecExceptionCode.PF_ErrorDmaAlreadyLocked, 0);
            locked.LockedBy = 0x0200007F;

            Create(ModbusUserInteraction.ModbusCommunicationLayer.Device).ShowOpenErrorMessage(open, locked, "COM3", 7);
            // An unknown code in the same layer falls back to the general open text; each call
            // uses its own instance.
            Create(ModbusUserInteraction.ModbusCommunicationLayer.Device).ShowOpenErrorMessage(open, new MBError((ushort)AlvatecErrorCode.Device, 0x2FFFFFFFu, 0), "COM3", 7);

            Assert.Equal(2, _messaging.Shown.Count);
            Assert.StartsWith("The connection to the device could not be opened: the device is locked by another client." + Environment.NewLine +
                "Port: COM3" + Environment.NewLine + "Modbus address: 7" + Environment.NewLine + "Locked by: 127.0.0.2", _messaging.Shown[0].Value);
            Assert.StartsWith("The connection to the device could not be opened." + Environment.NewLine, _messaging.Shown[1].Value);
        }

        [Fact]
        public void MessageOfALayerNotShownIsDroppedAndTheNextOneShows()
        {
            ModbusUserInteraction ui = Create(ModbusUserInteraction.ModbusCommunicationLayer.Device);

            // a port failure: this instance shows device messages only
            ui.ShowAlvatecCommError(null, new AlvatecPortCommunicationException("doModbus failed", (uint)AlvatecExceptionCode.PF_ErrorPortDoesNorExist),
                null, 0, null, 0, enumSoapProxy.NoProxy, "COM3");
            Assert.Empty(_messaging.Shown);

            // a device timeout after it
            ui.ShowCommErrorMessage(new MBReadHoldingRegistersReq(3, 7, 1, 0x100, 2),
                new MBError((ushort)AlvatecErrorCode.Device, (uint)AlvatecExceptionCode.System_ErrorTimeout, 0), "COM3");
            // The device timeout is still shown, so the dropped port message did not hold back the
            // next one.
            Assert.StartsWith("Communication with the device failed: the device does not answer." + Environment.NewLine,
                Assert.Single(_messaging.Shown).Value);
        }
    }
}
