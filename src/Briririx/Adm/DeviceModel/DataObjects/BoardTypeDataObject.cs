namespace Briririx.Adm.DeviceModel.DataObjects
{
  using PrireLin.Frameworks.DataObjects;

  using Briririx.DataTypes;

  /// <summary>
  /// <para lang="de">Aktueller Boardtyp.</para>
  /// <para lang="en">Actual board type.</para>
  /// </summary>
  [ConstantEnumerationDefault(255)]
  [ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.D_BOARD_TYPE.Label", "4afc43be-39f0-4325-8541-85481dfdfd32", "Actual Board Type", "Device Model Parameter")]
  [NoConstraints()]
  public class BoardTypeDataObject : GenericNonExtendableEnumerationDataObject<BoardTypeEnumList.BoardTypeEnum>
  {
  } // BoardTypeDataObject
} // namespace Briririx.Adm.DeviceModel.DataObjects
