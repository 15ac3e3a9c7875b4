/*
 * Defines the Alvatec port's device-application modules and the data trees they work on.
 * OfflineGuiPort serves data access over an AlvatecPortOfflineSession, while UploadPort owns an
 * AlvatecPortOnlineSession whose resource and transducer blocks are filled during upload. Every
 * sequence uses one three-part pattern: the public override wraps a private proxy in a
 * SequenceFunction and hands it to CoRoutine.ExecuteSequence, the proxy calls the implementation,
 * and the implementation moves through ExecutionPosition steps. Before upload, UploadPort points
 * the StaticMainPort at its offline dataset and copies block index offsets from the online device
 * model; after upload it runs the main port's success sequence as a child and waits for it.
 */
using System;
using System.Diagnostics;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using BrinoLin.Infrastructure.AsynchronousExecution;
using Briririx.DataTypes.AlvatecPort;

using Briririx.ZenraFen.DeviceModel.Structure.Container;

namespace Briririx.AlvatecPort.DeviceModel
{

  #region OfflineGuiPort

      /// <summary>
      /// The attributes declare the data-access and subscription server/client pairs this module
      /// offers, and a required data-synchronization service registered under the key "DataSync".
      /// </summary>
      [BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.ProvidedService(typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionServer), typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionClient))]
      [BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.ProvidedService(typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer), typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient))]
      [BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]


      public class OfflineGuiPort : DataAccessServerOfflinePortBase
      {
          /// <summary>
          /// Passes a new AlvatecPortOfflineSession to the base constructor, so each OfflineGuiPort
          /// gets its own offline session tree.
          /// </summary>
          public OfflineGuiPort() : base(true, new AlvatecPortOfflineSession())
          {
          }

          /// <summary>
          /// Left empty, so construction through the base class is the only setup this port
          /// performs.
          /// </summary>
          protected override void Initialize()
          {
          }

    #region InitializeRequiredServices

          /// <summary>
          /// The requiredServices argument is not read; answering at once with
          /// InitializeServicesResponse completes service initialization without binding to the
          /// "DataSync" server here.
          /// </summary>
          protected override void InitializeServicesRequest(BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices requiredServices)
          {
              InitializeServicesResponse();
          }
    #endregion

     #region Sequence_ActivateOfflinePort




          /// <summary>
          /// The attribute marks this proxy as the sequence's entry point; CoRoutine calls it
          /// through the SequenceFunction set in Sequence_ActivateOfflinePort. The sequence takes
          /// no parameters, so the array it reads is never used.
          /// </summary>
          [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
          private void Sequence_ActivateOfflinePort_Proxy_72CF12A6(SequenceContext context)
          {
              object[] parameters = context.SequenceParameters;
              #pragma warning disable 219 // Ignore unused variables
   
              #pragma warning restore 219

              // Call implementation of sequence
              Sequence_ActivateOfflinePort_Impl_72CF12A6(context); 
          }

          /// <summary>
          /// Starting an activation takes three steps: create a context when none is given, reject
          /// one whose earlier run already disposed it, then bind the proxy as the function
          /// ExecuteSequence will call.
          /// </summary>
          protected override void Sequence_ActivateOfflinePort(SequenceContext context)
          {
              BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ActivateOfflinePort_Proxy_72CF12A6);

              // Passing null is how a caller starts a fresh run; a reused context must not be
              // disposed, or the next check throws.
              if (context == null) context = new SequenceContext();
              if (context.IsDisposed())
                 throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."); 
              // The function must be set before ExecuteSequence runs, because that call executes
              // whatever SequenceFunction the context carries.
              context.ContextInformation.SequenceFunction = function;

              object[] parameters = new object[]
              {
              };
   
              // An empty parameter array is passed because the proxy expects no arguments.
              BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
          }



          /// <summary>
          /// A single-step sequence: a negative position means it was never started, position 0
          /// runs, and any higher position means it already ran. For example, re-entering at
          /// position 1 throws ExecutionFinishedException instead of finishing twice.
          /// </summary>
          private void Sequence_ActivateOfflinePort_Impl_72CF12A6(SequenceContext context)
          {
              if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
              context.ExecutionState = SequenceContext.SequenceExecutionState.rSequenceExecutionStarted;

              // Position 0 has no device work, so activation only moves the state from Started to
              // Finished.
              if (context.ExecutionPosition == 0)
              {
              }

              // Only position 0 may pass this guard, so the finished state below is reached once
              // per run.
              if (context.ExecutionPosition > 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

              // ProcessAtomaticBreak decides per context whether execution pauses in an attached
              // debugger before the final state change.
              if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break(); // automatic breakpoint

              context.ExecutionState = SequenceContext.SequenceExecutionState.rSequenceExecutionFinished;
          }

    #endregion

     #region Sequence_DeactivateOfflinePort




          /// <summary>
          /// Same proxy pattern as activation; the parameter array is read but unused because
          /// deactivation takes no arguments.
          /// </summary>
          [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
          private void Sequence_DeactivateOfflinePort_Proxy_235D8EC1(SequenceContext context)
          {
              object[] parameters = context.SequenceParameters;
              #pragma warning disable 219 // Ignore unused variables
   
              #pragma warning restore 219

              // Call implementation of sequence
              Sequence_DeactivateOfflinePort_Impl_235D8EC1(context); 
          }

          /// <summary>
          /// Mirrors Sequence_ActivateOfflinePort: null creates a new context, a disposed one
          /// throws ObjectDisposedException, and the deactivation proxy is bound before execution.
          /// </summary>
          protected override void Sequence_DeactivateOfflinePort(SequenceContext context)
          {
              BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DeactivateOfflinePort_Proxy_235D8EC1);

              if (context == null) context = new SequenceContext();
              if (context.IsDisposed())
                 throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."); 
              context.ContextInformation.SequenceFunction = function;

              object[] parameters = new object[]
              {
              };
   
              BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
          }



          /// <summary>
          /// Same single-step layout as activation: position 0 does no work, a negative position
          /// throws not-started and any position above 0 throws finished.
          /// </summary>
          private void Sequence_DeactivateOfflinePort_Impl_235D8EC1(SequenceContext context)
          {
              if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
              context.ExecutionState = SequenceContext.SequenceExecutionState.rSequenceExecutionStarted;

              if (context.ExecutionPosition == 0)
              {
              }

              if (context.ExecutionPosition > 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

              if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break(); // automatic breakpoint

              context.ExecutionState = SequenceContext.SequenceExecutionState.rSequenceExecutionFinished;
          }

    #endregion

   }


      /// <summary>
      /// Root of the offline session tree; OfflineGuiPort creates one per instance. The
      /// TreenodeCommContext attribute gives the tree the pair "Area" = "System".
      /// </summary>
      [SessionOnlyContainer()]
      [TreenodeCommContext("Area", "System")]
      public class AlvatecPortOfflineSession : OfflineSessionBase
      {
          public AlvatecPortOfflineSession()
              : base()
          { 
          }

   			/// <summary>
   			/// Connection data for the port; its ComPort value is also published as the top-level
   			/// context "AlvatecPort.ComPort".
   			/// </summary>
   			public AddressInformationContainerOffline AddressInformation;

            public Briririx.ZenraFen.DeviceModel.Structure.Container.ResourceBlockOfflineSessionContainer ResourceBlock;
            public Briririx.ZenraFen.DeviceModel.Structure.Container.TBIOOfflineSessionContainer TransducerBlockIO;

      }

      /// <summary>
      /// Port address data shared by the offline session, the offline device model and, through
      /// inheritance, the online session.
      /// </summary>
      public class AddressInformationContainerOffline : DataObjectContainerBase
      {
            /// <summary>
            /// Starts as the constant string shown, is writable through data access, persists with
            /// the dataset and has no value constraints.
            /// </summary>
            [ToplevelContextInformation("AlvatecPort.ComPort")]
			[ConstantStringDefault(@"fdsh://")]
			[NoConstraints()]
			[DAWritable()]
			[Persistent()]
			public StringDataObject ComPort;
			/// <summary>
			/// Has no declared default, unlike ComPort; it is writable and persistent in the same
			/// way.
			/// </summary>
			[NoConstraints()]
			[DAWritable()]
			[Persistent()]
			public StringDataObject TAG;
      }


      /// <summary>
      /// Online form of the address data: it keeps ComPort and TAG and adds PortType, so online and
      /// offline trees share the two base fields.
      /// </summary>
      public class AddressInformationContainerOnline : AddressInformationContainerOffline
      {
			/// <summary>
			/// Defaults to AlvatecPortTypeEnum.Primary; no DAWritable or Persistent attribute is
			/// given, unlike the inherited string fields.
			/// </summary>
			[ConstantEnumerationDefault((int)AlvatecPortTypeEnum.Primary)]
			[NoConstraints()]
			public GenericNonExtendableEnumerationDataObject<AlvatecPortTypeEnum> PortType;
 
		  
      }

      #endregion

      #region UploadPort
      /// <summary>
      /// Offers function execution and, like OfflineGuiPort, declares a required "DataSync"
      /// synchronization server; its pre- and post-upload hooks are its only sequence logic.
      /// </summary>
      [BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.ProvidedService(typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer), typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionClient))]
      [BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]

      public class UploadPort : UploadPortBase
      {
          /// <summary>
          /// Each UploadPort owns a new AlvatecPortOnlineSession, and the typed
          /// SessionDataObjectContainer property casts it back.
          /// </summary>
          public UploadPort()
              : base( new AlvatecPortOnlineSession() )
          {
          }

          protected override void Initialize()
          {
          }

    #region InitializeRequiredServices

          protected override void InitializeServicesRequest(BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices requiredServices)
          {
              InitializeServicesResponse();
          }
    #endregion

    #region Frequently used local variables

          /// <summary>
          /// These properties narrow the base objects with "as", so each returns null when the base
          /// object is of a different type; the upload hooks rely on them holding the Alvatec
          /// types.
          /// </summary>
          protected AlvatecPortOfflineDeviceModel Dataset { get { return base.Dataset as AlvatecPortOfflineDeviceModel; } }
          protected AlvatecPortOnlineSession SessionDataObjectContainer { get { return base.SessionDataObjectContainer as AlvatecPortOnlineSession; } }
          protected AlvatecPortOfflineDeviceModel OfflineSessionDataObjectContainer { get { return base.OfflineSessionDataObjectContainer as AlvatecPortOfflineDeviceModel; } }
    #endregion



	#region Sequence_PreUploadHook




          [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
          private void Sequence_PreUploadHook_Proxy_B000A98B(SequenceContext context)
          {
              object[] parameters = context.SequenceParameters;
              #pragma warning disable 219 // Ignore unused variables
   
              #pragma warning restore 219

              // Call implementation of sequence
              Sequence_PreUploadHook_Impl_B000A98B(context); 
          }

          protected override void Sequence_PreUploadHook(SequenceContext context)
          {
              BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_PreUploadHook_Proxy_B000A98B);

              if (context == null) context = new SequenceContext();
              if (context.IsDisposed())
                 throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."); 
              context.ContextInformation.SequenceFunction = function;

              object[] parameters = new object[]
              {
              };
   
              BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
          }



          /// <summary>
          /// After the guards and breakpoint, the hook hands the offline dataset to the
          /// StaticMainPort and copies the online blocks' FFBlockIndexOffset into the session
          /// blocks. MainPort must be a StaticMainPort whose OnlineDeviceModel already has that
          /// context entry, since the "as" casts and the indexer are used directly.
          /// </summary>
          private void Sequence_PreUploadHook_Impl_B000A98B(SequenceContext context)
          {
              if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
              context.ExecutionState = SequenceContext.SequenceExecutionState.rSequenceExecutionStarted;

              if (context.ExecutionPosition == 0)
              {
              }

              if (context.ExecutionPosition > 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

              if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break(); // automatic breakpoint

              (MainPort as StaticMainPort).SetOfflineSessionContext(OfflineSessionDataObjectContainer);
              // the online session's blocks are read from the device at the online blocks' indexes
              SessionDataObjectContainer.ResourceBlock.SetContext("FFBlockIndexOffset", (MainPort as StaticMainPort).OnlineDeviceModel.ResourceBlock.Context["FFBlockIndexOffset"]);
              // The transducer block needs its offset copied as well, because each block container
              // carries its own FFBlockIndexOffset context.
              SessionDataObjectContainer.TransducerBlockIO.SetContext("FFBlockIndexOffset", (MainPort as StaticMainPort).OnlineDeviceModel.TransducerBlockIO.Context["FFBlockIndexOffset"]);
              context.ExecutionState = SequenceContext.SequenceExecutionState.rSequenceExecutionFinished;
          }

	#endregion

	#region Sequence_PostUploadHook




          [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
          private void Sequence_PostUploadHook_Proxy_1D463377(SequenceContext context)
          {
              object[] parameters = context.SequenceParameters;
              #pragma warning disable 219 // Ignore unused variables
   
              #pragma warning restore 219

              // Call implementation of sequence
              Sequence_PostUploadHook_Impl_1D463377(context); 
          }

          protected override void Sequence_PostUploadHook(SequenceContext context)
          {
              BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_PostUploadHook_Proxy_1D463377);

              if (context == null) context = new SequenceContext();
              if (context.IsDisposed())
                 throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."); 
              context.ContextInformation.SequenceFunction = function;

              object[] parameters = new object[]
              {
              };
   
              BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
          }



          /// <summary>
          /// A two-step coroutine: the first pass starts the main port's success sequence as a
          /// child and suspends, and the second pass, at position 1, only finishes. Running it past
          /// position 1 throws ExecutionFinishedException.
          /// </summary>
          private void Sequence_PostUploadHook_Impl_1D463377(SequenceContext context)
          {
              if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
              context.ExecutionState = SequenceContext.SequenceExecutionState.rSequenceExecutionStarted;

              if (context.ExecutionPosition == 0)
              {
              }

              // Position 1 is the resume point after the child reply, so this block, including
              // starting the child, runs only on the first pass.
              if (context.ExecutionPosition != 1)
              {
                  // A position of 2 or more means the sequence already completed; throwing here
                  // keeps the success sequence from starting a second time.
                  if (context.ExecutionPosition > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

                  if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break(); // automatic breakpoint

                  (MainPort as StaticMainPort).Sequence_UpDownloadSuccessful(context.NewChild(), SessionDataObjectContainer);
                  // The child, created by context.NewChild(), receives the online session so it
                  // runs against the uploaded data; yielding lets the coroutine scheduler run it.
                  context.Yield(); 
                  // When WaitForResponse(1) returns true, this pass ends and a later call resumes
                  // at position 1, skipping the block above.
                  if (context.WaitForResponse(1)) return;
                  // Reached when the wait does not suspend, so execution continues to the finish
                  // in this same pass; BreakAfterYield is set on the context first.
                  context.BreakAfterYield = true; 
              }

              // Both paths meet here, so the automatic breakpoint check runs once before the
              // sequence finishes, whichever pass reaches it.
              if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break(); // automatic breakpoint

              // Marks the whole hook finished only after the child's reply, not when the child is
              // started.
              context.ExecutionState = SequenceContext.SequenceExecutionState.rSequenceExecutionFinished;
          }

	#endregion

   }



      /// <summary>
      /// Root of the online session tree that UploadPort builds; its ResourceBlock and
      /// TransducerBlockIO receive block index offsets in the pre-upload hook.
      /// </summary>
      [SessionOnlyContainer()]
      public class AlvatecPortOnlineSession : PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.FFOnlineSessionBase
      {
          public AlvatecPortOnlineSession()
              : base()
          {
          }

   		  /// <summary>
   		  /// Uses the online address form, so the online session has PortType in addition to
   		  /// ComPort and TAG.
   		  /// </summary>
   		  public AddressInformationContainerOnline AddressInformation;

            /// <summary>
            /// Start not writable. The dependency enables SwitchToAlvatecMode only while the device is
            /// not write-locked, so the mode cannot be switched under a lock.
            /// </summary>
            [DAWritable(Initial = false)]
            [Dependency(typeof(Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies.DAWritableIfNotWriteLockedDependency), "ResourceBlock.WRITE_LOCK_DM"), NoConstraints()]
            public PrireLin.Frameworks.DataObjects.DeviceModelCommandDataObject SwitchToAlvatecMode;

            /// <summary>
            /// The opposite rule to SwitchToAlvatecMode: RemoveWriteLock is writable only while
            /// WRITE_LOCK_DM shows the device as locked. At any moment just one of the two commands
            /// is enabled.
            /// </summary>
            [DAWritable(Initial = false)]
            [Dependency(typeof(Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies.DAWritableIfWriteLockedDependency), "ResourceBlock.WRITE_LOCK_DM"), NoConstraints()]
            public PrireLin.Frameworks.DataObjects.DeviceModelCommandDataObject RemoveWriteLock;

            /// <summary>
            /// Both block containers get FFBlockIndexOffset from the main port's online device
            /// model before upload; without it the block index offset comes only from this
            /// container's own context.
            /// </summary>
            public Briririx.ZenraFen.DeviceModel.Structure.Container.ResourceBlockOnlineSessionContainer ResourceBlock;
            public Briririx.ZenraFen.DeviceModel.Structure.Container.TBIOOnlineSessionContainer TransducerBlockIO;

      }

      /// <summary>
      /// Offline dataset returned by UploadPort.Dataset and OfflineSessionDataObjectContainer; it
      /// is marked as device-model only and carries the "Area" = "System" context.
      /// </summary>
      [DeviceModelOnlyContainer()]
      [TreenodeCommContext("Area", "System")]
      public class AlvatecPortOfflineDeviceModel : FFOfflineDeviceModelBase
      {
      public AddressInformationContainerOffline AddressInformation;

        public Briririx.ZenraFen.DeviceModel.Structure.Container.ResourceBlockOfflineContainer ResourceBlock;
        public Briririx.ZenraFen.DeviceModel.Structure.Container.TBIOOfflineContainer TransducerBlockIO;

          /// <summary>
          /// Runs the base decoration first and then forces ADM_MODE, so the base step cannot
          /// overwrite the forced value.
          /// </summary>
          public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
          {
              base.Decorate(name, forceInternal, initializationFinished, isSession);

              // Every decorated offline model gets AdmModeEnum.OffSpec, whatever value the base
              // step left in ADM_MODE.
              ResourceBlock.DgwResourceBlockParameters.ADM_MODE.Value = Briririx.DataTypes.ZenraFen.AdmModeEnum.OffSpec;
              // Clearing the flag keeps the forced value from counting as a session change; the
              // guard writes the flag only when the assignment actually set it.
              if (ResourceBlock.DgwResourceBlockParameters.ADM_MODE.IsSessionModified) ResourceBlock.DgwResourceBlockParameters.ADM_MODE.IsSessionModified = false;
          }
      }

      #endregion



}
