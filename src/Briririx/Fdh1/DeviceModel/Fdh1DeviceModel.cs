using System;
using PrireLin.Infrastructure.Helper;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using System.Diagnostics;
namespace Briririx.Fdh1.DeviceModel
{
	namespace FirmwareUpdate
	{
			/// <summary>
			/// Firmware update manager for this device type. It overrides only the packet-writing
			/// sequence and leaves the rest of the update flow to the base manager.
			/// </summary>
			internal class Fdh1FirmwareUpdateManager :Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.FirmwareUpdateManager 
			{
			/// <summary>
			/// Constructor 'Fdh1FirmwareUpdateManager::Fdh1FirmwareUpdateManager'.
			/// </summary>
			public Fdh1FirmwareUpdateManager()
				: base(true, true)
			{
			}

			/// <summary>
			/// An implementation of a sequence function.
			/// This function is allocated by the sequence CoRoutine process function 
			/// by reflection on application start.
			/// 	This sequence function is defined in the class hierarchy by the symbol 'Sequence_Child_WriteFirmwarePackets'.
			/// 	
			/// </summary>
			/// <param name="context">An execution context.</param>
			private void Sequence_Child_WriteFirmwarePackets_Impl_1FBBFE65( SequenceContext context, BrinoLin.Services.Application.Communication.ConnectionHandle handle, Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.AdmFirmwareFile file, byte modbusAddress, string comPort)
			{
                // declare all local variables for this sequence
                PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterDescription[] paramDescriptions = default(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterDescription[]);
                // These locals live across yields. Every one that is read after a resume must be
                // pushed before the sequence suspends and popped again on re-entry.
                int counter = default(int);
                ushort bootType = default(ushort);
                byte resultByte = default(byte);
                PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClientData.ReadDeviceParametersResponse response = default(PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClientData.ReadDeviceParametersResponse);
                byte[] responseData = default(byte[]);
                object[] exceptionObjectArray = default(object[]);

				// test the execution position of the context
				if (context.ExecutionPosition < 0)
					throw new ExecutionNotStartedException();

				// mark the begin of the executable block
				context.ExecutionState = SequenceContext.SequenceExecutionState.Work;

				// continue execution after a yield statement (place marker)
				if ( context.ExecutionPosition != 0 )
				{
					// extract the local variables out of the context component
                    exceptionObjectArray = (object[])context.PopObject();
                    // Pops run in the exact reverse order of the pushes in the suspend branch.
                    // Reordering either list, or adding a local to only one of them, shifts every
                    // value into the wrong variable and breaks the casts.
                    paramDescriptions = (PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterDescription[])context.PopObject();
                    responseData = (byte[])context.PopObject();
                    response = (PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClientData.ReadDeviceParametersResponse)context.PopObject();
                    resultByte = (byte)context.PopObject();
                    bootType = (ushort)context.PopObject();
                    counter = (int)context.PopObject();
                    paramDescriptions = (PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterDescription[])context.PopObject();
				}

				// Position 1 means the sequence is re-entered after a suspended read request. The
				// code below then skips packet setup and jumps straight to handling the response.
				bool resumeAfterYield = context.ExecutionPosition == 1;
				if (!resumeAfterYield)
				{
					// Catch illegal position values
					if (context.ExecutionPosition > 1)
						throw new ExecutionFinishedException();

            		#region BreakpointControl (if enabled)
            		// Automatic breakpoint hook for coroutine diagnostics. It has no effect on the
            		// update logic.
            		if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                		Debugger.Break();
            		#endregion

                    #region 1: Get Firmware file
                    // Splits the firmware file into read-parameter descriptions, one per packet,
                    // with 200 as the size argument. The outer loop walks this array by index, so
                    // an empty array would still have element 0 read once.
                    paramDescriptions = Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.FirmwareUpdateHelper.GetFirmwareUpdatePackets(modbusAddress, comPort, file, 200);
                    // Packet index. It advances only after the device stops asking for the current
                    // packet again.
                    counter = 0;
                    #endregion
				}

                // Document featureType is H1FirmwareDownloadSingle
                #region Embedded Document
                do
                {
                    // On resume these values were just restored from the context. Resetting them
                    // here would lose the state of the packet being retried.
                    if (!resumeAfterYield)
                    {
                        // Zero for both values ends the inner loop after a single send, unless a
                        // successful response sets them otherwise.
                        bootType = 0;
                        resultByte = 0;
                    }
                    // Inner loop: sends the same packet again while the device answers with boot
                    // type 0xFFFF and a non-zero result byte. A failed response leaves both at
                    // zero, so the loop stops.
                    do
                    {
                        // Skipped only on the first pass after a resume, because the request for
                        // this packet was already sent before the suspend.
                        if (!resumeAfterYield)
                        {
                            // Document featureType is Normal
                            #region Embedded Document
                            _server.ReadDeviceParametersRequest(context.RequestIdentifier, handle, context.RequestIdentifier,
                                new PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceParameterDescription[]{paramDescriptions[counter]});

                            // MARK
                            context.Yield();
                            // True means no response is available yet. All state is saved into the
                            // context and the method returns, and the scheduler re-enters it later
                            // at position 1.
                            if (context.WaitForResponse(1))
                            {
                                // push all local variables onto the context and exit
                                context.PushObject(paramDescriptions);
                                // Must stay in step with the pop list at the top of the method, in
                                // reverse order.
                                context.PushObject(counter);
                                context.PushObject(bootType);
                                context.PushObject(resultByte);
                                context.PushObject(response);
                                context.PushObject(responseData);
                                context.PushObject(paramDescriptions);
                                context.PushObject(exceptionObjectArray);
                                // store parameters for next resume entry in context
                                ((object[])context.SequenceParameters)[0] = handle;
                                ((object[])context.SequenceParameters)[1] = file;
                                ((object[])context.SequenceParameters)[2] = modbusAddress;
                                ((object[])context.SequenceParameters)[3] = comPort;
                                // Leaves the executable block unfinished, so the state stays Work
                                // until the resumed call completes.
                                return;
                            }
                            // Set only when the response arrived without suspending.
                            context.BreakAfterYield = true;
                            #endregion
                        }
                        // Cleared so that every later pass through either loop sends a new
                        // request.
                        resumeAfterYield = false;

                        #region BreakpointControl (if enabled)
                        // Diagnostic breakpoint hook placed after the response is available.
                        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            Debugger.Break();
                        #endregion

                        // --- BEGIN Document AssertResponseType --- 
                        DbC.AssertResponseType(this, context, typeof(PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClientData.ReadDeviceParametersResponse), "Sequence_Child_WriteFirmwarePackets: invalid response to ReadDeviceParametersResponse");
						// --- END Document AssertResponseType --- 


                        // Document featureType is Normal
                        #region Embedded Document


                        response = (PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClientData.ReadDeviceParametersResponse)context.ExecutionResult.Result;
                        // Only a successful response updates the boot type and result byte.
                        // Otherwise they keep their values from the start of this packet, which
                        // are normally zero, and that ends the inner loop.
                        if (response.DeviceParameters[0].Result.IsSuccess())
                        {
                            // The debug log shows the packet index and the raw response data for
                            // every packet written.
                            Log.Debug(this, "Wrote Packet " + counter + ": " + response.DeviceParameters[0].Data, null);
                            // The response data must be a byte array of at least three bytes,
                            // because indexes 0 to 2 are read.
                            responseData = ((BrinoLin.BasicDataTypes.ByteArrayValue)response.DeviceParameters[0].Data).Value;
                            // The first two bytes form a big-endian word. Example: data FF FF 05
                            // gives boot type 0xFFFF and result byte 5, so the same packet is sent
                            // again.
                            bootType = PrireLin.Infrastructure.Helper.BitShifter.WordFromBEArray(responseData, 0);
                            resultByte = responseData[2];
                        }

                        // Progress is reported on every pass, including repeats, and uses the
                        // result byte as the value.
                        RaiseProgress(DownloadingFirmwareToDevice, (uint)resultByte, false);
                        #endregion
                    } while (bootType == 0xFFFF && resultByte != 0 && !_cancel && context.ExecutionResult.IsSuccessful());
                    // Moves to the next packet only after the inner loop has ended.
                    ++counter;
                } while (counter < paramDescriptions.Length && !_cancel && context.ExecutionResult.IsSuccessful());


                // The sequence counts as cancelled only if packets were still left. A cancel that
                // arrives after the last packet has been sent still reports the normal execution
                // result.
                if (_cancel && (counter < paramDescriptions.Length))
                    context.SetSequenceResult(new Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.FirmwareUpdateCanceledException());
                else
                    context.SetSequenceResult(context.ExecutionResult.Result);
                #endregion

				// mark the end of the executable block
				context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            }

