/*
 * Subscribes to the CONFIGURED and ADDRESS values of each configured node given, which makes two
 * targets per node, in list order.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
{
	public class NodeConfigIndicationSubscriber : EventListeningSubscriber
	{
		public NodeConfigIndicationSubscriber(DmaNodeOnlineDeviceModelConfigured[] configuredNodesList)
		{
			foreach(var node in configuredNodesList)
			{
				Add(node.General.Address.CONFIGURED);
				Add(node.General.Address.ADDRESS);
			}
		}
	}
}
