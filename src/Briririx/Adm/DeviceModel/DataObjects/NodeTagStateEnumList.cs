/*
 * Holds the tag state enumeration, with values 0 to 3, each carrying localized label and help
 * attributes. Missing and Additional also name a status icon, while Undefined and Ok use an
 * argument-less EnumEntryImage.
 */
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModel.DataObjects
{
  /// <summary>
  /// Serves only as a wrapper for TagStateEnum and declares no members of its own. Undefined is 0,
  /// the enum's default, so an unassigned TagStateEnum reads as Undefined.
  /// </summary>
  public class NodeTagStateEnumList
  {
    /// <summary>
    /// Enumeration of the node tag states
    /// </summary>
    public enum TagStateEnum
    {
      /// <summary>
      /// State is undefined
      /// </summary>
      [EnumEntryLabel("Briririx.Adm.DeviceModel", "TagStateEnum.Undefined.Label", "b876ce15-e9d8-4df5-8775-4648289d2e10", "Undefined", "Undefined state")]
      [EnumEntryHelp("Briririx.Adm.DeviceModel", "TagStateEnum.Undefined.Help", "9ce8513a-fee9-4405-8d25-1a24f67138c5", "Undefined", "Undefined state")]
      [EnumEntryImage]
      Undefined = 0,

      /// <summary>
      /// Active and in tag list
      /// </summary>
      [EnumEntryLabel("Briririx.Adm.DeviceModel", "TagStateEnum.Ok.Label", "c5554ea6-5f94-4fa4-95ed-4dc2b6369a7f", "OK", "Active and in Tag List")]
      [EnumEntryHelp("Briririx.Adm.DeviceModel", "TagStateEnum.Ok.Help", "f1bfdac0-715f-4cad-9311-70a73d6ab275", "OK", "Active and in Tag List")]
      [EnumEntryImage()]
      Ok = 1,

      /// <summary>
      /// Not active but in tag list
      /// </summary>
      [EnumEntryLabel("Briririx.Adm.DeviceModel", "TagStateEnum.Missing.Label", "d7bff505-e7b5-4c96-9de1-4b3ba4e4c285", "Missing", "Not active but in Tag List")]
      [EnumEntryImage("DataTypes.Images", "NodeTag.Status.Missing", "1ceabfd9-91db-42e5-9f63-bc2745696e91", "Icon for a missing Field Device")]
      [EnumEntryHelp("Briririx.Adm.DeviceModel", "TagStateEnum.Missing.Help", "451c01f8-ccfb-4bf6-9568-04863067dd8c", "Missing", "Not active but in Tag List")]
      Missing = 2,

      /// <summary>
      /// Active and not in device list
      /// </summary>
      [EnumEntryLabel("Briririx.Adm.DeviceModel", "TagStateEnum.Additional.Label", "5bc508c4-5499-4e60-8afd-aa95855a9cb7", "Additional", "Active and not in Device List")]
      [EnumEntryImage("DataTypes.Images", "NodeTag.Status.Additional", "5439bfd9-3163-4610-bfaf-193d611d5e59", "Icon for an additional Field Device")]
      [EnumEntryHelp("Briririx.Adm.DeviceModel", "TagStateEnum.Additional.Help", "27b6a5d9-4df4-4ca3-af87-c066bd6c1d57", "Additional", "Active and not in Device List")]
      Additional = 3
    }
  }
}
