using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Services.CommonLibrary;
using Briririx.Services.Communication.AlvatecCommunicationService;
using AlleLix;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// The scan of the ports for ADMs that ScanPortsFunction starts.
    /// </summary>
    public partial class ScanProgessCommandContainerBase
    {
        private void Sequence_ScanPorts(SequenceContext context, TEPort[] ports, uint scanLowerLimit, int scanUpperLimit, CommandDataObject command)
        {
            context.ContextInformation.SequenceFunction = Sequence_ScanPorts_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { ports, scanLowerLimit, scanUpperLimit, command });
        }

        [SequenceImplementationFound]
        private void Sequence_ScanPorts_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ScanPorts_Impl(context, (TEPort[])parameters[0], (uint)parameters[1], (int)parameters[2], (CommandDataObject)parameters[3]);
        }

        /// <summary>
        /// Step form. Each port's addresses scanLowerLimit..scanUpperLimit are scanned
        /// NumAdmsPerScanRequest at a time through the online ScanPort command (position 1 is the
        /// answer to each request, woken by ChangedIndication). The ADMs each answer names
        /// (SCAN_PORT) go into a copy of the session topology (one revision above, as a changed topology is told apart) under their port, a port or ADM not in
        /// it yet marked Inserted and checked; the copy becomes the session topology when all
        /// requests are done or the scan was cancelled (Deactivate). Progress counts the requests.
        /// A failed request ends the scan with its error as the wizard's result.
        /// </summary>
        private void Sequence_ScanPorts_Impl(SequenceContext context, TEPort[] ports, uint scanLowerLimit, int scanUpperLimit, CommandDataObject command)
        {
            int portIndex = 0;
            int startAddress = (int)scanLowerLimit;
            TEAlvatec topology = null;

            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            if (context.ExecutionPosition == 0)
            {
                _cancelScan = false;
                topology = (TEAlvatec)_topologyContainer.Value.Copy();
                topology.IncreaseRevision();
                int requestsPerPort = scanUpperLimit < (int)scanLowerLimit ? 0 : (scanUpperLimit - (int)scanLowerLimit) / NumAdmsPerScanRequest + 1;
                Progress.Min = 0;
                Progress.Max = (uint)(requestsPerPort * ports.Length);
                Progress.Value = 0;
            }
            else
            {
                topology = (TEAlvatec)context.PopObject();
                startAddress = (int)context.PopObject();
                portIndex = (int)context.PopObject();
            }

            for (bool answered = context.ExecutionPosition == 1; ; answered = true)
            {
                if (answered)
                {
                    _onlineCommands.ScanPortCommand.RemoveUsingSubscriber(this);
                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        string[] results = _onlineCommands.ScanPortCommand.Value.Arguments;
                        AlvatecScanPortException exception = results != null && results.Length > 0
                            ? SerializationHelper.Deserialize(results[0]) as AlvatecScanPortException : null;
                        _sessionContainer.WizardResultDescription.Value = PrepareScanProgressErrorWizardDescription(exception);
                        _sessionContainer.WizardResultImage.Value = new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow");
                        command.ExecutionFinishedWithError();
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }
                    AddScannedAdms(topology, ports[portIndex], _onlineCommands.Parameters.SCAN_PORT.Value);
                    Progress.Value = Progress.Value + 1;
                    startAddress += NumAdmsPerScanRequest;
                }

                if (startAddress > scanUpperLimit)
                {
                    portIndex++;
                    startAddress = (int)scanLowerLimit;
                }
                if (portIndex >= ports.Length || _cancelScan || startAddress > scanUpperLimit)
                {
                    _topologyContainer.Value = topology;
                    _topologyContainer.IsSessionModified = true;
                    command.ExecutionFinishedWithSuccess();
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }

                _onlineCommands.ScanPortSettings.Port.Value = ports[portIndex].Address.CombinedAddress;
                _onlineCommands.ScanPortSettings.StartAddress.Value = (byte)startAddress;
                _onlineCommands.ScanPortSettings.EndAddress.Value = (byte)System.Math.Min(startAddress + NumAdmsPerScanRequest - 1, scanUpperLimit);
                _commandIdentifier = context.RequestIdentifier;
                _onlineCommands.ScanPortCommand.AddUsingSubscriber(this);
                _onlineCommands.ScanPortCommand.StartCommand();
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(portIndex);
                    context.PushObject(startAddress);
                    context.PushObject(topology);
                    return;
                }
                context.BreakAfterYield = true;
            }
        }

        /// <summary>
        /// The ADMs of the scanned port's answer that its port in the topology does not hold yet
        /// (by address), new and checked; the port itself is added (new, checked) if the topology
        /// has none at its address.
        /// </summary>
        private static void AddScannedAdms(TEAlvatec topology, TEPort scannedPort, ALVATECConfig answer)
        {
            TEPort port = topology.FindPortByAddress(scannedPort.Address);
            if (port == null)
            {
                port = new TEPort(scannedPort.Address, scannedPort.Tag);
                port.ModificationState = TopologyElement.ModificationFlags.New;
                port.ModificationCheckBoxState = TopologyElement.CheckBoxState.Checked;
                topology.AddPort(port);
            }
            if (answer == null || answer.Config == null)
                return;
            foreach (ConfigPort configPort in answer.Config)
            {
                if (configPort.Dmas == null)
                    continue;
                foreach (DmaHandle dma in configPort.Dmas)
                {
                    if (dma.DmaAddress == 0 || !port.IsUniqueAdmAddress(dma.DmaAddress))
                        continue;
                    TESegment[] segments = new TESegment[] { new TESegment(1), new TESegment(2), new TESegment(3), new TESegment(4) };
                    TEAdm adm = new TEAdm(dma.DmaAddress, dma.Tag == null ? string.Empty : dma.Tag.TrimEnd(), segments);
                    adm.ModificationState = TopologyElement.ModificationFlags.New;
                    adm.ModificationCheckBoxState = TopologyElement.CheckBoxState.Checked;
                    port.AddAdm(adm);
                }
            }
        }
    }
}
