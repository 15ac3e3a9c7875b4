/*
 * Declares a session-only container holding one unconstrained boolean flag, SnapshotMode, which
 * carries no device-parameter, filter or writability attributes, unlike the data objects in the
 * other containers.
 */
using System.Xml.Serialization;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution;
using static BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.Adm.DeviceModel.DmaStructure.DmaSystem;
using Briririx.Adm.DeviceModel.DataObjects;


namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
  /// <summary>
  /// Unlike ConfigurationOnlineContainer, this container overrides neither Decorate nor Initialize,
  /// so its init data needs no SequenceDomain or communication server entries.
  /// </summary>
  [SessionOnlyContainer()]
  public class MonitoringOnlineSessionContainer : DataObjectContainerBase
  {
    #region DmaSystem Data Objects
    #region DataObjectContainerBase
      #region BooleanDataObject "snapshot-Mode"
      /// <summary>
      /// This object exists only within a session, since the container is marked
      /// SessionOnlyContainer.
      /// </summary>
      [NoConstraints()]
      public BooleanDataObject SnapshotMode;
      #endregion
      #endregion
    #endregion
  }
}
