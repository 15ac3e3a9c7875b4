using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using System.Collections;
using Briririx.DataTypes;
using Briririx.DataTypes.ZenraFen;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
   [SessionOnlyContainer]
   public abstract class DgwOnlineSessionBase : FFOnlineSessionBase, ISyncSubscriber
   {
      /// <summary>
      /// pendingAdmAddress is -2 when no sequence runs, -1 when a sequence runs with no new
      /// request, and otherwise the address (0-255) still to be tested.
      /// </summary>
      private int pendingAdmAddress = paaIdle;
      private const int paaIdle = -2;
      private const int paaNothingPending = -1;

      [NoConstraints]
      public U8DataObject MODBUS_ADDRESS;
      [NoConstraints]
      [ConstantU8Default(0)]
      [DAWritable]
      public U8DataObject AdmAddress;
      [ConstantEnumerationDefault((int)DirectCommAdmStatusEnum.NOT_TESTED)]
      [NoConstraints]
      public GenericNonExtendableEnumerationDataObject<DirectCommAdmStatusEnum> DirectCommAdmReachable;

      [NoConstraints]
      [DAWritable]
      public CommandDataObject TestDirectCommAdmReachableCommand;

      private bool _subscribeAdmAddress;
      private bool _initialized;
      string _sequenceDomain;

      #region ParameterizedObject Members

      public override void Initialize(IDictionary initData)
      {
         base.Initialize(initData);
         _sequenceDomain = (string)initData[@"SequenceDomain"];
         _initialized = true;

         DbC.RequireMemberNotNull(this, _sequenceDomain);

         // A subscription requested before Initialize is deferred until here, because the sequence
         // domain is only known now.
         if (_subscribeAdmAddress)
         {
            AdmAddress.AddListeningSubscriberFireUpdate(this);
         }
      }

      #endregion

      #region DataObject Members

      public override void Decorate(string name, bool forceInternal, PrireLin.Frameworks.DataObjects.DecorationFinishedHandler initializationFinished, bool isSession)
      {
         base.Decorate(name, forceInternal, initializationFinished, isSession);
         TestDirectCommAdmReachableCommand.ExecuteCommandEvent += new System.EventHandler<CommandExecutionEventArgs>(TestDirectCommAdmReachableCommand_ExecuteCommandEvent);

         // stop the write session for the properties
         MODBUS_ADDRESS.FreezeBeforeWrite = false;
         MODBUS_ADDRESS.BypassSessionManagement = true;
         MODBUS_ADDRESS.NoRevert = true;

         AdmAddress.FreezeBeforeWrite = false;
         AdmAddress.NoApplyOnWrite = true;
      }
      #endregion

      #region ISyncSubscriber Members

      public void SubscribeAdmAddressChanges()
      {
         _subscribeAdmAddress = true;
         if (_initialized)
         {
            DbC.RequireMemberNotNull(this, _sequenceDomain);
            AdmAddress.AddListeningSubscriberFireUpdate(this);
         }
      }

      public void UnsubscribeAdmAddressChanges()
      {
         // Unsubscribing requires a prior subscribe; calling it twice fails the contract.
         DbC.Require(this, _subscribeAdmAddress, "Call SubscribeAdmAddressChanges() before calling UnsubscribeAdmAddressChanges()");
         AdmAddress.RemoveListeningSubscriber(this);
         _subscribeAdmAddress = false;
      }

      public virtual void ChangedIndication(object sender, IPublishingReasons reason, object argument)
      {
         // If value are different, restart test
         if (reason.ValueChanged)
         {
            // A changed address only restarts the test when the command is idle. Otherwise the
            // running sequence loop picks up the new pending value.
            if (TestDirectCommAdmReachableCommand.IsReady)
            {
               TestDirectCommAdmReachableCommand.StartCommand();
            }
            else if (pendingAdmAddress != paaIdle)
            {
               pendingAdmAddress = AdmAddress.Value;
            }
         }
      }
      #endregion


      #region Sequences

#if COROUTINE_COMPILER_INPUT_FORM
      [CoSequence]
      private void Sequence_TriggerReading(SequenceContext context, CommandDataObject sender)
      {
         DbC.RequireSequenceMemberNotNull(context);

         // Restart on changed Value
         while (pendingAdmAddress != paaNothingPending)
         {
            // Set state
            DirectCommAdmReachable.Value = DirectCommAdmStatusEnum.IN_PROGRESS;

            // Address 0 resets the test. No reachability is set, so the state stays IN_PROGRESS
            // unless the child sequence changes it.
            if (pendingAdmAddress == 0)
            {
               // Reset Testing
               pendingAdmAddress = paaNothingPending;
               Sequence_AdmAddressChanged(context.NewChild(), 0);
               YieldEnd(1);
            }
            else
            {
               // Store One byte on modbus
               MODBUS_ADDRESS.Value = (byte)pendingAdmAddress;
               // The value is cleared before yielding, so a new request made during the wait is
               // detected by the loop condition.
               pendingAdmAddress = paaNothingPending;

               Sequence_AdmAddressChanged(context.NewChild(), MODBUS_ADDRESS.Value);
               YieldEnd(2);
               // Set state
               if(context.ExecutionResult.IsSuccessful())
                  DirectCommAdmReachable.Value = DirectCommAdmStatusEnum.REACHABLE;
               else
                  DirectCommAdmReachable.Value = DirectCommAdmStatusEnum.NOT_REACHABLE;
            }
         }
         // Resets to idle, so the next command starts a new sequence instead of only queuing.
         pendingAdmAddress = paaIdle;

         if (sender != null)
            sender.ExecutionFinishedWithSuccess();
      }

      [CoSequence]
      protected virtual void Sequence_AdmAddressChanged(SequenceContext context, byte admAddress)
      {
         
      }
#else
      [CoSequence]
      private void Sequence_TriggerReading(SequenceContext context, CommandDataObject sender)
      {
         CoRoutine.ExecuteSequenceFunction(context, Sequence_TriggerReading_Steps(context, sender));
      }

      /// <summary>
      /// Step form of Sequence_TriggerReading: each wait of the input form (YieldEnd) yields until
      /// the child sequence has answered.
      /// </summary>
      private IEnumerable Sequence_TriggerReading_Steps(SequenceContext context, CommandDataObject sender)
      {
         DbC.RequireSequenceMemberNotNull(context);

         // Restart on changed Value
         while (pendingAdmAddress != paaNothingPending)
         {
            // Set state
            DirectCommAdmReachable.Value = DirectCommAdmStatusEnum.IN_PROGRESS;

            // Address 0 resets the test. No reachability is set, so the state stays IN_PROGRESS
            // unless the child sequence changes it.
            if (pendingAdmAddress == 0)
            {
               // Reset Testing
               pendingAdmAddress = paaNothingPending;
               Sequence_AdmAddressChanged(context.NewChild(), 0);
               yield return context.WaitForResponse();
            }
            else
            {
               // Store One byte on modbus
               MODBUS_ADDRESS.Value = (byte)pendingAdmAddress;
               // The value is cleared before yielding, so a new request made during the wait is
               // detected by the loop condition.
               pendingAdmAddress = paaNothingPending;

               Sequence_AdmAddressChanged(context.NewChild(), MODBUS_ADDRESS.Value);
               yield return context.WaitForResponse();
               // Set state
               if(context.ExecutionResult.IsSuccessful())
                  DirectCommAdmReachable.Value = DirectCommAdmStatusEnum.REACHABLE;
               else
                  DirectCommAdmReachable.Value = DirectCommAdmStatusEnum.NOT_REACHABLE;
            }
         }
         // Resets to idle, so the next command starts a new sequence instead of only queuing.
         pendingAdmAddress = paaIdle;

         if (sender != null)
            sender.ExecutionFinishedWithSuccess();
      }


      /// <summary>
      /// Step form of the empty input-form sequence: it ends at once (sessions that test the ADM
      /// address override it).
      /// </summary>
      [CoSequence]
      protected virtual void Sequence_AdmAddressChanged(SequenceContext context, byte admAddress)
      {
         CoRoutine.ExecuteSequenceFunction(context, delegate { });
      }
#endif

      #endregion

      #region Eventhandlers

      private void TestDirectCommAdmReachableCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
      {
         // Only the first request starts the sequence. Later ones just update the pending address
         // that the running loop reads.
         bool triggerReading = pendingAdmAddress == paaIdle;
         pendingAdmAddress = AdmAddress.Value;
         if (triggerReading) { Sequence_TriggerReading(new SequenceContext(_sequenceDomain), e.Command); }
      }
      #endregion
   }
}
