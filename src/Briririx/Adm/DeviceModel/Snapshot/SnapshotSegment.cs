/*
 * Declares a snapshot segment container that adds one data object, the shown node tag selection,
 * an enumeration that can be written and whose applicability follows the system's fieldbus type
 * value.
 */
namespace Briririx.Adm.DeviceModel.Snapshot{

	using PrireLin.DataTypes;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

	using Briririx.DataTypes.Snapshot;
	using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
	using Briririx.Adm.DeviceModel.DataObjects;

	[SessionOnlyContainer]
	public class SnapshotSegment : SnapshotSegmentBase
	{
		/// <summary>
		/// Writing does not freeze the session first, and the dependency rule is checked against
		/// the C_FIELDBUS_TYPE value reached through the given path.
		/// </summary>
		[ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.NodeTagSelection.Label", "f95bae8f-b1c9-4f02-9518-d4f7d45bfdcf", "Shown Node Tag", "Device Model Parameter")]
		[NoConstraints]
		[DAWritable(FreezeSessionBeforeWrite = false)]
		[Dependency( typeof(ApplicableIfFieldbusTypeIsFFRule), "^.System.C_FIELDBUS_TYPE")]
		public GenericNonExtendableEnumerationDataObject<NodeTagSelectionEnumList.NodeTagSelectionEnum> NodeTagSelection;
	}
}
