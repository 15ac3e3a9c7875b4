using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.DataTypes;
using PrireLin.Services;

using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Shared.DataObjects;
using Briririx.DataTypes;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers {
	/// <summary>
	/// Container for the device information block; its only member is the device tag, which the
	/// framework populates from the attributes below.
	/// </summary>
	public class AlvatecDeviceInformationContainer : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		/// <summary>
		/// The tag is recomputed by TopologyTagMirroringRule_UpdateStringDataObject whenever the
		/// topology tree one level up changes, and it takes its shape from the AlvatecTag template.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.RulesAndDependencies.Dependency(typeof (Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies.TopologyTagMirroringRule_UpdateStringDataObject), "^.Topology.Tree")]
		[PrireLin.Frameworks.DataObjects.Like(typeof(Briririx.Alvatec.DeviceModel.Structure.ParameterTemplates), "AlvatecTag")]
		public StringDataObject TAG;
	}

}
