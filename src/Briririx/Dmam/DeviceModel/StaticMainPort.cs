/*
 * Ties a device application module's device model to its online and offline datasets for the
 * "DM-AM" and "FDH-1" product codes, overriding the base main port's persistence, online
 * activation, identification and warning handling. Online work runs as resumable sequences: each
 * public or overridden entry calls StartSequence with a step method, which yields while a child
 * request is pending and resumes by ExecutionPosition with its locals restored from the context
 * stack. Activation must run before identification, because activation fills
 * _deviceIdentificationSyncObjects, and the identification sequence writes that array to the
 * device. The offline dataset is never reported as changed and device data is always reported as
 * unchanged.
 */
using System;
using System.Collections;
using System.Diagnostics;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

using BrinoLin.BasicDataTypes;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Adm.DeviceModel;

namespace Briririx.Dmam.DeviceModel
{
	/// <summary>
	/// Dedicated MainPort implementation for the device model of the respective device application module.
	/// </summary>
	[DynamicRequiredService("ParametersAdapter", typeof(PrireLin.Services.Application.StartStopServerService.IStartStopServerServer))]
	[RequiredService("HostData", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
	[DynamicRequiredService("Communication", typeof(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer))]
	[RequiredService("FunctionManager", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
	[RequiredService("Licensing", typeof(PrireLin.Services.Application.Licensing.LicensingService.ILicensingServer))]
	[RequiredService("Licensing", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
	[DynamicRequiredService("Communication", typeof(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceParameterMonitoringServer))]
	[RequiredService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))]
	[RequiredService("FunctionManager", typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))]
	public class StaticMainPort : Briririx.Adm.DeviceModel.StaticMainPortBase, ISyncSubscriber
	{
		/// <summary>
		/// Objects written to the device during identification; null until
		/// Sequence_ActivateOnlineServices_Implementation reaches its final step. Layout is the
		/// address filter at index 0, then an Address and RAW_DATA pair per configured node: with 3
		/// nodes the length is 3 * 2 + 1 = 7, and node 2 sits at indexes 5 and 6.
		/// </summary>
		private IDataObjectBase[] _deviceIdentificationSyncObjects;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public StaticMainPort()
			: base(typeof(SystemOnlineDeviceModel))
		{
		}

		/// <summary>
		/// Typed view of the base dataset; the "as" cast yields null if the base holds some other
		/// model type.
		/// </summary>
		public SystemOfflineDeviceModel Dataset
		{
			get => base.Dataset as SystemOfflineDeviceModel;
		}


		/// <summary>
		/// Typed view of the base online model, which the constructor fixes to
		/// SystemOnlineDeviceModel; "as" yields null for any other type.
		/// </summary>
		public SystemOnlineDeviceModel OnlineDeviceModel
		{
			get => base.OnlineDeviceModel as SystemOnlineDeviceModel;
		}

		#region implemented abstract members of DeviceModelStaticMainPortBase

		/// <inheritdoc />
		public override System.Collections.ArrayList RequiredProductCodes
		{
			// Builds a new list on every read, so callers may change the returned list without
			// affecting later reads.
			get => new System.Collections.ArrayList(new string[] { "DM-AM", "FDH-1" });
		}


		/// <summary>
		/// Only "FDH-1" devices get their protocol revision range overridden; for other product
		/// codes the revision read from the device is left as is.
		/// </summary>
		protected override void FilterProtocolRevision()
		{
			// Handle PRODUCT_CODE variations
			if (OnlineDeviceModel.DeviceIdentification.PRODUCT_CODE.Value == "FDH-1")
			{
				// Registers this port so that every later value change of PROTOCOL_REVISION
				// reapplies the override in ChangedIndication.
				OnlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION.AddListeningSubscriber(this);
				// Applies the override once right away with a value-changed reason, so the range
				// is set before any change notification arrives.
				ChangedIndication(null, PublishingReasons.CreateValueChanged, null);
			}
		}

		#endregion
		#region ISyncSubscriber Members

		/// <summary>
		/// Invoked by PROTOCOL_REVISION after subscription and once directly from
		/// FilterProtocolRevision; it ignores sender and argument and acts only on value-changed
		/// reasons.
		/// </summary>
		public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			if (reason.ValueChanged)
			{
				// Forces the compatible range to 0 and 6. DisableAllWarnings later reads
				// Compatible, so an "FDH-1" device takes its revision 5 and later branch (6 >= 5).
				OnlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION.Incompatible.Value = 0;
				OnlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION.Compatible.Value = 6;
			}
		}

		#endregion

		#region ADM1 persistence handling

		/// <summary>
		/// Data stored in the older ADM1 format is loaded into the offline dataset by the shared
		/// loader, using this port's resource manager.
		/// </summary>
		protected override void LoadPreCoDIAPersistence(byte[] data, int encodingVersion, int encodingFormat)
		{
			Briririx.Adm.DeviceModel.Persistence.Adm1PersistenceLoader.SetPersistentDataFromADM1(this.Dataset, data, this.ResourceManager);
		}
		#endregion

		#region Persistence manager event handling


		/// <summary>
		/// Runs base handling first, so the defaults below overwrite whatever the loaded
		/// persistence set for these fields.
		/// </summary>
		public override void OnPersistenceSet()
		{
			base.OnPersistenceSet();

			// Needed for DVM
			this.Dataset.EnvironmentInformation.HelpFileName.Value = new LocalizedStringValue("Dmam.DeviceModel.Strings", "ManualFileName", "55962ddc-cc9d-420d-8836-a3c0971a4df9", "tdoct2130_eng.pdf", "Name of the manual file");

			// Init standard values required for dataset
			this.Dataset.General.FixedSegment.CreateInstanceAttribute("Default");
			// The same FixedSegment, IsMobile and PRODUCT_CODE defaults are applied to the online
			// model in Sequence_ActivateOnlineServices_Implementation; change both places
			// together.
			this.Dataset.General.FixedSegment.DefaultValue = new I8Value((sbyte)0);
			this.Dataset.General.FixedSegment.Value = (sbyte)0;
			this.Dataset.General.IsMobile.CreateInstanceAttribute("Default");
			this.Dataset.General.IsMobile.DefaultValue = new BooleanValue(true);
			this.Dataset.General.IsMobile.Value = true;
			this.Dataset.DeviceIdentification.PRODUCT_CODE.CreateInstanceAttribute("Default");
			this.Dataset.DeviceIdentification.PRODUCT_CODE.DefaultValue = new StringValue("DM-AM");
			this.Dataset.DeviceIdentification.PRODUCT_CODE.Value = "DM-AM";

			// RAW_DATA of segment 0 is marked as neither a device parameter, device writable nor
			// stored on the device, and then its whole subtree is visited and marked as
			// synchronized.
			SetDeviceSynchronizedVisitor visitor = new SetDeviceSynchronizedVisitor(true);
			Briririx.Adm.DeviceModel.Container.DmaSegment.SegmentOfflineDeviceModelContainer segment = this.Dataset.Segment[0];
			segment.General.RAW_DATA.IsDeviceParameter = false;
			segment.General.RAW_DATA.IsDeviceWritable = false;
			segment.General.RAW_DATA.StorageTargetIsDevice = false;
			segment.General.RAW_DATA.Treenode.VisitHierarchy(visitor);

			// A persisted dataset without a baseline report gets DateTime.MinValue as the initial
			// commissioning date.
			if (this.Dataset.Segment_[0].MeasuredData.BaselineReport.Value.Length == 0)
				this.Dataset.Segment_[0].General.RAW_DATA.COMMISSIONING_DATE.InitialVariantValue = new DateTimeValue(DateTime.MinValue);
		}


		#endregion


		#region Online sequences
		/// <summary>
		/// The identification writes the sync objects the activation prepares.
		/// </summary>
		protected override bool ActivatesOnlineServicesBeforeIdentification
		{
			// Returning true makes the base run activation first, which fills the sync objects
			// that identification then writes.
			get { return true; }
		}

		/// <summary>
		/// Starts a sequence of this port (its step-form implementation) on the context.
		/// </summary>
		private static void StartSequence(SequenceContext context, BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction, params object[] sequenceParameters)
		{
			// A null context gets a fresh one, so callers may start a sequence without preparing a
			// context.
			if (context == null)
				context = new SequenceContext();
			context.ContextInformation.SequenceFunction = sequenceFunction;
			// The step method reads its arguments back from context.SequenceParameters, so their
			// order here must match the casts in the matching _Entry method.
			CoRoutine.ExecuteSequence(context, sequenceParameters);
		}

		protected override void Sequence_ActivateOnlineServices(SequenceContext context)
		{
			// Activation takes no parameters; its step method keeps its state on the context stack
			// only.
			StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ActivateOnlineServices_Implementation));
		}

		[SequenceImplementationFound]
		private void Sequence_ActivateOnlineServices_Implementation(SequenceContext context)
		{
			// Two positions are used: 0 runs the setup and the base activation, and 1 resumes
			// after the base activation child has answered.
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			SetDeviceSynchronizedVisitor visitor;
			Briririx.Adm.DeviceModel.Container.DmaSegment.SegmentOnlineDeviceModelContainer segment;
			int i = 0, j = 0;

			// On resume the locals come back in reverse push order (j, i, segment, visitor),
			// because the stack is last-in first-out.
			if (context.ExecutionPosition != 0)
			{
				j = (int)context.PopObject();
				i = (int)context.PopObject();
				segment = (Briririx.Adm.DeviceModel.Container.DmaSegment.SegmentOnlineDeviceModelContainer)context.PopObject();
				visitor = (SetDeviceSynchronizedVisitor)context.PopObject();
			}

			if (context.ExecutionPosition != 1)
			{
				// Any position above 1 means the sequence already completed, so calling it again
				// is an error.
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();

				if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();

				// Mirrors the defaults set in OnPersistenceSet, here on the online model, before
				// the UI mode is activated.
				OnlineDeviceModel.General.FixedSegment.CreateInstanceAttribute("Default");
				OnlineDeviceModel.General.FixedSegment.DefaultValue = new I8Value((sbyte)0);
				OnlineDeviceModel.General.FixedSegment.Value = (sbyte)0;
				OnlineDeviceModel.General.IsMobile.CreateInstanceAttribute("Default");
				OnlineDeviceModel.General.IsMobile.DefaultValue = new BooleanValue(true);
				OnlineDeviceModel.General.IsMobile.Value = true;
				OnlineDeviceModel.DeviceIdentification.PRODUCT_CODE.CreateInstanceAttribute("Default");
				OnlineDeviceModel.DeviceIdentification.PRODUCT_CODE.DefaultValue = new StringValue("DM-AM");
				OnlineDeviceModel.DeviceIdentification.PRODUCT_CODE.Value = "DM-AM";
				OnlineDeviceModel.UIMode.Activate(null, null, null, null, null);

				visitor = new SetDeviceSynchronizedVisitor(true);
				segment = OnlineDeviceModel.Segment[0];
				segment.General.RAW_DATA.IsDeviceParameter = false;
				segment.General.RAW_DATA.IsDeviceWritable = false;
				segment.General.RAW_DATA.StorageTargetIsDevice = false;
				segment.General.RAW_DATA.Treenode.VisitHierarchy(visitor);

				// Seeds the online RAW_DATA of segment 0 with the offline value before the base
				// activation runs.
				OnlineDeviceModel.Segment[0].General.RAW_DATA.VariantValue = this.Dataset.Segment[0].General.RAW_DATA.VariantValue;

				base.Sequence_ActivateOnlineServices(context.NewChild());
				context.Yield();
				// True means the child is still pending: the locals are saved and the method
				// returns, to be re-entered at position 1. False means the child already answered,
				// so execution falls through to the next block in the same call.
				if (context.WaitForResponse(1))
				{
					context.PushObject(visitor);
					context.PushObject(segment);
					context.PushObject(i);
					context.PushObject(j);
					return;
				}

				context.BreakAfterYield = true;
			}

			if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
				Debugger.Break();

			// Needed for DVM
			OnlineDeviceModel.Segment[0].NodeManagement.C_H1_PROFIBUS_ADDRESS_FILTER.Value = this.Dataset.Segment[0].NodeManagement.C_H1_PROFIBUS_ADDRESS_FILTER.Value;

			// Indexes the online node list by the offline list's length, so both lists are
			// expected to hold the same number of nodes.
			for (i = 0; i < this.Dataset.Segment[0].Nodes.CONFIGURED_NODES_LIST.Length; i++)
				OnlineDeviceModel.Segment[0].Nodes.CONFIGURED_NODES_LIST[i].Synchronize(this.Dataset.Segment[0].Nodes.CONFIGURED_NODES_LIST[i]);

			// Built after the nodes are synchronized, so the array holds the online objects
			// carrying the values copied from the offline dataset.
			this._deviceIdentificationSyncObjects = new IDataObjectBase[this.Dataset.Segment[0].Nodes.CONFIGURED_NODES_LIST.Length * 2 + 1];
			this._deviceIdentificationSyncObjects[0] = OnlineDeviceModel.Segment[0].NodeManagement.C_H1_PROFIBUS_ADDRESS_FILTER;
			for (i = 0; i < this.Dataset.Segment[0].Nodes.CONFIGURED_NODES_LIST.Length; i++)
			{
				this._deviceIdentificationSyncObjects[i * 2 + 1] = OnlineDeviceModel.Segment[0].Nodes.CONFIGURED_NODES_LIST[i].General.Address;
				this._deviceIdentificationSyncObjects[i * 2 + 2] = OnlineDeviceModel.Segment[0].Nodes.CONFIGURED_NODES_LIST[i].RAW_DATA;
			}
			// Only after this point may identification run its step at position 2, which writes
			// this array.
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		#endregion

		#region DeviceIdentification
		/// <summary>
		/// The three arguments travel through SequenceParameters and are cast back by
		/// Sequence_DeviceIdentification_Entry.
		/// </summary>
		public override void Sequence_DeviceIdentification(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
		{
			StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DeviceIdentification_Entry), explicitComm, numberOfOpenConnections, parameters);
		}

		[SequenceImplementationFound]
		[SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
		private void Sequence_DeviceIdentification_Entry(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			// Unpacks parameters in the order StartSequence received them: communication server,
			// connection count, open request parameters.
			Sequence_DeviceIdentification_Implementation(context, (IExplicitDataObjectCommunicationServer)parameters[0], (int)parameters[1], (OpenRequestParameters)parameters[2]);
		}

		/// <summary>
		/// Steps by position: 0 base identification, 1 warning reset and node address write, 2 sync
		/// object write, 3 result check and error dialog, 4 failure result after the dialog closes.
		/// </summary>
		private void Sequence_DeviceIdentification_Implementation(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
		{
			int position = context.ExecutionPosition;
			if (position < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			IDataObjectBase[] objects = null;
			CoDIAValue[] values = null;
			int i = 0;

			if (position != 0)
			{
				// Pops in reverse of the push order used before each yield (objects, values, i).
				i = (int)context.PopObject();
				values = (CoDIAValue[])context.PopObject();
				objects = (IDataObjectBase[])context.PopObject();
			}

			// Position 4 is the last resume point; anything higher means the sequence has already
			// finished.
			if (position > 4)
				throw new ExecutionFinishedException();

			if (position == 0)
			{
				if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();

				// Perform basis device identification (gather from device)
				base.Sequence_DeviceIdentification(context.NewChild(), explicitComm, numberOfOpenConnections, parameters);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.PushObject(objects);
					context.PushObject(values);
					context.PushObject(i);
					// Parameters are written back so that the _Entry method can pass them again
					// when the sequence resumes.
					context.SequenceParameters[0] = explicitComm;
					context.SequenceParameters[1] = numberOfOpenConnections;
					context.SequenceParameters[2] = parameters;
					return;
				}

				// Set when the child answered before the yield, so the next block continues in
				// this call.
				context.BreakAfterYield = true;
			}

			if (position <= 1)
			{
				if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();

				// Write device identification init data
				if (!context.ExecutionResult.IsSuccessful())
				{
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}

				// Passes the compatible protocol revision, which picks between the direct and the
				// read-and-reset way of clearing warnings.
				DisableAllWarnings(explicitComm, this.OnlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION.Compatible.Value);
				// Prepares one address object and one U16 zero value for each configured online
				// node; with 4 nodes both arrays have 4 entries.
				objects = new IDataObjectBase[OnlineDeviceModel.Segment[0].Nodes.CONFIGURED_NODES_LIST.Length];
				values = new CoDIAValue[OnlineDeviceModel.Segment[0].Nodes.CONFIGURED_NODES_LIST.Length];
				for (i = 0; i < OnlineDeviceModel.Segment[0].Nodes.CONFIGURED_NODES_LIST.Length; i++)
				{
					objects[i] = OnlineDeviceModel.Segment[0].Nodes.CONFIGURED_NODES_LIST[i].General.Address;
					values[i] = new U16Value(0);
				}

				// Writes the zero values to the node Address objects under request code 1606.
				explicitComm.Sequence_WriteMultipleDataObjectValuesRequest(context.NewChild(), 1606, objects, values);
				context.Yield();
				if (context.WaitForResponse(2))
				{
					context.PushObject(objects);
					context.PushObject(values);
					context.PushObject(i);
					context.SequenceParameters[0] = explicitComm;
					context.SequenceParameters[1] = numberOfOpenConnections;
					context.SequenceParameters[2] = parameters;
					return;
				}

				context.BreakAfterYield = true;
			}

			if (position <= 2)
			{
				if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();

				// Writes the objects prepared during activation, with their current values, under
				// request code 1042.
				explicitComm.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), 1042, this._deviceIdentificationSyncObjects);
				context.Yield();
				if (context.WaitForResponse(3))
				{
					context.PushObject(objects);
					context.PushObject(values);
					context.PushObject(i);
					context.SequenceParameters[0] = explicitComm;
					context.SequenceParameters[1] = numberOfOpenConnections;
					context.SequenceParameters[2] = parameters;
					return;
				}

				context.BreakAfterYield = true;
			}

			if (position <= 3)
			{
				if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();

				// Check whether write was successful
				DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse));
				// A successful write completes identification with the result of the child write.
				if (context.ExecutionResult.IsSuccessful())
				{
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}

				// On a failed write, an error message is shown and the sequence waits for it to be
				// closed before reporting the failure.
				base.MessagingServer.ShowErrorMessageRequest(context.RequestIdentifier, new LocalizedStringValue("Briririx.Adm.DeviceModel", "ErrorIdentifyingDeviceTitle", "49ccb850-ff38-4956-bfe1-fb47f3876953", "Error identifying device", "Device identification failed error message title (write init data DM-AM)"), new LocalizedStringValue("Briririx.Adm.DeviceModel", "ErrorIdentifyingDeviceWriteInitData", "00000000-0003-0000-0013-000000000001", "Unable to identify device. Device initialization failed.", "Error message text when device identification failed because of error when writing DM-AM init data"));
				context.Yield();
				if (context.WaitForResponse(4))
				{
					context.PushObject(objects);
					context.PushObject(values);
					context.PushObject(i);
					context.SequenceParameters[0] = explicitComm;
					context.SequenceParameters[1] = numberOfOpenConnections;
					context.SequenceParameters[2] = parameters;
					return;
				}

				context.BreakAfterYield = true;
			}

