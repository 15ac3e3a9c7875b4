/*
 * Offline data-access port that provides the subscription and data-access services and declares
 * DataSync as a required service. Its session is a SystemOfflineSession created in the
 * constructor. Service initialization is answered at once, and neither activation sequence has a
 * body.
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
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Adm.DeviceModel.Snapshot;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

#endregion

namespace Briririx.Adm.DeviceModel
{
		/// <summary>
		/// Offline port for plain dataset editing; activation and deactivation do nothing.
		/// </summary>
		[RequiredServiceAttribute("DataSync",
			typeof(IDataSynchronizationServer))]
		[ProvidedService(
			typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
		[ProvidedService(typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer),
			typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient))]
		public class OfflineGuiPort : DataAccessServerOfflinePortBase
		{
			/// <summary>
			/// Each port instance gets its own fresh SystemOfflineSession, passed to the base
			/// together with true.
			/// </summary>
			public OfflineGuiPort() :
				base(true, new SystemOfflineSession())
			{
			}

			/// <summary>
			/// This port does no setup of its own here.
			/// </summary>
			protected override void Initialize()
			{

			}

			/// <summary>
			/// Nothing is required, so initialization is answered at once.
			/// </summary>
			protected override void InitializeServicesRequest(
				RequiredServices requiredServices)
			{
				// No required service is requested, including DataSync, before the response is
				// sent.
				InitializeServicesResponse();
			}
			/// <summary>
			/// The override is empty, so this port neither runs a sequence nor touches the
			/// context's execution state.
			/// </summary>
			[SequenceImplementation]
			protected override void Sequence_ActivateOfflinePort(
				SequenceContext context)
			{
			}

			/// <summary>
			/// This is empty in the same way as activation, so there is nothing to undo when the
			/// port goes inactive.
			/// </summary>
			[SequenceImplementation]
			protected override void Sequence_DeactivateOfflinePort(
				SequenceContext context)
			{
			}
		}
}
