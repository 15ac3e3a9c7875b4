/*
 * Adds a session-only BlockName to the online container of the MDI block. Unlike the other
 * function blocks, its BlockNameDependency lists two sources, BLOCK_TAG_LowPrio and
 * FunctionBlockMDI, and its default format MDI {1} ({0}) has two placeholders.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects;
  using BrinoLin.BasicDataTypes;
  using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
  using PrireLin.Frameworks.DataObjects.Communication;

  [SessionOnlyContainer]
  public class FBMDIOnlineSessionContainer : Briririx.ZenraFen.DeviceModel.Structure.Container.FBMDIOnlineContainer {

    [NoConstraints]
    [BlockNameDependency(@"BLOCK_TAG_LowPrio", @"FunctionBlockMDI", @"Briririx.ZenraFen.DeviceModel.Strings", @"FB_MDI.BlockName.Format", @"9bc95cb0-fe6e-4b3f-af34-c5b3c0617e1a", @"MDI {1} ({0})", @"Format specifier for the Block Name of the FB_MDI")]
    public LocalizedStringDataObject BlockName;
  }
}
