namespace Briririx.Adm.DeviceModel.DataObjects
{
  using PrireLin.Frameworks.DataObjects;

  using Briririx.DataTypes;

  /// <summary>
  /// <para lang="de">H1 Device Redundancy dataobject.</para>
  /// <para lang="en">H1 Device Redundancy dataobject.</para>
  /// </summary>
  [ConstantEnumerationDefault(255)]
  [ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.D_BOARD_RED.Label", "63e0c9ab-9dd9-4c13-9a22-a511bc9fac96", "Actual Board Redundancy", "Device Model Parameter")]
  [NoConstraints()]
  public class BoardRedDataObject : GenericNonExtendableEnumerationDataObject<BoardRedEnumList.BoardRedEnum>
  {
  } // BoardRedDataObject
} // namespace Briririx.Adm.DeviceModel.DataObjects
