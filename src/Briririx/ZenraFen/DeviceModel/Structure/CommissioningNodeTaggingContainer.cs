/*
 * Drives the node tagging step of commissioning through resumable sequences: node tag monitoring,
 * fieldbus monitoring, their cancellation, and writing tags and addresses to field devices.
 * Commands wired in Decorate start each sequence in a new SequenceContext, and every sequence
 * follows the same pattern: a public or private wrapper, a proxy that unpacks parameters, and an
 * Impl state machine that suspends and resumes by execution position. The monitoring loop polls
 * the selected segment every 100 ms until it is asked to stop, then fills NodeTag from the
 * configured and unconfigured field devices. The cancel sequence and the two start sequences share
 * the _cancel flag, the two active flags and the two waiting request identifiers. A cancel parks
 * itself until the running monitor finishes and then resumes it.
 */
using System;
using System.Collections;
using System.Diagnostics;

using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;

using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.DataTypes;

using Briririx.Shared.DataObjects;
using Briririx.Adm.DeviceModel.Container.Commissioning;
using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using Briririx.DataTypes.Snapshot;
using Briririx.ZenraFen.DeviceModel.Structure.Container;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
	/// <summary>
	/// Holds the node tag containers and the node tagging commands of one session. The start
	/// sequences and the cancel sequence coordinate only through the private flags and request
	/// identifiers below.
	/// </summary>
	[SessionOnlyContainer]
	public class CommissioningNodeTaggingContainer : Briririx.Adm.DeviceModel.Container.Commissioning.CommissioningNodeTaggingContainerBase
	{
		#region Members
		
		/// <summary>
		/// Target array passed to SetNode on every update pass of node tag monitoring; field
		/// devices are entered by their bus address.
		/// </summary>
		[DataObjectContainerArray(36)]
		public CommissioningNodeTagContainer[] NodeTag;
		
		/// <summary>
		/// Used by Sequence_SetNodeTags to write the changed tag and set-address objects; it must
		/// be supplied by Initialize.
		/// </summary>
		private IExplicitDataObjectCommunicationServer _explicitCommServer;
		/// <summary>
		/// Gives access to the selected segment, the fieldbus monitor and the management data; it
		/// must be set by Initialize before any sequence runs.
		/// </summary>
		private CommissioningWizardSession _commissioningSession;
		/// <summary>
		/// True from the first step of node tag monitoring until its finish step; the cancel
		/// sequence only waits for monitoring while this is set.
		/// </summary>
		private bool _activeNodeTagMonitoring;
		/// <summary>
		/// True while Sequence_StartFieldbusMonitor waits for its child sequence; the cancel
		/// sequence waits first for the fieldbus monitor when this is set.
		/// </summary>
		private bool _activeFieldbusMonitor;
		/// <summary>
		/// Polled by the monitoring loop at StepCheckCancel and StepCheckSynchronization; set by
		/// the cancel sequence and cleared again only after both monitors have ended.
		/// </summary>
		private bool _cancel;
		/// <summary>
		/// Request identifier of a cancel sequence waiting for monitoring to finish; -1 means none
		/// is waiting, and the monitoring finish step resets it to -1 before continuing that
		/// sequence.
		/// </summary>
		private int _nodeTagMonitoringRequestIdentifier = -1;
		/// <summary>
		/// Request identifier of a cancel sequence waiting for the fieldbus monitor; -1 means none
		/// is waiting.
		/// </summary>
		private int _fieldbusMonitorRequestIdentifier = -1;
	
		#endregion
	
		#region Constructor / Destructor
		
		public CommissioningNodeTaggingContainer()
		{
		}
		
		#endregion
		
		#region Override
		
		/// <summary>
		///  All subclasses have to override this property and return the types object in the 
		///  variable passed as return value
		/// </summary>
		public override Adm.DeviceModel.Container.Commissioning.CommissioningNodeTagContainer[] NodeTag_
		{
			get { return NodeTag; }
		}
		
		#endregion
		
		#region DataObject Initialize / Decorate
		
		/// <summary>
		/// Perform the command initialization
		/// </summary>
		/// <param name="name"></param>
		/// <param name="forceInternal"></param>
		/// <param name="initializationFinished"></param>
		/// <param name="isSession"></param>
		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			// Each of the five commands gets a handler that starts its sequence in a fresh
			// SequenceContext on _sequenceDomain.
			base.Decorate(name, forceInternal, initializationFinished, isSession);
			
			// Link the functions with the commands
			Start.ExecuteCommandEvent += new EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>(this.StartNodeTagMonitoring_ExecuteCommandEvent);
			Cancel.ExecuteCommandEvent += new EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>(this.CancelNodeTagMonitoring_ExecuteCommandEvent);
			ReadFieldDeviceTags.ExecuteCommandEvent += new EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>(this.ReadFieldDeviceTags_ExecuteCommandEvent);
			StartFieldbusMonitor.ExecuteCommandEvent += new EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>(this.StartFieldbusMonitor_ExecuteCommandEvent);
			CancelFieldbusMonitor.ExecuteCommandEvent += new EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>(this.CancelFieldbusMonitor_ExecuteCommandEvent);
			
			// Every decoration starts with no imported tags and marks the import source as not
			// applicable.
			AlvatecTagsImported.Value = false;
			NodeTagImportSource.IsNotApplicable = true;
		}
		
		/// <summary>
		/// Initialize the command
		/// </summary>
		/// <param name="initData"></param>
		public override void Initialize(IDictionary initData)
		{
			base.Initialize(initData);
			
			// The init data must hold the communication server under this key; the as-cast yields
			// null for a missing entry or a wrong type, which the contract check then rejects.
			_explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
			DbC.RequireMemberNotNull(this, _explicitCommServer);
			
			// The tree node of the current session must have a CommissioningWizardSession as its
			// container, or the contract check fails.
			_commissioningSession = (_sessionManager.SessionManager.Session as IDataObjectTreeNode).Container as CommissioningWizardSession;
			DbC.RequireMemberNotNull(this, _commissioningSession);
		}
		
		#endregion
		
		#region Command Handler
		
		private void StartNodeTagMonitoring_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			// A new context for each command execution means a finished, disposed context is never
			// passed to a sequence again.
			SequenceContext context = new SequenceContext(_sequenceDomain);
			Sequence_StartNodeTagMonitoring(context, e.Command);
		}
		
		private void CancelNodeTagMonitoring_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			SequenceContext context = new SequenceContext(_sequenceDomain);
			Sequence_CancelNodeTagMonitoring(context, e.Command);
		}
			
		/// <summary>
		/// Completes the command at once with an empty string array as its result.
		/// </summary>
		private void ReadFieldDeviceTags_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			// Not used, but write request by the client!
			e.Command.ExecutionFinishedWithSuccess(new string[0]);
		}
		
		private void StartFieldbusMonitor_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			SequenceContext context = new SequenceContext(_sequenceDomain);
			Sequence_StartFieldbusMonitor(context, e.Command);
		}
		
		private void CancelFieldbusMonitor_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			SequenceContext context = new SequenceContext(_sequenceDomain);
			Sequence_CancelFieldbusMonitor(context, e.Command);
		}
		
		#endregion
	
		#region Sequences
		
		/// <summary>
		/// The wrapper binds the proxy as the sequence function, creates a context when none is
		/// given, refuses a disposed one and passes the command as parameter 0 to the coroutine
		/// runtime.
		/// </summary>
		private void Sequence_StartNodeTagMonitoring(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
		{
			SequenceFunction function = new SequenceFunction(Sequence_StartNodeTagMonitoring_Proxy_C83CC9A0);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			context.ContextInformation.SequenceFunction = function;
			CoRoutine.ExecuteSequence(context, new object[] { sender });
		}
		
		/// <summary>
		/// Called by the runtime on the first run and on every resume; parameter 0 holds the
		/// command, which the Impl writes back before it suspends.
		/// </summary>
		[SequenceImplementationFound]
		private void Sequence_StartNodeTagMonitoring_Proxy_C83CC9A0(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_StartNodeTagMonitoring_Impl_C83CC9A0(context, (PrireLin.Frameworks.DataObjects.CommandDataObject)parameters[0]);
		}
		
		/// <summary>
		/// Node tag monitoring as a state machine. Steps 0 and 1 stop other monitoring, mark the
		/// fieldbus type synchronized and request refresh of all node objects. After that the loop
		/// waits 100 ms at a time until every object is device synchronized, fills NodeTag, waits
		/// 100 ms again and repeats until _cancel is set. StepFinish then undoes the setup and
		/// wakes any waiting cancel sequence.
		/// </summary>
		private void Sequence_StartNodeTagMonitoring_Impl_C83CC9A0(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
		{
			// Only positions 0 to 3 are resume points passed to WaitForResponse; steps 4 to 9 are
			// internal jumps and never stored, which is why a stored position above 3 counts as
			// finished.
			const int StepCheckSynchronization = 4;
			const int StepDelay = 5;
			const int StepUpdateNodes = 6;
			const int StepCheckCancel = 7;
			const int StepFinish = 8;
			const int StepSuspend = 9;
			
			// All loop state is kept in locals declared here so that StepSuspend can save it and a
			// resume can restore it.
			IDataObjectBase[] objects = null;
			IDataObjectBase obj = null;
			TBAdmFDConfiguredOnlineContainer fieldDeviceCfg = null;
			TBAdmFDUnconfiguredOnlineContainer fieldDeviceUnconfiguredOnline = null;
			IDataObjectBase modified = null;
			int requestIdentifier = 0;
			IDataObjectBase[] objectsDevice = null;
			int j = 0;
			TBAdmFDConfiguredOnlineContainer[] fieldDevicesConfigured = null;
			int k = 0;
			TBAdmFDUnconfiguredOnlineContainer[] fieldDevicesUnconfigured = null;
			int l = 0;
			IDataObjectBase[] objectsDeviceCompleted = null;
			int m = 0;
			
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			
			// A resumed run pops the locals in the reverse of StepSuspend's push order, so m,
			// pushed last, comes off first.
			if (context.ExecutionPosition != 0)
			{
				m = (int)context.PopObject();
				objectsDeviceCompleted = (IDataObjectBase[])context.PopObject();
				l = (int)context.PopObject();
				fieldDevicesUnconfigured = (TBAdmFDUnconfiguredOnlineContainer[])context.PopObject();
				k = (int)context.PopObject();
				fieldDevicesConfigured = (TBAdmFDConfiguredOnlineContainer[])context.PopObject();
				j = (int)context.PopObject();
				objectsDevice = (IDataObjectBase[])context.PopObject();
				requestIdentifier = (int)context.PopObject();
				modified = (IDataObjectBase)context.PopObject();
				fieldDeviceUnconfiguredOnline = (TBAdmFDUnconfiguredOnlineContainer)context.PopObject();
				fieldDeviceCfg = (TBAdmFDConfiguredOnlineContainer)context.PopObject();
				obj = (IDataObjectBase)context.PopObject();
				objects = (IDataObjectBase[])context.PopObject();
			}
			
			if (context.ExecutionPosition > 3)
				throw new ExecutionFinishedException();
			
			// Continue at the position where the sequence was interrupted
			int step = context.ExecutionPosition;
			while (true)
			{
				switch (step)
				{
				// The first run marks monitoring active, shows progress 50 and starts a child
				// sequence that ends other monitoring.
				case 0:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						Debugger.Break();
					_activeNodeTagMonitoring = true;
					Progress.Value = 50;
					
					// Kill all Event/Monitoring subscribers
					_commissioningSession.Sequence_KillMonitoring(context.NewChild());
					
					// If WaitForResponse returns true, the sequence suspends and later resumes at
					// step 1. If it returns false, it continues in line at step 1.
					context.Yield();
					if (context.WaitForResponse(1))
					{
						step = StepSuspend;
						break;
					}
					context.BreakAfterYield = true;
					step = 1;
					break;
					
				// With other monitoring ended, the fieldbus type is marked source synchronized and
				// the node subscribers are activated before refresh is requested.
				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						Debugger.Break();
					
					// Modulebus synchronized to project
					(_commissioningSession.Management.C_FIELDBUS_TYPE as DataObjectBase).IsSourceSynchronized = true;
					
					ActivateNodeSubscribers();
					
					// Observe all required data objects
					objects = GetNodeDataObjects(_commissioningSession.Commissioning.SelectedSegment);
					// For a segment with 2 configured and 1 unconfigured device, 8 objects get
					// RefreshDesired. The same array is later checked for synchronization and
					// released in StepFinish.
					objectsDevice = objects;
					for (j = 0; j < objectsDevice.Length; j++)
					{
						obj = objectsDevice[j];
						(obj as IRefreshRelation).RefreshDesired();
					}
					
					// Going to StepCheckCancel first lets a cancel that arrived during step 0 end
					// monitoring without waiting for synchronization.
					step = StepCheckCancel;
					break;
					
				case StepDelay:
					// Polls every 100 ms while the objects are not yet synchronized; the timer
					// answer resumes the sequence at step 2.
					_moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(100));
					
					context.Yield();
					if (context.WaitForResponse(2))
					{
						step = StepSuspend;
						break;
					}
					context.BreakAfterYield = true;
					step = 2;
					break;
					
				case 2:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						Debugger.Break();
					step = StepCheckSynchronization;
					break;
					
				// Cancel takes priority: unsynchronized and not cancelled means another delay,
				// cancelled means finish, and synchronized and not cancelled means update.
				case StepCheckSynchronization:
					// Stay in the loop until the data objects are synchronized
					if (!SnapshotCollectingBase.AreAllDataObjectsDeviceSynchronized(objects) && !_cancel)
						step = StepDelay;
					else if (_cancel)
						step = StepFinish;
					else
						step = StepUpdateNodes;
					break;
					
				case StepUpdateNodes:
					// Each configured device with a nonzero address is written to NodeTag with its
					// tag, with active set when Inactive is false, and with its LAS flag; devices
					// at address 0 are skipped.
					fieldDevicesConfigured = _commissioningSession.Commissioning.SelectedSegment.FDConfigured;
					for (k = 0; k < fieldDevicesConfigured.Length; k++)
					{
						fieldDeviceCfg = fieldDevicesConfigured[k];
						
						if (fieldDeviceCfg.DEVICE_ADDRESS.Value != 0)
							SetNode(NodeTag, fieldDeviceCfg.DEVICE_ADDRESS.Value, fieldDeviceCfg.DEVICE_TAG.Value, string.Empty, string.Empty, fieldDeviceCfg.DEVICE_STATUS.Inactive.Value==false, fieldDeviceCfg.DEVICE_STATUS.LAS.Value);
					}

					fieldDevicesUnconfigured = _commissioningSession.Commissioning.SelectedSegment.FDUnconfigured;
					for (l = 0; l < fieldDevicesUnconfigured.Length; l++)
					{
						fieldDeviceUnconfiguredOnline = fieldDevicesUnconfigured[l];
						// Unconfigured devices are entered with an empty tag; a zero address again
						// skips the device.
						if (fieldDeviceUnconfiguredOnline.DEVICE_ADDRESS.Value != 0)
							SetNode(NodeTag, fieldDeviceUnconfiguredOnline.DEVICE_ADDRESS.Value, string.Empty, string.Empty, string.Empty, fieldDeviceUnconfiguredOnline.DEVICE_STATUS.Inactive.Value==false, fieldDeviceUnconfiguredOnline.DEVICE_STATUS.LAS.Value);
					}
					
					// The start command is completed only while it is still executing. Later
					// update passes and StepFinish therefore do not complete it again.
					if (sender.State == ECommandState.Executing)
						sender.ExecutionFinishedWithSuccess();
					
					// After each update the loop waits 100 ms, resumes at step 3 and goes back
					// through StepCheckCancel to the synchronization check, so NodeTag keeps being
					// refreshed until cancelled.
					_moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(100));
					
					context.Yield();
					if (context.WaitForResponse(3))
					{
						step = StepSuspend;
						break;
					}
					context.BreakAfterYield = true;
					step = 3;
					break;
					
				case 3:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						Debugger.Break();
					step = StepCheckCancel;
					break;
					
				case StepCheckCancel:
					step = _cancel ? StepFinish : StepCheckSynchronization;
					break;
					
				// Reached only through _cancel; if cancel came before the first update, the start
				// command is completed here instead.
				case StepFinish:
					if (sender.State == ECommandState.Executing)
						sender.ExecutionFinishedWithSuccess();
					
					// Releases the refresh request on the same objects that step 1 requested, then
					// reverses the synchronization mark and the subscriber activation.
					objectsDeviceCompleted = objects;
					for (m = 0; m < objectsDeviceCompleted.Length; m++)
					{
						modified = objectsDeviceCompleted[m];
						(modified as IRefreshRelation).NoRefreshDesired();
					}
					
					// Modulebus not synchronized to project
					(_commissioningSession.Management.C_FIELDBUS_TYPE as DataObjectBase).IsSourceSynchronized = false;
					
					// Monitoring/Event subscribers deacivated
					DeactivateNodeSubscribers();
					
					_activeNodeTagMonitoring = false;
					Progress.Value = 0;
					
					// A cancel sequence that parked itself on this monitoring is continued only
					// after all cleanup above has run; the identifier is reset first so it is
					// continued once.
					if (_nodeTagMonitoringRequestIdentifier != -1)
					{
						requestIdentifier = _nodeTagMonitoringRequestIdentifier;
						_nodeTagMonitoringRequestIdentifier = -1;
						CoRoutine.ContinueSequence(requestIdentifier);
					}
					
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
					
				// Saves every local in a fixed order that the restore block reads back in reverse,
				// and stores the command so the proxy can pass it again on resume.
				case StepSuspend:
					context.PushObject(objects);
					context.PushObject(obj);
					context.PushObject(fieldDeviceCfg);
					context.PushObject(fieldDeviceUnconfiguredOnline);
					context.PushObject(modified);
					context.PushObject(requestIdentifier);
					context.PushObject(objectsDevice);
					context.PushObject(j);
					context.PushObject(fieldDevicesConfigured);
					context.PushObject(k);
					context.PushObject(fieldDevicesUnconfigured);
					context.PushObject(l);
					context.PushObject(objectsDeviceCompleted);
					context.PushObject(m);
					context.SequenceParameters[0] = sender;
					return;
				}
			}
		}
		
		/// <summary>
		/// Writes the addresses and tags of the field device tag info list to the configured field devices
		/// </summary>
		/// <param name="context"></param>
		public void Sequence_SetNodeTags(SequenceContext context)
		{
			// No parameters are passed; the tags and addresses come from FieldDeviceTagInfoList at
			// the time the sequence first runs.
			SequenceFunction function = new SequenceFunction(Sequence_SetNodeTags_Proxy_019C0ECE);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			context.ContextInformation.SequenceFunction = function;
			CoRoutine.ExecuteSequence(context, new object[0]);
		}
		
		[SequenceImplementationFound]
		private void Sequence_SetNodeTags_Proxy_019C0ECE(SequenceContext context)
		{
			Sequence_SetNodeTags_Impl_019C0ECE(context);
		}
		
		/// <summary>
		/// Two positions: 0 prepares and writes the objects, and 1 is the resume after the write
		/// request answers.
		/// </summary>
		private void Sequence_SetNodeTags_Impl_019C0ECE(SequenceContext context)
		{
			IDataObjectBase[] objects = null;
			
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			
			if (context.ExecutionPosition != 0)
				objects = (IDataObjectBase[])context.PopObject();
			
			if (context.ExecutionPosition > 1)
				throw new ExecutionFinishedException();
			
			if (context.ExecutionPosition == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();
				// SetTags changes the local values first; the returned objects are then written in
				// one request through a child sequence.
				objects = SetTags(_commissioningSession.Commissioning.SelectedSegment, FieldDeviceTagInfoList);
				_explicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, objects);
				
				context.Yield();
				if (context.WaitForResponse(1))
				{
					// Only objects is saved on suspend, and it is restored at the top of the
					// resumed run.
					context.PushObject(objects);
					return;
				}
				context.BreakAfterYield = true;
			}
			
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				Debugger.Break();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		
		/// <summary>
		/// sender may be null; the Impl then skips completing it.
		/// </summary>
		public void Sequence_CancelNodeTagMonitoring(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
		{
			SequenceFunction function = new SequenceFunction(Sequence_CancelNodeTagMonitoring_Proxy_C1385D95);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			context.ContextInformation.SequenceFunction = function;
			CoRoutine.ExecuteSequence(context, new object[] { sender });
		}
		
		[SequenceImplementationFound]
		private void Sequence_CancelNodeTagMonitoring_Proxy_C1385D95(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_CancelNodeTagMonitoring_Impl_C1385D95(context, (PrireLin.Frameworks.DataObjects.CommandDataObject)parameters[0]);
		}
		
		/// <summary>
		/// Sets _cancel, then waits first for a running fieldbus monitor (position 1) and then for
		/// running node tag monitoring (position 2). Each waited-on sequence continues this one
		/// through the stored request identifier when it finishes.
		/// </summary>
		private void Sequence_CancelNodeTagMonitoring_Impl_C1385D95(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			
			int position = context.ExecutionPosition;
			if (position > 2)
				throw new ExecutionFinishedException();
			
			if (position == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();
				// Setting the flag first ensures the monitoring loop sees it on its next check, so
				// it reaches StepFinish and wakes this sequence.
				_cancel = true;
				
				if (_activeFieldbusMonitor)
				{
					// Sequence_StartFieldbusMonitor continues this request when its monitor ends,
					// which resumes this sequence at position 1.
					_fieldbusMonitorRequestIdentifier = context.RequestIdentifier;
					context.Yield();
					if (context.WaitForResponse(1))
					{
						context.SequenceParameters[0] = sender;
						return;
					}
					context.BreakAfterYield = true;
					position = 1;
				}
			}
			
			if (position == 1)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();
			}
			
			// Covers both a run that skipped the fieldbus wait at position 0 and a resume at
			// position 1.
			if (position < 2)
			{
				if (_activeNodeTagMonitoring)
				{
					// StepFinish of node tag monitoring continues this request, which resumes this
					// sequence at position 2.
					_nodeTagMonitoringRequestIdentifier = context.RequestIdentifier;
					context.Yield();
					if (context.WaitForResponse(2))
					{
						context.SequenceParameters[0] = sender;
						return;
					}
					context.BreakAfterYield = true;
					position = 2;
				}
			}
			
			if (position == 2)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();
			}
				
			ResetInvalidModifiedFieldDeviceTags();

			// The flag is cleared only after both monitors have ended; clearing it earlier could
			// leave the monitoring loop running.
			_cancel = false;
			if (sender != null)
				sender.ExecutionFinishedWithSuccess();
		
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		
		private void Sequence_StartFieldbusMonitor(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
		{
			SequenceFunction function = new SequenceFunction(Sequence_StartFieldbusMonitor_Proxy_763DA8F7);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			context.ContextInformation.SequenceFunction = function;
			CoRoutine.ExecuteSequence(context, new object[] { sender });
		}
		
		[SequenceImplementationFound]
		private void Sequence_StartFieldbusMonitor_Proxy_763DA8F7(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_StartFieldbusMonitor_Impl_763DA8F7(context, (PrireLin.Frameworks.DataObjects.CommandDataObject)parameters[0]);
		}
		
		/// <summary>
		/// Position 0 marks the monitor active and starts the fieldbus monitor as a child; position
		/// 1 runs when the child has finished.
		/// </summary>
		private void Sequence_StartFieldbusMonitor_Impl_763DA8F7(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
		{
			int requestIdentifier = 0;
			
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			
			if (context.ExecutionPosition != 0)
				requestIdentifier = (int)context.PopObject();
			
			if (context.ExecutionPosition > 1)
				throw new ExecutionFinishedException();
			
			if (context.ExecutionPosition == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();
				_activeFieldbusMonitor = true;
				_commissioningSession.Commissioning.FieldbusMonitor.Sequence_StartFieldbusMonitor(context.NewChild());
				
				context.Yield();
				if (context.WaitForResponse(1))
				{
					// requestIdentifier is saved here and popped back at the top of the resumed
					// run.
					context.PushObject(requestIdentifier);
					context.SequenceParameters[0] = sender;
					return;
				}
				context.BreakAfterYield = true;
			}
			
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				Debugger.Break();
			// The start command reports the outcome of the child fieldbus monitor sequence.
			if (context.ExecutionResult.IsSuccessful())
				sender.ExecutionFinishedWithSuccess();
			else
				sender.ExecutionFinishedWithError();
			
			ResetSegmentNodeTaggingValues();
			
			_activeFieldbusMonitor = false;
			// A cancel sequence waiting on the fieldbus monitor is continued only after the flag
			// is cleared and the segment values are reset.
			if (_fieldbusMonitorRequestIdentifier != -1)
			{
				requestIdentifier = _fieldbusMonitorRequestIdentifier;
				_fieldbusMonitorRequestIdentifier = -1;
				CoRoutine.ContinueSequence(requestIdentifier);
			}
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		
		public void Sequence_CancelFieldbusMonitor(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
		{
			SequenceFunction function = new SequenceFunction(Sequence_CancelFieldbusMonitor_Proxy_60041A26);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			context.ContextInformation.SequenceFunction = function;
			CoRoutine.ExecuteSequence(context, new object[] { sender });
		}
		
		[SequenceImplementationFound]
		private void Sequence_CancelFieldbusMonitor_Proxy_60041A26(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_CancelFieldbusMonitor_Impl_60041A26(context, (PrireLin.Frameworks.DataObjects.CommandDataObject)parameters[0]);
		}
		
		/// <summary>
		/// Position 0 starts the monitor's cancel as a child sequence; position 1 completes the
		/// command after the child has returned.
		/// </summary>
		private void Sequence_CancelFieldbusMonitor_Impl_60041A26(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			
			if (context.ExecutionPosition > 1)
				throw new ExecutionFinishedException();
			
			if (context.ExecutionPosition == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					Debugger.Break();
				_commissioningSession.Commissioning.FieldbusMonitor.Sequence_Cancel(context.NewChild());
				
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.SequenceParameters[0] = sender;
					return;
				}
				context.BreakAfterYield = true;
			}
					
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				Debugger.Break();
			sender.ExecutionFinishedWithSuccess();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Collects the tag, address and status data objects of all field devices of the segment
		/// </summary>
		/// <param name="segment"></param>
		/// <returns></returns>
		private static IDataObjectBase[] GetNodeDataObjects(TBAdmSegmentOnlineSessionContainer segment)
		{
			// Collects tag, address and status for configured devices, and address and status only
			// for unconfigured ones. For example, 2 configured and 1 unconfigured device give
			// 3+3+2 = 8 objects in segment order.
			ArrayList objects = new ArrayList();
			
			foreach (TBAdmFDConfiguredOnlineContainer fieldDeviceCfg in segment.FDConfigured)
			{
				objects.AddRange(
					new IDataObjectBase[] {
						fieldDeviceCfg.DEVICE_TAG,
						fieldDeviceCfg.DEVICE_ADDRESS,
						fieldDeviceCfg.DEVICE_STATUS,
					});
			}
			
			foreach (TBAdmFDUnconfiguredOnlineContainer fieldDeviceUnconfiguredOnline in segment.FDUnconfigured)
			{
				objects.AddRange(
					new IDataObjectBase[] {
						fieldDeviceUnconfiguredOnline.DEVICE_ADDRESS,
						fieldDeviceUnconfiguredOnline.DEVICE_STATUS,
					});
			}
			
			return (objects.ToArray(typeof(IDataObjectBase)) as IDataObjectBase[]);
		}
		
		/// <summary>
		/// Sets the addresses and tags of the info list to the configured field devices
		/// </summary>
		/// <param name="segment"></param>
		/// <param name="infoList"></param>
		/// <returns></returns>
		private static IDataObjectBase[] SetTags(TBAdmSegmentOnlineSessionContainer segment, FieldDeviceTagInfoList infoList)
		{
			// Pairs the configured devices with the info list by position. With a list of 1 entry
			// and 2 devices, the first gets entry 0 and the second gets address 0 and an empty
			// tag. The result holds set-address then tag for each device, here 4 objects.
			ArrayList objects = new ArrayList();
			
			int count = 0;
			foreach (TBAdmFDConfiguredOnlineContainer fieldDeviceCfg in segment.FDConfigured)
			{
				byte address = 0;
				string tag = string.Empty;
				
				if (count < infoList.Count)
				{
					address = infoList.TagInfoList[count].Address;
					tag = infoList.TagInfoList[count].Tag;
				}
				count++;

				fieldDeviceCfg.DEVICE_SET_ADDRESS.SetVariantValueAndFlags(new U8Value(address));
				objects.Add(fieldDeviceCfg.DEVICE_SET_ADDRESS);
					
				fieldDeviceCfg.DEVICE_TAG.SetVariantValueAndFlags(new StringValue(tag));
				objects.Add(fieldDeviceCfg.DEVICE_TAG);
			}
			
			return (objects.ToArray(typeof(IDataObjectBase)) as IDataObjectBase[]);
		}
		
		#endregion
	}
}
