/*
 * Supplies the module's master server: when the base port asks for one, it pairs a
 * DgwFFDMCommMasterServer with a ZenraFenCommUserInteraction error handler and applies the
 * configured minimum delay between cyclic transactions.
 */
using System;

using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;

using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Services.Infrastructure.ModuleTimerService;

using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;

using PrireLin.Frameworks.Communication.DeviceModelCommunicationService;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation;

namespace Briririx.ZenraFenComm.DeviceModelCommunication
{
    /// <summary>
    /// Declares the transaction management and messaging services this module needs, under the
    /// names "Default" and "Messaging".
    /// </summary>
    [RequiredService("Default", typeof(ITransactionManagementServer))]
    [RequiredService("Messaging", typeof(IMessagingServer))]
    public class StaticMainPort : DeviceModelCommStaticMainPortBase
    {
        /////// Transactional Service Setup

        protected override DMCommMasterServer InstantiateMasterServer()
        {
            ITransactionErrorUserInteraction transactionErrorUI = new ZenraFenCommUserInteraction();
            // The server is built with this port's sequence domain and with the handler that
            // reports its open and transaction outcomes.
            DMCommMasterServer serverIF = new DgwFFDMCommMasterServer(this.SequenceDomain, transactionErrorUI);

            // The setting is read as whole milliseconds, so a value of 250 becomes a delay of 0.25
            // seconds on the next line.
            uint delayMs = GetUInt32ConfigAttribute("CyclicTransactionsMinimumDelayMS");

            serverIF.CyclicTransactionsMinimumDelay = TimeSpan.FromMilliseconds(delayMs);

            return(serverIF);
        }
    }
}
