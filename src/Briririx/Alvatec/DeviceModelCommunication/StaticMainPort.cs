/*
 * Entry point that creates the Alvatec master server for this sequence domain, with an Alvatec
 * error user interaction, and sets its minimum delay between cyclic transactions from
 * configuration.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation;


namespace Briririx.Alvatec.DeviceModelCommunication
{
    [RequiredServiceAttribute("Default", typeof(ITransactionManagementServer))]
    [RequiredServiceAttribute("Messaging", typeof(IMessagingServer))]
    public class StaticMainPort : DeviceModelCommStaticMainPortBase
    {
        protected override DMCommMasterServer InstantiateMasterServer()
        {
            AlvatecDMCommMasterServer mServer = new AlvatecDMCommMasterServer(SequenceDomain, new AlvatecTransactionErrorUserInteraction());

            // The configured value is in milliseconds. For example, 250 gives a TimeSpan of 0.25
            // seconds, and 0 gives no minimum delay.
            uint val = GetUInt32ConfigAttribute("CyclicTransactionsMinimumDelayMS");
            mServer.CyclicTransactionsMinimumDelay = TimeSpan.FromMilliseconds(val);

            return mServer;
        }
    }
}
