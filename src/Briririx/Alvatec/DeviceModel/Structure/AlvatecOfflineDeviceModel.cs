using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.DataTypes;

using Briririx.Shared.DataObjects;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.Alvatec.DeviceModel.Structure.Rules;
using Briririx.DataTypes;

namespace Briririx.Alvatec.DeviceModel.Structure
{
	public class AlvatecOfflineDeviceModel : AlvatecOfflineDeviceModelBase
	{
		/// <summary>
		/// Starts as False and is re-evaluated by AlvatecIsUpToDateDependency whenever the stored
		/// configuration, the topology tree or the connection state changes, flagging a stored
		/// configuration that needs updating.
		/// </summary>
		[NoConstraints]
		[ConstantBooleanThreeStateDefault(EBooleanThreeState.False)]
		[Dependency(typeof(AlvatecIsUpToDateDependency), "CurrentAlvatecConfig", "Topology.Tree", "CommunicationInformation.ConnectionState")]
		public GenericEnumDataObject<EBooleanThreeState> AlvatecConfigDifferent;

		public Containers.AlvatecTopologyContainer Topology;

		/// <summary>
		/// Exposes Topology through the base-class interface, so anything reading TopologyContainer
		/// sees this same field, including null before it is set.
		/// </summary>
		public override Briririx.Shared.DataObjects.IAlvatecTopology TopologyContainer { get { return Topology; } }

		public Containers.DiagnosticGatewayContainerDeviceModel DiagnosticGatewayProperties;
	}
}
