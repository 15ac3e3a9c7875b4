/*
 * Top-level online container for one segment, grouping the alarm, statistics, measurement, module,
 * node, reset and topology sub-containers. Decorate first lets the base class decorate the
 * container. It then creates a NodeDataManager over this container and subscribes to the
 * decoration-finished notification, and finally gives the Reset container a reference back to this
 * segment. When decoration completes, that notification is passed on to the node data manager.
 */
using System.Reflection;
using PrireLin.Frameworks.DataObjects;

using Briririx.Adm.DeviceModel.DmaStructure.NodeManagement;




namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
	#region SegmentOnlineDeviceModelContainer
	[TreenodeCommContext("Area", "Segment")]
	public class SegmentOnlineDeviceModelContainer : DataObjectContainerBase
	{
		public AlarmsOnlineContainer Alarms;

		public FFStatisticsOnlineContainer FFStatistics;


		public SegmentGeneralOnlineContainer General;

		public MeasuredDataOnlineContainer MeasuredData;

		public ModuleOnlineContainer Module;

		public NodeManagementOnlineContainer NodeManagement;
		public NodesInternalOnlineDeviceModelContainer NodesInternal;
		public DeviceModelNodesOnlineContainer Nodes;
		public ResetOnlineDeviceModelContainer Reset;
		public StatisticsOnlineContainer Statistics;
		public TopologyLimitsOnlineContainer TopologyLimits;
		protected NodeDataManager _nodeDataManager;

		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);
			InstantiateNodeDataManager(initializationFinished);
			Reset.SetSegmentContainer(this);
		}

		/// <summary>
		/// Instantiates a <see cref="NodeDataManager"/>
		/// </summary>
		/// <param name="initializationFinished">Decoration eventhandler of the return value (see <see cref="DataObjectContainerBase.Decorate(string,bool)"/>)</param>
		protected virtual void InstantiateNodeDataManager(DecorationFinishedHandler initializationFinished)
		{
			// An override must keep both steps or drop both: DecorationFinished uses
			// _nodeDataManager without a null check, so subscribing without creating the manager
			// would fail once the notification arrives.
			initializationFinished.DecorationFinished += DecorationFinished;
			_nodeDataManager = new NodeDataManager(this);
		}

		private void DecorationFinished()
		{
			_nodeDataManager.DecorationFinished();
		}
	}
	#endregion SegmentOnlineDeviceModelContainer

}
