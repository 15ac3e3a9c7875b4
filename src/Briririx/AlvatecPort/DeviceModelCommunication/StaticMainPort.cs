/*
 * Builds the ALVATEC master server for the static main port. It reads two configuration
 * attributes, creates a Modbus user interaction that the server uses to report transaction errors,
 * and sets the minimum delay between cyclic transactions.
 */
using Briririx.Services;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

namespace Briririx.AlvatecPort.DeviceModelCommunication
{
	[RequiredService("Default", typeof (ITransactionManagementServer))]
	[RequiredService("Messaging", typeof (IMessagingServer))]
	public class StaticMainPort : DeviceModelCommStaticMainPortBase
	{
		protected override DMCommMasterServer InstantiateMasterServer()
		{
            // Passed to the server constructor as the number of low-priority transactions per
            // cycle.
            var lowPriorityTransactionsPerCycle = GetInt32ConfigAttribute("LowPriorityTransactionsPerCycle");
			var transactionErrorUI = new PortModbusUserInteraction(SequenceDomain, ResourceManager, DmaConst.EProduct.AlvatecPort);
			var port = new AlvatecPortDMCommMasterServer(SequenceDomain, ResourceManager, lowPriorityTransactionsPerCycle, transactionErrorUI);
            var cyclicTransactionDelayMs = GetUInt32ConfigAttribute("CyclicTransactionsMinimumDelayMS");
			// The configured value is read as milliseconds, so 250 gives a quarter-second minimum
			// delay.
			port.CyclicTransactionsMinimumDelay = System.TimeSpan.FromMilliseconds(cyclicTransactionDelayMs);
			return port;
		}
	}
}
