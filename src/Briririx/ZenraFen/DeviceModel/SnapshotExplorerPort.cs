/*
 * An offline data-access port whose session container is a SnapshotExplorerSession. It provides
 * data-access and extended subscription services. On initialization it registers the session as
 * the session manager's data reference filter, then initializes the session. Service
 * initialization answers at once without using the DataSync service, and the activate and
 * deactivate sequences do nothing. Session init data gains the offline dataset's snapshot store
 * under "SnapshotDataStore".
 */
namespace Briririx.ZenraFen.DeviceModel
{
  ////System
  using System.Collections;

  // common
  using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;

  using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
  using BrinoLin.Infrastructure.AsynchronousExecution;
  using PrireLin.Frameworks.BaseModules;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.DefaultTrees;
  using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
  using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
  using BrinoLin.Services.Application.DataAccess.DataAccessService;
  using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
  using Briririx.ZenraFen.DeviceModel.Structure;

  [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
  [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
  [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
  public class SnapshotExplorerPort: DataAccessServerOfflinePortBase
  {
    public SnapshotExplorerPort(): base(true, new SnapshotExplorerSession())
    {
    }

    /// <summary>
    /// The as cast yields null if the base container is not a SnapshotExplorerSession.
    /// </summary>
    protected SnapshotExplorerSession SessionDataObjectContainer
    {
      get { return base.SessionDataObjectContainer as SnapshotExplorerSession; }
    }

    protected override void Initialize()
    {
      // The session is registered as the filter before its own Initialize runs.
      SessionManager.SetDataReferenceFilter(SessionDataObjectContainer);
      ((SnapshotExplorerSession)SessionDataObjectContainer).Initialize();
    }

    protected override void InitializeServicesRequest(RequiredServices requiredServices)
    {
      // Responds right away, so port startup does not wait on the required DataSync server.
      InitializeServicesResponse();
    }

    protected override void Sequence_ActivateOfflinePort(SequenceContext context)
    {
    }

    protected override void Sequence_DeactivateOfflinePort(SequenceContext context)
    {
    }

    protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
    {
      base.GetSessionInitData(requiredServices, initData);
      // Casts the dataset to SystemOfflineDeviceModel, which throws for any other dataset type,
      // and adds its snapshot store after the base entries.
      initData.Add("SnapshotDataStore", ((SystemOfflineDeviceModel)base.Dataset).SnapshotStore);
    }
  }
}
