/*
 * Offline data of the module: the PRM ID, the PRM topology, the address information derived from
 * both, and the diagnostic gateway properties, with the topology handed to the base class through
 * TopologyContainer. InitSubscribers attaches one PrmIdChangedSubscriber to PrmId and another to
 * the topology's XML document, so a change to either recomputes AdmInformation. StaticMainPort
 * calls it first during its service initialization.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Alvatec.DeviceModel;
using Briririx.Alvatec.DeviceModel.Structure;
using BrinoLin.Services.AbstractService;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Alvatec.DeviceModel.ProvidedServices;
using Briririx.Shared.DataObjects;

namespace Briririx.AlvatecForPrm.DeviceModel
{
  /// <summary>
  /// Offline device model that adds the asset-manager ID, its derived address information and the
  /// PRM topology to the base ALVATEC model.
  /// </summary>
  public class AlvatecForPrmOfflineDeviceModel : AlvatecOfflineDeviceModelBase
  {
    [DAWritable]
    [Constraint(typeof(Rules.PrmIdConstraint))]
    // Dependencies:
    //   Mirror onto AdmInformation data via AlvatecForPrm.DeviceModel.SyncSubscriber.PrmIdChangedSubscriber
    public U32DataObject PrmId;

    public DataObjectContainer.AlvatecForPrmTopologyContainer Topology;
    public AddressInformationContainer AdmInformation;
    public DiagnosticGatewayContainerDeviceModel DiagnosticGatewayProperties;

    #region IAlvatecDatasetBase Members
    public override IAlvatecTopology TopologyContainer
    {
      get { return this.Topology; }
    }
    #endregion

    public void InitSubscribers(string sequenceDomain)
    {
      this.PrmId.AddListeningSubscriber(new SyncSubscriber.PrmIdChangedSubscriber(this));
      // Each source gets its own subscriber instance. The subscriber rejects any sender other than
      // these two objects.
      this.Topology.XmlTopologyDocument.AddListeningSubscriber(new SyncSubscriber.PrmIdChangedSubscriber(this));
    }
  }



}
