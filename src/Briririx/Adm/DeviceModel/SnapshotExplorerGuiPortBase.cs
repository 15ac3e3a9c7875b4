/*
 * Defines an offline data-access port for a snapshot explorer. By default it locks the dataset and
 * creates a new SnapshotExplorerSession. It needs no services. When the session is built, it
 * passes the dataset's snapshot store into the init data. Initialization is forwarded to the
 * session, which hands itself to its explorer container.
 */
#region Using directives

using System.Collections;
using System.Collections.Generic;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Adm.DeviceModel.Snapshot;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services;
using PrireLin.Services;

#endregion

namespace Briririx.Adm.DeviceModel
{
	public class SnapshotExplorerGuiPortBase : DataAccessServerOfflinePortBase
	{
		public SnapshotExplorerGuiPortBase() :
			base(true, new SnapshotExplorerSession())
		{
		}

		protected SnapshotExplorerGuiPortBase(bool lockDataset, OfflineSessionBase session) :
			base(lockDataset, session)
		{
		}


#region Property "SessionDataObjectContainer"

		/// <summary>
		/// The base container is cast with as, so this is null when the session is not a
		/// SnapshotExplorerSessionBase, and Initialize would then throw.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected SnapshotExplorerSessionBase
		  SessionDataObjectContainer
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return base.SessionDataObjectContainer as SnapshotExplorerSessionBase;
			}
		}

#endregion

		protected override void Initialize()
		{
			SessionDataObjectContainer.Initialize();
		}

		/// <summary>
		/// No services are requested, so the response is signalled at once and initialization is
		/// not held up.
		/// </summary>
		protected override void InitializeServicesRequest(
			RequiredServices requiredServices)
		{
			InitializeServicesResponse();
		}

		protected override void GetSessionInitData(RequiredServices requiredServices,
			System.Collections.IDictionary initData)
		{
			base.GetSessionInitData(requiredServices, initData);
			// Dataset must be a SystemOfflineDeviceModelBase, otherwise the as-cast yields null
			// and reading SnapshotStore throws. IDictionary.Add throws ArgumentException if
			// "SnapshotDataStore" is already present.
			initData.Add("SnapshotDataStore",
				(this.Dataset as SystemOfflineDeviceModelBase).SnapshotStore);
		}
	}
}
