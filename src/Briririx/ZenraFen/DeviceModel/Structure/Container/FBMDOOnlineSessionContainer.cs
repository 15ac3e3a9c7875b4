/*
 * Adds a session-only BlockName to the online container of the MDO block. The name comes from a
 * BlockNameDependency on BLOCK_TAG_LowPrio with the localized key FB_MDO.BlockName.Format, whose
 * default text MDO ({0}) has one placeholder.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects;
  using System.Xml.Serialization;
  using BrinoLin.BasicDataTypes;
  using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
  using PrireLin.Frameworks.DataObjects.Communication;

  [SessionOnlyContainer]
  public class FBMDOOnlineSessionContainer : Briririx.ZenraFen.DeviceModel.Structure.Container.FBMDOOnlineContainer {

    [NoConstraints]
    [BlockNameDependency(@"BLOCK_TAG_LowPrio", @"Briririx.ZenraFen.DeviceModel.Strings", @"FB_MDO.BlockName.Format", @"3c3e1170-f08f-4b81-904c-477c2f3e3b38", @"MDO ({0})", @"Format specifier for the Block Name of the FB_MDO")]
    public LocalizedStringDataObject BlockName;
  }
}
