/*
 * Declares a port that requires a data synchronization server and offers subscription and data
 * access services. Its base is given the flag true and a new SnapshotExplorerSession. The only
 * member it adds is a typed view of the session container held by the base.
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
	/// The monitoring port needs the DataSync server and provides subscription and data access
	/// services to clients.
	/// </summary>
	[RequiredServiceAttribute("DataSync",
		typeof(IDataSynchronizationServer))]
	[ProvidedService(
		typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
	[ProvidedService(typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer),
		typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient))]
	public class SnapshotExplorerGuiPort : SnapshotExplorerGuiPortBase
	{
		/// <summary>
		/// Each port instance gets its own new session object. How the flag true is used is decided
		/// by the base constructor.
		/// </summary>
		public SnapshotExplorerGuiPort():
			base(true, new SnapshotExplorerSession())
		{
		}
		
#region Property "SessionDataObjectContainer"

		[System.Diagnostics.DebuggerNonUserCode()]
		protected SnapshotExplorerSession
		  SessionDataObjectContainer
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The as cast returns null rather than throwing when the base holds a container of
				// another type, so callers must be ready for null.
				return base.SessionDataObjectContainer as SnapshotExplorerSession;
			}
		}
		
#endregion

	}
}
