/*
 * Serves the monitoring GUI as an online data-access port whose session is a snapshot session.
 * When the session is built, the port hands it the dataset's snapshot store and a snapshot count.
 * Activation runs as a resumable sequence: it requests a licence, records whether one was granted,
 * attaches the online device model, activates the session and starts monitoring. Deactivation runs
 * the same way in reverse: it stops monitoring, releases the licence if one was granted, then
 * deactivates the session. Connect and disconnect events from the port are forwarded to the
 * session's snapshot.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Services.Implementation.Application.Licensing.LicensingService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Adm.DeviceModel.Snapshot;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

#endregion

namespace Briririx.Adm.DeviceModel
{

		/// <summary>
		/// The port needs one service, registered under the name "DataSync", and offers two
		/// server/client interface pairs: extended subscription and data access.
		/// </summary>
		[RequiredServiceAttribute("DataSync",
			typeof(IDataSynchronizationServer))]
		[ProvidedService(
			typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
		[ProvidedService(typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer),
			typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient))]
		public class MonitoringGuiPort : DataAccessServerOnlinePortBase
		{
			/// <summary>
			/// Both constructors subscribe to connection events so the snapshot monitor follows the
			/// connection state.
			/// </summary>
			public MonitoringGuiPort() :
				base(true, new SnapshotSession())
			{
				this.ConnectedIndication += new EventHandler(MonitoringGuiPortConnectedIndication);
				this.DisconnectedIndication += new EventHandler(MonitoringGuiPortDisconnectedIndication);
			}

			/// <summary>
			/// Lets derived ports supply their own snapshot session and choose whether the dataset
			/// is locked; it registers the same connection handlers as the public constructor.
			/// </summary>
			protected MonitoringGuiPort(
				bool lockDataset, SnapshotSessionBase session) :
				base(lockDataset, session)
			{
				this.ConnectedIndication += new EventHandler(MonitoringGuiPortConnectedIndication);
				this.DisconnectedIndication += new EventHandler(MonitoringGuiPortDisconnectedIndication);
			}

			protected override void Initialize()
			{
			}

			protected override void InitializeServicesRequest(
				RequiredServices requiredServices)
			{
				// This port requests no services, so it answers at once and initialization goes on
				// without waiting.
				InitializeServicesResponse();
			}

			protected override void GetSessionInitData(
				RequiredServices requiredServices, System.Collections.IDictionary initData)
			{
				// The base entries go in first; IDictionary.Add throws on a duplicate key, so the
				// base must not already have added either key used below.
				base.GetSessionInitData(requiredServices, initData);
				initData.Add("SnapshotDataStore", this.Dataset.SnapshotStore);
				// The number of snapshots comes from the optional configuration attribute; it is
				// 40 when the attribute is absent.
				initData.Add("SnapshotCount",
					GetOptionalUInt32ConfigAttribute("Monitoring.SnapshotCount", 40));
			}

			/// <summary>
			/// Hides the base Dataset with the system model type; it is null for other types, and
			/// GetSessionInitData would then fail.
			/// </summary>
			public new SystemOfflineDeviceModelBase Dataset
			{
				get
				{
					return base.Dataset as SystemOfflineDeviceModelBase;
				}
			}

			#region Property "SessionDataObjectContainer"

			/// <summary>
			/// Hides the base property with the snapshot session type; it is null for any other
			/// session type, and every Snapshot access in this class would then throw.
			/// </summary>
			[System.Diagnostics.DebuggerNonUserCode()]
			protected SnapshotSessionBase
			  SessionDataObjectContainer
			{
				[System.Diagnostics.DebuggerStepThrough()]
				get
				{
					return base.SessionDataObjectContainer as SnapshotSessionBase;
				}
			}
			#endregion

			/// <summary>
			/// Order matters: the licence result must be stored, and the online model attached and
			/// the session activated, before monitoring starts.
			/// </summary>
			protected override void Sequence_ActivateOnlinePort(
				SequenceContext context)
			{
				// The proxy is registered as the sequence function, so each time the coroutine
				// resumes, it calls the implementation again with the context's current
				// ExecutionPosition.
				context.ContextInformation.SequenceFunction = new SequenceFunction(Sequence_ActivateOnlinePort_Proxy_3C0B7E21);
				CoRoutine.ExecuteSequence(context);
			}

			[SequenceImplementationFound]
			private void Sequence_ActivateOnlinePort_Proxy_3C0B7E21(SequenceContext context)
			{
				Sequence_ActivateOnlinePort_Impl_3C0B7E21(context);
			}

			private void Sequence_ActivateOnlinePort_Impl_3C0B7E21(SequenceContext context)
			{
				// Only positions 0 (first entry) and 1 (after the licence response) are valid; any
				// other position throws.
				if (context.ExecutionPosition < 0)
					throw new ExecutionNotStartedException();
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();
				context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

				if (context.ExecutionPosition == 0)
				{
					// A failed licence request is not an error; it only marks the expert system as
					// unlicensed.
					MainPort.LicensingServer.GetOperationLicenseRequest(
						context.RequestIdentifier, "NoBasicLicense");
					// If WaitForResponse(1) reports a pending response, the method returns and is
					// re-entered later at position 1; otherwise execution falls through to the
					// response handling in the same call.
					context.Yield();
					if (context.WaitForResponse(1))
						return;
					context.BreakAfterYield = true;
				}

				SystemOnlineDeviceModelBase data;
				// The context must now hold a GetOperationLicenseResponse; the assertion checks
				// this before IsSuccessful is read from it.
				DbC.AssertResponseType(this, context,
					typeof(LicensingClientData.GetOperationLicenseResponse));
				// Kept so that deactivation releases the licence only if it was granted.
				SessionDataObjectContainer.Snapshot.ExpertSystemLicensed =
					context.ExecutionResult.IsSuccessful();

				// The cast gives null when the online model has another type, and that null is
				// still stored in the session.
				data = MainPort.OnlineDeviceModel as SystemOnlineDeviceModelBase;
				SessionDataObjectContainer.SystemOnlineDeviceModel = data;

				SessionDataObjectContainer.Activate();
				SessionDataObjectContainer.Snapshot.StartMonitoringSequence();
				context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			}

			protected override void Sequence_DeactivateOnlinePort(
				SequenceContext context)
			{
				context.ContextInformation.SequenceFunction = new SequenceFunction(Sequence_DeactivateOnlinePort_Proxy_8E52D4A6);
				CoRoutine.ExecuteSequence(context);
			}

			[SequenceImplementationFound]
			private void Sequence_DeactivateOnlinePort_Proxy_8E52D4A6(SequenceContext context)
			{
				Sequence_DeactivateOnlinePort_Impl_8E52D4A6(context);
			}

			private void Sequence_DeactivateOnlinePort_Impl_8E52D4A6(SequenceContext context)
			{
				if (context.ExecutionPosition < 0)
					throw new ExecutionNotStartedException();
				// Valid positions are 0 (first entry), 1 (after the monitoring kill completes) and
				// 2 (after the licence release response); any other position throws.
				if (context.ExecutionPosition > 2)
					throw new ExecutionFinishedException();
				context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

				if (context.ExecutionPosition == 0)
				{
					// Monitoring is stopped completely before the licence is released and the
					// session deactivated.
					SessionDataObjectContainer.Snapshot.Sequence_KillMonitoring(context.NewChild());
					// The kill runs in a child context, and WaitForResponse(1) makes this sequence
					// resume at position 1 once that child completes.
					context.Yield();
					if (context.WaitForResponse(1))
						return;
					context.BreakAfterYield = true;
				}

				// Position 1 is reached either in the same call, if the child finished without a
				// pending wait, or on resume. With no licence held, no request is sent and control
				// goes straight to Deactivate.
				if (context.ExecutionPosition == 1)
				{
					// Releases only a licence obtained during activation.
					if (SessionDataObjectContainer.Snapshot.ExpertSystemLicensed)
					{
						MainPort.LicensingServer.ReleaseOperationLicenseRequest(
							context.RequestIdentifier, "NoBasicLicense");
						context.Yield();
						if (context.WaitForResponse(2))
							return;
						context.BreakAfterYield = true;
						DbC.AssertResponseType(this, context,
							typeof(LicensingClientData.ReleaseOperationLicenseResponse));
					}
				}
				else
				{
					// Reached only at position 2, which is the resume after the release request;
					// the response is checked here because the check inside the branch above runs
					// only when no wait occurred.
					DbC.AssertResponseType(this, context,
						typeof(LicensingClientData.ReleaseOperationLicenseResponse));
				}
				// Every path that does not return early ends here, so the session is deactivated
				// whether or not a licence was released.
				SessionDataObjectContainer.Deactivate();
				context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			}

			private void MonitoringGuiPortConnectedIndication(object sender, EventArgs e)
			{
				// These forward connection state to the snapshot directly, whether or not an
				// activation or deactivation sequence is running.
				SessionDataObjectContainer.Snapshot.ConnectedIndication();
			}

			private void MonitoringGuiPortDisconnectedIndication(object sender, EventArgs e)
			{
				SessionDataObjectContainer.Snapshot.DisconnectedIndication();
			}
		}

		/// <summary>
		/// Session-only Sessioncontainerstructure for all containers
		/// which are influenced by the GuiPort.
		/// This class is a real container for Session-Masters with all
		/// containers.
		/// </summary>
		[SessionOnlyContainer]
		public class SnapshotSession : SnapshotSessionBase
		{
			public Briririx.Adm.DeviceModel.Container.DmaSystem.UIModeOnlineSessionContainer UIMode;

			/// <summary>
			/// Segment_ below returns this same array without copying it.
			/// </summary>
			[PrireLin.Frameworks.DataObjects.DataObjectContainerArray(4)]
			public SegmentOnlineSessionContainer[] Segment;

			public override IUIModeOnlineSessionContainer UIMode_
			{
				get
				{
					// The as cast returns null when the field's type does not implement
					// IUIModeOnlineSessionContainer.
					return UIMode as IUIModeOnlineSessionContainer;
				}
			}

			public override SegmentOnlineSessionContainer[] Segment_
			{
				get { return Segment; }
			}
		}
}
