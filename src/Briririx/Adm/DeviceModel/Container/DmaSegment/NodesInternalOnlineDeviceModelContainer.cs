/*
 * Declares a device-model container that maps device parameters onto public data-object fields:
 * 32-element record arrays for node data and node alarms, one node reference list, and a
 * configured-nodes list. Each field's attributes name the device parameter it binds to.
 */
namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
  using PrireLin.Frameworks.DataObjects;

  using Briririx.Adm.DeviceModel.DataObjects;
  using Briririx.Adm.DeviceModel.Filters;
  using Briririx.DataTypes;
  using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
  using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

  public class NodesInternalOnlineDeviceModelContainer : DataObjectContainerBase
  {
    [DeviceParameter("D_NODE_DATA_DEVICE")]
    [DataObjectContainerArray(32)]
    public NodeDataRecordDataObject[] D_NODE_DATA_DEVICE;

    [DeviceParameter("AD_NODE_ALARM_DEVICE")]
    [DataObjectContainerArray(32)]
    public NodeAlarmDataRecordDataObject[] AD_NODE_ALARM_DEVICE;

    /// <summary>
    /// The bound parameter name is the one in the attribute, not the field name.
    /// </summary>
    [DeviceParameter("D_H1_NODE_REF_LIST")]
    public NodeRefListRecordDataObject D_NODE_REF_LIST_DEVICE;

    /// <summary>
    /// This parameter goes through the ByteArrayToConfiguredNodesList filter and always carries
    /// RefreshType Update in its communication context.
    /// </summary>
    [DeviceParameter]
    [ConstantDeviceFilter(typeof(ByteArrayToConfiguredNodesList))]
    [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Update)]
    [NoConstraints]
    public GenericListDataObject<ConfiguredNodesListDeviceItem> CONFIGURED_NODES_LIST_DEVICE;
  } // NodesInternalOnlineDeviceModelContainer
} // namespace Briririx.Adm.DeviceModel.Container.DmaSegment
