/*
 * Exposes a device module's configuration commands and status values as attributed data objects,
 * and sends two device commands through one shared write sequence. Decorate attaches handlers to
 * AcknowledgeAllSystemAlarms and DisableAllWarnings. Initialize must supply a sequence domain and
 * an explicit communication server, which those handlers use to start Sequence_WriteCommand with a
 * code value. Sequence_WriteCommand registers the proxy as the follow-up function and passes its
 * arguments to the coroutine runtime. The Impl method writes the code into C_COMMAND_INTERNAL and
 * suspends while the write is outstanding; on resumption it checks the response and reports
 * success to the originating command. DisableAllWarnings_ExecuteDirect runs the same sequence
 * without a command object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using System.Xml.Serialization;
using System.Collections;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution;
using static BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.Adm.DeviceModel.DmaStructure.DmaSystem;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
  public class ConfigurationOnlineContainer : DataObjectContainerBase
  {
    // Constants
    protected const UInt16 NO_ACTION = 0;
    /// <summary>
    /// Code values that Sequence_WriteCommand stores in C_COMMAND_INTERNAL before writing it to the
    /// device: acknowledging alarms sends 1 and disabling warnings sends 2.
    /// </summary>
    protected const UInt16 ACKNOWLEDGE_ALL_SYSTEM_ALARMS = 1;
    protected const UInt16 DISABLE_ALL_WARNINGS = 2;

      #region DmaSystem Data Objects
      #region DataObjectContainerBase
      
      [ConstantLabel("Briririx.Adm.DeviceModel", "C_SAVE_DATA_CMD.Label",
	 	"93945b6f-34b9-4182-92dc-b34971362014",
	 	"Store module data",
	 	"Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_SAVE_DATA_CMD.Help",
	 	"6ea994fa-4f47-446b-8852-0cdd9e6ae81b",
	 	"Requests the module to store its data to non-volatile memory",
	 	"Device Model Parameter")]
        [DAWritable]
        [ConstantDeviceFilter(typeof(U16ToBoolean))]
        [NoConstraints()]
        [DeviceParameterWritable]
        public BooleanDeviceCommandDataObject C_SAVE_DATA_CMD;

      [ConstantLabel("Briririx.Adm.DeviceModel", "C_RESET_CMD.Label",
   	 	"316d21fe-83b7-499c-8193-243a9ca16469",
   	 	"Reset Device",
   	 	"Device Model Parameter")]
      [ConstantHelp("Briririx.Adm.DeviceModel", "C_RESET_CMD.Help",
   	 	"2f5a81ab-5042-4f65-8ecc-225c59737667",
   	 	"Resets device",
   	 	"Device Model Parameter")]
      [DynamicEnumerationEnum(typeof(ResetEnumList.ResetEnum))]
      [NoConstraints]
      [ConstantDeviceFilter(typeof(U16ToI32))]
      [ConstantEnumerationDefault(0)]
      [DeviceParameterWritable]
      [DAWritable]
      public EnumerationDataObject C_RESET_CMD;

      /// <summary>
      /// Runs the base decoration first, then changes session handling for the LED command and
      /// attaches the two command handlers. The subscriptions dereference these data object fields,
      /// so the fields must be non-null by this point.
      /// </summary>
      public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
      {
        base.Decorate(name, forceInternal, initializationFinished, isSession);
        
        // Exempts the LED command from session management, in line with its DAWritable attribute,
        // which does not freeze the session before a write.
        C_FLASH_LED_CMD.BypassSessionManagement = true;
 
        // Executing either command now starts Sequence_WriteCommand with that command's code. The
        // handlers read _sequenceDomain and _commServer, which Initialize supplies.
        AcknowledgeAllSystemAlarms.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(AcknowledgeAllSystemAlarms_ExecuteCommandEvent);
        DisableAllWarnings.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DisableAllWarnings_ExecuteCommandEvent);
      }

      [ConstantLabel("Briririx.Adm.DeviceModel", "C_FLASH_LED_CMD.Label", 
	 	"8d0bd727-76b6-43a6-9973-11d4fb38795e",
	 	"Flash LEDs",
	 	"Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_FLASH_LED_CMD.Help",
	 	"9b78f57e-53a5-42f0-a97f-9bbe8e8365cf",
	 	"Help",
	 	"Device Model Parameter")]
        [DAWritable(FreezeSessionBeforeWrite=false)]
        [ConstantDeviceFilter(typeof(U16ToBoolean))]
        [NoConstraints()]
        [RequiredCapabilities(0x00000001)]
        [DeviceParameterWritable]
        public BooleanDataObject C_FLASH_LED_CMD;

      [ConstantLabel("Briririx.Adm.DeviceModel", "D_DATA_STORAGE_STATE.Label",
  	  "fd3ae97a-fec6-4bb5-96fd-fb5314af3375",
	  "Signifies if all data has been written to device (false) or not (true)",
	  "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_DATA_STORAGE_STATE.Help",
	 	"a25db078-eb46-43ae-91d9-cc0518778db1",
	 	"Signifies if all data has been written to device (false) or not (true)",
	 	"Device Model Parameter")]
        [ConstantDeviceFilter(typeof(U16ToBoolean))]
        [NoConstraints()]
        [DeviceParameter]
        public BooleanDataObject D_DATA_STORAGE_STATE;

      #endregion


      #region from DCP specific container

      [ConstantLabel("Briririx.Adm.DeviceModel", "D_ST_REV.Label",
   	 	"1d329856-46cc-41ab-ad1b-4b52489a6a8d",
   	 	"Static Revision",
   	 	"Device Model Parameter")]
      [ConstantHelp("Briririx.Adm.DeviceModel", "D_ST_REV.Help",
   	 	"95ed031d-019e-47be-8bff-a1509cd61778",
   	 	"Incremented always when data is stored in non-volatile memory",
   	 	"Device Model Parameter")]
      [NoConstraints()]
      [DeviceParameter]
      public U16DataObject D_ST_REV;

      /// <summary>
      /// Written to the device under the parameter name C_COMMAND given in the attribute.
      /// Sequence_WriteCommand sets its Value to the requested code just before each write request.
      /// </summary>
      [DeviceParameterWritable("C_COMMAND")]
      [NoConstraints]
      internal U16DataObject C_COMMAND_INTERNAL;

      [DAWritable]
      [NoConstraints()]
      public CommandDataObject AcknowledgeAllSystemAlarms;

      [NoConstraints()]
      [DAWritable]
      [RequiredCapabilities(0x00000001)]
      public CommandDataObject DisableAllWarnings;

      #endregion

      #endregion

        
      /// <summary>
      /// Both fields are set by Initialize from initData and read by the command handlers to build
      /// each sequence context and send the write.
      /// </summary>
      private string _sequenceDomain = string.Empty;
      private IExplicitDataObjectCommunicationServer _commServer;

      #region Decoration

      /// <summary>
      /// Reads both services before calling base.Initialize. A missing key or a value of the wrong
      /// type becomes null through the as casts, and the RequireMemberNotNull checks then catch
      /// that null.
      /// </summary>
      public override void Initialize(IDictionary initData)
      {
        _sequenceDomain = initData["SequenceDomain"] as string;
        _commServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;

        DbC.RequireMemberNotNull(this, _sequenceDomain);
        DbC.RequireMemberNotNull(this, _commServer);

        base.Initialize(initData);

      }
        
      #endregion


      #region Code that is executed automatically

      private void AcknowledgeAllSystemAlarms_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
      {
        // Every execution creates a fresh sequence context in the configured domain and passes
        // e.Command as the sender, so that command is told of success once the device answers.
        Sequence_WriteCommand(new SequenceContext(this._sequenceDomain), _commServer, e.Command, ACKNOWLEDGE_ALL_SYSTEM_ALARMS);
      }

      private void DisableAllWarnings_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
      {
        // Same path as the acknowledge handler, but sends code 2.
        Sequence_WriteCommand(new SequenceContext(this._sequenceDomain), _commServer, e.Command, DISABLE_ALL_WARNINGS);
      }
        
      /// <summary>
      /// Just a wrapper to make the calls more clear.
      /// </summary>        
      /// <param name="context"></param>
      /// <param name="commServer"></param>
      public void DisableAllWarnings_ExecuteDirect(SequenceContext context, IExplicitDataObjectCommunicationServer commServer)
      {
        // A null sender means no command is notified on completion; the Impl method checks for
        // null before reporting success. The caller's context is used as given, and
        // Sequence_WriteCommand creates a new one if it is null.
        Sequence_WriteCommand(context, commServer, null, DISABLE_ALL_WARNINGS);   
      } 
        
      #endregion


      #region Sequence_WriteCommand


      /// <summary>
      /// Coroutine body with two positions. Position 0 sends the write request and may suspend;
      /// position 1 checks the response and finishes. Each call resumes at
      /// context.ExecutionPosition, so a call at position 1 skips directly to the completion step.
      /// </summary>
      private void Sequence_WriteCommand_Impl_4CE9ADDC(SequenceContext context, IExplicitDataObjectCommunicationServer commServer, CommandDataObject sender, UInt16 value)
      {
        //Explicit methods invoked by this synthesized sequence
        if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
        context.ExecutionState = SequenceContext.SequenceExecutionState.RUNNING;
        // Only positions 0 and 1 exist; any higher position throws.
        if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

        #region invocation: 'this.Sequence_WriteCommand' part #1

        if (context.ExecutionPosition == 0)
        {
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
          // commServer is dereferenced just below, so a null server is rejected here.
          DbC.RequireMemberNotNull(this, commServer);
              
          C_COMMAND_INTERNAL.Value = value;
          // The request runs as a child of this context, and the parent waits for that child's
          // response below.
          commServer.Sequence_WriteDataObjectRequest(context.NewChild(), C_COMMAND_INTERNAL);
              
          context.Yield();
          // While a response is pending, the arguments are saved in the slot order the proxy casts
          // them back (server, sender, value), and the method returns so the runtime can re-enter
          // at the next step.
          if (context.WaitForResponse(1))
          {
            context.SequenceParameters[0] = commServer;
            context.SequenceParameters[1] = sender;
            context.SequenceParameters[2] = value;
            return;
          }
          // No wait was needed, so execution falls through to the completion step in this same
          // call.
          context.BreakAfterYield = true;
        }

        #endregion

        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
        // Confirms the child returned a WriteDataObjectResponse before the command is treated as
        // done.
        DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse));

        // Finish
        if (sender != null) sender.ExecutionFinishedWithSuccess();

        // Marks the sequence finished. A later call on this context would fail the position check
        // above.
        context.ExecutionState = SequenceContext.SequenceExecutionState.FINISHED;
      }

      /// <summary>
      /// This is an auto generated abridged forwarder to Sequence_WriteCommand_Impl.
      /// </summary>
      /// <param name="context"></param>
      [SequenceImplementationFound()]
      void Sequence_WriteCommand_Proxy_4CE9ADDC(SequenceContext context)
      {
        // Slot order must match what Impl stores. The value is unboxed as UInt16, so a boxed value
        // of any other numeric type would throw InvalidCastException.
        object[] parameters = context.SequenceParameters;
        Sequence_WriteCommand_Impl_4CE9ADDC(context, (IExplicitDataObjectCommunicationServer)parameters[0], (CommandDataObject)parameters[1], (UInt16)parameters[2]);
      }
      public void Sequence_WriteCommand(SequenceContext context, IExplicitDataObjectCommunicationServer commServer, CommandDataObject sender, UInt16 value)
      {
        // A null context is replaced by a new one and a disposed one is rejected. The proxy is
        // registered as the function the runtime calls on resumption, and ExecuteSequence then
        // starts it with these arguments.
        SequenceFunction followUpFunction = Sequence_WriteCommand_Proxy_4CE9ADDC;
        if (context == null) context = new SequenceContext();
        if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
        context.ContextInformation.SequenceFunction = followUpFunction;
        BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, commServer, sender, value);
      }

#endregion

   }
}