			/// <summary>
			/// Sequence function offers the functionalty of overriding.
			/// 
			/// The sequence function of this class will overwrite
			/// the sequence function of the base class.
			/// 
			/// The Implementation function can be generic, as
			/// required for the active scheduling.
			/// i.e. the active scheduler must be able
			/// to encapsulate the implementation function into
			/// a kind of IActiveSchedulable object.
			/// 
			/// Therefore the Datatype of the Implementation function
			/// must be fixed.
			/// 
			/// see: Schedulable
			/// </summary>
			[SequenceImplementationFound]
			private void Sequence_Child_WriteFirmwarePackets_Proxy_1FBBFE65(SequenceContext context)
			{
                // Slots 0 to 3 hold handle, file, Modbus address and COM port, in the order set by
                // the call function and the suspend branch.
                object[] parameters = context.SequenceParameters;
				// Casts fail if the slot order or types in the parameter array change.
				Sequence_Child_WriteFirmwarePackets_Impl_1FBBFE65(context, (BrinoLin.Services.Application.Communication.ConnectionHandle)parameters[0], (Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.AdmFirmwareFile)parameters[1], (byte)parameters[2], (string)parameters[3]);
			}

			/// <summary>
			/// Call function 'Sequence_Child_WriteFirmwarePackets'.
			/// 
			/// Application provided method to override by a sequence function implementation.
			/// 
			/// This function is marked 'virtual' due to reflection symbol search
			/// on application startup.
			/// 
			/// </summary>
			/// <param name="context">Sequence execution context information.</param>
			protected override void Sequence_Child_WriteFirmwarePackets(SequenceContext context, BrinoLin.Services.Application.Communication.ConnectionHandle handle, Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.AdmFirmwareFile file, byte modbusAddress, string comPort)
			{
				// The scheduler runs the proxy, not the implementation, because the scheduler
				// requires a fixed signature.
				SequenceFunction sequenceFunction = new SequenceFunction(Sequence_Child_WriteFirmwarePackets_Proxy_1FBBFE65);

				// A null context starts a new top-level run. A disposed context cannot be reused
				// and throws instead.
				if (context == null)
					context = new SequenceContext();
				if (context.IsDisposed())
				{
					throw new ObjectDisposedException(
						"SequenceContext",
						"Sequence execution is already finished and SequenceContext object is disposed." +
						" Re-create the SequenceContext object or set it to null to start sequence again.");
				}
				// The function must be attached before execution so that resumes can re-enter the
				// same proxy.
				context.ContextInformation.SequenceFunction = sequenceFunction;
				// This order defines the slot layout that the proxy and the suspend branch rely
				// on.
				object[] parameter = new object[]{handle, file, modbusAddress, comPort};

                // Runs the sequence or schedules it. Any yield inside resumes through the context.
                CoRoutine.ExecuteSequence(
					context,
					parameter);
			}

		}
		// end namespace 'FirmwareUpdate'
	}
	namespace Online
	{
			/// <summary>
			/// Online container for segment settings. It adds a command that turns off the
			/// commissioning check.
			/// </summary>
			[PrireLin.Frameworks.DataObjects.DeviceModelOnlyContainerAttribute()]
			public  class Fdh1SegmentGeneralOnlineContainer :Fdh1SegmentGeneralOnlineContainerBase 
			{
			/// <summary>
			/// Writable command object with no constraints. Its handler is attached in Decorate.
			/// </summary>
			[PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
			[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
			public PrireLin.Frameworks.DataObjects.CommandDataObject DisableCommissionedCheck;

				/// <summary>
				/// Handles ExecuteCommand event 'Fdh1SegmentGeneralOnlineContainer_DisableCommissionedCheck_PutMethod'.
				/// </summary>
				/// <param name="sender">The sender of the event.</param>
				/// <param name="e">The event arguments.</param>
				private void DisableCommissionedCheck_ExecuteCommandEvent( object sender, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e)
				{
                    // Only clears the local flag and reports success right away. No device request
                    // is made here.
                    CommissionedCheckEnabled.Value = false;
                    // Marks the command as finished so that callers waiting on it are released.
                    DisableCommissionedCheck.ExecutionFinishedWithSuccess();
                }

			/// <summary>
			/// This method will decorate the attributes of the
			/// container object tree after construction.
			/// </summary>
            public override void Decorate(string name, bool forceInternal, PrireLin.Frameworks.DataObjects.DecorationFinishedHandler initializationFinished, bool isSession)
            {
                // Call Basetype decorate method first
                base.Decorate(name, forceInternal, initializationFinished, isSession);


                // The handler is attached after the base Decorate call. Each Decorate call adds
                // one more subscription.
                this.DisableCommissionedCheck.ExecuteCommandEvent += new EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>(this.DisableCommissionedCheck_ExecuteCommandEvent);
            }
		} // end class Fdh1SegmentGeneralOnlineContainer
		// end namespace 'Online'
	}
	namespace Structure
	{
			/// <summary>
			/// Device parameters that report snapshot state and progress.
			/// </summary>
			[PrireLin.Frameworks.DataObjects.DeviceModelOnlyContainerAttribute()]
			public  class SegmentSnapshotCreationContainer :PrireLin.Frameworks.DataObjects.DefaultTrees.ProgessStatusCommandContainer 
			{
			/// <summary>
			/// The raw 16-bit device value is passed through the U16ToI32 filter before it is
			/// mapped onto the enumeration, and the enumeration default is 0.
			/// </summary>
			[PrireLin.Frameworks.DataObjects.ConstantLabelAttribute(new string[] {"Briririx.Fdh1.DeviceModel.Strings", "SnapshotCreation.SnapshotState", "b3952f69-4d5d-4d95-91a3-5edb52e18644", "Snapshot State", "Internal SnapshotCreation parameter"})]
			[PrireLin.Frameworks.DataObjects.ConstantDeviceFilterAttribute(typeof(PrireLin.Frameworks.DataObjects.Filters.U16ToI32))]
			[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
			[PrireLin.Frameworks.DataObjects.DynamicEnumerationDefaultAttribute(0)]
			[PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
			public PrireLin.Frameworks.DataObjects.GenericEnumerationDataObject<Briririx.DataTypes.SnapshotStateEnum> D_H1_SNAPSHOT_STATE;

			/// <summary>
			/// Shown as four hex digits. Example: 300 is displayed as "0x012C".
			/// </summary>
			[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
			[PrireLin.Frameworks.DataObjects.ConstantFormatStringAttribute("0x{0:X4}")]
			[PrireLin.Frameworks.DataObjects.ConstantLabelAttribute(new string[] {"Briririx.Fdh1.DeviceModel.Strings", "SnapshotCreation.SnapshotProgress", "7b531754-4e01-49f3-b418-69484d85669c", "Snapshot Progress", "Internal SnapshotCreation parameter"})]
			[PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
			public PrireLin.Frameworks.DataObjects.U16DataObject D_H1_SNAPSHOT_PROGRESS;

		} // end class SegmentSnapshotCreationContainer
		// end namespace 'Structure'
	}
	/// <summary>
	/// Class FirmwareUpdateGuiPort.
	/// Implements the sequence functions of the FirmwareUpdateGuiPort class.
	/// </summary>
	// CoDIA class declarations
	[BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.ProvidedService(typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer), typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient))]
	[BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.ProvidedService(typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionServer), typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionClient))]
	[BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
	// ~CoDIA class declarations
	public  class FirmwareUpdateGuiPort:PrireLin.Frameworks.BaseModules.DataAccessServerOfflinePortBase, ISyncSubscriber
	{
		// protected methods
		// =================
		/// <summary>
		/// Override the method 'Initialize'
		/// of the class 'Application'.
		/// 
		/// This override introduces some initialization of descendant class.
		/// 
		/// </summary>
		protected override void Initialize()
		{
			// Session resources and the sequence domain must be set before the session is used by
			// the sequences below.
			FirmwareSession.SetResourceManager(ResourceManager);
			FirmwareSession.SequenceDomain = SequenceDomain;
			// The main port must be a StaticMainPort, otherwise this cast throws during
			// initialization.
			StaticMainPort staticMainPort = (StaticMainPort)MainPort;
			// Subscribes to COM port changes. The matching removal is in Dispose.
			staticMainPort.OnlineDeviceModel.CommInformation.ComPort.AddListeningSubscriber((ISyncSubscriber) this);
			// Copies the current value once, because the subscription only reports later changes.
			FirmwareSession.ComPort = staticMainPort.OnlineDeviceModel.CommInformation.ComPort.Value;
			// The tag parameter is not applicable to the firmware session.
			FirmwareSession.General.Tag.IsNotApplicable = true;
			// Language selection follows the premium-function license state read at
			// initialization.
			FirmwareSession.AllowLanguageSelection = staticMainPort.LicenseManagement.PremiumFunctionsAvailable;
			// Links the session connection state with the dataset connection state. No reference
			// to the forwarder is kept here.
			new Briririx.Adm.DeviceModel.FirmwareUpdateGuiPort.ConnectionStateForwarder(FirmwareSession.CommunicationInformation.ConnectionState, Dataset.CommunicationInformation.ConnectionState);
		}

         /// <summary>
         /// Initializes application services required
         /// </summary>
        protected override void InitializeServicesRequest(BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices requiredServices)
        {
            // Device type that the firmware session expects, set as both default and initial
            // value.
            BrinoLin.BasicDataTypes.StringValue tValue = new BrinoLin.BasicDataTypes.StringValue("FDH-1");
            this.FirmwareSession.FirmwareUpdate.ExpectedDeviceType.CreateInstanceAttribute("Default");
            this.FirmwareSession.FirmwareUpdate.ExpectedDeviceType.DefaultValue = tValue;
            this.FirmwareSession.FirmwareUpdate.ExpectedDeviceType.InitialVariantValue = tValue;

            // Completes the service initialization handshake. The base response must be reached,
            // or initialization does not finish.
            base.InitializeServicesResponse();
        }

		/// <summary>
		/// Override the method 'Dispose'
		/// of the class 'Entity'.
		/// 
		/// This override introduces some cleanup of descendant class.
		/// 
		/// </summary>
		protected  override void Dispose(bool disposing)
		{
			// Unsubscribes only on explicit disposal, mirroring the subscription made in
			// Initialize.
			if (disposing)
			{
				// --- Component Dispose
				((StaticMainPort)MainPort).OnlineDeviceModel.CommInformation.ComPort.RemoveListeningSubscriber(this);
			}
			// --- Base class Dispose
			base.Dispose(disposing);
		}
		/// <summary>
		/// An implementation of a sequence function.
		/// This function is allocated by the sequence CoRoutine process function 
		/// by reflection on application start.
		/// 	This sequence function is defined in the class hierarchy by the symbol 'Sequence_DeactivateOfflinePort'.
		/// 	
		/// </summary>
		/// <param name="context">An execution context.</param>
		private void Sequence_DeactivateOfflinePort_Impl_DEF97575(SequenceContext context)
		{

			// test the execution position of the context
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			// mark the begin of the executable block
			context.ExecutionState = SequenceContext.SequenceExecutionState.Work;

			// continue execution after a yield statement (place marker)
			if (context.ExecutionPosition != 1)
			{
				// Catch illegal position values
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();

				// Normal document text section for sequence function 'Sequence_DeactivateOfflinePort'
				// Section start
				// Document featureType is Normal
				#region Embedded Document

                #region BreakpointControl (if enabled)
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();
                #endregion

                // --- BEGIN Document PreConditions --- 
                #region PreConditions
                // check argument nullness
                DbC.RequireParameterNotNull(this, context);
                #endregion
				// --- END Document PreConditions --- 


                FirmwareSession.Sequence_Deactivate(context.NewChild());

                // yield IDLE to the scheduler
                context.Yield();

                // Wait for Sequence_Deactivate response
                if (context.WaitForResponse(1))
                    return;

                // Reached only when the child deactivation completed without suspending.
                context.BreakAfterYield = true;

                #endregion
				// Section end
			}

            #region BreakpointControl (if enabled)
            // Diagnostic breakpoint hook. Both the direct path and the resumed path reach it.
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();
            #endregion

			// mark the end of the executable block
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Sequence function offers the functionalty of overriding.
		/// 
		/// The sequence function of this class will overwrite
		/// the sequence function of the base class.
		/// 
		/// The Implementation function can be generic, as
		/// required for the active scheduling.
		/// i.e. the active scheduler must be able
		/// to encapsulate the implementation function into
		/// a kind of IActiveSchedulable object.
		/// 
		/// Therefore the Datatype of the Implementation function
		/// must be fixed.
		/// 
		/// see: Schedulable
		/// </summary>
		[SequenceImplementationFound]
		private void Sequence_DeactivateOfflinePort_Proxy_DEF97575(SequenceContext context)
		{
			// This sequence takes no parameters, so the array is unused.
			object[] parameters = context.SequenceParameters;
			Sequence_DeactivateOfflinePort_Impl_DEF97575(context);
		}

		/// <summary>
		/// Call function 'Sequence_DeactivateOfflinePort'.
		/// 
		/// Application provided method to override by a sequence function implementation.
		/// 
		/// This function is marked 'virtual' due to reflection symbol search
		/// on application startup.
		/// 
		/// </summary>
		/// <param name="context">Sequence execution context information.</param>
		protected override void Sequence_DeactivateOfflinePort(SequenceContext context)
		{
			// Same call pattern as the other sequences: proxy delegate, null context creates a new
			// one, disposed context throws.
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_DeactivateOfflinePort_Proxy_DEF97575);

			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
			{
				// A finished, disposed context cannot be restarted.
				throw new ObjectDisposedException(
					"SequenceContext",
					"Sequence execution is already finished and SequenceContext object is disposed." +
					" Re-create the SequenceContext object or set it to null to start sequence again.");
			}
			context.ContextInformation.SequenceFunction = sequenceFunction;
			// Empty parameter array, because the sequence takes no arguments.
			object[] parameter = new object[]{};

			CoRoutine.ExecuteSequence(
                context,
				parameter);
		}

		/// <summary>
		/// An implementation of a sequence function.
		/// This function is allocated by the sequence CoRoutine process function 
		/// by reflection on application start.
		/// 	This sequence function is defined in the class hierarchy by the symbol 'Sequence_ActivateOfflinePort'.
		/// 	
		/// </summary>
		/// <param name="context">An execution context.</param>
		private void Sequence_ActivateOfflinePort_Impl_E0733A87(SequenceContext context)
		{

			// test the execution position of the context
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			// mark the begin of the executable block
			context.ExecutionState = SequenceContext.SequenceExecutionState.Work;

			// This sequence never yields, so any position above 0 is rejected.
			Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.FirmwareUpdateManager fwUpdateMgr;
			// extract the local variables out of the context component
			if (context.ExecutionPosition != 0)
				fwUpdateMgr = (Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.FirmwareUpdateManager)context.PopObject();

			// Catch illegal position values
			if (context.ExecutionPosition > 0)
				throw new ExecutionFinishedException();

            #region BreakpointControl (if enabled)
            // Diagnostic breakpoint hook at the start of activation.
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();
            #endregion

            // --- BEGIN Document PreConditions --- 
            #region PreConditions
            // check argument nullness
            DbC.RequireParameterNotNull(this, context);
            #endregion
			// --- END Document PreConditions --- 


            fwUpdateMgr = FirmwareSession.FirmwareUpdateMgr;
            // The manager needs its communication server and timer before the session is
            // activated.
            fwUpdateMgr.SetCommServer(MainPort.GetNonMergingDeviceModelParentCommunication(fwUpdateMgr.GetCommClient()));
            fwUpdateMgr.SetTimerServer(CreateTimer());

            // Activates the session first and then closes the data transaction, so that changes
            // made during activation are published together.
            FirmwareSession.Activate();
            SessionDataObjectContainer.ToplevelTreenode.TransactionFinished();

			// mark the end of the executable block
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Sequence function offers the functionalty of overriding.
		/// 
		/// The sequence function of this class will overwrite
		/// the sequence function of the base class.
		/// 
		/// The Implementation function can be generic, as
		/// required for the active scheduling.
		/// i.e. the active scheduler must be able
		/// to encapsulate the implementation function into
		/// a kind of IActiveSchedulable object.
		/// 
		/// Therefore the Datatype of the Implementation function
		/// must be fixed.
		/// 
		/// see: Schedulable
		/// </summary>
		[SequenceImplementationFound]
		private void Sequence_ActivateOfflinePort_Proxy_E0733A87(SequenceContext context)
		{
			// Parameters are not used by this sequence.
			object[] parameters = context.SequenceParameters;
			Sequence_ActivateOfflinePort_Impl_E0733A87(context);
		}

		/// <summary>
		/// Call function 'Sequence_ActivateOfflinePort'.
		/// 
		/// Application provided method to override by a sequence function implementation.
		/// 
		/// This function is marked 'virtual' due to reflection symbol search
		/// on application startup.
		/// 
		/// </summary>
		/// <param name="context">Sequence execution context information.</param>
		protected override void Sequence_ActivateOfflinePort(SequenceContext context)
		{
			// Same proxy and context handling as the deactivation sequence.
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ActivateOfflinePort_Proxy_E0733A87);

			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
			{
				throw new ObjectDisposedException(
					"SequenceContext",
					"Sequence execution is already finished and SequenceContext object is disposed." +
					" Re-create the SequenceContext object or set it to null to start sequence again.");
			}
			context.ContextInformation.SequenceFunction = sequenceFunction;
			// Empty parameter array, because the sequence takes no arguments.
			object[] parameter = new object[]{};

			CoRoutine.ExecuteSequence(
                context,
				parameter);
		}

		/// <summary>
		/// Synchronous Notification callback
		/// The types and valid values for the reason or the return value are defined by the implementer and publisher of this interface.
		/// The return values are defined by the implementer and publisher of this interface.
		/// </summary>
		public void ChangedIndication( System.Object sender,  IPublishingReasons reason,  System.Object argument)
		{
			// Only value changes update the session's COM port. Other publishing reasons are
			// ignored.
			if (reason.ValueChanged)
				FirmwareSession.ComPort = ((StaticMainPort)MainPort).OnlineDeviceModel.CommInformation.ComPort.Value;
		}

		// public constructors
		// ===================
		/// <summary>
		/// Constructor 'FirmwareUpdateGuiPort::FirmwareUpdateGuiPort'.
		/// </summary>
		public FirmwareUpdateGuiPort()
			: base(true, false, new Briririx.Adm.DeviceModel.FirmwareUpdate.SystemFirmwareUpdateSession(new Briririx.Fdh1.DeviceModel.FirmwareUpdate.Fdh1FirmwareUpdateManager(),
            "Briririx.Fdh1.Firmware", "FDH1FirmwareUpdate.bin", "USB_VID=10C4_PID=8862"))
		{
		// no constructor code required
		}
		/// <summary>
		/// Returns null if the session container is not a SystemFirmwareUpdateSession.
		/// </summary>
		protected Briririx.Adm.DeviceModel.FirmwareUpdate.SystemFirmwareUpdateSession FirmwareSession
		{
			[DebuggerStepThrough]
			get
			{
			return SessionDataObjectContainer as Briririx.Adm.DeviceModel.FirmwareUpdate.SystemFirmwareUpdateSession;
			}
		}
	}
	// end namespace Briririx.Fdh1.DeviceModel
}
