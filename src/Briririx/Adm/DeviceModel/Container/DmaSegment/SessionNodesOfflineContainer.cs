using Briririx.DataTypes;

using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
	/// <summary>
	/// Defines the attributes and behavior of the segment level nodes container,
	/// which is used by the segment GUI and contains some additional data that needs to referenced from
	/// the nodes, such as parameters of segment checker and configuredNodesShortList.
	/// </summary>
	public class SessionNodesOfflineContainer : NodesOfflineContainerBase 
	{
		#region Attributes
		/// <summary> List of all nodes in the system connected to a segment </summary>
		[VirtualDeviceParameterAttribute]
		[NoConstraintsAttribute]
		public GenericListDataObject <NodesShortListItem> NODES_SHORT_LIST;

		/// <summary> ConfiguredNodesList handling session container </summary>
		public ConfiguredNodesHandlingOfflineSessionContainer Management;

		/// <summary> The configured nodes short list </summary>
		[VirtualDeviceParameterAttribute]
		[PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute( typeof( DataObjects.RulesAndDependencies.ConfiguredNodesShortListOfflineCreatorDependency ) )]
		[NoConstraintsAttribute]
		[DAWritableAttribute]
		public GenericListDataObject <NodesShortListItem> ConfiguredNodesShortList;
		#endregion

		#region Public members
		/// <summary>
		/// Decorates the container, then links Management to it so configured node list handling
		/// can reach the short lists held here.
		/// </summary>
		public override void Decorate( string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession )
		{
			base.Decorate( name, forceInternal, initializationFinished, isSession );

			// Gives the handling container a back reference to this nodes container; it must
			// follow base.Decorate so the children exist.
			this.Management.SetNodesContainer( this );
		}

		#endregion
	}
}
