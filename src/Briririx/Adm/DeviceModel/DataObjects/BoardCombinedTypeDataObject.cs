namespace Briririx.Adm.DeviceModel.DataObjects
{
  using PrireLin.Frameworks.DataObjects;

  using Briririx.DataTypes;

  /// <summary>
  /// <para lang="en">Combined board type: the board type in the high byte, the board redundancy in the low byte.</para>
  /// </summary>
  public class BoardCombinedTypeDataObject : GenericNonExtendableEnumerationDataObject<BoardCombinedTypeEnumList.BoardTypeEnum>
  {
    /// <summary>The board type part of the combined value.</summary>
    public BoardTypeEnumList.BoardTypeEnum BoardType
    {
      // Takes the high byte; for example, 0x0502 yields board type 5.
      get {return (BoardTypeEnumList.BoardTypeEnum)(((int)Value >> 8) & 0xFF);}
    } // BoardType

    /// <summary>The board redundancy part of the combined value.</summary>
    public BoardRedEnumList.BoardRedEnum BoardRedundancy
    {
      // Takes the low byte; for example, 0x0502 yields redundancy 2.
      get {return (BoardRedEnumList.BoardRedEnum)((int)Value & 0xFF);}
    } // BoardRedundancy
  } // BoardCombinedTypeDataObject
} // namespace Briririx.Adm.DeviceModel.DataObjects