			if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
				Debugger.Break();

			// Reached at position 4 after the message child answers, or directly when the message
			// was answered before the yield.
			DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowErrorMessageResponse));
			// Records why identification failed, then makes the sequence result a
			// DeviceIdentificationFailedException.
			_lastDeviceIdentError = ELastDeviceIdentError.InitDataWriteError;
			context.SetSequenceResult(new DeviceModelCommunicationManager.DeviceIdentificationFailedException());

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		#endregion

		#region Dataset persistence handling

		/// <summary>
		/// Deactivation takes no parameters; its step method keeps no state across the yield.
		/// </summary>
		protected override void Sequence_DeactivateOnlineServices(SequenceContext context)
		{
			StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DeactivateOnlineServices_Implementation));
		}

		[SequenceImplementationFound]
		private void Sequence_DeactivateOnlineServices_Implementation(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

			// Position 0 deactivates the UI mode and then the base services; position 1 resumes
			// after the base child answered.
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();

				if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();

				// The UI mode is deactivated before the base services go down, the reverse of the
				// activation order.
				OnlineDeviceModel.UIMode.Deactivate();
				base.Sequence_DeactivateOnlineServices(context.NewChild());
				context.Yield();
				if (context.WaitForResponse(1))
					return;

				context.BreakAfterYield = true;
			}

			if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
				Debugger.Break();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Base copying runs first; the fields below then overwrite the offline values with the
		/// online ones.
		/// </summary>
		protected override void CopyOnlinePersistenceToOfflineDeviceModel()
		{
			base.CopyOnlinePersistenceToOfflineDeviceModel();

			// Needed for DVM
			this.Dataset.Segment[0].NodeManagement.C_H1_PROFIBUS_ADDRESS_FILTER.Value = OnlineDeviceModel.Segment[0].NodeManagement.C_H1_PROFIBUS_ADDRESS_FILTER.Value;

			// Synchronizes each offline node from its online counterpart, the reverse of the copy
			// done during activation.
			for (int i = 0; i < this.Dataset.Segment[0].Nodes.CONFIGURED_NODES_LIST.Length; i++)
				this.Dataset.Segment[0].Nodes.CONFIGURED_NODES_LIST[i].Synchronize(OnlineDeviceModel.Segment[0].Nodes.CONFIGURED_NODES_LIST[i]);

			// Copies segment 0 RAW_DATA back to the offline dataset, matching the value seeded
			// into the online model during activation.
			this.Dataset.Segment[0].General.RAW_DATA.VariantValue = OnlineDeviceModel.Segment[0].General.RAW_DATA.VariantValue;
		}

		protected override bool IsOfflineDatasetChanged()
		{
			// If the device is mobile, the offline dataset is not valid
			// (all online data is also in the offline dataset)
			return false;
		}

		/// <inheritdoc />
		protected override bool HasOfflineDatasetChangedSinceLastUpDownload(IDataObjectBase changedDataobject)
		{
			// Device cannot be parameterized -> never download data
			return false;
		}
		#endregion

		#region Device data access

		/// <summary>
		/// The override is left empty and does not call base, so written device objects trigger no
		/// handling here.
		/// </summary>
		protected override void DeviceDataObjectsWritten(object sender, DataObjectsWrittenEventArgs e)
		{
		}

		/// <summary>
		/// The step method finishes in one call without any child request.
		/// </summary>
		protected override void Sequence_IsDeviceDataChanged(SequenceContext context)
		{
			StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_IsDeviceDataChanged_Implementation));
		}

		[SequenceImplementationFound]
		private void Sequence_IsDeviceDataChanged_Implementation(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			object[] parameterRecordObjects;

			// Only position 0 is valid; no state is pushed, and any later position throws.
			if (context.ExecutionPosition != 0)
				parameterRecordObjects = (object[])context.PopObject();

			if (context.ExecutionPosition > 0)
				throw new ExecutionFinishedException();

			if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
				Debugger.Break();

			// Device data is not transferred -> always indicate no change
			context.SetSequenceResult(CoDIAException.Success, DeviceModelStaticMainPortBase.EDeviceDataState.Unchanged);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		#endregion

		#region Device writable handling

		/// <summary>
		/// Runs on its own new SequenceContext in the port's sequence domain, not as a child of the
		/// calling sequence.
		/// </summary>
		private void DisableAllWarnings(IExplicitDataObjectCommunicationServer explicitComm, uint protocolRevision)
		{
			// Disable all warnings (set True -> False)
			SequenceContext context = new SequenceContext(base.SequenceDomain);

			// Protocol rev 5 and later self resetting
			if (protocolRevision >= 5)
				OnlineDeviceModel.Configuration.DisableAllWarnings_ExecuteDirect(context, explicitComm);
			else
			{
				// Protocol rev < 5 not self resetting
				CollectAllWarningsVisitor warningVisitor = new CollectAllWarningsVisitor();
				// Walks the whole online tree from its top node and collects each warning config
				// record found.
				this.OnlineDeviceModel.ToplevelTreenode.VisitHierarchy(warningVisitor);
				// Copies the collected ArrayList into an array to match the type
				// Sequence_ResetAllWarnings expects.
				IDataObjectBase[] objectArray = new IDataObjectBase[warningVisitor.WarningObjects.Count];
				warningVisitor.WarningObjects.CopyTo(objectArray);
				Sequence_ResetAllWarnings(context, explicitComm, objectArray);
			}
		}

		/// <summary>
		/// Collects only objects that are warning config records, device writable and applicable;
		/// the descend and ascend callbacks do nothing.
		/// </summary>
		private class CollectAllWarningsVisitor : IDataObjectVisitor
		{
			private readonly ArrayList _warningObjects = new ArrayList();

			public ArrayList WarningObjects
			{
				get => _warningObjects;
			}

			#region IDataObjectVisitor Members
			void IDataObjectVisitor.VisitDataObject(IDataObjectBase dataObj)
			{
				// All three conditions must hold; a non-writable or non-applicable record is
				// skipped even when it is a warning record.
				if (dataObj is Briririx.Adm.DeviceModel.DataObjects.IWarningConfigRecordObject && dataObj.IsDeviceWritable && dataObj.IsApplicable)
					_warningObjects.Add(dataObj);
			}


			void IDataObjectVisitor.DescendHierarchy(PrireLin.Frameworks.DataObjects.Framework.IDataObjectTreeNode descendingTo)
			{
			}

			void IDataObjectVisitor.AscendHierarchy(PrireLin.Frameworks.DataObjects.Framework.IDataObjectTreeNode ascendingFrom)
			{
			}
			#endregion
		}

		/// <summary>
		/// The explicit communication server and the object list are passed through
		/// SequenceParameters in this order.
		/// </summary>
		private void Sequence_ResetAllWarnings(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, IDataObjectBase[] warningObjectList)
		{
			StartSequence(context, new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ResetAllWarnings_Entry), explicitComm, warningObjectList);
		}

		[SequenceImplementationFound]
		private void Sequence_ResetAllWarnings_Entry(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_ResetAllWarnings_Implementation(context, (IExplicitDataObjectCommunicationServer)parameters[0], (IDataObjectBase[])parameters[1]);
		}

		/// <summary>
		/// Steps by position: 0 reads the current warning values, 1 clears the set ones and writes
		/// them back, and 2 resumes after the write.
		/// </summary>
		private void Sequence_ResetAllWarnings_Implementation(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, IDataObjectBase[] warningObjectList)
		{
			int position = context.ExecutionPosition;
			if (position < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			ArrayList reactivatedObjects = null;
			int i = 0;

			if (position != 0)
			{
				// Pops in reverse of the push order (reactivatedObjects, then i).
				i = (int)context.PopObject();
				reactivatedObjects = (ArrayList)context.PopObject();
			}

			if (position > 2)
				throw new ExecutionFinishedException();

			if (position == 0)
			{
				if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();

				// reset all Warning settings (DM-AM warnings self resetting FDH-1 not)
				explicitComm.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 1042, warningObjectList);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.PushObject(reactivatedObjects);
					context.PushObject(i);
					context.SequenceParameters[0] = explicitComm;
					context.SequenceParameters[1] = warningObjectList;
					return;
				}

				context.BreakAfterYield = true;
			}

			if (position <= 1)
			{
				if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();

				// Each warning whose value is true is set to false and kept; with 5 warnings of
				// which 2 are true, only those 2 are written.
				reactivatedObjects = new ArrayList(warningObjectList.Length);
				for (i = 0; i < warningObjectList.Length; i++)
					if (((Briririx.Adm.DeviceModel.DataObjects.IWarningConfigRecordObject)warningObjectList[i]).WarningDataObject.Value == true)
					{
						((Briririx.Adm.DeviceModel.DataObjects.IWarningConfigRecordObject)warningObjectList[i]).WarningDataObject.Value = false;
						reactivatedObjects.Add(warningObjectList[i]);
					}

				// When no warning was set, the sequence finishes without sending a write.
				if (reactivatedObjects.Count <= 0)
				{
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}

				// Swaps the parameter for the shortened list, so the write and the saved
				// SequenceParameters both hold only the changed objects.
				warningObjectList = new IDataObjectBase[reactivatedObjects.Count];
				reactivatedObjects.CopyTo(warningObjectList);
				explicitComm.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), 1042, warningObjectList);
				context.Yield();
				if (context.WaitForResponse(2))
				{
					context.PushObject(reactivatedObjects);
					context.PushObject(i);
					context.SequenceParameters[0] = explicitComm;
					context.SequenceParameters[1] = warningObjectList;
					return;
				}

				context.BreakAfterYield = true;
			}

			if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
				Debugger.Break();

			// Reached after the write child answers, or directly when it answered before the
			// yield; the write result is not read here.
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		#endregion
	}
}
