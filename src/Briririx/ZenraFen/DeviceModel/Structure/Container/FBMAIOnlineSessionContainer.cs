/*
 * Adds a session-only BlockName to the online container of the MAI block. The name comes from a
 * BlockNameDependency on BLOCK_TAG_LowPrio with the localized key FB_MAI.BlockName.Format, whose
 * default text MAI ({0}) has one placeholder.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects;
  using System.Xml.Serialization;
  using BrinoLin.BasicDataTypes;
  using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
  using PrireLin.Frameworks.DataObjects.Communication;

  [SessionOnlyContainer]
  public class FBMAIOnlineSessionContainer : Briririx.ZenraFen.DeviceModel.Structure.Container.FBMAIOnlineContainer {

    [NoConstraints]
    [BlockNameDependency(@"BLOCK_TAG_LowPrio", @"Briririx.ZenraFen.DeviceModel.Strings", @"FB_MAI.BlockName.Format", @"263874d2-995a-4470-842d-67ed2ee53430", @"MAI ({0})", @"Format specifier for the Block Name of the FB_MAI")]
    public LocalizedStringDataObject BlockName;
  }
}
