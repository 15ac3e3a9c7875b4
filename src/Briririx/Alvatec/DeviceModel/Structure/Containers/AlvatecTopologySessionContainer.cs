using PrireLin.Frameworks.DataObjects;

using Briririx.DataTypes.ALVATECTopology;
using Briririx.Alvatec.DeviceModel;
using Briririx.Alvatec.DeviceModel.Structure;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers {
	/// <summary>
	/// ALVATECTopologyContainer based on ALVATECTopology, but is for alvatec session writable.
	/// </summary>
	public class AlvatecTopologySessionContainer : AlvatecTopologyContainer {
		/// <summary>
		/// Stores the path of the selected item.
		/// </summary>
		[NoConstraints]
		public StringDataObject SelectedItem;
	}
}
