/*
 * Holds the settings and commands for a port scan: a lower and an upper scan limit, a list of
 * ports the user can tick, and two commands. Decorate attaches the command handlers, so it has to
 * run before either command fires. GetScanPortsCommand runs a resumable sequence that first
 * requests the topology and then the available ports. If either request fails, it stops with a
 * wizard error message. Otherwise it fills ScanPorts with every available port and pre-selects
 * those the configuration already uses. Start passes the ticked ports and both limits to
 * ScanPortsFunction.
 */
using System;
using System.Collections.Generic;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using Briririx.DataTypes.ALVATECTopology;
using PrireLin.Frameworks.DataObjects.Framework;

using AlleLix;


namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
  /// <summary>
  /// Summary description for ScanProgessCommandContainer.
  /// </summary>
  public class ScanProgessCommandContainer : ScanProgessCommandContainerBase
  {


    /// <summary>
    /// The Max forwarded from ScanUpperLimit, together with the MinMaxConstraint, holds this value
    /// between 1 and the upper limit; with both defaults the valid range starts as 1 to 31.
    /// </summary>
    [ConstantLabel("Alvatec.Strings", "TopologyGui.ScanLowerLimit", "1bf9d659-be1e-45e4-bc31-14c47caafc03", "Lower Scan Limit", "Lower Scan Limit")]
    [DAWritable()]
    [AttributeDependency("Max", typeof(VariantValueForwarder), "ScanUpperLimit")]
    [Constraint(typeof(MinMaxConstraint))]
    [ConstantU8MinAttribute(1)]
    [ConstantU8DefaultAttribute(1)]
    public PrireLin.Frameworks.DataObjects.U8DataObject ScanLowerLimit;



    /// <summary>
    /// Mirrors the lower limit: its Min is forwarded from ScanLowerLimit, so it may range from the
    /// lower limit up to 247.
    /// </summary>
    [ConstantLabel("Alvatec.Strings", "TopologyGui.ScanUpperLimit", "16e34a89-1b86-47ce-9e31-c03490704308", "Upper Scan Limit", "Upper Scan Limit")]
    [DAWritable()]
    [AttributeDependency("Min", typeof(VariantValueForwarder), "ScanLowerLimit")]
    [Constraint(typeof(MinMaxConstraint))]
    [ConstantU8Max(247)]
    [ConstantU8DefaultAttribute(31)]
    public PrireLin.Frameworks.DataObjects.U8DataObject ScanUpperLimit;



    /// <summary>
    /// Starts out not writable; only the get-scan-ports sequence fills it and then switches writing
    /// on.
    /// </summary>
    [ConstantLabel("Alvatec.Strings", "TopologyGui.ScanPorts.Label", "d005f962-4f07-442f-bea2-5a81a3fb5d10", "Available Ports", "Label")]
    [ConstantHelp("Alvatec.Strings", "TopologyGui.ScanPorts.Help", "a77f8804-471b-4885-8ee3-b6e2ba3b7fe0", "Help", "Help")]
    [NoConstraints()]
    [DAWritable(Initial = false)]
    public PrireLin.Frameworks.DataObjects.GenericListDataObject<Briririx.DataTypes.SelectableString> ScanPorts;


    
    [ConstantLabel("Alvatec.Strings", "TopologyGui.GetScanPortsCommand.Label", "268e5bca-3679-42a7-974b-1e723c70b3ef", "Scan Ports", "Label")]
    [ConstantHelp("Alvatec.Strings", "TopologyGui.GetScanPortsCommand.Help", "255ae060-4b47-481e-9b13-e93b971ba6f8", "Help", "Help")]
    [NoConstraints()]
    [DAWritable()]
    public PrireLin.Frameworks.DataObjects.CommandDataObject GetScanPortsCommand;



    /// <summary>
    /// Its handler reads ScanPorts, so it yields ports only after a successful port query has
    /// filled that list.
    /// </summary>
    [NoConstraints()]
    [DAWritable()]
    public PrireLin.Frameworks.DataObjects.CommandDataObject Start;

    
    //---------------------------------------------------------------------------------
    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      // The base call comes first so the command fields exist before handlers are attached to
      // their events.
      base.Decorate(name, forceInternal, initializationFinished, isSession);
      GetScanPortsCommand.ExecuteCommandEvent	+= new EventHandler<CommandExecutionEventArgs>(GetScanPortsCommand_ExecuteCommandEvent);
      Start.ExecuteCommandEvent	+= new EventHandler<CommandExecutionEventArgs>(Start_ExecuteCommandEvent);
    }
    
    //--------------------------------------------------------------------
    private void GetScanPortsCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // The sequence uses all three members, so a missing one fails here rather than partway
      // through the steps.
      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _sequenceDomain);
      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _onlineCommands);
      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _timerServer);
      
      // Each run gets a fresh context bound to _sequenceDomain.
      BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomain);
      Sequence_GetScanPorts(context, e.Command);
    }
    
    private void Start_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // Only ticked entries become TEPort values, each with an empty second argument; e.g. COM1
      // unticked and COM3 ticked gives one port, COM3, and no ticks gives an empty array.
      List<TEPort> transferedPorts = new List<TEPort>();

      foreach (Briririx.DataTypes.SelectableString portConfig in ScanPorts.Value)
      {
        if(portConfig.Selected)
          transferedPorts.Add(new TEPort(new PortAddress(portConfig.Name), string.Empty));
      }

      // Both limits are read when Start fires, so the scan uses the values last entered.
      ScanPortsFunction(transferedPorts.ToArray(), ScanLowerLimit.Value, ScanUpperLimit.Value, e.Command);
    }

    //---------------------------------------------------------------------------------
    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
    private void Sequence_GetScanPorts_Proxy_F0851786(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      // The command is the only sequence parameter, stored by Sequence_GetScanPorts and again
      // before each suspension, so index 0 always holds it.
      object[] parameters = context.SequenceParameters;
      Sequence_GetScanPorts_Impl_F0851786(context, (PrireLin.Frameworks.DataObjects.CommandDataObject) parameters[0]);
    }
    
    //---------------------------------------------------------------------------------
    private void Sequence_GetScanPorts(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject command)
    {
      // Wrapping the proxy lets the coroutine runner call the implementation with only the
      // context.
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction f = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_GetScanPorts_Proxy_F0851786);
      //if the context is null, create one
      if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();//If sequence execution was already finished, SequenceContext is disposed and it must be created again.
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = f;
      // The command travels as parameter 0, which the proxy casts back.
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] {command});
    }
    
    //---------------------------------------------------------------------------------
    private void Sequence_GetScanPorts_Impl_F0851786(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject command)
    {   
      // These locals are the state that must survive a suspension: each is pushed before returning
      // and popped on resume.
      Briririx.DataTypes.SelectableString[] portsList = null;
      int index = 0;
      string portName = null;
      bool bFound = false;
      AlleLix.ConfigPort configPortAddress = null;
      string[] availablePorts = null;
      int portIndex = 0;
      AlleLix.ConfigPort[] configPorts = null;
      int configIndex = 0;
      
      // A negative position means the sequence was never started.
      if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
      
      //restore variables after wakeup
      if (context.ExecutionPosition != 0)
      {
        // Pops run in exact reverse of the pushes below, because the context stores objects
        // last-in first-out; a new local must be added to both lists in matching places.
        configIndex = (int) context.PopObject();
        configPorts = (AlleLix.ConfigPort[]) context.PopObject();
        portIndex = (int) context.PopObject();
        availablePorts = (string[]) context.PopObject();
        configPortAddress = (AlleLix.ConfigPort) context.PopObject();
        bFound = (bool) context.PopObject();
        portName = (string) context.PopObject();
        index = (int) context.PopObject();
        portsList = (Briririx.DataTypes.SelectableString[]) context.PopObject();
      }
      
      // Only steps 0 to 4 exist, so resuming past the last one is refused.
      if (context.ExecutionPosition > 4) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
      
      // step begins at the saved position and counts up; each case either finishes the command or
      // falls through to the yield below, which may suspend until step + 1.
      for (int step = context.ExecutionPosition; ; step++)
      {
        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          System.Diagnostics.Debugger.Break();

        bool finished = false;

        switch (step)
        {
          case 0:
            _commandIdentifier = context.RequestIdentifier;
            // The subscription is removed in step 1 whatever the outcome.
            _onlineCommands.GetTopologyCommand.AddUsingSubscriber(this);
            _onlineCommands.GetTopologyCommand.StartCommand();
            break;

          case 1:
            _onlineCommands.GetTopologyCommand.RemoveUsingSubscriber(this);
      
            // On error the sequence ends here and the ports are never requested.
            if (_onlineCommands.GetTopologyCommand.State ==  PrireLin.DataTypes.ECommandState.Error)
            {
              // The message tells apart a missing communication setup from an unreachable ALVATEC so
              // the user knows which to fix.
              if(!this.CheckCommunicationSet())
                _sessionContainer.WizardResultDescription.Value = new LocalizedStringValue("Alvatec.Strings", "TopologyGui.GetScanPortsError.GetTopology.CommunicationNotSet", "62792dec-6770-4d2e-b2aa-d8117e2e3a9a", "Cannot get available Topology from the ALVATEC.\r\nCommunication not set on the ALVATEC DTM.", "Get Scan Ports Error Message when communication not set");
              else
                _sessionContainer.WizardResultDescription.Value = new LocalizedStringValue( "Alvatec.Strings", "TopologyGui.GetScanPortsError.GetTopology.Message", "5e5dca48-2edd-424d-9887-1ac427f22726", "Cannot get available Topology from the ALVATEC.\r\nPlease check if ALVATEC is started and connection parameters are set correctly.", "Get Scan Ports Error Message");
              _sessionContainer.WizardResultImage.Value = new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow");
              // finished stops the loop before any yield, so no state is saved.
              command.ExecutionFinishedWithError();
              finished = true;
            }
            else
            {
              // On success, synchronizes with the timer server for this request before step 2
              // starts the port query.
              _timerServer.SynchronizeRequest(context.RequestIdentifier);
            }
            break;

          case 2:
            // Same subscribe-and-start pattern as step 0, but for the port list.
            _onlineCommands.GetPortsCommand.AddUsingSubscriber(this); 
            _onlineCommands.GetPortsCommand.StartCommand();
            break;

          case 3:
            _onlineCommands.GetPortsCommand.RemoveUsingSubscriber(this);

            // Handled like step 1, but with messages about COM-ports instead of topology.
            if (_onlineCommands.GetPortsCommand.State == PrireLin.DataTypes.ECommandState.Error)
            {
              if(!this.CheckCommunicationSet())
                _sessionContainer.WizardResultDescription.Value = new LocalizedStringValue("Alvatec.Strings", "TopologyGui.GetScanPortsError.GetPorts.CommunicationNotSet", "75b80960-8f37-417e-9fee-e19f11adb6e8", "Cannot get available COM-Ports from the ALVATEC.\r\nCommunication not set on the ALVATEC DTM.", "Get Scan Ports Error Message when communication not set");
              else
              _sessionContainer.WizardResultDescription.Value = new LocalizedStringValue("Alvatec.Strings", "TopologyGui.GetScanPortsError.GetPorts.Message", "e662eced-06db-4f1f-9149-ff79cc0a0f29", "Cannot get available COM-Ports from the ALVATEC.\r\nPlease check if ALVATEC is started and connection parameters are set correctly.", "Get Scan Ports Error Message");
              _sessionContainer.WizardResultImage.Value = new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow");
              command.ExecutionFinishedWithError();
              finished = true;
            }
            else
            {
              _timerServer.SynchronizeRequest(context.RequestIdentifier);
            }
            break;

          case 4:
            // Sized to the number of available ports; index advances with portIndex, so every slot
            // gets filled.
            portsList = new Briririx.DataTypes.SelectableString[ _onlineCommands.Parameters.AVAILABLE_PORTS.Value.Length];

            index = 0;
            availablePorts = _onlineCommands.Parameters.AVAILABLE_PORTS.Value;
            for (portIndex = 0; portIndex < availablePorts.Length; portIndex++)
            {
              portName = availablePorts[portIndex];

              //bFound is used to check if the selected Port is currently configured.
              bFound = false;
              // A port counts as configured when any configuration entry has a non-null Port whose
              // name is equal by ordinal, case-sensitive string comparison.
              configPorts = _onlineCommands.Parameters.CONFIGURATION.Value.Config;
              for (configIndex = 0; configIndex < configPorts.Length; configIndex++)
              {
                configPortAddress = configPorts[configIndex];

                if (configPortAddress.Port != null && configPortAddress.Port.Name == portName)
                {
                  bFound = true;
                  break;
                }
              }
            
              // E.g. available ports COM1 and COM3 with only COM3 configured give (COM1, false)
              // and (COM3, true).
              portsList[index] = new Briririx.DataTypes.SelectableString(portName, bFound);
            
              index++;
            }

            ScanPorts.Value = portsList;
            // Cleared so the freshly loaded list is not taken as a user edit; made writable so the
            // user can now tick ports.
            ScanPorts.IsSessionModified = false;
            ScanPorts.IsDAWritable = true;

            command.ExecutionFinishedWithSuccess();
            finished = true;
            break;
        }

        // Breaking here skips the yield and goes straight to marking the execution finished.
        if (finished)
          break;

        // If WaitForResponse(step + 1) reports a wait, the locals are saved and the method
        // returns, to be resumed later through the proxy.
        context.Yield();
        if (context.WaitForResponse(step + 1))
        {
          context.PushObject(portsList);
          context.PushObject(index);
          context.PushObject(portName);
          context.PushObject(bFound);
          context.PushObject(configPortAddress);
          context.PushObject(availablePorts);
          context.PushObject(portIndex);
          context.PushObject(configPorts);
          context.PushObject(configIndex);
          // Put back so the proxy finds the command at index 0 on resume.
          context.SequenceParameters[0] = command;
          return;
        }
        // No wait was needed, so the loop moves on to the next step in the same call.
        context.BreakAfterYield = true;
      }
      
      // Reached only through a finished step, after success or error.
      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.ExecutionFinished;
    }
  }
}
